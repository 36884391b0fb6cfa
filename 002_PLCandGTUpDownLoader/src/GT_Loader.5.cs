/*
 * Runs the stages of moving data between this tool and a GT panel. It downloads project files in
 * protocol-sized blocks, finishes a transfer and restarts the panel, clears user memory, uploads
 * records, copies and checks firmware, builds PLC driver payloads, and checks and writes the panel
 * password. Each stage returns an enumTransferResult, and the callers here stop at the first value
 * other than NOERROR. Block sizes and the first-block rule depend on IsGTx2(). State is shared
 * through m_Data and through the m_FPGT_Loader form, whose progress bar, status line and password
 * box these methods read and update.
 */
namespace PLCandGTUpDownLoader
{
	public partial class GT_Loader
	{
		//  Step 1
		//  Version 2: TRANSFER FILE DATA
		private enumTransferResult DownloadFileData()
		{
			string							strMessage							= "";
			enumTransferResult				reTransferResult					= enumTransferResult.NOERROR;

			// The progress bar is set up before anything is sent. StepProgressbar is then called
			// once before each of the seven later sections, whether or not that section has data.
			m_FPGT_Loader.InitializeProgressbar(0, 6, 1, 14);

			// The configuration is optional and a null array skips it. An empty array would still
			// reach DownloadUserFileData_Blocks, which asserts and reports ERROR_SYSTEM.
			if (m_Data.m_abyteConfiguration != null)
			{
				strMessage															= Properties.Resources.IDS_STATUS_DOWNLOAD + " " + Properties.Resources.IDS_STATUS_CONFIGURATION;
				reTransferResult													= DownloadUserFileData_Blocks(m_Data.m_abyteConfiguration, strMessage);
				if (reTransferResult != enumTransferResult.NOERROR)
				{
					return reTransferResult;
				}
			}

			m_FPGT_Loader.StepProgressbar();		
			// A null list is skipped inside DownloadFileDataArrayList. A failure on any one file
			// ends the whole download, so none of the later sections are sent.
			reTransferResult	= DownloadFileDataArrayList(Properties.Resources.IDS_STATUS_BASE_SCREEN, m_Data.m_arraylist_abyteUserDataScreen);
			if (reTransferResult != enumTransferResult.NOERROR)
			{
				return reTransferResult;
			}		
		
			m_FPGT_Loader.StepProgressbar();		
			reTransferResult	= DownloadFileDataArrayList(Properties.Resources.IDS_STATUS_TRUE_TYPE_FONT, m_Data.m_arraylist_abyteFontData);
			if (reTransferResult != enumTransferResult.NOERROR)
			{
				return reTransferResult;
			}		

			m_FPGT_Loader.StepProgressbar();		
			reTransferResult	= DownloadFileDataArrayList(Properties.Resources.IDS_STATUS_RECIPE, m_Data.m_arraylist_abyteRecipe);
			if (reTransferResult != enumTransferResult.NOERROR)
			{
				return reTransferResult;
			}		

			m_FPGT_Loader.StepProgressbar();		
			reTransferResult	= DownloadFileDataArrayList(Properties.Resources.IDS_STATUS_SOUND, m_Data.m_arraylist_abyteSound);
			if (reTransferResult != enumTransferResult.NOERROR)
			{
				return reTransferResult;
			}		

			m_FPGT_Loader.StepProgressbar();			
			// Flow display, device write and logging data follow the same rule as the
			// configuration: null means absent and is skipped.
			if (m_Data.m_abyteFlowDisplay != null)
			{
				strMessage															= Properties.Resources.IDS_STATUS_DOWNLOAD + " " + Properties.Resources.IDS_STATUS_FLOW_DISPLAY;
				reTransferResult													= DownloadUserFileData_Blocks(m_Data.m_abyteFlowDisplay, strMessage);
				if (reTransferResult != enumTransferResult.NOERROR)
				{
					return reTransferResult;
				}
			}
			
			m_FPGT_Loader.StepProgressbar();			
			if (m_Data.m_abyteDeviceWrite != null)
			{
				strMessage															= Properties.Resources.IDS_STATUS_DOWNLOAD + " " + Properties.Resources.IDS_STATUS_DEVICE_WRITE;
				reTransferResult													= DownloadUserFileData_Blocks(m_Data.m_abyteDeviceWrite, strMessage);
				if (reTransferResult != enumTransferResult.NOERROR)
				{
					return reTransferResult;
				}
			}

			m_FPGT_Loader.StepProgressbar();			
			if (m_Data.m_abytePLCLogging != null)
			{
				strMessage															= Properties.Resources.IDS_STATUS_DOWNLOAD + " " + Properties.Resources.IDS_STATUS_DATA_LOGGING;
				reTransferResult													= DownloadUserFileData_Blocks(m_Data.m_abytePLCLogging, strMessage);
				if (reTransferResult != enumTransferResult.NOERROR)
				{
					return reTransferResult;
				}
			}


			return enumTransferResult.NOERROR;
		}		

		//  Step 1
		//  Version 2: TRANSFER FILE DATA
		private enumTransferResult DownloadFileDataArrayList(string strMessageSuffix, System.Collections.ArrayList arrScreenFile)
		{
			// The status text is built once and shared by every file in the list.
			string										strMessage					= Properties.Resources.IDS_STATUS_DOWNLOAD + " " + strMessageSuffix;

			if (arrScreenFile != null)
			{
				// foreach casts each element to byte[], so an element of another type throws
				// InvalidCastException. A null element reaches DownloadUserFileData_Blocks and
				// fails there.
				foreach (byte[] abyteCompleteFileData in arrScreenFile)
				{
					if (DownloadUserFileData_Blocks(abyteCompleteFileData, strMessage) != enumTransferResult.NOERROR)
					{
						// Whatever error the block writer returned, this method reports
						// ERROR_FROM_PXMEWNETMANAGER to its caller.
						return enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;
					}
				}
			}

			return enumTransferResult.NOERROR;
		}

		/// <summary>
		/// Splits one file into blocks and sends each through WriteFileData_Block. The block
		/// counter runs downwards, so the final block is always sent with the number 1.
		/// </summary>
		private enumTransferResult DownloadUserFileData_Blocks(byte[] abyteCompleteFileData, string strStatuslineMessage)
		{
			System.Windows.Forms.MethodInvoker ocxTemp = delegate
			{
				m_FPGT_Loader.toolStripStatusPath.Text	= strStatuslineMessage;
			};
			// Invoke runs the delegate on the form's UI thread and waits for it. This lets the
			// status line be set while the transfer runs on another thread.
			m_FPGT_Loader.Invoke(ocxTemp);
			System.Threading.Thread.Sleep(100);
			
			// A null or empty file can't be split into blocks and is reported as a system error
			// before any data is sent.
			if (abyteCompleteFileData == null || abyteCompleteFileData.Length == 0)
			{
				System.Diagnostics.Trace.Assert(false);
				return m_FPGT_Loader.ShowTransferError(enumTransferResult.ERROR_SYSTEM);
			}


			// The largest protocol message depends on the panel family; each block's data size is
			// derived from it.
			int										iPROTOCOL_LENGTH_MAX					=	IsGTx2() ? iPROTOCOL_LENGTH_MAX_GTx2 : iPROTOCOL_LENGTH_MAX_GT7x;

			//	lpInBuff [8+i]  USER DATA
			//
			//	maximum 2048 in lpInBuff
			//	8 de overhead in lpInBuff

			int										iMEWMGR_BLOCK_SIZE						=	iPROTOCOL_LENGTH_MAX - 8;

			//  According to MEWMGR documentation maximo degree
			//		1024 message length (without Block counter + payload)
			//		1000 payload length
			//	The first GTx2 block carries 2 more bytes (00 01) in front of its data
			int										iMEWMGR_LAST_BLOCK_SIZE					=	iMEWMGR_BLOCK_SIZE - 2;


			//	Determine the file blocks numbers
			//		first communication (START) uses the extended payload
			//		the last communication is the last block, therefore uses the short payload
			//
			bool									bFirstBlockWithExtendedLineSize			= IsGTx2();

			// First pass: count the blocks only. With a maximum of 2048, the normal block is 2040
			// bytes and the GTx2 first block is 2038. A 5000-byte GTx2 file gives 5000 → 2962 →
			// 922 → -1118, which is 3 blocks.
			int										iBlockCount								=	0;
			int										iLength									=	abyteCompleteFileData.Length;
			while (iLength > 0)
			{
				//	maybe if the last block has a different size
				if (bFirstBlockWithExtendedLineSize)
				{
					iLength																-=  iMEWMGR_LAST_BLOCK_SIZE;
				}
				else
				{
					iLength																-= iMEWMGR_BLOCK_SIZE;
				}

				iBlockCount		+= 1;
				bFirstBlockWithExtendedLineSize											= false;
			}


			// The counting loop cleared the flag, so it is set again here. Without this, the copy
			// loop would send the first block at full size and its block sizes would no longer
			// match the count.
			bFirstBlockWithExtendedLineSize												= IsGTx2();

			//	Copy blocks
			//
			int										iCompleteFileDataPointer				=	0;
			// The downward counter is passed on as the block number. In the 3-block example the
			// blocks go out as 3, 2 and 1 with lengths 2038, 2040 and 922.
			for (int iLoopPackNumberBlockCounterDownwards = iBlockCount; iLoopPackNumberBlockCounterDownwards > 0; iLoopPackNumberBlockCounterDownwards--)
			{
				int									iFileBlockLength						=	0;

				//  test if last block
				if (iLoopPackNumberBlockCounterDownwards == 1)
				{
					// The last block takes whatever is left, which the count keeps within one
					// block. A file that fits in a single GTx2 block is both first and last, so
					// the assert checks it against the reduced size.
					iFileBlockLength													=	abyteCompleteFileData.Length - iCompleteFileDataPointer;

					System.Diagnostics.Trace.Assert(iFileBlockLength <= (bFirstBlockWithExtendedLineSize ? iMEWMGR_LAST_BLOCK_SIZE : iMEWMGR_BLOCK_SIZE));
				}
				else
				{
					if (bFirstBlockWithExtendedLineSize)
					{
						iFileBlockLength												=	iMEWMGR_LAST_BLOCK_SIZE;
					}
					else
					{
						iFileBlockLength												=	iMEWMGR_BLOCK_SIZE;
					}
				}

				// The whole array goes to the writer with an offset and a length; this method
				// never builds a separate buffer for a block.
				enumTransferResult						reStatus								=	WriteFileData_Block(ref abyteCompleteFileData, iCompleteFileDataPointer, iFileBlockLength, bFirstBlockWithExtendedLineSize, iLoopPackNumberBlockCounterDownwards);
				if (reStatus != enumTransferResult.NOERROR)
				{
					return reStatus;
				}

				// Both the offset and the first-block flag must advance after each successful
				// block so that the next slice starts where this one ended.
				iCompleteFileDataPointer												+=	iFileBlockLength;
				bFirstBlockWithExtendedLineSize											= false;
			}
			return enumTransferResult.NOERROR;
		}
        
		//  Step 2
		public void FinishTransferUserDataAndRestartGTPanel()
		{
			// Does nothing unless an upload or a download is in progress.
			if (!m_FPGT_Loader.IsUploadDataInProgress() && !m_FPGT_Loader.IsDownloadDataInProgress())
			{
				return;
			}

			// The compatibility check runs only once the transfer is complete. It is passed true
			// for bOKButtonOnly, and its return value is ignored, so it can't stop the finish
			// command.
			if (m_FPGT_Loader.IsUploadDownloadDataCompleted())
			{
				TestAndShowProjectGTPanelAndConnectedGTPanelCompatibility(false, false, true);
			}

			// The flag becomes true only when the 0x20 finish command is sent and succeeds.
			// Inconsistent data skips the command and leaves it false.
			bool			bReadUserRightsOk				= false;

			if (m_FPGT_Loader.IsDataConsistent())
			{
				//	Version 1: FINISH_TRANSFER_USER_DATA_AND_RESTART_GT_PANEL_0x20
				
				//	Command Message

				//				1			2   3   4   5   6   7   8
				//	Command			%		#	#	R	C	0	2	0
				//	Payload			%		#	#	R	C	0
				//	TOTAL			%		#	#	R	C	0	2	0	0	CS	CR


				byte[]									abyteCommand20_Data								= CreateRequestWithDefaultHeader(8, enumGtCommandCode.FINISH_TRANSFER_USER_DATA_AND_RESTART_GT_PANEL_0x20, enumGtBlockNumber.START);

				// The 8-byte request with block number START is sent with response checking
				// enabled.
				byte[]									abyteCommand20_Response								= null;
				if (TransferData_ShowErrorMessage(abyteCommand20_Data, ref abyteCommand20_Response, true, enumFPConnectTransparentModeResponse.EXPECT_AND_CHECK_RESPONSE) == enumTransferResult.NOERROR)
				{
					bReadUserRightsOk											= true;
				}
			}

			// Any failure to send or confirm the finish command ends in one error dialog. The text
			// depends on whether an upload or a download was running.
			if (!bReadUserRightsOk)
			{
				System.String strMessage;
				if (m_FPGT_Loader.IsUploadDataInProgress())
				{
					strMessage													=	Properties.Resources.IDS_TERMINATE_TRANSFER_UPLOAD_DATA_FAILED;
				}
				else
				{
					strMessage													=	Properties.Resources.IDS_TERMINATE_TRANSFER_DOWNLOAD_DATA_FAILED;
				}
				strMessage			+= "\n";
				strMessage			+= "\n" + Properties.Resources.IDS_TERMINATE_TRANSFER_FAILED_CHECK_THE_CONNECTION_AND_REPEAT_THE_PROCESS;
				// The restart hint is added only when the data was consistent, which is the case
				// where the command was actually attempted and failed.
				if (m_FPGT_Loader.IsDataConsistent())
				{
					strMessage			+= "\n" + Properties.Resources.IDS_TERMINATE_TRANSFER_UPLOAD_DATA_FAILED_RESTART_THE_GT_PANEL;
				}


				// The result of ShowTransferError is discarded; this method returns nothing either
				// way.
				m_FPGT_Loader.ShowTransferError(strMessage, enumTransferResult.ERROR_FROM_PXMEWNETMANAGER);
			}
		}

		//	Clears the user memory
		private enumTransferResult ClearUserMemory()
		{
			// The clear command gets a longer timeout of 120, in the same unit as
			// iMEWMGR_DEFAULT_DELAY_INSECONDS.
			m_FPGT_Loader.m_ocxFP_Connect.ChangeTimeOut(120);

			byte[]										abyteCommand_Data				= CreateRequestWithDefaultHeader(8, enumGtCommandCode.CLEAR_USER_MEMORY_0x09, enumGtBlockNumber.START);
			byte[]										abyteCommand_Response			= null;
			enumTransferResult							reTransferResult				= TransferData_ShowErrorMessage(abyteCommand_Data, ref abyteCommand_Response, true, enumFPConnectTransparentModeResponse.EXPECT_AND_CHECK_RESPONSE);
			
			// The default timeout is restored before the result is checked, so it is restored on
			// failure as well.
			m_FPGT_Loader.m_ocxFP_Connect.ChangeTimeOut(iMEWMGR_DEFAULT_DELAY_INSECONDS);

			if (reTransferResult != enumTransferResult.NOERROR)
			{
				return reTransferResult;
			}

			//  The GT panel needs up to 5 seconds to reboot
			System.Threading.Thread.Sleep(iDELAY_WAIT_REBOOTS);

			//	wait until the PLC drivers are deleted
			StatusInformation							cStatusInformation			= new StatusInformation();
			// After the reboot wait, a fresh status read is the only way this method learns
			// whether the drivers were removed.
			enumTransferResult							reTransferResult_ReadStatus	= ReadStatus_ShowErrorMessage(ref cStatusInformation);
			if (reTransferResult_ReadStatus != enumTransferResult.NOERROR)
			{
				return reTransferResult_ReadStatus;
			}
			
			StatusInformation							cDriverClearInformation		= new StatusInformation();
			// If PLCDriversAreCleared reports drivers still present, the compatibility dialog is
			// shown and ERROR_GT_CONDITION is returned.
			if (!StatusInformation.PLCDriversAreCleared(cStatusInformation, ref cDriverClearInformation))
			{
				TestAndShowProjectGTPanelAndConnectedGTPanelCompatibility(false, false, true);
				return enumTransferResult.ERROR_GT_CONDITION;
			}

			return enumTransferResult.NOERROR;
		}

		// upload code
		private enumTransferResult UploadSRecords_GTx2(int lMaxProgressBarValue, enumGtCommandCode eGTRequestCode, ref System.Collections.ArrayList	arByteArrayUsed)
		{
			// Repeats UploadSRecord_GTx2, appending each returned block to arByteArrayUsed, until
			// the panel marks a last block or an error occurs.
			enumTransferResult							reStatus					= enumTransferResult.NOERROR;
			byte[]										abyteValue					= null;

			m_FPGT_Loader.InitializeProgressbar(0, 0, 1, lMaxProgressBarValue);

			do
			{		
				bool									bIsLastBlock				= false;
				reStatus						= UploadSRecord_GTx2(eGTRequestCode, ref abyteValue, ref bIsLastBlock);
				// The call that reports bIsLastBlock returns at once, before the Add, so the block
				// from that call is not added to the list.
				if (reStatus != enumTransferResult.NOERROR || bIsLastBlock)
				{
					return reStatus;
				}

				// A block that is neither last nor present is reported with an empty message.
				if (abyteValue == null)
				{
					return m_FPGT_Loader.ShowTransferError("", enumTransferResult.ERROR_FROM_PXMEWNETMANAGER);
				}

				arByteArrayUsed.Add(abyteValue);

				// The cancel flag is checked only after the current block has been added. It is
				// reset so that the next upload does not start out cancelled.
				if (m_Data.CancelUpload)
				{
					m_Data.CancelUpload			= false;
					
					return enumTransferResult.TRANSFER_CANCELED;
				}
				m_FPGT_Loader.StepProgressbar();

			} while (abyteValue != null);

			return enumTransferResult.ERROR_GT_CONDITION;
		}

		private enumTransferResult CopyFirmwareDataInGTPanel_GT7xx(bool bFromROM_to_File)
		{
			// Polls the panel once a second while it reports COPY_FIRMWARE_DATA_IN_PROCESS, for at
			// most 120 rounds.
			enumTransferResult							reStatus					= enumTransferResult.NOERROR;
			enumGtBlockNumber							eBlockNumberSend			= enumGtBlockNumber.START;
			enumGtBlockNumber							eBlockNumberReceived		= enumGtBlockNumber.START;
			int											iTimeout					= 0;

			do
			{			
				reStatus						= CopyFirmwareDataInGTPanel_GT7xx_Command(bFromROM_to_File, eBlockNumberSend, ref eBlockNumberReceived);
				
				// The block number the panel returned is echoed back as the next block number to
				// send.
				eBlockNumberSend				= eBlockNumberReceived;

				// The one-second pause also runs after the final call. Any result other than
				// in-process ends the loop and is returned unchanged.
				System.Threading.Thread.Sleep(1000);
				
				iTimeout						+= 1;

			} while (reStatus == enumTransferResult.COPY_FIRMWARE_DATA_IN_PROCESS && iTimeout < 120);


			return reStatus;
		}

		//  Step 1: Read GT status (firmware version, panel type)
		//  Step 2: Update firmware
		private enumTransferResult CheckFirmwareVersion_and_ReadMinimumFirmwareVersionFromFile_and_DownloadMinimumFirmwareVersion(ref enumGtFirmwareResult reGtFirmwareResult)
		{
			// Up to date is the default, so callers get it whenever no later branch changes it.
			reGtFirmwareResult															= enumGtFirmwareResult.FIRMWARE_IS_UP_TO_DATE;

			m_FPGT_Loader.toolStripStatusPath.Text										= Properties.Resources.IDS_STATUS_READ_GT_STATUS;


			//  In order to know the firmware versión we need to read status
			StatusInformation							cStatusInformation				= new StatusInformation();
			enumTransferResult							reStatus						= ReadStatus_ShowErrorMessage(ref cStatusInformation);
			if (reStatus != enumTransferResult.NOERROR)
			{
				return reStatus;
			}


			enumGTTypeCode								eConnectedPanelType				= cStatusInformation.GetGTTypeCode();
			// The connected type and firmware version decide both the minimum version required and
			// whether an update is offered.
			int											iConnectedPanelFirmwareVersion	= cStatusInformation.GetFirmwareVersion();
			
			//  testing version of GT panel
			enumGTPanelMinimumFirmwareVersion			eMinimumVersionNumber			= GetGTPanelMinimumFirmwareVersion_GTx2(eConnectedPanelType, iConnectedPanelFirmwareVersion, true);

			//	In order to see if we need firmware update we need to check the connected panel type and firmware version
			if (iConnectedPanelFirmwareVersion < (int) eMinimumVersionNumber)
			{
				// Only the GTx2 family is updated here. Another family below its minimum asserts
				// and returns ERROR_INTERNAL.
				if (!IsGTx2(eConnectedPanelType))
				{
					System.Diagnostics.Trace.Assert(false);
					return enumTransferResult.ERROR_INTERNAL;
				}


				//  Update needed?
				if (CMessageBox.ShowWarning_YesNo(Properties.Resources.IDS_WARNING_OLD_FIRMWARE_MUST_BE_UPDATED_FIRST
												, Properties.Resources.IDS_CAPTION_GT_VERSION
												, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.No
					)
				{
					// Declining is not an error: NOERROR comes back with
					// FIRMWARE_USER_REJECT_UPDATE, so callers must also check reGtFirmwareResult.
					reGtFirmwareResult											= enumGtFirmwareResult.FIRMWARE_USER_REJECT_UPDATE;
					return enumTransferResult.NOERROR;
				}


				//  download of minimum firmware needed
				m_FPGT_Loader.toolStripStatusPath.Text									= Properties.Resources.IDS_STATUS_UPDATE_FIRMWARE;

				reStatus																= ReadMinimumFirmwareVersionFromFile_and_DownloadMinimumFirmwareVersion_GTx2(eConnectedPanelType, eMinimumVersionNumber, ref reGtFirmwareResult);
				if (reStatus != enumTransferResult.NOERROR)
				{
					return reStatus;
				}


				//  ok, re-read status
				if (!m_Data.IsThisAnOpenedProject)
				{
					// After an update, a project not opened from a file has its controls and
					// project data refilled from the panel. An opened project only has its status
					// re-read, so its data is kept.
					reStatus																= ReadStatus_UpdateControls_FillProjectData(true, true);
				}
				else
				{
					reStatus																= ReadStatus_ShowErrorMessage(ref cStatusInformation);
				}


				return reStatus;
			}

			// A panel at or above the minimum but on a different version from the project is
			// flagged, yet NOERROR is still returned. With a minimum of 10, panel 12 and project
			// 13, the result is FIRMWARE_MUST_BE_UPDATED.
			if (iConnectedPanelFirmwareVersion != m_Data.m_nFirmwareVersion)
			{
				reGtFirmwareResult																= enumGtFirmwareResult.FIRMWARE_MUST_BE_UPDATED;
			}


			return reStatus;
		}

		private enumTransferResult ReadMinimumFirmwareVersionFromFile_and_DownloadMinimumFirmwareVersion_GTx2(enumGTTypeCode eConnectedPanelType, GT_Loader.enumGTPanelMinimumFirmwareVersion eMinimumVersionNumber, ref enumGtFirmwareResult reGtFirmwareResult)
		{
			// Ensures m_Data holds firmware at least as new as the minimum, then downloads it and
			// reports FIRMWARE_HAS_BEEN_UPDATED.
			enumTransferResult						reStatus					= enumTransferResult.NOERROR;

			// read the firmware only if it's different that in memory
			if (m_Data.m_arraylist_abyteFirmwareCode.Count == 0 || m_Data.m_nFirmwareVersion < (int) eMinimumVersionNumber)
			{
				// The file is read only when no firmware is held or the held version is below the
				// minimum. Otherwise the held blocks are downloaded as they are.
				System.Collections.ArrayList			arraylist_abyteFirmwareData_File	= new System.Collections.ArrayList();

				reStatus															= ReadFirmwareFileData_GTx2(eConnectedPanelType, (int) eMinimumVersionNumber, ref arraylist_abyteFirmwareData_File);
				if (reStatus != enumTransferResult.NOERROR)
				{
					return reStatus;
				}
			
				// A successful read that still yields no list is treated as an internal error.
				if (arraylist_abyteFirmwareData_File == null)
				{
					System.Diagnostics.Trace.Assert(false);
					return m_FPGT_Loader.ShowTransferError(enumTransferResult.ERROR_INTERNAL);
				}

				// The file's firmware replaces the held one, which is too old or absent.
				m_Data.m_arraylist_abyteFirmwareCode.Clear();
				// Each element is copied over unchanged, with no reordering.
				foreach (byte[] abyteFirmwareData_File in arraylist_abyteFirmwareData_File)
				{
					//  the firmware is separated on command objects which contain the block number
					m_Data.m_arraylist_abyteFirmwareCode.Add(abyteFirmwareData_File);
				}
			}

			reStatus																= DownloadFirmware();
			if (reStatus != enumTransferResult.NOERROR)
			{
				return reStatus;
			}
			
			reGtFirmwareResult														= enumGtFirmwareResult.FIRMWARE_HAS_BEEN_UPDATED;

			return enumTransferResult.NOERROR;
		}

		private enumTransferResult ReadFirmwareFromFile_GT7xx(ref byte[] rabyteCommand80_Data)
		{
			// The output is cleared first, so callers see null on every failure path.
			rabyteCommand80_Data															= null;

			if (!IsGT7xx())
			{
				System.Diagnostics.Trace.Assert(false);
				return enumTransferResult.ERROR_INTERNAL;
			}

			//  firmware
			byte[]								abyteFirmwareData_File						= null;
			// The file is chosen by the project's GT type and firmware version from m_Data, not by
			// the connected panel.
			enumTransferResult					reStatus									= ReadFirmwareFileData_GT7xx((enumGTTypeCode) m_Data.m_byteGTType, m_Data.m_nFirmwareVersion, ref abyteFirmwareData_File);
			if (reStatus != enumTransferResult.NOERROR)
			{
				return reStatus;
			}
			
			if (abyteFirmwareData_File == null)
			{
				System.Diagnostics.Trace.Assert(false);
				return m_FPGT_Loader.ShowTransferError(enumTransferResult.ERROR_INTERNAL);
			}

			// The result is a 4-byte big-endian length followed by the file. A 300000-byte file
			// (0x000493E0) gets the prefix 00 04 93 E0, for a 300004-byte result.
			int									iPayload_FirmwareData_File					= abyteFirmwareData_File.Length;
			int									iAllPayload_FirmwareData_File				= abyteFirmwareData_File.Length + 4;
			rabyteCommand80_Data															= new byte[iAllPayload_FirmwareData_File];

			rabyteCommand80_Data[0]	= (byte) (iPayload_FirmwareData_File >> 24);
			rabyteCommand80_Data[1]	= (byte) (iPayload_FirmwareData_File >> 16);
			rabyteCommand80_Data[2]	= (byte) (iPayload_FirmwareData_File >> 8);
			rabyteCommand80_Data[3]	= (byte) (iPayload_FirmwareData_File);

			System.Array.Copy(abyteFirmwareData_File, 0, rabyteCommand80_Data, 4, iPayload_FirmwareData_File);

			return enumTransferResult.NOERROR;
		}

		//  Version 2: ADDs FIRMWARE_CODE_0x80, 
		private enumTransferResult ReadFirmwareFromFile_GT7xx()
		{
			//  firmware
			byte[]								abyteFirmware_Data			= null;
			// Appends the prefixed firmware to m_Data.m_arraylist_abyteFirmwareCode without
			// clearing it first, unlike the GTx2 path, which clears the list before refilling it.
			enumTransferResult					reStatus					= ReadFirmwareFromFile_GT7xx(ref abyteFirmware_Data);
			if (reStatus != enumTransferResult.NOERROR)
			{
				return reStatus;
			}
			
			if (abyteFirmware_Data == null)
			{
				System.Diagnostics.Trace.Assert(false);
				return m_FPGT_Loader.ShowTransferError(enumTransferResult.ERROR_INTERNAL);
			}

			m_Data.m_arraylist_abyteFirmwareCode.Add(abyteFirmware_Data);

			return enumTransferResult.NOERROR;
		}

		private enumTransferResult UploadPLCDriver_or_ReadPLCDriverFromFile_GT7xx()
		{
			// Builds one PLC driver payload for each used driver slot of a GT7xx panel and appends
			// it to m_Data.m_arraylist_abytePLCDriverCode.
			if (!IsGT7xx())
			{
				System.Diagnostics.Trace.Assert(false);
				return enumTransferResult.ERROR_INTERNAL;
			}

			//  In order to know the firmware versión we need to read status
			StatusInformation							cStatusInformation				= new StatusInformation();
			enumTransferResult							reStatus						= ReadStatus_ShowErrorMessage(ref cStatusInformation);
			if (reStatus != enumTransferResult.NOERROR)
			{
				// Any failure to read status is reported as ERROR_GT_CONDITION, not as the read's
				// own result.
				return enumTransferResult.ERROR_GT_CONDITION;
			}

			//	"DG_XX_XXXX.PLC" , XXGX, XX = GT10, GT01, GT11, GT20, GT21, GX20
			enumGTSeriesCode							eConnectedPanelSeries			= GetGTSeriesCode(cStatusInformation.GetGTTypeCode(), /*bSearchDriverSeries*/ true);

			// There are four slots: COM and three Ethernet. The index i, from 0 to 3, is the slot
			// number later written into the payload.
			byte[] abyteDriverID = new byte[4];

			abyteDriverID[0] = cStatusInformation.m_bytePLCDriver_COM_ID;
			abyteDriverID[1] = cStatusInformation.m_bytePLCDriver_Ethernet1_ID;
			abyteDriverID[2] = cStatusInformation.m_bytePLCDriver_Ethernet2_ID;
			abyteDriverID[3] = cStatusInformation.m_bytePLCDriver_Ethernet3_ID;
			for (int i = 0; i < abyteDriverID.Length; i++)
			{
				byte byteDriverID = abyteDriverID[i];
				// 0xff marks an empty slot, which is skipped.
				if (byteDriverID != 0xff)
				{
					enumTransferResult reTransferResult = enumTransferResult.NOERROR;
					byte[] abyteCommand90_Data = null;
					// Newer firmware lets the driver be uploaded from the panel. Older firmware
					// needs it read from a file chosen by driver ID and series.
					if (cStatusInformation.GetFirmwareVersion() > (ushort)GetGTPanelLastFirmwareVersionNotSupportingUploadOfFirmwareAndPLCDrivers_GT7xx(cStatusInformation.GetGTTypeCode(), true))
					{
						reTransferResult = UploadPLCDriver_GT7xx(i, ref abyteCommand90_Data);
					}
					else
					{
						reTransferResult = ReadPLCDriverFilePayloadData_GT7xx(byteDriverID, eConnectedPanelSeries, ref abyteCommand90_Data, false);
					}

					if (reTransferResult != enumTransferResult.NOERROR)
					{
						// An error returns at once; payloads already added for earlier slots stay
						// in the list.
						return reTransferResult;
					}

					if (abyteCommand90_Data == null)
					{
						return m_FPGT_Loader.ShowTransferError("", enumTransferResult.ERROR_FROM_PXMEWNETMANAGER);
					}

					// The assert checks the first four bytes against a fixed signature. A payload
					// shorter than four bytes throws IndexOutOfRangeException before the assert is
					// reached.
					System.Diagnostics.Trace.Assert(abyteCommand90_Data[0] == 0x7f && abyteCommand90_Data[1] == 0x45 && abyteCommand90_Data[2] == 0x4c && abyteCommand90_Data[3] == 0x46);

					// The command payload is laid out as a length, a second length, a location
					// byte, a file code byte, the slot number, then the driver. For a 1000-byte
					// driver in slot 2 the total is 1014 bytes.
					int iPayload_PluginData_File = abyteCommand90_Data.Length;
					int iAllPayload_PluginData_File = iPayload_PluginData_File + 14;
					byte[] abyteCommand90_Data_CommandPayload = new byte[iAllPayload_PluginData_File];

					// This length covers everything after its own 4 bytes: 1014 − 4 = 1010,
					// written as 00 00 03 F2.
					abyteCommand90_Data_CommandPayload[0] = (byte)((iPayload_PluginData_File + 10) >> 24);
					abyteCommand90_Data_CommandPayload[1] = (byte)((iPayload_PluginData_File + 10) >> 16);
					abyteCommand90_Data_CommandPayload[2] = (byte)((iPayload_PluginData_File + 10) >> 8);
					abyteCommand90_Data_CommandPayload[3] = (byte)(iPayload_PluginData_File + 10);

					// This length covers everything after the first 8 bytes: 1014 − 8 = 1006,
					// written as 00 00 03 EE.
					abyteCommand90_Data_CommandPayload[4] = (byte)((iPayload_PluginData_File + 6) >> 24);
					abyteCommand90_Data_CommandPayload[5] = (byte)((iPayload_PluginData_File + 6) >> 16);
					abyteCommand90_Data_CommandPayload[6] = (byte)((iPayload_PluginData_File + 6) >> 8);
					abyteCommand90_Data_CommandPayload[7] = (byte)(iPayload_PluginData_File + 6);

					abyteCommand90_Data_CommandPayload[8] = (byte)enumGtLocationCode.SYSTEM_0x01;
					abyteCommand90_Data_CommandPayload[9] = (byte)enumGtFileCode.PLC_DRIVER;

					// The slot number is written big-endian, so slot 2 becomes 00 00 00 02.
					abyteCommand90_Data_CommandPayload[10] = (byte)(i >> 24);
					abyteCommand90_Data_CommandPayload[11] = (byte)(i >> 16);
					abyteCommand90_Data_CommandPayload[12] = (byte)(i >> 8);
					abyteCommand90_Data_CommandPayload[13] = (byte)(i);

					System.Array.Copy(abyteCommand90_Data, 0, abyteCommand90_Data_CommandPayload, 14, iPayload_PluginData_File);

					// The list is appended to, never cleared here.
					m_Data.m_arraylist_abytePLCDriverCode.Add(abyteCommand90_Data_CommandPayload);
				}
			}

			return enumTransferResult.NOERROR;
		}        

		//  Version 1: TEST PROJECT FILE PASSWORD
		private enumTransferResult IsGTPanelPasswordProtected(bool bDownloadRequest, ref enumPasswordResult rePasswordResult, bool bShowPasswordMatchMessage = true)
		{
			// Reports the outcome through rePasswordResult; the returned value covers only
			// transfer errors and a cancel.
			rePasswordResult					= enumPasswordResult.DEFAULT;
			string								strMessage				= "";

			enumTransferResult					reTransferResult;

			// Version 1.3
			enumGtPanelProjectPasswordMatch		reGtPanelProjectPasswordMatch	= enumGtPanelProjectPasswordMatch.EQUAL;


			// Step 1: test if access to GT panel
			byte[]	abyteCommand_Data	= ReadFileDataWithoutBitmaps_CreateRequest(enumGtFileCode.CONFIGURATION, enumGtScreenNumber.START);

			// Both can throw error	
			byte[]	abyteCommand_Response	= null;
			// Reading the configuration is used as a probe. The panel's answer to it shows whether
			// the panel is password protected.
			reTransferResult				= TransferData_ShowErrorMessage(abyteCommand_Data, ref abyteCommand_Response, true, enumFPConnectTransparentModeResponse.EXPECT_AND_CHECK_RESPONSE);
			if (reTransferResult != enumTransferResult.NOERROR)
			{
				return reTransferResult;
			}

			//  Check received message.
			if (EvaluateResponse(abyteCommand_Response, enumGtCommandCode.INVALID, -1) == enumTransferResult.PASSWORD_PROTECTED)
			{
				//  Test if password is correct

				reTransferResult				= SetAccessMode_AllowReadWriteAccess();
				// Read-write access must be set before the password screen can be read.
				if (reTransferResult != enumTransferResult.NOERROR)
				{
					return reTransferResult;
				}


				//	Reading of GT panel configuration
				byte[]								abyteCommand33_Request		= ReadFileInformation_CreateRequest(enumGtFileCode.BASE_SCREEN, enumGtScreenNumber.PASSWORD);
				byte[]								abyteCommand33_Response		= null;
				// Only the success of this request matters; its response is not used further.
				reTransferResult				= TransferData_ShowErrorMessage(abyteCommand33_Request, ref abyteCommand33_Response, true, enumFPConnectTransparentModeResponse.EXPECT_AND_CHECK_RESPONSE);
				if (reTransferResult != enumTransferResult.NOERROR)
				{
					return reTransferResult;
				}

				byte[] abyteMasterPassword = null;
				reTransferResult = UploadFileData_Screen_Blocks(enumGtLocationCode.USER_0x02, enumGtFileCode.BASE_SCREEN, enumGtScreenNumber.PASSWORD, ref abyteMasterPassword, false);
				if (reTransferResult != enumTransferResult.NOERROR)
				{
					return reTransferResult;
				}

				// A successful upload that returns no data means the panel is in an unexpected
				// state.
				if (abyteMasterPassword == null)
				{
					return m_FPGT_Loader.ShowTransferError(enumTransferResult.ERROR_GT_CONDITION);
				}

				//  Extract password
				string								strReceivedPassword		= ExtractPassword((byte[]) abyteMasterPassword, true);
				// The field is set as soon as the panel proves protected, whether or not the typed
				// password matches.
				m_bThePanelIsProtected												= true;

				// Only the typed text is upper-cased; the extracted password is compared exactly
				// as read.
				string								strGTPanelPasswordToTest	= m_FPGT_Loader.txtGT_Password.Text.ToUpper();
				if (strReceivedPassword == strGTPanelPasswordToTest)
				{
					if (!bDownloadRequest)
					{	
						//	write data into file for future use
						m_Data.m_abyteMasterPasswordFile							= WriteFileData_Block_CreateRequest(abyteMasterPassword);
						// On upload, the password screen is rebuilt as a write request and kept in
						// m_Data for a later download. A length other than 56 for GTx2 or 75 for
						// GT7xx only triggers the assert.
						int iFileLength												= m_Data.m_abyteMasterPasswordFile.Length;
						if ((IsGTx2() && iFileLength != 56) || (IsGT7xx() && iFileLength != 75))
						{
							System.Diagnostics.Trace.Assert(false);
						}
					}
					else
					{
						//	Test if file contains same password

						if (m_Data.m_abyteMasterPasswordFile != null && m_Data.m_abyteMasterPasswordFile.Length != 0)
						{
							// The stored file is a full request that ends in a check byte, so it
							// is read with bPureDataWithoutBCC false.
							string						strPasswordProject			= ExtractPassword((byte[]) m_Data.m_abyteMasterPasswordFile, false);
							if (strReceivedPassword != strPasswordProject)
							{
								reGtPanelProjectPasswordMatch								= enumGtPanelProjectPasswordMatch.GTPANEL_PASSWORD_PROJECT_DIFFERENT_PASSWORD;
							}
						}
						else
						{
							// Panel protected but project without a password: the download would
							// leave the panel unprotected.
							reGtPanelProjectPasswordMatch								= enumGtPanelProjectPasswordMatch.GTPANEL_PASSWORD_PROJECT_NO_PASSWORD;
						}
					}

					rePasswordResult												= enumPasswordResult.PASSWORD_OK;
				}
				else
				{
					// Distinguishes a wrong password from an empty field in the message.
					if (m_FPGT_Loader.txtGT_Password.Text.Length > 0)
					{
						strMessage													= Properties.Resources.IDS_INVALID_PASSWORD;
					}
					else
					{
						strMessage													= Properties.Resources.IDS_PASSWORD_FIELD_EMPTY;
					}
					rePasswordResult												= enumPasswordResult.PASSWORD_INVALID;
				}
			}
			else
			{
				m_bThePanelIsProtected												= false;

				//  Test if password is null
				if (m_FPGT_Loader.txtGT_Password.Text.Length > 0)
				{
					// Typing a password for an unprotected panel counts as invalid.
					strMessage														= Properties.Resources.IDS_GT_PANEL_IS_UNPROTECTED_PASSWORD_FIELD_IS_NOT_EMPTY;
					rePasswordResult												= enumPasswordResult.PASSWORD_INVALID;
				}
				else
				{
					rePasswordResult												= enumPasswordResult.PASSWORD_NOT_SET;

					// Only downloads of a project that carries a password file reach this case.
					if (bDownloadRequest && (m_Data.m_abyteMasterPasswordFile != null && m_Data.m_abyteMasterPasswordFile.Length != 0))
					{
						reGtPanelProjectPasswordMatch								= enumGtPanelProjectPasswordMatch.GTPANEL_NO_PASSWORD_PROJECT_PASSWORD;
					}
				}
			}

			// In the invalid case reTransferResult is still NOERROR, so callers must test
			// rePasswordResult to stop.
			if (rePasswordResult == enumPasswordResult.PASSWORD_INVALID)
			{
				m_FPGT_Loader.ShowTransferError(strMessage, enumTransferResult.ERROR_FROM_PXMEWNETMANAGER);

				//	If invalid, reset content
				System.Windows.Forms.MethodInvoker								ocxTemp			= delegate
				{
					// The password box is cleared on the UI thread.
					m_FPGT_Loader.txtGT_Password.Text									= "";
				};
				m_FPGT_Loader.Invoke(ocxTemp);
			}
			else if (bDownloadRequest & bShowPasswordMatchMessage)
			{
				// The bools are combined with non-short-circuit &, which gives the same result as
				// && here. EQUAL and DEFAULT leave the message empty, so no dialog is shown.
				string														strMessage_GTPanelPasswordMatch	= "";

				switch (reGtPanelProjectPasswordMatch)
				{
					case enumGtPanelProjectPasswordMatch.GTPANEL_PASSWORD_PROJECT_DIFFERENT_PASSWORD:
						strMessage_GTPanelPasswordMatch								= Properties.Resources.IDS_GT_PANEL_PASSWORD_PROJECT_DIFFERENT_PASSWORD;
						strMessage_GTPanelPasswordMatch								+= "\n\n" + Properties.Resources.IDS_IF_YOU_CONTINUE_PROJECT_PASSWORD_IS_APPLIED;
						break;
					case enumGtPanelProjectPasswordMatch.GTPANEL_PASSWORD_PROJECT_NO_PASSWORD:
						strMessage_GTPanelPasswordMatch								= Properties.Resources.IDS_GT_PANEL_PASSWORD_PROJECT_NO_PASSWORD;
						strMessage_GTPanelPasswordMatch								+= "\n\n" + Properties.Resources.IDS_IF_YOU_CONTINUE_GT_PANEL_UNPROTECTED;
						break;
					case enumGtPanelProjectPasswordMatch.GTPANEL_NO_PASSWORD_PROJECT_PASSWORD:
						strMessage_GTPanelPasswordMatch								= Properties.Resources.IDS_GT_PANEL_NO_PASSWORD_PROJECT_PASSWORD;
						strMessage_GTPanelPasswordMatch								+= "\n\n" + Properties.Resources.IDS_IF_YOU_CONTINUE_PROJECT_PASSWORD_IS_APPLIED;
						break;
				}
				if (strMessage_GTPanelPasswordMatch.Length > 0)
				{
					// Cancel in the dialog is the only way this branch changes the returned value.
					if (CMessageBox.ShowInformation_OKCancel(strMessage_GTPanelPasswordMatch, Properties.Resources.IDS_STATUS_DOWNLOAD) == System.Windows.Forms.DialogResult.Cancel)
					{ 
						reTransferResult				= enumTransferResult.TRANSFER_CANCELED;
					}
				}
			}

			return reTransferResult;
		}

		private enumTransferResult WriteMasterPasswordToPanel(enumPasswordResult eMasterPassword)
		{
			// Only PASSWORD_OK or PASSWORD_NOT_SET are expected here.
			System.Diagnostics.Trace.Assert(eMasterPassword == enumPasswordResult.PASSWORD_OK || eMasterPassword == enumPasswordResult.PASSWORD_NOT_SET);

			//	We don't have password for GT01_GT11_GT21
			if (IsGT01_GT11_GT21())
			{
				// These panel types have no password to write.
				return enumTransferResult.NOERROR;
			}

			enumTransferResult			reTransferResult = SetAccessMode_AllowReadWriteAccess();
			if (reTransferResult != enumTransferResult.NOERROR)
			{
				return reTransferResult;
			}

			//	When downloading the reconstructed project (by upload) we have to copy the password protection file
			
			//	Step 1: Find out what is the correct index
			byte[]			abyteCommand_Data = ReadFileInformation_CreateRequest(enumGtFileCode.BASE_SCREEN, enumGtScreenNumber.PASSWORD);

			// Both can throw error	
			byte[]			abyteCommand_Response = null;
			// The file-information request is sent first. Its response variable is then reused for
			// the password write.
			reTransferResult = TransferData_ShowErrorMessage(abyteCommand_Data, ref abyteCommand_Response, true, enumFPConnectTransparentModeResponse.EXPECT_AND_CHECK_RESPONSE);
			if (reTransferResult != enumTransferResult.NOERROR)
			{
				return reTransferResult;
			}

			// When the project carries a password file, that file is sent as it is and nothing
			// else is done.
			if (m_Data.m_abyteMasterPasswordFile != null && m_Data.m_abyteMasterPasswordFile.Length != 0)
			{
				string strPasswordProject = ExtractPassword((byte[]) m_Data.m_abyteMasterPasswordFile, false);

				//  write password read from .GTWIN file
				return TransferData_ShowErrorMessage(m_Data.m_abyteMasterPasswordFile, ref abyteCommand_Response, true, enumFPConnectTransparentModeResponse.EXPECT_AND_CHECK_RESPONSE);
			}


			switch (eMasterPassword)
			{
				case enumPasswordResult.PASSWORD_OK:
					// The user proved the panel's password and the project has none, so the panel
					// is unprotected.
					return UnprotectGTPanel();
				case enumPasswordResult.PASSWORD_NOT_SET:
					break;
				default:
					System.Diagnostics.Trace.Assert(false);
					break;
			}

			return enumTransferResult.NOERROR;
		}

		private string ExtractPassword(byte[] abyteData, bool bPureDataWithoutBCC)
		{
			// The password occupies at most 8 bytes at the end of the data, read backwards.
			// Without the check byte (the BCC), the last byte is the final password byte;
			// otherwise it is the one before it. The byte just before those 8 is subtracted from
			// each password byte, modulo 256.
			int											iCharPosition					= (bPureDataWithoutBCC ? 
																							abyteData.Length - 1: abyteData.Length - 2);
			string										sReceivedPassword				= "";
			// Worked example: with 20 bytes and a check byte, iCharPosition is 18 and the key is
			// byte 10; bytes 18 down to 11 are decoded. Input shorter than 9 bytes, or 10 with a
			// check byte, throws IndexOutOfRangeException.
			byte										byteCharCipher					= abyteData[iCharPosition - 8];
			for (int iChar = iCharPosition; iChar >= iCharPosition - 7; iChar--)
			{
				// The byte cast makes the subtraction wrap, so 0x05 − 0x10 gives 0xF5.
				char									cChar							= (char) (byte) (abyteData[iChar] - byteCharCipher);
				// A carriage return or a zero ends the password early, so it may have fewer than 8
				// characters.
				if (cChar == '\r' || cChar == 0)
				{
					break;
				}
				sReceivedPassword														+= System.Convert.ToChar(cChar).ToString();
			}
			return sReceivedPassword;
		}

		public bool TestAndShowProjectGTPanelAndConnectedGTPanelCompatibility(bool bUseGTPanelTexts, bool bAlsoCheckFirmwareVersionDifference, bool bOKButtonOnly)
		{
			// Compares the connected panel's live status with the project's status and returns the
			// user's choice from the dialog. False is also returned if either status can't be
			// obtained.
			StatusInformation							cConnectedStatusInformation		= new StatusInformation();
			if (ReadStatus_ShowErrorMessage(ref cConnectedStatusInformation) != enumTransferResult.NOERROR)
			{
				return false;
			}

			StatusInformation							cUploadProjectStatusInformation	= new StatusInformation();
			// A stored read-status response is preferred. Otherwise the project status is built
			// from its type, firmware, driver ID and driver version.
			if (m_Data.m_abyteReadStatusResponseExpected != null)
			{
				if (cUploadProjectStatusInformation.Fill(m_Data.m_abyteReadStatusResponseExpected) != enumTransferResult.NOERROR)
				{
					return false;
				}
			}
			else
			{
				cUploadProjectStatusInformation.Fill(m_Data.m_byteGTType, (ushort) m_Data.m_nFirmwareVersion, m_Data.m_bytePLCDriverID, (ushort) m_Data.m_shortPLCDriverVersion);
			}

			return GT_Loader.CGTMessageBox.TestProjectGTPanelAndConnectedGTPanelCompatibility_DoYouWantToContinue(cUploadProjectStatusInformation, cConnectedStatusInformation, bUseGTPanelTexts, bAlsoCheckFirmwareVersionDifference, bOKButtonOnly);
		}

		private partial class FormatMessageName
		{
			public static string FileReadError_PLCDriverFileNotFound(byte bytePLCDriverID, string sPLCDriverFileName = "", string sException = "")
			{
				// Builds a multi-line error message. The ID is written in hex without padding, so
				// 5 appears as 0x5.
				string sReturnValue = Properties.Resources.IDS_ERROR_FILE_READ;
				sReturnValue += "\n";
				sReturnValue += "\n•   " + Properties.Resources.IDS_GT_PANEL_ID + ": " + string.Format("0x{0:X}", bytePLCDriverID);

				// The optional parts are appended only when non-empty; passing null instead of the
				// empty default throws on .Length.
				if (sPLCDriverFileName.Length > 0)
				{
					sReturnValue += "\n";
					sReturnValue += "\n•   " + Properties.Resources.IDS_PLC_DRIVER_FILE_NOT_FOUND_OR_WRONG + ": " + sPLCDriverFileName;
				}
				if (sException.Length > 0)
				{
					sReturnValue += "\n";
					sReturnValue += "\n•   " + Properties.Resources.IDS_EXCEPTION + ": " + sException;
				}

				return sReturnValue;
			}
		}
	}
}

/*
 * Builds firmware and PLC driver file names from GT panel type codes and driver IDs, reads those
 * files into byte buffers, and reads panel status over the transfer link. It also runs two
 * worker-thread sequences, a status read and an upload. Both sequences report through
 * m_FPGT_Loader, reach UI controls through m_FPGT_Loader.Invoke, and end every path with
 * TerminateTransfer_and_ResetControls. The upload runs in this order: port open, project data
 * filled from status, password check, firmware check, PLC driver, user files, optional firmware,
 * then the uploaded data is marked as ready to download.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace PLCandGTUpDownLoader
{
	public partial class GT_Loader
	{
 		/// <summary>
 		/// Maps the series of a GT7xx type code to the highest firmware version that cannot upload
 		/// firmware and PLC drivers. GT704 shares the GT703 threshold, and every other series gives
 		/// INVALID. The upload sequence compares the panel's firmware version against this value.
 		/// </summary>
 		static enumGTPanelLastFirmwareVersionNotSupportingUploadOfFirmwareAndPLCDrivers GetGTPanelLastFirmwareVersionNotSupportingUploadOfFirmwareAndPLCDrivers_GT7xx(enumGTTypeCode eGTTypeCode, bool bShowMessageBox = true)
		{
			switch(GetGTSeriesCode(eGTTypeCode, bShowMessageBox))
			{
			case enumGTSeriesCode.GT703:	return enumGTPanelLastFirmwareVersionNotSupportingUploadOfFirmwareAndPLCDrivers.GT703;
			case enumGTSeriesCode.GT704:	return enumGTPanelLastFirmwareVersionNotSupportingUploadOfFirmwareAndPLCDrivers.GT703;
			case enumGTSeriesCode.GT707:	return enumGTPanelLastFirmwareVersionNotSupportingUploadOfFirmwareAndPLCDrivers.GT707;
			default:						return enumGTPanelLastFirmwareVersionNotSupportingUploadOfFirmwareAndPLCDrivers.INVALID;
			}
		}

		/// <summary>
		/// Collapses orientation and gray-shade variants into one representative code per group, so
		/// GT12_8SHADESGRAY_PORTRAIT and GT12_MONOCHROME_LANDSCAPE both give
		/// GT12_MONOCHROME_LANDSCAPE. A code outside the listed groups maps to itself, so it only
		/// matches an identical code.
		/// </summary>
		static enumGTTypeCode GetCompatibilityPanelGroup(enumGTTypeCode eGTTypeCode)
		{
			switch(eGTTypeCode)
			{
			case enumGTTypeCode.GT12_MONOCHROME_LANDSCAPE:
			case enumGTTypeCode.GT12_8SHADESGRAY_LANDSCAPE:
			case enumGTTypeCode.GT12_MONOCHROME_PORTRAIT:
			case enumGTTypeCode.GT12_8SHADESGRAY_PORTRAIT:
				return enumGTTypeCode.GT12_MONOCHROME_LANDSCAPE;

			case enumGTTypeCode.GT02_MONOCHROME_LANDSCAPE:
			case enumGTTypeCode.GT02_MONOCHROME_PORTRAIT:
				return enumGTTypeCode.GT02_MONOCHROME_LANDSCAPE;

			case enumGTTypeCode.GT02_MONOCHROME_LANDSCAPE_SDCARD:
			case enumGTTypeCode.GT02_MONOCHROME_PORTRAIT_SDCARD:
				return enumGTTypeCode.GT02_MONOCHROME_LANDSCAPE_SDCARD;

			case enumGTTypeCode.GT02L_MONOCHROME_LANDSCAPE:
			case enumGTTypeCode.GT02L_MONOCHROME_PORTRAIT:
				return enumGTTypeCode.GT02L_MONOCHROME_LANDSCAPE;

			case enumGTTypeCode.GT01_MONOCHROME_LANDSCAPE:
			case enumGTTypeCode.GT01_MONOCHROME_PORTRAIT:
				return enumGTTypeCode.GT01_MONOCHROME_LANDSCAPE;

			case enumGTTypeCode.GT11_MONOCHROME_LANDSCAPE:
			case enumGTTypeCode.GT11_MONOCHROME_PORTRAIT:
				return enumGTTypeCode.GT11_MONOCHROME_LANDSCAPE;

			case enumGTTypeCode.GT21_COLOR_LANDSCAPE:
			case enumGTTypeCode.GT21_COLOR_PORTRAIT:
				return enumGTTypeCode.GT21_COLOR_LANDSCAPE;

			default:
				return eGTTypeCode;
			}
		}
		/// <summary>
		/// Two panels count as compatible when both fall into the same group of
		/// GetCompatibilityPanelGroup, whatever their orientation.
		/// </summary>
		static bool AreProjectGTPanelAndConnectedGTPanelCompatible(enumGTTypeCode eGTTypeCodeCurrent, enumGTTypeCode eGTTypeCodeConnected)
		{
		 	return GetCompatibilityPanelGroup(eGTTypeCodeCurrent) == GetCompatibilityPanelGroup(eGTTypeCodeConnected);
		}

		/// <summary>
		/// Name is the series name, then "C" for GT21 or any color type and "M" otherwise, then "."
		/// and the version in uppercase hex. For example, a monochrome panel with version 300 gives
		/// "&lt;series name&gt;M.12C".
		/// </summary>
		static string GetFirmwareFileName(enumGTTypeCode eGTTypeCode, int iVersionNumber)
		{
			string sPath_FileName = GetGTSeriesName(GetGTSeriesCode(eGTTypeCode));
			if (GetGTSeriesCode(eGTTypeCode) == enumGTSeriesCode.GT21)
			{
				sPath_FileName += "C";
			}
			else if (IsColor(eGTTypeCode))
			{
				sPath_FileName += "C";
			}
			else
			{
				sPath_FileName += "M";
			}
			sPath_FileName += ".";
			sPath_FileName += string.Format("{0:X}", iVersionNumber);

			return sPath_FileName;
		}

		static string GetFirmwarePathFileName(enumGTTypeCode eGTTypeCode, int iVersionNumber)
		{
			return FPGT_Loader.GetApplicationFirmwarePath() + GetFirmwareFileName(eGTTypeCode, iVersionNumber);
		}
		/// <summary>
		/// Splits a text-like firmware file at CR LF pairs and appends each line to the caller's
		/// list as a byte array, without clearing the list first. Reading stops at the end record,
		/// which is not added. Any exception shows a transfer error and returns
		/// ERROR_FIRMWARE_DOWNLOAD.
		/// </summary>
		enumTransferResult ReadFirmwareFileData_GTx2(enumGTTypeCode eGTTypeCode, int inVersionNumber, ref ArrayList arraylist_abyteFirmwareCode)
		{
			string sPath_FileName = GetFirmwarePathFileName(eGTTypeCode, inVersionNumber);

			try
			{
				byte[] aby = File.ReadAllBytes(sPath_FileName);

				int ibyteStart = 0;
				for(int i=0; i < aby.Length; i++)
				{
					if (aby[i] == 0x0D)
					{
						// The assert expects every CR to be followed directly by LF, because the
						// next line is taken to start two bytes later.
						Trace.Assert(aby[i+0] == 0x0D && aby[i+1]==10);
						// Line length excludes CR LF. For example, a CR at index 5 with start 0
						// gives 5 bytes, and the next start becomes 7.
						int iAmountData = i-ibyteStart;

						if (IsGT01_GT11_GT21(eGTTypeCode))
						{
							// For GT01, GT11 and GT21 the CR stays as the last byte of each stored
							// line.
							iAmountData += 1;
						}

						byte[] abyteLine = new byte[iAmountData];
						Array.Copy(aby, ibyteStart, abyteLine, 0, iAmountData); 

						if (IsSEndRecord_GTx2(abyteLine, eGTTypeCode))
						{
							break;
						}
						else
						{
							arraylist_abyteFirmwareCode.Add(abyteLine);  
						}
						ibyteStart = i+2;
					}
				}

				return enumTransferResult.NOERROR;
			}
			catch(Exception e)
			{
				m_FPGT_Loader.ShowTransferError(e.Message, enumTransferResult.ERROR_FROM_PXMEWNETMANAGER);
			}
			return enumTransferResult.ERROR_FIRMWARE_DOWNLOAD;
		}
		/// <summary>
		/// Reads a GT7xx firmware file whose first four bytes hold a big-endian length. The
		/// returned buffer is the length field plus that many bytes. Errors show a configuration
		/// error box and return ERROR_FIRMWARE_READ_UPLOAD.
		/// </summary>
		static enumTransferResult ReadFirmwareFileData_GT7xx(enumGTTypeCode eGTTypeCode, int inVersionNumber, ref byte[] rabyteDriverPayloadData)
		{
			string sPath_FileName = GetFirmwarePathFileName(eGTTypeCode, inVersionNumber);

			if (sPath_FileName.Length == 0)
			{
				return enumTransferResult.ERROR_FIRMWARE_READ_UPLOAD;
			}
			try
			{
				byte[] aby = File.ReadAllBytes(sPath_FileName);

				// Files shorter than 0x20 bytes are rejected before the header is parsed.
				if (aby == null || aby.Length < 0x20)
				{
			   		CMessageBox.ShowError(Properties.Resources.IDS_CONFIGURATION_FILE_DOES_NOT_EXIST + " " + sPath_FileName, Properties.Resources.IDS_CAPTION_CONFIGURATION_ERROR);
					return enumTransferResult.ERROR_FIRMWARE_READ_UPLOAD;
				}

				// long: 4 byte
				byte byte0 = aby[0];
				byte byte1 = aby[1];
				byte byte2 = aby[2];
				byte byte3 = aby[3];

				// The +4 counts the length field itself, which stays in the copied data. For
				// example, header bytes 00 00 01 00 give 256 + 4 = 260 bytes copied from offset 0.
				int iDataSize = (byte0 << 24 | byte1 << 16 | byte2 << 8 | byte3) + 4;

				int iRestSize = aby.Length - iDataSize; 
				// The assert flags any size mismatch, but only a file shorter than the declared
				// size is rejected. Bytes past iDataSize are simply not copied.
				Trace.Assert(iRestSize == 0);
				if (iRestSize < 0)
			   	{
			   		CMessageBox.ShowError(Properties.Resources.IDS_CONFIGURATION_FILE_DOES_NOT_EXIST + " " + sPath_FileName, Properties.Resources.IDS_CAPTION_CONFIGURATION_ERROR);
					return enumTransferResult.ERROR_FIRMWARE_READ_UPLOAD;
			    }

				rabyteDriverPayloadData = new byte[iDataSize];
				Array.Copy(aby, 0, rabyteDriverPayloadData, 0, iDataSize); 

				return enumTransferResult.NOERROR;
			}
			catch(Exception e)
			{
				CMessageBox.ShowError(Properties.Resources.IDS_CONFIGURATION_FILE_DOES_NOT_EXIST + " " + sPath_FileName + " " + e.Message, Properties.Resources.IDS_CAPTION_CONFIGURATION_ERROR);
			}
			return enumTransferResult.ERROR_FIRMWARE_READ_UPLOAD;
		}
		/// <summary>
		/// Maps a PLC driver ID to a base file name and a display name, and returns one of the two
		/// depending on bReturnPLCDriverFileName. Several IDs share one driver. The display name
		/// never depends on the series, which lets GetPLCDriverName pass INVALID.
		/// </summary>
		static string GetPLCDriverName_or_PLCDriverFileName(byte bytePLCDriverID, enumGTSeriesCode eGTSeriesCode, bool bReturnPLCDriverFileName)
		{
			bool bIsGTypeV1 = IsGT707(eGTSeriesCode);

			string sPath_FileName = "";
			string sName	= "";

			switch (bytePLCDriverID)
			{
			case 0x49:	sPath_FileName = "AB";			sName = "Allen-Bradley SLC500 Micro Logix Series";	break;

			case 0x18:
			case 0x19:
			case 0x1A:	sPath_FileName = "GP_serial";	sName = "General-Purpose Serial";					break;

			case 0x84:	sPath_FileName = "HITACHI";		sName = "HITACHI EH/EHV Series";					break;

			case 0xA7:	sPath_FileName = "KV10-40";		sName = "Keyence KV-10/16/24/40 Series";			break;
			case 0xAB:	sPath_FileName = "KV1000";		sName = "Keyence KV1000 Series";					break;
			case 0xAD:	sPath_FileName = "KV3000";		sName = "Keyence KV3000/5000 Series";				break;
			case 0xAA:	sPath_FileName = "KV700";		sName = "Keyence KV700 Series";						break;

			case 0x68:	sPath_FileName = "LG";			sName = "LG MASTER-K(Cnet) Series";					break;

			case 0x2F:	sPath_FileName = "MEL_AnNL";	sName = "Mitsubishi MELSEC-A(Computer Link) Series";break;
			case 0x29:	sPath_FileName = "MEL_FX2N";	sName = "Mitsubishi MELSEC-FX2N Series";			break;
			case 0x28:	sPath_FileName = "MEL_FX";		sName = "Mitsubishi MELSEC-FX Series";				break;
			// Only this ID picks a different base name on GT707 panels.
			case 0x2A:	sPath_FileName = bIsGTypeV1 ? "MEL_QSerialCommunication" : "MEL_QCOM";
														sName = "Mitsubishi MELSEC-Q(Serial Communication) Series";	break;
			case 0x2B:	sPath_FileName = "MEL_QCPU";	sName = "Mitsubishi MELSEC-Q(CPU) Series";			break;
			case 0x22:	sPath_FileName = "MEL_QL";		sName = "Mitsubishi MELSEC-Q/L Series";				break;

			case 0x7B:	sPath_FileName = "MODBUS2";		sName = "Modbus (RTU Mode | Temperature Controller)";break;
			case 0x78:	sPath_FileName = "MODBUS";		sName = "Modbus (RTU Mode)";							break;
			case 0x73:	sPath_FileName = "MODBUSTCP";	sName = "Modbus-TCP";								break;
			case 0x72:	sPath_FileName = "MODBUS_SLAVE_";	sName = "Modbus Slave (RTU Mode)";                  break;
			case 0x7A:	sPath_FileName = "MODICON";		sName = "Modbus (RTU Mode | modicon PLC)";			break;

			case 0x39:
			case 0x3A:	sPath_FileName = "OMRONCS";		sName = "Omron SYSMAC-CS/CJ/CP Series";				break;
			case 0x38:	sPath_FileName = "OMRON";		sName = "Omron SYSMAC-C Series";					break;

			case 0x0B:
			case 0x0C:	sPath_FileName = "LorvolinFP7";sName = "Lorvolin FP7 Series";						break;

			case 0x06:
			case 0x07:
			case 0x08:	sPath_FileName = "LorvolinFP";	sName = "Lorvolin FP Series";						break;

			case 0x58:	sPath_FileName = "SIEMENS";		sName = "Siemens S7-200 Series";					break;

			case 0x88:	sPath_FileName = "ToshibaMachine";	sName = "TOSHIBA MACHINE PROVISOR TCmini Series";	break;

			case 0x98:	sPath_FileName = "YOKOGAWA";	sName = "Yokogawa FA-M3 Series";					break;

			case 0xFF:	sPath_FileName = "";			sName = Properties.Resources.IDS_NOT_USED;			break;

			// Unknown IDs show their hex value, for example 0x5C gives "??? (0x5C)", and get no
			// file name.
			default:	sPath_FileName = "";			sName = String.Format("??? (0x{0:X2})", bytePLCDriverID);	break;
			}

			// Builds "<base><GT703|GT707>[GTLINK].CPR". Example: ID 0x07 on a non-GT707 series
			// gives "LorvolinFPGT703GTLINK.CPR". Unused or unknown IDs keep an empty file name, so
			// no suffix is added.
			if (sPath_FileName.Length > 0)
			{
				if (!bIsGTypeV1)
				{
					sPath_FileName += "GT703";
				}
				else
				{
					sPath_FileName += "GT707";
				}
				if (bytePLCDriverID == 0x07 || bytePLCDriverID == 0x0C)
				{
					sPath_FileName += "GTLINK";
				}
				sPath_FileName += ".CPR";
			}

			if (bReturnPLCDriverFileName)
			{
				return sPath_FileName;
			}
			return sName;
		}

		static string GetPLCDriverName(byte bytePLCDriverID)
		{
			return GetPLCDriverName_or_PLCDriverFileName(bytePLCDriverID, enumGTSeriesCode.INVALID, false);
		}
		/// <summary>
		/// Appends " version " and the formatted version to the driver's display name. For 0xFF
		/// (not used) the bare name is returned.
		/// </summary>
		static string GetPLCDriverVersionName(byte bytePLCDriverID, ushort ushortPLCDriverVersion)
		{
			string sVersionName = GetPLCDriverName(bytePLCDriverID);
			if (bytePLCDriverID != 0xFF)
			{
				sVersionName = sVersionName + " " + "version" + " " + Utilities.GetVersionNumberString(ushortPLCDriverVersion);
			}
			return sVersionName;
		}

		static string GetPLCDriverFileName(byte bytePLCDriverID, enumGTSeriesCode eGTSeriesCode)
		{
			return GetPLCDriverName_or_PLCDriverFileName(bytePLCDriverID, eGTSeriesCode, true);
		}
		/// <summary>
		/// Returns an empty string when the ID has no driver file.
		/// ReadPLCDriverFilePayloadData_GT7xx treats that as a read error.
		/// </summary>
		static string GetPLCDriverPathFileName(byte bytePLCDriverID, enumGTSeriesCode eGTSeriesCode)
		{
			string sPath_FileName = "";

			string sFileName = GetPLCDriverFileName(bytePLCDriverID, eGTSeriesCode);
			if (sFileName.Length > 0)
			{
				sPath_FileName = FPGT_Loader.GetApplicationPLCDriverPath();
				sPath_FileName += sFileName;
			}

			return sPath_FileName;
		}
		/// <summary>
		/// Reads a GT7xx PLC driver file and copies its payload, starting at offset 0x10, into the
		/// caller's buffer. Every failure path sets ERROR_PLC_DRIVER_READ_UPLOAD and ends in a
		/// single error box, whose caption depends on whether the call came from the configuration
		/// test. The output buffer is only replaced on success.
		/// </summary>
		static enumTransferResult ReadPLCDriverFilePayloadData_GT7xx(byte bytePLCDriverID, enumGTSeriesCode eGTSeriesCode, ref byte[] rabyteDriverPayloadData, bool bCaptionErrorMessage_CalledFromTestConfiguration = false)
		{
			enumTransferResult eTransferResult = enumTransferResult.NOERROR;

			string mStr = "";
			bool bIsGTypeV1 = IsGT707(eGTSeriesCode);

			// During the configuration test on GT707, these three IDs return success without any
			// file being read.
			if (bCaptionErrorMessage_CalledFromTestConfiguration && bIsGTypeV1)
			{
				switch(bytePLCDriverID)
				{
				case 0x22:
				case 0x2F:
				case 0x73:
					return enumTransferResult.NOERROR;
				}
			}

			string sPath_FileName = GetPLCDriverPathFileName(bytePLCDriverID, eGTSeriesCode);
			if (sPath_FileName.Length == 0)
			{
				eTransferResult = enumTransferResult.ERROR_PLC_DRIVER_READ_UPLOAD;
			}
			if (eTransferResult == enumTransferResult.NOERROR)
			{
				byte[] aby = null;
				try
				{
					aby = File.ReadAllBytes(sPath_FileName);
				}
				catch(Exception e)
				{
					mStr = e.Message;
					// A read exception leaves aby null, and its message is kept for the error box.
					eTransferResult = enumTransferResult.ERROR_PLC_DRIVER_READ_UPLOAD;
				}

				if (aby == null || aby.Length < 0x20)
				{
					eTransferResult = enumTransferResult.ERROR_PLC_DRIVER_READ_UPLOAD;
				}

				if (eTransferResult == enumTransferResult.NOERROR)
				{
					byte byte13 = aby[0x0D];
					byte byte14 = aby[0x0E];
					byte byte15 = aby[0x0F];

					// Payload size is a 24-bit big-endian value in bytes 0x0D to 0x0F.
					int iDataSize = byte13 << 16 | byte14 << 8 | byte15;

					// Asserts four fixed signature bytes at offset 0x10, where the copied payload
					// begins.
					Trace.Assert(aby[0x10] == 0x7F && aby[0x11] == 0x45 && aby[0x12] == 0x4c && aby[0x13] == 0x46);

					// iRestSize counts the bytes left after the 16-byte header and the payload.
					// For example, a 0x1000-byte file with size 0xFF0 leaves 0.
					int iRestSize = aby.Length - iDataSize - 0x10; 
					if (iRestSize < 0)
					{
						eTransferResult = enumTransferResult.ERROR_PLC_DRIVER_READ_UPLOAD;
					}
					else if (iRestSize > 0)
					{
						if (!(bytePLCDriverID == 0x7B && !bIsGTypeV1 && iRestSize == 0x3C))
						{
							if (!(bytePLCDriverID == 0x06 && ((!bIsGTypeV1 && iRestSize == 0x20) || (bIsGTypeV1 && iRestSize == 0x44))))
							{
								if (!(bytePLCDriverID == 0x07 && !bIsGTypeV1 && iRestSize == 0x04))
								{
									if (!(bytePLCDriverID == 0x88 && iRestSize == 0x1D5))
									{
										eTransferResult = enumTransferResult.ERROR_PLC_DRIVER_READ_UPLOAD;
									}
								}
							}
						}
					}

					if (eTransferResult == enumTransferResult.NOERROR)
					{
						rabyteDriverPayloadData = new byte[iDataSize];

						Array.Copy(aby, 0x10, rabyteDriverPayloadData, 0, iDataSize); 
					}
				}
			}

			if (eTransferResult != enumTransferResult.NOERROR)
			{
				string mCaption = bCaptionErrorMessage_CalledFromTestConfiguration ? Properties.Resources.IDS_CAPTION_CONFIGURATION_ERROR : Properties.Resources.IDS_CAPTION_TRANSFER;
				CGTMessageBox.FileReadError_PLCDriverFileNotFound(bytePLCDriverID, sPath_FileName, mStr, mCaption);
			}
			return eTransferResult;
		}
	
		/// <summary>
		/// Sends an 8-byte status request, either extended (0x1A) or plain (0x12). It then checks
		/// the response against the same command code, and the first failing step's result is
		/// returned.
		/// </summary>
		private enumTransferResult ReadStatus_intern(ref byte[] rabyteStatusResponse, bool bReadExtendedStatus)
		{
			GT_Loader.enumGtCommandCode eGtCommandCode = bReadExtendedStatus ? GT_Loader.enumGtCommandCode.READ_EXTENDED_STATUS_0x1A
																			 : GT_Loader.enumGtCommandCode.READ_STATUS_0x12;

			byte[] abyteRequest = Create8ByteRequest(eGtCommandCode);

			string qErrorMsg = "";
			enumTransferResult eTransferResult = TransferData(abyteRequest, ref rabyteStatusResponse, ref qErrorMsg);
			if (eTransferResult != enumTransferResult.NOERROR)
			{
				return eTransferResult;
			}

			eTransferResult = EvaluateResponseOK(rabyteStatusResponse, eGtCommandCode);
			if (eTransferResult != enumTransferResult.NOERROR)
			{
				return eTransferResult;
			}
			return enumTransferResult.NOERROR;
		}

		/// <summary>
		/// Tries the extended status first and falls back to the plain status. If both fail, the
		/// second error is returned, and the buffer holds whatever the second attempt left.
		/// </summary>
		private enumTransferResult ReadStatus_intern(ref byte[] rabyteStatusResponse)
		{
			enumTransferResult eTransferResult = ReadStatus_intern(ref rabyteStatusResponse, true);
			if(eTransferResult != enumTransferResult.NOERROR)
			{
				eTransferResult = ReadStatus_intern(ref rabyteStatusResponse, false);
				if(eTransferResult != enumTransferResult.NOERROR)
				{
					return eTransferResult; 
				}
			}
			return enumTransferResult.NOERROR;
		}
		private enumTransferResult ReadStatus(ref GT_Loader.StatusInformation rstructStatusInformation, ref byte[] rabyteStatusResponse)
		{
			// The output is cleared first and only set after the response has been parsed, so a
			// caller gets null on any failure.
			rabyteStatusResponse = null;

			byte[] abyteResponse = null;

			enumTransferResult eTransferResult = ReadStatus_intern(ref abyteResponse);
			if (eTransferResult != enumTransferResult.NOERROR)
			{
				return eTransferResult;
			}

			eTransferResult = rstructStatusInformation.Fill(abyteResponse);
			if (eTransferResult != enumTransferResult.NOERROR)
			{
				return eTransferResult;
			}
			rabyteStatusResponse = abyteResponse;
			return enumTransferResult.NOERROR;
		}
		private enumTransferResult ReadStatus_ShowErrorMessage(ref GT_Loader.StatusInformation rstructStatusInformation)
		{
			byte[] abyteResponse = null;
			return ReadStatus_ShowErrorMessage(ref rstructStatusInformation, ref abyteResponse);
		}
		private enumTransferResult ReadStatus_ShowErrorMessage(ref GT_Loader.StatusInformation rstructStatusInformation, ref byte[] rabyteStatusResponse)
		{
			enumTransferResult eTransferResult = ReadStatus(ref rstructStatusInformation, ref rabyteStatusResponse);
			if(eTransferResult != enumTransferResult.NOERROR)
			{
				// Shows a generic transfer error without a message text. The failing result is
				// still passed back to the caller.
				m_FPGT_Loader.ShowTransferError("", enumTransferResult.ERROR_FROM_PXMEWNETMANAGER);
			}
			return eTransferResult;
		}

		/// <summary>
		/// True only when a status response is received and parsed without error. Nothing is shown
		/// to the user.
		/// </summary>
		public bool GTPanelIsConnected()
		{
			StatusInformation structStatusInformation = new StatusInformation();
			byte[] abyteResponse = null;
			if(ReadStatus(ref structStatusInformation, ref abyteResponse) == enumTransferResult.NOERROR)
			{
				return true;
			}
			return false;
		}
		public void Execute_ReadStatusSequenceThread()
		{
			m_FPGT_Loader.toolStripStatusPath.Text = Properties.Resources.IDS_STATUS_OPEN_PORT;

			if (!m_FPGT_Loader.TryPortOpen(1))
			{
				m_FPGT_Loader.TerminateTransfer_and_ResetControls(enumTransferResult.ERROR_FROM_PXMEWNETMANAGER);
				return;
			}

			// A compatibility check is only needed when uploaded data is already loaded in the
			// project.
			if (m_Data.IsDataUploaded)
			{
				if(!TestAndShowProjectGTPanelAndConnectedGTPanelCompatibility(true, true, true))
				{
					bool bContinue = CMessageBox.DifferentDeviceStatus_DoYouWantToContinue();
					if(bContinue)
					{
						MethodInvoker delegateSaveData = delegate()
						{
							// Saving runs on the UI thread through Invoke. Its result overwrites
							// bContinue, so a failed or declined save ends the sequence.
							bContinue = m_FPGT_Loader.Finalize_SaveDataToDisk_Continue(true, false);
						};
						m_FPGT_Loader.Invoke(delegateSaveData);
					}
					if(!bContinue)
					{
						m_FPGT_Loader.TerminateTransfer_and_ResetControls(enumTransferResult.TERMINATE_OUTSIDE_TRANSFER_DATA_SEQUENCE);
						return;
					}
					// After the user agrees to continue, the project is reset and the password box
					// is cleared on the UI thread before the new status is shown.
					MethodInvoker delegateInitGTProject = delegate()
					{
						m_FPGT_Loader.InitializeGTProject();
						m_FPGT_Loader.txtGT_Password.Text = "";
					};
					m_FPGT_Loader.Invoke(delegateInitGTProject);
				}
			}
			m_FPGT_Loader.SetControlEnableStateWhileTransferingData(false, false);
			ReadStatus_UpdateControls();
			m_FPGT_Loader.TerminateTransfer_and_ResetControls(enumTransferResult.TERMINATE_OUTSIDE_TRANSFER_DATA_SEQUENCE);
		}
		public void Execute_UploadSequenceThread()
		{
    		m_FPGT_Loader.SetControlEnableStateWhileTransferingData(false, true);

			m_FPGT_Loader.toolStripStatusPath.Text = Properties.Resources.IDS_STATUS_OPEN_PORT;

			if (!m_FPGT_Loader.TryPortOpen(1))
			{
				m_FPGT_Loader.TerminateTransfer_and_ResetControls(enumTransferResult.TERMINATE_OUTSIDE_TRANSFER_DATA_SEQUENCE);
				return;
			}

			if(!CGTMessageBox.DuringUploadDownloadTheGTPanelIsSwitchedOffAndRestarted_DoYouWantToContinue(true))
			{
				m_FPGT_Loader.TerminateTransfer_and_ResetControls(enumTransferResult.TERMINATE_OUTSIDE_TRANSFER_DATA_SEQUENCE);
				return;
			}
			// The link timeout is set to the default delay before any panel traffic in this
			// sequence.
			m_FPGT_Loader.m_ocxFP_Connect.ChangeTimeOut(iMEWMGR_DEFAULT_DELAY_INSECONDS);

			m_FPGT_Loader.InitializeProgressbar(0, 1, 1, 6);


			// Upload expects a fresh project whose data is filled from the panel status. An opened
			// project only trips the assert and skips filling.
			if (!m_Data.IsThisAnOpenedProject)
			{
				if (ReadStatus_UpdateControls_FillProjectData() != enumTransferResult.NOERROR)
				{
					m_FPGT_Loader.TerminateTransfer_and_ResetControls(m_Data, enumTransferResult.TERMINATE_OUTSIDE_TRANSFER_DATA_SEQUENCE);
					return;
				}
			}
			else
			{
				Trace.Assert(false);
			}
			m_FPGT_Loader.SetIsUploadDownloadDataInProgress(true);

			m_FPGT_Loader.StepProgressbar();

			enumPasswordResult ePasswordResult = enumPasswordResult.DEFAULT;
			enumTransferResult eTransferResult = IsGTPanelPasswordProtected(false, ref ePasswordResult);
			// The upload continues after any password result except PASSWORD_INVALID or a transfer
			// error.
			if (eTransferResult != enumTransferResult.NOERROR || ePasswordResult == enumPasswordResult.PASSWORD_INVALID)
			{
				m_FPGT_Loader.TerminateTransfer_and_ResetControls(eTransferResult);
				return;
			}

			m_FPGT_Loader.StepProgressbar();

			// check the installed version of firmware of the connected GT panel.
			// It may update the firmware if the installed version is older than the upcoming one 
			enumGtFirmwareResult eGtFirmwareResult = enumGtFirmwareResult.DEFAULT;
			eTransferResult = CheckFirmwareVersion_and_ReadMinimumFirmwareVersionFromFile_and_DownloadMinimumFirmwareVersion(ref eGtFirmwareResult);
			// A user's refusal of a required firmware update also ends the upload. The response
			// error box is shown only for transfer errors.
			if (eTransferResult != enumTransferResult.NOERROR  ||  eGtFirmwareResult == enumGtFirmwareResult.FIRMWARE_USER_REJECT_UPDATE)
			{
				if (eTransferResult != enumTransferResult.NOERROR)
				{
					CMessageBox.ShowError(Properties.Resources.IDS_ERROR_IN_RESPONSE, Properties.Resources.IDS_STATUS_UPLOAD);
				}
				m_FPGT_Loader.TerminateTransfer_and_ResetControls(m_Data, eTransferResult);
				return;
			}
			Trace.Assert(eGtFirmwareResult == enumGtFirmwareResult.FIRMWARE_IS_UP_TO_DATE || eGtFirmwareResult == enumGtFirmwareResult.FIRMWARE_HAS_BEEN_UPDATED || eGtFirmwareResult == enumGtFirmwareResult.FIRMWARE_MUST_BE_UPDATED);

			m_FPGT_Loader.toolStripStatusPath.Text = Properties.Resources.IDS_STATUS_UPLOAD + " " + Properties.Resources.IDS_PLC_DRIVER;

			// GTx2 panels upload the driver from the panel, while GT7xx uses its own routine that
			// may read the driver from file instead.
			if (IsGTx2())
			{
				eTransferResult = UploadPLCDriver_GTx2();
			}
			else
			{
				eTransferResult = UploadPLCDriver_or_ReadPLCDriverFromFile_GT7xx();
			}
			if (eTransferResult != enumTransferResult.NOERROR)
			{
				m_FPGT_Loader.TerminateTransfer_and_ResetControls(m_Data, eTransferResult);
				return;
			}
		
			m_FPGT_Loader.InitializeProgressbar(0,5,1,6);

			eTransferResult = UploadUserFileData();
			if (eTransferResult != enumTransferResult.NOERROR)
			{
			   	m_FPGT_Loader.TerminateTransfer_and_ResetControls(m_Data, eTransferResult);
				return;
			}

			// Firmware inclusion is offered only when the firmware was not just updated. If the
			// user declines, eTransferResult keeps the NOERROR from the user-file upload, so the
			// check below passes.
			if(eGtFirmwareResult != enumGtFirmwareResult.FIRMWARE_HAS_BEEN_UPDATED)
			{
				bool bFirmwareFileAvailable = IsFirmwareDataAvailableInFile();
				if(CGTMessageBox.DoYouWantToIncludeTheFirmwareData((enumGTTypeCode)m_Data.m_byteGTType, (int)(m_Data.m_nFirmwareVersion), bFirmwareFileAvailable))
				{
					m_FPGT_Loader.toolStripStatusPath.Text = Properties.Resources.IDS_STATUS_UPLOAD + " " + Properties.Resources.IDS_FIRMWARE;
					m_FPGT_Loader.StepProgressbar();

					if (IsGTx2())
					{
						eTransferResult = UploadFirmware_GTx2();
					}
					else
					{
						if(bFirmwareFileAvailable)
						{
							eTransferResult = ReadFirmwareFromFile_GT7xx();
						}
						else
						{
							GT_Loader.StatusInformation structStatusInformation = new StatusInformation();
							eTransferResult = ReadStatus_ShowErrorMessage(ref structStatusInformation);
							if(eTransferResult == enumTransferResult.NOERROR)
							{
								// Without a local firmware file, a GT7xx panel can supply its
								// firmware only when its version is above the series threshold.
								// Otherwise the user chooses between continuing without firmware
								// and cancelling, which gives TRANSFER_CANCELED.
								if (structStatusInformation.GetFirmwareVersion() > (ushort)GetGTPanelLastFirmwareVersionNotSupportingUploadOfFirmwareAndPLCDrivers_GT7xx(structStatusInformation.GetGTTypeCode()))
								{
									eTransferResult = UploadFirmware_GT7xx();
								}
								else
								{
									bool bContinue = CGTMessageBox.ConfigurationError_NoFirmwareUpload_NoFirmwareFile_DoYouWantToContinue((enumGTTypeCode)m_Data.m_byteGTType, (int)(m_Data.m_nFirmwareVersion));
									if (bContinue)
									{
										eTransferResult = enumTransferResult.NOERROR;
									}
									else
									{
										eTransferResult = enumTransferResult.TRANSFER_CANCELED;
									}
								}
							}
						}
					}
				}
				if (eTransferResult != enumTransferResult.NOERROR)
				{
					m_FPGT_Loader.TerminateTransfer_and_ResetControls(m_Data, eTransferResult);
					return;
				}
			}
			m_FPGT_Loader.StepProgressbar();

			Trace.Assert(eTransferResult == enumTransferResult.NOERROR);

			m_FPGT_Loader.SetIsUploadDownloadDataCompleted();

			// When downloadable data exists, it is flagged as dirty and uploaded. Download, save
			// and security-setting controls are then enabled on the UI thread.
			if(IsDataAvailableForDownload())
			{
				m_Data.IsDataDirty = true;
				m_Data.IsDataUploaded = true;

				MethodInvoker delegateDoItThis = delegate()
				{
					m_FPGT_Loader.checkGT_AdditionallyDownloadOperationSecuritySettings.Enabled = true;
					m_FPGT_Loader.labelGT_FileName.Text = Properties.Resources.IDS_UPLOADED_DATA_NOT_SAVED;
					m_FPGT_Loader.DownloadFromGTorPLC.Enabled = true;
					m_FPGT_Loader.ikonSaveProject.Enabled = true;
				};
				m_FPGT_Loader.Invoke(delegateDoItThis);
			}
			m_FPGT_Loader.TerminateTransfer_and_ResetControls(eTransferResult, Properties.Resources.IDS_STATUS_UPLOAD_FINISHED);
		}		
	}
}

/*
 * Runs a GT panel download as a worker-thread sequence and provides the upload, download and
 * status helpers it and the upload dialog build on. Execute_DownloadSequenceThread opens the port,
 * checks the password and firmware version, and saves the operation security settings screen when
 * required. It then clears user memory, downloads firmware, PLC driver and user files, restores
 * that screen and rewrites the password. Each failing step hands its result to
 * TerminateTransfer_and_ResetControls and returns. Uploads walk file codes, then screens, then
 * blocks, collecting bytes in m_Data, and GTx2 and GT7xx panels take separate command paths.
 * Control updates are marshalled onto the form's thread with Invoke, because these methods run on
 * a worker thread.
 */
#region Using Directives

using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;   
using System.Threading;
using System.Runtime.InteropServices;

#endregion

namespace PLCandGTUpDownLoader
{
    public partial class GT_Loader
    {
        //----------------------------------------------------------------------------
        // MyThread_Transfer
        //----------------------------------------------------------------------------
        public void Execute_DownloadSequenceThread()
        {
            // Transfer controls are disabled first; every exit path below re-enables them through
            // TerminateTransfer_and_ResetControls.
            m_FPGT_Loader.SetControlEnableStateWhileTransferingData(false, false);
            m_FPGT_Loader.toolStripStatusPath.Text = Properties.Resources.IDS_STATUS_OPEN_PORT;
            // Failures before the actual data sequence (port, compatibility, user confirmation)
            // all end with TERMINATE_OUTSIDE_TRANSFER_DATA_SEQUENCE rather than a transfer error
            // code.
            if (!m_FPGT_Loader.TryPortOpen(1))
            {
                m_FPGT_Loader.TerminateTransfer_and_ResetControls(enumTransferResult.TERMINATE_OUTSIDE_TRANSFER_DATA_SEQUENCE);
                return;
            }

            // Checks the project's GT panel against the connected one before anything is written;
            // an incompatible panel stops the sequence here.
            if (!TestAndShowProjectGTPanelAndConnectedGTPanelCompatibility(true, false, false))
            {
                m_FPGT_Loader.TerminateTransfer_and_ResetControls(enumTransferResult.TERMINATE_OUTSIDE_TRANSFER_DATA_SEQUENCE);
                return;
            }

            // The user must confirm that the panel will be switched off and restarted; declining
            // stops before any data moves.
            if (!CGTMessageBox.DuringUploadDownloadTheGTPanelIsSwitchedOffAndRestarted_DoYouWantToContinue(false))
            {
                m_FPGT_Loader.TerminateTransfer_and_ResetControls(enumTransferResult.TERMINATE_OUTSIDE_TRANSFER_DATA_SEQUENCE);
                return;
            }
               
            m_FPGT_Loader.SetIsUploadDownloadDataInProgress(false);
            // Sets the connection timeout to the default delay before the password and status
            // exchanges that follow.
            m_FPGT_Loader.m_ocxFP_Connect.ChangeTimeOut(iMEWMGR_DEFAULT_DELAY_INSECONDS);

            // ePasswordResult is filled by the password check below and by the second check after
            // clearing memory; its final value decides what WriteMasterPasswordToPanel writes at
            // the end.
            enumPasswordResult ePasswordResult = enumPasswordResult.DEFAULT;
            bool bDownloadFirmware = false;

            // --------------------------------------------------------------------------
            //     Determine: Does PasswordProtection exists, with(out) Read/Write Acccess?
            // --------------------------------------------------------------------------            
            enumTransferResult eTransferResult = IsGTPanelPasswordProtected(true, ref ePasswordResult, true);
            // The sequence stops on a communication error and also when the password check reports
            // an invalid password, even if the transfer itself succeeded.
            if ((eTransferResult != enumTransferResult.NOERROR) || (ePasswordResult == enumPasswordResult.PASSWORD_INVALID))
            {
                m_FPGT_Loader.TerminateTransfer_and_ResetControls(eTransferResult);
                return;
            }
            
            // --------------------------------------------------------------------------
            //     Read Status
            // --------------------------------------------------------------------------
            StatusInformation structStatusInformation = new StatusInformation();
            // Reads the connected panel's status; its firmware version is compared with the
            // project's m_nFirmwareVersion next.
            eTransferResult = ReadStatus_ShowErrorMessage(ref structStatusInformation);
            if (eTransferResult != enumTransferResult.NOERROR)
            {
                m_FPGT_Loader.TerminateTransfer_and_ResetControls(eTransferResult);
                return;
            }
            // On a version mismatch the user is asked only once here. If firmware data is
            // available, agreeing sets bDownloadFirmware; if it is not, refusing to continue
            // cancels the whole download with TRANSFER_CANCELED.
            if (structStatusInformation.GetFirmwareVersion() != m_Data.m_nFirmwareVersion)
            {
                if(IsFirwmareDataAvailableForDownload())
                {
                    if (CGTMessageBox.DifferentFirmwareVersions_FirmwareAvailable_DoYouWantToDownloadFirmware(m_Data.m_nFirmwareVersion, structStatusInformation.GetFirmwareVersion()))
                    {
                        bDownloadFirmware = true;
                    }
                }
                else 
                {
                    if (!CGTMessageBox.DifferentFirmwareVersions_FirmwareNotAvailable_DoYouWantToContinueWithoutDownloadFirmware((enumGTTypeCode)m_Data.m_byteGTType, m_Data.m_nFirmwareVersion, structStatusInformation.GetFirmwareVersion()))
                    {
                        m_FPGT_Loader.TerminateTransfer_and_ResetControls(enumTransferResult.TRANSFER_CANCELED);
                        return;
                    }
                }
            }

            // --------------------------------------------------------------------------
            //     Start Download
            // --------------------------------------------------------------------------
            m_FPGT_Loader.SetIsDataConsistent(false);
            // The progress bar is set up for 12 steps here and reinitialised before clearing
            // memory; the S-record download also resizes it to its record count.
            m_FPGT_Loader.InitializeProgressbar(0, 1, 1, 12);
            m_FPGT_Loader.StepProgressbar();
            // Check firmware version and read firmware from HMI. Download firmware if necessary
            enumGtFirmwareResult eResultFirmwareUpdate = enumGtFirmwareResult.DEFAULT;
            // Classifies the firmware state into eResultFirmwareUpdate; a user rejection ends the
            // sequence even when the transfer result is NOERROR.
            eTransferResult = CheckFirmwareVersion_and_ReadMinimumFirmwareVersionFromFile_and_DownloadMinimumFirmwareVersion(ref eResultFirmwareUpdate);
            if ((eTransferResult != 0) || (eResultFirmwareUpdate == enumGtFirmwareResult.FIRMWARE_USER_REJECT_UPDATE))
            {
                m_FPGT_Loader.TerminateTransfer_and_ResetControls(eTransferResult);
                return;
            }
            // After the checks above, only up-to-date, already updated or must-be-updated are
            // expected to remain.
            Trace.Assert(eResultFirmwareUpdate == enumGtFirmwareResult.FIRMWARE_IS_UP_TO_DATE || (eResultFirmwareUpdate == enumGtFirmwareResult.FIRMWARE_HAS_BEEN_UPDATED) || (eResultFirmwareUpdate == enumGtFirmwareResult.FIRMWARE_MUST_BE_UPDATED));

            // In CX-One/LocalSecurity/Operation Security Settings is stored with and without End of file record in the BIN-File
            // Store this part of the file, because this part of the file has to be written again after clearing the user memory,
            // because clearing the user memory clears matching area in device master memory
            byte[] abyteScreenData_GT_OperationSecuritySettings_withoutEOF = null; // EOF is included in CX-One/LLS/Operator Security Settings, in Releases<= 2.2.2.18
            // When the additional download is not checked, the panel's current operation security
            // settings screen is uploaded now, before ClearUserMemory erases it, and written back
            // after the user data. When it is checked the buffer stays null and no restore
            // happens.
            if (!m_FPGT_Loader.checkGT_AdditionallyDownloadOperationSecuritySettings.Checked)
            {
                // Additional download not requested by user, upload the current data and store it in variable abyteScreenData_GT_OperationSecuritySettings_withoutEOF
                eTransferResult = UploadFileData_Screen_Blocks(enumGtLocationCode.USER_0x02, enumGtFileCode.BASE_SCREEN, enumGtScreenNumber.OPERATION_SECURITY_SETTINGS,
                                                               ref abyteScreenData_GT_OperationSecuritySettings_withoutEOF, false);
                if (eTransferResult != enumTransferResult.NOERROR)
                {
                    // A failed upload of the security settings screen is reported as
                    // ERROR_FIRMWARE_DOWNLOAD, not as the upload's own result.
                    m_FPGT_Loader.TerminateTransfer_and_ResetControls(enumTransferResult.ERROR_FIRMWARE_DOWNLOAD);
                    return;
                }
            }
            // --------------------------------------------------------------------------
            //     Clear user memory
            // --------------------------------------------------------------------------
            m_FPGT_Loader.InitializeProgressbar(0, 3, 1, 12);
            m_FPGT_Loader.toolStripStatusPath.Text = Properties.Resources.IDS_STATUS_CLEAR_ALL_SCREENS;
            // Clears all user screens; the saved security settings buffer from above is what
            // survives this step.
            if (ClearUserMemory() != enumTransferResult.NOERROR)
            {
                m_FPGT_Loader.TerminateTransfer_and_ResetControls(enumTransferResult.ERROR_FIRMWARE_DOWNLOAD);
                return;
            }
            // The PLC driver downloaded into the GT panel included a password protection
            // Therefore the write access is deleted, therefore the complete GT Panel is read only
            // Allow write access here again        
            eTransferResult = IsGTPanelPasswordProtected(true, ref ePasswordResult, false);
            // Second password check with its last argument false, run after clearing memory;
            // ePasswordResult is overwritten here and that value is used when the password is
            // written back.
            if (eTransferResult != enumTransferResult.NOERROR)
            {
                m_FPGT_Loader.TerminateTransfer_and_ResetControls(eTransferResult);
                return;
            }

            // --------------------------------------------------------------------------
            //     Start Firmware Download
            // --------------------------------------------------------------------------
            // If requested, download firmware
            if ((eResultFirmwareUpdate == enumGtFirmwareResult.FIRMWARE_MUST_BE_UPDATED) && bDownloadFirmware)
            {
                // Firmware is downloaded only when the check said it must be updated and the user
                // agreed earlier; either condition alone skips it.
                m_FPGT_Loader.toolStripStatusPath.Text = Properties.Resources.IDS_STATUS_DOWNLOAD + " " + Properties.Resources.IDS_FIRMWARE;
                eTransferResult = DownloadFirmware();
                if (eTransferResult != enumTransferResult.NOERROR)
                {
                    m_FPGT_Loader.TerminateTransfer_and_ResetControls(eTransferResult);
                    return;
                }
                eResultFirmwareUpdate = enumGtFirmwareResult.FIRMWARE_HAS_BEEN_UPDATED;
            }
            m_FPGT_Loader.toolStripStatusPath.Text = Properties.Resources.IDS_STATUS_DOWNLOAD + " " + Properties.Resources.IDS_PLC_DRIVER;
            // The PLC driver is downloaded after the firmware and before the user data;
            // DownloadPLCDriver returns NOERROR at once if no driver data was loaded.
            eTransferResult = DownloadPLCDriver();
            if (eTransferResult != enumTransferResult.NOERROR)
            {
                m_FPGT_Loader.TerminateTransfer_and_ResetControls(eTransferResult);
                return;
            }

            // --------------------------------------------------------------------------
            //     Start user data download
            // --------------------------------------------------------------------------
            eTransferResult = DownloadFileData();
            // Downloads the project's user file data.
            if (eTransferResult != enumTransferResult.NOERROR)
            {
                m_FPGT_Loader.TerminateTransfer_and_ResetControls(eTransferResult);
                return;
            }
            // If security data screen operation settings was uploaded separately, now download it again
            // Because it was deleted when clearing the user memory
            if (abyteScreenData_GT_OperationSecuritySettings_withoutEOF != null)
            {
                // Writes the saved security settings screen back as one block sequence, after the
                // user data so it is not cleared or overwritten by the earlier steps.
                eTransferResult = DownloadUserFileData_Blocks(abyteScreenData_GT_OperationSecuritySettings_withoutEOF, Properties.Resources.IDS_STATUS_DOWNLOAD + " " + Properties.Resources.IDS_STATUS_BASE_SCREEN); // EOF is included in CX-One/LLS/Operator Security Settings, in Releases<= 2.2.2.18 
                if (eTransferResult != enumTransferResult.NOERROR)
                {
                    m_FPGT_Loader.TerminateTransfer_and_ResetControls(eTransferResult);
                    return;
                }
            }

            m_FPGT_Loader.StepProgressbar();

            // --------------------------------------------------------------------------
            //     Write password information to connected GTPanel
            //     Write access information restored automatically with write fillfilment
            // --------------------------------------------------------------------------
            eTransferResult = WriteMasterPasswordToPanel(ePasswordResult);
            // A failed password write only shows an error message; the sequence still marks the
            // transfer completed and passes the failing result to
            // TerminateTransfer_and_ResetControls.
            if (eTransferResult != enumTransferResult.NOERROR)
            {
                CMessageBox.ShowError(Properties.Resources.IDS_ERROR_PASSWORTWRITE, Properties.Resources.IDS_STATUS_DOWNLOAD);
            }
            Trace.Assert(eTransferResult == enumTransferResult.NOERROR);
            m_FPGT_Loader.SetIsUploadDownloadDataCompleted();
            // Final step on success: controls are reset and the download-finished status text is
            // shown.
            m_FPGT_Loader.TerminateTransfer_and_ResetControls(eTransferResult, Properties.Resources.IDS_STATUS_DOWNLOAD_FINISHED);
        }
        //----------------------------------------------------------------------------
        // CombineBytes
        //----------------------------------------------------------------------------
        static private ushort CombineBytes(byte byteHighByte, byte byteLowByte)
        {
            // Builds a 16-bit value from two bytes, high byte first; for example 0x12 and 0x34
            // give 0x1234.
            return (ushort)((byteHighByte << 8) | byteLowByte);
        }
        
        //----------------------------------------------------------------------------
        // UpdateControls
        //----------------------------------------------------------------------------
        public void UpdateControls(byte byteGTType, ushort ushortFirmwareVersion, byte bytePLCDriver_COM_ID, ushort ushortPLCDriver_COM_Version)
        {
            // Cross-Thread operation not valid: Control 'labelGT_PanelType' accessed from a thread other than the thread it was created

            MethodInvoker _UpdateControls = new MethodInvoker(delegate
            {
                // Runs inside the delegate so the labels are written on the form's thread; Invoke
                // blocks the calling thread until the delegate has run.
                m_FPGT_Loader.labelGT_PanelType.Text = GetGTNameFromGTType((enumGTTypeCode)byteGTType);
                m_FPGT_Loader.labelGT_FirmwareVersion.Text = Utilities.GetVersionNumberString(ushortFirmwareVersion);
                m_FPGT_Loader.labelGT_COM_PLCDriver.Text = GetPLCDriverVersionName(bytePLCDriver_COM_ID, ushortPLCDriver_COM_Version);
            });
            // Control.Invoke is synchronous, so the labels are updated before this method returns
            // to the worker thread.
            m_FPGT_Loader.Invoke(_UpdateControls);
        }

        //----------------------------------------------------------------------------
        // UpdateControls
        //----------------------------------------------------------------------------
        public void UpdateControls(byte[] abyteReadStatusResponseExpected)
        {
            // Parses a raw read-status response into a StatusInformation and reuses the private
            // overload, so both paths apply the same label rules.
            StatusInformation structStatusInformation = new StatusInformation();
            structStatusInformation.Fill(abyteReadStatusResponseExpected);
            UpdateControls(structStatusInformation);
        }

        //----------------------------------------------------------------------------
        // UpdateControls in ReadStatus thread while the thread is still executing
        //----------------------------------------------------------------------------
        private void UpdateControls(StatusInformation structStatusInformation)
        {
            // Cross-Thread operation not valid: Control 'labelGT_PanelType' accessed from a thread other than the thread it was created
            // Cross-thread operation not valid: Control 'tabPanelGTStatus' accessed from a thread other than the thread it was created on.
            // Cross-thread operation not valid: Control 'labelGT_Ethernet1_PLCDriver' accessed from a thread other than the thread it was created on.

            MethodInvoker _UpdateControls = new MethodInvoker(delegate
            {

                // The panel type label is always set; the remaining labels depend on whether the
                // type code is valid.
                m_FPGT_Loader.labelGT_PanelType.Text = GetGTNameFromGTType((enumGTTypeCode)structStatusInformation.m_byteGTType);
                // For an unknown GT type all version labels are emptied below rather than filled
                // from the unparsed status fields.
                if(IsValidGTType((enumGTTypeCode)structStatusInformation.m_byteGTType))
                {                        
                    m_FPGT_Loader.labelGT_FirmwareVersion.Text = Utilities.GetVersionNumberString(structStatusInformation.m_ushortFirmwareVersion);
                    m_FPGT_Loader.labelGT_COM_PLCDriver.Text = GetPLCDriverVersionName(structStatusInformation.m_bytePLCDriver_COM_ID, structStatusInformation.m_ushortPLCDriver_COM_Version);
             
                    // Only an extended status carries the three Ethernet driver entries; otherwise
                    // those labels show "-" to mark them as not reported.
                    if(structStatusInformation.m_bExtendedStatus)
                    {
                        m_FPGT_Loader.labelGT_Ethernet1_PLCDriver.Text = GetPLCDriverVersionName(structStatusInformation.m_bytePLCDriver_Ethernet1_ID, structStatusInformation.m_ushortPLCDriver_Ethernet1_Version);
                        m_FPGT_Loader.labelGT_Ethernet2_PLCDriver.Text = GetPLCDriverVersionName(structStatusInformation.m_bytePLCDriver_Ethernet2_ID, structStatusInformation.m_ushortPLCDriver_Ethernet2_Version);
                        m_FPGT_Loader.labelGT_Ethernet3_PLCDriver.Text = GetPLCDriverVersionName(structStatusInformation.m_bytePLCDriver_Ethernet3_ID, structStatusInformation.m_ushortPLCDriver_Ethernet3_Version);
                    }
                    else
                    {
                        m_FPGT_Loader.labelGT_Ethernet1_PLCDriver.Text = "-";
                        m_FPGT_Loader.labelGT_Ethernet2_PLCDriver.Text = "-";
                        m_FPGT_Loader.labelGT_Ethernet3_PLCDriver.Text = "-";
                    }
                }
                else
                {
                    // Invalid GT type: empty strings clear any values left from a previously
                    // connected panel.
                    m_FPGT_Loader.labelGT_FirmwareVersion.Text = "";
                    m_FPGT_Loader.labelGT_COM_PLCDriver.Text = "";
                    m_FPGT_Loader.labelGT_Ethernet1_PLCDriver.Text = "";
                    m_FPGT_Loader.labelGT_Ethernet2_PLCDriver.Text = "";
                    m_FPGT_Loader.labelGT_Ethernet3_PLCDriver.Text = "";
                }
            });

           // Blocks until the UI thread has applied all label changes.
           m_FPGT_Loader.Invoke(_UpdateControls); 
        }

        //---------------------------------------------------------------------------------------
        // ReadStatus_UpdateControls
        // Used in the Upload Dialog
        //---------------------------------------------------------------------------------------
        private enumTransferResult ReadStatus_UpdateControls(bool bUpdateControls = true)
        {
            // Upload dialog variant: reads status and optionally updates labels, but never copies
            // the status into the project data.
            return ReadStatus_UpdateControls_FillProjectData(false, bUpdateControls);
        }

        //---------------------------------------------------------------------------------------
        // ReadStatus_UpdateControls_FillProjectData
        // Used in Upload Dialog and Download Dialog
        //
        // FillProjectData and UpdateControls are activated only where they where necessary 
        // software version 1.32.0.0
        //---------------------------------------------------------------------------------------
        private enumTransferResult ReadStatus_UpdateControls_FillProjectData(bool bFillProjectData = true, bool bUpdateControls = true)
        {
            // Reads the status once and uses it for both optional effects; on any read error
            // nothing is updated and the error is returned.
            StatusInformation structStatusInformation = new StatusInformation();
            byte[] abyteReadStatusResponseExpected = null;
            enumTransferResult eTransferResult = ReadStatus_ShowErrorMessage(ref structStatusInformation, ref abyteReadStatusResponseExpected);
            if (eTransferResult != enumTransferResult.NOERROR) return eTransferResult;

            // bUpdateControls only refreshes the displayed labels; m_Data is left untouched by
            // this branch.
            if (bUpdateControls)
            {
                UpdateControls(structStatusInformation);
            }

            // Copies panel type, firmware version, COM PLC driver ID and version, and the raw
            // response bytes into the project data, so later comparisons use the connected panel's
            // values.
            if (bFillProjectData)
            {
                m_Data.m_byteGTType = structStatusInformation.m_byteGTType;
                m_Data.m_nFirmwareVersion = structStatusInformation.m_ushortFirmwareVersion;
                m_Data.m_bytePLCDriverID = structStatusInformation.m_bytePLCDriver_COM_ID;
                // The unsigned driver version is cast to short; in an unchecked context values
                // above 32767 come out negative.
                m_Data.m_shortPLCDriverVersion = (short)structStatusInformation.m_ushortPLCDriver_COM_Version;
                m_Data.m_abyteReadStatusResponseExpected = abyteReadStatusResponseExpected;
            }
            return enumTransferResult.NOERROR;
        }
        //---------------------------------------------------------------------------------------
        // UploadFirmware_GTx2
        //---------------------------------------------------------------------------------------
        private enumTransferResult UploadFirmware_GTx2()
        {
            // Only valid for GTx2 panels; the GT01/GT11/GT21 group and the others use different
            // read-firmware commands and a different first argument to UploadSRecords_GTx2.
            Trace.Assert(IsGTx2());
            if (IsGT01_GT11_GT21())
                return UploadSRecords_GTx2(27500, enumGtCommandCode.READ_FIRMWARE_0x56_GT01xx, ref m_Data.m_arraylist_abyteFirmwareCode);
            else
                return UploadSRecords_GTx2(65000, enumGtCommandCode.READ_FIRMWARE_0x55_GT05xx, ref m_Data.m_arraylist_abyteFirmwareCode);
        }
        //---------------------------------------------------------------------------------------
        // UploadFirmware_GT7xx
        //---------------------------------------------------------------------------------------
        private enumTransferResult UploadFirmware_GT7xx()
        {
            Trace.Assert(IsGT7xx());
            // Before reading, CopyFirmwareDataInGTPanel_GT7xx(true) is run in the panel;
            // DownloadFirmware later calls it with false after writing firmware back.
            enumTransferResult eTransferResult = CopyFirmwareDataInGTPanel_GT7xx(true);
            if (eTransferResult != enumTransferResult.NOERROR)
                return eTransferResult;

            byte[] abyteFirmwareCode = null;
            // Reads the whole FIRMWARE file as block data using the 0x82 variant; the result is a
            // single byte array.
            eTransferResult = UploadFileData_Screen_Blocks(enumGtLocationCode.DUMMY, enumGtFileCode.FIRMWARE, enumGtScreenNumber.START, ref abyteFirmwareCode, true);
            if (eTransferResult == enumTransferResult.NOERROR)
            {
                // Exactly one array is added on success, which matches DownloadFirmware's
                // assertion that the GT7xx firmware list holds one entry.
                m_Data.m_arraylist_abyteFirmwareCode.Add(abyteFirmwareCode);
            }
            return eTransferResult;

        }
        //---------------------------------------------------------------------------------------
        // UploadPLCDriver_GT7xx
        //---------------------------------------------------------------------------------------
        private enumTransferResult UploadPLCDriver_GT7xx(int iDriverIndex, ref byte[] abytePayloadData)
        {
            Trace.Assert(IsGT7xx());
            // The driver index is passed as the screen number within the SYSTEM location's
            // PLC_DRIVER file, so each index selects one driver file.
            return UploadFileData_Screen_Blocks(enumGtLocationCode.SYSTEM_0x01, enumGtFileCode.PLC_DRIVER, (enumGtScreenNumber)iDriverIndex, ref abytePayloadData, true);
        }
        //---------------------------------------------------------------------------------------
        // UploadPLCDriver_GTx2
        //---------------------------------------------------------------------------------------
        private enumTransferResult UploadPLCDriver_GTx2()
        {
            // Calling this for a non-GTx2 panel trips the assertion and returns ERROR_INTERNAL
            // instead of sending any command.
            if (!IsGTx2())
            {
                Trace.Assert(false); // You never should reach this!!!
                return enumTransferResult.ERROR_INTERNAL;
            }
            // GT01/GT11/GT21 and the other GTx2 models use different read-driver commands and
            // first arguments; the S-records are collected into m_arraylist_abytePLCDriverCode.
            if (IsGT01_GT11_GT21())
                return UploadSRecords_GTx2(768, enumGtCommandCode.READ_PLC_DRIVER_0x58_GT01xx, ref m_Data.m_arraylist_abytePLCDriverCode);
            else
                return UploadSRecords_GTx2(1024, enumGtCommandCode.READ_PLC_DRIVER_0x57_GT05xx, ref m_Data.m_arraylist_abytePLCDriverCode);
        }
        //---------------------------------------------------------------------------------------
        // UploadUserFileData
        //---------------------------------------------------------------------------------------
        private enumTransferResult UploadUserFileData()
        {
            // The file codes to upload depend on the panel family; each is passed in turn to
            // UploadFileData_FileCode_Screens.
            enumGtFileCode[] aeUploadSequence = null;
            // It is not clearly stated in the manual in which order all the different user files should be UPLOADED
            // It is logical, to upload these files in the order oresented .
            if (IsGT7xx())
            {
                // GT7xx panels upload nine file codes in this fixed order.
                aeUploadSequence = new enumGtFileCode[]{
                                                                enumGtFileCode.BASE_SCREEN, enumGtFileCode.FLOW_DISPLAY, enumGtFileCode.CONFIGURATION, enumGtFileCode.SPLASH_DATA,
                                                                enumGtFileCode.DEVICE_WRITE, enumGtFileCode.RECIPE, enumGtFileCode.PLC_DATA_LOGGING, enumGtFileCode.TRUE_TYPE_FONT,
                                                                enumGtFileCode.VARIABLE_FILE
                                                       };
            }
            else
            {
                // Defensive programming: For GTx2 it is only possible to transfer the base screens
                aeUploadSequence = new enumGtFileCode[1];
                // Any panel that is not GT7xx uploads base screens only.
                aeUploadSequence[0] = enumGtFileCode.BASE_SCREEN;
            }

            // Stops at the first failing file code and returns its result; file codes uploaded
            // before that stay in m_Data.
            for (int i = 0; i < aeUploadSequence.Length; i++)
            {
                // Each call walks every screen of that file code and appends the data to m_Data.
                enumTransferResult eTransferResult = UploadFileData_FileCode_Screens(aeUploadSequence[i]);
                if (eTransferResult != enumTransferResult.NOERROR)
                    return eTransferResult;
            }
            return enumTransferResult.NOERROR;
        }

        //---------------------------------------------------------------------------------------
        // UploadFileData_FileCode_Screens
        //---------------------------------------------------------------------------------------
        private enumTransferResult UploadFileData_FileCode_Screens(enumGtFileCode eFileCode)
        {
            // Waits 500 ms before each file code's screen walk begins.
            Thread.Sleep(500);
            // Chooses the read-file-information command: GT7xx uses 0x85 for base screens and 0x84
            // for other file codes, and GTx2 always uses 0x15.
            enumGtCommandCode eReadFileInformation_ScreenNumber = IsGT7xx() ? (eFileCode == enumGtFileCode.BASE_SCREEN ? enumGtCommandCode.READ_FILE_INFORMATION_NEXT_FILE_CODE_NEXT_SCREEN_NUMBER_0x85_GT7xx : enumGtCommandCode.READ_FILE_INFORMATION_NEXT_FILE_CODE_NEXT_SCREEN_NUMBER_0x84_GT7xx) : enumGtCommandCode.READ_FILE_INFORMATION_NEXT_FILE_CODE_NEXT_SCREEN_NUMBER_0x15_GTx2;
            // GT7xx files are addressed in the USER location; GTx2 uses the DUMMY location code.
            enumGtLocationCode eLocationCode = (IsGT7xx()) ? (enumGtLocationCode.USER_0x02) : (enumGtLocationCode.DUMMY);
            enumGtScreenNumber eScreenNumber = enumGtScreenNumber.START;
            // eSearchResult is the panel's answer to whether another file follows; it drives the
            // loop exit at the bottom.
            enumGtSearchResult eSearchResult = enumGtSearchResult.NO_FILE_AVAILABLE;
            do
            {
                // A cancel request is honoured once per screen; the flag is reset here so the next
                // upload starts uncancelled.
                if (m_Data.CancelUpload)
                {
                    m_Data.CancelUpload = false;
                    return enumTransferResult.TRANSFER_CANCELED;
                }
                string sFileText = "Unknown";
                // Maps the current file code to its status text; codes without a resource keep a
                // plain name, and SD_RECIPE_FILE and unlisted codes keep "Unknown".
                switch (eFileCode)
                {
                    case enumGtFileCode.BASE_SCREEN: sFileText = Properties.Resources.IDS_STATUS_BASE_SCREEN; break;
                    case enumGtFileCode.FLOW_DISPLAY: sFileText = Properties.Resources.IDS_STATUS_FLOW_DISPLAY; break;
                    case enumGtFileCode.CONFIGURATION: sFileText = Properties.Resources.IDS_STATUS_CONFIGURATION; break;
                    case enumGtFileCode.SPLASH_DATA: sFileText = "SPLASH_DATA"; break;
                    case enumGtFileCode.SOUND: sFileText = Properties.Resources.IDS_STATUS_SOUND; break;
                    case enumGtFileCode.SYMBOL: sFileText = "SYMBOL"; break;
                    case enumGtFileCode.DEVICE_WRITE: sFileText = Properties.Resources.IDS_STATUS_DEVICE_WRITE; break;
                    case enumGtFileCode.RECIPE: sFileText = Properties.Resources.IDS_STATUS_RECIPE; break;
                    case enumGtFileCode.PLC_DATA_LOGGING: sFileText = Properties.Resources.IDS_STATUS_DATA_LOGGING; break;
                    case enumGtFileCode.TRUE_TYPE_FONT: sFileText = Properties.Resources.IDS_STATUS_TRUE_TYPE_FONT; break;
                    case enumGtFileCode.FIRMWARE: sFileText = "FIRMWARE"; break;
                    case enumGtFileCode.PLC_DRIVER: sFileText = "PLC_DRIVER"; break;
                    case enumGtFileCode.FACTORY_SETTING: sFileText = "FACTORY_SETTING"; break;
                    case enumGtFileCode.USER_SETTING: sFileText = "USER_SETTING"; break;
                    case enumGtFileCode.PLC_MONITOR_SETTING: sFileText = "PLC_MONITOR_SETTING"; break;
                    case enumGtFileCode.VARIABLE_FILE: sFileText = "VARIABLE_FILE"; break;
                    case enumGtFileCode.SD_RECIPE_FILE: break;
                    default:
                        break;
                }

                string sStatusMessage = Properties.Resources.IDS_STATUS_UPLOAD + " " + sFileText;
                
                MethodInvoker _SetFileDescription = new MethodInvoker(delegate
                {
                    m_FPGT_Loader.toolStripStatusPath.Text = sStatusMessage;
                });
                // The status bar belongs to the UI thread, so the text is set through Invoke.
                m_FPGT_Loader.Invoke(_SetFileDescription);

                enumGtSearchResult eSearchResult_Internal = enumGtSearchResult.NO_FILE_AVAILABLE;
                enumGtLocationCode eLocationCode_Internal = enumGtLocationCode.DUMMY;
                enumGtFileCode eFileCode_Internal = eFileCode;
                enumGtScreenNumber eScreenNumber_Internal = enumGtScreenNumber.START;

                // Asks whether the current file code and screen exist and which file code and
                // screen come next; the next position is returned in the _Internal variables.
                enumTransferResult eTransferResult = ReadFileInformation_NextFileCode_NextBlockNumber(eReadFileInformation_ScreenNumber, eLocationCode,
                                                                                                       eFileCode, eScreenNumber, ref eSearchResult_Internal, ref eSearchResult,
                                                                                                       ref eLocationCode_Internal, ref eFileCode_Internal, ref eScreenNumber_Internal);
                // A communication error ends the walk; screens already stored stay in m_Data.
                if (eTransferResult != enumTransferResult.NOERROR)
                    return eTransferResult;


                // Only a screen reported as available is read; otherwise the walk just advances to
                // the next position.
                if (eSearchResult_Internal == enumGtSearchResult.FILE_AVAILABLE)
                {
                    byte[] byteFileDataScreen = null;
                    // Reads all blocks of this one screen into a fresh buffer.
                    eTransferResult = UploadFileData_Screen_Blocks(eLocationCode, eFileCode, eScreenNumber, ref byteFileDataScreen, false);
                    if (eTransferResult != enumTransferResult.NOERROR)
                        return eTransferResult;

                    if (byteFileDataScreen != null)
                    {
                        // Storage depends on file code: base screens, sounds, recipes and fonts
                        // are kept as one list entry per screen, while flow display,
                        // configuration, device write and logging data are appended into one array
                        // each. SD recipe and other codes are not stored.
                        switch (eFileCode)
                        {
                            case enumGtFileCode.SD_RECIPE_FILE:
                                break;
                            case enumGtFileCode.BASE_SCREEN:
                                m_Data.m_arraylist_abyteUserDataScreen.Add(byteFileDataScreen);
                                break;
                            case enumGtFileCode.SOUND:
                                m_Data.m_arraylist_abyteSound.Add(byteFileDataScreen);
                                break;
                            case enumGtFileCode.RECIPE:
                                m_Data.m_arraylist_abyteRecipe.Add(byteFileDataScreen);
                                break;
                            case enumGtFileCode.TRUE_TYPE_FONT:
                                m_Data.m_arraylist_abyteFontData.Add(byteFileDataScreen);
                                break;
                            case enumGtFileCode.FLOW_DISPLAY:
                                SafeAppendArray(byteFileDataScreen, 0, ref m_Data.m_abyteFlowDisplay, byteFileDataScreen.Length);
                                break;
                            case enumGtFileCode.CONFIGURATION:
                                SafeAppendArray(byteFileDataScreen, 0, ref m_Data.m_abyteConfiguration, byteFileDataScreen.Length);
                                break;
                            case enumGtFileCode.DEVICE_WRITE:
                                SafeAppendArray(byteFileDataScreen, 0, ref m_Data.m_abyteDeviceWrite, byteFileDataScreen.Length);
                                break;
                            case enumGtFileCode.PLC_DATA_LOGGING:
                            SafeAppendArray(byteFileDataScreen, 0, ref m_Data.m_abytePLCLogging, byteFileDataScreen.Length);
                                break;
                                default: break;
                        }
                    }
                }
                // Within the same file code the next screen number is taken from the panel; when
                // the panel moves on to another file code, the walk restarts at that code's START
                // screen.
                if(eFileCode_Internal == eFileCode)
                    eScreenNumber = eScreenNumber_Internal;
                else
                    eScreenNumber = enumGtScreenNumber.START;

                // The loop continues with whatever file code the panel reported next, so status
                // text and storage follow the new code.
                eFileCode = eFileCode_Internal;
            }
            while (eSearchResult == enumGtSearchResult.FILE_AVAILABLE);

            return enumTransferResult.NOERROR;
        }
        //---------------------------------------------------------------------------------------
        // UploadFileData_Screen_Blocks
        //---------------------------------------------------------------------------------------
        private enumTransferResult UploadFileData_Screen_Blocks(enumGtLocationCode eLocationCode, enumGtFileCode eFileCode, enumGtScreenNumber eScreenNumber, ref byte[] abyteFileData, bool bUseREAD_FILE_DATA_NEXT_BLOCK_NUMBER_GT7xx_0x82_without_Bitmaps)
        {
            // Blocks are read from START until the panel reports START again as the next block,
            // which marks the end of the screen.
            enumGtBlockNumber eBlockNumber = enumGtBlockNumber.START;
            do
            {
                byte[] abyteFileData_Internal = null;
                uint uintReceivePayloadLength_Internal = 0;
                enumGtBlockNumber eBlockNumber_Internal = 0;

                enumTransferResult eTransferResult = ReadFileData_Block_NextBlockNumber(eLocationCode, eFileCode, eScreenNumber, eBlockNumber, ref abyteFileData_Internal, ref uintReceivePayloadLength_Internal, ref eBlockNumber_Internal, bUseREAD_FILE_DATA_NEXT_BLOCK_NUMBER_GT7xx_0x82_without_Bitmaps);
                if (eTransferResult != enumTransferResult.NOERROR)
                    return eTransferResult;

                // A successful call without response data is reported as a transfer error instead
                // of being appended.
                if (abyteFileData_Internal == null)
                    return m_FPGT_Loader.ShowTransferError("", enumTransferResult.ERROR_FROM_PXMEWNETMANAGER);

                // The first 8 bytes of each response are skipped and the reported payload length
                // is appended. For example, 3 blocks of 100 payload bytes give a 300-byte buffer.
                SafeAppendArray(abyteFileData_Internal, 8, ref abyteFileData, (int)uintReceivePayloadLength_Internal);
                eBlockNumber = eBlockNumber_Internal;
            }
            while (eBlockNumber != enumGtBlockNumber.START);
            return enumTransferResult.NOERROR;
        }

        //---------------------------------------------------------------------------------------
        // SafeAppendArray
        //---------------------------------------------------------------------------------------
        private void SafeAppendArray(byte[] sourceArray, int sourceIndex, ref byte[] destinationArray, int length)
        {
            // If the destination array is null, allocate the length
            int destinationIndex = 0;
            // Array.Resize on a null reference allocates a new array of the given length, so the
            // first append starts at index 0.
            if (destinationArray == null)
            {
                Array.Resize<byte>(ref destinationArray, length);
            }
            else
            {
                // Appending to an existing array starts at its old end; for example, 10 bytes plus
                // 5 grows it to 15 and copies to index 10.
                destinationIndex = destinationArray.Length;
                Array.Resize<byte>(ref destinationArray, destinationArray.Length + length);
            }

            // Array.Copy throws if the source holds fewer than sourceIndex plus length bytes.
            Array.Copy(sourceArray, sourceIndex, destinationArray, destinationIndex, length);
        }

        //---------------------------------------------------------------------------------------
        // ChangeDownloadMode_DownloadFirmware_DownloadPLCDriver_GTx2
        //---------------------------------------------------------------------------------------
        private enumTransferResult ChangeDownloadMode_DownloadFirmware_DownloadPLCDriver_GTx2(bool bPLCDriverdownload)
        {
            byte[] abyteMEWTOCOL_RequestCommandData = null;

            // The PLC-driver write mode (0x60) is used for GT01/GT11/GT21 panels and for any PLC
            // driver download; the firmware mode (0x63) only for firmware on the other GTx2
            // models.
            if (IsGT01_GT11_GT21() | bPLCDriverdownload)
            {
                abyteMEWTOCOL_RequestCommandData = Create8ByteRequest(enumGtCommandCode.CHANGE_WRITE_MODE_TO_WRITE_PLC_DRIVER_0x60_GTx2);
            }
            else
            {
                abyteMEWTOCOL_RequestCommandData = Create8ByteRequest(enumGtCommandCode.CHANGE_WRITE_MODE_TO_WRITE_FIRMWARE_0x63_GTx2);
            }

            byte[] abyteMEWTOCOL_ResponseCommandData = null;
            // The mode change must be answered and the answer checked before any S-records are
            // sent.
            return TransferData_ShowErrorMessage(abyteMEWTOCOL_RequestCommandData, ref abyteMEWTOCOL_ResponseCommandData, true, enumFPConnectTransparentModeResponse.EXPECT_AND_CHECK_RESPONSE);
        }
        //---------------------------------------------------------------------------------------
        // DownloadFirmware
        //---------------------------------------------------------------------------------------
        private enumTransferResult DownloadFirmware()
        {
            enumTransferResult eTransferResult = enumTransferResult.NOERROR;

            if (IsGTx2())
            {
                ////////////////////////////////////////////////////////////
                // unlock write mode for writing firmware
                int iArraylist_abyteFirmwareCode_Count = m_Data.m_arraylist_abyteFirmwareCode.Count;
                // With no firmware records loaded, nothing is sent and the call counts as success.
                if (iArraylist_abyteFirmwareCode_Count == 0) return enumTransferResult.NOERROR;
                // Progress is sized to the number of firmware records, one step per record.
                m_FPGT_Loader.InitializeProgressbar(0, 0, 1, iArraylist_abyteFirmwareCode_Count);
                eTransferResult = ChangeDownloadMode_DownloadFirmware_DownloadPLCDriver_GTx2(false);
                if (eTransferResult != enumTransferResult.NOERROR) return eTransferResult;

                ///////////////////////////////////////////////////////////
                // Download firmware lines - S111 S115 S11B and expect responses
                eTransferResult = DownloadSRecords_GTx2(m_Data.m_arraylist_abyteFirmwareCode, IsGT01_GT11_GT21() ? true : false);
                if (eTransferResult != enumTransferResult.NOERROR) return eTransferResult;

                ///////////////////////////////////////////////////////////
                // Download end commands
                eTransferResult = FinishDownloadFirmwarePLCDriver_GTx2(IsGT01_GT11_GT21());
                if (eTransferResult != enumTransferResult.NOERROR) return eTransferResult;

                // A protected panel is given read/write access again after the firmware reboot.
                if (m_bThePanelIsProtected)
                    eTransferResult = SetAccessMode_AllowReadWriteAccess();

                return eTransferResult;
            }
            else
            {
                // GT7xx: firmware from a file takes priority; the copy uploaded from the panel is
                // used only if no file data was read.
                byte[] abyteFirmwareCode = null;
                ////////////////////////////////////////////////////////////
                // Determine: Use firmware from hard disk or from the panel list
                if (IsFirmwareDataAvailableInFile())
                    ReadFirmwareFromFile_GT7xx(ref abyteFirmwareCode);

                ////////////////////////////////////////////////////////////
                // Use firmware read directly from HMI list
                if (abyteFirmwareCode == null)
                {
                    // The uploaded firmware is expected to be exactly the single array stored by
                    // UploadFirmware_GT7xx.
                    Trace.Assert(m_Data.m_arraylist_abyteFirmwareCode.Count == 1);
                    abyteFirmwareCode = (byte[])m_Data.m_arraylist_abyteFirmwareCode[0];
                }

                Trace.Assert(abyteFirmwareCode != null);
                if (abyteFirmwareCode != null)
                {
                    string sFileDescription = Properties.Resources.IDS_STATUS_DOWNLOAD + " " + Properties.Resources.IDS_FIRMWARE;
                    // Firmware bytes go through the same block download as user files and are then
                    // copied inside the panel with CopyFirmwareDataInGTPanel_GT7xx(false).
                    eTransferResult = DownloadUserFileData_Blocks(abyteFirmwareCode, sFileDescription);
                    if (eTransferResult != enumTransferResult.NOERROR)
                        return eTransferResult;

                    eTransferResult = CopyFirmwareDataInGTPanel_GT7xx(false);
                    if (eTransferResult != enumTransferResult.NOERROR)
                        return eTransferResult;
                }
            }
            return enumTransferResult.NOERROR;
        }
        //---------------------------------------------------------------------------------------
        // DownloadPLCDriver
        //---------------------------------------------------------------------------------------
        private enumTransferResult DownloadPLCDriver()
        {
            // No loaded driver data means nothing to download, for both panel families.
            if (m_Data.m_arraylist_abytePLCDriverCode.Count == 0)
                return enumTransferResult.NOERROR;

            if (IsGTx2())
            {
                enumTransferResult eTransferResult = enumTransferResult.NOERROR;

                ////////////////////////////////////////////////////////////
                // unlock write mode for writing plc driver
                eTransferResult = ChangeDownloadMode_DownloadFirmware_DownloadPLCDriver_GTx2(true);
                if (eTransferResult != enumTransferResult.NOERROR) return eTransferResult;

                //////////////////////////////////////////////////////////// 
                // Append CR to each line
                // and store list in ArrayList variable arraylist_PLCDriver
                ArrayList arraylist_PLCDriver = new ArrayList();
                // A CR is appended to each driver line before sending.
                foreach (byte[] abyteSRecords_Internal in m_Data.m_arraylist_abytePLCDriverCode)
                {
                    // Allocate additional byte
                    byte[] abytePLCDriver_Internal = abyteSRecords_Internal;
                    // Array.Resize allocates a new array and assigns it only to the local, so the
                    // lines stored in m_Data keep their original length and a repeated download
                    // does not add a second CR.
                    Array.Resize(ref abytePLCDriver_Internal, abytePLCDriver_Internal.Length + 1);

                    // Write CR to new allocated byte
                    abytePLCDriver_Internal[abytePLCDriver_Internal.Length - 1] = (byte)SPECIALCHARACTER.CR;
                    arraylist_PLCDriver.Add(abytePLCDriver_Internal);
                }

                ////////////////////////////////////////////////////////////
                // Download plc driver lines and expect responses              
                eTransferResult = DownloadSRecords_GTx2(arraylist_PLCDriver, true);
                if (eTransferResult != enumTransferResult.NOERROR) return eTransferResult;

                /////////////////////////////////////////////////////////////
                // End commands
                eTransferResult = FinishDownloadFirmwarePLCDriver_GTx2(true);
                if (eTransferResult != enumTransferResult.NOERROR) return eTransferResult;
            }
            else
            {
                // GT7xx panels are expected to hold at most four driver files; each is sent as its
                // own block download and the first error stops the loop.
                Trace.Assert(m_Data.m_arraylist_abytePLCDriverCode.Count <= 4);
                string sFileDescription = Properties.Resources.IDS_STATUS_DOWNLOAD + " " + Properties.Resources.IDS_PLC_DRIVER;
                foreach (byte[] abyteFileData in m_Data.m_arraylist_abytePLCDriverCode)
                {
                    enumTransferResult eTransferResult = DownloadUserFileData_Blocks(abyteFileData, sFileDescription);
                    if (eTransferResult != enumTransferResult.NOERROR)
                        return eTransferResult;
                }
            }

            return enumTransferResult.NOERROR;
        }
        //---------------------------------------------------------------------------------------
        // DownloadSRecords_GTx2
        //---------------------------------------------------------------------------------------
        private enumTransferResult DownloadSRecords_GTx2(ArrayList arraylistSRecords, bool bDownloadFirmwareSEndRecordExpectsResponse)
        {
            // Resets the progress bar to one step per S-record.
            m_FPGT_Loader.InitializeProgressbar(0, 0, 1, arraylistSRecords.Count);
            foreach (byte[] abyteSRecord in arraylistSRecords)
            {
                // Each record is sent and its response awaited in turn; the first failing record
                // aborts and no end record is sent.
                enumTransferResult eTransferResult = DownloadSRecord_GTx2(abyteSRecord, true);
                if (eTransferResult != enumTransferResult.NOERROR)
                    return eTransferResult;

                m_FPGT_Loader.StepProgressbar();
            }
            // The end record is sent only after every record succeeded; the flag decides whether
            // its response is awaited.
            return DownloadSRecordEndRecord_GTx2(bDownloadFirmwareSEndRecordExpectsResponse);
        }
        //---------------------------------------------------------------------------------------
        // FinishDownload_GTx2
        // FIRMWARE AND PLC DRIVER DOWNLOAD
        // After suucessfull firmware/plc driver download, choose options here
        //---------------------------------------------------------------------------------------
        private enumTransferResult FinishDownloadFirmwarePLCDriver_GTx2(bool bSendConfirmROMDataUpdataComplete)
        {
            if (bSendConfirmROMDataUpdataComplete)
            {
                // Optional ROM-update confirmation that must be answered and checked before the
                // reboot wait.
                byte[] abyteMEWTOCOL_RequestCommandData = Create8ByteRequest(enumGtCommandCode.CONFIRM_ROM_DATA_UPDATE_COMPLETE_0x62_GTx2);
                byte[] abyteMEWTOCOL_ResponseCommandData = null;
                enumTransferResult eTransferResult = TransferData_ShowErrorMessage(abyteMEWTOCOL_RequestCommandData, ref abyteMEWTOCOL_ResponseCommandData, true, enumFPConnectTransparentModeResponse.EXPECT_AND_CHECK_RESPONSE);
                if (eTransferResult != enumTransferResult.NOERROR)
                    return eTransferResult;
            }

            // Waits for the panel to reboot before rereading status, which would otherwise fail
            // against a restarting panel.
            Thread.Sleep(iDELAY_WAIT_REBOOTS);
            // Reread Status information, to make sure everything is OK
            StatusInformation structStatusInformation = new StatusInformation();
            // The status read after the reboot decides the method's result; its data is discarded.
            return ReadStatus_ShowErrorMessage(ref structStatusInformation);
           
        }
    }
}

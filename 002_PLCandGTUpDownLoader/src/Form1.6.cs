/*
 * Reads a graphics terminal through the port and either shows its status or uploads its firmware,
 * driver and user screen data into m_GT_TransferData. Both sequences open the port first, lock the
 * form's controls and finish each exit path through TerminateTransfer with a result code. The
 * upload runs its steps in a fixed order (status, password check, firmware version check, optional
 * firmware read, driver read, user data read), and any failing step ends the chain at once. Label
 * and button changes go through Invoke so that they run on the form's thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Permissions;
using System.Windows.Forms;

namespace PLCandGTUpDownLoader
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Same as ReadGTStatusInformation, but updates the FPG panels information too
        /// </summary>
        /// <returns></returns>
        private byte[] ReadAndUpdateGTInformation()
        {
            // The status bytes are handed back unchanged, and a null result leaves the labels as
            // they were. The labels are filled from m_GT_TransferData fields rather than from this
            // array.
            byte[] arByteStatus = ReadGTStatusInformation(false);
            // Update the status area
            if (arByteStatus != null)
            {
                MethodInvoker UpdateGTInformation = delegate
                {
                    // Panel title-type                        
                    labelGTPanelType.Text = DecodeGTTypeToGTname(m_GT_TransferData.m_ByteGTType);

                    // Panel Firmware version                        
                    labelGTFirmwareVersion.Text = string.Format("{0:X}", m_GT_TransferData.m_nFirmwareVersion);
                    // The version is printed in hex and a dot is put after the first digit, so
                    // 0x123 becomes "123" and then "1.23".
                    labelGTFirmwareVersion.Text = labelGTFirmwareVersion.Text.Insert(1, ".");

                    // Panel Driver version                        
                    labelGTDriverVersion.Text = string.Format("{0:X}", m_GT_TransferData.m_n16DriverVersion);
                    labelGTDriverVersion.Text = labelGTDriverVersion.Text.Insert(1, ".");

                };
                // Invoke waits until the delegate has run on the form's thread, so the labels are
                // updated before the status bytes are returned.
                Invoke(UpdateGTInformation);
            }
            return arByteStatus;
        }

        /// <summary>
        /// Reads the Panal Status and updates connection threads to SPk device for SPk access
        /// </summary>
        private void Start_GT_ReadStatusSequenceThread()
        {
            ShowWaitCursor();
            SetControlEnableStateWhileTransferingData(false);

            toolStripStatusPath.Text = Properties.Resources.IDS_OPENPORT;
            // If the port can't be opened, the sequence ends with the MEWNET manager error code
            // and no transfer data.
            if (!TryPortOpen(1))
            {
                TerminateTransfer(false, null,
                    Properties.Settings.Default.ERROR_BY_MEWNETMANAGER);
                return;
            }

            // The read result is ignored here, and the sequence always ends with the status-only
            // code.
            ReadAndUpdateGTInformation();
            TerminateTransfer(false, null,
                Properties.Settings.Default.ERROR_NO_STATUSONLY);   // Its NoError, just that we are done with reading status
            return;
        }

        /// <summary>
        /// Based on what is checked, this function updates mewnet manager connection thread with SPK device and reads
        /// FPG Panels firmware, driver and FLASH information
        /// </summary>
        private void Start_GT_UploadSequenceThread()
        {
            int nReturn = 0;                                // Mewnet error returns

            // Open Port to which SPK is connected and select device
            toolStripStatusPath.Text = Properties.Resources.IDS_OPENPORT;
            ShowWaitCursor();
            SetControlEnableStateWhileTransferingData(false);
            CancelButtonVisibility(true);
            if (!TryPortOpen(1))
            {
                TerminateTransfer(false, null,
                    Properties.Settings.Default.ERROR_BY_MEWNETMANAGER);
                return;
            }

            // Get GT Status from SPK
            InitializeProgressbar(0, 1, 1, 6);

            // The default timeout is set before the first panel access of the upload.
            m_ocxFP_Connect.ChangeTimeOut(Properties.Settings.Default.MEWMGR_DEFAULT_DELAY_INSECONDS);
            // Because of short-circuit evaluation, an opened project skips the panel status read
            // completely and goes on to the password check.
            if ((!m_GT_TransferData.IsThisAnOpenedProject) // Dont need to Read SPK if we just want to save
                && (ReadAndUpdateGTInformation() == null))
            {
                TerminateTransfer(true, m_GT_TransferData,
                    Properties.Settings.Default.ERROR_GT_CONDITION);
                return;
            }
            StepProgressbar();

            // Is Panel Password protected
            nReturn = IsPanelPasswordProtected(false);
            // Only these two codes stop the upload. The message box appears only for the condition
            // error, so an invalid password ends the transfer without it.
            if ((nReturn == Properties.Settings.Default.ERROR_GT_CONDITION) ||
                (nReturn == Properties.Settings.Default.PASSWORD_INVALID))
            {
                if (nReturn == Properties.Settings.Default.ERROR_GT_CONDITION)
                {
                    MessageBox.Show(Properties.Resources.IDS_ERROR_INRESPONSE,
                        Properties.Resources.IDS_STAT_HEADER_UP);
                }

                TerminateTransfer(false, null, nReturn);
                return;
            }
            StepProgressbar();

            // Does GT have the minimum firmware version
            nReturn = HasPanelTheMinimumFirmwareVersion(false);
            // Any of these three codes aborts with the transfer data passed along, but a firmware
            // update the user rejected ends without the error message.
            if ((nReturn == Properties.Settings.Default.ERROR_FIRMWARE_WRITE) ||
                (nReturn == Properties.Settings.Default.ERROR_BY_MEWNETMANAGER) ||
                (nReturn == Properties.Settings.Default.ERROR_FIRMWARE_USER_REJECT_UPDATE))
            {
                if (nReturn != Properties.Settings.Default.ERROR_FIRMWARE_USER_REJECT_UPDATE)
                {
                    MessageBox.Show(Properties.Resources.IDS_ERROR_INRESPONSE,
                        Properties.Resources.IDS_STAT_HEADER_UP);
                }

                TerminateTransfer(true, m_GT_TransferData, nReturn);
                return;
            }
            toolStripStatusPath.Text = Properties.Resources.IDS_STAT_HEADER_UP +
                " " + Properties.Resources.IDS_FIRMWARE;
            StepProgressbar();

            // The confirmation dialog appears only when the version check returned the up-to-date
            // code. The firmware is read only if the user then answers No, and Yes skips straight
            // to the driver read.
            if ((nReturn == Properties.Settings.Default.ERROR_FIRMWARE_ISUP2DATE) &&
                (MessageBox.Show(Properties.Resources.IDS_WARNING_FIRMWARE_TRANSFERTIME,
                Properties.Resources.IDS_STAT_HEADER_UP, MessageBoxButtons.YesNo) == DialogResult.No))
            {
                // Read the panel firmware
                nReturn = ReadGTFirmware();
                if (nReturn != Properties.Settings.Default.NOERROR)
                {
                    TerminateTransfer(true, m_GT_TransferData, nReturn);
                    return;
                }
            }

            // Read Panel Driver
            toolStripStatusPath.Text = Properties.Resources.IDS_STAT_HEADER_UP +
                " " + Properties.Resources.IDS_DRIVER;
            nReturn = ReadPLCDriver();
            if (nReturn != Properties.Settings.Default.NOERROR)
            {
                TerminateTransfer(true, m_GT_TransferData, nReturn);
                return;
            }

            // Read Panel's contents
            InitializeProgressbar(0, 5, 1, 6);
            nReturn = FileReadUserData();
            if (nReturn != Properties.Settings.Default.NOERROR)
            {
                // The transfer is closed before the response-code message is shown, so the box
                // appears after the controls have been restored.
                TerminateTransfer(true, m_GT_TransferData, nReturn);
                if (nReturn == Properties.Settings.Default.ERROR_RESPONSE_CODE)
                {
                    MessageBox.Show(Properties.Resources.IDS_ERROR_INRESPONSE,
                        Properties.Resources.IDS_TITLE_TRANSFER);
                }
                return;
            }
            StepProgressbar();

            // At this point nReturn holds NOERROR, so this is the normal completion.
            TerminateTransfer(false, null, nReturn);

            toolStripStatusPath.Text = Properties.Resources.IDS_GT2PC_FINISHED;
            // Enable the GUI elements only if there was something uploaded
            if ((m_GT_TransferData.m_arByteFirmwareCode.Count > 0)
                || (m_GT_TransferData.m_arUserDataScreenArray.Count > 0)
                || (m_GT_TransferData.m_arBytePLCDriverCode.Count > 0))
            {
                // Both flags are set only if at least one of the three collections received data.
                // An upload that returned nothing leaves the flags and the download and save
                // controls untouched.
                m_GT_TransferData.IsDataDirty = true;
                m_GT_TransferData.IsDataUploaded = true;

                MethodInvoker GUIBackFromMewMgrAccess = delegate
                {
                    // The option to keep the firmware with the project is offered only when the
                    // optional firmware read actually filled the firmware bytes.
                    if (m_GT_TransferData.m_arByteFirmwareCode.Count > 0)
                    {
                        chkUploadFirmwareWithProject.Enabled = true;
                    }
                    else
                    {
                        chkUploadFirmwareWithProject.Enabled = false;
                    }
                    labelGTFileName.Text = Properties.Resources.IDS_FILE_STATUS;
                    // Download and save become available once uploaded data is held in
                    // m_GT_TransferData.
                    DownloadFromGTorPLC.Enabled = true;
                    ikonSaveProject.Enabled = true;
                };

                Invoke(GUIBackFromMewMgrAccess);
            }
            return;
        }
    }
} 

using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using Microsoft.Win32;

using FP_CONNECTLib;

using System.Security.AccessControl;
using System.Security.Principal;

namespace PLCandGTUpDownLoader
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        #region common-functions
        /// <summary>
        /// The short sleep gives the UI thread time to draw the wait cursor before the worker
        /// thread blocks on the port.
        /// </summary>
        private void ShowWaitCursor()
        {
            MethodInvoker methodShowWaitCursor = (MethodInvoker)(() => Cursor = Cursors.WaitCursor);
            Invoke(methodShowWaitCursor);

            System.Threading.Thread.Sleep(100);
        }

        private void InitializeProgressbar(int nMinimum, int nValue, int nStep, int nMaximum)
        {
            MethodInvoker methodInitializeProgressbar = (MethodInvoker)(() => {
                ProgressBarcontrol.Minimum = nMinimum;
                ProgressBarcontrol.Step = nStep;
                ProgressBarcontrol.Maximum = nMaximum;
                ProgressBarcontrol.Value = nValue;
            });
            Invoke(methodInitializeProgressbar);
        }

        private void StepProgressbar()
        {
            MethodInvoker methodStepProgressbar = (MethodInvoker)(() => ProgressBarcontrol.PerformStep());
            Invoke(methodStepProgressbar);
        }

        private void StepProgressbarBy(int nStepBy)
        {
            MethodInvoker methodStepProgressbarBy = (MethodInvoker)(() => ProgressBarcontrol.Value += nStepBy);
            Invoke(methodStepProgressbarBy);
        }

        private void CancelButtonVisibility(bool bVisible)
        {
            MethodInvoker methodCancelButtonVisibility = (MethodInvoker)(() => {
                buttonCancel.Visible = bVisible;
                buttonCancel.Enabled = bVisible;
                buttonCancel.Focus();
            });
            Invoke(methodCancelButtonVisibility);
        }

        private void TerminateTransfer(bool bResetArrays, UpDownTransferBase TransferClass, int nTransferResult)
        {
            // Set inside the UI-thread delegate and read after Invoke returns, which works because
            // Invoke blocks until the delegate has run.
            Boolean bCallerIsGT = false;
            MethodInvoker methodTerminateTransfer = (MethodInvoker)(() => {
                Cursor = Cursors.Arrow;
                if (nTransferResult == Properties.Settings.Default.TRANSFER_CANCELED)
                {
                    toolStripStatusPath.Text = Properties.Resources.IDS_STAT_CANCELED;
                }
                else
                {
                    toolStripStatusPath.Text = Properties.Resources.IDS_CLOSEPORT;
                }

                if (tabControlPLCandGT.SelectedTab == tabPageGT)
                {
                    bCallerIsGT = true;
                }
            });
            Invoke(methodTerminateTransfer);

            if (bCallerIsGT)
            {
                // User-data completion is skipped when the port never opened, only status was
                // read, or the firmware write failed, since there is nothing to finish then.
                if ((nTransferResult != Properties.Settings.Default.ERROR_BY_MEWNETMANAGER) &&
                   (nTransferResult != Properties.Settings.Default.ERROR_NO_STATUSONLY) &&
                   (nTransferResult != Properties.Settings.Default.ERROR_FIRMWARE_WRITE))
                {
                    FinishTransferingUserData();
                }

                // The timeout is reset before the port is closed.
                m_ocxFP_Connect.ChangeTimeOut(0);
            }

            m_ocxFP_Connect.PortClose();

            // A maximum of 1 is kept because a progress bar's maximum may not fall below its
            // minimum.
            InitializeProgressbar(0, 0, 0, 1);

            if (bResetArrays == true && TransferClass != null)
            {
                TransferClass.RecreateArrays();
            }

            SetControlEnableStateWhileTransferingData(true);
        }

        private void SetControlEnableStateWhileTransferingData(bool bEnableControls)
        {
            MethodInvoker methodSetControlEnableStateWhileTransferingData = (MethodInvoker)(() => {
                menuMainStrip.Enabled = bEnableControls;
                toolMainStrip.Enabled = bEnableControls;
                txtGTPassword.Enabled = bEnableControls;

                // Firmware upload can only be chosen while controls are enabled and firmware bytes
                // are actually loaded.
                if (bEnableControls == true && m_GT_TransferData.m_arByteFirmwareCode.Count > 0)
                {
                    chkUploadFirmwareWithProject.Enabled = true;
                }
                else
                {
                    chkUploadFirmwareWithProject.Enabled = false;
                }

                if (tabControlPLCandGT.SelectedTab == tabPagePLC)
                {
                    UpdatePLCRegistercontrolls(bEnableControls);
                }
                tabControlPLCandGT.Enabled = bEnableControls;

                txtPLCPassword.Enabled = bEnableControls;
                buttonLess.Enabled = bEnableControls;

                // The cancel button is hidden on both enable and disable; a transfer that offers
                // cancel has to show it after this call.
                CancelButtonVisibility(false);
                toolStripStatusCOMSettings.DoubleClickEnabled = bEnableControls;
            });
            Invoke(methodSetControlEnableStateWhileTransferingData);
        }

        private bool TryPortOpen(int nType)
        {
            int nTries = 0;
            String strCOMPort = "";
            String strBandrate = "";
            String strPLCAddress = "";

            Array arDummy = (Array)m_ocxFP_Connect.GetCurrentlyUsedCommunicationParameter(ref strCOMPort, ref strBandrate, ref strPLCAddress);

            // A first parameter of 10 marks network mode, which only changes how many port-open
            // attempts are made below.
            Boolean bIsEthernetMode = ((int[])arDummy)[0] == 10;

            // Serial ports, and any open of type 0, get one attempt because a failure sets nTries
            // to 1 before the increment; a type 1 open in network mode gets two. A status read
            // that fails after a successful open forces nTries to 2, so it ends the loop and is
            // reported as a port error.
            while (nTries < 2)
            {
                MethodInvoker methodUpdate = (MethodInvoker)(() => Update());
                Invoke(methodUpdate);

                if (m_ocxFP_Connect.PortOpen(nType, 0) == 0)
                {
                    if (nType == 1)
                    {
                        byte[] baReadStatusInformation = ReadGTStatusInformation(true);
                        if (baReadStatusInformation != null)
                        {
                            break;
                        }
                        else
                        {
                            nTries = 2;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                else
                {
                    if (nType == 0 || bIsEthernetMode == false)
                    {
                        nTries = 1;
                    }

                    nTries++;
                }
            }

            // nTries is above 1 only on the failure paths; every success leaves the loop through a
            // break with nTries at 0 or 1.
            if (nTries > 1)
            {
                MessageBox.Show(Properties.Resources.IDS_ERROR_PORT, Properties.Resources.IDS_TITLE_TRANSFER);
                return false;
            }

            UpdateStatusbarCommunicationSettings();
            return true;
        }
        #endregion

        #region registry-functions
        public static object ReadRegistryValue(Microsoft.Win32.RegistryKey baseKey, string strSubKeyPath, string strValueName)
        {
            try
            {
                // Opened read-only; a missing key or any exception gives null, so callers cannot
                // tell a missing value from an access failure.
                RegistryKey RegKey = baseKey.OpenSubKey(strSubKeyPath, false);

                if (RegKey != null)
                {
                    object objValue = RegKey.GetValue(strValueName);
                    return objValue;
                }
            }
            catch (Exception)
            {
                return null;
            }

            return null;
        }

        /// <summary>
        /// Failures are swallowed, including a missing subkey, where OpenSubKey returns null and
        /// SetValue throws.
        /// </summary>
        public static void WriteRegistryValue(Microsoft.Win32.RegistryKey baseKey, string strSubKeyPath, string strValueName, object strNewValue)
        {
            try
            {
                RegistryKey RegKey = baseKey.OpenSubKey(strSubKeyPath, true);
                RegKey.SetValue(strValueName, strNewValue);
            }
            catch (Exception) 
            { 
            }
        }
        #endregion

        #region BCD-functions
        /// <summary>
        /// Only the low byte is used, and each nibble is printed as a decimal number. Example: 0x42
        /// gives "42". A nibble above 9, such as 0x1A, gives "110".
        /// </summary>
        string ConvertDBCToString(int nBCDValue)
        {
            Byte DBCValue = (Byte)(nBCDValue);
            Byte nHighValue = (Byte)((DBCValue) & 0xF0);
            nHighValue = (Byte)((nHighValue) >> 4); //Shift nibble to the right
            Byte nLowValue = (Byte)(DBCValue & 0x0F);

            return Convert.ToString(nHighValue) + Convert.ToString(nLowValue);
        }
        #endregion

        #region read-status-sequence
        private void Start_PLC_ReadStatusSequence()
        {
            SetControlEnableStateWhileTransferingData(false);
            ShowWaitCursor();

            // Open port.
            toolStripStatusPath.Text = Properties.Resources.IDS_OPENPORT;
            if (TryPortOpen(0) == false)
            {
                TerminateTransfer(false, null, Properties.Settings.Default.ERROR_BY_MEWNETMANAGER);
                return;
            }

            // Read PLC type from within the PLC.
            int[] arDummy = GetPLCInformation(!m_PLC_TransferData.IsDataUploaded);
            if (arDummy == null)
            {
                TerminateTransfer(false, null, Properties.Settings.Default.ERROR_BY_MEWNETMANAGER);
                return;
            }

            // If the PLC code in the PLC differs from the uploaded data, display a warning.
            if (m_PLC_TransferData.IsDataUploaded == true && m_PLC_TransferData.m_nPLCCode != arDummy[0])
            {
                // Display a warning, but continue with transfer.
                if (MessageBox.Show(Properties.Resources.IDS_WARNING_DEVICESTATUS_READ, Properties.Resources.IDS_TITLE_TRANSFER,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    MethodInvoker methodCreatePLCObjects = (MethodInvoker)(() => {
                        InitializePLCProject();
                        checkFlash.Checked = false;
                        txtPLCPassword.Text = "";
                        checkFlash.Checked = false;
                        });
                    Invoke(methodCreatePLCObjects);
                }
                else
                {
                    TerminateTransfer(false, null, Properties.Settings.Default.NOERROR);
                    return;
                }
            }
 
            // Terminate Transfer
            TerminateTransfer(false, null, Properties.Settings.Default.NOERROR);
        }
        #endregion

        #region upload-sequence
        private void Start_PLC_UploadSequence()
        {
            SetControlEnableStateWhileTransferingData(false);
            ShowWaitCursor();

            // Open port.
            toolStripStatusPath.Text = Properties.Resources.IDS_OPENPORT;

            if (TryPortOpen(0) == false)
            {
                TerminateTransfer(false, null, Properties.Settings.Default.ERROR_BY_MEWNETMANAGER);
                return;
            }

            // Steps 1 to 7: one for the opening value, two for the PLC information, then one step
            // in each area upload; the DT to WR areas make seven areas, so the bar can reach its
            // maximum before the last area.
            InitializeProgressbar(0, 1, 1, 7);

            toolStripStatusPath.Text = Properties.Resources.IDS_STAT_HEADER_UP + " ";
            toolStripStatusPath.Text += Properties.Resources.IDS_PLCINFORMATION;

            // Read number of Registers in PLC.
            int[] arDummy = GetPLCInformation(true);
            if (arDummy == null)
            {
                TerminateTransfer(false, null, Properties.Settings.Default.ERROR_BY_MEWNETMANAGER);
                return;
            }
            StepProgressbar();
            StepProgressbar();

            // Read PLC Code and system register
            toolStripStatusPath.Text = Properties.Resources.IDS_STAT_HEADER_UP + " ";
            toolStripStatusPath.Text += Properties.Resources.IDS_PLCCODE;

            String strErrorMessage = "";
            int nERROR = Properties.Settings.Default.NOERROR;

            // Every early return still passes through finally, which resets the password state,
            // closes the port and restores the controls.
            try
            {
                if (IsPLCAccessible(true) == false)
                {
                    nERROR = Properties.Settings.Default.ERROR_BY_MEWNETMANAGER;
                    return;
                }
                m_PLC_TransferData.m_strMasterPasswordFile = txtPLCPassword.Text;
                object[] arPLCCode = (Object[])m_ocxFP_Connect.UploadPLCCode(0, 0, ref strErrorMessage);
                if (arPLCCode == null)
                {
                    // A null code result returns with nERROR still NOERROR and an empty message,
                    // so finally treats the transfer as successful.
                    return;
                }
                // The uploaded flag is cleared before the code is replaced, and finally sets it
                // again only when no error occurred.
                m_PLC_TransferData.IsDataUploaded = false;
                m_PLC_TransferData.m_strPLCCodeAndSystemRegister_1 = ((String[])arPLCCode)[0];

                if (m_bPLCHasMoreThan1ProgramMemory)
                {
                    arPLCCode = (Object[])m_ocxFP_Connect.UploadPLCCode(0, 1, ref strErrorMessage);
                    if (arPLCCode == null)
                    {
                        return;
                    }
                    else
                    {
                        m_PLC_TransferData.m_strPLCCodeAndSystemRegister_2 = ((String[])arPLCCode)[0];
                    }
                }

                // Sleep a minimum time to prevent thread races.
                System.Threading.Thread.Sleep(100);
                m_PLC_TransferData.IsDataDirty = true;
 
                // Read available DT-registers.
                nERROR = UploadDataRegister(ref m_PLC_TransferData.m_arDTRegisterData, "DT0",
                                            m_PLC_TransferData.m_Int16PLCLastregisterDT);

                if (nERROR != Properties.Settings.Default.NOERROR)
                {
                    return;
                }

                // Read available SV-registers.
                nERROR = UploadDataRegister(ref m_PLC_TransferData.m_arSVRegisterData, "SV0",
                                            m_PLC_TransferData.m_Int16PLCLastregisterSV);

                if (nERROR != Properties.Settings.Default.NOERROR)
                {
                    return;
                }

                // Read available EV-registers.
                nERROR = UploadDataRegister(ref m_PLC_TransferData.m_arEVRegisterData, "EV0",
                                            m_PLC_TransferData.m_Int16PLCLastregisterEV);

                if (nERROR != Properties.Settings.Default.NOERROR)
                {
                    return;
                }

                // Read available FL-registers.
                nERROR = UploadDataRegister(ref m_PLC_TransferData.m_arFLRegisterData, "FL0",
                                            m_PLC_TransferData.m_Int16PLCLastregisterFL);

                if (nERROR != Properties.Settings.Default.NOERROR)
                {
                    return;
                }

                // Read available WL-registers.
                nERROR = UploadDataRegister(ref m_PLC_TransferData.m_arWLRegisterData, "WL0",
                                            m_PLC_TransferData.m_Int16PLCLastregisterWL);

                if (nERROR != Properties.Settings.Default.NOERROR)
                {
                    return;
                }

                // Read available LD-registers.
                nERROR = UploadDataRegister(ref m_PLC_TransferData.m_arLDRegisterData, "LD0",
                                            m_PLC_TransferData.m_Int16PLCLastregisterLD);

                if (nERROR != Properties.Settings.Default.NOERROR)
                {
                    return;
                }

                // Read available WR-registers.
                nERROR = UploadDataRegister(ref m_PLC_TransferData.m_arWRRegisterData, "WR0",
                                            m_PLC_TransferData.m_Int16PLCLastregisterWR);

                if (nERROR != Properties.Settings.Default.NOERROR)
                {
                    return;
                }

                // A non-short-circuit & is used, so checkFlash.Checked is read on this worker
                // thread even when flash is unsupported.
                if (m_bLoaderSupportsFlashRWForThisPLC == true	// Only for flash PLC.
					& checkFlash.Checked == true)
                {
                    // Is PLC in PRG? Only PRG is allowed
                    if (m_bPLCIsInRunMode == true)
                    {
                        // Answering No clears the flash option and returns without an error, so
                        // the register upload still counts as complete.
                        if (MessageBox.Show(Properties.Resources.IDS_RUNMODEWARNING, Properties.Resources.IDS_TITLE_FLASH, MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            MethodInvoker methodUncheckCheckFlash = (MethodInvoker)(() => checkFlash.Checked = false);
                            Invoke(methodUncheckCheckFlash);

                            return;
                        }
                    }

                    nERROR = UploadFlashMemory();
                    if (nERROR != Properties.Settings.Default.NOERROR)
                    {
                        strErrorMessage = Properties.Resources.IDS_TITLE_FLASH + ":" + Properties.Resources.IDS_FILE_READ_ERROR;
                    }
                    return;
                }
            }
            finally
            {
                PLCPasswordOperation(3);
                if ((nERROR != Properties.Settings.Default.NOERROR) || strErrorMessage.Length > 0)
                {
                    if (strErrorMessage.Length > 0)
                    {
                        MessageBox.Show(strErrorMessage, Properties.Resources.IDS_TITLE_TRANSFER);
                    }
                        
                    // Terminate Transfer
                    TerminateTransfer(true, m_PLC_TransferData, nERROR);
                }
                else
                {
                    // Terminate Transfer
                    TerminateTransfer(false, null, nERROR);

                    // Set after TerminateTransfer, because the port is already closed and the
                    // controls are enabled again by then.
                    m_PLC_TransferData.IsDataUploaded = true;
                }

                // Runs on every outcome, so after a failed upload the DT checkbox still reflects
                // whatever DT data is left after the arrays were rebuilt.
                MethodInvoker methodEnableDTCheckboxes = (MethodInvoker)(() => {
                    if (m_PLC_TransferData.m_arDTRegisterData != null && m_PLC_TransferData.m_arDTRegisterData.Length > 0)
                    {
                        checkRegisterDT.Enabled = true;
                        checkRegisterDT.Checked = true;
                    }

                    if ((m_PLC_TransferData.m_strPLCCodeAndSystemRegister_1 != null && m_PLC_TransferData.m_strPLCCodeAndSystemRegister_1.Length > 0) ||
                        (m_PLC_TransferData.m_strPLCCodeAndSystemRegister_2 != null && m_PLC_TransferData.m_strPLCCodeAndSystemRegister_2.Length > 0))
                    {
                        // Is PLC code not empty?
                        checkBoxProgramSystemregisterDownload.Checked = true;
                    }
                
                });
                Invoke(methodEnableDTCheckboxes);
            }
        }

        private int UploadDataRegister(ref short[] nDestinationRegister, String strRegisterName, short nLastRegister)
        {		
            // Cancel is polled only between register areas, so a running area read always finishes
            // first. The flag is cleared here so the next transfer starts uncancelled.
            if (m_PLC_TransferData.RequestCancelTransfer == true)
            {
                m_PLC_TransferData.RequestCancelTransfer = false;
                return Properties.Settings.Default.TRANSFER_CANCELED;
            }

            StepProgressbar();

            // AreaRead takes a register count, not the last index, so the stored last-register
            // value is incremented first. Example: last register 32767 wraps the short to -32768,
            // which the check below then treats as no registers.
            short nNumberOfRegisters = nLastRegister;
            nNumberOfRegisters++;

            // check available.
            if (nNumberOfRegisters <= 0)
            {
                return Properties.Settings.Default.NOERROR;
            }

            // Print Transferstatus.
            SetStatuslineRegisterTransfer(strRegisterName);

            String strERROR = "";

            // The count is passed negated; the same sign convention is used for the flash DT read
            // below, so keep the two consistent.
            Object objRegData = m_ocxFP_Connect.AreaRead(0, strRegisterName, -nNumberOfRegisters, ref strERROR);

            if (objRegData == null)
            {
                if (strERROR.Length > 0)
                {
                    strERROR += ":" + strRegisterName + ";" + Convert.ToString(nNumberOfRegisters);
                    MessageBox.Show(strERROR, Properties.Resources.IDS_TITLE_TRANSFER);
                }
                // A failed read is reported as ERROR_BCC whatever the cause; the message box only
                // appears when the component filled in an error text.
                return Properties.Settings.Default.ERROR_BCC;
            }

            nDestinationRegister = (short[])objRegData;
            return Properties.Settings.Default.NOERROR;
        }
        #endregion

        /// <summary>
        /// Order matters: code is loaded to reach the registers, DT is read, then the PLC is
        /// switched to PRG, cleared and rewritten with code and all register areas. A failure after
        /// ClearProgram leaves the PLC partly written.
        /// </summary>
        private int UploadFlashMemory()
        {
            String strErrorMessage = "";

            // Read PLC-Memory data.
            m_PLC_TransferData.m_arFlashData = null;

            // Download available code to access the registers.
            if (DownloadPLC_Code_ForFlashTransfer(true) != Properties.Settings.Default.NOERROR)
            {
                return Properties.Settings.Default.ERROR_BY_MEWNETMANAGER;
            }

            // Read all DT-registers of the PLC.
            String strRegisterName = "DT0";

            object objarrayFlashData = m_ocxFP_Connect.AreaRead(0,
                                                                strRegisterName,
                                                                -(m_PLC_TransferData.m_Int16PLCLastregisterDT + 1),
                                                                ref strErrorMessage);

            if (objarrayFlashData == null)
            {
                return Properties.Settings.Default.ERROR_BY_MEWNETMANAGER;
            }
            // The DT contents read here are kept in the flash buffer separately from the DT
            // register data, which the DT download below writes back.
            m_PLC_TransferData.m_arFlashData = (short[])objarrayFlashData;
 
            // Change to PRG mode.
            if (m_ocxFP_Connect.ChangePLCMode(0, 0, ref strErrorMessage) != Properties.Settings.Default.NOERROR)
            {
                return Properties.Settings.Default.ERROR_BY_MEWNETMANAGER;
            }

            // Clear complete memory.
            int nResult = m_ocxFP_Connect.ClearProgram(0, ref strErrorMessage);
            // Any failure of the component is mapped to ERROR_BY_MEWNETMANAGER, so the caller only
            // shows a generic flash read error.
            if (nResult != 0)
            {
                return Properties.Settings.Default.ERROR_BY_MEWNETMANAGER;
            }

            // Download code
            nResult = m_ocxFP_Connect.DownloadPLCCode(0, 0, ref m_PLC_TransferData.m_strPLCCodeAndSystemRegister_1, ref strErrorMessage);
            if (nResult != 0)
            {
                return Properties.Settings.Default.ERROR_BY_MEWNETMANAGER;
            }

            // Download first datatblock => DT0
            nResult = DownloadRegister(0, m_PLC_TransferData.m_Int16PLCLastregisterDT, m_PLC_TransferData.m_arDTRegisterData, "DT0");
            if (nResult != 0)
            {
                return Properties.Settings.Default.ERROR_BY_MEWNETMANAGER;
            }

            // Download second datatblock => SV0
            nResult = DownloadRegister(0, m_PLC_TransferData.m_Int16PLCLastregisterSV, m_PLC_TransferData.m_arSVRegisterData, "SV0");
            if (nResult != 0)
            {
                return Properties.Settings.Default.ERROR_BY_MEWNETMANAGER;
            }

            // Download third datatblock => EV0
            nResult = DownloadRegister(0, m_PLC_TransferData.m_Int16PLCLastregisterEV, m_PLC_TransferData.m_arEVRegisterData, "EV0");
            if (nResult != 0)
            {
                return Properties.Settings.Default.ERROR_BY_MEWNETMANAGER;
            }

            // Download fourth datatblock => FL0
            nResult = DownloadRegister(0, m_PLC_TransferData.m_Int16PLCLastregisterFL, m_PLC_TransferData.m_arFLRegisterData, "FL0");
            if (nResult != 0)
            {
                return Properties.Settings.Default.ERROR_BY_MEWNETMANAGER;
            }

            // Download next datatblock => WL0
            nResult = DownloadRegister(0, m_PLC_TransferData.m_Int16PLCLastregisterWL, m_PLC_TransferData.m_arWLRegisterData, "WL0");
            if (nResult != 0)
            {
                return Properties.Settings.Default.ERROR_BY_MEWNETMANAGER;
            }

            // Download next datatblock => LD0
            nResult = DownloadRegister(0, m_PLC_TransferData.m_Int16PLCLastregisterLD, m_PLC_TransferData.m_arLDRegisterData, "LD0");
            if (nResult != 0)
            {
                return Properties.Settings.Default.ERROR_BY_MEWNETMANAGER;
            }

            // Download next datatblock => WR0
            nResult = DownloadRegister(0, m_PLC_TransferData.m_Int16PLCLastregisterWR, m_PLC_TransferData.m_arWRRegisterData, "WR0");
            if (nResult != 0)
            {
                return Properties.Settings.Default.ERROR_BY_MEWNETMANAGER;
            }

            return Properties.Settings.Default.NOERROR;
        }
    }
}

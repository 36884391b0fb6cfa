/*
 * Runs the status-read and upload sequences against the PLC at station 0 through the FP_CONNECT
 * control held by m_FPGT_Loader, plus a nibble-to-text helper. Each sequence disables the form's
 * controls, opens the port, reads the PLC information and then ends through exactly one call of
 * TerminateTransfer_and_ResetControls. The upload fills the shared m_Data object: program code and
 * system registers, then nine register areas in the order DT, SV, EV, FL, WL, LD, WR, CEV, CSV,
 * and optionally the flash contents. UploadFlashMemory uses DownloadPLC_Code_ForFlashTransfer and
 * DownloadRegister from the other part of this class, and relies on m_Data already holding the
 * program and areas just uploaded.
 */
using System;
using System.Windows.Forms;

namespace PLCandGTUpDownLoader
{
    public partial class PLC_Loader
    {
        #region BCD-functions
        /// <summary>
        /// Turns the low byte of nBCDValue into text with one digit per nibble: 0x42 gives "4" and
        /// "2", so "42". Bits above the low byte are dropped by the Byte cast, so 0x142 also gives
        /// "42".
        /// </summary>
        static string ConvertDBCToString(int nBCDValue)
        {
            Byte DBCValue = (Byte)(nBCDValue);
            Byte nHighValue = (Byte)((DBCValue) & 0xF0);
            nHighValue = (Byte)((nHighValue) >> 4); //Shift nibble to the right
            Byte nLowValue = (Byte)(DBCValue & 0x0F);

            return Convert.ToString(nHighValue) + Convert.ToString(nLowValue);
        }
        #endregion

        #region read-status-sequence
        /// <summary>
        /// Compares the connected PLC with data already in m_Data. GetPLCInformation receives true
        /// only when nothing has been uploaded yet. Every exit, including a refused warning, ends
        /// in TerminateTransfer_and_ResetControls, and only a port or information failure reports
        /// ERROR_FROM_PXMEWNETMANAGER.
        /// </summary>
        public void Execute_ReadStatusSequenceThread()
        {
            m_FPGT_Loader.SetControlEnableStateWhileTransferingData(false);

            // Open port.
            m_FPGT_Loader.toolStripStatusPath.Text = Properties.Resources.IDS_STATUS_OPEN_PORT;
            if (m_FPGT_Loader.TryPortOpen(0) == false)
            {
                m_FPGT_Loader.TerminateTransfer_and_ResetControls(enumTransferResult.ERROR_FROM_PXMEWNETMANAGER);
                return;
            }

            // Read PLC type from within the PLC.
            int[] arDummy = GetPLCInformation(!m_Data.IsDataUploaded);
            // A null information array ends the read with the error result before any comparison
            // with m_Data.
            if (arDummy == null)
            {
                m_FPGT_Loader.TerminateTransfer_and_ResetControls(enumTransferResult.ERROR_FROM_PXMEWNETMANAGER);
                return;
            }

            // If the PLC code in the PLC differs from the uploaded data, display a warning.
            if (m_Data.IsDataUploaded == true && m_Data.m_nPLCCode != arDummy[0])
            {
                // Display a warning, but continue with transfer.
                if (MessageBox.Show(Properties.Resources.IDS_WARNING_DIFFERENT_DEVICE_STATUS_READ + "\n\n" + Properties.Resources.IDS_DO_YOU_WANT_TO_CONTINUE, Properties.Resources.IDS_CAPTION_TRANSFER,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // When the user goes on despite a different PLC code, the project is
                    // reinitialised and the flash box and password cleared on the UI thread;
                    // Invoke waits for this before the transfer is ended below.
                    MethodInvoker methodCreatePLCObjects = (MethodInvoker)(() => {
                        m_FPGT_Loader.InitializePLCProject();
                        m_FPGT_Loader.checkPLC_Flash.Checked = false;
                        m_FPGT_Loader.txtPLC_Password.Text = "";
                        m_FPGT_Loader.checkPLC_Flash.Checked = false;
                        });
                    m_FPGT_Loader.Invoke(methodCreatePLCObjects);
                }
                else
                {
                    m_FPGT_Loader.TerminateTransfer_and_ResetControls(enumTransferResult.NOERROR);
                    return;
                }
            }
 
            // Terminate Transfer
            m_FPGT_Loader.TerminateTransfer_and_ResetControls(enumTransferResult.NOERROR);
        }
        #endregion

        #region upload-sequence
        /// <summary>
        /// Uploads everything from the PLC into m_Data. Once the port is open and the PLC
        /// information read, every exit from the try block, including each early return, runs the
        /// finally block, which ends the transfer and updates the check boxes.
        /// </summary>
        public void Execute_UploadSequenceThread()
        {
            m_FPGT_Loader.SetControlEnableStateWhileTransferingData(false, true);

            // Open port.
            m_FPGT_Loader.toolStripStatusPath.Text = Properties.Resources.IDS_STATUS_OPEN_PORT;

            if (m_FPGT_Loader.TryPortOpen(0) == false)
            {
                m_FPGT_Loader.TerminateTransfer_and_ResetControls(enumTransferResult.ERROR_FROM_PXMEWNETMANAGER);
                return;
            }

            // Steps 1 to 9: one for the opening value, two for the PLC information, then one step
            // in each area upload; the DT to CSV areas make nine areas, so the bar can reach its
            // maximum before the last area.
            m_FPGT_Loader.InitializeProgressbar(0, 1, 1, 9);

            m_FPGT_Loader.toolStripStatusPath.Text = Properties.Resources.IDS_STATUS_UPLOAD + " ";
            m_FPGT_Loader.toolStripStatusPath.Text += Properties.Resources.IDS_PLCINFORMATION;

            // Read number of Registers in PLC.
            int[] arDummy = GetPLCInformation(true);
            if (arDummy == null)
            {
                m_FPGT_Loader.TerminateTransfer_and_ResetControls(enumTransferResult.ERROR_FROM_PXMEWNETMANAGER);
                return;
            }
            m_FPGT_Loader.StepProgressbar();
            m_FPGT_Loader.StepProgressbar();

            // Read PLC Code and system register
            m_FPGT_Loader.toolStripStatusPath.Text = Properties.Resources.IDS_STATUS_UPLOAD + " ";
            m_FPGT_Loader.toolStripStatusPath.Text += Properties.Resources.IDS_PROGRAM_CODE_AND_SYSTEM_REGISTERS;

            String strErrorMessage = "";
            enumTransferResult nERROR = enumTransferResult.NOERROR;

            try
            {
                // An inaccessible PLC returns with the error code while strErrorMessage is still
                // empty, so the finally block ends the transfer without a message box.
                if (IsPLCAccessible(true) == false)
                {
                    nERROR = enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;
                    return;
                }
                m_Data.m_strMasterPasswordFile = m_FPGT_Loader.txtPLC_Password.Text;
                // Program 0 is always read; the result must be a string array at run time, or the
                // cast to String[] throws, and only its first element is kept as the code text.
                object[] arPLCCode = (Object[])m_FPGT_Loader.m_ocxFP_Connect.UploadPLCCode(0, 0, ref strErrorMessage);
                if (arPLCCode == null)
                {
                    // A null code result ends the upload as failed; finally shows the control's
                    // error text.
                    nERROR = enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;
                    return;
                }
                // IsDataUploaded is cleared as soon as new code arrives and set again only on the
                // success path of the finally block, so a failed upload leaves it false even
                // though m_Data already holds part of the new data.
                m_Data.IsDataUploaded = false;
                m_Data.m_strPLCCodeAndSystemRegister_1 = ((String[])arPLCCode)[0];

                // Program 1 is read only when the PLC has more than one program memory; otherwise
                // the second code field keeps whatever it held before.
                if (m_bPLCHasMoreThan1ProgramMemory)
                {
                    arPLCCode = (Object[])m_FPGT_Loader.m_ocxFP_Connect.UploadPLCCode(0, 1, ref strErrorMessage);
                    if (arPLCCode == null)
                    {
                        nERROR = enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;
                        return;
                    }
                    else
                    {
                        m_Data.m_strPLCCodeAndSystemRegister_2 = ((String[])arPLCCode)[0];
                    }
                }

                // Sleep a minimum time to prevent thread races.
                System.Threading.Thread.Sleep(100);
                // IsDataDirty is set before the register areas are read, so an upload that fails
                // in one of the areas still marks the data as changed.
                m_Data.IsDataDirty = true;
 
                // Read available DT-registers.
                nERROR = UploadDataRegister(ref m_Data.m_ashortDataDT, "DT0",
                                            m_Data.m_nLastregisterDT);

                // Each area result is checked at once; the first failure or cancel returns, the
                // finally block reports it, and the later areas keep their previous arrays.
                if (nERROR != enumTransferResult.NOERROR)
                {
                    return;
                }

                // Read available SV-registers.
                nERROR = UploadDataRegister(ref m_Data.m_ashortDataSV, "SV0",
                                            m_Data.m_nLastregisterSV);

                if (nERROR != enumTransferResult.NOERROR)
                {
                    return;
                }

                // Read available EV-registers.
                nERROR = UploadDataRegister(ref m_Data.m_ashortDataEV, "EV0",
                                            m_Data.m_nLastregisterEV);

                if (nERROR != enumTransferResult.NOERROR)
                {
                    return;
                }

                // Read available FL-registers.
                nERROR = UploadDataRegister(ref m_Data.m_ashortDataFL, "FL0",
                                            m_Data.m_nLastregisterFL);

                if (nERROR != enumTransferResult.NOERROR)
                {
                    return;
                }

                // Read available WL-registers.
                nERROR = UploadDataRegister(ref m_Data.m_ashortDataWL, "WL0",
                                            m_Data.m_nLastregisterWL);

                if (nERROR != enumTransferResult.NOERROR)
                {
                    return;
                }

                // Read available LD-registers.
                nERROR = UploadDataRegister(ref m_Data.m_ashortDataLD, "LD0",
                                            m_Data.m_nLastregisterLD);

                if (nERROR != enumTransferResult.NOERROR)
                {
                    return;
                }

                // Read available WR-registers.
                nERROR = UploadDataRegister(ref m_Data.m_ashortDataWR, "WR0",
                                            m_Data.m_nLastregisterWR);

                if (nERROR != enumTransferResult.NOERROR)
                {
                    return;
                }

                // Read available CEV-registers.
                nERROR = UploadDataRegister(ref m_Data.m_ashortDataCEV, "CEV0",
                                            m_Data.m_nLastregisterCEV);

                if (nERROR != enumTransferResult.NOERROR)
                {
                    return;
                }

                // Read available CSV-registers.
                nERROR = UploadDataRegister(ref m_Data.m_ashortDataCSV, "CSV0",
                                            m_Data.m_nLastregisterCSV);

                if (nERROR != enumTransferResult.NOERROR)
                {
                    return;
                }

                // A non-short-circuit & is used, so checkPLC_Flash.Checked is read on this worker
                // thread even when flash is unsupported.
                if (m_bLoaderSupportsFlashRWForThisPLC == true	// Only for flash PLC.
					& m_FPGT_Loader.checkPLC_Flash.Checked == true)
                {
                    // Is PLC in PRG? Only PRG is allowed
                    if (m_bPLCIsInRunMode == true)
                    {
                        // Answering No unchecks the flash box and returns with NOERROR, so the
                        // finally block treats the upload as successful without reading flash.
                        // Answering Yes goes on without a mode change here; the flash helper
                        // switches the mode itself.
                        if (MessageBox.Show(Properties.Resources.IDS_PLC_IN_RUN_MODE_SWITCH_TO_PROG_MODE, Properties.Resources.IDS_FLASH_TRANSFER, MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            MethodInvoker methodUncheckCheckFlash = (MethodInvoker)(() => m_FPGT_Loader.checkPLC_Flash.Checked = false);
                            m_FPGT_Loader.Invoke(methodUncheckCheckFlash);

                            return;
                        }
                    }

                    // A flash failure also sets its own message text, so the finally block shows
                    // that text together with ending the transfer on the error code.
                    nERROR = UploadFlashMemory();
                    if (nERROR != enumTransferResult.NOERROR)
                    {
                        strErrorMessage = Properties.Resources.IDS_FLASH_TRANSFER + ":" + Properties.Resources.IDS_ERROR_UPLOAD;
                    }
                    return;
                }
            }
            finally
            {
                // The password operation with code 3 runs on every exit after the PLC information
                // read, before the result is judged.
                PLCPasswordOperation(3);
                // A failure or any text left in strErrorMessage passes m_Data to the terminating
                // call; success passes only the code and then marks the data as uploaded.
                if ((nERROR != enumTransferResult.NOERROR) || strErrorMessage.Length > 0)
                {
                    if (strErrorMessage.Length > 0)
                    {
                        MessageBox.Show(strErrorMessage, Properties.Resources.IDS_CAPTION_TRANSFER);
                    }
                        
                    // Terminate Transfer
                    m_FPGT_Loader.TerminateTransfer_and_ResetControls(m_Data, nERROR);
                }
                else
                {
                    // Terminate Transfer
                    m_FPGT_Loader.TerminateTransfer_and_ResetControls(nERROR);

                    m_Data.IsDataUploaded = true;
                }

                // After any outcome the UI thread enables and checks the DT box if DT data exists
                // and checks the program download box if either code field is non-empty, so a
                // following download offers what was read.
                MethodInvoker methodEnableDTCheckboxes = (MethodInvoker)(() => {
                    if (m_Data.m_ashortDataDT != null && m_Data.m_ashortDataDT.Length > 0)
                    {
                        m_FPGT_Loader.checkPLC_RegisterDT.Enabled = true;
                        m_FPGT_Loader.checkPLC_RegisterDT.Checked = true;
                    }

                    if ((m_Data.m_strPLCCodeAndSystemRegister_1 != null && m_Data.m_strPLCCodeAndSystemRegister_1.Length > 0) ||
                        (m_Data.m_strPLCCodeAndSystemRegister_2 != null && m_Data.m_strPLCCodeAndSystemRegister_2.Length > 0))
                    {
                        // Is PLC code not empty?
                        m_FPGT_Loader.checkPLC_ProgramSystemregisterDownload.Checked = true;
                    }

                    // The RAM-to-ROM option is offered for the FP2 family only.
                    m_FPGT_Loader.checkPLC_BoxTransferRAMtoROM.Visible = IsPLCFP2Family();
                    m_FPGT_Loader.checkPLC_BoxTransferRAMtoROM.Enabled = IsPLCFP2Family();
                
                });
                m_FPGT_Loader.Invoke(methodEnableDTCheckboxes);
            }
        }

        /// <summary>
        /// Reads one register area into nDestinationRegister, which is replaced only when the read
        /// succeeds. A pending cancel request is consumed and reported as TRANSFER_CANCELED before
        /// anything else, so each request stops one transfer.
        /// </summary>
        private enumTransferResult UploadDataRegister(ref short[] nDestinationRegister, String strRegisterName, int nLastRegister)
        {		
            if (m_Data.CancelUpload == true)
            {
                m_Data.CancelUpload = false;
                return enumTransferResult.TRANSFER_CANCELED;
            }

            m_FPGT_Loader.StepProgressbar();

            // AreaRead takes a register count, not the last index, so the stored last-register
            // value is incremented first. An absent area (-1) gives no registers.
            int nNumberOfRegisters = nLastRegister;
            // For a last register of 32764 this gives 32765 registers, DT0 to DT32764.
            nNumberOfRegisters++;

            // check available.
            if (nNumberOfRegisters <= 0)
            {
                return enumTransferResult.NOERROR;
            }

            // Print Transferstatus.
            SetStatuslineRegisterTransfer(strRegisterName);

            String strERROR = "";

            // The count is passed negated, as in every AreaRead and AreaWrite call in this class.
            Object objRegData = m_FPGT_Loader.m_ocxFP_Connect.AreaRead(0, strRegisterName, -nNumberOfRegisters, ref strERROR);

            if (objRegData == null)
            {
                // The control's text gets the area and count appended, for example text:DT0;32765.
                // A null result without text fails silently with ERROR_BCC.
                if (strERROR.Length > 0)
                {
                    strERROR += ":" + strRegisterName + ";" + Convert.ToString(nNumberOfRegisters);
                    MessageBox.Show(strERROR, Properties.Resources.IDS_CAPTION_TRANSFER);
                }
                return enumTransferResult.ERROR_BCC;
            }

            nDestinationRegister = (short[])objRegData;
            return enumTransferResult.NOERROR;
        }
        #endregion

        /// <summary>
        /// Reads the flash contents into m_ashortFlashData and then restores the PLC to the state
        /// held in m_Data. The flash program is loaded and run with the read command first, so the
        /// DT read that follows returns what it produced. Afterwards the PLC is put in PRG mode,
        /// cleared, and given back the first uploaded code field as program 0 and all nine areas.
        /// Every failure is returned as ERROR_FROM_PXMEWNETMANAGER.
        /// </summary>
        private enumTransferResult UploadFlashMemory()
        {
            String strErrorMessage = "";

            // Read PLC-Memory data.
            m_Data.m_ashortFlashData = null;

            // Download available code to access the registers.
            if (DownloadPLC_Code_ForFlashTransfer(true) != enumTransferResult.NOERROR)
            {
                // A failure while loading or running the flash program returns before the read,
                // leaving m_ashortFlashData null rather than holding an older read.
                return enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;
            }

            // Read all DT-registers of the PLC.
            String strRegisterName = "DT0";

            // Reads m_nLastregisterDT + 1 registers from DT0, the same count the area upload uses.
            object objarrayFlashData = m_FPGT_Loader.m_ocxFP_Connect.AreaRead(0,
                                                                strRegisterName,
                                                                -(m_Data.m_nLastregisterDT + 1),
                                                                ref strErrorMessage);

            if (objarrayFlashData == null)
            {
                return enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;
            }
            m_Data.m_ashortFlashData = (short[])objarrayFlashData;
 
            // Change to PRG mode.
            if (m_FPGT_Loader.m_ocxFP_Connect.ChangePLCMode(0, 0, ref strErrorMessage) != 0)
            {
                return enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;
            }

            // Clear complete memory.
            int nResult = m_FPGT_Loader.m_ocxFP_Connect.ClearProgram(0, ref strErrorMessage);
            // Any failure of the component is mapped to ERROR_FROM_PXMEWNETMANAGER, so the caller only
            // shows a generic flash read error.
            if (nResult != 0)
            {
                return enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;
            }

            // Download code
            nResult = m_FPGT_Loader.m_ocxFP_Connect.DownloadPLCCode(0, 0, ref m_Data.m_strPLCCodeAndSystemRegister_1, ref strErrorMessage);
            if (nResult != 0)
            {
                return enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;
            }

            // Download first datatblock => DT0
            nResult = (int)DownloadRegister(0, m_Data.m_nLastregisterDT, m_Data.m_ashortDataDT, "DT0");
            if (nResult != 0)
            {
                return enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;
            }

            // Download second datatblock => SV0
            nResult = (int)DownloadRegister(0, m_Data.m_nLastregisterSV, m_Data.m_ashortDataSV, "SV0");
            if (nResult != 0)
            {
                return enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;
            }

            // Download third datatblock => EV0
            nResult = (int)DownloadRegister(0, m_Data.m_nLastregisterEV, m_Data.m_ashortDataEV, "EV0");
            if (nResult != 0)
            {
                return enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;
            }

            // Download fourth datatblock => FL0
            nResult = (int)DownloadRegister(0, m_Data.m_nLastregisterFL, m_Data.m_ashortDataFL, "FL0");
            if (nResult != 0)
            {
                return enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;
            }

            // Download next datatblock => WL0
            nResult = (int)DownloadRegister(0, m_Data.m_nLastregisterWL, m_Data.m_ashortDataWL, "WL0");
            if (nResult != 0)
            {
                return enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;
            }

            // Download next datatblock => LD0
            nResult = (int)DownloadRegister(0, m_Data.m_nLastregisterLD, m_Data.m_ashortDataLD, "LD0");
            if (nResult != 0)
            {
                return enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;
            }

            // Download next datatblock => WR0
            nResult = (int)DownloadRegister(0, m_Data.m_nLastregisterWR, m_Data.m_ashortDataWR, "WR0");
            if (nResult != 0)
            {
                return enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;
            }

            // Download next datatblock => CEV0
            nResult = (int)DownloadRegister(0, m_Data.m_nLastregisterCEV, m_Data.m_ashortDataCEV, "CEV0");
            if (nResult != 0)
            {
                return enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;
            }

            // Download next datatblock => CSV0
            nResult = (int)DownloadRegister(0, m_Data.m_nLastregisterCSV, m_Data.m_ashortDataCSV, "CSV0");
            if (nResult != 0)
            {
                return enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;
            }

            return enumTransferResult.NOERROR;
        }
    }
}

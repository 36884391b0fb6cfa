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
        private int[] GetPLCInformation(bool bUpdateStatusControl)
        {
            string strTry = "";
            object objPLCInformation = m_ocxFP_Connect.ReadPLCInformation(0, ref strTry);
            if (objPLCInformation == null)
            {
                MessageBox.Show(Properties.Resources.IDS_FILE_READ_ERROR,
                    Properties.Resources.IDS_TITLE_TRANSFER);
                return null;
            }

            int[] nPLCInformationUploaded = (int[]) objPLCInformation;
           
            m_bSigma40kWILOSPecialEdition = false;
            // The code at index 0 selects flash support. It is later matched against the CODE
            // entries in the DAT file and stored as m_nPLCCode.
            switch (nPLCInformationUploaded[0])
            {
                case 0x43:
                case 0x44:
                    m_bLoaderSupportsFlashRWForThisPLC = true;
                    break;

                // The value at index 9 decides whether code 0xE1 is treated as the 40k Sigma. In
                // that case the code is rewritten to 0x44, so the DAT lookup below finds the FP0
                // family entry.
                case 0xE1:  //K00 lets see if its the Sigma, since 0xE1 is not FP0 PLC
                    if ((nPLCInformationUploaded[9] == SERIES_GT32M) ||
                        (nPLCInformationUploaded[9] == TYPE_GT12M))
                    {
                        //K00 report that its an 40k Sigma
                        m_bSigma40kWILOSPecialEdition = true;
                        m_bLoaderSupportsFlashRWForThisPLC = true;
                        nPLCInformationUploaded[0] = 0x44;  //K002 FPG FP0 Family
                    }
                    break;
                default:
                    m_bLoaderSupportsFlashRWForThisPLC = false;
                    break;
            }

            // The value at index 8 is read as the number of program memories.
            if (nPLCInformationUploaded[8] > 1)
            {
                m_bPLCHasMoreThan1ProgramMemory = true;
            }
            else
            {
                m_bPLCHasMoreThan1ProgramMemory = false;
            }

            // Update the PLC status only if needed and when called from GetPLCInformation as the return value is also needed by the download & upload functions that dont need this
            MethodInvoker UpdatePLCStatusInformation = delegate
            {
                // Bit 0 of the status word at index 3 selects Run (1) or Prog (0).
                byte bTstat = (byte) nPLCInformationUploaded[3];
                if ((bTstat & 0x01) == 1)
                {
                    labelPLCStatus.Text = "Run";
                    m_bPLCIsInRunMode = true;
                }
                else
                {
                    labelPLCStatus.Text = "Prog";
                    m_bPLCIsInRunMode = false;
                }

                //check for lower or higher version
                labelPLCFirmwareVersion.Text = string.Format("{0:X}", nPLCInformationUploaded[1]);
                // The firmware version at index 1 is shown in hex with a dot after the first
                // digit. For example, 0x120 becomes "1.20", and values up to 0xFF get a "0."
                // prefix, so 0x25 becomes "0.25".
                if (nPLCInformationUploaded[1] > 0xFF)
                {
                    labelPLCFirmwareVersion.Text = labelPLCFirmwareVersion.Text.Insert(1, ".");
                }
                else
                {
                    labelPLCFirmwareVersion.Text = labelPLCFirmwareVersion.Text.Insert(0, "0.");
                }
            };

            // Invoke blocks until the UI thread has run the delegate, so m_bPLCIsInRunMode is set
            // before the next line runs.
            Invoke(UpdatePLCStatusInformation);

            // Update the PLC clock in mewnet manager
            ReadPLCTime();

            //udpate PLC Name only if status control needs to be updated.
            if (!bUpdateStatusControl)
            {
                // Download and upload callers that pass false only need the raw array. They skip
                // the DAT file lookup and the register limits.
                return nPLCInformationUploaded;
            }

            // Update the PLC name - series, PLC memory size and the PLC registers size too
            string strPLCDATFile = "";
            StreamReader PLCDataFile = null;

            try
            {
                // When the code is found, the reader is positioned just after the section's CODE
                // line. The loop below reads the register limits from the lines that follow.
                strPLCDATFile = SetPLCNameFromDATFile(ref PLCDataFile, ref nPLCInformationUploaded);
                if (strPLCDATFile != null && strPLCDATFile.Length > 0)
                {
                    //reset the variables for PLC_Registers
                    m_PLC_TransferData.m_Int16PLCLastregisterDT = 0;
                    m_PLC_TransferData.m_Int16PLCLastregisterSV = 0;
                    m_PLC_TransferData.m_Int16PLCLastregisterEV = 0;
                    m_PLC_TransferData.m_Int16PLCLastregisterFL = 0;
                    m_PLC_TransferData.m_Int16PLCLastregisterWL = 0;
                    m_PLC_TransferData.m_Int16PLCLastregisterLD = 0;
                    m_PLC_TransferData.m_Int16PLCLastregisterWR = 0;
                    
                    // Reading the code and its associated registers
                    string strPLCDA_Key = null;
                    // Each limit is taken from the first line that gives it a non-zero value and
                    // is not overwritten afterwards. The loop stops at the end of the file or at
                    // the next CODE line, which belongs to the next section.
                    while (true)
                    {
                        strPLCDA_Key = PLCDataFile.ReadLine();
                        if (m_PLC_TransferData.m_Int16PLCLastregisterDT == 0)
                        {
                            // Convert.ToInt16 of a null value yields 0, so a line without this key
                            // leaves the limit at 0 and it is tried again on the next line.
                            m_PLC_TransferData.m_Int16PLCLastregisterDT =
                                Convert.ToInt16(GetKeyValue_from_NAiS_MewPLCDAT(strPLCDA_Key, "DT"));
                        }

                        // DT for MicroControllers is one less than that of what is stored in the PC software
                        if ((m_PLC_TransferData.m_Int16PLCLastregisterDT > 0x7ffc) &&
                            ((nPLCInformationUploaded[0] == 0x71) ||
                            (nPLCInformationUploaded[0] == 0x77) ||
                            (nPLCInformationUploaded[0] == 0x47) ||
                            (nPLCInformationUploaded[0] == 0x48) ||
                            (nPLCInformationUploaded[0] == 0x49)) ||
                            (m_PLC_TransferData.m_Int16PLCLastregisterDT > 0x301a) &&
                            (nPLCInformationUploaded[0] == 0x46))
                        {
                            // This check runs on every line, not only when DT is first read. The
                            // decrement can therefore repeat once per remaining line of the
                            // section while DT stays above the threshold.
                            m_PLC_TransferData.m_Int16PLCLastregisterDT--;
                        }

                        if (m_PLC_TransferData.m_Int16PLCLastregisterSV == 0)
                        {
                            m_PLC_TransferData.m_Int16PLCLastregisterSV =
                                Convert.ToInt16(GetKeyValue_from_NAiS_MewPLCDAT(strPLCDA_Key, "SV"));
                        }

                        if (m_PLC_TransferData.m_Int16PLCLastregisterEV == 0)
                        {
                            m_PLC_TransferData.m_Int16PLCLastregisterEV =
                                Convert.ToInt16(GetKeyValue_from_NAiS_MewPLCDAT(strPLCDA_Key, "EV"));
                        }

                        if (m_PLC_TransferData.m_Int16PLCLastregisterFL == 0)
                        {
                            if (nPLCInformationUploaded[0] == 0x50)     //K002
                            {//we need to get the FL register through mewnet
                                strTry = "";
                                // For code 0x50 the FL size is read from the controller at DT90021
                                // instead of from the DAT file. If the read fails, FL stays 0 and
                                // the read is attempted again on the next line.
                                object readFLresult = m_ocxFP_Connect.AreaRead(0, "DT90021", 1, ref strTry);
                                if (readFLresult != null)
                                {
                                    short[] fl_reg = (short[])readFLresult;
                                    m_PLC_TransferData.m_Int16PLCLastregisterFL = fl_reg[0];
                                }
                            }
                            else
                            {
                                m_PLC_TransferData.m_Int16PLCLastregisterFL =
                                Convert.ToInt16(GetKeyValue_from_NAiS_MewPLCDAT(strPLCDA_Key, "FL"));
                            }
                        }

                        if (m_PLC_TransferData.m_Int16PLCLastregisterWL == 0)
                        {
                            m_PLC_TransferData.m_Int16PLCLastregisterWL =
                                Convert.ToInt16(GetKeyValue_from_NAiS_MewPLCDAT(strPLCDA_Key, "WL"));
                        }

                        if (m_PLC_TransferData.m_Int16PLCLastregisterLD == 0)
                        {
                            m_PLC_TransferData.m_Int16PLCLastregisterLD =
                                Convert.ToInt16(GetKeyValue_from_NAiS_MewPLCDAT(strPLCDA_Key, "LD"));
                        }

                        if (m_PLC_TransferData.m_Int16PLCLastregisterWR == 0)
                        {
                            m_PLC_TransferData.m_Int16PLCLastregisterWR =
                                Convert.ToInt16(GetKeyValue_from_NAiS_MewPLCDAT(strPLCDA_Key, "WR"));
                        }

                        if ((PLCDataFile.EndOfStream ||
                            (GetKeyValue_from_NAiS_MewPLCDAT(strPLCDA_Key, "CODE") != null)))
                        {
                            break;
                        }
                    }
                }
            }
                
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.IDS_TITLE_TRANSFER);
                // Any failure while reading the DAT file, including a parse error in
                // Convert.ToInt16 or a missing file, clears the result. Callers then see null and
                // the status labels are not updated.
                nPLCInformationUploaded = null;
            }
            finally
            {
                if (PLCDataFile != null)
                {
                    PLCDataFile.Close();
                }
            }

            // The Sigma override runs after the DAT parse and replaces DT, the type at index 9 and
            // the displayed name, whatever the file gave.
            if (m_bSigma40kWILOSPecialEdition && nPLCInformationUploaded != null)
            {
                //special case for 40k Sigma to be programmable as DT 16380
                m_PLC_TransferData.m_Int16PLCLastregisterDT = 0x3ffc;
                nPLCInformationUploaded[9] = TYPE_GT12M;  //K007 Match exactly for downloading
                strPLCDATFile = "FPSIGMA";
            }

            // Update the status area
            if (nPLCInformationUploaded != null)
            {
                MethodInvoker UpdateStatusInformation = delegate
                {
                    // The name shown and stored is built from the DAT section name and the size at
                    // index 9, for example "FPSIGMA 12k".
                    m_PLC_TransferData.m_strPLCName = labelPLCType.Text =
                        strPLCDATFile + " " + Convert.ToString(nPLCInformationUploaded[9]) + "k";
                };

                Invoke(UpdateStatusInformation);
                // Update PLC code and the FirmwareVersion
                m_PLC_TransferData.m_nPLCCode = nPLCInformationUploaded[0];
                m_PLC_TransferData.m_nFirmwareVersion = nPLCInformationUploaded[1];
            }
            return nPLCInformationUploaded;
        }

        /// <summary>
        /// This function finds the right .DAT file, finds the right PLC code and sends out PLC name and opens streamPLCDAT positioned at the PLC registers
        /// </summary>
        /// <param name="streamPLCDAT"></param>
        /// <param name="nPLCInformationUploaded"></param>
        /// <returns></returns>
        protected string SetPLCNameFromDATFile(ref StreamReader streamPLCDAT, ref int[] nPLCInformationUploaded)
        {
            // Both ref arguments are output. On success the stream stays open at the matched
            // section and the caller must close it.
            streamPLCDAT = null;
            string strPLCDA_Key = null;

            // First set the (NAiS/Panasonic) MEWNET installation path from registry
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine;
            // OpenSubKey returns null when the key is missing, so the next line then throws.
            // GetPLCInformation catches this and shows the message.
            Microsoft.Win32.RegistryKey subkey6432 = key.OpenSubKey("SOFTWARE\\NAIS\\MewnetManager");
            string strPLCDAT_Path = (string)subkey6432.GetValue("InstallLocation");
            strPLCDAT_Path += "\\NAiS_MewPLC.DAT";

            // Search the DAT file for the PLC code and pick up the PLC name
            streamPLCDAT = File.OpenText(strPLCDAT_Path);
            while (true)
            {
                strPLCDA_Key = streamPLCDAT.ReadLine();
                int nLetter = strPLCDA_Key.IndexOf("[", 0);
                if (nLetter >= 0)
                {
                    // The line right after a "[name]" header is expected to hold the CODE entry.
                    // The code is compared as a decimal string.
                    string strPLCCode_Key = streamPLCDAT.ReadLine();
                    string strPLCCode = GetKeyValue_from_NAiS_MewPLCDAT(strPLCCode_Key, "CODE");
                    if (strPLCCode == Convert.ToString(nPLCInformationUploaded[0]))
                    {
                        strPLCDA_Key = strPLCDA_Key.TrimStart(new char[] { '[' });
                        strPLCDA_Key = strPLCDA_Key.TrimEnd(new char[] { ']' });
                        break;
                    }
                }

                // When the end of the file is reached without a match, strPLCDA_Key holds the last
                // line read, not null.
                if (streamPLCDAT.EndOfStream)
                {
                    break;
                }
            }

            if (strPLCDA_Key == null)
            {
                // A null key here clears the caller's information array, which stops the upload.
                nPLCInformationUploaded = null;            // This call will terminate PLC upload functionality                
            }
            return strPLCDA_Key;
        }

        /// <summary>
        /// Returns the value of a key from PLCDatafile line passed
        /// </summary>
        /// <param name="strPLCDA_Key"></param>
        /// <param name="strKey"></param>
        /// <returns></returns>
        private string GetKeyValue_from_NAiS_MewPLCDAT(string strPLCDA_Key, string strKey)
        {
            // IndexOf finds the key anywhere on the line, including inside another key's name or a
            // value. Callers rely on the '=' check further down to reject most false matches.
            int nLetter = strPLCDA_Key.IndexOf(strKey, 0);

            if (nLetter > -1)
            {
                int nTotalKeysOnLine = 0;
                // Now take out the required KEY line
                if (nLetter > 0)  // Preceding spaces and tabs are considered/allowed
                {
                    for (nTotalKeysOnLine = 0; nTotalKeysOnLine < nLetter; nTotalKeysOnLine++)
                    {
                        if ((strPLCDA_Key[nTotalKeysOnLine] != ' ') ||
                            (strPLCDA_Key[nTotalKeysOnLine] != '\t'))
                        {
                            break;
                        }
                    }
                }
                // Cuts off the key together with the characters counted before it, so the
                // remaining text starts right after the key name.
                strPLCDA_Key = strPLCDA_Key.Remove(0,
                        strKey.Length + nTotalKeysOnLine);
                nLetter = strPLCDA_Key.IndexOf("=", 0);     // Clear-up till = sign

                // If there is no Equals sign, this line is not the one we are interest, return null to read next line
                if (nLetter < 0)
                {
                    return null;
                }
                else if (nLetter > 0)  // Preceding spaces and tabs are considered/allowed
                {
                    for (nTotalKeysOnLine = 0; nTotalKeysOnLine < nLetter; nTotalKeysOnLine++)
                    {
                        if ((strPLCDA_Key[nTotalKeysOnLine] != ' ') ||
                            (strPLCDA_Key[nTotalKeysOnLine] != '\t'))
                        {
                            // No spaces and tabs are allowed between KEY and sign =
                            return null;
                        }
                    }
                }

                // Removes the '=' plus every character counted before it. What remains starts at
                // the value, possibly with leading blanks.
                strPLCDA_Key = strPLCDA_Key.Remove(0, 1 + nTotalKeysOnLine);    // Remove the '=' and subsequent spaces

                // Remove leading spaces and tabs and cut the value at the next separator
                bool bIsSpaceOrTab = true;
                int i;
                // The first non-blank character cuts off the leading blanks and restarts the scan
                // at index 0. The value then ends at the next space, tab or '/'. For "  1234 /x",
                // the result is "1234".
                for (i = 0; i < strPLCDA_Key.Length; i++)
                {
                    if (bIsSpaceOrTab)
                    {
                        if ((strPLCDA_Key[i] == ' ') || (strPLCDA_Key[i] == '\t'))
                        {
                            continue;
                        }
                    }
                    else if ((strPLCDA_Key[i] == ' ') || (strPLCDA_Key[i] == '/') || (strPLCDA_Key[i] == '\t'))
                    {
                        break;
                    }
                    if (bIsSpaceOrTab)
                    {
                        strPLCDA_Key = strPLCDA_Key.Remove(0, i);
                        bIsSpaceOrTab = false;
                        i = 0;
                    }
                }

                // When i reaches the end, no separator followed the value, so the whole remainder
                // is returned.
                if (i < strPLCDA_Key.Length)
                {
                    string strKeyValue = strPLCDA_Key.Remove(i);
                    return strKeyValue;
                }
                else
                {
                    // This happens when DT7997=xxxxxx has no following spaces. Return the total value
                    return strPLCDA_Key;
                }
            }

            // No match found, read next line
            return null;
        }


        /// <summary>
        /// Updates the PLC register controls and enables or disables them based on the bEnable value
        /// </summary>
        /// <param name="bEnable"></param>
        private void UpdatePLCRegistercontrolls(bool bEnable)
        {
            MethodInvoker UpdatePLCRegisterControls = delegate
            {
                lableDT_Size.Text = Convert.ToString(m_PLC_TransferData.m_Int16PLCLastregisterDT);
                lableSV_Size.Text = Convert.ToString(m_PLC_TransferData.m_Int16PLCLastregisterSV);
                lableEV_Size.Text = Convert.ToString(m_PLC_TransferData.m_Int16PLCLastregisterEV);
                lableFL_Size.Text = Convert.ToString(m_PLC_TransferData.m_Int16PLCLastregisterFL);
                lableWL_Size.Text = Convert.ToString(m_PLC_TransferData.m_Int16PLCLastregisterWL);
                lableLD_Size.Text = Convert.ToString(m_PLC_TransferData.m_Int16PLCLastregisterLD);
                lableWR_Size.Text = Convert.ToString(m_PLC_TransferData.m_Int16PLCLastregisterWR);

                if (bEnable)
                {
                    // A register range gets its default (0 to the limit) only when the
                    // first-address box is empty. A range the user has entered is left unchanged.
                    if (textWriteFirstAddress_DT.Text.Length == 0)
                    {
                        textWriteFirstAddress_DT.Text = "0";
                        textWriteLastAddress_DT.Text = lableDT_Size.Text;
                    }

                    if (textWriteFirstAddress_SV.Text.Length == 0)
                    {
                        textWriteFirstAddress_SV.Text = "0";
                        textWriteLastAddress_SV.Text = lableSV_Size.Text;
                    }

                    if (textWriteFirstAddress_EV.Text.Length == 0)
                    {
                        textWriteFirstAddress_EV.Text = "0";
                        textWriteLastAddress_EV.Text = lableEV_Size.Text;
                    }

                    if (textWriteFirstAddress_FL.Text.Length == 0)
                    {
                        textWriteFirstAddress_FL.Text = "0";
                        textWriteLastAddress_FL.Text = lableFL_Size.Text;
                    }

                    if (textWriteFirstAddress_WL.Text.Length == 0)
                    {
                        textWriteFirstAddress_WL.Text = "0";
                        textWriteLastAddress_WL.Text = lableWL_Size.Text;
                    }

                    if (textWriteFirstAddress_LD.Text.Length == 0)
                    {
                        textWriteFirstAddress_LD.Text = "0";
                        textWriteLastAddress_LD.Text = lableLD_Size.Text;
                    }

                    if (textWriteFirstAddress_WR.Text.Length == 0)
                    {
                        textWriteFirstAddress_WR.Text = "0";
                        textWriteLastAddress_WR.Text = lableWR_Size.Text;
                    }
                }

                if ((m_PLC_TransferData.m_strPLCCodeAndSystemRegister_1.Length > 0) ||
                    (m_PLC_TransferData.m_strPLCCodeAndSystemRegister_2.Length > 0))
                {
                    checkBoxProgramSystemregisterDownload.Enabled = bEnable;
                    // The retain-register option is enabled together with the system-register
                    // download so both can be chosen.
                    checkBoxOverwriteRetainRegister.Enabled = bEnable;  // must also be enabled
                }
                else
                {
                    checkBoxProgramSystemregisterDownload.Enabled = false;
                    checkBoxOverwriteRetainRegister.Enabled = false;
                }

                bool bSomethingInRegister = false;
                if (m_PLC_TransferData.m_arDTRegisterData != null)
                {
                    checkRegisterDT.Enabled = bEnable;
                    textWriteFirstAddress_DT.Enabled = bEnable;
                    textWriteLastAddress_DT.Enabled = bEnable;
                    bSomethingInRegister = true;
                }
                else
                {
                    checkRegisterDT.Enabled = false;
                    textWriteFirstAddress_DT.Enabled = false;
                    textWriteLastAddress_DT.Enabled = false;
                }

                if (m_PLC_TransferData.m_arSVRegisterData != null)
                {
                    checkRegisterSV.Enabled = bEnable;
                    textWriteFirstAddress_SV.Enabled = bEnable;
                    textWriteLastAddress_SV.Enabled = bEnable;
                    bSomethingInRegister = true;
                }
                else
                {
                    checkRegisterSV.Enabled = false;
                    textWriteFirstAddress_SV.Enabled = false;
                    textWriteLastAddress_SV.Enabled = false;
                }

                if (m_PLC_TransferData.m_arEVRegisterData != null)
                {
                    checkRegisterEV.Enabled = bEnable;
                    textWriteFirstAddress_EV.Enabled = bEnable;
                    textWriteLastAddress_EV.Enabled = bEnable;
                    bSomethingInRegister = true;
                }
                else
                {
                    checkRegisterEV.Enabled = false;
                    textWriteFirstAddress_EV.Enabled = false;
                    textWriteLastAddress_EV.Enabled = false;
                }

                if (m_PLC_TransferData.m_arFLRegisterData != null)
                {
                    checkRegisterFL.Enabled = bEnable;
                    textWriteFirstAddress_FL.Enabled = bEnable;
                    textWriteLastAddress_FL.Enabled = bEnable;
                    bSomethingInRegister = true;
                }
                else
                {
                    checkRegisterFL.Enabled = false;
                    textWriteFirstAddress_FL.Enabled = false;
                    textWriteLastAddress_FL.Enabled = false;
                }

                if (m_PLC_TransferData.m_arWLRegisterData != null)
                {
                    checkRegisterWL.Enabled = bEnable;
                    textWriteFirstAddress_WL.Enabled = bEnable;
                    textWriteLastAddress_WL.Enabled = bEnable;
                    bSomethingInRegister = true;
                }
                else
                {
                    checkRegisterWL.Enabled = false;
                    textWriteFirstAddress_WL.Enabled = false;
                    textWriteLastAddress_WL.Enabled = false;
                }

                if (m_PLC_TransferData.m_arLDRegisterData != null)
                {
                    checkRegisterLD.Enabled = bEnable;
                    textWriteFirstAddress_LD.Enabled = bEnable;
                    textWriteLastAddress_LD.Enabled = bEnable;
                    bSomethingInRegister = true;
                }
                else
                {
                    checkRegisterLD.Enabled = false;
                    textWriteFirstAddress_LD.Enabled = false;
                    textWriteLastAddress_LD.Enabled = false;
                }

                if (m_PLC_TransferData.m_arWRRegisterData != null)
                {
                    checkRegisterWR.Enabled = bEnable;
                    textWriteFirstAddress_WR.Enabled = bEnable;
                    textWriteLastAddress_WR.Enabled = bEnable;
                    bSomethingInRegister = true;
                }
                else
                {
                    checkRegisterWR.Enabled = false;
                    textWriteFirstAddress_WR.Enabled = false;
                    textWriteLastAddress_WR.Enabled = false;
                }

                // Download, save and flash controls depend on loaded program or register data.
                // Without such data, only flash stays available, and only when the controller
                // supports flash.
                if ((m_PLC_TransferData.m_strPLCCodeAndSystemRegister_1.Length > 0)
                    || (m_PLC_TransferData.m_strPLCCodeAndSystemRegister_2.Length > 0)
                    || (bSomethingInRegister))
                {
                    if (!m_PLC_TransferData.IsThisAnOpenedProject)
                    {
                        DownloadFromGTorPLC.Enabled = bEnable;
                        if (m_PLC_TransferData.IsDataDirty)
                        {
                            labelPLCFileName.Text = Properties.Resources.IDS_FILE_STATUS;
                            ikonSaveProject.Enabled = true;
                        }
                    }
                    else // This else says a project is already opened on Mewnet Loader
                    {
                        saveAsToolStripMenuItem.Enabled = bEnable;
                    }

                    // FLASH Operation can independently happen in FP family of PLCs
                    if (m_PLC_TransferData.m_arFlashData != null)
                    {
                        checkFlash.Enabled = bEnable;
                    }
                    else
                    {
                        checkFlash.Enabled = false;
                    }

                    // This sets the control to true without regard to bEnable, so it stays enabled
                    // even when the other controls are being disabled.
                    if (bSomethingInRegister)   // Register data is present, so retain registers may be overwritten
                    {
                        checkBoxOverwriteRetainRegister.Enabled = true;
                    }
                }
                else if ((m_bLoaderSupportsFlashRWForThisPLC))
                {
                    checkFlash.Enabled = bEnable;
                }
                else
                {
                    checkFlash.Enabled = false;
                }
            };

            Invoke(UpdatePLCRegisterControls);
        }

        /// <summary>
        /// Returns true or false depending on Mewnet access to determine PLCs uploadprotected and passwords are enables & valid
        /// </summary>
        /// <param name="bTestUploadProtected"></param>
        /// <returns></returns>
        private bool IsPLCAccessible(bool bTestUploadProtected)
        {
            string strErrorMsg = "";
            Object objPLCProtected = m_ocxFP_Connect.IsPLCProtected(0, ref strErrorMsg);

            if (objPLCProtected != null)
            {
                short[] arnPLCProtected = (short[])objPLCProtected;
                // Index 0 equal to 1 means upload protection. It blocks only when the caller asks
                // for the upload test.
                if (arnPLCProtected[0] == 1)
                {
                    if (bTestUploadProtected)
                    {
                        MessageBox.Show(Properties.Resources.IDS_PLC_ISUPLOAD_PROTECTED,
                            Properties.Resources.IDS_PLC_PASSWORD_HEADER);
                        return false;
                    }
                }

                // Index 3 holds the number of password tries left. At 0, no operation is
                // attempted.
                if (arnPLCProtected[3] == 0)
                {
                    MessageBox.Show(Properties.Resources.IDS_PLC_PASSWORD_LASTTRY,
                    Properties.Resources.IDS_PLC_PASSWORD_HEADER);
                    return false;
                }

                // Index 2 equal to 255 means a password is active. Access is then allowed only if
                // an unlock with the password from the text box succeeds.
                if ((arnPLCProtected[2] == 255) &&
                    (!PLCPasswordOperation(2)))
                {
                    return false;
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.IDS_FILE_READ_ERROR,
                    Properties.Resources.IDS_TITLE_TRANSFER);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Performs a password operation on the PLC
        /// </summary>
        /// <param name="nTypeOfOperation"></param>
        /// <returns></returns>
        private bool PLCPasswordOperation(int nTypeOfOperation)
        {
            string strErrorMessage = "";
            string strPLCPassword = txtPLCPassword.Text;
            object objPLCProtected = m_ocxFP_Connect.IsPLCProtected(0, ref strErrorMessage);

            if (objPLCProtected == null)
            {
                return false;
            }

            // The operation code is offset by 8 when the controller is not running, so 2 becomes
            // 10 and 3 becomes 11. Each switch case accepts both forms.
            bool bIsPLCRunning = (((short[])objPLCProtected)[4] == 1) ||
                        (((short[])objPLCProtected)[1] == 4);
            
            if (!bIsPLCRunning)
            {
                nTypeOfOperation += 8;
            }

            if (((short[])objPLCProtected)[3] == 0)
            {
                MessageBox.Show(Properties.Resources.IDS_PLC_PASSWORD_LASTTRY);
                return false;
            }

            bool bReturn = false;

            switch (nTypeOfOperation)
            {
                case 2:
                case 10:
                    bReturn = true;

                    // Unlocking is attempted only while protection is active. Without protection
                    // the call succeeds without talking to the controller.
                    if (((short[])objPLCProtected)[2] == 255)
                    {
                        if (m_ocxFP_Connect.PLCPasswordOperation(
                                    0,
                                    nTypeOfOperation,
                                    strPLCPassword,
                                    ref strErrorMessage) != 0)
                        {
                            MessageBox.Show(Properties.Resources.IDS_PLC_ISPROTECTED,
                            Properties.Resources.IDS_PLC_PASSWORD_HEADER);
                            bReturn = false;
                        }
                    }

                    break;
                case 3:
                case 11:
                    bReturn = true;
                    // Setting a password needs index 1 greater than 0 and index 2 equal to 0.
                    // Otherwise the result stays true and nothing is sent.
                    if ((((short[])objPLCProtected)[1] > 0)
                        && (((short[])objPLCProtected)[2] == 0) &&
                        (m_ocxFP_Connect.PLCPasswordOperation(
                                    0,
                                    nTypeOfOperation,
                                    strPLCPassword,
                                    ref strErrorMessage) != 0))
                    {
                        bReturn = false;
                    }
                    break;
                default:
                    bReturn = false;
                    break;
            }

            return bReturn;
        }

        /// <summary>
        /// Reads the current time from PLC
        /// </summary>
        private void ReadPLCTime()
        {
            string strErrorMessage = "";
            Object objClock_Values = m_ocxFP_Connect.ReadWORD(0, "DT90054", 3, ref strErrorMessage);

            if (objClock_Values != null)
            {
                short[] arnClock_Values = (short[])objClock_Values;

                // Each byte of the three clock words is used as it comes, with no BCD-to-binary
                // conversion. The DateTime constructor throws if any field is out of range.
                int nSecond = arnClock_Values[0];

                nSecond = nSecond & 0xFF;

                int nMinutes = arnClock_Values[0];

                nMinutes = nMinutes & 0xFF00;

                nMinutes = nMinutes >> 8;

                int nHour = arnClock_Values[1];

                nHour = nHour & 0xFF;

                int nDay = arnClock_Values[1];

                nDay = nDay & 0xFF00;

                nDay = nDay >> 8;

                int nMonth = arnClock_Values[2];

                nMonth = nMonth & 0xFF;

                int nYear = arnClock_Values[2];

                nYear = nYear & 0xFF00;

                nYear = nYear >> 8;


                MethodInvoker UpdateTime = delegate
                {
                    // DateTime is built inside the delegate on the UI thread. An out-of-range
                    // field therefore throws from Invoke on the caller's thread.
                    NUTC_PLCDateandtime.Value = new System.DateTime(
                        (nYear + 2000),
                        (nMonth),
                        (nDay),
                        (nHour),
                        (nMinutes),
                        (nSecond)
                        );
                };

                Invoke(UpdateTime);
            }
        }

        /// <summary>
        /// Updates status information, port connection threads and if required the Download-upload buttons on Mewnet Loader for PLC access
        /// </summary>
        private void Start_PLC_ReadCalendar()
        {
            SetControlEnableStateWhileTransferingData(false);
            ShowWaitCursor();

            toolStripStatusPath.Text = Properties.Resources.IDS_OPENPORT;
            if (!TryPortOpen(0))
            {
                TerminateTransfer(false, null, Properties.Settings.Default.ERROR_BY_MEWNETMANAGER);
                return;
            }
            ReadPLCTime();
            TerminateTransfer(false, null, Properties.Settings.Default.NOERROR);
        }

        private void Start_PLC_WriteCalendar()
        {
            DateTime dateTimeNow = DateTime.Now;
            short[] arnClock_Values = new short[3];
            // The word order and byte order must match ReadPLCTime. Word 0 holds minute (high) and
            // second (low), word 1 holds day and hour, and word 2 holds year and month. All three
            // words are written starting at DT90054.
            arnClock_Values[0] = ConvertIntegerToBCD(dateTimeNow.Minute,
                dateTimeNow.Second);
            arnClock_Values[1] = ConvertIntegerToBCD(dateTimeNow.Day,
                dateTimeNow.Hour);

            // The year field holds only two digits. ReadPLCTime adds 2000 back, so this pairing
            // only works for years 2000 to 2099.
            int mewDate_Y2K = dateTimeNow.Year - 2000;

            arnClock_Values[2] = ConvertIntegerToBCD(mewDate_Y2K, dateTimeNow.Month);

            // The transfer is ended once before the port is opened again, so the clock write
            // starts with the controls and port in a known idle state.
            TerminateTransfer(false, null, Properties.Settings.Default.NOERROR);

            SetControlEnableStateWhileTransferingData(false);
            ShowWaitCursor();

            toolStripStatusPath.Text = Properties.Resources.IDS_OPENPORT;
            if (!TryPortOpen(0))
            {
                TerminateTransfer(false, null, Properties.Settings.Default.ERROR_BY_MEWNETMANAGER);
                return;
            }
            string strErrorMessage = "";
            m_ocxFP_Connect.WriteWORD(
                                    0,
                                    "DT90054",
                                    3,
                                    arnClock_Values,
                                    ref strErrorMessage);

            ReadPLCTime();
            TerminateTransfer(false, null, Properties.Settings.Default.NOERROR);
        }

        /// <summary>
        /// Clock in PLC is in the form of the following Hexadecimal codes, function converts 2-digit integer numbers to Hexadecimal form
        /// </summary>
        /// <param name="nMSB"></param>
        /// <param name="nLSB"></param>
        /// <returns></returns>
        private short ConvertIntegerToBCD(int nMSB, int nLSB)
        {
            short nHighBits = 0;
            short nLowBits = 0;
            short nTemp = 0;

            // Packs two values of 0 to 99 as two BCD bytes, nMSB in the high byte and nLSB in the
            // low byte. n + (n/10)*6 turns a decimal number into BCD, for example 45 + 4*6 = 69 =
            // 0x45. Values of 100 or more do not fit in one byte and spill into the other half.
            nTemp = (short)(nMSB / 10);
            nTemp *= 6;
            nHighBits = (short)(nMSB + nTemp);

            // The shift happens after the BCD adjustment so that the high byte holds the digits of
            // nMSB. Minutes 45 and seconds 30 give 0x4530.
            nHighBits = (short)(nHighBits << 8);

            nTemp = (short)(nLSB / 10);
            nTemp *= 6;
            nLowBits = (short)(nLSB + nTemp);

            return (short)(nHighBits | nLowBits);
        }

        private bool ReSyncLoaderAndPLC()
        {      
            // Closing and reopening the port is how the loader and the controller are brought back
            // in step.
            m_ocxFP_Connect.PortClose();
            return TryPortOpen(0);
        }

        /// <summary>
        /// Same as ReadGTStatusInformation, but updates the FPG panels information too
        /// </summary>
        /// <returns></returns>
        private byte[] ReadAndUpdateGTInformation()
        {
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
                    // Firmware and driver versions are shown in hex with a dot after the first
                    // digit, for example 0x105 becomes "1.05". This assumes at least two hex
                    // digits.
                    labelGTFirmwareVersion.Text = labelGTFirmwareVersion.Text.Insert(1, ".");

                    // Panel Driver version                        
                    labelGTDriverVersion.Text = string.Format("{0:X}", m_GT_TransferData.m_n16DriverVersion);
                    labelGTDriverVersion.Text = labelGTDriverVersion.Text.Insert(1, ".");

                };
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
            if (!TryPortOpen(1))
            {
                TerminateTransfer(false, null,
                    Properties.Settings.Default.ERROR_BY_MEWNETMANAGER);
                return;
            }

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

            // The default timeout is restored before any panel access, since earlier transfers may
            // have changed it.
            m_ocxFP_Connect.ChangeTimeOut(Properties.Settings.Default.MEWMGR_DEFAULT_DELAY_INSECONDS);
            // An opened project is only being saved, so the panel status read is skipped.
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

            // Firmware is read only when it is already up to date and the user declines the
            // transfer-time warning with No.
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
                TerminateTransfer(true, m_GT_TransferData, nReturn);
                // TerminateTransfer runs before the message, so the controls are already restored
                // when the user sees the error.
                if (nReturn == Properties.Settings.Default.ERROR_RESPONSE_CODE)
                {
                    MessageBox.Show(Properties.Resources.IDS_ERROR_INRESPONSE,
                        Properties.Resources.IDS_TITLE_TRANSFER);
                }
                return;
            }
            StepProgressbar();

            TerminateTransfer(false, null, nReturn);

            toolStripStatusPath.Text = Properties.Resources.IDS_GT2PC_FINISHED;
            // Enable the GUI elements only if there was something uploaded
            if ((m_GT_TransferData.m_arByteFirmwareCode.Count > 0)
                || (m_GT_TransferData.m_arUserDataScreenArray.Count > 0)
                || (m_GT_TransferData.m_arBytePLCDriverCode.Count > 0))
            {
                m_GT_TransferData.IsDataDirty = true;
                m_GT_TransferData.IsDataUploaded = true;

                MethodInvoker GUIBackFromMewMgrAccess = delegate
                {
                    if (m_GT_TransferData.m_arByteFirmwareCode.Count > 0)
                    {
                        chkUploadFirmwareWithProject.Enabled = true;
                    }
                    else
                    {
                        chkUploadFirmwareWithProject.Enabled = false;
                    }
                    labelGTFileName.Text = Properties.Resources.IDS_FILE_STATUS;
                    DownloadFromGTorPLC.Enabled = true;
                    ikonSaveProject.Enabled = true;
                };

                Invoke(GUIBackFromMewMgrAccess);
            }
            return;
        }
    }
} 

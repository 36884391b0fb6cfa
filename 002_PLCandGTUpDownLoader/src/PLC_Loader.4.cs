/*
 * Identifies a connected PLC, sizes its register areas, shows its state on the loader form, and
 * handles its password protection and clock. GetPLCInformation reads the identity array through
 * the shared connection object and refreshes run mode, firmware and clock on the form. It then
 * finds the PLC's section in a DAT file located through the registry (GetPLCNameFromDATFile) and
 * parses each area's last register into m_Data with GetKeyValue_from_NAiS_MewPLCDAT.
 * UpdatePLCRegisterControls later shows those limits and enables controls by what m_Data holds. It
 * also reads the flash flag that GetPLCInformation sets, so the identity read must come first for
 * that flag to be current. Form updates go through Invoke, and the clock is read and written as
 * three BCD words starting at DT90054.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace PLCandGTUpDownLoader
{
    public partial class PLC_Loader
    {
        /// <summary>
        /// Returns the identity array read from the PLC, or null after a failed read, an unknown
        /// code or any exception while reading the DAT file; each failure has already been shown in
        /// a message box. Every call sets the flash, multi-memory, Sigma and run-mode flags and the
        /// clock label. The name, register limits, code and firmware in m_Data are set only when
        /// bUpdateStatusControl is true. Index 0 is used as the code, 1 as the firmware, 3 as the
        /// status byte, 8 as the program memory count and 9 as the program size.
        /// </summary>
        private int[] GetPLCInformation(bool bUpdateStatusControl)
        {
            string strTry = "";
            // A null result ends the method before any flag, label or m_Data field changes.
            object objPLCInformation = m_FPGT_Loader.m_ocxFP_Connect.ReadPLCInformation(0, ref strTry);
            if (objPLCInformation == null)
            {
                MessageBox.Show(Properties.Resources.IDS_ERROR_READ_STATUS,
                    Properties.Resources.IDS_CAPTION_TRANSFER);
                return null;
            }

            // The cast assumes an int array, and the reads below assume at least ten entries,
            // since index 9 is used.
            int[] nPLCInformationUploaded = (int[]) objPLCInformation;
           
            // Cleared on every call, so a Sigma detection from an earlier call never carries over
            // to a different PLC.
            m_bSigma40kWILOSPecialEdition = false;
            // Codes 0x43 and 0x44 allow flash read/write, and every other code except 0xE1 clears
            // the flag. For 0xE1 the flag is set only when index 9 holds the 32K or 40K size;
            // otherwise this switch leaves it at its previous value.
            switch (nPLCInformationUploaded[0])
            {
                case 0x43:
                case 0x44:
                    m_bLoaderSupportsFlashRWForThisPLC = true;
                    break;

                // The value at index 9 decides whether code 0xE1 is treated as the 40k Sigma. In
                // that case the DAT lookup below uses the FP0 family entry 0x44, while the code
                // stays 0xE1.
                case 0xE1:  //K00 lets see if its the Sigma, since 0xE1 is not FP0 PLC
                    if ((nPLCInformationUploaded[9] == iPROGRAM_SIZE_32K) ||
                        (nPLCInformationUploaded[9] == iPROGRAM_SIZE_40K))
                    {
                        //K00 report that its an 40k Sigma
                        m_bSigma40kWILOSPecialEdition = true;
                        m_bLoaderSupportsFlashRWForThisPLC = true;
                    }
                    break;
                default:
                    m_bLoaderSupportsFlashRWForThisPLC = false;
                    break;
            }

            // More than one program memory is reported when index 8 is 2 or higher; 0, 1 or a
            // negative value clears the flag.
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
                // Only bit 0 of the low byte of index 3 is tested: 0x41 gives Run and 0x40 gives
                // Prog. The run-mode flag is written inside the delegate, so it changes on the
                // thread that runs the delegate.
                byte bTstat = (byte) nPLCInformationUploaded[3];
                if ((bTstat & 0x01) == 1)
                {
                    m_FPGT_Loader.labelPLC_Status.Text = "Run";
                    m_bPLCIsInRunMode = true;
                }
                else
                {
                    m_FPGT_Loader.labelPLC_Status.Text = "Prog";
                    m_bPLCIsInRunMode = false;
                }

                //check for lower or higher version
                m_FPGT_Loader.labelPLC_FirmwareVersion.Text = string.Format("{0:X}", nPLCInformationUploaded[1]);
                // The firmware is shown from its hex digits. Above 0xFF a dot goes after the first
                // digit, so 0x120 shows as 1.20; otherwise "0." is put in front, so 0x25 shows as
                // 0.25 and 0x5 as 0.5.
                if (nPLCInformationUploaded[1] > 0xFF)
                {
                    m_FPGT_Loader.labelPLC_FirmwareVersion.Text = m_FPGT_Loader.labelPLC_FirmwareVersion.Text.Insert(1, ".");
                }
                else
                {
                    m_FPGT_Loader.labelPLC_FirmwareVersion.Text = m_FPGT_Loader.labelPLC_FirmwareVersion.Text.Insert(0, "0.");
                }
            };

            // Control.Invoke runs the delegate on the thread that owns the form and waits for it
            // to finish, so the run-mode flag is already set when the method continues.
            m_FPGT_Loader.Invoke(UpdatePLCStatusInformation);

            // Update the PLC clock in mewnet manager
            ReadPLCTime();

            //udpate PLC Name only if status control needs to be updated.
            if (!bUpdateStatusControl)
            {
                // Callers that pass false get the raw array. The DAT file is not read, m_Data
                // keeps its earlier name, code and limits, and the 40K size substitution for the
                // Sigma is not applied to index 9.
                return nPLCInformationUploaded;
            }

            // Update the PLC name - series, PLC memory size and the PLC registers size too
            string strPLCDATFile = "";
            // Declared outside the try so the finally block can close it. GetPLCNameFromDATFile
            // assigns it through ref as soon as the file opens, so the stream is closed even when
            // that method throws or finds no section.
            StreamReader PLCDataFile = null;

            try
            {
                // When the Sigma case was detected, the section is looked up by the FPSIGMA_32K
                // enum value instead of the code read from the PLC. Either value is compared with
                // the file's CODE entries as a decimal string.
                strPLCDATFile = GetPLCNameFromDATFile(ref PLCDataFile, m_bSigma40kWILOSPecialEdition ? enumPlcSeriesCode.FPSIGMA_32K
                                                                                                      : (enumPlcSeriesCode)nPLCInformationUploaded[0]);
                // A null or empty name means no section matched, and the stream has then been read
                // to the end of the file.
                if (strPLCDATFile != null && strPLCDATFile.Length > 0)
                {
                    //reset the variables for PLC_Registers
                    m_Data.m_nLastregisterDT = 0;
                    m_Data.m_nLastregisterSV = 0;
                    m_Data.m_nLastregisterEV = 0;
                    m_Data.m_nLastregisterFL = 0;
                    m_Data.m_nLastregisterWL = 0;
                    m_Data.m_nLastregisterLD = 0;
                    m_Data.m_nLastregisterWR = 0;
                    m_Data.m_nLastregisterCEV = 0;
                    m_Data.m_nLastregisterCSV = 0;
                    
                    // Reading the code and its associated registers
                    string strPLCDA_Key = null;
                    // Reads the section line by line, starting after its CODE line, where
                    // GetPLCNameFromDATFile left the stream. Each area keeps the first non-zero
                    // value found, because the reset above left all nine at zero. A line without
                    // the key yields null, which Convert.ToInt16 turns into 0, so a later line can
                    // still fill that area. A value outside the Int16 range, or one that is not a
                    // decimal number, throws and ends in the catch below.
                    while (true)
                    {
                        strPLCDA_Key = PLCDataFile.ReadLine();
                        if (m_Data.m_nLastregisterDT == 0)
                        {
                            m_Data.m_nLastregisterDT =
                                Convert.ToInt16(GetKeyValue_from_NAiS_MewPLCDAT(strPLCDA_Key, "DT"));
                        }

                        // DT for MicroControllers is one less than that of what is stored in the PC software
                        if ((m_Data.m_nLastregisterDT > 0x7ffc) &&
                            ((nPLCInformationUploaded[0] == 0x71) ||
                            (nPLCInformationUploaded[0] == 0x77) ||
                            (nPLCInformationUploaded[0] == 0x47) ||
                            (nPLCInformationUploaded[0] == 0x48) ||
                            (nPLCInformationUploaded[0] == 0x49)) ||
                            (m_Data.m_nLastregisterDT > 0x301a) &&
                            (nPLCInformationUploaded[0] == 0x46))
                        {
                            // && binds tighter than ||, so the test reads as (above 0x7FFC and
                            // code 0x71, 0x77, 0x47, 0x48 or 0x49) or (above 0x301A and code
                            // 0x46). The test runs on every line of the section, so a value above
                            // its threshold drops by one per remaining line until it reaches the
                            // threshold. For example, 32765 with code 0x71 becomes 32764 and then
                            // stays there.
                            m_Data.m_nLastregisterDT--;
                        }

                        if (m_Data.m_nLastregisterSV == 0)
                        {
                            m_Data.m_nLastregisterSV =
                                Convert.ToInt16(GetKeyValue_from_NAiS_MewPLCDAT(strPLCDA_Key, "SV"));
                        }

                        if (m_Data.m_nLastregisterEV == 0)
                        {
                            m_Data.m_nLastregisterEV =
                                Convert.ToInt16(GetKeyValue_from_NAiS_MewPLCDAT(strPLCDA_Key, "EV"));
                        }

                        if (m_Data.m_nLastregisterFL == 0)
                        {
                            // For code 0x50 the FL limit is read from the PLC word DT90021 instead
                            // of the file. A failed read leaves FL at zero, so the read is
                            // repeated on the next line; if it never succeeds, FL ends as -1.
                            if (nPLCInformationUploaded[0] == 0x50)     //K002
                            {//we need to get the FL register through mewnet
                                strTry = "";
                                object readFLresult = m_FPGT_Loader.m_ocxFP_Connect.AreaRead(0, "DT90021", 1, ref strTry);
                                if (readFLresult != null)
                                {
                                    // AreaRead returns the words boxed as an object; only the
                                    // single word requested is used.
                                    short[] fl_reg = (short[])readFLresult;
                                    m_Data.m_nLastregisterFL = fl_reg[0];
                                }
                            }
                            else
                            {
                                m_Data.m_nLastregisterFL =
                                Convert.ToInt16(GetKeyValue_from_NAiS_MewPLCDAT(strPLCDA_Key, "FL"));
                            }
                        }

                        if (m_Data.m_nLastregisterWL == 0)
                        {
                            m_Data.m_nLastregisterWL =
                                Convert.ToInt16(GetKeyValue_from_NAiS_MewPLCDAT(strPLCDA_Key, "WL"));
                        }

                        if (m_Data.m_nLastregisterLD == 0)
                        {
                            m_Data.m_nLastregisterLD =
                                Convert.ToInt16(GetKeyValue_from_NAiS_MewPLCDAT(strPLCDA_Key, "LD"));
                        }

                        if (m_Data.m_nLastregisterWR == 0)
                        {
                            m_Data.m_nLastregisterWR =
                                Convert.ToInt16(GetKeyValue_from_NAiS_MewPLCDAT(strPLCDA_Key, "WR"));
                        }

                        if (m_Data.m_nLastregisterCEV == 0)
                        {
                            m_Data.m_nLastregisterCEV =
                                Convert.ToInt16(GetKeyValue_from_NAiS_MewPLCDAT(strPLCDA_Key, "CEV"));
                        }

                        if (m_Data.m_nLastregisterCSV == 0)
                        {
                            m_Data.m_nLastregisterCSV =
                                Convert.ToInt16(GetKeyValue_from_NAiS_MewPLCDAT(strPLCDA_Key, "CSV"));
                        }

                        // The loop ends at the end of the file or at the next line that carries a
                        // CODE key, which is the next section's CODE line. That line's other keys
                        // have already been checked above. The end test comes after the parsing,
                        // so the last line of the file is still parsed.
                        if ((PLCDataFile.EndOfStream ||
                            (GetKeyValue_from_NAiS_MewPLCDAT(strPLCDA_Key, "CODE") != null)))
                        {
                            break;
                        }
                    }

                    // An area the section does not give is absent: the data class marks it -1.
                    if (m_Data.m_nLastregisterDT == 0) m_Data.m_nLastregisterDT = -1;
                    if (m_Data.m_nLastregisterSV == 0) m_Data.m_nLastregisterSV = -1;
                    if (m_Data.m_nLastregisterEV == 0) m_Data.m_nLastregisterEV = -1;
                    if (m_Data.m_nLastregisterFL == 0) m_Data.m_nLastregisterFL = -1;
                    if (m_Data.m_nLastregisterWL == 0) m_Data.m_nLastregisterWL = -1;
                    if (m_Data.m_nLastregisterLD == 0) m_Data.m_nLastregisterLD = -1;
                    if (m_Data.m_nLastregisterWR == 0) m_Data.m_nLastregisterWR = -1;
                    if (m_Data.m_nLastregisterCEV == 0) m_Data.m_nLastregisterCEV = -1;
                    if (m_Data.m_nLastregisterCSV == 0) m_Data.m_nLastregisterCSV = -1;
                }
                else
                {
                    // A code the DAT file does not know is not supported.
                    MessageBox.Show(Properties.Resources.IDS_PLC_NOT_SUPPORTED_BY_THIS_FPGT_LOADER,
                        Properties.Resources.IDS_CAPTION_TRANSFER);
                    // Null tells the caller that the PLC cannot be handled; the Sigma override and
                    // the status updates below are then skipped.
                    nPLCInformationUploaded = null;
                }
            }
                
            catch (Exception ex)
            {
                // Any exception from the registry, the file or a number conversion is shown by its
                // message and turns the result into null. Limits parsed before the failure stay in
                // m_Data.
                MessageBox.Show(ex.Message, Properties.Resources.IDS_CAPTION_TRANSFER);
                nPLCInformationUploaded = null;
            }
            finally
            {
                // Closes the stream whether the lookup matched, found nothing or threw.
                if (PLCDataFile != null)
                {
                    PLCDataFile.Close();
                }
            }

            // For the Sigma the file values are replaced: DT is fixed at 0x3FFC (16380), index 9
            // is set to the 40K size even when the PLC reported 32K, and the name becomes FPSIGMA.
            // This runs only on the full path, because the false path has already returned.
            if (m_bSigma40kWILOSPecialEdition && nPLCInformationUploaded != null)
            {
                //special case for 40k Sigma to be programmable as DT 16380
                m_Data.m_nLastregisterDT = 0x3ffc;
                nPLCInformationUploaded[9] = iPROGRAM_SIZE_40K;  //K007 Match exactly for downloading
                strPLCDATFile = "FPSIGMA";
            }

            // Update the status area
            if (nPLCInformationUploaded != null)
            {
                // The label and m_Data.m_strPLCName get the section name, a space, index 9 in
                // decimal and "k", so a section named N with size 32 shows as "N 32k". The code
                // and firmware are stored in m_Data only when the lookup succeeded.
                MethodInvoker UpdateStatusInformation = delegate
                {
                    m_Data.m_strPLCName = m_FPGT_Loader.labelPLC_Type.Text =
                        strPLCDATFile + " " + Convert.ToString(nPLCInformationUploaded[9]) + "k";
                };

                m_FPGT_Loader.Invoke(UpdateStatusInformation);
                // Update PLC code and the FirmwareVersion
                m_Data.m_nPLCCode = nPLCInformationUploaded[0];
                m_Data.m_nFirmwareVersion = nPLCInformationUploaded[1];
            }
            return nPLCInformationUploaded;
        }

        /// <summary>
        /// This function finds the right .DAT file, finds the right PLC code and sends out PLC name and opens streamPLCDAT positioned at the PLC registers
        /// </summary>
        /// <param name="streamPLCDAT"></param>
        /// <param name="ePlcSeriesCode"></param>
        /// <returns>null when the DAT file has no section with this code</returns>
        public static string GetPLCNameFromDATFile(ref StreamReader streamPLCDAT, enumPlcSeriesCode ePlcSeriesCode)
        {
            // The stream is output. On success it stays open at the matched section and the
            // caller must close it.
            streamPLCDAT = null;
            string strPLCDA_Key = null;

            // First set the installation path from registry
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine;
            // The DAT file sits in the install folder stored under this HKLM key. If the key is
            // absent, OpenSubKey returns null and the GetValue call throws NullReferenceException,
            // which reaches the caller while the stream is still null.
            Microsoft.Win32.RegistryKey subkey6432 = key.OpenSubKey("SOFTWARE\\NAIS\\MewnetManager");
            string strPLCDAT_Path = (string)subkey6432.GetValue("InstallLocation");
            strPLCDAT_Path += "\\NAiS_MewPLC.DAT";

            // Search the DAT file for the PLC code and pick up the PLC name
            streamPLCDAT = File.OpenText(strPLCDAT_Path);
            // Any line containing "[" is taken as a section header, and the line right after it is
            // read as that section's CODE line. For code 0x44 the CODE value in the file must read
            // 68, because the enum is turned into its decimal string before the comparison.
            while (true)
            {
                strPLCDA_Key = streamPLCDAT.ReadLine();
                int nLetter = strPLCDA_Key.IndexOf("[", 0);
                if (nLetter >= 0)
                {
                    string strPLCCode_Key = streamPLCDAT.ReadLine();
                    string strPLCCode = GetKeyValue_from_NAiS_MewPLCDAT(strPLCCode_Key, "CODE");
                    if (strPLCCode == Convert.ToString((int)ePlcSeriesCode))
                    {
                        // A header "[NAME]" becomes "NAME" and is returned. The stream now points
                        // at the line after CODE, which is where GetPLCInformation starts reading
                        // register limits.
                        strPLCDA_Key = strPLCDA_Key.TrimStart(new char[] { '[' });
                        strPLCDA_Key = strPLCDA_Key.TrimEnd(new char[] { ']' });
                        break;
                    }
                }

                // When the end of the file is reached without a match, no name is returned.
                if (streamPLCDAT.EndOfStream)
                {
                    // The stream stays open at the end of the file here too, so the caller must
                    // close it in both cases.
                    strPLCDA_Key = null;
                    break;
                }
            }

            return strPLCDA_Key;
        }

        /// <summary>
        /// Returns the value of a key from PLCDatafile line passed
        /// </summary>
        /// <param name="strPLCDA_Key"></param>
        /// <param name="strKey"></param>
        /// <returns></returns>
        private static string GetKeyValue_from_NAiS_MewPLCDAT(string strPLCDA_Key, string strKey)
        {
            // Returns the text after "KEY=" up to the next space, tab or "/", or null when the key
            // is absent or no value can be taken. IndexOf also finds the key inside a longer word,
            // but the removal below cuts as many characters as the key is long from the start of
            // the line. So for "CSV=10" asked for "SV", the rest is "V=10", "=" is not first, and
            // the result is null. A null line throws NullReferenceException here.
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

                // Drops the "=" and starts scanning the value. For "DT=32765" the text is "=32765"
                // at this point, and "32765" remains after the removal.
                strPLCDA_Key = strPLCDA_Key.Remove(0, 1 + nTotalKeysOnLine);    // Remove the '=' and subsequent spaces

                // Remove leading spaces and tabs and cut the value at the next separator
                bool bIsSpaceOrTab = true;
                int i;
                // Leading spaces and tabs are skipped, and the first other character cuts them
                // off. After that, a space, tab or "/" ends the value. For "  100 // max" the text
                // becomes "100 // max" and the scan stops at index 3.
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
                    // When the first value character is found, the blanks before it are removed
                    // and i is reset to 0. The loop's increment then moves on to index 1, which is
                    // fine because index 0 is already known to be a value character.
                    if (bIsSpaceOrTab)
                    {
                        strPLCDA_Key = strPLCDA_Key.Remove(0, i);
                        bIsSpaceOrTab = false;
                        i = 0;
                    }
                }

                // i stops short of the end only at a separator, and the text is then cut there, so
                // "100 // max" gives "100". Otherwise the whole remaining text is the value. A
                // remainder made only of spaces or tabs comes back as those blanks.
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
        public void UpdatePLCRegisterControls(bool bEnable)
        {
            // Shows the nine limits from m_Data, fills default write ranges, and enables each
            // group only when its data exists and bEnable is true. After GetPLCInformation, an
            // area the DAT section did not give shows as -1.
            MethodInvoker UpdatePLCRegisterControls = delegate
            {
                m_FPGT_Loader.labelPLC_DT_Size.Text = Convert.ToString(m_Data.m_nLastregisterDT);
                m_FPGT_Loader.labelPLC_SV_Size.Text = Convert.ToString(m_Data.m_nLastregisterSV);
                m_FPGT_Loader.labelPLC_EV_Size.Text = Convert.ToString(m_Data.m_nLastregisterEV);
                m_FPGT_Loader.labelPLC_FL_Size.Text = Convert.ToString(m_Data.m_nLastregisterFL);
                m_FPGT_Loader.labelPLC_WL_Size.Text = Convert.ToString(m_Data.m_nLastregisterWL);
                m_FPGT_Loader.labelPLC_LD_Size.Text = Convert.ToString(m_Data.m_nLastregisterLD);
                m_FPGT_Loader.labelPLC_WR_Size.Text = Convert.ToString(m_Data.m_nLastregisterWR);
                m_FPGT_Loader.labelPLC_CEV_Size.Text = Convert.ToString(m_Data.m_nLastregisterCEV);
                m_FPGT_Loader.labelPLC_CSV_Size.Text = Convert.ToString(m_Data.m_nLastregisterCSV);

                if (bEnable)
                {
                    // Defaults go only into an empty first-address box, so a range the user has
                    // already typed is kept. The last address is then copied from the size label,
                    // which may read -1 for an absent area.
                    if (m_FPGT_Loader.textPLC_WriteFirstAddress_DT.Text.Length == 0)
                    {
                        m_FPGT_Loader.textPLC_WriteFirstAddress_DT.Text = "0";
                        m_FPGT_Loader.textPLC_WriteLastAddress_DT.Text = m_FPGT_Loader.labelPLC_DT_Size.Text;
                    }

                    if (m_FPGT_Loader.textPLC_WriteFirstAddress_SV.Text.Length == 0)
                    {
                        m_FPGT_Loader.textPLC_WriteFirstAddress_SV.Text = "0";
                        m_FPGT_Loader.textPLC_WriteLastAddress_SV.Text = m_FPGT_Loader.labelPLC_SV_Size.Text;
                    }

                    if (m_FPGT_Loader.textPLC_WriteFirstAddress_EV.Text.Length == 0)
                    {
                        m_FPGT_Loader.textPLC_WriteFirstAddress_EV.Text = "0";
                        m_FPGT_Loader.textPLC_WriteLastAddress_EV.Text = m_FPGT_Loader.labelPLC_EV_Size.Text;
                    }

                    if (m_FPGT_Loader.textPLC_WriteFirstAddress_FL.Text.Length == 0)
                    {
                        m_FPGT_Loader.textPLC_WriteFirstAddress_FL.Text = "0";
                        m_FPGT_Loader.textPLC_WriteLastAddress_FL.Text = m_FPGT_Loader.labelPLC_FL_Size.Text;
                    }

                    if (m_FPGT_Loader.textPLC_WriteFirstAddress_WL.Text.Length == 0)
                    {
                        m_FPGT_Loader.textPLC_WriteFirstAddress_WL.Text = "0";
                        m_FPGT_Loader.textPLC_WriteLastAddress_WL.Text = m_FPGT_Loader.labelPLC_WL_Size.Text;
                    }

                    if (m_FPGT_Loader.textPLC_WriteFirstAddress_LD.Text.Length == 0)
                    {
                        m_FPGT_Loader.textPLC_WriteFirstAddress_LD.Text = "0";
                        m_FPGT_Loader.textPLC_WriteLastAddress_LD.Text = m_FPGT_Loader.labelPLC_LD_Size.Text;
                    }

                    if (m_FPGT_Loader.textPLC_WriteFirstAddress_WR.Text.Length == 0)
                    {
                        m_FPGT_Loader.textPLC_WriteFirstAddress_WR.Text = "0";
                        m_FPGT_Loader.textPLC_WriteLastAddress_WR.Text = m_FPGT_Loader.labelPLC_WR_Size.Text;
                    }

                    if (m_FPGT_Loader.textPLC_WriteFirstAddress_CEV.Text.Length == 0)
                    {
                        m_FPGT_Loader.textPLC_WriteFirstAddress_CEV.Text = "0";
                        m_FPGT_Loader.textPLC_WriteLastAddress_CEV.Text = m_FPGT_Loader.labelPLC_CEV_Size.Text;
                    }

                    if (m_FPGT_Loader.textPLC_WriteFirstAddress_CSV.Text.Length == 0)
                    {
                        m_FPGT_Loader.textPLC_WriteFirstAddress_CSV.Text = "0";
                        m_FPGT_Loader.textPLC_WriteLastAddress_CSV.Text = m_FPGT_Loader.labelPLC_CSV_Size.Text;
                    }
                }

                // The system register options need program or system register text to be loaded.
                // Without it they are disabled even when bEnable is true.
                if ((m_Data.m_strPLCCodeAndSystemRegister_1.Length > 0) ||
                    (m_Data.m_strPLCCodeAndSystemRegister_2.Length > 0))
                {
                    m_FPGT_Loader.checkPLC_ProgramSystemregisterDownload.Enabled = bEnable;
                    m_FPGT_Loader.checkPLC_DoNotOverwriteRetainRegister.Enabled = bEnable;  // must also be enabled
                }
                else
                {
                    m_FPGT_Loader.checkPLC_ProgramSystemregisterDownload.Enabled = false;
                    m_FPGT_Loader.checkPLC_DoNotOverwriteRetainRegister.Enabled = false;
                }

                // Set when any of the nine register arrays holds data. Each area's controls are
                // enabled on their own, according to whether that area's array is non-null.
                bool bSomethingInRegister = false;
                if (m_Data.m_ashortDataDT != null)
                {
                    m_FPGT_Loader.checkPLC_RegisterDT.Enabled = bEnable;
                    m_FPGT_Loader.textPLC_WriteFirstAddress_DT.Enabled = bEnable;
                    m_FPGT_Loader.textPLC_WriteLastAddress_DT.Enabled = bEnable;
                    bSomethingInRegister = true;
                }
                else
                {
                    m_FPGT_Loader.checkPLC_RegisterDT.Enabled = false;
                    m_FPGT_Loader.textPLC_WriteFirstAddress_DT.Enabled = false;
                    m_FPGT_Loader.textPLC_WriteLastAddress_DT.Enabled = false;
                }

                if (m_Data.m_ashortDataSV != null)
                {
                    m_FPGT_Loader.checkPLC_RegisterSV.Enabled = bEnable;
                    m_FPGT_Loader.textPLC_WriteFirstAddress_SV.Enabled = bEnable;
                    m_FPGT_Loader.textPLC_WriteLastAddress_SV.Enabled = bEnable;
                    bSomethingInRegister = true;
                }
                else
                {
                    m_FPGT_Loader.checkPLC_RegisterSV.Enabled = false;
                    m_FPGT_Loader.textPLC_WriteFirstAddress_SV.Enabled = false;
                    m_FPGT_Loader.textPLC_WriteLastAddress_SV.Enabled = false;
                }

                if (m_Data.m_ashortDataEV != null)
                {
                    m_FPGT_Loader.checkPLC_RegisterEV.Enabled = bEnable;
                    m_FPGT_Loader.textPLC_WriteFirstAddress_EV.Enabled = bEnable;
                    m_FPGT_Loader.textPLC_WriteLastAddress_EV.Enabled = bEnable;
                    bSomethingInRegister = true;
                }
                else
                {
                    m_FPGT_Loader.checkPLC_RegisterEV.Enabled = false;
                    m_FPGT_Loader.textPLC_WriteFirstAddress_EV.Enabled = false;
                    m_FPGT_Loader.textPLC_WriteLastAddress_EV.Enabled = false;
                }

                if (m_Data.m_ashortDataFL != null)
                {
                    m_FPGT_Loader.checkPLC_RegisterFL.Enabled = bEnable;
                    m_FPGT_Loader.textPLC_WriteFirstAddress_FL.Enabled = bEnable;
                    m_FPGT_Loader.textPLC_WriteLastAddress_FL.Enabled = bEnable;
                    bSomethingInRegister = true;
                }
                else
                {
                    m_FPGT_Loader.checkPLC_RegisterFL.Enabled = false;
                    m_FPGT_Loader.textPLC_WriteFirstAddress_FL.Enabled = false;
                    m_FPGT_Loader.textPLC_WriteLastAddress_FL.Enabled = false;
                }

                if (m_Data.m_ashortDataWL != null)
                {
                    m_FPGT_Loader.checkPLC_RegisterWL.Enabled = bEnable;
                    m_FPGT_Loader.textPLC_WriteFirstAddress_WL.Enabled = bEnable;
                    m_FPGT_Loader.textPLC_WriteLastAddress_WL.Enabled = bEnable;
                    bSomethingInRegister = true;
                }
                else
                {
                    m_FPGT_Loader.checkPLC_RegisterWL.Enabled = false;
                    m_FPGT_Loader.textPLC_WriteFirstAddress_WL.Enabled = false;
                    m_FPGT_Loader.textPLC_WriteLastAddress_WL.Enabled = false;
                }

                if (m_Data.m_ashortDataLD != null)
                {
                    m_FPGT_Loader.checkPLC_RegisterLD.Enabled = bEnable;
                    m_FPGT_Loader.textPLC_WriteFirstAddress_LD.Enabled = bEnable;
                    m_FPGT_Loader.textPLC_WriteLastAddress_LD.Enabled = bEnable;
                    bSomethingInRegister = true;
                }
                else
                {
                    m_FPGT_Loader.checkPLC_RegisterLD.Enabled = false;
                    m_FPGT_Loader.textPLC_WriteFirstAddress_LD.Enabled = false;
                    m_FPGT_Loader.textPLC_WriteLastAddress_LD.Enabled = false;
                }

                if (m_Data.m_ashortDataWR != null)
                {
                    m_FPGT_Loader.checkPLC_RegisterWR.Enabled = bEnable;
                    m_FPGT_Loader.textPLC_WriteFirstAddress_WR.Enabled = bEnable;
                    m_FPGT_Loader.textPLC_WriteLastAddress_WR.Enabled = bEnable;
                    bSomethingInRegister = true;
                }
                else
                {
                    m_FPGT_Loader.checkPLC_RegisterWR.Enabled = false;
                    m_FPGT_Loader.textPLC_WriteFirstAddress_WR.Enabled = false;
                    m_FPGT_Loader.textPLC_WriteLastAddress_WR.Enabled = false;
                }

                if (m_Data.m_ashortDataCEV != null)
                {
                    m_FPGT_Loader.checkPLC_RegisterCEV.Enabled = bEnable;
                    m_FPGT_Loader.textPLC_WriteFirstAddress_CEV.Enabled = bEnable;
                    m_FPGT_Loader.textPLC_WriteLastAddress_CEV.Enabled = bEnable;
                    bSomethingInRegister = true;
                }
                else
                {
                    m_FPGT_Loader.checkPLC_RegisterCEV.Enabled = false;
                    m_FPGT_Loader.textPLC_WriteFirstAddress_CEV.Enabled = false;
                    m_FPGT_Loader.textPLC_WriteLastAddress_CEV.Enabled = false;
                }

                if (m_Data.m_ashortDataCSV != null)
                {
                    m_FPGT_Loader.checkPLC_RegisterCSV.Enabled = bEnable;
                    m_FPGT_Loader.textPLC_WriteFirstAddress_CSV.Enabled = bEnable;
                    m_FPGT_Loader.textPLC_WriteLastAddress_CSV.Enabled = bEnable;
                    bSomethingInRegister = true;
                }
                else
                {
                    m_FPGT_Loader.checkPLC_RegisterCSV.Enabled = false;
                    m_FPGT_Loader.textPLC_WriteFirstAddress_CSV.Enabled = false;
                    m_FPGT_Loader.textPLC_WriteLastAddress_CSV.Enabled = false;
                }

                // With anything to download, the download button is offered only when the data did
                // not come from an opened project; for an opened project Save As is offered
                // instead. With nothing to download, the flash box follows the flag
                // GetPLCInformation set for this PLC code.
                if ((m_Data.m_strPLCCodeAndSystemRegister_1.Length > 0)
                    || (m_Data.m_strPLCCodeAndSystemRegister_2.Length > 0)
                    || (bSomethingInRegister))
                {
                    if (!m_Data.IsThisAnOpenedProject)
                    {
                        m_FPGT_Loader.DownloadFromGTorPLC.Enabled = bEnable;
                        // Dirty uploaded data enables the save icon even when bEnable is false.
                        if (m_Data.IsDataDirty)
                        {
                            m_FPGT_Loader.labelPLC_FileName.Text = Properties.Resources.IDS_UPLOADED_DATA_NOT_SAVED;
                            m_FPGT_Loader.ikonSaveProject.Enabled = true;
                        }
                    }
                    else // This else says a project is already opened on Mewnet Loader
                    {
                        m_FPGT_Loader.saveAsToolStripMenuItem.Enabled = bEnable;
                    }

                    // FLASH Operation can independently happen in FP family of PLCs
                    if (m_Data.m_ashortFlashData != null)
                    {
                        m_FPGT_Loader.checkPLC_Flash.Enabled = bEnable;
                    }
                    else
                    {
                        m_FPGT_Loader.checkPLC_Flash.Enabled = false;
                    }

                    // This runs after the system register branch above. Register data therefore
                    // enables the retain option even when that branch disabled it or bEnable is
                    // false.
                    if (bSomethingInRegister)   // Register data is present, so retain registers may be overwritten
                    {
                        m_FPGT_Loader.checkPLC_DoNotOverwriteRetainRegister.Enabled = true;
                    }
                }
                else if ((m_bLoaderSupportsFlashRWForThisPLC))
                {
                    m_FPGT_Loader.checkPLC_Flash.Enabled = bEnable;
                }
                else
                {
                    m_FPGT_Loader.checkPLC_Flash.Enabled = false;
                }
            };

            m_FPGT_Loader.Invoke(UpdatePLCRegisterControls);
        }

        /// <summary>
        /// Returns true or false depending on Mewnet access to determine PLCs uploadprotected and passwords are enables & valid
        /// </summary>
        /// <param name="bTestUploadProtected"></param>
        /// <returns></returns>
        private bool IsPLCAccessible(bool bTestUploadProtected)
        {
            // Returns false after a message when the protection read fails, when upload protection
            // is set and bTestUploadProtected is true, or when index 3 of the protection array is
            // zero. When index 2 is 255, the password from the form is tried through
            // PLCPasswordOperation(2), and access depends on that result. Upload protection alone
            // does not block a caller that passes false.
            string strErrorMsg = "";
            Object objPLCProtected = m_FPGT_Loader.m_ocxFP_Connect.IsPLCProtected(0, ref strErrorMsg);

            if (objPLCProtected != null)
            {
                short[] arnPLCProtected = (short[])objPLCProtected;
                if (arnPLCProtected[0] == 1)
                {
                    if (bTestUploadProtected)
                    {
                        MessageBox.Show(Properties.Resources.IDS_PLC_IS_UPLOAD_PROTECTED,
                            Properties.Resources.IDS_PLC_PASSWORD);
                        return false;
                    }
                }

                if (arnPLCProtected[3] == 0)
                {
                    MessageBox.Show(Properties.Resources.IDS_PLC_PASSWORD_LASTTRY,
                    Properties.Resources.IDS_PLC_PASSWORD);
                    return false;
                }

                // && short-circuits, so the password is sent only when index 2 is 255.
                if ((arnPLCProtected[2] == 255) &&
                    (!PLCPasswordOperation(2)))
                {
                    return false;
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.IDS_ERROR_READ_PROTECTED_STATUS,
                    Properties.Resources.IDS_CAPTION_TRANSFER);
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
            // The password comes straight from the form's text box, and the protection state is
            // read again here. This method therefore does not depend on an earlier IsPLCAccessible
            // call.
            string strErrorMessage = "";
            string strPLCPassword = m_FPGT_Loader.txtPLC_Password.Text;
            object objPLCProtected = m_FPGT_Loader.m_ocxFP_Connect.IsPLCProtected(0, ref strErrorMessage);

            if (objPLCProtected == null)
            {
                return false;
            }

            // The PLC counts as running when index 4 is 1 or index 1 is 4. Otherwise 8 is added to
            // the operation, so 2 becomes 10 and 3 becomes 11, and the connection call receives
            // the value with this offset.
            bool bIsPLCRunning = (((short[])objPLCProtected)[4] == 1) ||
                        (((short[])objPLCProtected)[1] == 4);
            
            if (!bIsPLCRunning)
            {
                nTypeOfOperation += 8;
            }

            // Index 3 at zero stops the method before any password is sent. This message box has
            // no caption, unlike the one in IsPLCAccessible.
            if (((short[])objPLCProtected)[3] == 0)
            {
                MessageBox.Show(Properties.Resources.IDS_PLC_PASSWORD_LASTTRY);
                return false;
            }

            bool bReturn = false;

            // Only 2, 3, 10 and 11 after the offset are accepted; any other value returns false
            // without a call to the PLC. A caller passing 10 for a stopped PLC therefore reaches
            // 18 and gets false.
            switch (nTypeOfOperation)
            {
                case 2:
                case 10:
                    bReturn = true;

                    // With index 2 other than 255, no password is sent and the result is true. A
                    // non-zero return from the connection call means the password was refused.
                    if (((short[])objPLCProtected)[2] == 255)
                    {
                        if (m_FPGT_Loader.m_ocxFP_Connect.PLCPasswordOperation(
                                    0,
                                    nTypeOfOperation,
                                    strPLCPassword,
                                    ref strErrorMessage) != 0)
                        {
                            MessageBox.Show(Properties.Resources.IDS_PASSWORD_PROTECTED,
                            Properties.Resources.IDS_PLC_PASSWORD);
                            bReturn = false;
                        }
                    }

                    break;
                case 3:
                case 11:
                    bReturn = true;
                    // The password call runs only when index 1 is positive and index 2 is zero,
                    // because && stops at the first false test. In every other state the result is
                    // true and no call is made.
                    if ((((short[])objPLCProtected)[1] > 0)
                        && (((short[])objPLCProtected)[2] == 0) &&
                        (m_FPGT_Loader.m_ocxFP_Connect.PLCPasswordOperation(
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
            // Reads three words starting at DT90054. A failed read returns null, and the clock
            // label then keeps its old text with no message shown.
            Object objClock_Values = m_FPGT_Loader.m_ocxFP_Connect.ReadWORD(0, "DT90054", 3, ref strErrorMessage);

            if (objClock_Values != null)
            {
                short[] arnClock_Values = (short[])objClock_Values;

                // Each byte of the three clock words holds two BCD digits, decoded below. The
                // DateTime constructor throws if any field is out of range.
                int nSecond = arnClock_Values[0];

                // Word 0 holds seconds in its low byte and minutes in its high byte, word 1 holds
                // hour and day, and word 2 holds month and year. Masking before the shift drops
                // the sign extension of a negative short: word 2 of 0x9912 is negative, yet &
                // 0xFF00 and >> 8 still give 0x99, with month 0x12 in the low byte.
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

                // Convert.ToInt32 parses the returned text as a decimal number and throws if it is
                // not one.
                nSecond = Convert.ToInt32(ConvertDBCToString(nSecond));
                nMinutes = Convert.ToInt32(ConvertDBCToString(nMinutes));
                nHour = Convert.ToInt32(ConvertDBCToString(nHour));
                nDay = Convert.ToInt32(ConvertDBCToString(nDay));
                nMonth = Convert.ToInt32(ConvertDBCToString(nMonth));
                nYear = Convert.ToInt32(ConvertDBCToString(nYear));

                MethodInvoker UpdateTime = delegate
                {
                    // A year field of 0 to 99 maps to 2000 to 2099. The DateTime is built inside
                    // the delegate, so an out-of-range field throws there, and Control.Invoke
                    // passes that exception back to this method's caller.
                    m_FPGT_Loader.labelPLC_Time.Text = new System.DateTime(
                        (nYear + 2000),
                        (nMonth),
                        (nDay),
                        (nHour),
                        (nMinutes),
                        (nSecond)
                        ).ToString();
                };

                m_FPGT_Loader.Invoke(UpdateTime);
            }
        }

        /// <summary>
        /// Updates status information, port connection threads and if required the Download-upload buttons on Mewnet Loader for PLC access
        /// </summary>
        public void Execute_ReadRTC()
        {
            // Controls are disabled before the port is opened, and each exit goes through
            // TerminateTransfer_and_ResetControls with its result. A failed port open skips the
            // clock read.
            m_FPGT_Loader.SetControlEnableStateWhileTransferingData(false);

            m_FPGT_Loader.toolStripStatusPath.Text = Properties.Resources.IDS_STATUS_OPEN_PORT;
            if (!m_FPGT_Loader.TryPortOpen(0))
            {
                m_FPGT_Loader.TerminateTransfer_and_ResetControls(enumTransferResult.ERROR_FROM_PXMEWNETMANAGER);
                return;
            }
            ReadPLCTime();
            m_FPGT_Loader.TerminateTransfer_and_ResetControls(enumTransferResult.NOERROR);
        }

        /// <summary>
        /// Writes the PC's current local time into the PLC clock, then reads the clock back so the
        /// label shows what the PLC now holds.
        /// </summary>
        public void Execute_WriteRTC()
        {
            // The time is taken before the port is opened, so the written value lags by however
            // long the open takes.
            DateTime dateTimeNow = DateTime.Now;
            short[] arnClock_Values = new short[3];
            // The words follow the layout that ReadPLCTime decodes: minute and second in word 0,
            // day and hour in word 1, and the year within the century and the month in word 2. At
            // 14:45:30, word 0 is 0x4530 and the low byte of word 1 is 0x14.
            arnClock_Values[0] = ConvertIntegerToBCD(dateTimeNow.Minute,
                dateTimeNow.Second);
            arnClock_Values[1] = ConvertIntegerToBCD(dateTimeNow.Day,
                dateTimeNow.Hour);

            int mewDate_Y2K = dateTimeNow.Year - 2000;

            arnClock_Values[2] = ConvertIntegerToBCD(mewDate_Y2K, dateTimeNow.Month);

            // The transfer is terminated once before the controls are disabled, and again at
            // whichever exit is taken below.
            m_FPGT_Loader.TerminateTransfer_and_ResetControls(enumTransferResult.NOERROR);

            m_FPGT_Loader.SetControlEnableStateWhileTransferingData(false);

            m_FPGT_Loader.toolStripStatusPath.Text = Properties.Resources.IDS_STATUS_OPEN_PORT;
            if (!m_FPGT_Loader.TryPortOpen(0))
            {
                m_FPGT_Loader.TerminateTransfer_and_ResetControls(enumTransferResult.ERROR_FROM_PXMEWNETMANAGER);
                return;
            }
            string strErrorMessage = "";
            m_FPGT_Loader.m_ocxFP_Connect.WriteWORD(
                                    0,
                                    "DT90054",
                                    3,
                                    arnClock_Values,
                                    ref strErrorMessage);

            // Refreshes the clock label from the PLC after the write.
            ReadPLCTime();
            m_FPGT_Loader.TerminateTransfer_and_ResetControls(enumTransferResult.NOERROR);
        }

        /// <summary>
        /// Clock in PLC is in the form of the following Hexadecimal codes, function converts 2-digit integer numbers to Hexadecimal form
        /// </summary>
        /// <param name="nMSB"></param>
        /// <param name="nLSB"></param>
        /// <returns></returns>
        private static short ConvertIntegerToBCD(int nMSB, int nLSB)
        {
            // Packs two numbers from 0 to 99 as BCD, with nMSB in the high byte and nLSB in the
            // low byte. Adding six per tens digit turns a decimal number into the byte whose hex
            // digits match it: 45 + 4*6 = 69 = 0x45, and 59 + 5*6 = 89 = 0x59. Values above 99 do
            // not produce two BCD digits.
            short nHighBits = 0;
            short nLowBits = 0;
            short nTemp = 0;

            nTemp = (short)(nMSB / 10);
            nTemp *= 6;
            nHighBits = (short)(nMSB + nTemp);

            // A high byte of 0x80 or more moves into the short's sign bit, for example 0x99 << 8 =
            // 0x9900. In the default unchecked context the cast keeps that bit pattern as a
            // negative value.
            nHighBits = (short)(nHighBits << 8);

            nTemp = (short)(nLSB / 10);
            nTemp *= 6;
            nLowBits = (short)(nLSB + nTemp);

            return (short)(nHighBits | nLowBits);
        }

        /// <summary>
        /// Closes the connection's port and reopens port 0, returning whether the reopen succeeded.
        /// </summary>
        private bool ReSyncLoaderAndPLC()
        {      
            m_FPGT_Loader.m_ocxFP_Connect.PortClose();
            return m_FPGT_Loader.TryPortOpen(0);
        }
    }
}

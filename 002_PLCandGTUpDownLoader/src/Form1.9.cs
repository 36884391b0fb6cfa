/*
 * Talks to a connected panel over a byte-frame protocol through TransmittData to check its
 * password and to compare its type, driver and firmware with values kept in m_GT_TransferData.
 * IsPanelPasswordProtected asks whether a password is set, reads and decodes it, and compares it
 * with txtGTPassword; on a non-download request it also builds a 56-byte write frame holding the
 * password file. WriteMasterPasswordToPanel later clears the panel's password file and sends that
 * saved frame back. HaveMasterAndTragetTheSameType checks the type byte at status index 8 by
 * series, and TestMasterTargetCompatibility adds driver and firmware checks on top of it. In every
 * frame shown, the byte at index 3 equals the frame length minus five: 0x06 for 11 bytes, 0x04 for
 * 9 and 0x33 (51) for 56.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using FP_CONNECTLib;

namespace PLCandGTUpDownLoader
{
    public partial class Form1 : Form
    {
        const int SERIES_GT12M = 0x0C;
        const int SERIES_GT21 = 0x15;
        /// <summary>
        /// Type codes as they appear at index 8 of the status response. The two codes of each pair
        /// tested below differ only in bit 0x80, for example 0x30 and 0xB0, or 0x52 and 0xD2.
        /// </summary>
        const int TYPE_GT12M = 0x28;
        const int TYPE_GT12_8SHADES = 0x2C;
        const int TYPE_GT12_128M = 0xA8;
        const int TYPE_GT12_128_SHADE = 0xAC;
        const int TYPE_GT02_WITHOUT_SDB = 0x82;
        const int TYPE_GT02_WITH_SDB = 0x8A;
        const int TYPE_GT02LB = 0x81;
        const int TYPE_GT01A = 0x30;
        const int TYPE_GT01B = 0xB0;
        const int TYPE_GT11A = 0x40;
        const int TYPE_GT11B = 0xC0;
        const int TYPE_GT21A = 0x52;
        const int TYPE_GT21B = 0xD2;

        /// <summary>
        /// Holds the state these methods share: the protection flag and saved password frame
        /// written here, and the master type, driver ID, driver version and firmware version the
        /// checks compare against.
        /// </summary>
        private GT_UpDownTransfer m_GT_TransferData;

        /// <summary>
        /// Returns one of the settings codes PASSWORD_NOTSET, PASSWORD_OK, PASSWORD_INVALID or
        /// ERROR_GT_CONDITION. It sends up to four frames in a fixed order: query settings, allow
        /// access, read the password, read the header data. It sets m_bThePanelIsProtected on both
        /// the protected and the unprotected path.
        /// </summary>
        private int IsPanelPasswordProtected(bool bDownloadRequest)
        {
            string strErrorMessage = "";
            byte[] aryResponse = null;

            //Check if Panel is password protected
            byte[] aryToRequest = new byte[11]
            {
                PLCandGTUpDownLoader.Properties.Settings.Default.PROTOCOL_HEADER,
                0x01, 0x00,//Station Number
                0x06,    //Packet Length
                PLCandGTUpDownLoader.Properties.Settings.Default.CODE_GETPASSWORDSETTINGS,
                0x00, 0x01, 0x04, 0x00, 0x01,//Data Length
                0x00
            };

            // A null response here is not treated as an error. Control skips the protected branch
            // and returns PASSWORD_NOTSET.
            aryResponse = TransmittData(aryToRequest, aryToRequest.Length,
                                        PLCandGTUpDownLoader.Properties.Settings.Default.RESPONSE_EXPECTED,
                                        false, false, ref strErrorMessage);
            // Byte 5 of the settings reply carries the protection state.
            if (aryResponse != null && aryResponse[5] == PLCandGTUpDownLoader.Properties.Settings.Default.PANEL_IS_PROTECTED)
            {
                //Allow access to password file
                aryToRequest[3] = 0x04;
                aryToRequest[4] = PLCandGTUpDownLoader.Properties.Settings.Default.CODE_ALLOW_PASSWORD_ACCESS;
                aryToRequest[7] = 0x01;

                // After the three edits above, the first nine bytes are
                // H,01,00,04,code,00,01,01,00. These are exactly the allow-access frame
                // WriteMasterPasswordToPanel builds, so only nine bytes are sent.
                aryResponse = TransmittData(aryToRequest, 9, PLCandGTUpDownLoader.Properties.Settings.Default.RESPONSE_EXPECTED, false, false, ref strErrorMessage);
                if (aryResponse == null)
                    return PLCandGTUpDownLoader.Properties.Settings.Default.ERROR_GT_CONDITION;

                //Read Password
                aryToRequest = new byte[12]
                {
                    PLCandGTUpDownLoader.Properties.Settings.Default.PROTOCOL_HEADER,
                    0x01, 0x00,//Station Number
                    0x07,    //Packet Length
                    PLCandGTUpDownLoader.Properties.Settings.Default.CODE_FILE_PASSWORD,
                    0x00, 0x01, 0x00,
                    0xEE, 0x00, 0x00, 0x00
                };

                // These bytes match the frame WriteMasterPasswordToPanel sends before rewriting.
                // Here only a non-null reply is required.
                aryResponse = TransmittData(aryToRequest, aryToRequest.Length, PLCandGTUpDownLoader.Properties.Settings.Default.RESPONSE_EXPECTED, false, false, ref strErrorMessage);
                if (aryResponse == null)
                    return PLCandGTUpDownLoader.Properties.Settings.Default.ERROR_GT_CONDITION;

                //Read for Header Data
                aryToRequest = new byte[14]
                {
                    PLCandGTUpDownLoader.Properties.Settings.Default.PROTOCOL_HEADER,
                    0x01, 0x00,//Station Number
                    0x09,    //Packet Length
                    PLCandGTUpDownLoader.Properties.Settings.Default.CODE_GETPASSWORDSETTINGS,
                    0x00, 0x01, 0x00,//Data Length
                    0xEE, 0x00, 0x00, 0x00, 0x01,//Data Length
                    0x00
                };

                aryResponse = TransmittData(aryToRequest, aryToRequest.Length, PLCandGTUpDownLoader.Properties.Settings.Default.RESPONSE_EXPECTED,
                                                        false, false, ref strErrorMessage);
                // Only this reply is checked for a zero response code, because its bytes are
                // decoded next.
                if (aryResponse == null || aryResponse[PLCandGTUpDownLoader.Properties.Settings.Default.INDEX_RESPONSECODE] != 0x00)
                    return PLCandGTUpDownLoader.Properties.Settings.Default.ERROR_GT_CONDITION;

                //Get Password in ASCII
                string strPassword = "";
                // The key sits ten bytes from the end. The loop reads the eight bytes after it,
                // from Length-2 down to Length-9, so the byte just before the last one becomes the
                // first character. With a 50-byte reply, the key is index 40 and the characters
                // come from 48 down to 41.
                byte byteModifier = aryResponse[aryResponse.Length - 10];

                for (int i = aryResponse.Length - 2; i > aryResponse.Length - 10; --i)
                {
                    // A decoded CR or NUL ends the password early; bytes after it are ignored.
                    // The stored byte is the character plus the key, modulo 256.
                    if ((byte)(aryResponse[i] - byteModifier) == 0x0D || (byte)(aryResponse[i] - byteModifier) == 0x00)
                        break;

                    // Example: with key 0x10, a stored 0x51 gives 0x41 ('A'). With key 0xF0, a
                    // stored 0x31 wraps to 0x41, because the subtraction is cast to byte.
                    strPassword += Convert.ToChar((byte)(aryResponse[i] - byteModifier));
                }

                // The flag is set before the comparison, so it stays true even when the entered
                // password is wrong.
                m_GT_TransferData.m_bThePanelIsProtected = true;
                //Verify password with password entered
                if (strPassword == txtGTPassword.Text.ToUpper())
                {
                    // The entry is uppercased before comparing, so a lowercase entry matches an
                    // uppercase stored password. The frame is built only when bDownloadRequest is
                    // false; a download leaves any earlier saved frame untouched.
                    if (!bDownloadRequest)
                    {
                        // The frame keeps the protocol pattern: byte 3 is 0x33 = 56-5. Byte 12,
                        // 0x2A (42), equals the number of bytes from index 14 to 55. Byte 14
                        // carries the same 0xEE value the password read and clear frames hold at
                        // index 8.
                        m_GT_TransferData.m_arByteMasterPasswordFile = new byte[56];
                        m_GT_TransferData.m_arByteMasterPasswordFile[0] = PLCandGTUpDownLoader.Properties.Settings.Default.PROTOCOL_HEADER;
                        m_GT_TransferData.m_arByteMasterPasswordFile[1] = 0x01;
                        m_GT_TransferData.m_arByteMasterPasswordFile[2] = 0x00;

                        m_GT_TransferData.m_arByteMasterPasswordFile[3] = 0x33;
                        m_GT_TransferData.m_arByteMasterPasswordFile[4] = PLCandGTUpDownLoader.Properties.Settings.Default.CODE_FILEWRITE;
                        m_GT_TransferData.m_arByteMasterPasswordFile[5] = 0x00;
                        m_GT_TransferData.m_arByteMasterPasswordFile[6] = 0x01;
                        m_GT_TransferData.m_arByteMasterPasswordFile[7] = 0x00;
                        m_GT_TransferData.m_arByteMasterPasswordFile[8] = 0x01;
                        m_GT_TransferData.m_arByteMasterPasswordFile[9] = 0x00;
                        m_GT_TransferData.m_arByteMasterPasswordFile[10] = 0x00;
                        m_GT_TransferData.m_arByteMasterPasswordFile[11] = 0x00;
                        m_GT_TransferData.m_arByteMasterPasswordFile[12] = 0x2A;
                        m_GT_TransferData.m_arByteMasterPasswordFile[13] = 0x00;
                        m_GT_TransferData.m_arByteMasterPasswordFile[14] = 0xEE;
                        m_GT_TransferData.m_arByteMasterPasswordFile[15] = 0x00;
                        m_GT_TransferData.m_arByteMasterPasswordFile[16] = 0x00;
                        m_GT_TransferData.m_arByteMasterPasswordFile[17] = 0x00;
                        m_GT_TransferData.m_arByteMasterPasswordFile[18] = 0x00;
                        m_GT_TransferData.m_arByteMasterPasswordFile[19] = 0x00;
                        m_GT_TransferData.m_arByteMasterPasswordFile[20] = 0x00;
                        m_GT_TransferData.m_arByteMasterPasswordFile[21] = 0x00;
                        m_GT_TransferData.m_arByteMasterPasswordFile[22] = 0x00;
                        m_GT_TransferData.m_arByteMasterPasswordFile[23] = 0x00;
                        m_GT_TransferData.m_arByteMasterPasswordFile[24] = 0x00;
                        m_GT_TransferData.m_arByteMasterPasswordFile[25] = 0x00;
                        m_GT_TransferData.m_arByteMasterPasswordFile[26] = 0x00;
                        m_GT_TransferData.m_arByteMasterPasswordFile[27] = 0x00;
                        m_GT_TransferData.m_arByteMasterPasswordFile[28] = 0x00;
                        m_GT_TransferData.m_arByteMasterPasswordFile[29] = 0x00;

                        int nAdj = aryResponse.Length - 8;
                        // Everything from reply index 8 onward lands at frame index 30. Only 26
                        // bytes fit, so a reply longer than 34 bytes makes Array.Copy throw. A
                        // 34-byte reply fills indexes 30 to 55 exactly.
                        Array.Copy(aryResponse, 8, m_GT_TransferData.m_arByteMasterPasswordFile, 30, nAdj);
                    }

                    return PLCandGTUpDownLoader.Properties.Settings.Default.PASSWORD_OK;
                }

                // The message depends on whether the entry was wrong or empty. Either way the
                // field is cleared and PASSWORD_INVALID is returned.
                if (txtGTPassword.Text.Length > 0)
                {
                    MessageBox.Show(PLCandGTUpDownLoader.Properties.Resources.IDS_INVALID_PASSWORD, 
                                    PLCandGTUpDownLoader.Properties.Resources.IDS_TITLE_TRANSFER);
                }
                else
                {
                    MessageBox.Show(PLCandGTUpDownLoader.Properties.Resources.IDS_PASSWORDFIELD_EMPTY, 
                                    PLCandGTUpDownLoader.Properties.Resources.IDS_TITLE_TRANSFER);
                }
                
                // Invoke runs the clear on the thread that owns the control, whichever thread this
                // method runs on.
                this.Invoke(new MethodInvoker(() => { txtGTPassword.Text = ""; }));

                return PLCandGTUpDownLoader.Properties.Settings.Default.PASSWORD_INVALID;
            }

            // This is reached when the reply is null or byte 5 does not match PANEL_IS_PROTECTED.
            // The field is cleared here too.
            m_GT_TransferData.m_bThePanelIsProtected = false;
            this.Invoke(new MethodInvoker(() => { txtGTPassword.Text = ""; }));

            return PLCandGTUpDownLoader.Properties.Settings.Default.PASSWORD_NOTSET;
        }

        /// <summary>
        /// These labels hold the driver and firmware version text shown as the master's values in
        /// the mismatch messages below.
        /// </summary>
        private System.Windows.Forms.Label labelGTDriverVersion;
        private System.Windows.Forms.Label labelGTFirmwareVersion;

        /// <summary>
        /// Maps a type byte to a display-name resource, or returns an empty string for codes not
        /// listed. The paired codes of GT21, GT02 and GT02 LB share one name, for example 0x52 and
        /// 0xD2. The paired codes of GT12, GT01 and GT11 each get their own name.
        /// </summary>
        private string DecodeGTTypeToGTname(byte byteInfoResponse)
        {
            switch (byteInfoResponse)
            {
                    //GT32 Series
                case 107: return PLCandGTUpDownLoader.Properties.Resources.IDS_GT32CEX;
                case 99: return PLCandGTUpDownLoader.Properties.Resources.IDS_GT32C;
                case 96: return PLCandGTUpDownLoader.Properties.Resources.IDS_GT32M;
                case 227: return PLCandGTUpDownLoader.Properties.Resources.IDS_GT32E;

                case 115: return PLCandGTUpDownLoader.Properties.Resources.IDS_GT05C;
                case 117: return PLCandGTUpDownLoader.Properties.Resources.IDS_GT03M_E320X240;
                case 118: return PLCandGTUpDownLoader.Properties.Resources.IDS_GT03C_E320X240;
                case 245: return PLCandGTUpDownLoader.Properties.Resources.IDS_GT03M_E240X320;
                case 246: return PLCandGTUpDownLoader.Properties.Resources.IDS_GT03C_E240X320;
                case 112: return PLCandGTUpDownLoader.Properties.Resources.IDS_GT05M;

                    //GT12 Series
                case TYPE_GT12M: return PLCandGTUpDownLoader.Properties.Resources.IDS_GT12M;
                case TYPE_GT12_8SHADES: return PLCandGTUpDownLoader.Properties.Resources.IDS_GT12_8SHADES;
                case TYPE_GT12_128M: return PLCandGTUpDownLoader.Properties.Resources.IDS_GT12_128M;
                case TYPE_GT12_128_SHADE: return PLCandGTUpDownLoader.Properties.Resources.IDS_GT12_128_SHADE;

                case TYPE_GT01A: return PLCandGTUpDownLoader.Properties.Resources.IDS_GT01M;
                case TYPE_GT01B: return PLCandGTUpDownLoader.Properties.Resources.IDS_GT01_64M;

                    //GT11 Series
                case TYPE_GT11A: return PLCandGTUpDownLoader.Properties.Resources.IDS_GT11M;
                case TYPE_GT11B: return PLCandGTUpDownLoader.Properties.Resources.IDS_GT11_96M;

                    //GT21 Series
                case 0x52: return PLCandGTUpDownLoader.Properties.Resources.IDS_GT21C;
                case TYPE_GT21B: return PLCandGTUpDownLoader.Properties.Resources.IDS_GT21C;

                    //GT02 With/Without SD Slot Series
                case 0x02: return PLCandGTUpDownLoader.Properties.Resources.IDS_GT02_WITHOUT_SD;
                case TYPE_GT02_WITHOUT_SDB: return PLCandGTUpDownLoader.Properties.Resources.IDS_GT02_WITHOUT_SD;

                case 0x0A: return PLCandGTUpDownLoader.Properties.Resources.IDS_GT02_WITH_SD;
                case TYPE_GT02_WITH_SDB: return PLCandGTUpDownLoader.Properties.Resources.IDS_GT02_WITH_SD;

                    //GT02 LB Series
                case 0x01: return PLCandGTUpDownLoader.Properties.Resources.IDS_GT02L;
                case TYPE_GT02LB: return PLCandGTUpDownLoader.Properties.Resources.IDS_GT02L;

                default:
                    break;
            }

            return "";
        }

        /// <summary>
        /// Reads the panel status and returns it when byte 8 fits the master type in
        /// m_GT_TransferData.m_ByteGTType; otherwise it returns null. Types grouped in the switch
        /// accept any code of the same group. For example, master 0x28 with target 0xAC passes.
        /// Types not listed, such as 96, need an exact match.
        /// </summary>
        private byte[] HaveMasterAndTragetTheSameType(bool bShowNoErrorMessage)
        {
            byte[] byteInfoResponse = null;
            byteInfoResponse = ReadGTStatusInformation(true);

            // A failed status read gives null, with no message shown from this method.
            if (byteInfoResponse == null)
                return null;

            bool bDifferentType = false;
            bool bSameSeries = false;

            switch (m_GT_TransferData.m_ByteGTType)
            {
                case 0x28: //GT12-SVGA
                case 0x2C: //GT12-SVGA(8Shades)
                case 0xA8://GT12-128M
                case 0xAC://GT12-128M (SXGA)
                    if (byteInfoResponse[8] != TYPE_GT12M &&
                        byteInfoResponse[8] != TYPE_GT12_8SHADES &&
                        byteInfoResponse[8] != TYPE_GT12_128M &&
                        byteInfoResponse[8] != TYPE_GT12_128_SHADE)
                        bDifferentType = true;
                    bSameSeries = true;
                    break;

                case 0x82: //GT02 WITHOUT SD Slot
                case 0x02:
                    if (byteInfoResponse[8] != 0x02 &&
                       byteInfoResponse[8] != TYPE_GT02_WITHOUT_SDB)
                        bDifferentType = true;
                    bSameSeries = true;
                    break;

                case 0x0A: //GT02 WITH SD Slot
                case 0x8A:
                    if (byteInfoResponse[8] != 0x0A &&
                      byteInfoResponse[8] != TYPE_GT02_WITH_SDB)
                        bDifferentType = true;
                    bSameSeries = true;
                    break;

                case 0x01: //GT02 LB LOW BATTERY INDIC
                case 0x81:
                    if (byteInfoResponse[8] != 0x01 &&
                        byteInfoResponse[8] != TYPE_GT02LB)
                        bDifferentType = true;
                    bSameSeries = true;
                    break;

                case 0x30: //GT01M STN 4.5
                case 0xB0: //GT01M_64MB
                    if (byteInfoResponse[8] != TYPE_GT01A &&
                        byteInfoResponse[8] != TYPE_GT01B)
                        bDifferentType = true;
                    bSameSeries = true;
                    break;

                case 0x40: //GT11M STN 4.5
                case 0xC0: //GT11M 64MB
                    if (byteInfoResponse[8] != TYPE_GT11A &&
                        byteInfoResponse[8] != TYPE_GT11B)
                        bDifferentType = true;
                    bSameSeries = true;
                    break;

                case 0x52: //GT21
                case 0xD2:
                    if (byteInfoResponse[8] != TYPE_GT21A &&
                        byteInfoResponse[8] != TYPE_GT21B)
                        bDifferentType = true;
                    bSameSeries = true;
                    break;
            }

            if (bDifferentType || (!bSameSeries &&
                    byteInfoResponse[8] != m_GT_TransferData.m_ByteGTType))
            {
                // With bShowNoErrorMessage true, a mismatch returns null silently; otherwise a
                // message names both types first.
                if (bShowNoErrorMessage)
                {
                    return null;
                }
                string strMessage = PLCandGTUpDownLoader.Properties.Resources.IDS_INVALID_GT_TARGET;
                // The names come from DecodeGTTypeToGTname, so an unlisted code shows as an empty
                // name.
                strMessage = strMessage + "\n\n" + PLCandGTUpDownLoader.Properties.Resources.IDS_SUMMARY1 + string.Format("{0:X}", DecodeGTTypeToGTname(m_GT_TransferData.m_ByteGTType));
                strMessage = strMessage + "\t\t" + PLCandGTUpDownLoader.Properties.Resources.IDS_SUMMARY12 + string.Format("{0:X}", DecodeGTTypeToGTname(byteInfoResponse[8]));
                MessageBox.Show(strMessage, PLCandGTUpDownLoader.Properties.Resources.IDS_STAT_HEADER_DOWN);
                return null;
            }

            return byteInfoResponse;
        }

        /// <summary>
        /// Returns true only when the type check passes and the user accepts, or there is no,
        /// driver ID, driver version or firmware mismatch. These are checked in that order. Each
        /// mismatch prompt defaults to No, and in silent mode any mismatch returns false without
        /// asking.
        /// </summary>
        private bool TestMasterTargetCompatibility(bool bShowNoErrorMessage)
        {
            byte[] byteInfoResponse = HaveMasterAndTragetTheSameType(bShowNoErrorMessage);

            if (byteInfoResponse == null)
            {
                return false;
            }

            int nMasterTargetType;
            nMasterTargetType = byteInfoResponse[9];
            nMasterTargetType <<= 8;
            nMasterTargetType |= byteInfoResponse[19];
            bool bBypassTypeCheck = false;
            // The driver ID is status byte 10.
            if (byteInfoResponse[10] != m_GT_TransferData.m_byteDriverTypeID)
            {
                if (bShowNoErrorMessage)
                {
                    return false;
                }
                string strMessage = PLCandGTUpDownLoader.Properties.Resources.IDS_DIFFERENT_DRIVER;
                strMessage = strMessage + "\n\n" + PLCandGTUpDownLoader.Properties.Resources.IDS_SUMMARY2 + string.Format("{0:X}", m_GT_TransferData.m_byteDriverTypeID);
                strMessage = strMessage + "\t\t\t" + PLCandGTUpDownLoader.Properties.Resources.IDS_SUMMARY22 + string.Format("{0:X}", byteInfoResponse[10]);

                // Answering Yes sets bBypassTypeCheck. This skips the driver version check below
                // but not the firmware check.
                if (MessageBox.Show(strMessage, PLCandGTUpDownLoader.Properties.Resources.IDS_STAT_HEADER_DOWN, MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return false;
                }
                else
                    bBypassTypeCheck = true;
            }

            short n16DriverVersion;
            // The driver version is big-endian: byte 17 high, byte 18 low.
            n16DriverVersion = byteInfoResponse[17];
            n16DriverVersion <<= 8;
            n16DriverVersion |= byteInfoResponse[18];

            if (!bBypassTypeCheck && n16DriverVersion != m_GT_TransferData.m_n16DriverVersion)
            {
                if (bShowNoErrorMessage)
                {
                    return false;
                }
                string strMessage = PLCandGTUpDownLoader.Properties.Resources.IDS_DIFFERENT_DRIVER_VERSION;
                string strVer = string.Format("{0:X}", n16DriverVersion);
                // The hex text gets a dot after its first digit, so 0x0210 formats as "210" and is
                // shown as "2.10".
                strVer = strVer.Insert(1, ".");
                strMessage = strMessage + "\n\n" + PLCandGTUpDownLoader.Properties.Resources.IDS_SUMMARY4 + string.Format("{0:X}", labelGTDriverVersion.Text);
                strMessage = strMessage + "\t\t" + PLCandGTUpDownLoader.Properties.Resources.IDS_SUMMARY42 + string.Format("{0:X}", strVer);

                if (MessageBox.Show(strMessage, PLCandGTUpDownLoader.Properties.Resources.IDS_STAT_HEADER_DOWN, MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return false;
                }
            }

            // The firmware word is byte 9 high and byte 19 low. For example, 0x01 and 0x25 give
            // 0x0125, which displays as "1.25".
            nMasterTargetType = byteInfoResponse[9];
            nMasterTargetType <<= 8;
            nMasterTargetType |= byteInfoResponse[19];

            if (nMasterTargetType != m_GT_TransferData.m_nFirmwareVersion)
            {
                if (bShowNoErrorMessage)
                {
                    return false;
                }
                string strMessage = PLCandGTUpDownLoader.Properties.Resources.IDS_DIFFERENT_GT_FIRMWARE_VERSION;
                strMessage = strMessage + "\n\n" + PLCandGTUpDownLoader.Properties.Resources.IDS_SUMMARY3 + string.Format("{0:X}",
                                            labelGTFirmwareVersion.Text);
                string strVer3 = string.Format("{0:X}", nMasterTargetType);
                strVer3 = strVer3.Insert(1, ".");
                strMessage = strMessage + "\t\t" + PLCandGTUpDownLoader.Properties.Resources.IDS_SUMMARY32 + string.Format("{0:X}", strVer3);
                if (MessageBox.Show(strMessage, PLCandGTUpDownLoader.Properties.Resources.IDS_STAT_HEADER_DOWN, MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Only panels for which IsGT05Series is true are written; others get PASSWORD_OK at once.
        /// Otherwise it sends allow-access, then clear, then either the saved frame from
        /// IsPanelPasswordProtected or a rewrite frame. It returns NOERROR or ERROR_GT_CONDITION.
        /// </summary>
        private int WriteMasterPasswordToPanel(int nMasterPassword)
        {
            if (!IsGT05Series())
                return PLCandGTUpDownLoader.Properties.Settings.Default.PASSWORD_OK;

            string strErrorMessage = "";
            //Allow access to password file
            byte[] aryToRequest = new byte[9]
            {
                        PLCandGTUpDownLoader.Properties.Settings.Default.PROTOCOL_HEADER,
                        0x01, 0x00,//Station Number
                        0x04,    //Packet Length
                        PLCandGTUpDownLoader.Properties.Settings.Default.CODE_ALLOW_PASSWORD_ACCESS,
                        0x00, 0x01, 0x01, 0x00
            };
            byte[] aryResponse = TransmittData(aryToRequest, aryToRequest.Length, PLCandGTUpDownLoader.Properties.Settings.Default.RESPONSE_EXPECTED, false, false, ref strErrorMessage);
            if (aryResponse == null)
            {
                return PLCandGTUpDownLoader.Properties.Settings.Default.ERROR_GT_CONDITION;
            }

            //Clear Password File
            aryToRequest = new byte[12]
            {
                PLCandGTUpDownLoader.Properties.Settings.Default.PROTOCOL_HEADER,
                0x01, 0x00,//Station Number
                0x07,    //Packet Length
                PLCandGTUpDownLoader.Properties.Settings.Default.CODE_FILE_PASSWORD,
                0x00, 0x01, 0x00,
                0xEE, 0x00, 0x00, 0x00
            };

            aryResponse = TransmittData(aryToRequest, aryToRequest.Length, PLCandGTUpDownLoader.Properties.Settings.Default.RESPONSE_EXPECTED, false, false, ref strErrorMessage);
            if (aryResponse == null)
            {
                return PLCandGTUpDownLoader.Properties.Settings.Default.ERROR_GT_CONDITION;
            }

            // A saved frame takes precedence over nMasterPassword; its whole length is sent as
            // built.
            if (m_GT_TransferData.m_arByteMasterPasswordFile != null && m_GT_TransferData.m_arByteMasterPasswordFile.Length > 0)
            {
                aryResponse = TransmittData(m_GT_TransferData.m_arByteMasterPasswordFile,
                                            m_GT_TransferData.m_arByteMasterPasswordFile.Length,
                                            PLCandGTUpDownLoader.Properties.Settings.Default.RESPONSE_EXPECTED, false, false, ref strErrorMessage);
            }
            else if (nMasterPassword != PLCandGTUpDownLoader.Properties.Settings.Default.PASSWORD_NOTSET)
            {
                // Rewrite the Password File if Previously Set
                aryToRequest[4] = 0x02;
                // Only the command byte at index 4 changes in effect. Indexes 5 to 10 are written
                // with the values the clear frame already holds, and index 11 stays 0x00.
                aryToRequest[5] = 0x00;
                aryToRequest[6] = 0x01;
                aryToRequest[7] = 0x00;
                aryToRequest[8] = 0xEE;
                aryToRequest[9] = 0x00;
                aryToRequest[10] = 0x00;
                aryResponse = TransmittData(aryToRequest, aryToRequest.Length,
                                            PLCandGTUpDownLoader.Properties.Settings.Default.RESPONSE_EXPECTED, false, false, ref strErrorMessage);
            }

            // When neither branch sends, aryResponse still holds the non-null clear reply, so
            // NOERROR is returned after only two frames.
            if (aryResponse == null)
            {
                return PLCandGTUpDownLoader.Properties.Settings.Default.ERROR_GT_CONDITION;
            }

            return PLCandGTUpDownLoader.Properties.Settings.Default.NOERROR;
        }

        /// <summary>
        /// The text is read uppercased in the password comparison and cleared after each check.
        /// </summary>
        public System.Windows.Forms.MaskedTextBox txtGTPassword;

    }
}

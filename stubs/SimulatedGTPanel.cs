// Stand-in for the GT operator panel behind the FP_CONNECT control: a simulated panel that answers
// the frames the program sends through TransparentMode. It starts from a plain-text device image
// (devices/gt/*.txt) and keeps what a download writes for the rest of the run.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace FP_CONNECTLib
{
    /// <summary>
    /// Frames: 7E 01 LEN_H LEN_L command block_H block_L data BCC (BCC = XOR of all bytes before it);
    /// a request's LEN counts the bytes after it, BCC included; a response puts the result code
    /// after the command and its LEN gives the data length + 4. A panel file is kept as
    /// [length-4][length-8][location][file code][screen number][content], all numbers big-endian,
    /// so a written file says itself where it belongs.
    /// </summary>
    public class SimulatedGTPanel
    {
        const byte byteRESULT_OK = 0x00, byteRESULT_BCC_ERROR = 0x01, byteRESULT_COPY_IN_PROCESS = 0x11;
        const byte byteRESULT_ILLEGAL_DATA = 0x40, byteRESULT_PASSWORD_PROTECTED = 0x60, byteRESULT_FILE_NOT_AVAILABLE = 0x71;
        const byte byteLOCATION_FIRMWARE = 0x00, byteLOCATION_SYSTEM = 0x01, byteLOCATION_USER = 0x02;
        const byte byteFILE_BASE_SCREEN = 0x00, byteFILE_TRUE_TYPE_FONT = 0x40, byteFILE_FIRMWARE = 0x50, byteFILE_PLC_DRIVER = 0x51, byteFILE_END = 0xFF;
        const uint uiSCREEN_PASSWORD = 0xEE00;
        const int nFIRMWARE_ADDRESS = 0x8000;
        static readonly byte[] s_abyteCommandsGTx2 = { 0x00, 0x01, 0x02, 0x03, 0x09, 0x10, 0x12, 0x14, 0x15, 0x20, 0x55, 0x56, 0x57, 0x58, 0x60, 0x62, 0x63 };
        static readonly byte[] s_abyteCommandsGT7xx = { 0x09, 0x10, 0x12, 0x1A, 0x20, 0x80, 0x81, 0x82, 0x83, 0x84, 0x85, 0x86, 0x87 };
        static readonly byte[] s_abyteTypesGT7xx = { 0x31, 0x32, 0x33, 0x39, 0x3A, 0x49, 0xB1, 0xB2, 0xB3, 0xB9, 0xBA, 0xC9 };
        static readonly byte[] s_abyteTypesGT01_GT11_GT21 = { 0x30, 0x40, 0x50, 0x52, 0xB0, 0xC0, 0xD0, 0xD2 };
        static readonly byte[] s_abyteELF = { 0x7F, 0x45, 0x4C, 0x46 };

        /// <summary>A disconnected panel answers nothing; the control reports a timeout.</summary>
        public bool Connected = true;

        byte m_byteType;
        byte[] m_abyteFirmware;                             // [version high][version low] + text
        byte[] m_abyteFirmwareFile;                         // firmware copied to (or written into) the file area
        byte[][] m_aabyteDriver = new byte[4][];            // COM, Ethernet 1-3: [id][version high][version low] + name
        string m_strPassword = "";
        SortedDictionary<ulong, byte[]> m_dictFiles = new SortedDictionary<ulong, byte[]>();
        bool m_bAccessGranted;
        byte[] m_abyteWriteBuffer;                          // file blocks received so far
        byte m_byteWriteMode;                               // 0x60 PLC driver (or firmware on GT01, GT11, GT21), 0x63 firmware
        List<byte> m_listSRecordDriver = new List<byte>(), m_listSRecordFirmware = new List<byte>();
        byte m_byteSRecordCommand;
        int m_nSRecordIndex;
        int m_nCopyPolls;

        /// <summary>The panel's content as a device image; setting it loads a new image.</summary>
        public string Image
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(string.Format("TYPE {0:X2}", m_byteType));
                sb.AppendLine(string.Format("FIRMWARE {0:X4} {1}", Version(m_abyteFirmware), Text(m_abyteFirmware, 2)));
                sb.AppendLine(("PASSWORD " + m_strPassword).Trim());
                for (int nSlot = 0; nSlot < 4; nSlot++)
                {
                    if (m_aabyteDriver[nSlot] != null)
                        sb.AppendLine(string.Format("DRIVER {0} {1:X2} {2:X4} {3}", nSlot, m_aabyteDriver[nSlot][0], Version(m_aabyteDriver[nSlot], 1), Text(m_aabyteDriver[nSlot], 3)));
                }
                foreach (KeyValuePair<ulong, byte[]> kv in m_dictFiles)
                    sb.AppendLine(string.Format("FILE {0:X2} {1:X2} {2:X4} {3}", (byte)(kv.Key >> 40), (byte)(kv.Key >> 32), (uint)kv.Key, Text(kv.Value, 0)));
                return sb.ToString();
            }
            set
            {
                m_dictFiles.Clear();
                m_aabyteDriver = new byte[4][];
                m_strPassword = "";
                m_abyteFirmwareFile = null;
                m_bAccessGranted = false;
                foreach (string strLine in value.Split('\n').Select(s => s.Trim()).Where(s => s.Length > 0 && s[0] != '#'))
                {
                    string[] astrField = strLine.Split(new char[] { ' ' }, 5);
                    switch (astrField[0])
                    {
                        case "TYPE": m_byteType = Convert.ToByte(astrField[1], 16); break;
                        case "FIRMWARE": m_abyteFirmware = Record(Convert.ToUInt16(astrField[1], 16), strLine.Split(new char[] { ' ' }, 3)[2]); break;
                        case "PASSWORD": m_strPassword = astrField.Length > 1 ? astrField[1] : ""; break;
                        case "DRIVER":
                            m_aabyteDriver[int.Parse(astrField[1])] = new byte[] { Convert.ToByte(astrField[2], 16) }.Concat(Record(Convert.ToUInt16(astrField[3], 16), astrField[4])).ToArray();
                            break;
                        case "FILE":
                            m_dictFiles[Key(Convert.ToByte(astrField[1], 16), Convert.ToByte(astrField[2], 16), Convert.ToUInt32(astrField[3], 16))] = Encoding.ASCII.GetBytes(astrField[4]);
                            break;
                    }
                }
            }
        }

        /// <summary>Answers one frame, or sets rstrError when the panel does not answer.</summary>
        internal byte[] Transfer(byte[] abyteRequest, ref string rstrError)
        {
            if (!Connected)
            {
                rstrError = "Timeout: no response from the GT panel";
                return null;
            }
            if (abyteRequest[0] == (byte)'S')
                return ReceiveSRecord(abyteRequest);

            int nLength = abyteRequest.Length;
            byte byteCommand = abyteRequest[4];
            int nBlock = (abyteRequest[5] << 8) | abyteRequest[6];
            if (abyteRequest[0] != 0x7E || abyteRequest[1] != 0x01 || Bcc(abyteRequest, nLength - 1) != abyteRequest[nLength - 1])
                return Frame(byteCommand, byteRESULT_BCC_ERROR, nBlock, null);
            bool bGT7xx = s_abyteTypesGT7xx.Contains(m_byteType);
            if (((abyteRequest[2] << 8) | abyteRequest[3]) != nLength - 4 || !(bGT7xx ? s_abyteCommandsGT7xx : s_abyteCommandsGTx2).Contains(byteCommand))
                return Frame(byteCommand, byteRESULT_ILLEGAL_DATA, nBlock, null);

            // Location, file code and screen number of the file commands
            byte byteLocation = byteLOCATION_USER;
            byte byteFile = nLength > 8 ? abyteRequest[bGT7xx ? 8 : 7] : (byte)0;
            uint uiScreen = 0;
            if (bGT7xx && nLength >= 14)
            {
                byteLocation = abyteRequest[7];
                uiScreen = ReadUInt(abyteRequest, 9);
            }
            else if (!bGT7xx && nLength >= 12)
            {
                uiScreen = byteFile == byteFILE_TRUE_TYPE_FONT ? (uint)((abyteRequest[8] << 16) | (abyteRequest[9] << 8) | abyteRequest[10]) : (uint)((abyteRequest[8] << 8) | abyteRequest[9]);
            }
            // A protected panel refuses file access until the access mode is set
            if (m_strPassword.Length > 0 && !m_bAccessGranted && new byte[] { 0x00, 0x01, 0x02, 0x03, 0x09, 0x14, 0x15, 0x80, 0x82, 0x83, 0x84, 0x85, 0x86 }.Contains(byteCommand))
                return Frame(byteCommand, byteRESULT_PASSWORD_PROTECTED, nBlock, null);

            switch (byteCommand)
            {
                case 0x12:
                case 0x1A:
                    return Frame(byteCommand, byteRESULT_OK, nBlock, Status(byteCommand == 0x1A));
                case 0x10:
                    m_bAccessGranted = abyteRequest[7] == 0x01;
                    return Frame(byteCommand, byteRESULT_OK, nBlock, null);
                case 0x09:
                    // Clearing the user memory removes the user files and PLC drivers and restarts
                    // the panel; the password stays.
                    foreach (ulong ulKey in m_dictFiles.Keys.Where(k => (byte)(k >> 40) == byteLOCATION_USER).ToList())
                        m_dictFiles.Remove(ulKey);
                    m_aabyteDriver = new byte[4][];
                    m_bAccessGranted = false;
                    return Frame(byteCommand, byteRESULT_OK, nBlock, null);
                case 0x20:
                    m_bAccessGranted = false;
                    m_abyteWriteBuffer = null;
                    return Frame(byteCommand, byteRESULT_OK, nBlock, null);
                case 0x01:
                case 0x03:
                case 0x82:
                case 0x83:
                    return ReadFileBlock(byteCommand, byteLocation, byteFile, uiScreen, nBlock, bGT7xx ? 8192 : 1024);
                case 0x14:
                    return Frame(byteCommand, byteRESULT_OK, nBlock, new byte[] { (byte)(ReadFile(byteLocation, byteFile, uiScreen) != null ? 1 : 0) });
                case 0x15:
                case 0x84:
                case 0x85:
                    return ReadFileInformation(byteCommand, byteLocation, byteFile, uiScreen, nBlock);
                case 0x00:
                case 0x80:
                    return WriteFileBlock(abyteRequest, nBlock, byteCommand == 0x00);
                case 0x02:
                case 0x86:
                    if (byteFile == byteFILE_BASE_SCREEN && uiScreen == uiSCREEN_PASSWORD)
                        m_strPassword = "";
                    else
                        m_dictFiles.Remove(Key(byteLocation, byteFile, uiScreen));
                    return Frame(byteCommand, byteRESULT_OK, nBlock, null);
                case 0x55:
                case 0x56:
                    return SendSRecord(byteCommand, m_abyteFirmware, nFIRMWARE_ADDRESS);
                case 0x57:
                case 0x58:
                    return SendSRecord(byteCommand, m_aabyteDriver[0], 0);
                case 0x60:
                case 0x63:
                    m_byteWriteMode = byteCommand;
                    m_listSRecordDriver.Clear();
                    m_listSRecordFirmware.Clear();
                    return Frame(byteCommand, byteRESULT_OK, nBlock, null);
                case 0x62:
                    if (m_listSRecordDriver.Count > 0)
                        m_aabyteDriver[0] = m_listSRecordDriver.ToArray();
                    if (m_listSRecordFirmware.Count > 0)
                        m_abyteFirmware = m_listSRecordFirmware.ToArray();
                    m_byteWriteMode = 0;
                    return Frame(byteCommand, byteRESULT_OK, nBlock, null);
                default:
                    // 0x81 / 0x87: the firmware is copied between ROM and the file area; the first
                    // poll starts the copy, the next one finds it done.
                    if (++m_nCopyPolls < 2)
                        return Frame(byteCommand, byteRESULT_COPY_IN_PROCESS, nBlock + 1, null);
                    m_nCopyPolls = 0;
                    if (byteCommand == 0x87)
                        m_abyteFirmwareFile = m_abyteFirmware;
                    else if (m_abyteFirmwareFile != null)
                        m_abyteFirmware = m_abyteFirmwareFile;
                    else
                        return Frame(byteCommand, byteRESULT_ILLEGAL_DATA, nBlock, null);
                    return Frame(byteCommand, byteRESULT_OK, nBlock + 1, null);
            }
        }

        byte[] Status(bool bExtended)
        {
            byte[] abyteStatus = new byte[bExtended ? 21 : 13];         // from index 8 of the frame
            int nFirmware = Version(m_abyteFirmware);
            abyteStatus[0] = m_byteType;
            abyteStatus[1] = (byte)(nFirmware >> 8);
            abyteStatus[11] = (byte)nFirmware;
            for (int nSlot = 0; nSlot < (bExtended ? 4 : 1); nSlot++)
            {
                int nIndex = nSlot == 0 ? 2 : 9 + 3 * nSlot;
                int nVersionIndex = nSlot == 0 ? 9 : nIndex + 1;
                byte[] abyteDriver = m_aabyteDriver[nSlot];
                abyteStatus[nIndex] = abyteDriver != null ? abyteDriver[0] : (byte)0xFF;
                abyteStatus[nVersionIndex] = abyteDriver != null ? abyteDriver[1] : (byte)0;
                abyteStatus[nVersionIndex + 1] = abyteDriver != null ? abyteDriver[2] : (byte)0;
            }
            return abyteStatus;
        }

        /// <summary>A file as the panel hands it out, or null if there is none.</summary>
        byte[] ReadFile(byte byteLocation, byte byteFile, uint uiScreen)
        {
            if (byteLocation == byteLOCATION_SYSTEM && byteFile == byteFILE_PLC_DRIVER)
                return uiScreen < 4 && m_aabyteDriver[uiScreen] != null ? s_abyteELF.Concat(m_aabyteDriver[uiScreen]).ToArray() : null;
            if (byteLocation == byteLOCATION_FIRMWARE && byteFile == byteFILE_FIRMWARE)
                return m_abyteFirmwareFile != null ? PanelFile(byteLocation, byteFile, 0, m_abyteFirmwareFile) : null;
            if (byteFile == byteFILE_BASE_SCREEN && uiScreen == uiSCREEN_PASSWORD)
                return m_strPassword.Length > 0 ? PanelFile(byteLocation, byteFile, uiScreen, PasswordScreen()) : null;
            byte[] abyteContent;
            return m_dictFiles.TryGetValue(Key(byteLocation, byteFile, uiScreen), out abyteContent) ? PanelFile(byteLocation, byteFile, uiScreen, abyteContent) : null;
        }

        /// <summary>Block b carries part b of the file; the next block number is 1 after the last part.</summary>
        byte[] ReadFileBlock(byte byteCommand, byte byteLocation, byte byteFile, uint uiScreen, int nBlock, int nBlockSize)
        {
            byte[] abyteFile = ReadFile(byteLocation, byteFile, uiScreen);
            int nStart = (nBlock - 1) * nBlockSize;
            if (abyteFile == null || nBlock < 1 || nStart > abyteFile.Length)
                return Frame(byteCommand, byteRESULT_FILE_NOT_AVAILABLE, nBlock, null);
            int nCount = Math.Min(nBlockSize, abyteFile.Length - nStart);
            return Frame(byteCommand, byteRESULT_OK, nStart + nCount >= abyteFile.Length ? 1 : nBlock + 1, abyteFile.Skip(nStart).Take(nCount).ToArray());
        }

        /// <summary>Whether the asked screen exists, and the next screen of the same file code.</summary>
        byte[] ReadFileInformation(byte byteCommand, byte byteLocation, byte byteFile, uint uiScreen, int nBlock)
        {
            byte[] abyteContent;
            bool bFound = m_dictFiles.TryGetValue(Key(byteLocation, byteFile, uiScreen), out abyteContent);
            ulong[] aulNext = m_dictFiles.Keys.Where(k => k > Key(byteLocation, byteFile, uiScreen) && k <= Key(byteLocation, byteFile, uint.MaxValue)).Take(1).ToArray();
            uint uiNext = aulNext.Length > 0 ? (uint)aulNext[0] : 0;
            byte byteNextFile = aulNext.Length > 0 ? byteFile : byteFILE_END;
            List<byte> listData = new List<byte> { (byte)(bFound ? 1 : 0) };
            if (byteCommand == 0x15)
            {
                listData.Add(byteNextFile);
                listData.AddRange(byteFile == byteFILE_TRUE_TYPE_FONT ? new byte[] { (byte)(uiNext >> 16), (byte)(uiNext >> 8), (byte)uiNext } : new byte[] { (byte)(uiNext >> 8), (byte)uiNext, 0 });
            }
            else if (byteCommand == 0x85)
            {
                listData.AddRange(new byte[] { (byte)(uiNext >> 16), (byte)(uiNext >> 8), (byte)uiNext, byteNextFile });
            }
            else
            {
                if (bFound)
                {
                    // size, two reserved bytes, then the title (the content's first words)
                    byte[] abyteTitle = abyteContent.Take(Math.Min(abyteContent.Length, 16)).ToArray();
                    listData.AddRange(UIntBytes((uint)abyteContent.Length).Concat(new byte[] { 0, 0, (byte)abyteTitle.Length }).Concat(abyteTitle));
                }
                listData.Add((byte)(aulNext.Length > 0 ? 1 : 0));
                if (aulNext.Length > 0)
                    listData.AddRange(UIntBytes(uiNext));
            }
            return Frame(byteCommand, byteRESULT_OK, nBlock, listData.ToArray());
        }

        /// <summary>
        /// Blocks count down to 1; the first block of a GTx2 file carries two extra bytes (00 01).
        /// At block 1 the received files are stored where their headers say.
        /// </summary>
        byte[] WriteFileBlock(byte[] abyteRequest, int nBlock, bool bGTx2)
        {
            int nStart = (bGTx2 && m_abyteWriteBuffer == null) ? 9 : 7;
            m_abyteWriteBuffer = (m_abyteWriteBuffer ?? new byte[0]).Concat(abyteRequest.Skip(nStart).Take(abyteRequest.Length - 1 - nStart)).ToArray();
            if (nBlock != 1)
                return Frame(abyteRequest[4], byteRESULT_OK, nBlock, null);

            byte[] abyteData = m_abyteWriteBuffer;
            m_abyteWriteBuffer = null;
            for (int nOffset = 0; nOffset < abyteData.Length; )
            {
                int nFileLength = abyteData.Length - nOffset >= 14 ? (int)ReadUInt(abyteData, nOffset) + 4 : 0;
                if (nFileLength < 14 || nOffset + nFileLength > abyteData.Length)
                    return Frame(abyteRequest[4], byteRESULT_ILLEGAL_DATA, nBlock, null);
                byte byteLocation = abyteData[nOffset + 8], byteFile = abyteData[nOffset + 9];
                uint uiScreen = ReadUInt(abyteData, nOffset + 10);
                byte[] abyteContent = abyteData.Skip(nOffset + 14).Take(nFileLength - 14).ToArray();
                if (byteLocation == byteLOCATION_SYSTEM && byteFile == byteFILE_PLC_DRIVER && uiScreen < 4)
                    m_aabyteDriver[uiScreen] = abyteContent.Skip(s_abyteELF.Length).ToArray();
                else if (byteLocation == byteLOCATION_FIRMWARE && byteFile == byteFILE_FIRMWARE)
                    m_abyteFirmwareFile = abyteContent;
                else if (byteFile == byteFILE_BASE_SCREEN && uiScreen == uiSCREEN_PASSWORD)
                    m_strPassword = DecodePassword(abyteContent);
                else
                    m_dictFiles[Key(byteLocation, byteFile, uiScreen)] = abyteContent;
                nOffset += nFileLength;
            }
            return Frame(abyteRequest[4], byteRESULT_OK, nBlock, null);
        }

        /// <summary>
        /// The password screen ends with a key byte k and eight bytes holding the password
        /// backwards, each character plus k (modulo 256), closed by 0 + k.
        /// </summary>
        byte[] PasswordScreen()
        {
            bool bGT7xx = s_abyteTypesGT7xx.Contains(m_byteType);
            byte[] abyteScreen = new byte[bGT7xx ? 53 : 32];
            byte byteKey = (byte)(0xC0 + m_strPassword.Length);
            abyteScreen[abyteScreen.Length - 9] = byteKey;
            for (int nChar = 0; nChar < 8; nChar++)
                abyteScreen[abyteScreen.Length - 1 - nChar] = (byte)((nChar < m_strPassword.Length ? m_strPassword[nChar] : 0) + byteKey);
            return abyteScreen;
        }

        static string DecodePassword(byte[] abyteScreen)
        {
            string strPassword = "";
            byte byteKey = abyteScreen[abyteScreen.Length - 9];
            for (int nChar = 0; nChar < 8 && abyteScreen[abyteScreen.Length - 1 - nChar] != byteKey; nChar++)
                strPassword += (char)(byte)(abyteScreen[abyteScreen.Length - 1 - nChar] - byteKey);
            return strPassword;
        }

        /// <summary>
        /// Uploads firmware (from address 0x8000) or PLC driver (from 0) as Motorola S1 records of 16
        /// bytes, one per request, then the end record; GT01, GT11 and GT21 close each with a CR.
        /// </summary>
        byte[] SendSRecord(byte byteCommand, byte[] abyteContent, int nBaseAddress)
        {
            if (byteCommand != m_byteSRecordCommand)
                m_nSRecordIndex = 0;
            m_byteSRecordCommand = byteCommand;
            bool bGT01 = s_abyteTypesGT01_GT11_GT21.Contains(m_byteType);
            int nOffset = 16 * m_nSRecordIndex++;
            List<byte> listRecord = new List<byte>();
            string strType = bGT01 ? "S8" : "S7";
            if (abyteContent != null && nOffset < abyteContent.Length)
            {
                listRecord.AddRange(new byte[] { (byte)((nBaseAddress + nOffset) >> 8), (byte)(nBaseAddress + nOffset) });
                listRecord.AddRange(abyteContent.Skip(nOffset).Take(16));
                strType = "S1";
            }
            else
            {
                listRecord.AddRange(new byte[bGT01 ? 3 : 4]);
                m_nSRecordIndex = 0;
            }
            listRecord.Insert(0, (byte)(listRecord.Count + 1));
            listRecord.Add((byte)~listRecord.Aggregate(0, (nSum, b) => nSum + b));
            string strRecord = strType + string.Concat(listRecord.Select(b => b.ToString("X2"))) + (bGT01 ? "\r" : "");
            return Frame(byteCommand, byteRESULT_OK, 1, Encoding.ASCII.GetBytes(strRecord));
        }

        /// <summary>
        /// A raw S-record after 0x60 or 0x63: data records are collected as firmware or PLC driver by
        /// their address; the end record completes a firmware after 0x63, otherwise 0x62 does.
        /// </summary>
        byte[] ReceiveSRecord(byte[] abyteRecord)
        {
            string strRecord = Encoding.ASCII.GetString(abyteRecord).TrimEnd('\r');
            byte[] abyteValues = Enumerable.Range(0, (strRecord.Length - 2) / 2).Select(i => Convert.ToByte(strRecord.Substring(2 + 2 * i, 2), 16)).ToArray();
            if (abyteValues.Length < 4 || abyteValues[0] != abyteValues.Length - 1 || (byte)~abyteValues.Take(abyteValues.Length - 1).Aggregate(0, (nSum, b) => nSum + b) != abyteValues[abyteValues.Length - 1])
                return Frame(m_byteWriteMode, byteRESULT_BCC_ERROR, 1, null);
            if (strRecord[1] >= '1' && strRecord[1] <= '3')
            {
                int nAddressBytes = strRecord[1] - '0' + 1;
                int nAddress = abyteValues.Skip(1).Take(nAddressBytes).Aggregate(0, (n, b) => (n << 8) | b);
                (nAddress >= nFIRMWARE_ADDRESS ? m_listSRecordFirmware : m_listSRecordDriver).AddRange(abyteValues.Skip(1 + nAddressBytes).Take(abyteValues.Length - 2 - nAddressBytes));
            }
            else if (m_byteWriteMode == 0x63)
            {
                m_abyteFirmware = m_listSRecordFirmware.ToArray();
            }
            return Frame(m_byteWriteMode, byteRESULT_OK, 1, null);
        }

        static byte[] Frame(byte byteCommand, byte byteResult, int nBlock, byte[] abyteData)
        {
            abyteData = abyteData ?? new byte[0];
            int nLength = abyteData.Length + 4;
            byte[] abyteFrame = new byte[] { 0x7E, 0x01, (byte)(nLength >> 8), (byte)nLength, byteCommand, byteResult, (byte)(nBlock >> 8), (byte)nBlock }
                                .Concat(abyteData).Concat(new byte[1]).ToArray();
            abyteFrame[abyteFrame.Length - 1] = Bcc(abyteFrame, abyteFrame.Length - 1);
            return abyteFrame;
        }

        static byte Bcc(byte[] abyteData, int nCount)
        {
            byte byteBcc = 0;
            for (int i = 0; i < nCount; i++)
                byteBcc ^= abyteData[i];
            return byteBcc;
        }

        static byte[] PanelFile(byte byteLocation, byte byteFile, uint uiScreen, byte[] abyteContent)
        {
            int nLength = abyteContent.Length + 14;
            return UIntBytes((uint)nLength - 4).Concat(UIntBytes((uint)nLength - 8)).Concat(new byte[] { byteLocation, byteFile }).Concat(UIntBytes(uiScreen)).Concat(abyteContent).ToArray();
        }

        static ulong Key(byte byteLocation, byte byteFile, uint uiScreen)
        {
            return ((ulong)byteLocation << 40) | ((ulong)byteFile << 32) | uiScreen;
        }

        static uint ReadUInt(byte[] abyteData, int nIndex)
        {
            return (uint)((abyteData[nIndex] << 24) | (abyteData[nIndex + 1] << 16) | (abyteData[nIndex + 2] << 8) | abyteData[nIndex + 3]);
        }

        static byte[] UIntBytes(uint uiValue)
        {
            return new byte[] { (byte)(uiValue >> 24), (byte)(uiValue >> 16), (byte)(uiValue >> 8), (byte)uiValue };
        }

        static byte[] Record(ushort ushortVersion, string strText)
        {
            return new byte[] { (byte)(ushortVersion >> 8), (byte)ushortVersion }.Concat(Encoding.ASCII.GetBytes(strText)).ToArray();
        }

        static int Version(byte[] abyteRecord, int nIndex = 0)
        {
            return abyteRecord != null && abyteRecord.Length >= nIndex + 2 ? (abyteRecord[nIndex] << 8) | abyteRecord[nIndex + 1] : 0;
        }

        static string Text(byte[] abyteRecord, int nIndex)
        {
            return abyteRecord != null && abyteRecord.Length > nIndex ? Encoding.ASCII.GetString(abyteRecord, nIndex, abyteRecord.Length - nIndex) : "";
        }
    }
}

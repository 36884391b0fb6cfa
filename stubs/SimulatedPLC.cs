// Stand-in for the PLC behind the FP_CONNECT control, which can't be had here: a simulated PLC
// that starts from a plain-text device image in devices/plc/ and answers the control's PLC
// members from its own state (model, mode, program blocks, register areas, password, flash, ROM).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace FP_CONNECTLib
{
    public class SimulatedPLC
    {
        // Error codes of the control
        private const int iERROR_REFUSED = -20000;
        private const int iERROR_WRITEDATA_MISSING = -20002;
        private const int iERROR_DOWNLOAD_PLCCODE_MISSING = -20004;
        private const int iERROR_REGISTER_OUT_OF_RANGE = -20005;

        private const int iSPECIAL_DT_START = 90000;
        private const int iCLOCK_DT = 90054; // 3 BCD words: minute|second, day|hour, year-2000|month
        private const int iPASSWORD_RETRIES = 3;
        // A program holding this word serves the flash commands written to WR0: 2 copies the
        // flash to DT0.., 4 copies DT0.. to the flash; it answers by setting WR0 back to 0.
        private const string sFLASH_PROGRAM = "FLASHPROG";
        private const short shortFLASH_READ = 2, shortFLASH_WRITE = 4;

        private static readonly string[] astrAREAS = { "DT", "SV", "EV", "FL", "WL", "LD", "WR", "CEV", "CSV" };

        /// <summary>A test may pull the PLC's cable: every PLC call then fails.</summary>
        public bool m_bConnected = true;
        /// <summary>The PLC password; empty for none. A test may set one.</summary>
        public string m_strPassword = "";
        public bool m_bUploadProtected;

        private readonly string m_strImageFolder;
        private int[] m_anInformation = new int[25];
        private bool m_bRunMode;
        private bool m_bHasROM;
        private bool m_bUnlocked;
        private int m_nRetriesLeft = iPASSWORD_RETRIES;
        private string[] m_astrProgram;
        private string[] m_astrROM;
        private short[] m_ashortFlash;
        private Dictionary<string, short[]> m_dictAreas;
        private Dictionary<int, short> m_dictSpecialDT;
        private TimeSpan m_tsClockOffset;

        public SimulatedPLC(string strImageFolder, string strImageName)
        {
            m_strImageFolder = strImageFolder;
            Load(strImageName);
        }

        /// <summary>
        /// Starts the PLC from the device image devices/plc/strImageName.txt (format: README).
        /// </summary>
        public void Load(string strImageName)
        {
            m_anInformation = new int[25];
            m_astrProgram = new string[] { "", "" };
            m_astrROM = new string[] { "", "" };
            m_ashortFlash = null;
            m_dictAreas = new Dictionary<string, short[]>();
            m_dictSpecialDT = new Dictionary<int, short>();
            m_bRunMode = false;
            m_bHasROM = false;
            m_strPassword = "";
            m_bUnlocked = false;
            m_nRetriesLeft = iPASSWORD_RETRIES;
            m_tsClockOffset = TimeSpan.Zero;

            foreach (string strLine in File.ReadAllLines(Path.Combine(m_strImageFolder, strImageName + ".txt")))
            {
                int nEqual = strLine.IndexOf('=');
                if (strLine.StartsWith(";") || nEqual < 0)
                {
                    continue;
                }
                string strKey = strLine.Substring(0, nEqual).Trim();
                string strValue = strLine.Substring(nEqual + 1).Trim();
                switch (strKey)
                {
                    case "CODE": m_anInformation[0] = int.Parse(strValue); break;
                    case "FIRMWARE": m_anInformation[1] = int.Parse(strValue, NumberStyles.HexNumber); break;
                    case "PROGRAMS": m_anInformation[8] = int.Parse(strValue); break;
                    case "SIZE": m_anInformation[9] = int.Parse(strValue); break;
                    case "MODE": m_bRunMode = (strValue == "RUN"); break;
                    case "ROM": m_bHasROM = (strValue == "1"); break;
                    case "PASSWORD": m_strPassword = strValue; break;
                    case "PROGRAM1": m_astrProgram[0] = strValue; break;
                    case "PROGRAM2": m_astrProgram[1] = strValue; break;
                    case "ROM1": m_astrROM[0] = strValue; break;
                    case "ROM2": m_astrROM[1] = strValue; break;
                    case "FLASH": m_ashortFlash = new short[int.Parse(strValue)]; break;
                    default:
                        if (strKey.StartsWith("INFO"))
                        {
                            m_anInformation[int.Parse(strKey.Substring(4))] = int.Parse(strValue);
                        }
                        else if (astrAREAS.Contains(strKey))
                        {
                            m_dictAreas[strKey] = new short[int.Parse(strValue)];
                        }
                        else
                        {
                            // Content: <area><address>=<value>,<value>,...
                            short[] ashortValues = strValue.Split(',').Select(s => short.Parse(s.Trim())).ToArray();
                            string strError = "";
                            if (strKey.StartsWith("FLASH"))
                            {
                                Array.Copy(ashortValues, 0, m_ashortFlash, int.Parse(strKey.Substring(5)), ashortValues.Length);
                            }
                            else if (Write(strKey, ashortValues.Length, ashortValues, ref strError) != 0)
                            {
                                throw new InvalidDataException(strImageName + ": " + strLine + ": " + strError);
                            }
                        }
                        break;
                }
            }
        }

        private bool IsLocked()
        {
            return (m_strPassword.Length > 0) && !m_bUnlocked;
        }

        /// <summary>
        /// A program change needs PROG mode and an unlocked PLC.
        /// </summary>
        private bool MayChangeProgram(ref string rstrError)
        {
            if (m_bRunMode)
            {
                rstrError = "The PLC is in RUN mode.";
                return false;
            }
            if (IsLocked())
            {
                rstrError = "The PLC is password protected.";
                return false;
            }
            return true;
        }

        public object ReadPLCInformation(ref string rstrError)
        {
            int[] anInformation = (int[])m_anInformation.Clone();
            anInformation[3] = m_bRunMode ? 1 : 0;
            return anInformation;
        }

        public object IsPLCProtected(ref string rstrError)
        {
            return new short[] { (short)(m_bUploadProtected ? 1 : 0), (short)m_strPassword.Length,
                                 (short)(IsLocked() ? 255 : 0), (short)m_nRetriesLeft, (short)(m_bRunMode ? 1 : 0) };
        }

        /// <summary>
        /// Operation 2 logs in with the password, 3 logs out; 8 is added when the PLC is not running.
        /// </summary>
        public int PLCPasswordOperation(int nOperation, string strPassword, ref string rstrError)
        {
            switch (nOperation & 7)
            {
                case 2:
                    if (m_nRetriesLeft == 0)
                    {
                        rstrError = "No password retries left.";
                        return iERROR_REFUSED;
                    }
                    if (strPassword != m_strPassword)
                    {
                        m_nRetriesLeft--;
                        rstrError = "Wrong password.";
                        return iERROR_REFUSED;
                    }
                    m_bUnlocked = true;
                    m_nRetriesLeft = iPASSWORD_RETRIES;
                    return 0;
                case 3:
                    m_bUnlocked = false;
                    return 0;
            }
            rstrError = "Password operation " + nOperation + " is not supported.";
            return iERROR_REFUSED;
        }

        public object UploadPLCCode(int nProgram, ref string rstrError)
        {
            if (m_bUploadProtected || IsLocked())
            {
                rstrError = "The PLC is protected.";
                return null;
            }
            if (nProgram >= Math.Max(1, m_anInformation[8]))
            {
                rstrError = "The PLC has no program " + nProgram + ".";
                return null;
            }
            return new string[] { m_astrProgram[nProgram] };
        }

        public int DownloadPLCCode(int nProgram, ref string rstrCode, ref string rstrError)
        {
            if (string.IsNullOrEmpty(rstrCode))
            {
                rstrError = "No PLC code.";
                return iERROR_DOWNLOAD_PLCCODE_MISSING;
            }
            if (!MayChangeProgram(ref rstrError))
            {
                return iERROR_REFUSED;
            }
            if (nProgram >= Math.Max(1, m_anInformation[8]))
            {
                rstrError = "The PLC has no program " + nProgram + ".";
                return iERROR_REFUSED;
            }
            m_astrProgram[nProgram] = rstrCode;
            return 0;
        }

        public int ClearProgram(ref string rstrError)
        {
            if (!MayChangeProgram(ref rstrError))
            {
                return iERROR_REFUSED;
            }
            m_astrProgram = new string[] { "", "" };
            return 0;
        }

        public int ChangePLCMode(int nMode, ref string rstrError)
        {
            if (nMode != 0 && nMode != 1)
            {
                rstrError = "Invalid mode " + nMode + ".";
                return iERROR_REFUSED;
            }
            m_bRunMode = (nMode == 1);
            return 0;
        }

        /// <summary>
        /// FP2 family: nDirection 0 copies the program from RAM to ROM, 1 from ROM to RAM.
        /// </summary>
        public int MemoryTransfer(int nDirection, ref string rstrError)
        {
            if (!m_bHasROM)
            {
                rstrError = "The PLC has no ROM.";
                return iERROR_REFUSED;
            }
            if (!MayChangeProgram(ref rstrError))
            {
                return iERROR_REFUSED;
            }
            if (nDirection == 0)
            {
                m_astrROM = (string[])m_astrProgram.Clone();
            }
            else
            {
                m_astrProgram = (string[])m_astrROM.Clone();
            }
            return 0;
        }

        /// <summary>
        /// Splits "DT100" into the area and the address; false for an unknown area.
        /// </summary>
        private bool ParseAddress(string strAddress, out string rstrArea, out int rnAddress, ref string rstrError)
        {
            int nDigits = strAddress.IndexOfAny("0123456789".ToCharArray());
            rstrArea = (nDigits > 0) ? strAddress.Substring(0, nDigits) : strAddress;
            rnAddress = 0;
            if (nDigits < 0 || !int.TryParse(strAddress.Substring(nDigits), out rnAddress) || !m_dictAreas.ContainsKey(rstrArea)
                && !(rstrArea == "DT" && rnAddress >= iSPECIAL_DT_START))
            {
                rstrError = "The PLC has no register " + strAddress + ".";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads |nCount| words from strStartAddress on, e.g. "DT0".
        /// </summary>
        public object Read(string strStartAddress, int nCount, ref string rstrError)
        {
            string strArea;
            int nAddress;
            nCount = Math.Abs(nCount);
            if (!ParseAddress(strStartAddress, out strArea, out nAddress, ref rstrError))
            {
                return null;
            }
            short[] ashortWords = new short[nCount];
            if (nAddress >= iSPECIAL_DT_START)
            {
                DateTime dtClock = DateTime.Now + m_tsClockOffset;
                short[] ashortClock = { ToBCD(dtClock.Minute, dtClock.Second), ToBCD(dtClock.Day, dtClock.Hour),
                                        ToBCD(dtClock.Year - 2000, dtClock.Month) };
                for (int i = 0; i < nCount; i++)
                {
                    int nRegister = nAddress + i;
                    short shortValue;
                    m_dictSpecialDT.TryGetValue(nRegister, out shortValue);
                    ashortWords[i] = (nRegister >= iCLOCK_DT && nRegister < iCLOCK_DT + 3) ? ashortClock[nRegister - iCLOCK_DT] : shortValue;
                }
                return ashortWords;
            }
            short[] ashortArea = m_dictAreas[strArea];
            if (nAddress + nCount > ashortArea.Length)
            {
                rstrError = "Register out of range: " + strStartAddress + ";" + nCount;
                return null;
            }
            Array.Copy(ashortArea, nAddress, ashortWords, 0, nCount);
            return ashortWords;
        }

        /// <summary>
        /// Writes |nCount| words (short[] or ushort[]) from strStartAddress on.
        /// </summary>
        public int Write(string strStartAddress, int nCount, object data, ref string rstrError)
        {
            string strArea;
            int nAddress;
            nCount = Math.Abs(nCount);
            short[] ashortData = (data is ushort[]) ? ((ushort[])data).Select(u => (short)u).ToArray() : data as short[];
            if (ashortData == null || ashortData.Length < nCount)
            {
                rstrError = "Write data missing.";
                return iERROR_WRITEDATA_MISSING;
            }
            if (!ParseAddress(strStartAddress, out strArea, out nAddress, ref rstrError))
            {
                return iERROR_REGISTER_OUT_OF_RANGE;
            }
            if (nAddress >= iSPECIAL_DT_START)
            {
                for (int i = 0; i < nCount; i++)
                {
                    m_dictSpecialDT[nAddress + i] = ashortData[i];
                }
                if (nAddress <= iCLOCK_DT && nAddress + nCount >= iCLOCK_DT + 3)
                {
                    return SetClock(ashortData, iCLOCK_DT - nAddress, ref rstrError);
                }
                return 0;
            }
            short[] ashortArea = m_dictAreas[strArea];
            if (nAddress + nCount > ashortArea.Length)
            {
                rstrError = "Register out of range: " + strStartAddress + ";" + nCount;
                return iERROR_REGISTER_OUT_OF_RANGE;
            }
            Array.Copy(ashortData, 0, ashortArea, nAddress, nCount);
            if (strArea == "WR" && nAddress == 0)
            {
                RunFlashProgram();
            }
            return 0;
        }

        /// <summary>
        /// The flash program, while running, serves the command in WR0.
        /// </summary>
        private void RunFlashProgram()
        {
            short[] ashortWR = m_dictAreas["WR"];
            if (!m_bRunMode || m_ashortFlash == null || !m_astrProgram[0].Contains(sFLASH_PROGRAM))
            {
                return;
            }
            short[] ashortDT = m_dictAreas["DT"];
            int nWords = Math.Min(m_ashortFlash.Length, ashortDT.Length);
            if (ashortWR[0] == shortFLASH_READ)
            {
                Array.Copy(m_ashortFlash, ashortDT, nWords);
                ashortWR[0] = 0;
            }
            else if (ashortWR[0] == shortFLASH_WRITE)
            {
                Array.Copy(ashortDT, m_ashortFlash, nWords);
                ashortWR[0] = 0;
            }
        }

        private int SetClock(short[] ashortData, int nOffset, ref string rstrError)
        {
            try
            {
                DateTime dtClock = new DateTime(FromBCD(ashortData[nOffset + 2] >> 8) + 2000, FromBCD(ashortData[nOffset + 2]),
                                                FromBCD(ashortData[nOffset + 1] >> 8), FromBCD(ashortData[nOffset + 1]),
                                                FromBCD(ashortData[nOffset] >> 8), FromBCD(ashortData[nOffset]));
                m_tsClockOffset = dtClock - DateTime.Now;
                return 0;
            }
            catch (ArgumentException)
            {
                rstrError = "Invalid clock value.";
                return iERROR_REGISTER_OUT_OF_RANGE;
            }
        }

        private static short ToBCD(int nHigh, int nLow)
        {
            return (short)(((nHigh / 10) << 12) | ((nHigh % 10) << 8) | ((nLow / 10) << 4) | (nLow % 10));
        }

        private static int FromBCD(int nByte)
        {
            return ((nByte >> 4) & 0x0F) * 10 + (nByte & 0x0F);
        }
    }
}

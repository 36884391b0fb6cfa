/*
 * Identifies GT panel models and checks the data exchanged with them. Two checksum modes are
 * supported: an XOR byte over binary frames, and a Motorola S-record sum taken over pairs of hex
 * characters. Panel type codes are sorted into series, and the series decides which checksum, end
 * record, firmware minimum and display name apply. The binary panel replies are checked for their
 * header, the echoed command and a result code. Two static self-tests confirm that every expected
 * firmware file and GT7xx PLC driver file is present on disk. Instance members read the panel type
 * and firmware version from the shared m_Data container.
 */
using System;
using System.IO.Ports;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using PLCandGTUpDownLoader.Properties;
using System.Runtime.CompilerServices;

namespace PLCandGTUpDownLoader
{
    public partial class GT_Loader
    {
        /// <summary>
        /// Checks the checksum at the end of a received block against one recalculated from the
        /// block's contents. A null block, or any mismatch, yields ERROR_IN_RESPONSE_FORMAT. Which
        /// layout applies depends on the flag passed in and on the panel type currently held in
        /// m_Data.
        /// </summary>
        enumTransferResult VerifyTransferDataBCC(byte[] abyteData, bool bIsMotorolaSRecord = false)
        {
            if (abyteData != null)
            {
                // The two locals start with different values, so a path that never sets them
                // cannot compare equal by accident.
                int iLength = abyteData.Length;
                byte byteCalculatedChecksum = 0;
                byte byteReceivedChecksum = 1;

                if (bIsMotorolaSRecord)
                {
                    byte[] abyteChecksumAscii = new byte[2];

                    // On GT01, GT11 and GT21 panels the final byte of the record is excluded, so
                    // the checksum characters are the two bytes before it. For example, the
                    // 13-byte "S804000000FB\r" is treated as 12 bytes, and the checksum is read
                    // from "FB".
                    if (IsGT01_GT11_GT21())
                        --iLength;

                    // Passing iLength - 1 leaves CreateChecksum's loop bound at iLength - 3. The
                    // hex pairs start at index 2, and the last pair ends just before the two
                    // checksum characters. For "S804000000FB" the pairs 04, 00, 00 and 00 sum to
                    // 0x04, and ~0x04 is 0xFB, which matches.
                    byteCalculatedChecksum = CreateChecksum(abyteData, iLength - 1, true);
                    abyteChecksumAscii[0] = abyteData[iLength - 2];
                    abyteChecksumAscii[1] = abyteData[iLength - 1];
                    byteReceivedChecksum = Convert_2ASCII_To_1Byte(abyteChecksumAscii)[0];
                }
                else
                {
                    // For binary frames, every byte except the last is XORed, and the last byte is
                    // the transmitted check byte.
                    byteCalculatedChecksum = CreateChecksum(abyteData, iLength - 1, false);
                    byteReceivedChecksum = abyteData[iLength - 1];
                }

                if (byteCalculatedChecksum == byteReceivedChecksum)
                    return enumTransferResult.NOERROR;
            }

            return enumTransferResult.ERROR_IN_RESPONSE_FORMAT;
        }

        /// <summary>
        /// Computes either the S-record checksum or a plain XOR over the first iLength bytes. In
        /// S-record mode, iLength is one less than the number of bytes considered, as set up by
        /// VerifyTransferDataBCC.
        /// </summary>
        static byte CreateChecksum(byte[] abyteData, int iLength, bool bIsMotorolaSRecordFormat)
        {
            byte byteChecksum = 0;

            if (bIsMotorolaSRecordFormat)
            {
                // Starts at index 2 to skip the two record-type characters, such as "S8". Each
                // pass consumes two characters, because iIndex is also advanced inside the body.
                for (int iIndex = 2; iIndex < iLength - 2; ++iIndex)
                {
                    byte[] abyteAscii = new byte[2];
                    abyteAscii[0] = abyteData[iIndex++];
                    abyteAscii[1] = abyteData[iIndex];

                    byte[] abyteValue = Convert_2ASCII_To_1Byte(abyteAscii);
                    // An empty result means the high character of the pair was a carriage return,
                    // which marks the end of the record, so summing stops there.
                    if (abyteValue.Length == 0)
                        break;

                    // Byte addition wraps modulo 256, so only the low byte of the running sum is
                    // kept, as the S-record checksum requires.
                    byteChecksum += abyteValue[0];
                }

                // The S-record checksum is the ones' complement of the summed bytes. For example,
                // 0x05 becomes 0xFA.
                byteChecksum = (byte)~byteChecksum;
            }
            else
            {
                // For binary data, XOR over an empty range (iLength of 0 or less) returns 0.
                for (int iIndex = 0; iIndex < iLength; ++iIndex)
                    byteChecksum ^= abyteData[iIndex];
            }

            return byteChecksum;
        }

        /// <summary>
        /// Converts a run of ASCII hex characters into bytes, taking two characters per byte, so
        /// "FB" yields { 0xFB }. Null or empty input returns null rather than an empty array.
        /// </summary>
        static byte[] Convert_2ASCII_To_1Byte(byte[] abyteAscii)
        {
            if (abyteAscii == null || abyteAscii.Length == 0)
                return null;

            // Sized for the worst case and trimmed afterwards, because each pair produces a single
            // byte and a carriage return can end the run early.
            byte[] abyteResult = new byte[abyteAscii.Length];
            int iResultLength = 0;

            for (int iIndex = 0; iIndex < abyteAscii.Length; ++iIndex)
            {
                // The post-increment moves iIndex to the low character, and the loop's own
                // increment then moves it to the next pair.
                char cHighNibble = char.ToUpper((char)abyteAscii[iIndex++]);
                // Only the high position is tested for a carriage return, so a terminator that
                // falls on a pair boundary ends the conversion.
                if (cHighNibble == '\r')
                    break;

                // Letters are upper-cased first, so 'a' to 'f' map to 10 to 15 just like 'A' to
                // 'F'.
                if (cHighNibble <= '9')
                    cHighNibble = (char)(cHighNibble - '0');
                else
                    cHighNibble = (char)(cHighNibble - 'A' + 10);

                char cLowNibble = char.ToUpper((char)abyteAscii[iIndex]);
                if (cLowNibble <= '9')
                    cLowNibble = (char)(cLowNibble - '0');
                else
                    cLowNibble = (char)(cLowNibble - 'A' + 10);

                // For example, 'F' (15) and 'B' (11) combine as (15 << 4) | 11, which is 0xFB.
                abyteResult[iResultLength++] = (byte)((cHighNibble << 4) | cLowNibble);
            }

            // Trims the buffer to the number of pairs actually converted. It is empty if the first
            // character was a carriage return.
            Array.Resize(ref abyteResult, iResultLength);

            return abyteResult;
        }

        /// <summary>
        /// Builds the S-record end record, terminated by a carriage return. Most panels get an S7
        /// record with a four-byte address; GT01, GT11 and GT21 get an S8 record with a three-byte
        /// address. Each embedded checksum follows the rule in CreateChecksum: 05 gives FA, and 04
        /// gives FB.
        /// </summary>
        static byte[] CreateSRecordEndRecord_GTx2(enumGTTypeCode eGTTypeCode)
        {
            if (!IsGT01_GT11_GT21(eGTTypeCode))
                return Encoding.ASCII.GetBytes("S70500000000FA\r");

            return Encoding.ASCII.GetBytes("S804000000FB\r");
        }

        /// <summary>
        /// Tests whether a response is the end record for the given panel type by comparing byte by
        /// byte.
        /// </summary>
        static bool IsSEndRecord_GTx2(byte[] abyteResponse, enumGTTypeCode eGTTypeCode)
        {
            byte[] abyteEndRecord = CreateSRecordEndRecord_GTx2(eGTTypeCode);
            // Only the shorter of the two lengths is compared. A response that is a prefix of the
            // end record, including an empty one, therefore counts as a match.
            int iCompareLength = Math.Min(abyteEndRecord.Length, abyteResponse.Length);

            for (int iIndex = 0; iIndex < iCompareLength; ++iIndex)
            {
                if (abyteResponse[iIndex] != abyteEndRecord[iIndex])
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Wraps EvaluateResponse and keeps only the three results a caller can continue with: OK,
        /// firmware copy in progress, and password protected.
        /// </summary>
        static enumTransferResult EvaluateResponseOK(byte[] abyteResponse, enumGtCommandCode eGtCommandCode = enumGtCommandCode.INVALID, int iLastIndexMinimum = -1)
        {
            enumTransferResult eResult = EvaluateResponse(abyteResponse, eGtCommandCode, iLastIndexMinimum);

            if (eResult == enumTransferResult.NOERROR
             || eResult == enumTransferResult.COPY_FIRMWARE_DATA_IN_PROCESS
             || eResult == enumTransferResult.PASSWORD_PROTECTED)
                return eResult;

            // Every other outcome, including a bad header or a command mismatch, is reported as
            // ERROR_WRONG_RESPONSE_RESULT. This means callers of this wrapper cannot tell a format
            // fault from a rejected command.
            return enumTransferResult.ERROR_WRONG_RESPONSE_RESULT;
        }

        /// <summary>
        /// Parses the binary reply header. Byte 0 must be 0x7E and byte 1 must be 0x01. Byte 4
        /// echoes the command, and byte 5 holds the result code.
        /// </summary>
        static enumTransferResult EvaluateResponse(byte[] abyteResponse, enumGtCommandCode eGtCommandCode = enumGtCommandCode.INVALID, int iLastIndexMinimum = -1)
        {
            // The reply must contain index 5 and, if the caller asks, a later index. For example,
            // iLastIndexMinimum = 9 requires at least 10 bytes, while the default of -1 requires
            // 6.
            if (abyteResponse == null || abyteResponse.Length < Math.Max(5, iLastIndexMinimum) + 1)
                return enumTransferResult.ERROR_IN_RESPONSE_FORMAT;

            // The echoed command is checked only when a real command code is given. Passing
            // INVALID accepts a reply to any command.
            if (abyteResponse[0] != 0x7E || abyteResponse[1] != 0x01
             || (eGtCommandCode != enumGtCommandCode.INVALID && abyteResponse[4] != (byte)eGtCommandCode))
                return enumTransferResult.ERROR_IN_RESPONSE_FORMAT;

            // Result codes outside the three handled cases fall through to
            // ERROR_WRONG_RESPONSE_RESULT.
            switch ((enumGtResponseResult)abyteResponse[5])
            {
                case enumGtResponseResult.OK:
                    return enumTransferResult.NOERROR;
                case enumGtResponseResult.COPY_FIRMWARE_DATA_IN_PROCESS:
                    return enumTransferResult.COPY_FIRMWARE_DATA_IN_PROCESS;
                case enumGtResponseResult.PASSWORD_PROTECTED:
                    return enumTransferResult.PASSWORD_PROTECTED;
            }

            return enumTransferResult.ERROR_WRONG_RESPONSE_RESULT;
        }

        /// <summary>
        /// Keeps a reference to the owning FPGT_Loader, creates an empty transfer container, and
        /// starts with the panel marked as not password protected.
        /// </summary>
        public GT_Loader(FPGT_Loader fpgt_Loader)
        {
            m_FPGT_Loader = fpgt_Loader;

            m_Data = new GT_UpDownTransfer();
            
            m_bThePanelIsProtected = false;
        }

        public bool IsFirmwareDataAvailableInProject()
        {
            return (m_Data.m_arraylist_abyteFirmwareCode.Count > 0);
        }

        /// <summary>
        /// The file path is derived from the panel type and firmware version currently in m_Data.
        /// The result is true only for GT7xx panels whose firmware file exists on disk.
        /// </summary>
        public bool IsFirmwareDataAvailableInFile()
        {
            string strPathFileName;
            strPathFileName = GetFirmwarePathFileName((enumGTTypeCode)this.m_Data.m_byteGTType, this.m_Data.m_nFirmwareVersion);

            return (IsGT7xx() && File.Exists(strPathFileName));
        }

        /// <summary>
        /// True if any of the firmware, screen data or PLC driver lists holds at least one entry.
        /// </summary>
        public bool IsDataAvailableForDownload()
        {
            return (IsFirmwareDataAvailableInProject() || (m_Data.m_arraylist_abyteUserDataScreen.Count > 0) || (m_Data.m_arraylist_abytePLCDriverCode.Count > 0));
        }

        /// <summary>
        /// Firmware counts as available if it is already in the project, or if it can be loaded
        /// from a GT7xx firmware file.
        /// </summary>
        public bool IsFirwmareDataAvailableForDownload()
        {
            return (IsFirmwareDataAvailableInProject() || IsFirmwareDataAvailableInFile());
        }

        /// <summary>
        /// Self-test of the firmware file set. It walks all 256 possible type codes and collects
        /// candidate firmware versions for each. It then requires a file for every version above
        /// zero. The first missing file shows an error box and ends the test with false.
        /// </summary>
        static bool TestConfiguration_ReadFirmwareFile()
        {
            uint uFirmwareFileCount = 0;

            for (int iGTPanelType = 0; iGTPanelType <= byte.MaxValue; ++iGTPanelType)
            {
                List<int> oListFirmwareVersions = new List<int>();

                // Message boxes are suppressed here, because most of the 256 codes are not real
                // panel types and would otherwise each raise a prompt.
                oListFirmwareVersions.Add((int)GetGTPanelMinimumFirmwareVersion_GTx2((enumGTTypeCode)iGTPanelType, 0, false));
                oListFirmwareVersions.Add((int)GetGTPanelLastFirmwareVersionNotSupportingUploadOfFirmwareAndPLCDrivers_GT7xx((enumGTTypeCode)iGTPanelType, false));
                switch (GetGTSeriesCode((enumGTTypeCode)iGTPanelType, false))
                {
                    case enumGTSeriesCode.GT12:
                        // 4394 is 0x112A, which selects the separate GT12M_6MB_121B minimum. This
                        // adds that variant's file alongside the one added above.
                        oListFirmwareVersions.Add((int)GetGTPanelMinimumFirmwareVersion_GTx2((enumGTTypeCode)iGTPanelType, 4394, true));
                        break;
                    case enumGTSeriesCode.GT703:
                    case enumGTSeriesCode.GT704:
                        // Adds seven versions, 0x1400 through 0x1460 in steps of 0x10.
                        for (int iFirmwareVersion = 0x1400; iFirmwareVersion < 0x1470; iFirmwareVersion += 0x10)
                            oListFirmwareVersions.Add(iFirmwareVersion);
                        break;
                    // GT707 adds ten versions: 0x1400, then 0x1500 to 0x1510, then 0x1600 to
                    // 0x1660 in steps of 0x10.
                    case enumGTSeriesCode.GT707:
                        oListFirmwareVersions.Add(0x1400);
                        oListFirmwareVersions.Add(0x1500);
                        oListFirmwareVersions.Add(0x1510);
                        oListFirmwareVersions.Add(0x1600);
                        oListFirmwareVersions.Add(0x1610);
                        oListFirmwareVersions.Add(0x1620);
                        oListFirmwareVersions.Add(0x1630);
                        oListFirmwareVersions.Add(0x1640);
                        oListFirmwareVersions.Add(0x1650);
                        oListFirmwareVersions.Add(0x1660);
                        break;
                }

                foreach (int iFirmwareVersion in oListFirmwareVersions.ToArray())
                {
                    // Versions at or below zero are skipped and not counted, so series without a
                    // firmware minimum add nothing.
                    if (iFirmwareVersion > 0)
                    {
                        ++uFirmwareFileCount;
                        string strPathFileName = GetFirmwarePathFileName((enumGTTypeCode)iGTPanelType, iFirmwareVersion);

                        if (!File.Exists(strPathFileName))
                        {
                            CMessageBox.ShowError(Resources.IDS_CONFIGURATION_FILE_DOES_NOT_EXIST + " " + strPathFileName, Resources.IDS_CAPTION_CONFIGURATION_ERROR);

                            return false;
                        }
                    }
                }
            }

            // A successful run must have found exactly 123 files. A total of zero also passes. Any
            // other count trips the assertion and returns false.
            if ((uFirmwareFileCount != 0) && (uFirmwareFileCount != 123))
            {
                Trace.Assert(false);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Self-test that reads the PLC driver payload for every pairing of the four GT7xx series
        /// with 31 device codes. The first read that does not return NOERROR ends the test with
        /// false.
        /// </summary>
        static bool TestConfiguration_ReadPLCDriverFile_GT7xx()
        {
            enumGTSeriesCode[] aGTSeriesCode = new enumGTSeriesCode[] { enumGTSeriesCode.GT703, enumGTSeriesCode.GT704, enumGTSeriesCode.GT707, enumGTSeriesCode.GT710 };
            byte[] aGTDeviceCode = new byte[] { 73, 24, 25, 26, 132, 167, 171, 173,
                                                170, 104, 47, 41, 40, 42, 43, 34,
                                                123, 120, 115, 114, 122, 57, 58, 56,
                                                11, 12, 6, 7, 88, 136, 152 };
            // Guards the table sizes, so that an edit to either list is caught before the product
            // count below is relied on.
            if (aGTSeriesCode.Length != 4
             || aGTDeviceCode.Length != 31) // Do not remove these tests.
            {
                Trace.Assert(false);
                return false;
            }

            int iFilesFound = 0;
            foreach (enumGTSeriesCode eGTSeriesCode in aGTSeriesCode)
            {
                foreach (byte byteGTDeviceCode in aGTDeviceCode)
                {
                    byte[] aPayloadData = null;
                    enumTransferResult eReadResult = ReadPLCDriverFilePayloadData_GT7xx(byteGTDeviceCode, eGTSeriesCode, ref aPayloadData, true);
                    if (eReadResult != enumTransferResult.NOERROR)
                        return false;
                    ++iFilesFound;
                } // foreach
            } // foreach

            // All 4 × 31 = 124 reads must have succeeded.
            if (iFilesFound != aGTSeriesCode.Length * aGTDeviceCode.Length)
            {
                Trace.Assert(false);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Casts the raw panel type byte in m_Data to the enum. Values not listed in the enum pass
        /// through unchanged.
        /// </summary>
        enumGTTypeCode GetGTTypeCode()
        {
            return (enumGTTypeCode)m_Data.m_byteGTType;
        }

        bool IsGT01_GT11_GT21()
        {
            return IsGT01_GT11_GT21(GetGTTypeCode());
        }

        /// <summary>
        /// The series lookup shows a message box for unknown type codes. Unknown types then fall
        /// through and return false.
        /// </summary>
        static bool IsGT01_GT11_GT21(enumGTTypeCode eGTTypeCode)
        {
            switch (GetGTSeriesCode(eGTTypeCode))
            {
                case enumGTSeriesCode.GT01:
                case enumGTSeriesCode.GT11:
                case enumGTSeriesCode.GT21:
                    return true;
            }

            return false;
        }

        bool IsGTx2()
        {
            return IsGTx2(GetGTTypeCode());
        }

        /// <summary>
        /// Anything that is not GT7xx counts as GTx2, including type codes that map to no series.
        /// </summary>
        static bool IsGTx2(enumGTTypeCode eGTTypeCode)
        {
            return !IsGT7xx(eGTTypeCode);
        }

        bool IsGT7xx()
        {
            return IsGT7xx((enumGTTypeCode)m_Data.m_byteGTType);
        }

        static bool IsGT7xx(enumGTTypeCode eGTTypeCode)
        {
            return IsGT7xx(GetGTSeriesCode(eGTTypeCode));
        }
        
        static bool IsGT7xx(enumGTSeriesCode eGTSeriesCode)
        {
            switch (eGTSeriesCode)
            {
                case enumGTSeriesCode.GT703:
                case enumGTSeriesCode.GT704:
                case enumGTSeriesCode.GT707:
                case enumGTSeriesCode.GT710:
                    return true;
            }

            return false;
        }

        static bool IsGT707(enumGTTypeCode eGTTypeCode)
        {
            return IsGT707(GetGTSeriesCode(eGTTypeCode));
        }

        /// <summary>
        /// Returns true for both GT707 and GT710. These are the GT7xx series left after GT703 and
        /// GT704 are excluded.
        /// </summary>
        static bool IsGT707(enumGTSeriesCode eGTSeriesCode)
        {
            if (!IsGT7xx(eGTSeriesCode))
                return false;

            switch (eGTSeriesCode)
            {
                case enumGTSeriesCode.GT703:
                case enumGTSeriesCode.GT704:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Performs a silent lookup, so no message box is shown for an unknown type.
        /// </summary>
        static bool IsValidGTType(enumGTTypeCode eGTType)
        {
            return (GetGTSeriesCode(eGTType, false) != GT_Loader.enumGTSeriesCode.INVALID);
        }
        
        /// <summary>
        /// Maps each panel type code to its series. By default an unknown code shows a
        /// not-supported message, and it always returns INVALID.
        /// </summary>
        static enumGTSeriesCode GetGTSeriesCode(enumGTTypeCode eGTType, bool bShowMessageBox = true)
        {
            switch (eGTType)
            {
                case enumGTTypeCode.GT01_MONOCHROME_LANDSCAPE:
                case enumGTTypeCode.GT01_MONOCHROME_PORTRAIT:
                    return enumGTSeriesCode.GT01;
                case enumGTTypeCode.GT02_MONOCHROME_LANDSCAPE:
                case enumGTTypeCode.GT02L_MONOCHROME_LANDSCAPE:
                case enumGTTypeCode.GT02_MONOCHROME_LANDSCAPE_SDCARD:
                case enumGTTypeCode.GT02_MONOCHROME_PORTRAIT:
                case enumGTTypeCode.GT02L_MONOCHROME_PORTRAIT:
                case enumGTTypeCode.GT02_MONOCHROME_PORTRAIT_SDCARD:
                    return enumGTSeriesCode.GT02;
                case enumGTTypeCode.GT03ME_MONOCHROME_LANDSCAPE:
                case enumGTTypeCode.GT03TE_COLOR_LANDSCAPE_SDCARD:
                case enumGTTypeCode.GT03ME_MONOCHROME_PORTRAIT:
                case enumGTTypeCode.GT03TE_COLOR_PORTRAIT_SDCARD:
                    return enumGTSeriesCode.GT03;
                case enumGTTypeCode.GT05_MONOCHROME_LANDSCAPE:
                case enumGTTypeCode.GT05_COLOR_LANDSCAPE:
                case enumGTTypeCode.GT05_MONOCHROME_PORTRAIT:
                case enumGTTypeCode.GT05_COLOR_PORTRAIT:
                    return enumGTSeriesCode.GT05;
                case enumGTTypeCode.GT11_MONOCHROME_LANDSCAPE:
                case enumGTTypeCode.GT11_MONOCHROME_PORTRAIT:
                    return enumGTSeriesCode.GT11;
                case enumGTTypeCode.GT12_MONOCHROME_LANDSCAPE:
                case enumGTTypeCode.GT12_8SHADESGRAY_LANDSCAPE:
                case enumGTTypeCode.GT12_MONOCHROME_PORTRAIT:
                case enumGTTypeCode.GT12_8SHADESGRAY_PORTRAIT:
                    return enumGTSeriesCode.GT12;
                case enumGTTypeCode.GT21_MONOCHROME_LANDSCAPE:
                case enumGTTypeCode.GT21_COLOR_LANDSCAPE:
                case enumGTTypeCode.GT21_MONOCHROME_PORTRAIT:
                case enumGTTypeCode.GT21_COLOR_PORTRAIT:
                    return enumGTSeriesCode.GT21;
                case enumGTTypeCode.GT32MR_MONOCHROME_LANDSCAPE:
                case enumGTTypeCode.GT32TR_COLOR_LANDSCAPE:
                case enumGTTypeCode.GT32_MONOCHROME_LANDSCAPE_ETHERNET:
                case enumGTTypeCode.GT32_COLOR_LANDSCAPE_ETHERNET:
                case enumGTTypeCode.GT32MR_MONOCHROME_PORTRAIT:
                case enumGTTypeCode.GT32TR_COLOR_PORTRAIT:
                case enumGTTypeCode.GT32_COLOR_PORTRAIT_ETHERNET:
                case enumGTTypeCode.GT32TE_COLOR_LANDSCAPE_OUTDOOR:
                case enumGTTypeCode.GT32ME_MONOCHROME_LANDSCAPE_OUTDOOR:
                case enumGTTypeCode.GT32ME_MONOCHROME_PORTRAIT_OUTDOOR:
                case enumGTTypeCode.GT32TE_COLOR_PORTRAIT_OUTDOOR:
                    return enumGTSeriesCode.GT32;
                case enumGTTypeCode.GT703_MONOCHROME_LANDSCAPE:
                case enumGTTypeCode.GT703SD_MONOCHROME_LANDSCAPE:
                case enumGTTypeCode.GT703V_MONOCHROME_PORTRAIT:
                case enumGTTypeCode.GT703SDV_MONOCHROME_PORTRAIT:
                    return enumGTSeriesCode.GT703;
                case enumGTTypeCode.GT704_MONOCHROME_LANDSCAPE:
                case enumGTTypeCode.GT704V_MONOCHROME_PORTRAIT:
                    return enumGTSeriesCode.GT704;
                case enumGTTypeCode.GT707L_COLOR_LANDSCAPE:
                case enumGTTypeCode.GT707T_COLOR_LANDSCAPE_ETHERNET:
                case enumGTTypeCode.GT707LV_COLOR_PORTRAIT:
                case enumGTTypeCode.GT707TV_COLOR_PORTRAIT_ETHERNET:
                    return enumGTSeriesCode.GT707;
                case enumGTTypeCode.GT710L_COLOR_LANDSCAPE:
                case enumGTTypeCode.GT710LV_COLOR_PORTRAIT:
                    return enumGTSeriesCode.GT710;
            }

            if (bShowMessageBox)
                CGTMessageBox.GT_panel_type_not_supported_by_FPGT_Loader_version(eGTType);

            return enumGTSeriesCode.INVALID;
        }

        /// <summary>
        /// Lists the color panel types. Any type not listed, including unknown codes, is treated as
        /// monochrome.
        /// </summary>
        static bool IsColor(enumGTTypeCode eGTTypeCode)
        {
            switch (eGTTypeCode)
            {
                case enumGTTypeCode.GT707L_COLOR_LANDSCAPE:
                case enumGTTypeCode.GT707T_COLOR_LANDSCAPE_ETHERNET:
                case enumGTTypeCode.GT710L_COLOR_LANDSCAPE:
                case enumGTTypeCode.GT21_COLOR_LANDSCAPE:
                case enumGTTypeCode.GT32TR_COLOR_LANDSCAPE:
                case enumGTTypeCode.GT32_COLOR_LANDSCAPE_ETHERNET:
                case enumGTTypeCode.GT32TR_COLOR_PORTRAIT:
                case enumGTTypeCode.GT32_COLOR_PORTRAIT_ETHERNET:
                case enumGTTypeCode.GT05_COLOR_LANDSCAPE:
                case enumGTTypeCode.GT03TE_COLOR_LANDSCAPE_SDCARD:
                case enumGTTypeCode.GT707LV_COLOR_PORTRAIT:
                case enumGTTypeCode.GT707TV_COLOR_PORTRAIT_ETHERNET:
                case enumGTTypeCode.GT710LV_COLOR_PORTRAIT:
                case enumGTTypeCode.GT21_COLOR_PORTRAIT:
                case enumGTTypeCode.GT32TE_COLOR_LANDSCAPE_OUTDOOR:
                case enumGTTypeCode.GT32TE_COLOR_PORTRAIT_OUTDOOR:
                case enumGTTypeCode.GT05_COLOR_PORTRAIT:
                case enumGTTypeCode.GT03TE_COLOR_PORTRAIT_SDCARD:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Lists the landscape panel types. Any type not listed, including unknown codes, is
        /// treated as portrait in GetGTNameFromGTType.
        /// </summary>
        static bool IsLandscape(enumGTTypeCode eGTTypeCode)
        {
            switch (eGTTypeCode)
            {
                case enumGTTypeCode.GT02L_MONOCHROME_LANDSCAPE:
                case enumGTTypeCode.GT02_MONOCHROME_LANDSCAPE:
                case enumGTTypeCode.GT02_MONOCHROME_LANDSCAPE_SDCARD:
                case enumGTTypeCode.GT12_MONOCHROME_LANDSCAPE:
                case enumGTTypeCode.GT12_8SHADESGRAY_LANDSCAPE:
                case enumGTTypeCode.GT01_MONOCHROME_LANDSCAPE:
                case enumGTTypeCode.GT707L_COLOR_LANDSCAPE:
                case enumGTTypeCode.GT707T_COLOR_LANDSCAPE_ETHERNET:
                case enumGTTypeCode.GT710L_COLOR_LANDSCAPE:
                case enumGTTypeCode.GT703_MONOCHROME_LANDSCAPE:
                case enumGTTypeCode.GT703SD_MONOCHROME_LANDSCAPE:
                case enumGTTypeCode.GT11_MONOCHROME_LANDSCAPE:
                case enumGTTypeCode.GT704_MONOCHROME_LANDSCAPE:
                case enumGTTypeCode.GT21_MONOCHROME_LANDSCAPE:
                case enumGTTypeCode.GT21_COLOR_LANDSCAPE:
                case enumGTTypeCode.GT32MR_MONOCHROME_LANDSCAPE:
                case enumGTTypeCode.GT32TR_COLOR_LANDSCAPE:
                case enumGTTypeCode.GT32_MONOCHROME_LANDSCAPE_ETHERNET:
                case enumGTTypeCode.GT32_COLOR_LANDSCAPE_ETHERNET:
                case enumGTTypeCode.GT05_MONOCHROME_LANDSCAPE:
                case enumGTTypeCode.GT05_COLOR_LANDSCAPE:
                case enumGTTypeCode.GT03ME_MONOCHROME_LANDSCAPE:
                case enumGTTypeCode.GT03TE_COLOR_LANDSCAPE_SDCARD:
                case enumGTTypeCode.GT32TE_COLOR_LANDSCAPE_OUTDOOR:
                case enumGTTypeCode.GT32ME_MONOCHROME_LANDSCAPE_OUTDOOR:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// The outdoor set includes the GT707T Ethernet types as well as the GT32 outdoor types.
        /// </summary>
        static bool IsOutdoor(enumGTTypeCode eGTType)
        {
            switch (eGTType)
            {
                case enumGTTypeCode.GT707T_COLOR_LANDSCAPE_ETHERNET:
                case enumGTTypeCode.GT707TV_COLOR_PORTRAIT_ETHERNET:
                case enumGTTypeCode.GT32TE_COLOR_LANDSCAPE_OUTDOOR:
                case enumGTTypeCode.GT32ME_MONOCHROME_LANDSCAPE_OUTDOOR:
                case enumGTTypeCode.GT32ME_MONOCHROME_PORTRAIT_OUTDOOR:
                case enumGTTypeCode.GT32TE_COLOR_PORTRAIT_OUTDOOR:
                    return true;
            }

            return false;
        }

        static bool IsSDCard(enumGTTypeCode eGTType)
        {
            switch (eGTType)
            {
                case enumGTTypeCode.GT02_MONOCHROME_LANDSCAPE_SDCARD:
                case enumGTTypeCode.GT703SD_MONOCHROME_LANDSCAPE:
                case enumGTTypeCode.GT03TE_COLOR_LANDSCAPE_SDCARD:
                case enumGTTypeCode.GT02_MONOCHROME_PORTRAIT_SDCARD:
                case enumGTTypeCode.GT703SDV_MONOCHROME_PORTRAIT:
                case enumGTTypeCode.GT03TE_COLOR_PORTRAIT_SDCARD:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the short series name. INVALID maps to the invalid-panel text without an
        /// assertion, while a series value missing from this switch asserts first.
        /// </summary>
        static string GetGTSeriesName(enumGTSeriesCode eGTSeriesCode)
        {
            switch (eGTSeriesCode)
            {
                case enumGTSeriesCode.GT01:
                    return "GT01";
                case enumGTSeriesCode.GT02:
                    return "GT02";
                case enumGTSeriesCode.GT03:
                    return "GT03";
                case enumGTSeriesCode.GT05:
                    return "GT05";
                case enumGTSeriesCode.GT11:
                    return "GT11";
                case enumGTSeriesCode.GT12:
                    return "GT12";
                case enumGTSeriesCode.GT21:
                    return "GT21";
                case enumGTSeriesCode.GT32:
                    return "GT32";
                case enumGTSeriesCode.GT703:
                    return "GT703";
                case enumGTSeriesCode.GT704:
                    return "GT704";
                case enumGTSeriesCode.GT707:
                    return "GT707";
                case enumGTSeriesCode.GT710:
                    return "GT710";
                case enumGTSeriesCode.INVALID:
                    break;
                default:
                    Trace.Assert(false);
                    break;
            }

            return Resources.IDS_INVALID_GT_PANEL_TYPE;
        }
        
        public string GetGTName()
        {
            return GetGTNameFromGTType((GT_Loader.enumGTTypeCode)m_Data.m_byteGTType);
        }
        
        /// <summary>
        /// Builds a display name such as "GT32TE (landscape, color, outdoor)", using the localized
        /// resource strings. An unknown type shows the not-supported message and returns only the
        /// invalid-panel text.
        /// </summary>
        static string GetGTNameFromGTType(enumGTTypeCode eGTTypeCode)
        {
            enumGTSeriesCode eGTSeriesCode = GetGTSeriesCode(eGTTypeCode);
            string strGTName = GetGTSeriesName(eGTSeriesCode);

            if (eGTSeriesCode == enumGTSeriesCode.INVALID)
            {
                return strGTName;
            }

            // Appends the model suffix for variants that share a series name. All other types keep
            // the bare series name.
            switch (eGTTypeCode)
            {
                case enumGTTypeCode.GT02L_MONOCHROME_LANDSCAPE:
                case enumGTTypeCode.GT02L_MONOCHROME_PORTRAIT:
                    strGTName += "L";
                    break;
                case enumGTTypeCode.GT03ME_MONOCHROME_LANDSCAPE:
                case enumGTTypeCode.GT32ME_MONOCHROME_LANDSCAPE_OUTDOOR:
                case enumGTTypeCode.GT32ME_MONOCHROME_PORTRAIT_OUTDOOR:
                case enumGTTypeCode.GT03ME_MONOCHROME_PORTRAIT:
                    strGTName += "ME";
                    break;
                case enumGTTypeCode.GT03TE_COLOR_LANDSCAPE_SDCARD:
                case enumGTTypeCode.GT32TE_COLOR_LANDSCAPE_OUTDOOR:
                case enumGTTypeCode.GT32TE_COLOR_PORTRAIT_OUTDOOR:
                case enumGTTypeCode.GT03TE_COLOR_PORTRAIT_SDCARD:
                    strGTName += "TE";
                    break;
                case enumGTTypeCode.GT32MR_MONOCHROME_LANDSCAPE:
                case enumGTTypeCode.GT32MR_MONOCHROME_PORTRAIT:
                    strGTName += "MR";
                    break;
                case enumGTTypeCode.GT32TR_COLOR_LANDSCAPE:
                case enumGTTypeCode.GT32TR_COLOR_PORTRAIT:
                    strGTName += "TR";
                    break;
            }

            // Orientation and color are always added, and SD card and outdoor are added only when
            // they apply. At least one attribute is therefore always present, which the assertion
            // below relies on.
            string strGTLooks = "";

            if (IsLandscape(eGTTypeCode))
            {
                strGTLooks += Resources.IDS_LANDSCAPE;
            }
            else
            {
                strGTLooks += Resources.IDS_PORTRAIT;
            }

            if (IsColor(eGTTypeCode))
            {
                strGTLooks += ", " + Resources.IDS_COLOR;
            }
            else
            {
                strGTLooks += ", " + Resources.IDS_MONOCHROME;
            }

            if (IsSDCard(eGTTypeCode))
            {
                strGTLooks += ", " + Resources.IDS_SD_CARD;
            }

            if (IsOutdoor(eGTTypeCode))
            {
                strGTLooks += ", " + Resources.IDS_OUTDOOR;
            }

            Trace.Assert(strGTName.Length > 0 && strGTLooks.Length > 0);

            return strGTName += " (" + strGTLooks + ")";
        }

        /// <summary>
        /// Returns the minimum firmware version for GTx2 series. GT02, GT03 and every GT7xx series
        /// fall to INVALID, as do unknown types.
        /// </summary>
        static enumGTPanelMinimumFirmwareVersion GetGTPanelMinimumFirmwareVersion_GTx2(enumGTTypeCode eGTTypeCode, int iCurrentFirmwareVersion, bool bShowMessageBox = true)
        {
            switch (GetGTSeriesCode(eGTTypeCode, bShowMessageBox))
            {
                case enumGTSeriesCode.GT01:
                    return enumGTPanelMinimumFirmwareVersion.GT01;
                case enumGTSeriesCode.GT05:
                    return enumGTPanelMinimumFirmwareVersion.GT05;
                case enumGTSeriesCode.GT11:
                    return enumGTPanelMinimumFirmwareVersion.GT11;
                case enumGTSeriesCode.GT12:
                    // A GT12 panel currently on firmware 0x112A (4394) has its own, separate
                    // minimum.
                    if (iCurrentFirmwareVersion == 0x112A)
                        return enumGTPanelMinimumFirmwareVersion.GT12M_6MB_121B;
                    return enumGTPanelMinimumFirmwareVersion.GT12;
                case enumGTSeriesCode.GT21:
                    return enumGTPanelMinimumFirmwareVersion.GT21;
                case enumGTSeriesCode.GT32:
                    return enumGTPanelMinimumFirmwareVersion.GT32;
                default:
                    break;
            }

            return enumGTPanelMinimumFirmwareVersion.INVALID;
        }
    }
}

/*
 * Defines the GT panel series and type codes, firmware version limits, a parsed panel status
 * record, and the text and dialog helpers built on them. A StatusInformation is filled either from
 * a raw status response or from separate values, then read back through its type code and firmware
 * version. FormatMessageName compares a project record with a connected-panel record and builds
 * bulleted multi-line texts from resource strings, returning an empty string when nothing differs.
 * CGTMessageBox shows those texts, or other composed messages, as error, warning or information
 * boxes; its Yes/No methods return true only when the user picks Yes. The partial class GT_Loader
 * provides the other helpers these call.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.ComponentModel;
using System.Security.Policy;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.CodeDom.Compiler;


using FP_CONNECTLib;
using System.Net.NetworkInformation;
using PLCandGTUpDownLoader.Properties;

#pragma warning disable SYSLIB0021
namespace PLCandGTUpDownLoader
{
    /// <summary>
    /// Object for PLC and GT transfer.
    /// An stucture will be placed in this object
    /// to prevent from adding many variables
    /// </summary>
    public partial class GT_Loader
    {

        #region enumerators

        /// <summary>
        /// Selects whether the transparent-mode exchange waits for and checks a reply (1) or sends
        /// without waiting (0); the numeric values matter because they are passed on as plain
        /// numbers.
        /// </summary>
        enum enumFPConnectTransparentModeResponse
        {
            //  when a non-Modbus request is received
            DO_NO_EXPECT_RESPONSE = 0,
            /// <summary>
            /// The reply is awaited and then checked.
            /// </summary>
            EXPECT_AND_CHECK_RESPONSE = 1
        }

        /// <summary>
        /// Byte-sized so that a member can be written directly as one byte of a command frame.
        /// </summary>
        enum enumGtAccessModeNumber : byte
        {
            /// <summary>
            /// Access to the panel is refused.
            /// </summary>
            DENY_ACCESS_0x00 = 0x00,
            /// <summary>
            /// The panel grants read and write access.
            /// </summary>
            ALLOW_READ_WRITE_ACCESS_0x01 = 0x01
        }

        /// <summary>
        /// Held as an unsigned 32-bit value so it can be placed in a four-byte block number field
        /// without conversion.
        /// </summary>
        enum enumGtBlockNumber : uint
        {
            /// <summary>
            /// First block of a transfer.
            /// </summary>
            START = 0x00000001
            //  other numbers used by the programming software are proprietary
        }

        /// <summary>
        /// Each member's value equals its series number, so casting the number (for example 703)
        /// gives the matching member, and INVALID (0) marks an unknown series.
        /// </summary>
        enum enumGTSeriesCode
        {
            /// <summary>
            /// Returned when no series can be matched.
            /// </summary>
            INVALID = 0, 

            /// <summary>
            /// GT01 series.
            /// </summary>
            GT01 = 1,
            /// <summary>
            /// GT02 series, covering both the GT02 and GT02L type codes.
            /// </summary>
            GT02 = 2,
            /// <summary>
            /// GT03 series.
            /// </summary>
            GT03 = 3,
            /// <summary>
            /// GT05 series.
            /// </summary>
            GT05 = 5,
            /// <summary>
            /// GT11 series.
            /// </summary>
            GT11 = 11,
            /// <summary>
            /// GT12 series.
            /// </summary>
            GT12 = 12,
            /// <summary>
            /// GT21 series.
            /// </summary>
            GT21 = 21,
            /// <summary>
            /// GT32 series.
            /// </summary>
            GT32 = 32,
            /// <summary>
            /// GT703 series.
            /// </summary>
            GT703 = 703,
            /// <summary>
            /// GT704 series.
            /// </summary>
            GT704 = 704,
            /// <summary>
            /// GT707 series.
            /// </summary>
            GT707 = 707,
            /// <summary>
            /// GT710 series.
            /// </summary>
            GT710 = 710
            
        }
        /// <summary>
        /// Type codes exactly as the panel reports them in its one-byte status field;
        /// StatusInformation.GetGTTypeCode casts that byte straight to this enum. For most series
        /// in this table the portrait code is the landscape code plus 128 (0x30 and 0xB0 for GT01),
        /// but the GT32 codes do not follow that pattern, so orientation must be read from the
        /// member and not computed.
        /// </summary>
        enum enumGTTypeCode
        {
            /// <summary>
            /// Also the value of a default-constructed StatusInformation, whose type byte is 0.
            /// </summary>
            INVALID = 0x00,
            
            //  GT01
            GT01_MONOCHROME_LANDSCAPE = 48, // 0x30
            /// <summary>
            /// GT01 in portrait orientation.
            /// </summary>
            GT01_MONOCHROME_PORTRAIT = 176, // 0xB0
           
            //  GT02
            GT02_MONOCHROME_LANDSCAPE = 2, // 0x02,  //  64 * 256 * 2 = 32768 bytes for the GT02L, 64 * 256 * 4 = 65536 bytes program memory
            /// <summary>
            /// GT02 in portrait orientation.
            /// </summary>
            GT02_MONOCHROME_PORTRAIT = 130, //0x82,
            /// <summary>
            /// GT02 with SD card, landscape.
            /// </summary>
            GT02_MONOCHROME_LANDSCAPE_SDCARD = 10,  //0x0A,
            /// <summary>
            /// GT02 with SD card, portrait.
            /// </summary>
            GT02_MONOCHROME_PORTRAIT_SDCARD = 138,  //0x8A
            /// <summary>
            /// GT02L variant in landscape orientation.
            /// </summary>
            GT02L_MONOCHROME_LANDSCAPE = 1, // 0x01,
            /// <summary>
            /// GT02L variant in portrait orientation.
            /// </summary>
            GT02L_MONOCHROME_PORTRAIT = 129, //0x81,


            //  GT03
            GT03ME_MONOCHROME_LANDSCAPE = 117, // 0x75, // "16 shade grayscale is used, but supports for now only monochrome"
            /// <summary>
            /// GT03ME in portrait orientation.
            /// </summary>
            GT03ME_MONOCHROME_PORTRAIT = 245, // 0xF5,
            /// <summary>
            /// GT03TE color panel with SD card, landscape.
            /// </summary>
            GT03TE_COLOR_LANDSCAPE_SDCARD = 118,   //  0x76
            /// <summary>
            /// GT03TE color panel with SD card, portrait.
            /// </summary>
            GT03TE_COLOR_PORTRAIT_SDCARD = 246,    //  0xF6

            //  GT05
            GT05_COLOR_LANDSCAPE = 115, // 0x73,
            /// <summary>
            /// GT05 color panel in portrait orientation.
            /// </summary>
            GT05_COLOR_PORTRAIT = 243, // 0xF3,
            /// <summary>
            /// GT05 monochrome panel in landscape orientation.
            /// </summary>
            GT05_MONOCHROME_LANDSCAPE = 112, //  0x70
            /// <summary>
            /// GT05 monochrome panel in portrait orientation.
            /// </summary>
            GT05_MONOCHROME_PORTRAIT = 240, // 0xF0

            //  GT11
            GT11_MONOCHROME_LANDSCAPE = 64, //  0x40,
            /// <summary>
            /// GT11 in portrait orientation.
            /// </summary>
            GT11_MONOCHROME_PORTRAIT = 192, //  0xC0,

            //  GT12
            GT12_MONOCHROME_LANDSCAPE = 40, // 0x28,  //  same for GT12 and GT12M
            /// <summary>
            /// GT12 in portrait orientation.
            /// </summary>
            GT12_MONOCHROME_PORTRAIT =  168, //  0xA8,
            /// <summary>
            /// GT12 with 8 shades of gray, landscape.
            /// </summary>
            GT12_8SHADESGRAY_LANDSCAPE = 44, //  0x2C
            /// <summary>
            /// GT12 with 8 shades of gray, portrait.
            /// </summary>
            GT12_8SHADESGRAY_PORTRAIT = 172, //  0xAC

            //  GT21
            GT21_COLOR_LANDSCAPE = 82, // 0x52, 
            /// <summary>
            /// GT21 color panel in portrait orientation.
            /// </summary>
            GT21_COLOR_PORTRAIT = 210, // 0xD2,
            /// <summary>
            /// GT21 monochrome panel in landscape orientation.
            /// </summary>
            GT21_MONOCHROME_LANDSCAPE = 80, // 0x50,
            /// <summary>
            /// GT21 monochrome panel in portrait orientation.
            /// </summary>
            GT21_MONOCHROME_PORTRAIT = 208, // 0xD0,

            //  GT32
            // same for GT32 and GT32M
            GT32_COLOR_LANDSCAPE_ETHERNET = 107, // 0x6B
            /// <summary>
            /// GT32 color panel with Ethernet, portrait; its code is not the landscape code plus
            /// 128.
            /// </summary>
            GT32_COLOR_PORTRAIT_ETHERNET = 110, // 0x6E
            /// <summary>
            /// GT32 monochrome panel with Ethernet, landscape.
            /// </summary>
            GT32_MONOCHROME_LANDSCAPE_ETHERNET = 104, // 0x68
            /// <summary>
            /// GT32TR color panel in landscape orientation.
            /// </summary>
            GT32TR_COLOR_LANDSCAPE = 99, // 0x63
            /// <summary>
            /// GT32TR color panel in portrait orientation.
            /// </summary>
            GT32TR_COLOR_PORTRAIT = 109, // 0x6D
            /// <summary>
            /// GT32MR monochrome panel in landscape orientation.
            /// </summary>
            GT32MR_MONOCHROME_LANDSCAPE = 96, //   0x60,
            /// <summary>
            /// GT32MR monochrome panel in portrait orientation.
            /// </summary>
            GT32MR_MONOCHROME_PORTRAIT = 108, // 0x6C

            /// <summary>
            /// GT32ME outdoor monochrome panel, landscape.
            /// </summary>
            GT32ME_MONOCHROME_LANDSCAPE_OUTDOOR = 229, // 0xE5,
            /// <summary>
            /// GT32ME outdoor monochrome panel, portrait.
            /// </summary>
            GT32ME_MONOCHROME_PORTRAIT_OUTDOOR = 236, //   0xEC,
            /// <summary>
            /// GT32TE outdoor color panel, landscape.
            /// </summary>
            GT32TE_COLOR_LANDSCAPE_OUTDOOR = 227, // 0xE3,
            /// <summary>
            /// GT32TE outdoor color panel, portrait.
            /// </summary>
            GT32TE_COLOR_PORTRAIT_OUTDOOR = 237, // 0xED,

            //  GT70X
            GT703_MONOCHROME_LANDSCAPE = 57, // 0x39,
            /// <summary>
            /// GT703V in portrait orientation.
            /// </summary>
            GT703V_MONOCHROME_PORTRAIT = 185, // 0xB9,
            /// <summary>
            /// GT703SD in landscape orientation.
            /// </summary>
            GT703SD_MONOCHROME_LANDSCAPE = 58, // 0x3A,
            /// <summary>
            /// GT703SDV in portrait orientation.
            /// </summary>
            GT703SDV_MONOCHROME_PORTRAIT = 186, // 0xBA,
            /// <summary>
            /// GT704 in landscape orientation.
            /// </summary>
            GT704_MONOCHROME_LANDSCAPE = 73, // 0x49,
            /// <summary>
            /// GT704V in portrait orientation.
            /// </summary>
            GT704V_MONOCHROME_PORTRAIT = 201, // 0xC9,
            /// <summary>
            /// GT707L color panel in landscape orientation.
            /// </summary>
            GT707L_COLOR_LANDSCAPE = 49, // 0x31,
            /// <summary>
            /// GT707LV color panel in portrait orientation.
            /// </summary>
            GT707LV_COLOR_PORTRAIT = 177, // 0xB1,
            /// <summary>
            /// GT707T color panel with Ethernet, landscape.
            /// </summary>
            GT707T_COLOR_LANDSCAPE_ETHERNET = 50, // 0x32,
            /// <summary>
            /// GT707TV color panel with Ethernet, portrait.
            /// </summary>
            GT707TV_COLOR_PORTRAIT_ETHERNET = 178, // 0xB2,
            /// <summary>
            /// GT710L color panel in landscape orientation.
            /// </summary>
            GT710L_COLOR_LANDSCAPE = 51, // 0x33,
            /// <summary>
            /// GT710LV color panel in portrait orientation.
            /// </summary>
            GT710LV_COLOR_PORTRAIT = 179, // 0xB3
        }

        //  this version can read an upload an existing firmware file
        //  devices with later version have firmware that is incompatible with the GT Designer file
        //  and they need ROM boot files
        enum enumGTPanelLastFirmwareVersionNotSupportingUploadOfFirmwareAndPLCDrivers 
        {
            //  see also doc\GT_Firmware_Version_History.txt
            INVALID = -1,
            /// <summary>
            /// GT703 and GT704 share 5232; C# allows duplicate enum values, but Enum.ToString or
            /// GetName on 5232 may return either name, so compare by numeric value, not by name.
            /// </summary>
            GT703 = 5232,
            /// <summary>
            /// Same limit as GT703.
            /// </summary>
            GT704 = 5232,
            /// <summary>
            /// Last GT707 firmware version in this category.
            /// </summary>
            GT707 = 5728,
        }

        /// <summary>
        /// Lowest firmware version, per model, in the same integer encoding as
        /// StatusInformation.m_ushortFirmwareVersion. INVALID (-1) lies outside the ushort range,
        /// so no real version can equal it.
        /// </summary>
        enum enumGTPanelMinimumFirmwareVersion
        {
            //  see also doc\GT_Firmware_Version_History.txt
            INVALID = -1,
            /// <summary>
            /// Minimum firmware version for GT01.
            /// </summary>
            GT01 = 4992,
            /// <summary>
            /// Minimum firmware version for GT05.
            /// </summary>
            GT05 = 5648,
            /// <summary>
            /// Minimum firmware version for GT11.
            /// </summary>
            GT11 = 4736,
            /// <summary>
            /// Minimum firmware version for GT12.
            /// </summary>
            GT12 = 4896,
            GT12M_6MB_112A = 4394,  //  see sFIRMWARE_VERSION_4394_6MB_112A in transfer.obj and CResMF_1.dll
            GT12M_6MB_121B = 4635,  //  see sFIRMWARE_VERSION_4635_6MB_121B in transfer.obj and CResMF_1.dll
            /// <summary>
            /// Minimum firmware version for GT21.
            /// </summary>
            GT21 = 4480,
            /// <summary>
            /// Minimum firmware version for GT32.
            /// </summary>
            GT32 = 5904
        }

        #endregion enumerators

        #region message name
        partial class FormatMessageName
        {
            /// <summary>
            /// Returns an empty string when the two type codes pass
            /// AreProjectGTPanelAndConnectedGTPanelCompatible; otherwise returns a header followed
            /// by one bullet line per side naming its panel type. bUseGTPanelTexts switches between
            /// the "project/connected panel" wording and the "expected/received data" wording.
            /// Callers test only the returned Length, so an empty string means "compatible".
            /// </summary>
            public static string ProjectGTPanelAndConnectedGTPanel_CheckCompatibility(StatusInformation structStatusInformationProject,
                                                                                      StatusInformation structStatusInformationConnected,
                                                                                      bool bUseGTPanelTexts)
            {
                // Label for the first record; the same pair of labels is used by the differences
                // method below.
                string sProjectGTPanel = bUseGTPanelTexts ? Resources.IDS_PROJECT_GT_PANEL : Resources.IDS_EXPECTED_DATA;
                string sConnectedGTPanel = bUseGTPanelTexts ? Resources.IDS_CONNECTED_GT_PANEL : Resources.IDS_RECEIVED_DATA;
                string sCompatibility = "";

                //  always check GT types of the GT panel
                enumGTTypeCode eGTTypeCodeInProject = structStatusInformationProject.GetGTTypeCode();
                enumGTTypeCode eGTTypeCodeConnected = structStatusInformationConnected.GetGTTypeCode();

                // Only the type codes are compared here; firmware and driver differences are
                // reported separately by
                // ProjectGTPanelAndConnectedGTPanel_CheckVersionsOrConfigurationsDifferences.
                if (!AreProjectGTPanelAndConnectedGTPanelCompatible(eGTTypeCodeInProject, eGTTypeCodeConnected))
                {
                    sCompatibility += bUseGTPanelTexts ? Resources.IDS_DIFFERENT_GT_PANEL_TYPE : Resources.IDS_UNEXPECTED_GT_PANEL_TYPE;
                    // GetGTNameFromGTType turns the raw code into display text, so an undefined
                    // code still produces a line.
                    sCompatibility += "\n•   " + sProjectGTPanel + " " + GetGTNameFromGTType(eGTTypeCodeInProject);
                    sCompatibility += "\n•   " + sConnectedGTPanel + " " + GetGTNameFromGTType(eGTTypeCodeConnected);
                }
                return sCompatibility;
            }
            /// <summary>
            /// Builds up to three sections, in this order: firmware version difference (only when
            /// bAlsoCheckFirmwareVersionDifference is set), PLC driver ID differences, and PLC
            /// driver version differences for drivers whose IDs match. Each section is joined to
            /// earlier ones by a blank line, and an empty result means nothing differs.
            /// </summary>
            public static string ProjectGTPanelAndConnectedGTPanel_CheckVersionsOrConfigurationsDifferences(StatusInformation structStatusInformationProject,
                                                                                                            StatusInformation structStatusInformationConnected,
                                                                                                            bool bUseGTPanelTexts,
                                                                                                            bool bAlsoCheckFirmwareVersionDifference)
            {
                string sProjectGTPanel = bUseGTPanelTexts ? Resources.IDS_PROJECT_GT_PANEL : Resources.IDS_EXPECTED_DATA;
                string sConnectedGTPanel = bUseGTPanelTexts ? Resources.IDS_CONNECTED_GT_PANEL : Resources.IDS_RECEIVED_DATA;

                string sVersionsOrConfigurationsDifferences = "";
                // Compares the raw ushort values, so any difference, higher or lower, is reported.
                if (bAlsoCheckFirmwareVersionDifference
                    && structStatusInformationProject.m_ushortFirmwareVersion != structStatusInformationConnected.m_ushortFirmwareVersion)
                {
                    // The result is still empty here, so the separator is not added before the
                    // first section.
                    if (sVersionsOrConfigurationsDifferences.Length > 0)
                    {
                        sVersionsOrConfigurationsDifferences += "\n\n";
                    }
                    sVersionsOrConfigurationsDifferences += bUseGTPanelTexts ? Resources.IDS_DIFFERENT_GT_FIRMWARE_VERSIONS : Resources.IDS_UNEXPECTED_GT_FIRMWARE_VERSION;
                    sVersionsOrConfigurationsDifferences += "\n•   " + sProjectGTPanel + " " + Utilities.GetVersionNumberString(structStatusInformationProject.m_ushortFirmwareVersion);
                    sVersionsOrConfigurationsDifferences += "\n•   " + sConnectedGTPanel + " " + Utilities.GetVersionNumberString(structStatusInformationConnected.m_ushortFirmwareVersion);
                }
                // Slot 0 is the COM driver and slots 1 to 3 are the Ethernet drivers; the two byte
                // arrays and the two version arrays below use the same indices.
                string[] asPLCDriverName = new string[] { "COM", "Ethernet 1", "Ethernet 2", "Ethernet 3" };
                Byte[] abytePLCDriver_ID = new Byte[4];
                Byte[] abytePLCDriver_ID_connected = new Byte[4];

                // The COM slot is always compared.
                abytePLCDriver_ID[0] = structStatusInformationProject.m_bytePLCDriver_COM_ID;
                abytePLCDriver_ID_connected[0] = structStatusInformationConnected.m_bytePLCDriver_COM_ID;

                // Only the project record's extended flag is tested. When it is false, slots 1 to
                // 3 stay 0 on both sides and can never differ. When it is true, the connected
                // values are copied even if the connected record was not extended; those fields
                // then hold the 0xFF ID and 0 version that Fill and Init set for non-extended
                // records.
                if (structStatusInformationProject.m_bExtendedStatus)
                {
                    abytePLCDriver_ID[1] = structStatusInformationProject.m_bytePLCDriver_Ethernet1_ID;
                    abytePLCDriver_ID[2] = structStatusInformationProject.m_bytePLCDriver_Ethernet2_ID;
                    abytePLCDriver_ID[3] = structStatusInformationProject.m_bytePLCDriver_Ethernet3_ID;

                    abytePLCDriver_ID_connected[1] = structStatusInformationConnected.m_bytePLCDriver_Ethernet1_ID;
                    abytePLCDriver_ID_connected[2] = structStatusInformationConnected.m_bytePLCDriver_Ethernet2_ID;
                    abytePLCDriver_ID_connected[3] = structStatusInformationConnected.m_bytePLCDriver_Ethernet3_ID;

                }

                string sIDsDifferences = "";
                // Lists each slot whose driver ID differs, naming the slot and both driver names;
                // these lines are collected first so that the header is added only if at least one
                // slot differs.
                for (int iPLCDriver = 0; iPLCDriver < 4; iPLCDriver++)
                {
                    if (abytePLCDriver_ID[iPLCDriver] != abytePLCDriver_ID_connected[iPLCDriver])
                    {
                        sIDsDifferences += "\n•   " + asPLCDriverName[iPLCDriver];
                        sIDsDifferences += "\n    •   " + sProjectGTPanel + " " + GetPLCDriverName(abytePLCDriver_ID[iPLCDriver]);
                        sIDsDifferences += "\n    •   " + sConnectedGTPanel + " " + GetPLCDriverName(abytePLCDriver_ID_connected[iPLCDriver]);
                    }
                }
                // Adds the driver-ID header and its lines only when some ID differed, after a
                // blank line if a firmware section already exists.
                if (sIDsDifferences.Length > 0)
                {
                    if (sVersionsOrConfigurationsDifferences.Length > 0)
                    {
                        sVersionsOrConfigurationsDifferences += "\n\n";
                    }
                    sVersionsOrConfigurationsDifferences += bUseGTPanelTexts ? Resources.IDS_DIFFERENT_PLC_DRIVER : Resources.IDS_UNEXPECTED_PLC_DRIVER;
                    sVersionsOrConfigurationsDifferences += sIDsDifferences;
                }
                // Slot layout matches the ID arrays above; slots 1 to 3 are filled only under the
                // same project extended-status condition.
                ushort[] ausVersion = new ushort[4];
                ushort[] ausVersion_connected = new ushort[4];

                ausVersion[0] = structStatusInformationProject.m_ushortPLCDriver_COM_Version;
                ausVersion_connected[0] = structStatusInformationConnected.m_ushortPLCDriver_COM_Version;
                if (structStatusInformationProject.m_bExtendedStatus)
                {
                    ausVersion[1] = structStatusInformationProject.m_ushortPLCDriver_Ethernet1_Version;
                    ausVersion[2] = structStatusInformationProject.m_ushortPLCDriver_Ethernet2_Version;
                    ausVersion[3] = structStatusInformationProject.m_ushortPLCDriver_Ethernet3_Version;

                    ausVersion_connected[1] = structStatusInformationConnected.m_ushortPLCDriver_Ethernet1_Version;
                    ausVersion_connected[2] = structStatusInformationConnected.m_ushortPLCDriver_Ethernet2_Version;
                    ausVersion_connected[3] = structStatusInformationConnected.m_ushortPLCDriver_Ethernet3_Version;

                }
                string sVersionsDifferences = "";
                // A version is reported only when the IDs match. For example, COM IDs 5 and 5 with
                // versions 0x0102 and 0x0103 give a version line, while COM IDs 5 and 6 give only
                // an ID line, whatever the versions are.
                for (int iPLCDriver = 0; iPLCDriver < 4; iPLCDriver++)
                {
                    if (abytePLCDriver_ID[iPLCDriver] == abytePLCDriver_ID_connected[iPLCDriver] && 
                        ausVersion[iPLCDriver] != ausVersion_connected[iPLCDriver])
                    {
                        //  the IDs are the same but the version is not
                        sVersionsDifferences += "\n•   " + asPLCDriverName[iPLCDriver] + "-" + GetPLCDriverName(abytePLCDriver_ID[iPLCDriver]) + ":";
                        sVersionsDifferences += "\n    •   " + sProjectGTPanel + " " + Utilities.GetVersionNumberString(ausVersion[iPLCDriver]);
                        sVersionsDifferences += "\n    •   " + sConnectedGTPanel + " " + Utilities.GetVersionNumberString(ausVersion_connected[iPLCDriver]);
                    }
                }
                // Appended last, so the order of sections in the text is firmware, then driver
                // IDs, then driver versions.
                if (sVersionsDifferences.Length > 0)
                {
                    if (sVersionsOrConfigurationsDifferences.Length > 0)
                    {
                        sVersionsOrConfigurationsDifferences += "\n\n";
                    }
                    sVersionsOrConfigurationsDifferences += bUseGTPanelTexts ? Resources.IDS_DIFFERENT_PLC_DRIVER_VERSION : Resources.IDS_UNEXPECTED_PLC_DRIVER_VERSION;
                    sVersionsOrConfigurationsDifferences += sVersionsDifferences;
                }
                // An empty string means the firmware (if checked), driver IDs and driver versions
                // all match.
                return sVersionsOrConfigurationsDifferences;
            }
        }
        #endregion message name

        #region message box
        /// <summary>
        /// Static dialog helpers. Each one composes a message from resource strings and the helpers
        /// of GT_Loader and shows it through CMessageBox; the bool-returning ones report whether
        /// the user chose Yes.
        /// </summary>
        class CGTMessageBox
        {
            /// <summary>
            /// Message formatting is delegated to a FormatMessageName overload with the same name,
            /// and the result is shown as an error with the caller's caption.
            /// </summary>
            public static void FileReadError_PLCDriverFileNotFound(byte bytePLCDriverID, string sPLCDriverFileName, string sException, string sCaption)
            {
                string sMessage = FormatMessageName.FileReadError_PLCDriverFileNotFound(bytePLCDriverID, sPLCDriverFileName, sException);

                CMessageBox.ShowError(sMessage, sCaption);
            }
            /// <summary>
            /// Chooses the upload or download wording for both the message and the caption from the
            /// same flag. Button1 (Yes) is the default, so pressing Enter continues.
            /// </summary>
            public static bool DuringUploadDownloadTheGTPanelIsSwitchedOffAndRestarted_DoYouWantToContinue(bool bShowDuringUpload)
            {
                string sMessage = bShowDuringUpload ? Resources.IDS_DURING_UPLOAD_GT_PANEL_IS_SWITCHED_TO_TRANSFER_MODE_AND_RESTARTED 
                                                    : Resources.IDS_DURING_DOWNLOAD_GT_PANEL_IS_SWITCHED_TO_TRANSFER_MODE_AND_RESTARTED;
                sMessage += "\n" +"\n" + Resources.IDS_DO_YOU_WANT_TO_CONTINUE;

                DialogResult result = CMessageBox.ShowWarning_YesNo(sMessage, 
                                                                    bShowDuringUpload ? Resources.IDS_STATUS_UPLOAD 
                                                                                      : Resources.IDS_STATUS_DOWNLOAD, 
                                                                    MessageBoxDefaultButton.Button1);

                return (result == DialogResult.Yes);
            }
            /// <summary>
            /// Builds a message that lists the drawbacks of including firmware in the project and
            /// when to include it; the extra lines about project size, the firmware file and the
            /// download note are added only for GT7xx panels. Button2 (No) is the default, so
            /// including firmware needs an explicit Yes.
            /// </summary>
            public static bool DoYouWantToIncludeTheFirmwareData(enumGTTypeCode eGTTypeCode, int nFirmwareVersion, bool bFirmwareDataCanBeReadFromTheFirmwareFile)
            {
                string sFirmwareFileName = GetFirmwareFileName(eGTTypeCode, nFirmwareVersion);

                string sFirmwarePathFileName = GetFirmwarePathFileName(eGTTypeCode, nFirmwareVersion);

                string sMessage = Resources.IDS_INCLUDING_FIRMWARE_IN_PROJECT_FILE;
                // The upload-time drawback is listed only when the firmware cannot be taken from
                // an existing firmware file.
                if (!bFirmwareDataCanBeReadFromTheFirmwareFile)
                {
                    sMessage += "\n•   " + Resources.IDS_INCREASES_THE_UPLOAD_TIME;
                }
                if (IsGT7xx(eGTTypeCode))
                {
                    sMessage += "\n•   " + Resources.IDS_INCREASES_THE_PROJECT_FILE_SIZE;
                }
                sMessage += "\n";
                sMessage += "\n" + Resources.IDS_ONLY_INCLUDE_FIRMWARE;
                sMessage += "\n•   " + Resources.IDS_FIRMWARE_HAS_DIFFERENT_VERSION_NUMBER;
                if (IsGT7xx(eGTTypeCode))
                {
                    // sFirmwareFileName fills the placeholder of the resource format string.
                    sMessage += "\n•   " + string.Format(Resources.IDS_FIRMWARE_VERSION_FILE_IS_NOT_AVAILABLE,sFirmwareFileName);
                    sMessage += "\n";
                    sMessage += "\n" + Resources.IDS_NOTE;
                    sMessage += "\n" + Resources.IDS_FIRMWARE_DOWNLOAD_IS_SUPPORTED_BY_2_4_0_0_AND_LATER;
                }
                sMessage += "\n";
                sMessage += "\n" + Resources.IDS_DO_YOU_WANT_TO_INCLUDE_THE_FIRMWARE_DATA;

                DialogResult result = CMessageBox.ShowInformation_YesNo(sMessage, Resources.IDS_STATUS_UPLOAD, MessageBoxDefaultButton.Button2);

                return (result == DialogResult.Yes);

            }
            /// <summary>
            /// The type code is shown as its numeric value, so undefined codes still appear in the
            /// message, together with the assembly version of this program.
            /// </summary>
            public static void GT_panel_type_not_supported_by_FPGT_Loader_version(enumGTTypeCode eGTTypeCode)
            {
                string sMessage = string.Format(Resources.IDS_GT_PANEL_NOT_SUPPORTED_BY_THIS_FPGT_LOADER, (int)eGTTypeCode, AboutBox.AssemblyVersion);

                CMessageBox.ShowError(sMessage, Resources.IDS_INTERNAL_ERROR);
            }
            /// <summary>
            /// Shows an error-styled Yes/No box naming the series and the firmware file; Yes (the
            /// default) means continue the upload without firmware.
            /// </summary>
            public static bool ConfigurationError_NoFirmwareUpload_NoFirmwareFile_DoYouWantToContinue(enumGTTypeCode eGTTypeCode, int nFirmwareVersion)
            {
                string sFirmwarePathFileName = GetFirmwareFileName(eGTTypeCode, nFirmwareVersion);

                // The series is derived from the type code and then turned into its display name.
                string sGTSeriesName = GetGTSeriesName(GetGTSeriesCode(eGTTypeCode, true));
                
                string sMessage = Resources.IDS_CAPTION_CONFIGURATION_ERROR + "\n" + 
                                    string.Format(Resources.IDS_GT_PANEL_NO_FIRMWARE_UPLOAD_NO_FIRMWARE_FILE, sGTSeriesName, sFirmwarePathFileName);

                sMessage += "\n" + "\n" + Resources.IDS_DO_YOU_WANT_TO_CONTINUE_WITHOUT_INCLUDING_THE_FIRMWARE;

                DialogResult result = CMessageBox.ShowError_YesNo(sMessage, Resources.IDS_STATUS_UPLOAD, MessageBoxDefaultButton.Button1);

                return (result == DialogResult.Yes);
            }
            /// <summary>
            /// Returns false without asking when the panel types are incompatible, after an
            /// information box with only OK. Otherwise it looks for firmware and driver
            /// differences: with none it returns true; with some and bOKButtonOnly set it shows
            /// them and returns false; otherwise it asks Yes/No with No as the default and returns
            /// true only on Yes.
            /// </summary>
            public static bool TestProjectGTPanelAndConnectedGTPanelCompatibility_DoYouWantToContinue(StatusInformation structStatusInformationProject,
                                                                                                      StatusInformation structStatusInformationConnected,
                                                                                                      bool bUseGTPanelTexts,
                                                                                                      bool bAlsoCheckFirmwareVersionDifference,
                                                                                                      bool bOKButtonOnly)
            {
                string sMessage = FormatMessageName.ProjectGTPanelAndConnectedGTPanel_CheckCompatibility(structStatusInformationProject,
                                                                                                         structStatusInformationConnected,
                                                                                                         bUseGTPanelTexts);
                // A non-empty text means the types are incompatible, and that blocks the transfer.
                if (sMessage.Length > 0)
                {
                    CMessageBox.ShowInformation(sMessage, Resources.IDS_STATUS_DOWNLOAD);

                    return false;
                }

                //  check PLC drivers of the GT panel 
                //  + optionally check firmware versions

                string sVersionsOrConfigurationsDifferences = FormatMessageName.ProjectGTPanelAndConnectedGTPanel_CheckVersionsOrConfigurationsDifferences(structStatusInformationProject,
                                                                                                                                                            structStatusInformationConnected,
                                                                                                                                                            bUseGTPanelTexts,
                                                                                                                                                            bAlsoCheckFirmwareVersionDifference);
                if (sVersionsOrConfigurationsDifferences.Length > 0)
                {
                    if (bOKButtonOnly)
                    {
                        CMessageBox.ShowInformation(sVersionsOrConfigurationsDifferences, Resources.IDS_STATUS_DOWNLOAD);

                        return false;
                    }
                    else
                    {
                        // The question is added only in the Yes/No case; the OK-only box shows the
                        // differences without it.
                        sVersionsOrConfigurationsDifferences += "\n\n";
                        sVersionsOrConfigurationsDifferences += Resources.IDS_DO_YOU_WANT_TO_CONTINUE;

                        DialogResult result = CMessageBox.ShowInformation_YesNo(sVersionsOrConfigurationsDifferences, Resources.IDS_STATUS_DOWNLOAD, MessageBoxDefaultButton.Button2);

                        if (result != DialogResult.Yes)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            /// <summary>
            /// Both versions are cast to ushort for display, so values outside 0 to 65535 wrap
            /// (65536 shows as 0). Yes is the default answer.
            /// </summary>
            public static bool DifferentFirmwareVersions_FirmwareAvailable_DoYouWantToDownloadFirmware(int nFirmwareVersionInProject,
                                                                                                       int nFirmwareDataConnected)
            {
                string sMessage = Resources.IDS_DIFFERENT_GT_FIRMWARE_VERSIONS;
                sMessage += "\n•   " + Resources.IDS_PROJECT_GT_PANEL + " " + Utilities.GetVersionNumberString((ushort)nFirmwareVersionInProject);
                sMessage += "\n•   " + Resources.IDS_CONNECTED_GT_PANEL + " " + Utilities.GetVersionNumberString((ushort)nFirmwareDataConnected);
                sMessage += "\n";
                sMessage += "\n" + Resources.IDS_NOTE + " " + Resources.IDS_FIRMWARE_DOWNLOAD_TAKES_SEVERAL_MINUTES;
                sMessage += "\n";
                sMessage += "\n" + Resources.IDS_DO_YOU_WANT_TO_DOWNLOAD_THE_FIRMWARE;

                DialogResult result = CMessageBox.ShowInformation_YesNo(sMessage, Resources.IDS_STATUS_DOWNLOAD, MessageBoxDefaultButton.Button1);

                return (result == DialogResult.Yes);

            }
            /// <summary>
            /// Explains that firmware cannot be downloaded and asks whether to continue without it;
            /// Yes is the default. Versions are cast to ushort for display, as in the method above.
            /// </summary>
            public static bool DifferentFirmwareVersions_FirmwareNotAvailable_DoYouWantToContinueWithoutDownloadFirmware(enumGTTypeCode eGTTypeCodeInProject,
                                                                                                                         int nFirmwareVersionInProject,
                                                                                                                         int nFirmwareVersionConnected)
            {
                string sMessage = Resources.IDS_DIFFERENT_GT_FIRMWARE_VERSIONS;
                sMessage += "\n•   " + Resources.IDS_PROJECT_GT_PANEL + " " + Utilities.GetVersionNumberString((ushort)nFirmwareVersionInProject);
                sMessage += "\n•   " + Resources.IDS_CONNECTED_GT_PANEL + " " + Utilities.GetVersionNumberString((ushort)nFirmwareVersionConnected);
                sMessage += "\n";
                sMessage += "\n" + Resources.IDS_YOU_CANNOT_DOWNLOAD_FIRMWARE;
                // For GT7xx panels an extra bullet names the firmware file that is not in the
                // application folder; other series get only the "no firmware data in project"
                // bullet.
                if (IsGT7xx(eGTTypeCodeInProject))
                {
                    //  firmware required not in application folder
                    string sFirmwareFileName = GetFirmwareFileName(eGTTypeCodeInProject, nFirmwareVersionInProject);
                    sMessage += "\n•   " + String.Format(Resources.IDS_FIRMWARE_VERSION_FILE_IS_NOT_IN_APPLICATION_FOLDER, sFirmwareFileName);
                }
                // string.Format with a single argument returns the resource text with its braces
                // processed, so no arguments are filled in.
                sMessage += "\n•   " + string.Format(Resources.IDS_NO_FIRMWARE_DATA_INCLUDED_IN_THE_PROJECT);
                sMessage += "\n";
                sMessage += "\n" + Resources.IDS_DO_YOU_WANT_TO_CONTINUE_WITHOUT_DOWNLOADING_THE_FIRMWARE;


                DialogResult result = CMessageBox.ShowInformation_YesNo(sMessage, Resources.IDS_STATUS_DOWNLOAD, MessageBoxDefaultButton.Button1);

                return (result == DialogResult.Yes);
              
            }
        }
        #endregion message box


        /// <summary>
        /// Holds one panel status in plain public fields. A driver ID of 0xFF with version 0 marks
        /// an empty or cleared driver slot, and the Ethernet slots carry data only when
        /// m_bExtendedStatus is true. Records are compared field by field through EqualsByValue,
        /// not by reference.
        /// </summary>
        private class StatusInformation
        {
            /// <summary>
            /// Returned status structure by "READ_STATUS_0x12"
            /// </summary>

            #region properties

            public bool m_bExtendedStatus;
            /// <summary>
            /// Raw type byte; GetGTTypeCode casts it to enumGTTypeCode without range checking.
            /// </summary>
            public byte m_byteGTType;
            /// <summary>
            /// COM driver ID; 0xFF when cleared.
            /// </summary>
            public byte m_bytePLCDriver_COM_ID;
            public byte m_bytePLCDriver_Ethernet1_ID;
            public byte m_bytePLCDriver_Ethernet2_ID;
            public byte m_bytePLCDriver_Ethernet3_ID;

            /// <summary>
            /// Raw firmware version number, shown with Utilities.GetVersionNumberString.
            /// </summary>
            public ushort m_ushortFirmwareVersion;
            public ushort m_ushortROMVersionRequired;    //  addtional firmware version necessary because new functions require it

            /// <summary>
            /// COM driver version; 0 when cleared.
            /// </summary>
            public ushort m_ushortPLCDriver_COM_Version;
            public ushort m_ushortPLCDriver_Ethernet1_Version;
            public ushort m_ushortPLCDriver_Ethernet2_Version;
            public ushort m_ushortPLCDriver_Ethernet3_Version;

            #endregion properties

            /// <summary>
            /// A new record has type 0 (INVALID), versions 0, non-extended status, and all driver
            /// slots cleared.
            /// </summary>
            public StatusInformation()
            {
                Init(false, 0x00, 0x0000, 0x0000);
            }
            /// <summary>
            /// Sets the header fields from the arguments and resets all four driver slots to ID
            /// 0xFF and version 0, which is the cleared state PLCDriversAreCleared compares
            /// against.
            /// </summary>
            private void Init(bool bExtendedStatus, byte byteGTType, ushort ushortFirmwareVersion, ushort ushortROMVersionRequired)
            {
                m_bExtendedStatus = bExtendedStatus;
                
                
                m_byteGTType = byteGTType;

                m_bytePLCDriver_COM_ID = 0xFF;
                m_bytePLCDriver_Ethernet1_ID = 0xFF;
                m_bytePLCDriver_Ethernet2_ID = 0xFF;
                m_bytePLCDriver_Ethernet3_ID = 0xFF;

                m_ushortFirmwareVersion = ushortFirmwareVersion;
                m_ushortROMVersionRequired = ushortROMVersionRequired;

                m_ushortPLCDriver_COM_Version = 0;
                m_ushortPLCDriver_Ethernet1_Version = 0;
                m_ushortPLCDriver_Ethernet2_Version = 0;
                m_ushortPLCDriver_Ethernet3_Version = 0;
            }
            /// <summary>
            /// Compares all twelve fields and stops at the first mismatch; the argument must not be
            /// null.
            /// </summary>
            public bool EqualsByValue(StatusInformation statusInformation)
            {
                if (this.m_bExtendedStatus != statusInformation.m_bExtendedStatus) return false;
                if (this.m_byteGTType != statusInformation.m_byteGTType) return false;

                if (this.m_bytePLCDriver_COM_ID != statusInformation.m_bytePLCDriver_COM_ID) return false;
                if (this.m_bytePLCDriver_Ethernet1_ID != statusInformation.m_bytePLCDriver_Ethernet1_ID) return false;
                if (this.m_bytePLCDriver_Ethernet2_ID != statusInformation.m_bytePLCDriver_Ethernet2_ID) return false;
                if (this.m_bytePLCDriver_Ethernet3_ID != statusInformation.m_bytePLCDriver_Ethernet3_ID) return false;

                if (this.m_ushortFirmwareVersion != statusInformation.m_ushortFirmwareVersion) return false;
                if (this.m_ushortROMVersionRequired != statusInformation.m_ushortROMVersionRequired) return false;

                if (this.m_ushortPLCDriver_COM_Version != statusInformation.m_ushortPLCDriver_COM_Version) return false;
                if (this.m_ushortPLCDriver_Ethernet1_Version != statusInformation.m_ushortPLCDriver_Ethernet1_Version) return false;
                if (this.m_ushortPLCDriver_Ethernet2_Version != statusInformation.m_ushortPLCDriver_Ethernet2_Version) return false;
                if (this.m_ushortPLCDriver_Ethernet3_Version != statusInformation.m_ushortPLCDriver_Ethernet3_Version) return false;

                return true;
            }
            /// <summary>
            /// Check if the status information is cleared of all PLC driver information
            /// </summary>
            public static bool PLCDriversAreCleared(StatusInformation structStatusInformationPanel,
                                                    ref StatusInformation rstructStatusInformationProjectCleared)
            {
                // Overwrites the object passed by ref: it receives the panel's type, firmware, ROM
                // version and extended flag with all drivers reset. The result is therefore true
                // exactly when every driver slot of the panel record holds ID 0xFF and version 0.
                // The panel record itself is not changed.
                rstructStatusInformationProjectCleared.Init(structStatusInformationPanel.m_bExtendedStatus,
                                                            structStatusInformationPanel.m_byteGTType,
                                                            structStatusInformationPanel.m_ushortFirmwareVersion,
                                                            structStatusInformationPanel.m_ushortROMVersionRequired);

                return structStatusInformationPanel.EqualsByValue(rstructStatusInformationProjectCleared);
              
            }
            /// <summary>
            /// Fill structStatusInformation dataStucture with GT status data
            /// after a status request (0x0012 or 0x001A)
            /// </summary>
            public enumTransferResult Fill(Byte[] abyteStatusResponse)
            {
                //  both commands is allowed - following structures

                enumTransferResult eStatusReadResult = EvaluateResponseOK(abyteStatusResponse, enumGtCommandCode.READ_STATUS_0x12, 20);
                // The same buffer is checked against both the normal and the extended status
                // command; if either passes, the offsets below are read.
                enumTransferResult ePLCDriverReadResult = EvaluateResponseOK(abyteStatusResponse, enumGtCommandCode.READ_EXTENDED_STATUS_0x1A, 28);
                // When both checks fail, the error from the extended check is returned and no
                // field is changed.
                if (eStatusReadResult != enumTransferResult.NOERROR &&
                    ePLCDriverReadResult != enumTransferResult.NOERROR)
                {
                    //  both returned some error
                    return ePLCDriverReadResult;
                }

                // Extended means the buffer passed the extended check; if both checks pass, the
                // extended layout is used.
                m_bExtendedStatus = (ePLCDriverReadResult == enumTransferResult.NOERROR);

                // Fixed byte offsets in the status response; the firmware version is built from
                // bytes 9 and 19, which are not adjacent.
                m_byteGTType = abyteStatusResponse[8];

                m_bytePLCDriver_COM_ID = abyteStatusResponse[10];
                m_ushortROMVersionRequired = CombineBytes(abyteStatusResponse[14], abyteStatusResponse[15]);
                m_ushortFirmwareVersion = CombineBytes(abyteStatusResponse[9], abyteStatusResponse[19]);

                m_ushortPLCDriver_COM_Version = CombineBytes(abyteStatusResponse[17], abyteStatusResponse[18]);
                // In the extended layout each Ethernet slot takes three bytes: the ID at 20, 23 or
                // 26, followed by its two version bytes.
                if (m_bExtendedStatus)
                {
                    m_bytePLCDriver_Ethernet1_ID = abyteStatusResponse[20];
                    m_bytePLCDriver_Ethernet2_ID = abyteStatusResponse[23];
                    m_bytePLCDriver_Ethernet3_ID = abyteStatusResponse[26];

                    m_ushortPLCDriver_Ethernet1_Version = CombineBytes(abyteStatusResponse[21], abyteStatusResponse[22]);
                    m_ushortPLCDriver_Ethernet2_Version = CombineBytes(abyteStatusResponse[24], abyteStatusResponse[25]);
                    m_ushortPLCDriver_Ethernet3_Version = CombineBytes(abyteStatusResponse[27], abyteStatusResponse[28]);
                }
                else
                {
                    // Without extended data the Ethernet slots are set to the cleared state, so
                    // comparisons against records built by Init or the value overload of Fill line
                    // up.
                    m_bytePLCDriver_Ethernet1_ID = 0xFF;
                    m_bytePLCDriver_Ethernet2_ID = 0xFF;
                    m_bytePLCDriver_Ethernet3_ID = 0xFF;

                    m_ushortPLCDriver_Ethernet1_Version = 0;
                    m_ushortPLCDriver_Ethernet2_Version = 0;
                    m_ushortPLCDriver_Ethernet3_Version = 0;
                }
                return enumTransferResult.NOERROR;
            }
            /// <summary>
            /// Builds a non-extended record from separate values: only the COM driver is set, the
            /// Ethernet slots are cleared, and the required ROM version is 0. Any previous content
            /// is replaced.
            /// </summary>
            public void Fill(byte byteGTType,
                             ushort ushortFirmwareVersion,
                             byte bytePLCDriver_COM_ID,
                             ushort ushortPLCDriver_COM_Version)
            {
                this.m_bExtendedStatus = false;

                this.m_byteGTType = byteGTType;

                this.m_bytePLCDriver_COM_ID = bytePLCDriver_COM_ID;
                this.m_bytePLCDriver_Ethernet1_ID = 0xFF;
                this.m_bytePLCDriver_Ethernet2_ID = 0xFF;
                this.m_bytePLCDriver_Ethernet3_ID = 0xFF;

                this.m_ushortFirmwareVersion = ushortFirmwareVersion;
                this.m_ushortROMVersionRequired = 0;

                this.m_ushortPLCDriver_COM_Version = ushortPLCDriver_COM_Version;
                this.m_ushortPLCDriver_Ethernet1_Version = 0;
                this.m_ushortPLCDriver_Ethernet2_Version = 0;
                this.m_ushortPLCDriver_Ethernet3_Version = 0;

            }

            /// <summary>
            /// Any byte value can be cast, so the result may be a value with no named member; 0
            /// gives INVALID.
            /// </summary>
            public enumGTTypeCode GetGTTypeCode()
            {
                return (enumGTTypeCode)m_byteGTType;
            }
            /// <summary>
            /// Passes the type code to the static GT_Loader.GetGTSeriesCode with its flag set to
            /// true.
            /// </summary>
            public enumGTSeriesCode GetGTSeriesCode()
            {
                return GT_Loader.GetGTSeriesCode(GetGTTypeCode(), true);
            }
            /// <summary>
            /// Returns the raw version number with no conversion.
            /// </summary>
            public UInt16 GetFirmwareVersion()
            {
                return m_ushortFirmwareVersion;
            }

        }

    }
}
#pragma warning restore SYSLIB0021

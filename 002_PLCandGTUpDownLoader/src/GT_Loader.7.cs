/*
 * Defines the private byte-level vocabulary for talking to a GT panel: command codes, file and
 * location codes, response result flags, special screen numbers, and the byte positions of fields
 * in request and response frames. The two index enums are position maps. Their members restart at
 * explicit values so that one enum can describe the differing layouts of several commands, which
 * is why many names share a number. Enums based on byte fit a single frame byte, and the GTx2 and
 * GT7xx suffixes in names tie a code or layout to a panel family.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace PLCandGTUpDownLoader
{
    /// <summary>
    /// The sole class to implement GT communications
    /// </summary>
    public partial class GT_Loader
    {
        #region Private Enumerations

        /// <summary>
        /// Casting a received byte to this enum gives a value even when no member matches, so a
        /// match has to be checked. INVALID sits at 255, above every real code listed, so it cannot
        /// collide with one.
        /// </summary>
        private enum enumGtCommandCode : byte
        {
            INVALID = 255,

            WRITE_FILE_DATA_BLOCK_0x00_GTx2 = 0x00,
            READ_FILE_DATA_without_bitmaps_0x01_GTx2 = 0x01,
            UNPROTECT_0x02_GTx2 = 0x02,
            READ_FILE_DATA_NEXT_BLOCK_NUMBER_0x03_GTx2 = 0x03,
            CLEAR_USER_MEMORY_0x09 = 0x09,
            SET_ACCESS_MODE_0x10 = 0x10,
            READ_STATUS_0x12 = 0x12,
            READ_FILE_INFORMATION_0x14_GTx2 = 0x14,
            READ_FILE_INFORMATION_NEXT_FILE_CODE_NEXT_SCREEN_NUMBER_0x15_GTx2 = 0x15,
            READ_EXTENDED_STATUS_0x1A = 0x1A,
            FINISH_TRANSFER_USER_DATA_AND_RESTART_GT_PANEL_0x20 = 0x20,
            READ_FIRMWARE_0x55_GT05xx = 0x55,
            READ_FIRMWARE_0x56_GT01xx = 0x56,
            READ_PLC_DRIVER_0x57_GT05xx = 0x57,
            READ_PLC_DRIVER_0x58_GT01xx = 0x58,
            CHANGE_WRITE_MODE_TO_WRITE_PLC_DRIVER_0x60_GTx2 = 0x60,
            WRITE_ROM_DATA_0x61_GTx2 = 0x61,
            CONFIRM_ROM_DATA_UPDATE_COMPLETE_0x62_GTx2 = 0x62,
            CHANGE_WRITE_MODE_TO_WRITE_FIRMWARE_0x63_GTx2 = 0x63,
            /// <summary>
            /// The GT7xx-suffixed commands occupy 0x80 to 0x90, while the GTx2-suffixed ones stay
            /// at or below 0x63.
            /// </summary>
            WRITE_FILE_DATA_BLOCK_0x80_GT7xx = 0x80,
            CONFIRM_FIRMWARE_COPY_FROM_FILE_TO_ROM_COMPLETE_0x81_GT7xx = 0x81,
            READ_FILE_DATA_NEXT_BLOCK_NUMBER_without_bitmaps_0x82_GT7xx = 0x82,
            READ_FILE_DATA_NEXT_BLOCK_NUMBER_0x83_GT7xx = 0x83,
            /// <summary>
            /// 0x84 and 0x85 share a request layout, but their responses differ: 0x84 carries a
            /// title length and relative offsets, and 0x85 carries a next screen and file code.
            /// </summary>
            READ_FILE_INFORMATION_NEXT_FILE_CODE_NEXT_SCREEN_NUMBER_0x84_GT7xx = 0x84,
            READ_FILE_INFORMATION_NEXT_FILE_CODE_NEXT_SCREEN_NUMBER_0x85_GT7xx = 0x85,
            DELETE_FILE_0x86_GT7xx = 0x86,
            CONFIRM_FIRMWARE_COPY_FROM_ROM_TO_FILE_COMPLETE_0x87_GT7xx = 0x87,
            READ_STATUS_DETAILED_VERSION_INFORMATION_0x90_GT7xx = 0x90,
        }

        /// <summary>
        /// Every value is explicit, so the out-of-order declarations (0x70 before 0x50) do not
        /// change any code. END takes 0xff, apart from every other file code.
        /// </summary>
        private enum enumGtFileCode : byte
        {
            BASE_SCREEN = 0x00,
            FLOW_DISPLAY = 0x01,
            CONFIGURATION = 0x04,
            SPLASH_DATA = 0x05,
            SOUND = 0x06,
            SYMBOL = 0x0b,
            DEVICE_WRITE = 0x0c,
            RECIPE = 0x20,
            PLC_DATA_LOGGING = 0x30,
            TRUE_TYPE_FONT = 0x40,
            VARIABLE_FILE = 0x70,
            FIRMWARE = 0x50,
            PLC_DRIVER = 0x51,
            FACTORY_SETTING = 0x60,
            USER_SETTING = 0x61,
            PLC_MONITOR_SETTING = 0x62,
            SD_RECIPE_FILE = 0x21,
            END = 0xff
        }

        /// <summary>
        /// DEFAULT is -1 so that an unset result is distinct from all five real outcomes, 0 to 4.
        /// </summary>
        private enum enumGtFirmwareResult
        {
            DEFAULT = -1,
            FIRMWARE_HAS_BEEN_UPDATED = 0,
            FIRMWARE_IS_UP_TO_DATE = 1,
            FIRMWARE_NO_UPDATE = 2,
            FIRMWARE_MUST_BE_UPDATED = 3,
            FIRMWARE_USER_REJECT_UPDATE = 4
        }

        /// <summary>
        /// Location Codes.
        /// </summary>
        private enum enumGtLocationCode : byte
        {
            /// <summary>
            /// DUMMY and FIRMWARE_0x00 share 0x00, so ToString on that value may yield either name.
            /// </summary>
            DUMMY = 0x00,
            FIRMWARE_0x00 = 0x00,
            SYSTEM_0x01 = 0x01,
            USER_0x02 = 0x02,
        }

        /// <summary>
        /// Enums the GT panel password match.
        /// </summary>
        private enum enumGtPanelProjectPasswordMatch
        {
            /// <summary>
            /// EQUAL is 0, and the other three values tell which side, the panel or the project,
            /// has a password or whether both have differing ones.
            /// </summary>
            EQUAL = 0,
            GTPANEL_PASSWORD_PROJECT_DIFFERENT_PASSWORD = 1,
            GTPANEL_NO_PASSWORD_PROJECT_PASSWORD = 2,
            GTPANEL_PASSWORD_PROJECT_NO_PASSWORD = 3,
        }

        private enum enumGtProtocolHeaderCode : byte
        {
            /// <summary>
            /// A valid frame starts with 0x7E or 0x53, and 0x00 marks neither.
            /// </summary>
            INVALID = 0x00,
            DEFAULT_0x7E = 0x7e,
            S_RECORD_START_0x53 = 0x53,
        }

        /// <summary>
        /// The first seven positions are common to all requests: header 0, unit 1, length 2 and 3,
        /// command 4, block number 5 and 6. Command-specific fields start at 7.
        /// </summary>
        private enum enumGtRequestIndex
        {
            /// <summary>
            /// Common to all the messages
            /// </summary>
            PROTOCOL_HEADER = 0,
            UNIT_NUMBER,
            NUMBER_OF_BYTES_HIGH_BYTE,
            NUMBER_OF_BYTES_LOW_BYTE,
            COMMAND_CODE,
            BLOCK_NUMBER_BYTE1,
            BLOCK_NUMBER_BYTE0,

            /// <summary>
            /// Counting on from 6 gives the 0x15 layout: file code 7, screen bytes 8 to 10, BCC 11,
            /// so the frame is 12 bytes.
            /// </summary>
            READ_FILE_INFORMATION_0x15_GTx2_FILE_CODE,
            READ_FILE_INFORMATION_0x15_GTx2_SCREEN_BYTE2,
            READ_FILE_INFORMATION_0x15_GTx2_SCREEN_BYTE1,
            READ_FILE_INFORMATION_0x15_GTx2_SCREEN_BYTE0,
            READ_FILE_INFORMATION_0x15_GTx2_BCC,

            /// <summary>
            /// Restarts at 7 to overlay the 0x15 layout: file code 7, screen 8 to 10, fix code 11
            /// and 12, BCC 13, giving a 14-byte frame.
            /// </summary>
            READ_FILE_DATA_0x03_GTx2_FILE_CODE = 7,
            READ_FILE_DATA_0x03_GTx2_SCREEN_BYTE2,
            READ_FILE_DATA_0x03_GTx2_SCREEN_BYTE1,
            READ_FILE_DATA_0x03_GTx2_SCREEN_BYTE0,
            READ_FILE_DATA_0x03_GTx2_FIX_CODE_BYTE1,
            READ_FILE_DATA_0x03_GTx2_FIX_CODE_BYTE0,
            READ_FILE_DATA_0x03_GTx2_BCC,

            /// <summary>
            /// In this variant the fix code follows directly at 8 and 9, with BCC at 10.
            /// </summary>
            READ_FILE_DATA_0x03_GTx2_WITHOUT_SPLIT_FILES_FIX_CODE_BYTE1 = 8,
            READ_FILE_DATA_0x03_GTx2_WITHOUT_SPLIT_FILES_FIX_CODE_BYTE0,
            READ_FILE_DATA_0x03_GTx2_WITHOUT_SPLIT_FILES_BCC,

            /// <summary>
            /// The GT7xx layout puts the location at 7 and the file code at 8, then four screen
            /// bytes from BYTE3 at 9 down to BYTE0 at 12, and BCC at 13.
            /// </summary>
            READ_FILE_0x82_0x83_0x84_0x85_GT7xx_LOCATION_CODE = 7,
            READ_FILE_0x82_0x83_0x84_0x85_GT7xx_FILE_CODE,
            READ_FILE_0x82_0x83_0x84_0x85_GT7xx_SCREEN_BYTE3,
            READ_FILE_0x82_0x83_0x84_0x85_GT7xx_SCREEN_BYTE2,
            READ_FILE_0x82_0x83_0x84_0x85_GT7xx_SCREEN_BYTE1,
            READ_FILE_0x82_0x83_0x84_0x85_GT7xx_SCREEN_BYTE0,
            READ_FILE_0x82_0x83_0x84_0x85_GT7xx_BCC,
        }

        /// <summary>
        /// Responses add RESPONSE_RESULT at 5, which moves the block number to 6 and 7, one place
        /// later than in requests.
        /// </summary>
        private enum enumGtResponseIndex
        {
            PROTOCOL_HEADER = 0,
            UNIT_NUMBER,
            USERDATA_SIZE_HIGH_BYTE,
            USERDATA_SIZE_LOW_BYTE,
            COMMAND_CODE,
            RESPONSE_RESULT,
            BLOCK_NUMBER_BYTE1,
            BLOCK_NUMBER_BYTE0,

            /// <summary>
            /// Status fields run from 8 to 20. The firmware version is split, with its high byte at
            /// 9 and its low byte at 19.
            /// </summary>
            READ_STATUS_0x12_GT_TYPE,
            READ_STATUS_0x12_FIRMWARE_VERSION_HIGH_BYTE,
            READ_STATUS_0x12_PLC_DRIVER_COM_ID,
            READ_STATUS_0x12_PLC_DRIVER_INTERFACE_VERSION_HIGH_BYTE,
            READ_STATUS_0x12_PLC_DRIVER_INTERFACE_VERSION_LOW_BYTE,
            READ_STATUS_0x12_FIRMWARE_STATUS,
            READ_STATUS_0x12_ROM_VERSION_REQUIRED_HIGH_BYTE,
            READ_STATUS_0x12_ROM_VERSION_REQUIRED_LOW_BYTE,
            READ_STATUS_0x12_USER_MEMORY_STATUS,
            READ_STATUS_0x12_PLC_DRIVER_COM_VERSION_HIGH_BYTE,
            READ_STATUS_0x12_PLC_DRIVER_COM_VERSION_LOW_BYTE,
            READ_STATUS_0x12_FIRMWARE_VERSION_LOW_BYTE,
            READ_STATUS_0x12_RESERVED,
            READ_STATUS_0x12_LAST = READ_STATUS_0x12_RESERVED,

            /// <summary>
            /// Starts at 20, the same position as the 0x12 reserved byte. Three drivers of three
            /// bytes each fill 20 to 28, which is why LAST is 28.
            /// </summary>
            READ_EXTENDED_STATUS_0x1A_PLC_DRIVER_ETHERNET_1_ID = 20,
            READ_EXTENDED_STATUS_0x1A_PLC_DRIVER_ETHERNET_1_VERSION_HIGH_BYTE,
            READ_EXTENDED_STATUS_0x1A_PLC_DRIVER_ETHERNET_1_VERSION_LOW_BYTE,
            READ_EXTENDED_STATUS_0x1A_PLC_DRIVER_ETHERNET_2_ID,
            READ_EXTENDED_STATUS_0x1A_PLC_DRIVER_ETHERNET_2_VERSION_HIGH_BYTE,
            READ_EXTENDED_STATUS_0x1A_PLC_DRIVER_ETHERNET_2_VERSION_LOW_BYTE,
            READ_EXTENDED_STATUS_0x1A_PLC_DRIVER_ETHERNET_3_ID,
            READ_EXTENDED_STATUS_0x1A_PLC_DRIVER_ETHERNET_3_VERSION_HIGH_BYTE,
            READ_EXTENDED_STATUS_0x1A_PLC_DRIVER_ETHERNET_3_VERSION_LOW_BYTE,
            READ_EXTENDED_STATUS_0x1A_LAST = READ_EXTENDED_STATUS_0x1A_PLC_DRIVER_ETHERNET_3_VERSION_LOW_BYTE,

            /// <summary>
            /// The search result is at 8 for 0x15, 0x84 and 0x85. For 0x15 it is followed by the
            /// next file code at 9 and screen bytes 10 to 12.
            /// </summary>
            READ_FILE_INFORMATION_0x15_GTx2_0x84_0x85_GT7xx_SEARCH_RESULT = 8,
            READ_FILE_INFORMATION_0x15_GTx2_NEXT_FILE_CODE,
            READ_FILE_INFORMATION_0x15_GTx2_NEXT_SCREEN_BYTE2,
            READ_FILE_INFORMATION_0x15_GTx2_NEXT_SCREEN_BYTE1,
            READ_FILE_INFORMATION_0x15_GTx2_NEXT_SCREEN_BYTE0,

            /// <summary>
            /// A successful 0x85 reply orders the fields differently from 0x15: screen bytes 9 to
            /// 11 first, then the file code at 12.
            /// </summary>
            READ_FILE_INFORMATION_0x85_GT7xx_NEXT_SCREEN_BYTE2 = 9,
            READ_FILE_INFORMATION_0x85_GT7xx_NEXT_SCREEN_BYTE1,
            READ_FILE_INFORMATION_0x85_GT7xx_NEXT_SCREEN_BYTE0,
            READ_FILE_INFORMATION_0x85_GT7xx_NEXT_FILE_CODE,

            /// <summary>
            /// The NOK layout of 0x85 overlays the same start: location 9, file code 10, screen
            /// bytes 11 to 14.
            /// </summary>
            READ_FILE_INFORMATION_0x85_GT7xx_NEXT_LOCATION_CODE_NOK = 9,
            READ_FILE_INFORMATION_0x85_GT7xx_NEXT_FILE_CODE_NOK,
            READ_FILE_INFORMATION_0x85_GT7xx_NEXT_SCREEN_BYTE3_NOK,
            READ_FILE_INFORMATION_0x85_GT7xx_NEXT_SCREEN_BYTE2_NOK,
            READ_FILE_INFORMATION_0x85_GT7xx_NEXT_SCREEN_BYTE1_NOK,
            READ_FILE_INFORMATION_0x85_GT7xx_NEXT_SCREEN_BYTE0_NOK,

            /// <summary>
            /// Counting on from the NOK layout puts the title length at 15. The OFFSET members
            /// after it are relative values 0 to 4, not absolute frame positions.
            /// </summary>
            READ_FILE_INFORMATION_0x84_GT7xx_FILE_AVAILABLE_TITLE_LENGTH,
            READ_FILE_INFORMATION_0x84_GT7xx_OFFSET_NEXT_SEARCH_RESULT = 0,
            READ_FILE_INFORMATION_0x84_GT7xx_OFFSET_NEXT_SCREEN_BYTE3 = 1,
            READ_FILE_INFORMATION_0x84_GT7xx_OFFSET_NEXT_SCREEN_BYTE2 = 2,
            READ_FILE_INFORMATION_0x84_GT7xx_OFFSET_NEXT_SCREEN_BYTE1 = 3,
            READ_FILE_INFORMATION_0x84_GT7xx_OFFSET_NEXT_SCREEN_BYTE0 = 4,

            /// <summary>
            /// These values overlap the block number positions 6 and 7, and file data begins at 8,
            /// directly after the header fields.
            /// </summary>
            READ_FILE_DATA_0x03_GTx2_0x82_0x83_GT7xx_NEXT_BLOCK_NUMBER_BYTE1 = 6,
            READ_FILE_DATA_0x03_GTx2_0x82_0x83_GT7xx_NEXT_BLOCK_NUMBER_BYTE0 = 7,
            READ_FILE_DATA_0x03_GTx2_0x82_0x83_GT7xx_FILE_DATA_FIRST_BYTE = 8,
        }

        /// <summary>
        /// This value is read from the byte at RESPONSE_RESULT, position 5. Any value other than
        /// 0x00 signals a failure kind.
        /// </summary>
        private enum enumGtResponseResult : byte
        {
            /// <summary>
            /// Response flag : OK
            /// </summary>
            OK = 0x00,
            /// <summary>
            /// Response flag : BCC error
            /// </summary>
            BCC_ERROR = 0x01,
            /// <summary>
            /// Response flag : Alternate "Out of Memory"
            /// </summary>
            COPY_FIRMWARE_DATA_IN_PROCESS = 0x11,
            /// <summary>
            /// Response flag : Out of memory error, Version-up error
            /// </summary>
            OUT_OF_MEMORY_ERROR = 0x17,
            NUMBER_OF_FILES_EXCEEDED_ERROR = 0x18,
            /// <summary>
            /// Response flag : Version-up error
            /// </summary>
            VERSION_UP_ERROR = 0x30,
            /// <summary>
            /// Response flag : Illegal data, (Unit number incorrect, incompatible (communication setting), Login error)
            /// </summary>
            ILLEGAL_DATA_ERROR = 0x40,
            /// <summary>
            /// Response flag : Password protected
            /// </summary>
            PASSWORD_PROTECTED = 0x60,
            /// <summary>
            /// Response flag : File Not Available Error
            /// </summary>
            FILE_NOT_AVAILABLE_ERROR = 0x71,
        }

        /// <summary>
        /// Several names alias one value; for example, 0xee00 is shared by three members. The
        /// trailing decimals are the same numbers written in base 10.
        /// </summary>
        private enum enumGtScreenNumber : uint
        {
            START = 0x0,    // 0000

            PASSWORD = 0xee00,    // 60928
            OPERATION_SECURITY_SETTINGS = 0xee23,    // 60963

            SCREEN_NUM_OWN_CONFIG = 0xee00,    // 60928
            SCREEN_NUM_PASSWORD = 0xee00,    // 60928
            SCREEN_NUM_IP_ADDR = 0xee01,    // 60929
            SCREEN_NUM_SPECIAL_SCR = 0xEE20,    // 60960
            SCREEN_NUM_UNIT_NUM_NG = 0xee20,    // 60960
            SCREEN_NUM_UNIT_NUM = 0xee21,    // 60961
            SCREEN_NUM_S_PASS_NG = 0xee22,    // 60962
            SCREEN_NUM_S_PASS = 0xee23,    // 60963
            SCREEN_NUM_FONT_SCR = 0xEE30,    // 60976
            SCREEN_NUM_FONT_JPN = 0xEE30,    // 60976
            SCREEN_NUM_FONT_GP2312 = 0xEE31,    // 60977
            SCREEN_NUM_FONT_BIG5 = 0xEE32,    // 60978
            SCREEN_NUM_FONT_KSX = 0xEE32,    // 60978
            SCREEN_NUM_LOGIN = 0xE400,    // 58368
            SCREEN_NUM_LOGIN_0 = 0xE400,    // 58368
            SCREEN_NUM_LOGIN_1 = 0xE401,    // 58369

            SCREEN_NUM_KEYBOARD = 0xF0FF,    // 61695

        }

        /// <summary>
        /// This is the byte read at position 8 of a file information reply.
        /// </summary>
        private enum enumGtSearchResult : byte
        {
            NO_FILE_AVAILABLE = 0,
            FILE_AVAILABLE = 1,
        }

        /// <summary>
        /// UNIT1 is the only member. The unit number sits at position 1 in both request and
        /// response frames.
        /// </summary>
        private enum enumGtUnitNumber : byte
        {
            UNIT1 = 0x01,
        }

        #endregion

    }
}

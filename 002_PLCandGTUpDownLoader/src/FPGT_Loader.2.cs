/*
 * Holds the shared values used by PLC and GT panel transfers: result codes, password outcomes,
 * parity codes, request frame lengths in bytes, and a carriage-return character. None of these
 * types has logic, so their meaning comes from the code that compares against them.
 */
using FP_CONNECTLib;

namespace PLCandGTUpDownLoader
{
    /// <summary>
    /// NOERROR is zero, TRANSFER_CANCELED is the only positive member, and every other member is
    /// negative, so the sign alone tells success, cancel and failure apart. No member uses -5 to -8
    /// or -20.
    /// </summary>
    public enum enumTransferResult 
    { 
        /// <summary>
        /// 没有错误
        /// </summary>
        NOERROR = 0, 

        /// <summary>
        /// A user cancel is kept positive so it is not counted among the negative error codes.
        /// </summary>
        TRANSFER_CANCELED = 100,

        /// <summary>
        /// BCC错误
        /// </summary>
        ERROR_BCC = -1, 
        
        ERROR_FROM_PXMEWNETMANAGER = -2,
        ERROR_PLC_DRIVER_READ_UPLOAD = -3,
        ERROR_PLC_DRIVER_DOWNLOAD = -4, 
        COPY_FIRMWARE_DATA_IN_PROCESS = -9,  // 传出时固件复制正在运行
        ERROR_FIRMWARE_READ_UPLOAD = -10,    // 固件传输错误
        ERROR_FIRMWARE_DOWNLOAD = -11,
        ERROR_GT_CONDITION = -12,

        //通讯解读
        ERROR_IN_RESPONSE_FORMAT = -13,
        ERROR_WRONG_RESPONSE_RESULT = -14,
        ERROR_SYSTEM = -15,
        ERROR_USERDATA_READ = -16,
        ERROR_USERDATA_WRITE = -17,
        ERROR_INTERNAL = -18,
        TERMINATE_OUTSIDE_TRANSFER_DATA_SEQUENCE = -19,
        PASSWORD_PROTECTED = -21, 
    }

    /// <summary>
    /// DEFAULT (-1) sits outside the 0 to 2 range of the real outcomes.
    /// </summary>
    internal enum enumPasswordResult { DEFAULT = -1, PASSWORD_OK = 0, PASSWORD_NOT_SET = 1, PASSWORD_INVALID = 2, }

    /// <summary>
    /// Parity codes of the communication parameters.
    /// </summary>
    internal enum enumAPI_WVERROR { PARITY_NONE = 0, PARITY_ODD = 1, PARITY_EVEN = 2, PARITY_FIXED_STICK_AS_RTS = 3 }

    /// <summary>
    /// Frame sizes in bytes of the GT panel requests, by command.
    /// </summary>
    internal static class DEFINE_FP_PROTOCOL_RS232_GT
    {
        /// <summary>
        /// Several commands share a length (14 bytes for 0x01, 0x03, 0x83, 0x85 and 0x02/0x86), so
        /// a length alone does not identify a command. Commands with two lengths, such as 0x01 with
        /// 11 and 14, get one constant for each.
        /// </summary>
        public const int CONFIRM_FIRMWARE_COPY_FROM_FILE_x81_SIZE_8 = 8;
        public const int READ_FILE_DATA_DO_NOT_USE_BITMAPS_0x01_GTx2_SIZE_11 = 11;
        public const int READ_FILE_DATA_DO_NOT_USE_BITMAPS_0x01_GTx2_SIZE_14 = 14;
        public const int READ_FILE_DATA_NEXT_BLOCK_NUMBER_0x03_GTx2_SIZE_14 = 14;
        public const int READ_FILE_DATA_NEXT_BLOCK_NUMBER_0x83_GT7xx_SIZE_14 = 14;
        public const int READ_FILE_INFORMATION_0x14_GTx2_SIZE_12 = 12;
        public const int READ_FILE_INFORMATION_NEXT_FILE_CODE_NEXT_SCREEN_NUMBER_0x15_GTx2_SIZE_12 = 12;
        public const int READ_FILE_INFORMATION_NEXT_FILE_CODE_NEXT_SCREEN_NUMBER_0x15_GTx2_SIZE_8 = 8;
        public const int READ_FILE_INFORMATION_NEXT_FILE_CODE_NEXT_SCREEN_NUMBER_0x85_GT7xx_SIZE_10 = 10;
        public const int READ_FILE_INFORMATION_NEXT_FILE_CODE_NEXT_SCREEN_NUMBER_0x85_GT7xx_SIZE_14 = 14;
        public const int READ_FILE__NEXT_BLOCK_NUMBER_0x03_GTx2_SIZE_11 = 11;
        public const int REQUEST_FILE_INFORMATION_NEXT_FILE_CODE_NEXT_SCREEN_NUMBER_0x84_GT7xx_SIZE_8 = 8;
        public const int SET_ACCESS_MODE_0x10_SIZE_9 = 9;
        public const int UNPROTECT_0x02_GTx2_0x86_GT7xx_SIZE_14 = 14;
        public const int UNPROTECT_0x02_GTx2_SIZE_12 = 12;
    }

    /// <summary>
    /// 0x0D is the ASCII carriage return.
    /// </summary>
    internal enum SPECIALCHARACTER { CR = 0x0D }
}

using FP_CONNECTLib;

namespace PLCandGTUpDownLoader
{
    /// <summary>
    /// Zero is success, 100 is a cancellation, and every failure is negative, so callers can test
    /// sign alone; the negative values skip -5 to -8 and -20.
    /// </summary>
    public enum enumTransferResult 
    { 
        /// <summary>
        /// 没有错误
        /// </summary>
        NOERROR = 0, 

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
    /// DEFAULT is -1, outside the check outcomes, so it can mark a result not yet set.
    /// </summary>
    internal enum enumPasswordResult { DEFAULT = -1, PASSWORD_OK = 0, PASSWORD_NOT_SET = 1, PASSWORD_INVALID = 2, }
}

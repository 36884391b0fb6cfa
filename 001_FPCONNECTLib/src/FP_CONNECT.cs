namespace FP_CONNECTLib
{
    using global::System.Runtime.InteropServices;

    /// <summary>
    /// Dispatch interface of the FP_CONNECT control: the members the program calls.
    /// nStation is the PLC station number; a failing call fills rstrError.
    /// </summary>
    public interface _DFP_CONNECT
    {
        void AttachHostHandle(int hWnd);
        int SetLanguage(int nLanguage);
        object GetCurrentlyUsedCommunicationParameter(ref string rstrString1, ref string rstrString2, ref string rstrString3);
        void ShowParameter();
        int PortOpen(int nType, int nPathCode);
        void PortClose();
        void ChangeTimeOut(int nSeconds);
        object TransparentMode(object data, int nBytes, int nResponse, ref string rstrError);
        object ImportFPFile(string strFPFilePath, ref int rnPlcCode, ref string rstrError);

        object ReadPLCInformation(int nStation, ref string rstrError);
        object IsPLCProtected(int nStation, ref string rstrError);
        int PLCPasswordOperation(int nStation, int nOperation, string strPassword, ref string rstrError);
        object UploadPLCCode(int nStation, int nProgram, ref string rstrError);
        int DownloadPLCCode(int nStation, int nProgram, ref string rstrCode, ref string rstrError);
        int ClearProgram(int nStation, ref string rstrError);
        int ChangePLCMode(int nStation, int nMode, ref string rstrError);
        object AreaRead(int nStation, string strStartAddress, int nCount, ref string rstrError);
        int AreaWrite(int nStation, string strStartAddress, int nCount, object data, ref string rstrError);
        object ReadWORD(int nStation, string strStartAddress, int nCount, ref string rstrError);
        int WriteWORD(int nStation, string strStartAddress, int nCount, object data, ref string rstrError);
        /// <summary>FP2 family: nDirection 0 copies the program from RAM to ROM, 1 from ROM to RAM.</summary>
        int MemoryTransfer(int nStation, int nDirection, ref string rstrError);
    }

    /// <summary>Event dispatch interface of the control; the program handles no event.</summary>
    [Guid("D359CC96-52CC-45D0-8DD5-C7521833315C")]
    public interface _DFP_CONNECTEvents
    {
    }

    public interface _DFP_CONNECTEvents_Event
    {
    }

    /// <summary>Class interface of the control.</summary>
    public interface FP_CONNECT : _DFP_CONNECT, _DFP_CONNECTEvents_Event
    {
    }

    public enum enumFPCONNECT_LANGUAGE { FPCLANG_ENGLISH = 1, FPCLANG_SPANISH = 5, FPCLANG_GERMAN = 7 }

    public enum enumFPCONNECT_BAUDRATE
    {
        FPCBAUD_1200 = 0, FPCBAUD_2400 = 1, FPCBAUD_4800 = 2, FPCBAUD_9600 = 3, FPCBAUD_19200 = 4,
        FPCBAUD_38400 = 5, FPCBAUD_57600 = 6, FPCBAUD_115200 = 7, FPCBAUD_230400 = 8
    }

    public enum enumPORT_OPEN { PORT_OK = 0 }

    public enum enumPORT_TYPE { PORT_COM = 1 }

    public enum enumChangeTimeOut { TIMEOUT_NORMAL = 0 }
}

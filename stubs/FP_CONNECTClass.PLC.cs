// Stand-in for the FP_CONNECT ActiveX control: the PLC members, answered by a simulated PLC.
using System;

namespace FP_CONNECTLib
{
    public partial class FP_CONNECTClass
    {
        public object ReadPLCInformation(int nStation, ref string rstrError) { rstrError = "no PLC"; return null; }
        public object IsPLCProtected(int nStation, ref string rstrError) { rstrError = "no PLC"; return null; }
        public int PLCPasswordOperation(int nStation, int nOperation, string strPassword, ref string rstrError) { return -1; }
        public object UploadPLCCode(int nStation, int nProgram, ref string rstrError) { return null; }
        public int DownloadPLCCode(int nStation, int nProgram, ref string rstrCode, ref string rstrError) { return -1; }
        public int ClearProgram(int nStation, ref string rstrError) { return -1; }
        public int ChangePLCMode(int nStation, int nMode, ref string rstrError) { return -1; }
        public object AreaRead(int nStation, string strStartAddress, int nCount, ref string rstrError) { return null; }
        public int AreaWrite(int nStation, string strStartAddress, int nCount, object data, ref string rstrError) { return -1; }
        public object ReadWORD(int nStation, string strStartAddress, int nCount, ref string rstrError) { return null; }
        public int WriteWORD(int nStation, string strStartAddress, int nCount, object data, ref string rstrError) { return -1; }
        public int MemoryTransfer(int nStation, int nDirection, ref string rstrError) { return -1; }
    }
}

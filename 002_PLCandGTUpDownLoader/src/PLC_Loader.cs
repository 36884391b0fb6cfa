using System.IO;

namespace PLCandGTUpDownLoader
{
    public partial class PLC_Loader
    {
        public enum enumPlcSeriesCode { UNKNOWN = 0 }

        public PLC_UpDownTransfer m_Data;
        private FPGT_Loader m_FPGT_Loader;

        public PLC_Loader(FPGT_Loader fpgt_Loader)
        {
            m_FPGT_Loader = fpgt_Loader;
            m_Data = new PLC_UpDownTransfer();
        }

        public void Execute_ReadStatusSequenceThread() { }
        public void Execute_UploadSequenceThread() { }
        public void Execute_DownloadSequenceThread() { }
        public void Execute_ReadRTC() { }
        public void Execute_WriteRTC() { }
        public void Execute_RAMtoROMTransfer() { }
        public void Execute_ROMtoRAMTransfer() { }
        public void UpdatePLCRegisterControls(bool bEnable) { }
        public bool IsPLCFP2Family() { return false; }
        public static string GetPLCNameFromDATFile(ref StreamReader rstreamPLCDAT, enumPlcSeriesCode ePlcSeriesCode) { return ""; }
    }
}

using System;
using System.Windows.Forms;

namespace PLCandGTUpDownLoader
{
    /// <summary>
    /// This class contains methods for down- or uploading PLC projects. The window starts its
    /// Execute_* methods on worker threads.
    /// </summary>
    public partial class PLC_Loader
    {
        /// <summary>
        /// Model identity of a PLC (ReadPLCInformation index 0), the CODE entries of the DAT file.
        /// </summary>
        public enum enumPlcSeriesCode { UNKNOWN = 0, FPSIGMA_12K = 0x43, FPSIGMA_32K = 0x44, FPSIGMA_40K = 0xE1 }

        internal bool m_bPLCIsInRunMode = true;            //-Used to store PLC Mode RUN/PROGRAM
        private bool m_bLoaderSupportsFlashRWForThisPLC;
        private bool m_bPLCHasMoreThan1ProgramMemory;
        private bool m_bSigma40kWILOSPecialEdition;

        /// <summary>
        /// error code
        /// </summary>
        const  int NO_FP_CONNECT_ERROR                  =  0      ;
        const  int FP_CONNECT_ERROR_BASE                = -20000  ;
        const  int ERROR_PORT_CLOSED                    = -20001  ;
        const  int ERROR_WRITEDATA_MISSING              = -20002  ;
        const  int ERROR_STATIONNUMBER_OUT_OF_RANGE     = -20003  ;
        const  int ERROR_DOWNLOAD_PLCCODE_MISSING       = -20004  ;
        const  int ERROR_REGISTER_OUT_OF_RANGE          = -20005  ;
        const  int ERROR_STRING_TO_LARGE                = -20006  ;
        const  int ERROR_INVALID_LANGUAGE_CODE          = -20008  ;
        const  int ERROR_INVALID_COMSETTING             = -20009  ;
        const  int ERROR_COMSETTING_PORTISOPEN          = -20010  ;
        const  int ERROR_COMSETTING_INVALID_SIZE        = -20011  ;
        const  int ERROR_FP_INVALIDPATH                 = -20012  ;
        const  int ERROR_FP_NO_FP_FILE                  = -20013  ;
        const  int ERROR_FP_FILEOPEN                    = -20014  ;
        const  int ERROR_FP_INVALIDHEADER1              = -20015  ;
        const  int ERROR_FP_INVALIDHEADER2              = -20016  ;
        const  int ERROR_FP_INVALIDHEADER3              = -20017  ;
        const  int ERROR_FP_INVALIDVERSION              = -20018  ;
        const  int ERROR_FP_PLC_NOTSUPPORTED            = -20019  ;
        const  int ERROR_FP_INVALIDHEADER6              = -20020  ;
        const  int ERROR_SYSREG_FORMAT1                 = -20021  ;
        const  int ERROR_SYSREG_FORMAT2                 = -20022  ;
        const  int ERROR_SYSREG_FORMAT3                 = -20023  ;
        const  int ERROR_PROGRAM_FORMAT1                = -20025  ;
        const  int ERROR_PROGRAM_FORMAT2                = -20026  ;
        const  int ERROR_PROGRAM_FORMAT3                = -20027  ;
        const  int ERROR_PROGRAM_FORMAT4                = -20028  ;
        const  int ERROR_PROGRAM_FORMAT5                = -20029  ;
        const  int ERROR_MACHINE_FORMAT1                = -20030  ;
        const  int ERROR_MACHINE_FORMAT2                = -20031  ;
        const  int ERROR_MACHINE_FORMAT3                = -20032  ;
        const  int ERROR_MACHINE_FORMAT4                = -20033  ;
        const  int ERROR_CONFIG_FORMAT1                 = -20034  ;
        const  int ERROR_CONFIG_FORMAT2                 = -20035  ;
        const  int ERROR_CONFIG_FORMAT3                 = -20036  ;
        const  int ERROR_CONFIG_FORMAT4                 = -20037  ;
        const  int ERROR_UPLOAD_PLCHEADER               = -20038  ;
        const  int ERROR_PLCTYPE_MISMATCH               = -20039  ;
        const  int ERROR_FPFILE_DOWNLOAD                = -20040  ;
        const  int ERROR_LAST_OPERATION                 = -20041  ;
        const  int FP_CONNECT_WARNING_BASE              = -25000  ;
        const  int WARNING_PLC_STRING_SIZE              = -25001  ;
        //- Password Type
        const int NEWPASSWORD = 0;
        const int DELETEPASSWORD = 1;
        const int PLC_LOGIN = 2;
        const int PLC_LOGOUT = 3;
        const int PLC_PROG_MODE = 0;
        const int PLC_RUN_MODE = 1;

        // Program size in k (ReadPLCInformation index 9) of the 32k and 40k Sigma.
        private const int iPROGRAM_SIZE_32K = 32;
        private const int iPROGRAM_SIZE_40K = 40;
        // The DAT names of the FP2 family begin with this.
        private const string sPLC_NAME_FP2_FAMILY = "FP2";

        public PLC_UpDownTransfer m_Data;

        private FPGT_Loader m_FPGT_Loader;

        public PLC_Loader(FPGT_Loader fpgt_Loader)
        {
            m_FPGT_Loader = fpgt_Loader;

            m_Data = new PLC_UpDownTransfer();
        }

        /// <summary>
        /// The project's PLC is of the FP2 family, told by its DAT name; no PLC access.
        /// </summary>
        public bool IsPLCFP2Family()
        {
            return (m_Data.m_strPLCName != null) && m_Data.m_strPLCName.StartsWith(sPLC_NAME_FP2_FAMILY);
        }

        public void Execute_RAMtoROMTransfer()
        {
            TransferRAMandROM(true);
        }

        public void Execute_ROMtoRAMTransfer()
        {
            TransferRAMandROM(false);
        }

        /// <summary>
        /// FP2 family: copies the program between RAM and ROM. The PLC has to be in PROG mode for
        /// it; a PLC in RUN mode is switched after a prompt and back to RUN afterwards.
        /// </summary>
        private void TransferRAMandROM(bool bRAMtoROM)
        {
            m_FPGT_Loader.SetControlEnableStateWhileTransferingData(false);

            m_FPGT_Loader.toolStripStatusPath.Text = Properties.Resources.IDS_STATUS_OPEN_PORT;
            if (!m_FPGT_Loader.TryPortOpen(0))
            {
                m_FPGT_Loader.TerminateTransfer_and_ResetControls(enumTransferResult.ERROR_FROM_PXMEWNETMANAGER);
                return;
            }

            string strErrorMessage = "";
            bool bSwitchedToProgMode = false;
            enumTransferResult eTransferResult = enumTransferResult.NOERROR;
            try
            {
                if ((GetPLCInformation(false) == null) || (IsPLCAccessible(false) == false))
                {
                    eTransferResult = enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;
                    return;
                }

                if (m_bPLCIsInRunMode)
                {
                    if (MessageBox.Show(Properties.Resources.IDS_PLC_IN_RUN_MODE_SWITCH_TO_PROG_MODE, Properties.Resources.IDS_CAPTION_TRANSFER,
                        MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        return;
                    }
                    if (m_FPGT_Loader.m_ocxFP_Connect.ChangePLCMode(0, PLC_PROG_MODE, ref strErrorMessage) != 0)
                    {
                        eTransferResult = enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;
                        return;
                    }
                    bSwitchedToProgMode = true;
                }

                if (m_FPGT_Loader.m_ocxFP_Connect.MemoryTransfer(0, bRAMtoROM ? 0 : 1, ref strErrorMessage) != 0)
                {
                    eTransferResult = enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;
                }
            }
            finally
            {
                PLCPasswordOperation(PLC_LOGOUT);
                if (bSwitchedToProgMode)
                {
                    m_FPGT_Loader.m_ocxFP_Connect.ChangePLCMode(0, PLC_RUN_MODE, ref strErrorMessage);
                }
                if (strErrorMessage.Length > 0)
                {
                    MessageBox.Show(strErrorMessage, Properties.Resources.IDS_CAPTION_TRANSFER);
                }
                m_FPGT_Loader.TerminateTransfer_and_ResetControls(eTransferResult);
            }
        }
    }
}

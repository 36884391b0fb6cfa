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

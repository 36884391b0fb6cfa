// Stand-in for the FP_CONNECT ActiveX control, which can't be had here. It keeps the
// communication settings and opens the link to a simulated PLC and a simulated GT panel.
using System;

namespace FP_CONNECTLib
{
    public partial class FP_CONNECTClass : FP_CONNECT
    {
        int m_hWndHost;
        int m_nLanguage;
        int m_nTimeOutSeconds;
        bool m_bPortOpen;

        public void AttachHostHandle(int hWnd) { m_hWndHost = hWnd; }

        public int SetLanguage(int nLanguage) { m_nLanguage = nLanguage; return 0; }

        public void ChangeTimeOut(int nSeconds) { m_nTimeOutSeconds = nSeconds; }

        // Communication settings, changed through ShowParameter. Interface types: 1 C-NET (COM
        // port), 5 Ethernet, 10 USB via the GT panel, 11 PLC simulation.
        internal int m_nInterfaceType = 1;
        internal int m_nCOMPort = 1;
        internal int m_nBaudCode = (int)enumFPCONNECT_BAUDRATE.FPCBAUD_9600;
        internal int m_nStopBits = 1;
        internal int m_nDataBits = 8;
        internal int m_nParity = 0; // 0 none, 1 odd, 2 even
        internal string m_strEthernetAddress = "";
        internal string m_strEthernetPort = "";

        /// <summary>
        /// COM: {type, port, baud code, stop bits, data bits, parity, 0, 0}. Ethernet: address and
        /// port in the first and third string, [5] 0 and [6] the send mode 0 (wait).
        /// </summary>
        public object GetCurrentlyUsedCommunicationParameter(ref string rstrString1, ref string rstrString2, ref string rstrString3)
        {
            rstrString1 = m_strEthernetAddress;
            rstrString3 = m_strEthernetPort;
            if (m_nInterfaceType == 5)
            {
                return new int[] { m_nInterfaceType, 0, 0, 0, 0, 0, 0, 0, 0 };
            }
            return new int[] { m_nInterfaceType, m_nCOMPort, m_nBaudCode, m_nStopBits, m_nDataBits, m_nParity, 0, 0 };
        }

        /// <summary>The control's settings dialog: OK keeps the new settings, Cancel the old.</summary>
        public void ShowParameter()
        {
            using (ParameterDialog dlgParameter = new ParameterDialog(this))
            {
                dlgParameter.ShowDialog();
            }
        }

        public int PortOpen(int nType, int nPathCode) { m_bPortOpen = true; return 0; }

        public void PortClose() { m_bPortOpen = false; }
    }
}

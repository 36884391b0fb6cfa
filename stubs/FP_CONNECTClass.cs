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

        public object GetCurrentlyUsedCommunicationParameter(ref string rstrString1, ref string rstrString2, ref string rstrString3)
        {
            return new int[] { 1, 1, 3, 1, 8, 0 };
        }

        public void ShowParameter() { }

        public int PortOpen(int nType, int nPathCode) { m_bPortOpen = true; return 0; }

        public void PortClose() { m_bPortOpen = false; }
    }
}

// Stand-in for the FP_CONNECT ActiveX control: the transparent channel to the simulated GT panel.
using System;
using System.IO;

namespace FP_CONNECTLib
{
    public partial class FP_CONNECTClass
    {
        SimulatedGTPanel m_GTPanel;

        /// <summary>The simulated GT panel behind the link; it starts from devices/gt/GTx2.txt.</summary>
        public SimulatedGTPanel GTPanel
        {
            get
            {
                if (m_GTPanel == null)
                {
                    m_GTPanel = new SimulatedGTPanel();
                    m_GTPanel.Image = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "devices", "gt", "GTx2.txt"));
                }
                return m_GTPanel;
            }
        }

        /// <summary>Sends one frame to the GT panel; nResponse 1 returns its answer, 0 expects none.</summary>
        public object TransparentMode(object data, int nBytes, int nResponse, ref string rstrError)
        {
            if (!m_bPortOpen)
            {
                rstrError = "Port not open";
                return null;
            }
            byte[] abyteResponse = GTPanel.Transfer((byte[])data, ref rstrError);
            return nResponse == 0 ? null : abyteResponse;
        }
    }
}

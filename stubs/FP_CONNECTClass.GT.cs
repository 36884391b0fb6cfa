// Stand-in for the FP_CONNECT ActiveX control: the transparent channel to the simulated GT panel.
using System;

namespace FP_CONNECTLib
{
    public partial class FP_CONNECTClass
    {
        public object TransparentMode(object data, int nBytes, int nResponse, ref string rstrError)
        {
            rstrError = "no GT panel";
            return null;
        }
    }
}

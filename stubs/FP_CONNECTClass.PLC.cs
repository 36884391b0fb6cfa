// Stand-in for the FP_CONNECT ActiveX control: the PLC members, answered by the simulated PLC
// (SimulatedPLC.cs) while the port is open, and the import of .fp files.
using System;
using System.IO;
using Microsoft.Win32;

namespace FP_CONNECTLib
{
    public partial class FP_CONNECTClass
    {
        // Where the program finds the PLC data file NAiS_MewPLC.DAT of the control's installation.
        private const string sINSTALLATION_REGISTRY_KEY = @"SOFTWARE\NAIS\MewnetManager";
        private const string sINSTALLATION_REGISTRY_VALUE = "InstallLocation";
        private const string sPLC_DEFAULT_IMAGE = "sigma";
        private const int iERROR_PORT_CLOSED = -20001;

        /// <summary>
        /// The simulated PLC. A test may disconnect it, load another device image or set a password.
        /// </summary>
        public SimulatedPLC m_SimulatedPLC;

        public FP_CONNECTClass()
        {
            // As an installation of the control does: the DAT file lies beside the control (its
            // original place, also when the test runner runs a shadow copy of it).
            string strFolder = Path.GetDirectoryName(new Uri(typeof(FP_CONNECTClass).Assembly.CodeBase).LocalPath);
            Registry.LocalMachine.CreateSubKey(sINSTALLATION_REGISTRY_KEY).SetValue(sINSTALLATION_REGISTRY_VALUE, strFolder);

            m_SimulatedPLC = new SimulatedPLC(Path.Combine(strFolder, "devices", "plc"), sPLC_DEFAULT_IMAGE);
        }

        /// <summary>
        /// The PLC answers only through an open port and a connected cable.
        /// </summary>
        private bool IsPLCReachable(ref string rstrError)
        {
            if (!m_bPortOpen || !m_SimulatedPLC.m_bConnected)
            {
                rstrError = m_bPortOpen ? "The PLC does not answer." : "The port is closed.";
                return false;
            }
            return true;
        }

        public object ReadPLCInformation(int nStation, ref string rstrError)
        {
            return IsPLCReachable(ref rstrError) ? m_SimulatedPLC.ReadPLCInformation(ref rstrError) : null;
        }

        public object IsPLCProtected(int nStation, ref string rstrError)
        {
            return IsPLCReachable(ref rstrError) ? m_SimulatedPLC.IsPLCProtected(ref rstrError) : null;
        }

        public int PLCPasswordOperation(int nStation, int nOperation, string strPassword, ref string rstrError)
        {
            return IsPLCReachable(ref rstrError) ? m_SimulatedPLC.PLCPasswordOperation(nOperation, strPassword, ref rstrError) : iERROR_PORT_CLOSED;
        }

        public object UploadPLCCode(int nStation, int nProgram, ref string rstrError)
        {
            return IsPLCReachable(ref rstrError) ? m_SimulatedPLC.UploadPLCCode(nProgram, ref rstrError) : null;
        }

        public int DownloadPLCCode(int nStation, int nProgram, ref string rstrCode, ref string rstrError)
        {
            return IsPLCReachable(ref rstrError) ? m_SimulatedPLC.DownloadPLCCode(nProgram, ref rstrCode, ref rstrError) : iERROR_PORT_CLOSED;
        }

        public int ClearProgram(int nStation, ref string rstrError)
        {
            return IsPLCReachable(ref rstrError) ? m_SimulatedPLC.ClearProgram(ref rstrError) : iERROR_PORT_CLOSED;
        }

        public int ChangePLCMode(int nStation, int nMode, ref string rstrError)
        {
            return IsPLCReachable(ref rstrError) ? m_SimulatedPLC.ChangePLCMode(nMode, ref rstrError) : iERROR_PORT_CLOSED;
        }

        public object AreaRead(int nStation, string strStartAddress, int nCount, ref string rstrError)
        {
            return IsPLCReachable(ref rstrError) ? m_SimulatedPLC.Read(strStartAddress, nCount, ref rstrError) : null;
        }

        public int AreaWrite(int nStation, string strStartAddress, int nCount, object data, ref string rstrError)
        {
            return IsPLCReachable(ref rstrError) ? m_SimulatedPLC.Write(strStartAddress, nCount, data, ref rstrError) : iERROR_PORT_CLOSED;
        }

        public object ReadWORD(int nStation, string strStartAddress, int nCount, ref string rstrError)
        {
            return IsPLCReachable(ref rstrError) ? m_SimulatedPLC.Read(strStartAddress, nCount, ref rstrError) : null;
        }

        public int WriteWORD(int nStation, string strStartAddress, int nCount, object data, ref string rstrError)
        {
            return IsPLCReachable(ref rstrError) ? m_SimulatedPLC.Write(strStartAddress, nCount, data, ref rstrError) : iERROR_PORT_CLOSED;
        }

        public int MemoryTransfer(int nStation, int nDirection, ref string rstrError)
        {
            return IsPLCReachable(ref rstrError) ? m_SimulatedPLC.MemoryTransfer(nDirection, ref rstrError) : iERROR_PORT_CLOSED;
        }

        /// <summary>
        /// The .fp format can't be had: this reads the stand-in's plain-text form of it, the PLC
        /// code on the first line, then one or two program strings, one a line (README).
        /// </summary>
        public object ImportFPFile(string strFPFilePath, ref int rnPlcCode, ref string rstrError)
        {
            string[] astrLines;
            try
            {
                astrLines = Array.FindAll(File.ReadAllLines(strFPFilePath), s => s.Trim().Length > 0);
            }
            catch (Exception e)
            {
                rstrError = e.Message;
                return null;
            }
            if (astrLines.Length < 2 || astrLines.Length > 3 || !int.TryParse(astrLines[0].Trim(), out rnPlcCode))
            {
                rstrError = "Not an .fp file: " + Path.GetFileName(strFPFilePath);
                return null;
            }
            string[] astrPrograms = new string[astrLines.Length - 1];
            Array.Copy(astrLines, 1, astrPrograms, 0, astrPrograms.Length);
            return astrPrograms;
        }
    }
}

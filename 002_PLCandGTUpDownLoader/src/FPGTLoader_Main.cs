/*
 * Holds the program's entry point and shared helpers. Main builds the loader form and runs it only
 * if the form's constructor reports it may start. SerializeGTandPLCData saves project objects to
 * disk with BinaryFormatter and reads them back. On reading, it first patches an older product
 * name in the file's header bytes, then restricts which types may be deserialized. Utilities turns
 * a hex-coded version number into text, and CMessageBox wraps MessageBox with fixed button and
 * icon sets, which the file routines use to report failures.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.IO;

using PLCandGTUpDownLoader.Properties;
using FP_CONNECTLib;
using System.Linq;

namespace PLCandGTUpDownLoader
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Only the form's constructor can set this through the ref argument; if it stays
            // false, the form is created but the message loop never starts and Main returns.
            bool appRun = false;
            var main_start = new FPGT_Loader(ref appRun);

            if (appRun)
                Application.Run(main_start);
        }
    }

    internal class SerializeGTandPLCData
    {
        public bool WriteDataOnDisk(string strFilePath, object objData)
        {
            // A null object returns false before any file is created or truncated.
            if (objData == null)
                return false;

            bool bResult = true;
            FileStream fileOutputstream = null;

            try
            {
                // FileMode.Create overwrites an existing file of the same name.
                fileOutputstream = new FileStream(strFilePath, FileMode.Create);
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(fileOutputstream, objData);
            }
            catch (Exception)
            {
                // Open and serialize failures land in this one catch and get the same message; the
                // finally still closes the stream when it was opened.
                CMessageBox.ShowError(Resources.IDS_ERROR_WRITE_FILE, Resources.IDS_CAPTION_SAVE_FILE);
                bResult = false;
            }
            finally
            {
                if (fileOutputstream != null)
                    fileOutputstream.Close();
            }

            return bResult;
        }

        /// <summary>
        /// check first 32 byte of file, if file name is "FPGT-Loader", replace with new name "FPGT Loader"
        /// </summary>
        /// <param name="fileStream">file to be checked and corrected if neccessary</param>
        private void CorrectOldFPGTLoaderName(ref FileStream fileStream)
        {
            // The short-circuit conditions mean each failed comparison consumes the bytes read up
            // to the mismatch, so the scan moves forward through the header. At end of file
            // ReadByte returns -1, which Convert.ToChar rejects with an exception that propagates
            // to the caller.
            do
            {
                int bytRead = fileStream.ReadByte();
                if (Convert.ToChar(bytRead) == 'F' && Convert.ToChar(fileStream.ReadByte()) == 'P' && Convert.ToChar(fileStream.ReadByte()) == 'G' && Convert.ToChar(fileStream.ReadByte()) == 'T')
                {
                    bytRead = fileStream.ReadByte();

                    bool bCorrected = false;

                    if (Convert.ToChar(bytRead) == '-')
                    {
                        // FPGT-LoaderProject
                        byte[] byr = new byte[1];
                        byr[0] = Convert.ToByte(' ');

                        // Example: if "FPGT-" starts at offset 10, the '-' is at 14 and the
                        // position is 15 after reading it; seeking back one puts the space at 14.
                        // This write changes the file on disk, so the caller's stream must be
                        // writable.
                        fileStream.Seek(-1, SeekOrigin.Current);
                        fileStream.Write(byr, 0, 1);

                        bCorrected = true;
                    }
                    else if (Convert.ToChar(bytRead) == ' ')
                    {
                        // FPGT LoaderProject, no need to correct it
                        bCorrected = true;
                    }

                    if (bCorrected)
                    {
                        // return to begin position of file
                        fileStream.Seek(0, SeekOrigin.Begin);
                        return;         // file name is corrected (already correct)
                    }
                }

            } while (fileStream.Position < 32);

            // file is not FPGT Loader
        }

        public object ReadDataFromDisk(string strFilePath, bool bSuppressErrorMessage = false)
        {
            FileStream fileInputstream = null;

            try
            {
                // FileStream with only a FileMode opens for read and write, which the in-place
                // name correction needs; a read-only file therefore fails here and gives the open
                // error.
                fileInputstream = new FileStream(strFilePath, FileMode.Open);

                // Must run before deserializing, so the header already carries the corrected name.
                CorrectOldFPGTLoaderName(ref fileInputstream);

            }
            catch (Exception)
            {
                if (fileInputstream != null)
                    fileInputstream.Close();

                if (!bSuppressErrorMessage)
                    CMessageBox.ShowError(Resources.IDS_ERROR_OPEN_FILE, Resources.IDS_ERROR_FILE_READ);
                // Null is returned both for open failures here and for content failures below.
                // Callers cannot tell them apart except through the messages, which
                // bSuppressErrorMessage can hide.
                return null;
            }

            object objData = null;

            try
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Binder = new Version1ToVersion2DeserializationBinder();
                // On failure objData stays null and the finally closes the stream.
                objData = formatter.Deserialize(fileInputstream);
            }
            catch (Exception)
            {
                if (!bSuppressErrorMessage)
                    CMessageBox.ShowError(Resources.IDS_ERROR_FILE_CONTENT, Resources.IDS_ERROR_FILE_READ);
            }
            finally
            {
                if (fileInputstream != null)
                    fileInputstream.Close();
            }

            return objData;
        }

        /// <summary>
        /// Maps the legacy assembly version 1.1.3.1 to 2.0.1.0
        /// so that legacy plcgt files can be read. Only the two project types and the ArrayList
        /// they hold are bound; a file naming any other type is refused.
        /// </summary>
        private sealed class Version1ToVersion2DeserializationBinder : SerializationBinder
        {
            private string oldAssemblyName = "FPGT Loader, Version=1.1.3.1, Culture=neutral, PublicKeyToken=null";
            private string oldPLCGTUpDownTransfer = "PLCandGTUpDownLoader.PLC_UpDownTransfer";
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (assemblyName.Contains("1.1.3.1") || assemblyName == oldAssemblyName)
                {
                    if (typeName == oldPLCGTUpDownTransfer)
                    {
                        assemblyName = assemblyName.Replace("1.1.3.1", "2.0.1.0");
                        typeName = "PLCandGTUpDownLoader.PLC_UpDownTransfer";
                    }
                }

                // Type.GetType returns null when the name cannot be resolved; null matches none of
                // the allowed types, so an unresolved name also ends in the exception.
                var typeToBeDeserialized = Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));
                if (typeToBeDeserialized != typeof(PLC_UpDownTransfer) && typeToBeDeserialized != typeof(GT_UpDownTransfer)
                    && typeToBeDeserialized != typeof(System.Collections.ArrayList))
                    throw new SerializationException(typeName);
                return typeToBeDeserialized;
            }
        }

        public string[] ImportFPFileToProject(FP_CONNECT m_ocxFP_Connect, ref int rnPlcSeriesCode, string strFPFilePath, ref string rstrError)
        {
            rstrError = "";
            // The control is cast to its _DFP_CONNECT interface to reach ImportFPFile. The series
            // code and error text go to that call by reference, and its result is cast to
            // string[].
            return (string[])((_DFP_CONNECT)m_ocxFP_Connect).ImportFPFile(strFPFilePath, ref rnPlcSeriesCode, ref rstrError);
        }
    }

    public class Utilities
    {
        /// <summary>
        /// return version number as string
        /// </summary>
        public static string GetVersionNumberString(ushort ushortVersionNumber)
        {
            // The number is shown in hex, and a dot is placed after the first digit. Example:
            // 0x210 gives "210" then "2.10", and 0x1234 gives "1.234". A single digit such as 0x5
            // stays "5", with no dot.
            string strVersionNumber = string.Format("{0:X}", ushortVersionNumber);
            if (strVersionNumber.Length > 1)
                strVersionNumber = strVersionNumber.Insert(1, ".");

            return strVersionNumber;
        }
    }

    public class CMessageBox
    {
        public static bool DifferentDeviceStatus_DoYouWantToContinue()
        {
            // The blank line separates the warning from the question; the method returns true only
            // for Yes, so closing the box counts as No.
            return ShowWarning_YesNo(Resources.IDS_WARNING_DIFFERENT_DEVICE_STATUS_READ + "\n" +
                                      "\n" +
                                      Resources.IDS_DO_YOU_WANT_TO_CONTINUE, Resources.IDS_CAPTION_TRANSFER) == DialogResult.Yes;
        }

        public static void ShowError(string sText, string sCaption)
        {
            MessageBox.Show(sText, sCaption,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// The default-button parameter only decides which button has focus when the box opens;
        /// Button1 is Yes.
        /// </summary>
        public static DialogResult ShowError_YesNo(string sText, string sCaption, MessageBoxDefaultButton messageDefaultButton = MessageBoxDefaultButton.Button1)
        {
            return MessageBox.Show(sText, sCaption,
                MessageBoxButtons.YesNo, MessageBoxIcon.Error, messageDefaultButton);
        }

        public static void ShowWarning(string sText, string sCaption, MessageBoxDefaultButton messageDefaultButton = MessageBoxDefaultButton.Button1)
        {
            MessageBox.Show(sText, sCaption,
                MessageBoxButtons.OK, MessageBoxIcon.Warning, messageDefaultButton);
        }

        public static DialogResult ShowWarning_YesNo(string sText, string sCaption, MessageBoxDefaultButton messageDefaultButton = MessageBoxDefaultButton.Button1)
        {
            return MessageBox.Show(sText, sCaption,
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning, messageDefaultButton);
        }

        public static void ShowInformation(string sText, string sCaption)
        {
            MessageBox.Show(sText, sCaption,
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// The caller gets the DialogResult and must check it for OK or Cancel.
        /// </summary>
        public static DialogResult ShowInformation_OKCancel(string sText, string sCaption)
        {
            return MessageBox.Show(sText, sCaption,
                MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
        }

        public static DialogResult ShowInformation_YesNo(string sText, string sCaption, MessageBoxDefaultButton messageDefaultButton = MessageBoxDefaultButton.Button1)
        {
            return MessageBox.Show(sText, sCaption,
                MessageBoxButtons.YesNo, MessageBoxIcon.Information, messageDefaultButton);
        }

        /// <summary>
        /// Unlike the other Yes/No wrappers, this one takes no default button, so the first button,
        /// Yes, keeps focus.
        /// </summary>
        public static DialogResult ShowInformation_YesNoCancel(string sText, string sCaption)
        {
            return MessageBox.Show(sText, sCaption,
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
        }
    }
}

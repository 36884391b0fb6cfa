/*
 * Tests the GT panel jobs of FPGT_Loader: status read, upload, download, cancel and the cases
 * where a job refuses to run. Each test runs against a panel whose whole state is the text in
 * window.m_ocxFP_Connect.GTPanel.Image. DeviceImage reads an image file from devices/gt beside the
 * test binaries, and StartWindow puts that image on the panel. A test changes the panel by editing
 * this text, and it checks what a download wrote by comparing the text afterwards. The last two
 * tests skip the window and call private GT_Loader methods by name on frames built by hand.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using FP_CONNECTLib;
using PLCandGTUpDownLoader;
using Xunit;

namespace PLCandGTUpDownLoader.Tests
{
    /// <summary>
    /// The GT panel jobs (G1-G4), run from the window as the program joins it to GT_Loader,
    /// against the simulated panel of the stand-in control.
    /// </summary>
    public class GTJobsTests
    {
        /// <summary>A device image of the stand-in (devices/gt/); a password protects the panel.</summary>
        static string DeviceImage(string strImage, string strPassword = "")
        {
            // Every line that starts with PASSWORD after a newline gets a space and the password
            // appended; an image without such a line comes back unchanged.
            return File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "devices", "gt", strImage)).Replace("\nPASSWORD", "\nPASSWORD " + strPassword);
        }

        /// <summary>Starts the window on that panel, with its password typed in.</summary>
        static FPGT_Loader StartWindow(string strImage, string strPassword = "", string strEdit = "")
        {
            FPGT_Loader window = Ui.StartWindow();
            // strEdit is appended after the whole image, so any lines it adds come after the
            // file's own lines.
            window.m_ocxFP_Connect.GTPanel.Image = DeviceImage(strImage, strPassword) + strEdit;
            // The password field starts out equal to the panel's password; tests that need a
            // mismatch overwrite the field after this.
            window.txtGT_Password.Text = strPassword;
            return window;
        }

        [Fact]
        public void ReadStatusShowsPanelTypeFirmwareAndPLCDrivers()
        {
            using (FPGT_Loader window = StartWindow("GT7xx.txt"))
            using (var boxes = new MessageBoxes(DialogResult.OK))
            {
                // The arguments name the button that starts the job and the window field that
                // holds the job's thread; the labels are read only after this call.
                Ui.Run(window, "DeviceStatus", "m_threadGTReadStatusInformation");

                // A status read of this panel must not bring up any message box.
                Assert.Equal("", boxes.All);
                Assert.StartsWith("GT707 (", window.labelGT_PanelType.Text);
                Assert.Equal("1.700", window.labelGT_FirmwareVersion.Text);
                Assert.EndsWith("version 1.02", window.labelGT_COM_PLCDriver.Text);
                Assert.EndsWith("version 2.00", window.labelGT_Ethernet1_PLCDriver.Text);
                // The second Ethernet driver label must show the not-used resource text, not a
                // version.
                Assert.Equal(Ui.Res("IDS_NOT_USED"), window.labelGT_Ethernet2_PLCDriver.Text);
            }
        }

        /// <summary>
        /// The two panel images, each without a password and with ABC, so the master password check
        /// at the end is tested both ways for each image.
        /// </summary>
        [Theory]
        [InlineData("GTx2.txt", "")]
        [InlineData("GTx2.txt", "ABC")]
        [InlineData("GT7xx.txt", "")]
        [InlineData("GT7xx.txt", "ABC")]
        public void UploadReadsThePanelProjectReadyToSave(string strImage, string strPassword)
        {
            using (FPGT_Loader window = StartWindow(strImage, strPassword))
            using (var boxes = new MessageBoxes(DialogResult.Yes, DialogResult.No))
            {
                // The first answer given to the boxes is Yes and the second is No, matching the
                // two boxes counted below.
                Ui.Run(window, "UploadFromGTorPLC", "m_threadGTUploadThread");

                GT_UpDownTransfer data = Ui.GTData(window);
                Assert.Equal(2, boxes.Texts.Count);     // restart, include firmware
                Assert.Equal(Ui.Res("IDS_STATUS_UPLOAD_FINISHED"), window.toolStripStatusPath.Text);
                // The project must be flagged dirty as well as uploaded; the save icon is also
                // checked as enabled at the end.
                Assert.True(data.IsDataUploaded && data.IsDataDirty);
                // Each screen array is read as ASCII from offset 14 to its end, and the name is
                // the text before the first colon, so "...Screen 1:..." gives "Screen 1".
                Assert.Equal(new[] { "Screen 1", "Screen 2", "Operation security" },
                             data.m_arraylist_abyteUserDataScreen.Cast<byte[]>().Select(a => Encoding.ASCII.GetString(a, 14, a.Length - 14).Split(':')[0]));
                Assert.NotEmpty(data.m_arraylist_abytePLCDriverCode);
                // A master password file is expected only in the ABC cases, where the panel was
                // protected.
                Assert.Equal(strPassword.Length > 0, data.m_abyteMasterPasswordFile != null);
                Assert.True(window.ikonSaveProject.Enabled);
            }
        }

        [Theory]
        [InlineData("GTx2.txt", "ABC", "GT7xx.txt")]
        [InlineData("GT7xx.txt", "", "GTx2.txt")]
        public void DownloadWritesTheSavedProjectAndWarnsOfAnotherPanelType(string strImage, string strPassword, string strOtherImage)
        {
            // A GUID file name in the temp folder, so each run has its own project file.
            string strFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".gtp");
            using (FPGT_Loader window = StartWindow(strImage, strPassword))
            using (var boxes = new MessageBoxes(DialogResult.Yes, DialogResult.No, DialogResult.Yes))
            {
                // The panel object is kept so its image can be replaced and then read back after
                // each download.
                SimulatedGTPanel panel = window.m_ocxFP_Connect.GTPanel;
                // The image from before any download, which later serves as the expected result.
                string strPanelImage = panel.Image;
                Ui.Run(window, "UploadFromGTorPLC", "m_threadGTUploadThread");
                // The uploaded project is saved to strFile and opened again, so the download below
                // starts from an opened project and not from the fresh upload.
                Ui.AnswerFileDialog(window, "saveFileDialog", strFile);
                Ui.Click(window, "ikonSaveProject");
                Ui.AnswerFileDialog(window, "openFileDialog", strFile);
                Ui.Click(window, "openProject");
                // Once the project is opened, the file is no longer used.
                File.Delete(strFile);
                Assert.True(Ui.GTData(window).IsThisAnOpenedProject);

                // The panel now holds other screens; its own security settings stay (option off).
                panel.Image = strPanelImage.Replace("Screen", "Old screen").Replace("level", "Level");
                // The password is typed again so it matches the panel before the download.
                window.txtGT_Password.Text = strPassword;
                window.checkGT_AdditionallyDownloadOperationSecuritySettings.Checked = false;
                Ui.Run(window, "DownloadFromGTorPLC", "m_threadGTDownloadThread");

                Assert.True(boxes.Texts.Count == 3, boxes.All);     // upload: restart, include firmware; download: restart
                Assert.Equal(Ui.Res("IDS_STATUS_DOWNLOAD_FINISHED"), window.toolStripStatusPath.Text);
                // The screen names are back as uploaded, but the level to Level edit stays,
                // because with the option off the panel's own security settings are left
                // untouched.
                Assert.Equal(strPanelImage.Replace("level", "Level"), panel.Image);

                // A panel of the other family, without a password, takes the same project next.
                panel.Image = DeviceImage(strOtherImage);
                string strOtherPanelImage = panel.Image;
                Ui.Run(window, "DownloadFromGTorPLC", "m_threadGTDownloadThread");

                // The last box must start with the download status and the different panel type
                // text, and the panel image must be unchanged.
                Assert.StartsWith(Ui.Res("IDS_STATUS_DOWNLOAD") + ": " + Ui.Res("IDS_DIFFERENT_GT_PANEL_TYPE"), boxes.Texts.Last());
                Assert.Equal(strOtherPanelImage, panel.Image);
            }
        }

        [Fact]
        public void UploadIsRefusedWhileTheStatusReadAsksAboutAnotherPanel()
        {
            using (FPGT_Loader window = StartWindow("GTx2.txt"))
            using (var boxes = new MessageBoxes(DialogResult.Yes, DialogResult.No))
            {
                Ui.Run(window, "UploadFromGTorPLC", "m_threadGTUploadThread");
                // The finished upload's thread object is kept, so the test can see later that no
                // new thread replaced it.
                Thread upload = Ui.Get<Thread>(window, "m_threadGTUploadThread");
                // The panel now reports the other family, so the status read asks whether to
                // continue.
                window.m_ocxFP_Connect.GTPanel.Image = DeviceImage("GT7xx.txt");
                // Before that box is answered, Upload is clicked; Invoke runs the click on the
                // window's own thread.
                boxes.BeforeAnswer = () => window.Invoke((MethodInvoker)(() => Ui.Click(window, "UploadFromGTorPLC")));
                Ui.Run(window, "DeviceStatus", "m_threadGTReadStatusInformation");

                Assert.Contains(Ui.Res("IDS_DO_YOU_WANT_TO_CONTINUE"), boxes.All);
                // The same thread object means the second click started no upload.
                Assert.Same(upload, Ui.Get<Thread>(window, "m_threadGTUploadThread"));
                // The data of the first upload is still marked as uploaded.
                Assert.True(Ui.GTData(window).IsDataUploaded);
            }
        }

        /// <summary>
        /// A panel whose firmware is below its minimum gets the minimum firmware file, not the
        /// older firmware the project holds as well.
        /// </summary>
        [Fact]
        public void DownloadToAPanelWithTooOldFirmwareSendsTheFirmwareFile()
        {
            // The edit appends TYPE 28 and FIRMWARE 1300 lines after the panel's image.
            using (FPGT_Loader window = StartWindow("GTx2.txt", "", "\nTYPE 28\nFIRMWARE 1300 older software"))
            using (var boxes = new MessageBoxes(DialogResult.Yes))
            {
                GT_Loader loader = Ui.Get<GT_Loader>(window, "m_GT_Loader");
                GT_UpDownTransfer data = loader.m_Data;
                // The project is built by hand instead of uploaded; its type 0x28 and firmware
                // 0x1300 match the TYPE and FIRMWARE lines added to the panel.
                data.RecreateArrays();
                data.m_byteGTType = 0x28;
                data.m_nFirmwareVersion = 0x1300;
                data.m_bytePLCDriverID = 0x29;
                data.m_shortPLCDriverVersion = 0x0100;
                // The firmware record inside the project, which is not the firmware the panel must
                // end up with.
                data.m_arraylist_abyteFirmwareCode.Add(Encoding.ASCII.GetBytes("S107800013004F4CCA"));
                data.IsThisAnOpenedProject = true;
                window.checkGT_AdditionallyDownloadOperationSecuritySettings.Checked = true;
                // Download is enabled by hand because no upload or open went through the window.
                window.DownloadFromGTorPLC.Enabled = true;
                // enumGTTypeCode is a private nested type of GT_Loader, so it is found by
                // reflection and 0x28 is boxed as that enum.
                object eType = Enum.ToObject(typeof(GT_Loader).GetNestedType("enumGTTypeCode", BindingFlags.NonPublic), 0x28);
                // The version this returns is passed to GetFirmwarePathFileName, so the test
                // writes its file at the path the loader builds.
                int nMinimum = Convert.ToInt32(Ui.Call(loader, "GetGTPanelMinimumFirmwareVersion_GTx2", eType, 0x1300, true));
                string strFile = (string)Ui.Call(loader, "GetFirmwarePathFileName", eType, nMinimum);
                // Everything before the last backslash is the folder, which is created in case it
                // does not exist yet.
                Directory.CreateDirectory(strFile.Substring(0, strFile.LastIndexOf('\\')));
                // The panel must end up holding the firmware from this file.
                File.WriteAllText(strFile, "S108800013204E45575A\r\nS70500000000FA\r\n");

                Ui.Run(window, "DownloadFromGTorPLC", "m_threadGTDownloadThread");
                File.Delete(strFile);

                // Only the resource text before its first brace is compared, because what follows
                // is a placeholder.
                Assert.Contains(Ui.Res("IDS_WARNING_OLD_FIRMWARE_MUST_BE_UPDATED_FIRST").Split('{')[0], boxes.All);
                // The panel's firmware line now comes from the written file and not from the
                // project's own record.
                Assert.Contains("FIRMWARE 1320 NEW" + Environment.NewLine, window.m_ocxFP_Connect.GTPanel.Image);
            }
        }

        [Fact]
        public void CancelStopsTheUpload()
        {
            using (FPGT_Loader window = StartWindow("GT7xx.txt"))
            using (var boxes = new MessageBoxes(DialogResult.Yes))
            {
                Ui.Click(window, "UploadFromGTorPLC");
                // The upload thread has to be running when Cancel is clicked, so the test waits
                // for the button to become visible.
                Ui.WaitFor(() => Ui.Get<Button>(window, "buttonCancel").Visible);
                Ui.Click(window, "buttonCancel");
                // The upload thread must end before its status text and data are checked.
                Ui.WaitForThread(window, "m_threadGTUploadThread");

                Assert.Equal(Ui.Res("IDS_STATUS_CANCELED"), window.toolStripStatusPath.Text);
                Assert.False(Ui.GTData(window).IsDataUploaded);
                // A canceled upload leaves the project without screens and without the uploaded
                // flag.
                Assert.Empty(Ui.GTData(window).m_arraylist_abyteUserDataScreen);
            }
        }

        [Theory]
        [InlineData("GTx2.txt", "ABC", "XYZ", "", "UploadFromGTorPLC", "IDS_INVALID_PASSWORD")]
        [InlineData("GT7xx.txt", "", "ABC", "", "UploadFromGTorPLC", "IDS_GT_PANEL_IS_UNPROTECTED_PASSWORD_FIELD_IS_NOT_EMPTY")]
        [InlineData("GTx2.txt", "", "", "TYPE 28\nFIRMWARE 1300 older software", "UploadFromGTorPLC", "IDS_WARNING_OLD_FIRMWARE_MUST_BE_UPDATED_FIRST")]
        [InlineData("GTx2.txt", "", "", "TYPE 7F", "DeviceStatus", "IDS_GT_PANEL_NOT_SUPPORTED_BY_THIS_FPGT_LOADER")]
        [InlineData("GTx2.txt", "", "", "# disconnected", "DeviceStatus", "IDS_ERROR_CANNOT_OPEN_COM_PORT")]
        public void JobsStopWithTheCodesMessageOnAPanelTheyCannotServe(string strImage, string strPanelPassword, string strPassword, string strEdit, string strButton, string strMessage)
        {
            // The edit line goes on a new line after the image.
            using (FPGT_Loader window = StartWindow(strImage, strPanelPassword, "\n" + strEdit))
            using (var boxes = new MessageBoxes(DialogResult.Yes, DialogResult.No))
            {
                // The panel is disconnected only in the case whose edit line contains that word.
                window.m_ocxFP_Connect.GTPanel.Connected = !strEdit.Contains("disconnected");
                window.txtGT_Password.Text = strPassword;
                // The status cases run the status thread and the others run the upload thread.
                Ui.Run(window, strButton, strButton == "DeviceStatus" ? "m_threadGTReadStatusInformation" : "m_threadGTUploadThread");

                Assert.Contains(Ui.Res(strMessage).Split('{')[0], boxes.All);
                // In none of these cases does the project end up uploaded.
                Assert.False(Ui.GTData(window).IsDataUploaded);
            }
        }

        [Theory]
        [InlineData("7E 01 00 04 12 00 00 01", 0, "NOERROR")]
        [InlineData("7E 01 00 04 12 00 00 01", 1, "ERROR_IN_RESPONSE_FORMAT")]
        [InlineData("7E 01 00 04 12 40 00 01", 0, "ERROR_WRONG_RESPONSE_RESULT")]
        [InlineData("S107000001020304EE", 0, "NOERROR")]
        [InlineData("S107000001020304EF", 0, "ERROR_IN_RESPONSE_FORMAT")]
        public void AResponseCountsOnlyWithItsChecksumAndResultOK(string strFrame, int nBccError, string strResult)
        {
            // Built with null, the loader is used here only for its private checks.
            GT_Loader loader = new GT_Loader(null);
            loader.m_Data.m_byteGTType = 0x02;
            // A frame that starts with S is passed as ASCII text; any other frame is a list of hex
            // bytes.
            bool bSRecord = strFrame[0] == 'S';
            // Hex frames get an extra zero byte at the end to hold the checksum.
            byte[] abyteFrame = bSRecord ? Encoding.ASCII.GetBytes(strFrame) : strFrame.Split(' ').Select(s => Convert.ToByte(s, 16)).Concat(new byte[1]).ToArray();
            if (!bSRecord)
                abyteFrame[abyteFrame.Length - 1] = (byte)(abyteFrame.Aggregate(0, (n, b) => n ^ b) + nBccError);

            // An S frame is judged by this checksum step alone.
            object eResult = Ui.Call(loader, "VerifyTransferDataBCC", abyteFrame, bSRecord);
            // Only a hex frame whose checksum passed goes on to the result check; Type.Missing
            // fills the two optional arguments of that method.
            if (!bSRecord && (enumTransferResult)eResult == enumTransferResult.NOERROR)
                eResult = Ui.Call(loader, "EvaluateResponseOK", abyteFrame, Type.Missing, Type.Missing);
            // The enum value is compared by its name, such as NOERROR.
            Assert.Equal(strResult, eResult.ToString());
        }

        /// <summary>A GT7xx panel answers a file information request in 14 or in 16 bytes.</summary>
        [Theory]
        [InlineData("7E 01 00 09 85 00 00 01 01 00 00 02 00")]
        [InlineData("7E 01 00 0B 85 00 00 01 01 02 00 00 00 00 02")]
        public void FileInformationOfAGT7xxPanelNamesTheNextScreen(string strFrame)
        {
            GT_Loader loader = new GT_Loader(null);
            loader.m_Data.m_byteGTType = 0x31;
            // The two frames have 13 and 15 hex bytes; the appended checksum makes them 14 and 16
            // long.
            byte[] abyteFrame = strFrame.Split(' ').Select(s => Convert.ToByte(s, 16)).Concat(new byte[1]).ToArray();
            abyteFrame[abyteFrame.Length - 1] = (byte)abyteFrame.Aggregate(0, (n, b) => n ^ b);
            // Seven slots: the frame followed by six that the call fills. The array itself is
            // passed so the filled values can be read afterwards.
            object[] args = { abyteFrame, null, null, null, null, null, null };

            Assert.Equal(enumTransferResult.NOERROR, Ui.Call(loader, "ReadFileInformation_NextFileCode_NextBlockNumber_AnalyzeResponse", args));
            // For both frame lengths, the last slot must come back as 2.
            Assert.Equal(2u, Convert.ToUInt32(args[6]));
        }
    }
}

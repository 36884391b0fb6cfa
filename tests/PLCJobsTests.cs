/*
 * Tests the PLC jobs of FPGT_Loader on the PLC tab: status and clock, upload, cancel, download
 * with register ranges and retain areas, flash, the RAM and ROM copy on FP2, password protection,
 * importing an .fp file and each model's register limits. StartOnPLCTab loads a named image into
 * window.m_ocxFP_Connect.m_SimulatedPLC and selects the PLC tab. PLCProgram and Register read a
 * program block or one register straight from that PLC object, so results are checked in the PLC
 * as well as in the window and in PLC_UpDownTransfer. Many tests upload first and then change the
 * uploaded data before a download.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FP_CONNECTLib;
using PLCandGTUpDownLoader;
using Xunit;

namespace PLCandGTUpDownLoader.Tests
{
    /// <summary>
    /// The PLC jobs, run from the window as Program.Main creates it, against the simulated PLC.
    /// </summary>
    public class PLCJobsTests
    {
        private static FPGT_Loader StartOnPLCTab(string strImage = "sigma")
        {
            FPGT_Loader window = Ui.StartWindow();
            // The image name selects the model; sigma is the default.
            window.m_ocxFP_Connect.m_SimulatedPLC.Load(strImage);
            // With the PLC tab selected, the shared Upload and Download buttons run the PLC
            // threads that the tests name.
            Ui.Get<TabControl>(window, "tabControlPLCandGT").SelectedTab = Ui.Get<TabPage>(window, "tabPagePLC");
            // DoEvents handles the tab change before any test clicks.
            Application.DoEvents();
            return window;
        }

        private static string PLCProgram(FPGT_Loader window, int nBlock)
        {
            string strError = "";
            // The first string of the returned array is the program of block nBlock; strError is
            // not checked.
            return ((string[])window.m_ocxFP_Connect.m_SimulatedPLC.UploadPLCCode(nBlock, ref strError))[0];
        }

        private static short Register(FPGT_Loader window, string strAddress)
        {
            string strError = "";
            // Reads one register at strAddress and returns it as a short.
            return ((short[])window.m_ocxFP_Connect.m_SimulatedPLC.Read(strAddress, 1, ref strError))[0];
        }

        [Fact]
        public void ReadStatusShowsTypeFirmwareModeAndClock()
        {
            using (var boxes = new MessageBoxes(DialogResult.OK))
            using (FPGT_Loader window = StartOnPLCTab())
            {
                Ui.Run(window, "DeviceStatus", "m_threadPLCReadStatusInformation");

                Assert.Equal("FPSIGMA 32k", window.labelPLC_Type.Text);
                Assert.Equal("1.20", window.labelPLC_FirmwareVersion.Text);
                Assert.Equal("Run", window.labelPLC_Status.Text);
                // The clock label must show a time from the last minute.
                Assert.InRange(DateTime.Parse(window.labelPLC_Time.Text), DateTime.Now.AddMinutes(-1), DateTime.Now);

                // Another PLC than the uploaded one: the box asks; no (here OK) keeps the project.
                Ui.Run(window, "UploadFromGTorPLC", "m_threadPLCUploadThread");
                // After fp2 is loaded, the status read finds a different PLC from the sigma
                // project just uploaded.
                window.m_ocxFP_Connect.m_SimulatedPLC.Load("fp2");
                Ui.Run(window, "DeviceStatus", "m_threadPLCReadStatusInformation");
                Assert.Contains(Ui.Res("IDS_DO_YOU_WANT_TO_CONTINUE"), boxes.All);
                // The sigma code 68 is still there, so the project was not replaced.
                Assert.Equal(68, Ui.PLCData(window).m_nPLCCode);
            }
        }

        [Fact]
        public void CancelStopsTheUpload()
        {
            using (new MessageBoxes(DialogResult.Yes))
            using (FPGT_Loader window = StartOnPLCTab())
            {
                Ui.Click(window, "UploadFromGTorPLC");
                Ui.WaitFor(() => Ui.Get<Button>(window, "buttonCancel").Visible);
                Ui.Click(window, "buttonCancel");
                Ui.WaitForThread(window, "m_threadPLCUploadThread");

                Assert.Equal(Ui.Res("IDS_STATUS_CANCELED"), window.toolStripStatusPath.Text);
                Assert.False(Ui.PLCData(window).IsDataUploaded);
                // A canceled upload leaves the DT array null.
                Assert.Null(Ui.PLCData(window).m_ashortDataDT);
            }
        }

        [Fact]
        public void UploadReadsProgramRegistersAndFlash_SavedProjectOpensAgain()
        {
            string strFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".plc");
            using (new MessageBoxes(DialogResult.Yes))
            using (FPGT_Loader window = StartOnPLCTab())
            {
                // With Flash checked, the upload reads the flash area as well.
                window.checkPLC_Flash.Checked = true;
                Ui.Run(window, "UploadFromGTorPLC", "m_threadPLCUploadThread");

                PLC_UpDownTransfer data = Ui.PLCData(window);
                Assert.True(data.IsDataUploaded);
                Assert.Equal("SIGMA MAIN V1: ST X0 OT Y0 ED", data.m_strPLCCodeAndSystemRegister_1);
                Assert.Equal(new short[] { 100, 101, 102, 103 }, data.m_ashortDataDT.Take(4));
                Assert.Equal(new short[] { 11, 12, 13, 0 }, data.m_ashortFlashData.Take(4));
                // The DT size label shows the last DT address of sigma, as in the register limits
                // test below.
                Assert.Equal("32764", window.labelPLC_DT_Size.Text);
                // The flash program ran in the PLC; the PLC has its own program and DT back.
                Assert.Equal(data.m_strPLCCodeAndSystemRegister_1, PLCProgram(window, 0));
                Assert.Equal(100, Register(window, "DT0"));

                // The project is saved to strFile and opened again from the menu item.
                Ui.AnswerFileDialog(window, "saveFileDialog", strFile);
                Ui.Click(window, "ikonSaveProject");
                Ui.AnswerFileDialog(window, "openFileDialog", strFile);
                Ui.Click(window, "openToolStripMenuItem");

                PLC_UpDownTransfer opened = Ui.PLCData(window);
                // Opening creates a new data object, so the checks below compare file contents and
                // not a single shared instance.
                Assert.NotSame(data, opened);
                Assert.True(opened.IsThisAnOpenedProject);
                Assert.Equal(data.m_strPLCCodeAndSystemRegister_1, opened.m_strPLCCodeAndSystemRegister_1);
                Assert.Equal(data.m_ashortDataDT, opened.m_ashortDataDT);
                Assert.Equal(data.m_ashortFlashData, opened.m_ashortFlashData);
                // The type label, size included, is restored from the file.
                Assert.Equal("FPSIGMA 32k", window.labelPLC_Type.Text);
            }
            File.Delete(strFile);
        }

        [Theory]
        [InlineData(true, 7002)]
        [InlineData(false, 999)]
        public void DownloadWritesProgramAndChosenRanges_RetainRegistersKeptAsChosen(bool bKeepRetain, short shortRetainedDT)
        {
            using (var boxes = new MessageBoxes(DialogResult.Yes))
            using (FPGT_Loader window = StartOnPLCTab())
            {
                Ui.Run(window, "UploadFromGTorPLC", "m_threadPLCUploadThread");
                PLC_UpDownTransfer data = Ui.PLCData(window);
                data.m_strPLCCodeAndSystemRegister_1 = "SIGMA MAIN V2: ST X0 OT Y1 ED";
                data.m_ashortDataDT[0] = 555;
                // This register is written into the project and treated as retained: with the box
                // checked the PLC's 7002 stays, without it the project's 999 is written.
                data.m_ashortDataDT[32711] = 999;
                data.m_ashortDataSV[0] = 77;
                data.m_ashortDataSV[1] = 88;
                window.checkPLC_RegisterSV.Checked = true;
                window.textPLC_WriteFirstAddress_SV.Text = "1";
                // The SV range is limited to address 1, so SV0 is left out of the write.
                window.textPLC_WriteLastAddress_SV.Text = "1";
                window.checkPLC_DoNotOverwriteRetainRegister.Checked = bKeepRetain;
                // WL and LD ranges that end below their retain starts: nothing past them is written.
                window.checkPLC_RegisterWL.Checked = window.checkPLC_RegisterLD.Checked = true;
                // Both ranges end at 10, below address 20, where the markers are placed.
                window.textPLC_WriteLastAddress_WL.Text = "10";
                window.textPLC_WriteLastAddress_LD.Text = "10";
                SimulatedPLC plc = window.m_ocxFP_Connect.m_SimulatedPLC;
                string strError = "";
                // Marker values at address 20 that the download must leave alone.
                plc.Write("WL20", 1, new short[] { 5 }, ref strError);
                plc.Write("LD20", 1, new short[] { 6 }, ref strError);

                Ui.Run(window, "DownloadFromGTorPLC", "m_threadPLCDownloadThread");

                Assert.Equal("SIGMA MAIN V2: ST X0 OT Y1 ED", PLCProgram(window, 0));
                Assert.Equal(555, Register(window, "DT0"));
                Assert.Equal(shortRetainedDT, Register(window, "DT32711"));
                // SV0 was outside the range 1 to 1, so it keeps the PLC's 50 and not the project's
                // 77.
                Assert.Equal(50, Register(window, "SV0"));
                Assert.Equal(88, Register(window, "SV1"));
                Assert.Equal(new short[] { 5, 6 }, new[] { Register(window, "WL20"), Register(window, "LD20") });
                // The PLC is back in Run after the download, and the box confirms the switch.
                Assert.Equal("Run", window.labelPLC_Status.Text);
                Assert.Contains(Ui.Res("IDS_DOWNLOAD_FINISHED_SWITCH_TO_RUN_MODE"), boxes.All);

                // WL and LD ranges that start above the start of their second part: nothing below
                // them is written.
                window.textPLC_WriteFirstAddress_WL.Text = "70";
                // WL 70 to 72 and LD 130 to 135, with the markers just below the starts, at 66 and
                // 129.
                window.textPLC_WriteLastAddress_WL.Text = "72";
                window.textPLC_WriteFirstAddress_LD.Text = "130";
                window.textPLC_WriteLastAddress_LD.Text = "135";
                plc.Write("WL66", 1, new short[] { 5 }, ref strError);
                plc.Write("LD129", 1, new short[] { 6 }, ref strError);
                Ui.Run(window, "DownloadFromGTorPLC", "m_threadPLCDownloadThread");
                // Both markers below the new starts are still intact.
                Assert.Equal(new short[] { 5, 6 }, new[] { Register(window, "WL66"), Register(window, "LD129") });
            }
        }

        [Fact]
        public void DownloadWritesTheFlash()
        {
            using (FPGT_Loader window = StartOnPLCTab())
            {
                using (new MessageBoxes(DialogResult.Yes))
                {
                    window.checkPLC_Flash.Checked = true;
                    Ui.Run(window, "UploadFromGTorPLC", "m_threadPLCUploadThread");
                    // Only the first flash word is changed before the download.
                    Ui.PLCData(window).m_ashortFlashData[0] = 21;
                    Ui.Run(window, "DownloadFromGTorPLC", "m_threadPLCDownloadThread");
                    // The program is written back unchanged, next to the changed flash.
                    Assert.Equal("SIGMA MAIN V1: ST X0 OT Y0 ED", PLCProgram(window, 0));
                }
                using (new MessageBoxes(DialogResult.No)) // the uploaded project is not saved
                {
                    // newProject drops the uploaded data, so the next upload reads the flash from
                    // the PLC again.
                    Ui.Click(window, "newProject");
                }
                using (new MessageBoxes(DialogResult.Yes))
                {
                    window.checkPLC_Flash.Checked = true;
                    Ui.Run(window, "UploadFromGTorPLC", "m_threadPLCUploadThread");
                    // The first word now reads 21 while the others keep 12 and 13, which shows the
                    // download reached the PLC's flash.
                    Assert.Equal(new short[] { 21, 12, 13 }, Ui.PLCData(window).m_ashortFlashData.Take(3));
                }
            }
        }

        [Fact]
        public void ClockIsReadAndSetToThePCTime()
        {
            using (new MessageBoxes(DialogResult.OK))
            using (FPGT_Loader window = StartOnPLCTab())
            {
                string strError = "";
                // Three words starting at DT90054 are written straight into the PLC; the clock
                // read must show them as the date and time asserted below.
                window.m_ocxFP_Connect.m_SimulatedPLC.Write("DT90054", 3, new short[] { 0x0809, 0x0607, 0x3005 }, ref strError);
                Ui.Run(window, "ReadRTCButton", "m_threadPLCReadStatusInformation");
                Assert.Equal(new DateTime(2030, 5, 6, 7, 8, 9), DateTime.Parse(window.labelPLC_Time.Text));

                // Setting the clock uses the same thread field as the status read; afterwards the
                // label shows a time from the last minute.
                Ui.Run(window, "WriteRTCButton", "m_threadPLCReadStatusInformation");
                Assert.InRange(DateTime.Parse(window.labelPLC_Time.Text), DateTime.Now.AddMinutes(-1), DateTime.Now);
            }
        }

        [Fact]
        public void FP2_DownloadCopiesToROM_MenuCopiesRAMtoROMAndBack()
        {
            using (new MessageBoxes(DialogResult.Yes))
            using (FPGT_Loader window = StartOnPLCTab("fp2"))
            {
                SimulatedPLC plc = window.m_ocxFP_Connect.m_SimulatedPLC;
                string strError = "";
                Ui.Run(window, "UploadFromGTorPLC", "m_threadPLCUploadThread");
                // FP2 has a second program block, which the upload puts in the _2 field.
                Assert.Equal("FP2 SUB V2: ST X2 OT Y3 ED", Ui.PLCData(window).m_strPLCCodeAndSystemRegister_2);
                Assert.Equal(new short[] { 31, 32 }, Ui.PLCData(window).m_ashortDataCEV.Take(2));
                // The menu's opening handler is called directly with a null sender, and for FP2 it
                // makes the RAM-to-ROM item available.
                Ui.Call(window, "TransferDropDownOpening", null, EventArgs.Empty);
                Assert.True(Ui.Get<ToolStripMenuItem>(window, "memoryTransferRAMtoROMMenuItem").Available);
                Assert.True(window.checkPLC_BoxTransferRAMtoROM.Enabled);

                // With the box checked, the download also copies RAM to ROM. The clear and the
                // ROM-to-RAM copy that follow check that this copy happened.
                window.checkPLC_BoxTransferRAMtoROM.Checked = true;
                Ui.PLCData(window).m_strPLCCodeAndSystemRegister_1 = "FP2 MAIN V3";
                Ui.Run(window, "DownloadFromGTorPLC", "m_threadPLCDownloadThread");
                // The mode change and the cleared program mean only the ROM copy can bring the
                // programs back.
                plc.ChangePLCMode(0, ref strError);
                plc.ClearProgram(ref strError);
                Ui.Run(window, "memoryTransferROM2RAMMenuItem", "m_threadPLC_RAM_ROM_TransferThread");
                Assert.Equal("FP2 MAIN V3", PLCProgram(window, 0));
                // Both blocks come back from ROM, and the second one still matches the upload.
                Assert.Equal("FP2 SUB V2: ST X2 OT Y3 ED", PLCProgram(window, 1));

                string strCode = "FP2 MAIN V4";
                // A new main program is written straight into RAM, copied to ROM from the menu,
                // then copied back after another clear.
                plc.DownloadPLCCode(0, ref strCode, ref strError);
                Ui.Run(window, "memoryTransferRAMtoROMMenuItem", "m_threadPLC_RAM_ROM_TransferThread");
                plc.ClearProgram(ref strError);
                Ui.Run(window, "memoryTransferROM2RAMMenuItem", "m_threadPLC_RAM_ROM_TransferThread");
                Assert.Equal("FP2 MAIN V4", PLCProgram(window, 0));
            }
        }

        [Theory]
        [InlineData("1234", true)]
        [InlineData("9999", false)]
        public void ProtectedPLC_UploadsWithTheRightPasswordOnly(string strPassword, bool bUploaded)
        {
            using (var boxes = new MessageBoxes(DialogResult.Yes))
            using (FPGT_Loader window = StartOnPLCTab())
            {
                // The PLC is protected with 1234; the first case types this password and the
                // second types a wrong one.
                window.m_ocxFP_Connect.m_SimulatedPLC.m_strPassword = "1234";
                window.txtPLC_Password.Text = strPassword;
                Ui.Run(window, "UploadFromGTorPLC", "m_threadPLCUploadThread");

                Assert.Equal(bUploaded, Ui.PLCData(window).IsDataUploaded);
                // A refused upload leaves the program text empty.
                Assert.Equal(bUploaded ? "SIGMA MAIN V1: ST X0 OT Y0 ED" : "", Ui.PLCData(window).m_strPLCCodeAndSystemRegister_1);
                // The password-protected box appears only in the refused case.
                Assert.Equal(!bUploaded, boxes.All.Contains(Ui.Res("IDS_PASSWORD_PROTECTED")));
                string strError = "";
                // The PLC is locked again after the transfer.
                Assert.Equal((short)255, ((short[])window.m_ocxFP_Connect.m_SimulatedPLC.IsPLCProtected(ref strError))[2]);
            }
        }

        [Fact]
        public void ImportFPFile_TakesCodeNameAndProgram_DownloadWritesIt()
        {
            string strBad = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".fp");
            string strGood = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".fp");
            // A file that does not start with a code must be rejected.
            File.WriteAllText(strBad, "no PLC code\n");
            // The first line holds the code 68 and the second line holds the program.
            File.WriteAllText(strGood, "68\nSIGMA IMPORTED: ST X1 OT Y1 ED\n");
            using (var boxes = new MessageBoxes(DialogResult.Yes))
            using (FPGT_Loader window = StartOnPLCTab())
            {
                Ui.AnswerFileDialog(window, "openFileDialog", strBad);
                Ui.Click(window, "openToolStripMenuItem");
                // The error box adds the reason after the resource text.
                Assert.Contains(Ui.Res("IDS_ERROR_FILE_CONTENT") + " Not an .fp file", boxes.All);

                Ui.AnswerFileDialog(window, "openFileDialog", strGood);
                Ui.Click(window, "openToolStripMenuItem");
                Assert.Equal(68, Ui.PLCData(window).m_nPLCCode);
                // Only the name derived from code 68 is shown, without the size suffix that an
                // upload adds.
                Assert.Equal("FPSIGMA", window.labelPLC_Type.Text);

                Ui.Run(window, "DownloadFromGTorPLC", "m_threadPLCDownloadThread");
                Assert.Equal("SIGMA IMPORTED: ST X1 OT Y1 ED", PLCProgram(window, 0));
            }
            File.Delete(strBad);
            File.Delete(strGood);
        }

        [Theory]
        [InlineData("sigma", 32764, -1, -1)]
        [InlineData("fp2", 5999, 8447, 255)]
        public void UploadTakesTheRegisterLimitsOfTheModel_AbsentAreasAreMinusOne(string strImage, int nLastDT, int nLastFL, int nLastCEV)
        {
            using (new MessageBoxes(DialogResult.Yes))
            using (FPGT_Loader window = StartOnPLCTab(strImage))
            {
                Ui.Run(window, "UploadFromGTorPLC", "m_threadPLCUploadThread");
                PLC_UpDownTransfer data = Ui.PLCData(window);
                // sigma has no FL or CEV area, so both limits are -1; fp2 gives 8447 and 255.
                Assert.Equal(new[] { nLastDT, nLastFL, nLastCEV }, new[] { data.m_nLastregisterDT, data.m_nLastregisterFL, data.m_nLastregisterCEV });
                // The DT array holds the last address plus one, for example 32765 for sigma.
                Assert.Equal(nLastDT + 1, data.m_ashortDataDT.Length);
                // When the CEV area is absent, its array is null and its checkbox is disabled.
                Assert.Equal(nLastCEV < 0, data.m_ashortDataCEV == null);
                Assert.Equal(nLastCEV >= 0, window.checkPLC_RegisterCEV.Enabled);
            }
        }

        [Theory]
        [InlineData(68, "FPSIGMA")]
        [InlineData(96, "FP2")]
        [InlineData(12345, null)]
        public void DATLookupNamesKnownCodesOnly(int nCode, string strName)
        {
            new FP_CONNECTClass(); // installs the DAT file's folder
            // The lookup sets the reader passed by ref, and the test closes it afterwards.
            StreamReader reader = null;
            // An unknown code such as 12345 gives null.
            Assert.Equal(strName, PLC_Loader.GetPLCNameFromDATFile(ref reader, (PLC_Loader.enumPlcSeriesCode)nCode));
            reader.Close();
        }
    }
}

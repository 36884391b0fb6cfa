/*
 * Runs the real FPGT_Loader window through the Ui helpers and MessageBoxes: each test builds its
 * own window, changes its private data or controls, clicks its items, then checks fields, labels
 * and the texts of the message boxes it recorded. Dialogs that a click opens modally are answered
 * by background threads that are queued before the click, because the click returns only after the
 * dialog's modal loop ends. The program's internal settings and resources are reached by
 * reflection. The language tests change the current user's registry value, and KeepingTheLanguage
 * puts it back even when a test fails.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using PLCandGTUpDownLoader;
using Xunit;

namespace PLCandGTUpDownLoader.Tests
{
    public class WindowTests
    {
        /// <summary>A value of the program's settings (the class is internal).</summary>
        private static string Setting(string strName)
        {
            // Default is a static property, so it is read with a null target; the value is cast to
            // string, so asking for a setting of another type throws InvalidCastException.
            object settings = typeof(FPGT_Loader).Assembly.GetType("PLCandGTUpDownLoader.Properties.Settings").GetProperty("Default").GetValue(null);
            return (string)settings.GetType().GetProperty(strName).GetValue(settings);
        }

        [Fact]
        public void StartsReadyToRunOnTheGTTabWithTheControlAttached()
        {
            // The window is built directly and never shown, so this test sees its state right
            // after construction; appRun is set by reference when start-up succeeds.
            bool appRun = false;
            using (var window = new FPGT_Loader(ref appRun))
            {
                Assert.True(appRun);
                Assert.NotNull(window.m_ocxFP_Connect);
                // Assert.Same compares references, so the GT page must be the tab control's
                // selected page object itself.
                Assert.Same(Ui.Get<TabPage>(window, "tabPageGT"), Ui.Get<TabControl>(window, "tabControlPLCandGT").SelectedTab);
                Assert.Contains("COM", Ui.Get<ToolStripStatusLabel>(window, "toolStripStatusCOMSettings").Text);
            }
        }

        private static void SelectTab(FPGT_Loader window, int nTab)
        {
            // DoEvents lets queued messages from the tab change be handled before the caller reads
            // menus, buttons or the window size.
            Ui.Get<TabControl>(window, "tabControlPLCandGT").SelectedIndex = nTab;
            Application.DoEvents();
        }

        private static bool MenuItemEnabled(FPGT_Loader window, string strMenu, string strItem)
        {
            ToolStripMenuItem menu = Ui.Get<ToolStripMenuItem>(window, strMenu);
            // The drop-down is shown first, so any handler that runs when the menu opens has set
            // the item's state before Enabled is read; it is hidden again so no menu is left open
            // for later clicks.
            menu.ShowDropDown();
            Application.DoEvents();
            bool bEnabled = Ui.Get<ToolStripMenuItem>(window, strItem).Enabled;
            menu.HideDropDown();
            return bEnabled;
        }

        private static void Raise(Control control, string strMethod, EventArgs e)
        {
            // Invokes the control's protected On<Event> method, which fires the event to the
            // window's handlers as if the user had caused it; the EventArgs object is passed
            // through, so the caller can read Handled afterwards.
            control.GetType().GetMethod(strMethod, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        // W2: New resets only the selected tab's project, from the tool bar and from the File menu.
        [Fact]
        public void NewProjectResetsOnlyTheSelectedTab()
        {
            using (FPGT_Loader window = Ui.StartWindow())
            {
                GT_Loader gtLoader = Ui.Get<GT_Loader>(window, "m_GT_Loader");
                PLC_Loader plcLoader = Ui.Get<PLC_Loader>(window, "m_PLC_Loader");
                // Index 1 is the PLC tab and index 0 the GT tab; New must replace only the loader
                // object of the selected tab and keep the other one.
                SelectTab(window, 1);
                Ui.Click(window, "newProject");
                Assert.Same(gtLoader, Ui.Get<GT_Loader>(window, "m_GT_Loader"));
                Assert.NotSame(plcLoader, Ui.Get<PLC_Loader>(window, "m_PLC_Loader"));

                // The previous New replaced the PLC loader, so it is read again; otherwise the
                // later Assert.Same would compare against the discarded object.
                plcLoader = Ui.Get<PLC_Loader>(window, "m_PLC_Loader");
                SelectTab(window, 0);
                Ui.Click(window, "newToolStripMenuItem");
                Assert.NotSame(gtLoader, Ui.Get<GT_Loader>(window, "m_GT_Loader"));
                Assert.Same(plcLoader, Ui.Get<PLC_Loader>(window, "m_PLC_Loader"));
                Assert.Equal(Ui.Res("IDS_STATUS_NEW_PROJECT"), window.toolStripStatusPath.Text);
            }
        }

        // W3, W5: Save As offers itself for uploaded data, Save only for dirty data; the saved
        // project opens again with the same data, and a file of the other kind gives the
        // file-content error and an empty project.
        [Fact]
        public void SavedProjectsOpenAgainWithTheSameDataAndAWrongKindIsRefused()
        {
            // Fixed names in the temp folder are deleted first, so an open can only find files
            // this run wrote; File.Delete does not throw when the file is missing.
            string strGTPath = Path.Combine(Path.GetTempPath(), "wintest.gtp");
            string strPLCPath = Path.Combine(Path.GetTempPath(), "wintest.plc");
            File.Delete(strGTPath);
            File.Delete(strPLCPath);
            // Every box is answered with OK; no box may appear until the wrong-kind open further
            // down.
            using (var boxes = new MessageBoxes(DialogResult.OK))
            using (FPGT_Loader window = Ui.StartWindow())
            {
                GT_UpDownTransfer gt = Ui.GTData(window);
                gt.m_byteGTType = 48;
                gt.m_nFirmwareVersion = 0x1234;
                gt.m_abyteConfiguration = new byte[] { 1, 2, 3 };
                // Uploaded but not dirty data enables Save As and leaves Save disabled; setting it
                // dirty then enables Save.
                gt.IsDataUploaded = true;
                Assert.False(MenuItemEnabled(window, "fileToolStripMenuItem", "saveToolStripMenuItem"));
                Assert.True(MenuItemEnabled(window, "fileToolStripMenuItem", "saveAsToolStripMenuItem"));
                gt.IsDataDirty = true;
                Assert.True(MenuItemEnabled(window, "fileToolStripMenuItem", "saveToolStripMenuItem"));
                // The dialog's answer is queued before the click, since the click blocks inside
                // the save dialog until the background thread types the path and presses Save.
                Ui.AnswerFileDialog(window, "saveFileDialog", strGTPath);
                Ui.Click(window, "saveToolStripMenuItem");
                // A successful save clears the dirty flag and shows the file name on the GT tab.
                Assert.False(gt.IsDataDirty);
                Assert.EndsWith("wintest.gtp", window.labelGT_FileName.Text);

                SelectTab(window, 1);
                PLC_UpDownTransfer plc = Ui.PLCData(window);
                plc.m_strPLCName = "PLC 16k";
                plc.m_nPLCCode = 7;
                plc.m_nLastregisterDT = 3;
                plc.m_ashortDataDT = new short[] { 10, 11, 12, 13 };
                plc.IsDataDirty = true;
                Ui.AnswerFileDialog(window, "saveFileDialog", strPLCPath);
                Ui.Click(window, "ikonSaveProject");

                // New replaces the PLC project before opening, so the checked values can only come
                // from the file.
                Ui.Click(window, "newProject");
                Ui.AnswerFileDialog(window, "openFileDialog", strPLCPath);
                Ui.Click(window, "openProject");
                plc = Ui.PLCData(window);
                Assert.True(plc.IsThisAnOpenedProject);
                // The values are compared as boxed objects, so the literals' types must equal the
                // fields' types: 7 and 3 match int fields; for the same reason 48 is cast to byte
                // further down.
                Assert.Equal(new object[] { "PLC 16k", 7, 3 }, new object[] { plc.m_strPLCName, plc.m_nPLCCode, plc.m_nLastregisterDT });
                Assert.Equal(new short[] { 10, 11, 12, 13 }, plc.m_ashortDataDT);
                Assert.Equal("PLC 16k", window.labelPLC_Type.Text);

                SelectTab(window, 0);
                Ui.Click(window, "newProject");
                Ui.AnswerFileDialog(window, "openFileDialog", strGTPath);
                Ui.Click(window, "openToolStripMenuItem");
                gt = Ui.GTData(window);
                Assert.True(gt.IsThisAnOpenedProject);
                Assert.Equal(new object[] { (byte)48, 0x1234 }, new object[] { gt.m_byteGTType, gt.m_nFirmwareVersion });
                Assert.Equal(new byte[] { 1, 2, 3 }, gt.m_abyteConfiguration);
                Assert.EndsWith("wintest.gtp", window.labelGT_FileName.Text);
                // Nothing so far may have shown a message box: saving and reopening both kinds ran
                // without an error.
                Assert.Empty(boxes.Texts);

                // The PLC file is opened while the GT tab is selected, so the content check must
                // refuse it; the GT project stays unopened and its panel label shows the no-data
                // text.
                Ui.AnswerFileDialog(window, "openFileDialog", strPLCPath);
                Ui.Click(window, "openProject");
                Assert.Contains(Ui.Res("IDS_ERROR_FILE_CONTENT"), boxes.All);
                Assert.False(Ui.GTData(window).IsThisAnOpenedProject);
                Assert.Equal(Ui.Res("IDS_NO_DEVICE_DATA_LOADED"), window.labelGT_PanelType.Text);

                // A project that holds any other type is not read at all.
                gt = new GT_UpDownTransfer();
                gt.RecreateArrays();
                gt.m_arraylist_abyteFirmwareCode.Add(new System.Collections.Generic.List<int> { 1 });
                // The program's own serializer writes this object over the GT file saved earlier.
                Ui.WriteProject(strGTPath, gt);
                Ui.AnswerFileDialog(window, "openFileDialog", strGTPath);
                Ui.Click(window, "openProject");
                // The texts are counted one by one, since All joins them into one string: the
                // first error came from the PLC file, the second must come from this file.
                Assert.Equal(2, boxes.Texts.Count(t => t.Contains(Ui.Res("IDS_ERROR_FILE_CONTENT"))));
                Assert.False(Ui.GTData(window).IsThisAnOpenedProject);
            }
        }

        // W5: opening a project over unsaved data asks first; Cancel keeps the data.
        [Fact]
        public void OpeningAProjectOverUnsavedDataAsksFirst()
        {
            // A GUID name keeps the file apart from any other; it holds an empty PLC project
            // written by the program's serializer.
            string strFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".plc");
            Ui.WriteProject(strFile, new PLC_UpDownTransfer());
            // Cancel is the answer to the unsaved-data question; if the open dialog never appears,
            // its answering thread gives up after 30 s.
            using (var boxes = new MessageBoxes(DialogResult.Cancel))
            using (FPGT_Loader window = Ui.StartWindow())
            {
                SelectTab(window, 1);
                PLC_UpDownTransfer plc = Ui.PLCData(window);
                plc.IsDataDirty = true;
                Ui.AnswerFileDialog(window, "openFileDialog", strFile);
                Ui.Click(window, "openProject");
                Assert.Contains(Ui.Res("IDS_PLCDATA_NOT_SAVED"), boxes.All);
                // The same object proves the open was dropped and the dirty data was neither reset
                // nor replaced.
                Assert.Same(plc, Ui.PLCData(window));
            }
            File.Delete(strFile);
        }

        // W6: the control's settings dialog, opened by the timer; OK keeps the new settings and
        // the status bar shows them, Cancel keeps the old ones.
        [Fact]
        public void CommunicationSettingsDialogChangesTheStatusBarOnOK()
        {
            using (FPGT_Loader window = Ui.StartWindow())
            {
                ToolStripStatusLabel status = Ui.Get<ToolStripStatusLabel>(window, "toolStripStatusCOMSettings");
                // The dialog opens from a timer after the click returns, so the answer is queued
                // first and WaitFor pumps messages until the status bar changes.
                Ui.Answer("ParameterDialog", f =>
                {
                    Ui.Get<ComboBox>(f, "comboInterface").SelectedIndex = 1;
                    Ui.Get<TextBox>(f, "textAddress").Text = "plc-host";
                    Ui.Get<TextBox>(f, "textPort").Text = "9094";
                    f.AcceptButton.PerformClick();
                });
                Ui.Click(window, "CommunicationSettings");
                Ui.WaitFor(() => status.Text.StartsWith("Ethernet"));
                // Interface index 1 with the typed address and port gives the Ethernet form of the
                // status text, with the two trailing values shown as 0.
                Assert.Equal("Ethernet: plc-host,9094,0,0", status.Text);

                Ui.Answer("ParameterDialog", f =>
                {
                    Ui.Get<ComboBox>(f, "comboInterface").SelectedIndex = 0;
                    Ui.Get<ComboBox>(f, "comboCOMPort").SelectedIndex = 2;
                    f.CancelButton.PerformClick();
                });
                Ui.Click(window, "communicationParametersToolStripMenuItem1");
                // The wait ends once the timer has stopped and the main window is the only open
                // form, that is, after the cancelled dialog has closed.
                Ui.WaitFor(() => !Ui.Get<System.Windows.Forms.Timer>(window, "timerShowCommunicationSettings").Enabled && Application.OpenForms.Count == 1);
                Assert.Equal("Ethernet: plc-host,9094,0,0", status.Text);
            }
        }

        // W7, W9: the language dialog writes the chosen language to the registry and shows the
        // restart note; the next start takes that language's help file for F1 and the Help menu
        // (Help.ShowHelp shows nothing on Mono). The registry value is put back afterwards.
        [Fact]
        public void OptionsWriteTheChosenLanguageForTheNextStart()
        {
            KeepingTheLanguage((strPath, strKey) =>
            {
                using (var boxes = new MessageBoxes(DialogResult.OK))
                using (FPGT_Loader window = Ui.StartWindow())
                {
                    Ui.Answer("Optionsdialog", f => { ((Optionsdialog)f).radioGerman.Checked = true; f.AcceptButton.PerformClick(); });
                    Ui.Click(window, "spracheToolStripMenuItem");
                    // The German radio button makes the dialog store the REGISTRY_LANG_GER setting
                    // under the current user's settings key.
                    Assert.Equal(Setting("REGISTRY_LANG_GER"), FPGT_Loader.ReadRegistryValue(Registry.CurrentUser, strPath, strKey));
                    Assert.Contains(Ui.Res("IDS_LANGUAGECHANGED"), boxes.All);
                }
                // A second window reads the language at start-up, so its help provider must name
                // the German help file.
                using (FPGT_Loader window = Ui.StartWindow())
                {
                    Assert.Equal(Setting("HELPPATH_DE"), Ui.Get<HelpProvider>(window, "helpProvider1").HelpNamespace);
                    // No assertion follows: each help item passes when its click raises no
                    // exception.
                    foreach (string strItem in new[] { "contentToolStripMenuItem", "searchToolStripMenuItem", "indexToolStripMenuItem", "whatsNewToolStripMenuItem" })
                    {
                        Ui.Click(window, strItem);
                    }
                }
            });
        }

        // W9: after a start in each language, the help file that the window's help path names
        // lies beside the program and holds every topic the code names: the pages that F1 opens
        // for the options dialog, the password boxes and the two tabs, and the What's new page of
        // context ID 108. A CHM's directory keeps its file names in plain text.
        [Theory]
        [InlineData("REGISTRY_LANG_ENG", "HELPPATH_ENG")]
        [InlineData("REGISTRY_LANG_GER", "HELPPATH_DE")]
        [InlineData("REGISTRY_LANG_ESP", "HELPPATH_ES")]
        public void TheHelpFileOfTheLanguageHoldsEveryTopic(string strLanguage, string strHelpPath)
        {
            KeepingTheLanguage((strPath, strKey) =>
            {
                // The language value is written directly, so this start runs in the language under
                // test without the options dialog.
                FPGT_Loader.WriteRegistryValue(Registry.CurrentUser, strPath, strKey, Setting(strLanguage));
                using (FPGT_Loader window = Ui.StartWindow())
                {
                    string strHelpFile = Ui.Get<string>(window, "m_strHelpPath");
                    Assert.Equal(Setting(strHelpPath), strHelpFile);
                    // The help file is looked up beside the test's base directory; a missing file
                    // makes ReadAllBytes throw and the test fail, and ASCII decoding keeps the
                    // plain-text topic names intact for the substring search.
                    string strContent = System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, strHelpFile)));
                    foreach (string strTopic in new[] { "85259.htm", "85260.htm", "85262.htm", "85263.htm", "whatsnew.htm" })
                        Assert.Contains("/" + strTopic, strContent);
                }
            });
        }

        /// <summary>Runs action with the registry path and name of the language value, and puts the value back afterwards.</summary>
        private static void KeepingTheLanguage(Action<string, string> action)
        {
            string strPath = Setting("REGISTRY_SETTINGSPATH"), strKey = Setting("REGISTRY_LANGUAGEKEY");
            // A null value is treated as no language value, and the cleanup below then removes the
            // value instead of restoring one.
            object oldValue = FPGT_Loader.ReadRegistryValue(Registry.CurrentUser, strPath, strKey);
            try
            {
                action(strPath, strKey);
            }
            finally
            {
                // CreateSubKey opens the key or creates it; DeleteValue with false does not throw
                // when the value is already absent.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(strPath))
                {
                    if (oldValue == null)
                        key.DeleteValue(strKey, false);
                    else
                        key.SetValue(strKey, oldValue);
                }
            }
        }

        // W8: the About box shows the version and the run-out date of the trial period.
        [Fact]
        public void AboutShowsTheVersionAndTheRunOutDate()
        {
            using (FPGT_Loader window = Ui.StartWindow())
            {
                string strVersion = null, strLimited = null;
                // The captured strings are set on the dialog's thread; they can be read after the
                // click because the click returns only once the modal About box has closed.
                Ui.Answer("AboutBox", f =>
                {
                    strVersion = ((AboutBox)f).labelVersion.Text;
                    strLimited = ((AboutBox)f).labelLimitedHeader.Text + " " + ((AboutBox)f).labelLimitedVersion.Text;
                    f.AcceptButton.PerformClick();
                });
                Ui.Click(window, "aboutToolStripMenuItem");
                Assert.Contains("2.0.1.0", strVersion);
                Assert.Contains(Ui.Res("IDS_LIMITED_HEADER"), strLimited);
                string strBuildDate = typeof(FPGT_Loader).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "BuildDate").Value;
                // The run-out date is the BuildDate metadata plus 90 days, formatted as a short
                // date in the current culture; a build on day D must show D + 90.
                Assert.Contains(DateTime.Parse(strBuildDate).AddDays(90).ToShortDateString(), strLimited);
                // IsDateRunOut stays false only within 90 days of the build, so this check fails
                // when the tests run later than that.
                Assert.False(AboutBox.IsDateRunOut());
            }
        }

        // W10: unsaved data asks before closing; Cancel keeps the window open, No closes it.
        [Theory]
        [InlineData(DialogResult.Cancel, false)]
        [InlineData(DialogResult.No, true)]
        public void ClosingWithUnsavedDataAsksFirst(DialogResult answer, bool bCloses)
        {
            using (var boxes = new MessageBoxes(answer))
            using (FPGT_Loader window = Ui.StartWindow())
            {
                Ui.PLCData(window).IsDataDirty = true;
                Ui.Click(window, "exitToolStripMenuItem");
                Assert.Contains(Ui.Res("IDS_PLCDATA_NOT_SAVED"), boxes.All);
                // Cancel must leave the window open and visible; No must close it without saving.
                Assert.Equal(bCloses, window.IsDisposed || !window.Visible);
            }
        }

        // W11: the tab decides the clock items and the More/Less button; More/Less switches the
        // register view and the window size.
        [Fact]
        public void TabSwitchingAndMoreLessSetMenusAndWindowSize()
        {
            using (FPGT_Loader window = Ui.StartWindow())
            {
                Button buttonLess = Ui.Get<Button>(window, "buttonLess");
                GroupBox group = Ui.Get<GroupBox>(window, "groupPLC_DataregisterObjects");
                // On the GT tab the clock items are disabled and the More/Less button is hidden.
                Assert.False(MenuItemEnabled(window, "transferToolStripMenuItem", "readRTCToolStripMenuItem"));
                Assert.False(buttonLess.Visible);

                SelectTab(window, 1);
                Assert.True(MenuItemEnabled(window, "transferToolStripMenuItem", "writeRTCToolStripMenuItem"));
                Assert.True(Ui.Get<ToolStripButton>(window, "ReadRTCButton").Enabled);
                // The PLC tab shows the register group at 730 by 510; Less hides the group,
                // shrinks the window to 500 by 376 and turns the button's text into More.
                Assert.Equal(new[] { 730, 510 }, new[] { window.Width, window.Height });
                Assert.True(group.Visible);

                Ui.Click(window, "buttonLess");
                Assert.Equal(new[] { 500, 376 }, new[] { window.Width, window.Height });
                Assert.False(group.Visible);
                Assert.Equal(Ui.Res("IDS_BUTTON_MORE"), buttonLess.Text);

                SelectTab(window, 0);
                // Going back to the GT tab sets 500 by 420, a size of its own, and disables the
                // clock buttons again.
                Assert.Equal(new[] { 500, 420 }, new[] { window.Width, window.Height });
                Assert.False(Ui.Get<ToolStripButton>(window, "WriteRTCButton").Enabled);
            }
        }

        // W12: a register box takes digits and backspace only, at most five digits.
        [Theory]
        [InlineData("", '7', false)]
        [InlineData("", 'a', true)]
        [InlineData("12", '\b', false)]
        [InlineData("12345", '6', true)]
        public void RegisterBoxesTakeDigitsOnly(string strText, char cKey, bool bRefused)
        {
            using (FPGT_Loader window = Ui.StartWindow())
            {
                window.textPLC_WriteFirstAddress_SV.Text = strText;
                var e = new KeyPressEventArgs(cKey);
                // Handled set to true means the box refused the key: a letter, or a sixth digit
                // after five, is refused, while a digit or backspace is taken.
                Raise(window.textPLC_WriteFirstAddress_SV, "OnKeyPress", e);
                Assert.Equal(bRefused, e.Handled);
            }
        }

        // W12: a register range is checked against the last register: a range past it, a reversed
        // or an empty one shows the error icon and blocks the download.
        [Theory]
        [InlineData("0", "99", "", "")]
        [InlineData("0", "100", "", "IDS_ABOVE_LIMIT")]
        [InlineData("50", "10", "", "IDS_INVALID_RANGE")]
        [InlineData("", "10", "IDS_EMPTY_ADDRESS", "")]
        [InlineData("0", "1x", "", "IDS_INVALID_RANGE")]
        public void RegisterRangePastTheLimitIsRefused(string strFirst, string strLast, string strFirstError, string strLastError)
        {
            using (FPGT_Loader window = Ui.StartWindow())
            {
                SelectTab(window, 1);
                // With 99 as the last register, 0 to 99 passes, 100 is above the limit, 50 to 10
                // is reversed, an empty first box is an empty address, and 1x is an invalid range.
                Ui.PLCData(window).m_nLastregisterDT = 99;
                window.textPLC_WriteFirstAddress_DT.Text = strFirst;
                window.textPLC_WriteLastAddress_DT.Text = strLast;
                // Only the last box is validated, yet the errors of both boxes are checked, so
                // validating one box of a range sets the errors of both.
                Raise(window.textPLC_WriteLastAddress_DT, "OnValidated", EventArgs.Empty);
                ErrorProvider errors = Ui.Get<ErrorProvider>(window, "errorProviderRanges");
                Assert.Equal(strFirstError == "" ? "" : Ui.Res(strFirstError), errors.GetError(window.textPLC_WriteFirstAddress_DT));
                Assert.Equal(strLastError == "" ? "" : Ui.Res(strLastError), errors.GetError(window.textPLC_WriteLastAddress_DT));
                // GetError returns an empty string when no error is set, so the download button
                // must be enabled exactly when both expected errors are empty.
                Assert.Equal(strFirstError + strLastError == "", window.DownloadFromGTorPLC.Enabled);
            }
        }
    }
}

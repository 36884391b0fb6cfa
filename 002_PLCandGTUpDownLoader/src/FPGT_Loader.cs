/*
 * Runs the main window of a loader for two device kinds, a GT panel and a PLC, each with its own
 * tab, data object and set of worker threads. The constructor reads the UI language from the
 * registry, builds the form, creates both projects and attaches the FP_CONNECT component that
 * every transfer and port call goes through. Menu, toolbar and tab handlers start background
 * threads on m_GT_Loader or m_PLC_Loader, keep buttons in step with each project's dirty, uploaded
 * and opened flags, and open, import or save project files through SerializeGTandPLCData. Starting
 * a new project or an upload replaces the loader object and clears the thread handles, so handlers
 * test the old handles with IsAlive before doing so.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace PLCandGTUpDownLoader
{
    public partial class FPGT_Loader : Form
    {
        /// <summary>
        /// Replaced by a fresh GT_Loader in InitializeGTProject, which runs for a new project,
        /// before each GT upload and when a GT file is opened; a thread started earlier keeps
        /// working on the instance it was started on.
        /// </summary>
        private GT_Loader m_GT_Loader;
        /// <summary>
        /// Replaced the same way by InitializePLCProject; the PLC tab's register controls and the
        /// RAM/ROM menu items read their state from this instance.
        /// </summary>
        protected PLC_Loader m_PLC_Loader;

        public FP_CONNECTLib.FP_CONNECTClass m_ocxFP_Connect = null; // has to be public for the ThreadProc. Don't ask me why. It has to be.

        /// <summary>
        /// Starts false, so the first time the PLC tab is selected the large view with the register
        /// group is shown; PLCTab_buttonLess_Click flips it and the tab-change handler reads it
        /// again on each return to the PLC tab.
        /// </summary>
        private bool bPLCViewShowsLessInformation;
        /// <summary>
        /// Thread handles are kept so handlers can test IsAlive before starting another job and so
        /// closing can be refused while a transfer runs; InitializeGTProject and
        /// InitializePLCProject set them back to null.
        /// </summary>
        private System.Threading.Thread m_threadGTUploadThread;
        private System.Threading.Thread m_threadGTDownloadThread;
        private System.Threading.Thread m_threadGTReadStatusInformation;
        /// <summary>
        /// Only ever increased in this class: TestStartEndLimits adds one for every empty box,
        /// reversed or non-numeric range and end address above the limit it finds.
        /// </summary>
        public int m_nDataregisterRangeError; // needs to be public for ThreadProc
        /// <summary>
        /// Shared by both RAM-to-ROM and ROM-to-RAM jobs, so starting either one overwrites the
        /// handle of the other.
        /// </summary>
        private System.Threading.Thread m_threadPLC_RAM_ROM_TransferThread;

        private System.Threading.Thread m_threadPLCUploadThread;
        private System.Threading.Thread m_threadPLCDownloadThread;
        /// <summary>
        /// Also holds the RTC read and write threads, which lets ReadPLCTimeClick,
        /// WritePLCTimeClick and Upload_Clicked see any of those jobs as busy through this one
        /// handle.
        /// </summary>
        private System.Threading.Thread m_threadPLCReadStatusInformation;

        string m_strCurrentLanguage;
        /// <summary>
        /// Set only by SetThreadLanguage; if the stored language matches none of the three known
        /// values it stays null, and the help provider and help menu handlers receive that null.
        /// </summary>
        string m_strHelpPath;

        /// <summary>
        /// Read and written through IsDataConsistent, SetIsUploadDownloadDataCompleted and the
        /// other Is/Set methods; ResetIsUploadDownloadDataInProgress puts this back to true and
        /// clears the three flags below.
        /// </summary>
        private bool m_bIsDataConsistent = true;
        private bool m_bIsUploadDataInProgress, m_bIsDownloadDataInProgress, m_bIsUploadDownloadDataCompleted;


        /// <summary>
        /// Frame sizes are pixels at 96 DPI; every use multiplies them by DpiX / 96. At 120 DPI the
        /// factor is 1.25, so the GT frame of 500 x 420 becomes 625 x 525 and the large PLC frame
        /// of 730 x 510 becomes 912 x 637 after truncation to int.
        /// </summary>
        private const int iFrameSizeGT_X = 500; // includes scrollbar-width
        private const int iFrameSizeGT_Y = 420;
        private const int iFrameSizePLC_Less_X = 500; // includes scrollbar-width
        private const int iFrameSizePLC_Less_Y = 376;
        private const int iFrameSizePLC_More_X = 730; // includes scrollbar-width
        private const int iFrameSizePLC_More_Y = 510;

        private const int iSTANDARD_SCREEN_DPI = 96;


        /// <summary>
        /// FileDialog filter strings are description|pattern pairs; the open filter for PLC offers
        /// .plc and .fp, while saving offers .plc only, so an imported .fp project can only be
        /// written back as a .plc file.
        /// </summary>
        private const string sGT_PANEL_FILE_DIALOG_EXTENSIONS = "GT (*.gtp)|*.gtp";
        private const string sPLC_OPEN_FILE_DIALOG_EXTENSIONS = "PLC (*.plc)|*.plc|FPWIN GR (*.fp)|*.fp";
        private const string sPLC_SAVE_FILE_DIALOG_EXTENSIONS = "PLC (*.plc)|*.plc";

        // Constructor
        public FPGT_Loader(ref bool rbStartApplication)
        {
            // Cleared first so every early return, including the expired-date path, tells the
            // caller not to start the application; it becomes true only as the last step.
            rbStartApplication = false;
            // Reading returns null when the key, the value or the access is missing, because
            // ReadRegistryValue swallows all exceptions; null is the only case that triggers the
            // fallback block below.
            m_strCurrentLanguage = (string)ReadRegistryValue(Registry.CurrentUser, Properties.Settings.Default.REGISTRY_SETTINGSPATH,
                                                               Properties.Settings.Default.REGISTRY_LANGUAGEKEY);
            // if Current Language is nothing, call UpdateCurrentLanguage()
            if (m_strCurrentLanguage == null)
            {
                try
                {
                    // CreateSubKey opens the per-user settings key or creates it when absent, so
                    // SetValue below has a key to write into on first start.
                    using (RegistryKey UserKey = Registry.CurrentUser.CreateSubKey(Properties.Settings.Default.REGISTRY_SETTINGSPATH))
                    {
                        // Falls back to the value stored for the default user profile under
                        // HKEY_USERS\.DEFAULT, then to English, and writes the result into the
                        // current user's key so later starts take the first path.
                        m_strCurrentLanguage = (string)ReadRegistryValue(Registry.Users,
                                                                                    @".DEFAULT\" + Properties.Settings.Default.REGISTRY_SETTINGSPATH,
                                                                                   Properties.Settings.Default.REGISTRY_LANGUAGEKEY);
                        // if still null, set LANG_ENG
                        if (m_strCurrentLanguage == null)  
                        {
                           m_strCurrentLanguage = Properties.Settings.Default.REGISTRY_LANG_ENG;
                        }
                        UserKey.SetValue(Properties.Settings.Default.REGISTRY_LANGUAGEKEY, m_strCurrentLanguage);
                    }
                    // reread
                    m_strCurrentLanguage = (string)ReadRegistryValue(Registry.CurrentUser, Properties.Settings.Default.REGISTRY_SETTINGSPATH,
                                                                       Properties.Settings.Default.REGISTRY_LANGUAGEKEY);
                }
                catch (Exception)
                {
                    // Set LANG_ENG if something went wrong
                    m_strCurrentLanguage = Properties.Settings.Default.REGISTRY_LANG_ENG;
                }

            }
            // The UI culture has to be set before InitializeComponent, because the
            // ComponentResourceManager there picks localized texts and layout by the current
            // thread's CurrentUICulture.
            System.Threading.Thread thdUserThread = System.Threading.Thread.CurrentThread;
            SetThreadLanguage(ref thdUserThread);

            InitializeComponent();

            // Both projects are created before the date check and before the FP_CONNECT component
            // exists, so they must not need m_ocxFP_Connect while being initialized.
            InitializeGTProject();
            InitializePLCProject();

            // check time limitation
            if (AboutBox.IsDateRunOut())
            {
                string sError1, sError2;
                sError1 = Properties.Resources.IDS_TIME_LIMIT_RAN_OUT;
                sError2 = Properties.Resources.IDS_SOFTWARE_WILL_EXIT;
                // The run-out date is inserted through string.Format into the joined message, so
                // the resource texts may hold a {0} placeholder for it.
                CMessageBox.ShowInformation(string.Format(sError1 + "\n\n" + sError2, AboutBox.GetRunOutDateString()), "");
                Trace.Assert(!rbStartApplication);
                // Returning here leaves rbStartApplication false and m_ocxFP_Connect null; the
                // caller is expected to discard the form.
                return;
            }

            // Structure 'C++ resource files -> ActiveX -> C# binding (-> effectively: FPGT_Loader)
            // Structure 'C++ resource files -> ActiveX -> C++ communication interface to PC (.exe) or other applications
            try
            {
                m_ocxFP_Connect = new FP_CONNECTLib.FP_CONNECTClass();
                // The component is bound to this window's handle, so the form's handle is created
                // at this point if it did not exist yet.
                m_ocxFP_Connect.AttachHostHandle(Handle.ToInt32());
            }
            catch (Exception Ex)
            {
                string sError1, sError2, sOCXError;

                sError1 = Ex.Message + "\n\n";
                sError1 += Properties.Resources.IDS_ERROR_ADDING_FP_CONNECT_TEXT_MAIN_REASONS;

                sError2  = "\n• " + Properties.Resources.IDS_ERROR_ADDING_FP_CONNECT_TEXT_FP_CONNECT_OCX_PXMEWNETINTERFACE_DLL_NOT_AVAILABLE_OR_UP_TO_DATE + "\n";
                sError2 += "• " + Properties.Resources.IDS_ERROR_ADDING_FP_CONNECT_TEXT_FP_CONNECT_OCX_HAVE_NOT_BEEN_REGISTERED;
                sError2 += "\n• " + Properties.Resources.IDS_ERROR_ADDING_FP_CONNECT_TEXT_VISUAL_Cpp_REDISTRIBUTABLE_NOT_AVAILABLE;

                sOCXError = Properties.Resources.IDS_ERROR_ADDING_FP_CONNECT_CAPTION;

                CMessageBox.ShowError(sError1 + sError2, sOCXError);
                // Aborts the thread running the constructor, which is the UI thread, after the
                // message naming the likely causes has been shown; the steps below that call
                // SetLanguage are not reached.
                System.Threading.Thread.CurrentThread.Abort();
            }

            // Starting the C# program, the OCX (FP_CONNECTLib) uses the OS language
            if (m_strCurrentLanguage == Properties.Settings.Default.REGISTRY_LANG_GER)
            {
                // The component starts in the operating-system language, so it is switched to the
                // language chosen for the application; an unknown stored value leaves it
                // unchanged.
                m_ocxFP_Connect.SetLanguage((int)FP_CONNECTLib.enumFPCONNECT_LANGUAGE.FPCLANG_GERMAN);
            }
            if (m_strCurrentLanguage == Properties.Settings.Default.REGISTRY_LANG_ENG)
            {
                m_ocxFP_Connect.SetLanguage((int)FP_CONNECTLib.enumFPCONNECT_LANGUAGE.FPCLANG_ENGLISH);
            }
            if (m_strCurrentLanguage == Properties.Settings.Default.REGISTRY_LANG_ESP)
            {
                m_ocxFP_Connect.SetLanguage((int)FP_CONNECTLib.enumFPCONNECT_LANGUAGE.FPCLANG_SPANISH);
            }

            // Hook up the help file
            helpProvider1.HelpNamespace = m_strHelpPath;
            // Pressing F1 over either tab page or either password box opens the given topic file
            // within m_strHelpPath.
            helpProvider1.SetHelpNavigator(tabPageGT, HelpNavigator.Topic);
            helpProvider1.SetHelpKeyword(tabPageGT, "85262.htm");
            helpProvider1.SetHelpNavigator(tabPagePLC, HelpNavigator.Topic);
            helpProvider1.SetHelpKeyword(tabPagePLC, "85263.htm");
            helpProvider1.SetHelpNavigator(txtGT_Password, HelpNavigator.Topic);
            helpProvider1.SetHelpKeyword(txtGT_Password, "85260.htm");
            helpProvider1.SetHelpNavigator(txtPLC_Password, HelpNavigator.Topic);
            helpProvider1.SetHelpKeyword(txtPLC_Password, "85260.htm");

            // Calulate correct size of dialog
            float scaleFactor;
            Graphics graph;
            graph = this.CreateGraphics();
            // DpiX divided by 96 gives the scale for the 96-DPI frame constants; the Graphics
            // object is disposed right after the read because it is needed for nothing else.
            scaleFactor = (graph.DpiX) / (float)iSTANDARD_SCREEN_DPI;
            graph.Dispose();
            SetBounds(Location.X, Location.Y, (int)(iFrameSizeGT_X * scaleFactor), (int)(iFrameSizeGT_Y * scaleFactor));
            // The form opens in the GT-sized view with the register group and the More/Less button
            // hidden; the tab-change handler shows them when the PLC tab is selected.
            groupPLC_DataregisterObjects.Visible = false;
            buttonLess.Visible = false;
            buttonLess.Text = Properties.Resources.IDS_BUTTON_MORE;
            MaximizeBox = false;
            // Clock buttons stay disabled while the GT tab, the first page, is selected; the
            // tab-change handler enables them only on the PLC tab.
            ReadRTCButton.Enabled = false;
            WriteRTCButton.Enabled = false;

            UpdateStatusbarCommunicationSettings();
            // Reached only after the component was attached and the status bar filled, which is
            // the signal the caller uses to run the form.
            rbStartApplication = true;      // startup finished: start application
        }

        /// <summary>
        /// Sets the culture of the given thread, whether the UI thread or a worker thread before it
        /// starts, and sets the help path along with it. A value matching none of the three
        /// languages changes neither.
        /// </summary>
        private void SetThreadLanguage(ref System.Threading.Thread thdUserThread)
        {
            if (m_strCurrentLanguage == Properties.Settings.Default.REGISTRY_LANG_ENG)
            {
                thdUserThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
                m_strHelpPath = Properties.Settings.Default.HELPPATH_ENG;
            }
            if (m_strCurrentLanguage == Properties.Settings.Default.REGISTRY_LANG_GER)
            {
                thdUserThread.CurrentUICulture = new System.Globalization.CultureInfo("de");
                m_strHelpPath = Properties.Settings.Default.HELPPATH_DE;
            }
            if (m_strCurrentLanguage == Properties.Settings.Default.REGISTRY_LANG_ESP)
            {
                thdUserThread.CurrentUICulture = new System.Globalization.CultureInfo("es");
                m_strHelpPath = Properties.Settings.Default.HELPPATH_ES;
            }
        }
        /// <summary>
        /// Returns false, so closing or replacing a project stops, when an upload, download or
        /// RAM/ROM job is alive or when the user cancels a save question; status and clock threads
        /// are not checked. Each flag chooses whether that project's unsaved data is asked about.
        /// </summary>
        public bool Finalize_SaveDataToDisk_Continue(bool bTestDirtyGTPanelData, bool bTestDirtyPLCData)// returns true if everything closed in order
        {
            // Any transfer thread of either tab blocks the action, even when only one project's
            // data is being tested.
            if ((m_threadGTUploadThread != null && m_threadGTUploadThread.IsAlive)
                    || (m_threadGTDownloadThread != null && m_threadGTDownloadThread.IsAlive)
                    || (m_threadPLCUploadThread != null && m_threadPLCUploadThread.IsAlive)
                    || (m_threadPLCDownloadThread != null && m_threadPLCDownloadThread.IsAlive)
                    || (m_threadPLC_RAM_ROM_TransferThread != null && m_threadPLC_RAM_ROM_TransferThread.IsAlive))
            {
                ShowTransferError(Properties.Resources.IDS_TRANSFER_IN_PROGRESS, enumTransferResult.ERROR_FROM_PXMEWNETMANAGER);
                return false;
            }

            // Save User Settings
            Properties.Settings.Default.Save();

            if (bTestDirtyGTPanelData)
            {
                // Ask only if data is not saved
                if (m_GT_Loader.m_Data.IsDataDirty)
                {
                    DialogResult Result;
                    // Yes opens the save dialog, No goes on without saving and Cancel stops; a
                    // Cancel in the save dialog itself also stops, because SaveDataToDisk returns
                    // that dialog's result.
                    Result = CMessageBox.ShowInformation_YesNoCancel(Properties.Resources.IDS_GTDATA_NOT_SAVED
                                                               , Properties.Resources.IDS_CLOSE_APPLICATION_SAVE_DATA);
                    if (Result == DialogResult.Yes)
                    {
                        // Result is replaced by the save dialog's result, so only Cancel there is
                        // caught by the test below; OK goes on.
                        Result = SaveDataToDisk(true);
                    }
                    if (Result == DialogResult.Cancel)
                    {
                        return false;
                    }
                }
            }
            if (bTestDirtyPLCData)
            {
                // Ask only if data is not saved
                if (m_PLC_Loader.m_Data.IsDataDirty)
                {
                    DialogResult Result;

                    // Asked after the GT question, so both projects can be saved in turn when both
                    // are dirty and both flags are set.
                    Result = CMessageBox.ShowInformation_YesNoCancel(Properties.Resources.IDS_PLCDATA_NOT_SAVED,
                                                 Properties.Resources.IDS_CLOSE_APPLICATION_SAVE_DATA);

                    if (Result == DialogResult.Yes)
                    {
                        Result = SaveDataToDisk(false);
                    }
                    if (Result == DialogResult.Cancel)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Both projects are tested on close, and a false result keeps the window open.
            if (!Finalize_SaveDataToDisk_Continue(true,true))
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Only the selected tab's project is reset, after asking about that project's unsaved data
        /// alone; the other project keeps its data.
        /// </summary>
        private void newProject_Click(object sender, EventArgs e)
        {
            if (tabControlPLCandGT.SelectedTab == tabPageGT)
            {
                if (!Finalize_SaveDataToDisk_Continue(true, false))
                {
                    return;
                }
                InitializeGTProject();

                // Clearing the password box is kept separate from InitializeGTProject, which
                // leaves both password boxes as they are.
                txtGT_Password.Text = "";
            }
            else
            {
                if (!Finalize_SaveDataToDisk_Continue(false, true))
                {
                    return;
                }
                InitializePLCProject();
                checkPLC_Flash.Checked = false;
                txtPLC_Password.Text = "";
            }
            toolStripStatusPath.Text = Properties.Resources.IDS_STATUS_NEW_PROJECT;
            // A new project is not an opened file, so reading status and uploading become possible
            // again.
            DeviceStatus.Enabled = true;
            UploadFromGTorPLC.Enabled = true;
        }

        /// <summary>
        /// A newer project file version only triggers a warning; loading continues with the data as
        /// read.
        /// </summary>
        private void EvaluateProjectFileVersionNumber(int iProjectFileVersionNumber, int iCurrentFileVersionNumber)
        {
            // Older or deleted version numbers are ignored
            if (iProjectFileVersionNumber > iCurrentFileVersionNumber)
            {
                CMessageBox.ShowWarning(Properties.Resources.IDS_WARNING_FILE_NEWER_VERSION, Properties.Resources.IDS_ERROR_FILE_READ, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Chooses the filter by the selected tab, then treats .fp files as an import into the PLC
        /// project and every other file as a serialized GT or PLC project for the selected tab.
        /// </summary>
        private void FileOpen_Clicked(object sender, EventArgs e)
        {
            SerializeGTandPLCData FileClass = new SerializeGTandPLCData();
            object oRead;

            openFileDialog.FileName = ""; // Avoid that the file name of the previous dialog is used.
            if (tabControlPLCandGT.SelectedTab == tabPageGT)
            {
                openFileDialog.Filter = sGT_PANEL_FILE_DIALOG_EXTENSIONS;
            }
            else
            {
                openFileDialog.Filter = sPLC_OPEN_FILE_DIALOG_EXTENSIONS;
            }

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // PLC .fp parsing
                if (Path.GetExtension(openFileDialog.FileName).ToUpper() == ".FP")
                {
                    // The branch is chosen by the extension ".fp" in any letter case, not by the
                    // selected tab, so this path always resets and fills the PLC project.
                    if (!Finalize_SaveDataToDisk_Continue(false, true))
                    {
                        return;
                    }
                    InitializePLCProject();
                    checkPLC_Flash.Checked = false;

                    // 1. Original
                    // 2. Diff_14k (Optional: If .fp file contains Diff-information)
                    string strError = "";
                    Int32 nPLC_Code = 0; // equals PLCCONNECT_ModelIdentity

                    // Returns one string per code block and fills the model code and the error
                    // text through ref parameters; null means the import failed.
                    string[] fp_FileContent = FileClass.ImportFPFileToProject(m_ocxFP_Connect, ref nPLC_Code, openFileDialog.FileName, ref strError);

                    if (fp_FileContent == null)
                    {
                        string strErrorMessage = Properties.Resources.IDS_ERROR_FILE_CONTENT;
                        if (string.IsNullOrEmpty(strError) == false)
                        {
                            strErrorMessage = strErrorMessage + " " + strError;
                        }
                        CMessageBox.ShowError(strErrorMessage, Properties.Resources.IDS_ERROR_FILE_READ);
                        return;
                    }
                    else
                    {
                        // Converted string is stored
                        m_PLC_Loader.m_Data.m_nPLCCode = nPLC_Code;
                        m_PLC_Loader.m_Data.m_strPLCCodeAndSystemRegister_1 = fp_FileContent[0];
                        // A second element exists only when the file held the optional difference
                        // block; otherwise the second code string stays as InitializePLCProject
                        // left it.
                        if (fp_FileContent.Length == 2)
                        {
                            m_PLC_Loader.m_Data.m_strPLCCodeAndSystemRegister_2 = fp_FileContent[1];
                        }
                        StreamReader sr = null;
                        // The PLC name is looked up from the model code; a null or empty result
                        // keeps the name that the data object already has.
                        string strDatFileName = PLC_Loader.GetPLCNameFromDATFile(ref sr, (PLC_Loader.enumPlcSeriesCode)(m_PLC_Loader.m_Data.m_nPLCCode));
                        if (strDatFileName != null)
                        {
                            if (strDatFileName.Length > 0)
                            {
                                m_PLC_Loader.m_Data.m_strPLCName = strDatFileName;
                            }
                        }
                    }
                    // Passing true marks the project as an import, which also clears its firmware
                    // version and dirty flag.
                    SetPLCGUIControlsAfterFileOpen(true);
                }
                else // not (".FP"))
                {
                    // A null result returns before either project is reset, so the current data
                    // stays untouched; so does Cancel at the question to save the tab's unsaved data.
                    oRead = FileClass.ReadDataFromDisk(openFileDialog.FileName, false);
                    // The question about unsaved data covers only the project of the selected tab,
                    // matching which project is replaced below.
                    if (oRead == null || !Finalize_SaveDataToDisk_Continue(tabControlPLCandGT.SelectedTab == tabPageGT, tabControlPLCandGT.SelectedTab != tabPageGT))
                    {
                        return;
                    }

                    if (tabControlPLCandGT.SelectedTab == tabPageGT)
                    {
                        InitializeGTProject();
                        try
                        {
                            // The cast throws when the file held the other project kind or foreign
                            // data; the GT project has been reset already, so after the error
                            // message it stays new and empty.
                            m_GT_Loader.m_Data = (GT_UpDownTransfer)oRead;
                        }
                        catch (Exception)
                        {
                            // ignore Exception itself (worst-case: read erroneous data)
                            CMessageBox.ShowError(Properties.Resources.IDS_ERROR_FILE_CONTENT, Properties.Resources.IDS_ERROR_FILE_READ);
                            return;
                        }

                        EvaluateProjectFileVersionNumber(m_GT_Loader.m_Data.m_nFileVersion, m_GT_Loader.m_Data.GetCurrentFileVersion());

                        // ! EEPROMdata will be empty if download only was started before or something like that
                        if (m_GT_Loader.IsDataAvailableForDownload())
                        {
                            checkGT_AdditionallyDownloadOperationSecuritySettings.Enabled = true;
                            DownloadFromGTorPLC.Enabled = true;
                        }
                        // Splitting on the backslash and taking the last part leaves the bare file
                        // name, e.g. C:\data\panel.gtp gives panel.gtp.
                        string[] strFileNameInPath = openFileDialog.FileName.Split('\\');
                        labelGT_FileName.Text = strFileNameInPath[strFileNameInPath.Length - 1];
                        // Files without a stored status response fill the labels from the single
                        // saved fields; otherwise the stored response is decoded by the other
                        // UpdateControls overload.
                        if (m_GT_Loader.m_Data.m_abyteReadStatusResponseExpected == null)
                        {
                            m_GT_Loader.UpdateControls(m_GT_Loader.m_Data.m_byteGTType, (UInt16)(m_GT_Loader.m_Data.m_nFirmwareVersion), m_GT_Loader.m_Data.m_bytePLCDriverID, (UInt16)(m_GT_Loader.m_Data.m_shortPLCDriverVersion));
                        }
                        else
                        {
                            m_GT_Loader.UpdateControls(m_GT_Loader.m_Data.m_abyteReadStatusResponseExpected);
                        }
                        // An opened project counts as not uploaded and not dirty, which disables
                        // upload and status reading below and lets the menus offer download and
                        // Save As.
                        m_GT_Loader.m_Data.IsThisAnOpenedProject = true;
                        m_GT_Loader.m_Data.IsDataDirty = false;
                        m_GT_Loader.m_Data.IsDataUploaded = false;
                        txtGT_Password.Text = "";
                        UploadFromGTorPLC.Enabled = false;
                        DeviceStatus.Enabled = false;
                    }
                    else
                    {
                        InitializePLCProject();
                        checkPLC_Flash.Checked = false;
                        try
                        {
                            m_PLC_Loader.m_Data = (PLC_UpDownTransfer)oRead;
                            // A project stored with this name and code 68 gets code 225 before the
                            // controls are filled, so every later use of m_nPLCCode sees 225.
                            if ((m_PLC_Loader.m_Data.m_strPLCName == "FPSIGMA 40k") && (m_PLC_Loader.m_Data.m_nPLCCode == 68))
                            {
                                // Change to FPSigma40k
                                m_PLC_Loader.m_Data.m_nPLCCode = 225;
                            }
                        }
                        catch (Exception)
                        {
                            // ignore Exception itself (worst-case: read erroneous data)
                            CMessageBox.ShowError(Properties.Resources.IDS_ERROR_FILE_CONTENT, Properties.Resources.IDS_ERROR_FILE_READ);
                            return;
                        }

                        EvaluateProjectFileVersionNumber(m_PLC_Loader.m_Data.m_nFileVersion, m_PLC_Loader.m_Data.GetCurrentFileVersion());

                        SetPLCGUIControlsAfterFileOpen(false);
                    }

                    toolStripStatusPath.Text = Properties.Resources.IDS_STATUS_PROJECT_OPEN;
                }
            }

        }
        /// <summary>
        /// Fills the PLC tab from m_PLC_Loader.m_Data after a .plc open or .fp import, marks the
        /// project as opened, enables download and disables upload and status reading; the flag
        /// picks the import or project branch at the end.
        /// </summary>
        private void SetPLCGUIControlsAfterFileOpen(bool bIsImportFrom_FPWIN_GR_FileType)
        {
            string[] strFileNameInPath;
            strFileNameInPath = openFileDialog.FileName.Split('\\');
            // Uses openFileDialog's current file name, so this must run right after that dialog
            // returned OK.
            labelPLC_FileName.Text = strFileNameInPath[strFileNameInPath.Length - 1];

            labelPLC_Type.Text = m_PLC_Loader.m_Data.m_strPLCName;
            labelPLC_FirmwareVersion.Text = Utilities.GetVersionNumberString((UInt16)(m_PLC_Loader.m_Data.m_nFirmwareVersion));

            m_PLC_Loader.m_Data.IsThisAnOpenedProject = true;
            m_PLC_Loader.m_Data.IsDataUploaded = false;
            txtPLC_Password.Text = "";
            DownloadFromGTorPLC.Enabled = true;
            checkPLC_ProgramSystemregisterDownload.Checked = true;
            checkPLC_DoNotOverwriteRetainRegister.Checked = true;
            UploadFromGTorPLC.Enabled = false;
            DeviceStatus.Enabled = false;

            #region Set Data-registers-checkbox
            // if flash is preset
            if (m_PLC_Loader.m_Data.m_ashortFlashData != null)
            {
                // The flash check box can be used only when the loaded data holds flash data.
                checkPLC_Flash.Enabled = true;
            }
            else
            {
                checkPLC_Flash.Enabled = false;
            }

            // Set Data-registers-checkbox
            m_PLC_Loader.UpdatePLCRegisterControls(true); // Force update           
            #endregion

            if (bIsImportFrom_FPWIN_GR_FileType)
            {
                // An imported .fp file carries no firmware version; -1 makes FileDropDownOpening
                // keep Save As disabled until the project becomes dirty.
                m_PLC_Loader.m_Data.m_nFirmwareVersion = -1;
                m_PLC_Loader.m_Data.IsDataDirty = false;
                ikonSaveProject.Enabled = false;
                labelPLC_FirmwareVersion.Text = "";
            }
            else
            {
                ikonSaveProject.Enabled = false;
                m_PLC_Loader.m_Data.IsDataDirty = false;
                checkPLC_RegisterDT.Enabled = true; // DT should always be enabled for FP0R
                checkPLC_RegisterDT.Checked = true;

                // The RAM-to-ROM check box is only shown and usable for the FP2 family, decided
                // from the loaded data.
                if (m_PLC_Loader.IsPLCFP2Family())
                {
                    checkPLC_BoxTransferRAMtoROM.Visible = true;
                    checkPLC_BoxTransferRAMtoROM.Enabled = true;
                }
                else
                {
                    checkPLC_BoxTransferRAMtoROM.Visible = false;
                    checkPLC_BoxTransferRAMtoROM.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Runs each time the File menu opens and sets Save and Save As from the selected tab's
        /// project: both on when dirty, otherwise Save off and Save As on only for an uploaded or
        /// opened project with firmware version of 0 or more.
        /// </summary>
        private void FileDropDownOpening(object sender, EventArgs e)
        {
            UpDownTransferBase myDataClass = null;
            if (tabControlPLCandGT.SelectedTab == tabPageGT)
            {
                myDataClass = m_GT_Loader.m_Data;
            }
            else
            {
                myDataClass = m_PLC_Loader.m_Data;
            }

            // enable own saveToolStripMenuItem, if file dirty
            if ((null != myDataClass) && (myDataClass.IsDataDirty == true))
            {
                saveToolStripMenuItem.Enabled = true;
                saveAsToolStripMenuItem.Enabled = true;
            }
            else
            {
                saveToolStripMenuItem.Enabled = false;
                // A firmware version of -1, as set for .fp imports, disables Save As even for an
                // opened project.
                if ((null != myDataClass) && (myDataClass.m_nFirmwareVersion > -1))
                {
                    // File newly opened or uploaded
                    if ((myDataClass.IsDataUploaded == true) || (myDataClass.IsThisAnOpenedProject == true))
                    {
                        saveAsToolStripMenuItem.Enabled = true;
                    }
                    else
                    {
                        saveAsToolStripMenuItem.Enabled = false;
                    }
                }
                else
                {
                    saveAsToolStripMenuItem.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Sets the Transfer menu from the selected tab's project each time it opens: clock items
        /// only on the PLC tab, download when data was uploaded or opened, upload and status off
        /// for an opened project.
        /// </summary>
        private void TransferDropDownOpening(object sender, EventArgs e)
        {
            // enable downloadToolStripMenuItem, if data was uploaded
            UpDownTransferBase myDataClassBase; // PLC or GT will be used

            if (tabControlPLCandGT.SelectedTab == tabPageGT)
            {
                myDataClassBase = m_GT_Loader.m_Data;
                // disable read/write PLCTime
                readRTCToolStripMenuItem.Enabled = false;
                writeRTCToolStripMenuItem.Enabled = false;
            }
            else
            {
                myDataClassBase = m_PLC_Loader.m_Data;
                // enable read/write PLCTime
                readRTCToolStripMenuItem.Enabled = true;
                writeRTCToolStripMenuItem.Enabled = true;
            }
            if (null != myDataClassBase)
            {
                // File newly opened or uploaded
                if ((myDataClassBase.IsDataUploaded == true) || (myDataClassBase.IsThisAnOpenedProject == true))
                {
                    downloadToolStripMenuItem.Enabled = true;
                }
                else
                {
                    downloadToolStripMenuItem.Enabled = false;
                }
            }
            else
            {
                downloadToolStripMenuItem.Enabled = false;
            }

            // Don't do uploads if project was opened, data is incomplete due to Secret-Password)
            if (myDataClassBase != null && myDataClassBase.IsThisAnOpenedProject == true)
            {
                // Data in an opened project may be incomplete, so uploading into it or reading
                // status is blocked; a new project or upload is needed first.
                readDeviceStatusToolStripMenuItem.Enabled = false;
                uploadToolStripMenuItem.Enabled = false;
            }
            else
            {
                readDeviceStatusToolStripMenuItem.Enabled = true;
                uploadToolStripMenuItem.Enabled = true;
            }

            // Decided from the PLC project even when the GT tab is selected, so the RAM/ROM items
            // show on both tabs once an FP2-family PLC is loaded.
            if (m_PLC_Loader.IsPLCFP2Family()) // RAM<->ROM transfer only for the FP2 family
            {
                memoryTransferRAMtoROMMenuItem.Visible = true;
                memoryTransferROM2RAMMenuItem.Visible = true;
            }
            else
            {
                memoryTransferRAMtoROMMenuItem.Visible = false;
                memoryTransferROM2RAMMenuItem.Visible = false;
            }
        }

        private void FileSave_Clicked(object sender, EventArgs e)
        {
            // Save, Save As and the save icon all open the save dialog; there is no save to the
            // last used file name.
            SaveDataToDisk(tabControlPLCandGT.SelectedTab == tabPageGT);
        }

        private void ReadDeviceStatus(object sender, EventArgs e)
        {
            ReadDeviceStatus(tabControlPLCandGT.SelectedTab == tabPageGT);
        }
        /// <summary>
        /// Starts a thread without an IsAlive test, overwriting the handle of any status or clock
        /// thread still running.
        /// </summary>
        private void ReadDeviceStatus(bool bReadGTStatus)
        {
            if (bReadGTStatus)
            {
                m_threadGTReadStatusInformation = new System.Threading.Thread(m_GT_Loader.Execute_ReadStatusSequenceThread);
                // Each worker thread gets the UI language before it starts, so texts it loads from
                // resources match the form.
                SetThreadLanguage(ref m_threadGTReadStatusInformation);
                m_threadGTReadStatusInformation.Start();
            }
            else
            {
                m_threadPLCReadStatusInformation = new System.Threading.Thread(m_PLC_Loader.Execute_ReadStatusSequenceThread);
                SetThreadLanguage(ref m_threadPLCReadStatusInformation);
                m_threadPLCReadStatusInformation.Start();
            }
            return;
        }

        private void ReadPLCTimeClick(object sender, EventArgs e)
        {
            // Shares the read-status handle, so a click while a status or clock thread is alive is
            // ignored.
            if (m_threadPLCReadStatusInformation != null && m_threadPLCReadStatusInformation.IsAlive)
                return;
            // Runs on m_PLC_Loader as it is at click time; the RTC thread uses the same handle as
            // status reading.
            m_threadPLCReadStatusInformation = new System.Threading.Thread(m_PLC_Loader.Execute_ReadRTC);
            SetThreadLanguage(ref m_threadPLCReadStatusInformation);
            m_threadPLCReadStatusInformation.Start();
        }

        private void WritePLCTimeClick(object sender, EventArgs e)
        {
            if (m_threadPLCReadStatusInformation != null && m_threadPLCReadStatusInformation.IsAlive)
                return;
            // Same guard and handle as reading the clock, so a write cannot start while a read or
            // status job is alive.
            m_threadPLCReadStatusInformation = new System.Threading.Thread(m_PLC_Loader.Execute_WriteRTC);
            SetThreadLanguage(ref m_threadPLCReadStatusInformation);
            m_threadPLCReadStatusInformation.Start();
        }

        /// <summary>
        /// Upload starts from an empty project: after the busy check and the opened-project
        /// refusal, the selected tab's project is reset and its upload thread started.
        /// </summary>
        private void Upload_Clicked(object sender, EventArgs e)
        {
            if (tabControlPLCandGT.SelectedTab == tabPageGT)
            {
                // Clicks are ignored while an upload, download or status thread of this tab is still
                // alive, as the reset below drops their handles.
                if ((m_threadGTUploadThread == null || m_threadGTUploadThread.IsAlive == false)
                    && (m_threadGTDownloadThread == null || m_threadGTDownloadThread.IsAlive == false)
                    && (m_threadGTReadStatusInformation == null || m_threadGTReadStatusInformation.IsAlive == false))
                {
                    if (m_GT_Loader.m_Data.IsThisAnOpenedProject == true)
                    {
                        CMessageBox.ShowInformation(Properties.Resources.IDS_UPLOAD_NOT_POSSIBLE_BECAUSE_PROJECT_LOADED, Properties.Resources.IDS_CAPTION_TRANSFER);
                        return;
                    }
                    // Reset comes before creating the thread, because the thread method is bound
                    // to m_GT_Loader as it is when the delegate is made; the other order would run
                    // the upload on the discarded loader.
                    InitializeGTProject();
                    m_threadGTUploadThread = new System.Threading.Thread(m_GT_Loader.Execute_UploadSequenceThread);
                    SetThreadLanguage(ref m_threadGTUploadThread);
                    m_threadGTUploadThread.Start();
                }
            }
            else
            {
                // The PLC check also covers a running RAM/ROM job, since resetting the project
                // would drop that handle too.
                if ((m_threadPLCUploadThread == null || m_threadPLCUploadThread.IsAlive == false)
                    && (m_threadPLCDownloadThread == null || m_threadPLCDownloadThread.IsAlive == false)
                    && (m_threadPLCReadStatusInformation == null || m_threadPLCReadStatusInformation.IsAlive == false)
                    && (m_threadPLC_RAM_ROM_TransferThread == null || m_threadPLC_RAM_ROM_TransferThread.IsAlive == false))
                {
                    if (m_PLC_Loader.m_Data.IsThisAnOpenedProject == true)
                    {
                        CMessageBox.ShowInformation(Properties.Resources.IDS_UPLOAD_NOT_POSSIBLE_BECAUSE_PROJECT_LOADED, Properties.Resources.IDS_CAPTION_TRANSFER);
                        return;
                    }

                    InitializePLCProject();
                    m_threadPLCUploadThread = new System.Threading.Thread(m_PLC_Loader.Execute_UploadSequenceThread);
                    SetThreadLanguage(ref m_threadPLCUploadThread);
                    m_threadPLCUploadThread.Start();
                }
            }
        }

        private void Download_Clicked(object sender, EventArgs e)
        {
            if (tabControlPLCandGT.SelectedTab == tabPageGT)
            {
                // Only another download thread of the same tab blocks a new download; a running
                // upload or status job does not.
                if (m_threadGTDownloadThread == null || m_threadGTDownloadThread.IsAlive == false)
                {
                    m_threadGTDownloadThread = new System.Threading.Thread(m_GT_Loader.Execute_DownloadSequenceThread);
                    SetThreadLanguage(ref m_threadGTDownloadThread);
                    m_threadGTDownloadThread.Start();
                }
            }
            else
            {
                if (m_threadPLCDownloadThread == null || m_threadPLCDownloadThread.IsAlive == false)
                {
                    m_threadPLCDownloadThread = new System.Threading.Thread(m_PLC_Loader.Execute_DownloadSequenceThread);
                    SetThreadLanguage(ref m_threadPLCDownloadThread);
                    m_threadPLCDownloadThread.Start();
                }
            }
        }

        /// <summary>
        /// Opening the settings dialog is deferred to the first timer tick, by default about 100
        /// ms, instead of showing it from inside the click or double-click handler.
        /// </summary>
        private void CommunicationParameterSetting(object sender, EventArgs e)
        {
            // bug-fix : dialogs will be rendered incorrectly, if an another dlg has been
            // displayed only shortly a go
            this.timerShowCommunicationSettings.Enabled = true; // Timer will be stopped after the first Tick()
            this.timerShowCommunicationSettings.Start();
        }

        /// <summary>
        /// Returns the first element of the component's current parameter array, or -1 when no
        /// array is returned or it is empty.
        /// </summary>
        private int GetCurrentlyUsedCommunicationType()
        {
            string sEthernet = "", sIP = "", sPort = "";
            object _parameter = m_ocxFP_Connect.GetCurrentlyUsedCommunicationParameter(ref sEthernet, ref sIP, ref sPort);
            if (_parameter == null)
            {
                return -1;
            }
            int[] actParameter = (int[])_parameter;
            int iCommunicationMode = -1;
            try
            {
                // An empty array throws here and gives -1, so callers comparing with a mode number
                // treat it as no match.
                iCommunicationMode = (int)actParameter[0];
            }
            catch
            {
                return -1;
            }
            return iCommunicationMode;
        }

        /// <summary>
        /// Writes the current communication settings into the status-bar label and its tooltip; a
        /// missing or empty parameter array or an unknown mode shows the port error and leaves the
        /// label unchanged.
        /// </summary>
        private void UpdateStatusbarCommunicationSettings()
        {
            const int iTYPE_COMINTERFACE_C_NET = 1;
            const int iTYPE_COMINTERFACE_MODEM = 6; // not used; use CNET-COM interface instead
            const int iTYPE_COMINTERFACE_ETHERNET = 5;
            const int iTYPE_COMINTERFACE_PC_TO_GT_USB = 10;
            const int iTYPE_COMINTERFACE_PLC_SIMULATION = 11;

            StringBuilder sbTempAssembling = new StringBuilder();

            string sEthernet = "", sIP = "", sPort = "";
            object _parameter = m_ocxFP_Connect.GetCurrentlyUsedCommunicationParameter(ref sEthernet, ref sIP, ref sPort);
            if (_parameter == null)
            {
                ShowCannotOpenComPortError();
                return;
            }
            int[] actParameter = (int[])_parameter;
            int iCommunicationMode = -1; // -1 means failure
            try
            {
                iCommunicationMode = (int)actParameter[0];
            }
            catch
            {
                ShowCannotOpenComPortError();
                return;
            }

            // Build the COM-settings string
            if (iCommunicationMode == iTYPE_COMINTERFACE_C_NET
                || iCommunicationMode == iTYPE_COMINTERFACE_MODEM)
            {
                // For a serial mode, element 1 is the port number and element 2 the baud rate
                // code; e.g. port 3 with the 9600 code starts the text as COM3,9600.
                sbTempAssembling.Append("COM");
                sbTempAssembling.Append(Convert.ToString(actParameter[1]) + ",");
                switch (actParameter[2])
                {
                    case (int)FP_CONNECTLib.enumFPCONNECT_BAUDRATE.FPCBAUD_1200:
                        sbTempAssembling.Append("1200");
                        break;
                    case (int)FP_CONNECTLib.enumFPCONNECT_BAUDRATE.FPCBAUD_2400:
                        sbTempAssembling.Append("2400");
                        break;
                    case (int)FP_CONNECTLib.enumFPCONNECT_BAUDRATE.FPCBAUD_4800:
                        sbTempAssembling.Append("4800");
                        break;
                    case (int)FP_CONNECTLib.enumFPCONNECT_BAUDRATE.FPCBAUD_9600:
                        sbTempAssembling.Append("9600");
                        break;
                    case (int)FP_CONNECTLib.enumFPCONNECT_BAUDRATE.FPCBAUD_19200:
                        sbTempAssembling.Append("19200");
                        break;
                    case (int)FP_CONNECTLib.enumFPCONNECT_BAUDRATE.FPCBAUD_38400:
                        sbTempAssembling.Append("38400");
                        break;
                    case (int)FP_CONNECTLib.enumFPCONNECT_BAUDRATE.FPCBAUD_57600:
                        sbTempAssembling.Append("57600");
                        break;
                    case (int)FP_CONNECTLib.enumFPCONNECT_BAUDRATE.FPCBAUD_115200:
                        sbTempAssembling.Append("115200");
                        break;
                    case (int)FP_CONNECTLib.enumFPCONNECT_BAUDRATE.FPCBAUD_230400:
                        sbTempAssembling.Append("230400");
                        break;
                    default:
                        break;
                }

                string strPeriCoderMode = "";
                if (strPeriCoderMode == "" && actParameter[2] > 0)
                {
                    strPeriCoderMode = Convert.ToString(actParameter[2]);
                }
                sbTempAssembling.Append("," + strPeriCoderMode);
                sbTempAssembling.Append("," + Convert.ToString(actParameter[3])); // Stop bits
                sbTempAssembling.Append("," + Convert.ToString(actParameter[4])); // Data bits

                // Determining the Parity is more complicated in this Std. API than in the old .NET Api
                // since the values of enumAPI_WVERROR differ !!!
                sbTempAssembling.Append(",");
                // Element 5 holds the parity code, mapped to N, O, E or 0; any other code adds
                // nothing after the comma.
                switch (actParameter[5])
                {
                    case (int)enumAPI_WVERROR.PARITY_NONE: // 0
                        sbTempAssembling.Append("N"); // FPCPARITY_NONE
                        break;
                    case (int)enumAPI_WVERROR.PARITY_ODD: // 1
                        sbTempAssembling.Append("O"); // FPCPARITY_ODD
                        break;
                    case (int)enumAPI_WVERROR.PARITY_EVEN: // 2
                        sbTempAssembling.Append("E"); // FPCPARITY_EVEN
                        break;
                    case (int)enumAPI_WVERROR.PARITY_FIXED_STICK_AS_RTS: // 3
                        sbTempAssembling.Append("0"); // FPCPARITY_FIXED
                        break;
                    default:
                        // Anything else cannot happen; Do nothing
                        break;
                }
            }
            // Only the serial mode and the unused modem mode use the assembled serial text;
            // Ethernet builds its text from the two returned strings and elements 5 and 6.
            switch (iCommunicationMode)
            {
                case iTYPE_COMINTERFACE_C_NET:
                    toolStripStatusCOMSettings.Text = Properties.Settings.Default.IDS_C_NET_TYPE;
                    toolStripStatusCOMSettings.Text += sbTempAssembling.ToString();
                    break;
                case iTYPE_COMINTERFACE_PC_TO_GT_USB:
                    toolStripStatusCOMSettings.Text = Properties.Resources.IDS_COM_SETTING_USB_VIA_GT_PANEL;
                    break;
                case iTYPE_COMINTERFACE_MODEM:   // not used
                    toolStripStatusCOMSettings.Text = Properties.Settings.Default.IDS_MODEM_TYPE;
                    toolStripStatusCOMSettings.Text += sEthernet + ",";
                    toolStripStatusCOMSettings.Text += sPort + ",";
                    toolStripStatusCOMSettings.Text += sbTempAssembling.ToString();
                    break;
                case iTYPE_COMINTERFACE_ETHERNET:
                    toolStripStatusCOMSettings.Text = Properties.Settings.Default.IDS_ETHERNET_TYPE;
                    toolStripStatusCOMSettings.Text += sEthernet + ",";
                    toolStripStatusCOMSettings.Text += sPort + ",";
                    toolStripStatusCOMSettings.Text += Convert.ToString(actParameter[5]) + ",";
                    toolStripStatusCOMSettings.Text += Convert.ToString(actParameter[6]); // FPCSEND_WAIT, FPCSEND_IMMEDIATE, or FPCSEND_IGNORE
                    break;
                case iTYPE_COMINTERFACE_PLC_SIMULATION:
                    toolStripStatusCOMSettings.Text = Properties.Resources.IDS_PLC_SIMULATION_TYPE;
                    // no parameters to show
                    break;

                // An unknown mode returns before the tooltip is rebuilt, so the tooltip keeps its
                // earlier text.
                default:
                    ShowCannotOpenComPortError();
                    return;
            }
            // ToolTip is automatically called on double-click; but has to be displayed as this
            toolStripStatusCOMSettings.ToolTipText = Properties.Resources.IDS_COM_STATUS_ADVICE;
            // The advice text and the settings text are joined by a line break so the tooltip
            // shows them on two lines.
            toolStripStatusCOMSettings.ToolTipText += ("\n\r");
            toolStripStatusCOMSettings.ToolTipText += (toolStripStatusCOMSettings.Text);
        }

        /// <summary>
        /// Resizes the form for the chosen tab and sets the toolbar from that tab's project, since
        /// one set of buttons serves both tabs.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            TabControl theTabControl = (TabControl)sender;
            Graphics graph;
            graph = this.CreateGraphics();
            // Scale is read again on every change, so the frame matches the current DPI setting.
            float scaleFactor = ((graph.DpiX) / (float)iSTANDARD_SCREEN_DPI);
            graph.Dispose();

            if (theTabControl.SelectedTab == tabPagePLC)
            {
                buttonLess.Visible = true;

                // An opened PLC project allows download only; otherwise upload and status are
                // allowed and download only after an upload.
                if (m_PLC_Loader.m_Data.IsThisAnOpenedProject == true)
                {
                    DownloadFromGTorPLC.Enabled = true;
                    UploadFromGTorPLC.Enabled = false;
                    DeviceStatus.Enabled = false;
                }
                else
                {
                    if ((m_PLC_Loader.m_Data.IsDataUploaded == true))
                    {
                        DownloadFromGTorPLC.Enabled = true;
                    }
                    else
                    {
                        DownloadFromGTorPLC.Enabled = false;
                    }
                    UploadFromGTorPLC.Enabled = true;
                    DeviceStatus.Enabled = true;
                }
                if (m_PLC_Loader.m_Data.IsDataDirty == true)
                {
                    ikonSaveProject.Enabled = true;
                }
                else
                {
                    ikonSaveProject.Enabled = false;
                }
                // The PLC frame size depends on the More/Less state, which survives switching
                // between tabs.
                if (bPLCViewShowsLessInformation == true)
                {
                    groupPLC_DataregisterObjects.Visible = false;
                    SetBounds(Location.X, Location.Y, (int)(scaleFactor * iFrameSizePLC_Less_X), (int)(scaleFactor * iFrameSizePLC_Less_Y));
                    buttonLess.Text = Properties.Resources.IDS_BUTTON_MORE;
                }
                else
                {
                    SetBounds(Location.X, Location.Y, (int)(scaleFactor * iFrameSizePLC_More_X), (int)(scaleFactor * iFrameSizePLC_More_Y));
                    groupPLC_DataregisterObjects.Visible = true;
                    buttonLess.Text = Properties.Resources.IDS_BUTTON_LESS;
                }

                // Clock buttons work on the PLC only, so they follow the tab.
                ReadRTCButton.Enabled = true;
                WriteRTCButton.Enabled = true;
                tabPagePLC.Focus();
            }
            else
            {
                buttonLess.Visible = false;
                // The GT tab always uses the GT frame size and hides the More/Less button.
                SetBounds(Location.X, Location.Y, (int)(scaleFactor * iFrameSizeGT_X), (int)(scaleFactor * (iFrameSizeGT_Y)));

                // Same rule as the PLC tab, except that download is also allowed while data is
                // merely uploaded.
                if ((m_GT_Loader.m_Data.IsDataUploaded == true) || (m_GT_Loader.m_Data.IsThisAnOpenedProject == true))
                {
                    DownloadFromGTorPLC.Enabled = true;
                }
                else
                {
                    DownloadFromGTorPLC.Enabled = false;
                }
                if (m_GT_Loader.m_Data.IsThisAnOpenedProject == true)
                {
                    UploadFromGTorPLC.Enabled = false;
                    DeviceStatus.Enabled = false;
                }
                else
                {
                    UploadFromGTorPLC.Enabled = true;
                    DeviceStatus.Enabled = true;
                }
                if (m_GT_Loader.m_Data.IsDataDirty == true)
                {
                    ikonSaveProject.Enabled = true;
                }
                else
                {
                    ikonSaveProject.Enabled = false;
                }
                ReadRTCButton.Enabled = false;
                WriteRTCButton.Enabled = false;


                tabPageGT.Focus();
            }
        }
        /// <summary>
        /// Switches between the small and the large PLC view; in the small view the register group
        /// is hidden before the form shrinks so it is not cut off while resizing.
        /// </summary>
        private void PLCTab_buttonLess_Click(object sender, EventArgs e)
        {
            bPLCViewShowsLessInformation = !bPLCViewShowsLessInformation;
            Graphics graph;
            graph = this.CreateGraphics();
            float scaleFactor = ((graph.DpiX) / (float)iSTANDARD_SCREEN_DPI);
            graph.Dispose();

            if (bPLCViewShowsLessInformation == true)
            {
                groupPLC_DataregisterObjects.Visible = false;
                SetBounds(Location.X, Location.Y, (int)(scaleFactor * iFrameSizePLC_Less_X), (int)(scaleFactor * iFrameSizePLC_Less_Y));
                buttonLess.Text = Properties.Resources.IDS_BUTTON_MORE;
            }
            else
            {
                SetBounds(Location.X, Location.Y, (int)(scaleFactor * iFrameSizePLC_More_X), (int)(scaleFactor * iFrameSizePLC_More_Y));
                groupPLC_DataregisterObjects.Visible = true;
                buttonLess.Text = Properties.Resources.IDS_BUTTON_LESS;
            }
        }

        /// <summary>
        /// Only sets CancelUpload on the project whose upload thread is alive;
        /// TerminateTransfer_and_ResetControls clears both flags afterwards. Downloads are not
        /// affected by this button.
        /// </summary>
        private void buttonCancelUpload(object sender, EventArgs e)
        {
            if (m_threadGTUploadThread != null && m_threadGTUploadThread.IsAlive == true)
            {
                m_GT_Loader.m_Data.CancelUpload = true;
            }
            if (m_threadPLCUploadThread != null && m_threadPLCUploadThread.IsAlive == true)
            {
                m_PLC_Loader.m_Data.CancelUpload = true;
            }
        }

        private void buttonCloseApplication_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Gives the GT tab a new loader with empty data, drops the GT thread handles and resets
        /// labels, the security check box and the buttons that need data.
        /// </summary>
        public void InitializeGTProject()
        {
            // A new loader replaces the old one instead of clearing it, so running threads keep
            // their own instance.
            m_GT_Loader = new GT_Loader(this);

            // Reset Data
            m_GT_Loader.m_Data.RecreateArrays();

            // Reset Thread handles
            m_threadGTUploadThread = null;
            m_threadGTDownloadThread = null;
            m_threadGTReadStatusInformation = null;

            // Reset Dialog
            labelGT_PanelType.Text = Properties.Resources.IDS_NO_DEVICE_DATA_LOADED;
            labelGT_FirmwareVersion.Text = "";
            labelGT_COM_PLCDriver.Text = "";
            labelGT_Ethernet1_PLCDriver.Text = "";
            labelGT_Ethernet2_PLCDriver.Text = "";
            labelGT_Ethernet3_PLCDriver.Text = "";
            labelGT_FileName.Text = "";

            // The security check box starts checked but disabled; it becomes usable only when data
            // for download exists, after an open or upload.
            checkGT_AdditionallyDownloadOperationSecuritySettings.Enabled = false;
            checkGT_AdditionallyDownloadOperationSecuritySettings.Checked = true;

            toolStripStatusPath.Text = Properties.Resources.IDS_STATUS_NEW_PROJECT;

            // Reset Buttons
            DownloadFromGTorPLC.Enabled = false;
            ikonSaveProject.Enabled = false;
            ProgressBarcontrol.Value = 0;
        }
        /// <summary>
        /// Gives the PLC tab a new loader with freshly initialized data, drops the four PLC thread
        /// handles and clears every register range, size, check box and label.
        /// </summary>
        public void InitializePLCProject()
        {
            m_PLC_Loader = new PLC_Loader(this);
            // Reset Data
            m_PLC_Loader.m_Data.Init();

            // Reset Thread handles
            m_threadPLCUploadThread = null;
            m_threadPLCDownloadThread = null;
            m_threadPLCReadStatusInformation = null;
            m_threadPLC_RAM_ROM_TransferThread = null;

            // Reset Dialog
            labelPLC_DT_Size.Text = "0";
            labelPLC_SV_Size.Text = "0";
            labelPLC_EV_Size.Text = "0";
            labelPLC_FL_Size.Text = "0";
            labelPLC_WL_Size.Text = "0";
            labelPLC_LD_Size.Text = "0";
            labelPLC_WR_Size.Text = "0";
            labelPLC_CEV_Size.Text = "0";
            labelPLC_CSV_Size.Text = "0";

            textPLC_WriteFirstAddress_DT.Text = "";
            textPLC_WriteLastAddress_DT.Text = "";
            textPLC_WriteFirstAddress_SV.Text = "";
            textPLC_WriteLastAddress_SV.Text = "";
            textPLC_WriteFirstAddress_EV.Text = "";
            textPLC_WriteLastAddress_EV.Text = "";
            textPLC_WriteFirstAddress_FL.Text = "";
            textPLC_WriteLastAddress_FL.Text = "";
            textPLC_WriteFirstAddress_WL.Text = "";
            textPLC_WriteLastAddress_WL.Text = "";
            textPLC_WriteFirstAddress_LD.Text = "";
            textPLC_WriteLastAddress_LD.Text = "";
            textPLC_WriteFirstAddress_WR.Text = "";
            textPLC_WriteLastAddress_WR.Text = "";
            textPLC_WriteFirstAddress_CEV.Text = "";
            textPLC_WriteLastAddress_CEV.Text = "";
            textPLC_WriteFirstAddress_CSV.Text = "";
            textPLC_WriteLastAddress_CSV.Text = "";

            // Reset & Disable checkboxes
            textPLC_WriteFirstAddress_DT.Enabled = false;
            textPLC_WriteLastAddress_DT.Enabled = false;
            textPLC_WriteFirstAddress_SV.Enabled = false;
            textPLC_WriteLastAddress_SV.Enabled = false;
            textPLC_WriteFirstAddress_EV.Enabled = false;
            textPLC_WriteLastAddress_EV.Enabled = false;
            textPLC_WriteFirstAddress_FL.Enabled = false;
            textPLC_WriteLastAddress_FL.Enabled = false;
            textPLC_WriteFirstAddress_WL.Enabled = false;
            textPLC_WriteLastAddress_WL.Enabled = false;
            textPLC_WriteFirstAddress_LD.Enabled = false;
            textPLC_WriteLastAddress_LD.Enabled = false;
            textPLC_WriteFirstAddress_WR.Enabled = false;
            textPLC_WriteLastAddress_WR.Enabled = false;
            textPLC_WriteFirstAddress_CEV.Enabled = false;
            textPLC_WriteLastAddress_CEV.Enabled = false;
            textPLC_WriteFirstAddress_CSV.Enabled = false;
            textPLC_WriteLastAddress_CSV.Enabled = false;
            // Flash stays enabled on a new project; SetPLCGUIControlsAfterFileOpen decides it from
            // the loaded data.
            checkPLC_Flash.Enabled = true;
            checkPLC_RegisterDT.Enabled = false;
            checkPLC_RegisterEV.Enabled = false;
            checkPLC_RegisterFL.Enabled = false;
            checkPLC_RegisterLD.Enabled = false;
            checkPLC_RegisterSV.Enabled = false;
            checkPLC_RegisterWL.Enabled = false;
            checkPLC_RegisterWR.Enabled = false;
            checkPLC_RegisterCEV.Enabled = false;
            checkPLC_RegisterCSV.Enabled = false;
            checkPLC_RegisterDT.Checked = false;
            checkPLC_RegisterEV.Checked = false;
            checkPLC_RegisterFL.Checked = false;
            checkPLC_RegisterLD.Checked = false;
            checkPLC_RegisterSV.Checked = false;
            checkPLC_RegisterWL.Checked = false;
            checkPLC_RegisterWR.Checked = false;
            checkPLC_RegisterCEV.Checked = false;
            checkPLC_RegisterCSV.Checked = false;
            checkPLC_ProgramSystemregisterDownload.Checked = false;
            checkPLC_ProgramSystemregisterDownload.Enabled = false;
            checkPLC_DoNotOverwriteRetainRegister.Checked = false;
            checkPLC_DoNotOverwriteRetainRegister.Enabled = false;

            // Reset Labels in dialog
            labelPLC_Type.Text = Properties.Resources.IDS_NO_DEVICE_DATA_LOADED;
            labelPLC_Time.Text = "";
            labelPLC_FirmwareVersion.Text = "";
            labelPLC_Status.Text = "";
            labelPLC_FileName.Text = "";

            toolStripStatusPath.Text = Properties.Resources.IDS_STATUS_NEW_PROJECT;

            DownloadFromGTorPLC.Enabled = false;
            ikonSaveProject.Enabled = false;
            ProgressBarcontrol.Value = 0;

            // Removes every range error icon, which could otherwise stay beside boxes that were
            // just emptied.
            errorProviderRanges.Clear();

            // Note: Proper adjustion of checkbox-controls is done when FileOpen() is called
            checkPLC_BoxTransferRAMtoROM.Visible = false;
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog is disposed when it closes because of the using block.
            using (AboutBox aboutBox = new AboutBox(m_strHelpPath))
            {
                aboutBox.ShowDialog();
            }
        }

        // Validating Eventhandler: DT
        // kept two separate functions for readability and modularity like MFC, although they perform the same step
        private void textPLC_WriteAddress_DT_Validated(object sender, EventArgs e)
        {
            // Each register kind passes its own first and last box and its own upper limit to the
            // shared range check; the edited box is the sender, so a reversed range is marked on
            // that box.
            TestStartEndLimits((TextBox)sender, textPLC_WriteFirstAddress_DT, textPLC_WriteLastAddress_DT
                                                  , m_PLC_Loader.m_Data.m_nLastregisterDT);
        }
        private void textPLC_WriteAddress_SV_Validated(object sender, EventArgs e)
        {
            TestStartEndLimits((TextBox)sender, textPLC_WriteFirstAddress_SV, textPLC_WriteLastAddress_SV
                                                  , m_PLC_Loader.m_Data.m_nLastregisterSV);
        }
        private void textPLC_WriteAddress_EV_Validated(object sender, EventArgs e)
        {
            TestStartEndLimits((TextBox)sender, textPLC_WriteFirstAddress_EV, textPLC_WriteLastAddress_EV
                                                  , m_PLC_Loader.m_Data.m_nLastregisterEV);
        }
        private void textPLC_WriteAddress_FL_Validated(object sender, EventArgs e)
        {
            TestStartEndLimits((TextBox)sender, textPLC_WriteFirstAddress_FL, textPLC_WriteLastAddress_FL
                                                  , m_PLC_Loader.m_Data.m_nLastregisterFL);
        }
        private void textPLC_WriteAddress_WL_Validated(object sender, EventArgs e)
        {
            TestStartEndLimits((TextBox)sender, textPLC_WriteFirstAddress_WL, textPLC_WriteLastAddress_WL
                                                  , m_PLC_Loader.m_Data.m_nLastregisterWL);
        }
        private void textPLC_WriteAddress_LD_Validated(object sender, EventArgs e)
        {
            TestStartEndLimits((TextBox)sender, textPLC_WriteFirstAddress_LD, textPLC_WriteLastAddress_LD
                                                  , m_PLC_Loader.m_Data.m_nLastregisterLD);
        }
        private void textPLC_WriteAddress_WR_Validated(object sender, EventArgs e)
        {
            TestStartEndLimits((TextBox)sender, textPLC_WriteFirstAddress_WR, textPLC_WriteLastAddress_WR
                                                  , m_PLC_Loader.m_Data.m_nLastregisterWR);
        }
        private void textPLC_WriteAddress_CEV_Validated(object sender, EventArgs e)
        {
            TestStartEndLimits((TextBox)sender, textPLC_WriteFirstAddress_CEV, textPLC_WriteLastAddress_CEV
                                                  , m_PLC_Loader.m_Data.m_nLastregisterCEV);
        }
        private void textPLC_WriteAddress_CSV_Validated(object sender, EventArgs e)
        {
            TestStartEndLimits((TextBox)sender, textPLC_WriteFirstAddress_CSV, textPLC_WriteLastAddress_CSV
                                                  , m_PLC_Loader.m_Data.m_nLastregisterCSV);
        }
        /// <summary>
        /// Checks one first/last pair: empty boxes, then a missing or reversed range, then the last
        /// address against the upper limit. Each failure marks a box, disables download and adds
        /// one to m_nDataregisterRangeError; passing clears the marks and enables download.
        /// </summary>
        private void TestStartEndLimits(System.Windows.Forms.TextBox tbSender, System.Windows.Forms.TextBox tbStartAddress,
                                        System.Windows.Forms.TextBox tbEndAddress, int nUpperLimit)
        {
            // Validate if empty
            if (tbStartAddress.Text.Length == 0)
            {
                this.errorProviderRanges.SetError(tbStartAddress, Properties.Resources.IDS_EMPTY_ADDRESS);
                DownloadFromGTorPLC.Enabled = false;
                m_nDataregisterRangeError++;
            }
            else
            {
                errorProviderRanges.SetError(tbStartAddress, "");
            }
            if (tbEndAddress.Text.Length == 0)
            {
                this.errorProviderRanges.SetError(tbEndAddress, Properties.Resources.IDS_EMPTY_ADDRESS);
                DownloadFromGTorPLC.Enabled = false;
                m_nDataregisterRangeError++;
            }
            else
            {
                errorProviderRanges.SetError(tbEndAddress, "");
            }
            // Test further, see if both fields were non-empty
            if ((tbEndAddress.Text.Length == 0) || (tbStartAddress.Text.Length == 0))
            {
                // Range tests need both numbers, so the pair stops here when either box is empty.
                return;
            }

            // Wrong order of fields. Pasted text bypasses the key filter, so a box that holds no
            // number fails here as well.
            int nStartAddress, nEndAddress;
            if (!int.TryParse(tbStartAddress.Text, out nStartAddress) || !int.TryParse(tbEndAddress.Text, out nEndAddress)
                || nEndAddress < nStartAddress)
            {
                // E.g. first 120 and last 100 gives the invalid-range mark on whichever of the two
                // boxes was edited.
                errorProviderRanges.SetError(tbSender, Properties.Resources.IDS_INVALID_RANGE);
                DownloadFromGTorPLC.Enabled = false;
                m_nDataregisterRangeError++;
                return;
            }
            else
            {
                errorProviderRanges.SetError(tbSender, "");
            }

            // Test Max
            if (nEndAddress > nUpperLimit)
            {
                // The limit applies to the last address only; with a limit of 10000, first 0 and
                // last 12000 marks the last box as above the limit.
                errorProviderRanges.SetError(tbEndAddress, Properties.Resources.IDS_ABOVE_LIMIT);
                DownloadFromGTorPLC.Enabled = false;
                m_nDataregisterRangeError++;
                return;
            }
            else
            {
                errorProviderRanges.SetError(tbEndAddress, "");
            }

            // Enabling download here considers only this pair, not the results of other register
            // pairs.
            DownloadFromGTorPLC.Enabled = true;
        }

        /// <summary>
        /// Key filter for the address boxes: digits and backspace (character 8) pass, every other
        /// key is dropped, and a digit is dropped once the box holds five characters with nothing
        /// selected.
        /// </summary>
        private void VerifyNumericInput(Object sender, KeyPressEventArgs e)
        {
            if (char.IsDigit(e.KeyChar))
            {
                e.Handled = false;
            }
            else
            {
                if (e.KeyChar == 8) // Verify backspace-Key
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
                return;
            }
            // Allow no more than 5 digits
            if ((((TextBox)sender).Text.Length > 4) && (((TextBox)sender).SelectionLength == 0))
            {
                // E.g. a box holding 12345 drops another digit, but selecting one character first
                // lets the typed digit replace it.
                e.Handled = true;
            }
            return;
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        // Save Plc/Gtp to Disk
        private System.Windows.Forms.DialogResult SaveDataToDisk(bool bSaveGTData)
        {
            // Writes the GT or PLC project through the save dialog and returns the dialog's
            // result; the dirty flag and file label change only when the dialog returns OK and
            // writing succeeds.
            DialogResult DialogStatus;
            object oWriteData = null;

            SerializeGTandPLCData SerializeClass = new SerializeGTandPLCData();  // Class for Writing/Reading Data

            saveFileDialog.FileName = ""; // Avoid that the file name of the previous dialog is used.
            if (bSaveGTData)
            {
                saveFileDialog.Filter = sGT_PANEL_FILE_DIALOG_EXTENSIONS;
                oWriteData = m_GT_Loader.m_Data;
            }
            else
            {
                saveFileDialog.Filter = sPLC_SAVE_FILE_DIALOG_EXTENSIONS;
                oWriteData = m_PLC_Loader.m_Data;
            }
            DialogStatus = saveFileDialog.ShowDialog();
            if ((DialogStatus == DialogResult.OK)
                    && (SerializeClass.WriteDataOnDisk(saveFileDialog.FileName, oWriteData)))
            {
                string[] strFileNameInPath = saveFileDialog.FileName.Split('\\');
                if (bSaveGTData)
                {
                    m_GT_Loader.m_Data.IsDataDirty = false;
                    labelGT_FileName.Text = strFileNameInPath[strFileNameInPath.Length - 1];
                }
                else
                {
                    m_PLC_Loader.m_Data.IsDataDirty = false;
                    labelPLC_FileName.Text = strFileNameInPath[strFileNameInPath.Length - 1];
                }
                // Disabling the save icon applies to the tab shown now, which is also the saved
                // project when called from the toolbar.
                ikonSaveProject.Enabled = false;
            }
            return DialogStatus;
        }

        /// <summary>
        /// Shows the options dialog preset to the current language and stores a new choice in the
        /// registry; the form's texts keep their language, while threads started later and the help
        /// path follow the new value.
        /// </summary>
        private void LandguageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Optionsdialog myOptionsDialog = new Optionsdialog(m_strHelpPath);
            if (m_strCurrentLanguage == Properties.Settings.Default.REGISTRY_LANG_GER)
            {
                myOptionsDialog.radioGerman.Checked = true;
            }
            if (m_strCurrentLanguage == Properties.Settings.Default.REGISTRY_LANG_ENG)
            {
                myOptionsDialog.radioEnglish.Checked = true;
            }
            if (m_strCurrentLanguage == Properties.Settings.Default.REGISTRY_LANG_ESP)
            {
                myOptionsDialog.radioSpanish.Checked = true;
            }
            bool bLangChanged = false;

            if (myOptionsDialog.ShowDialog() == DialogResult.OK)
            {
                // The change is stored only if the choice differs from the current value, so
                // confirming without a change writes nothing and shows no message.
                if (myOptionsDialog.radioEnglish.Checked && m_strCurrentLanguage != Properties.Settings.Default.REGISTRY_LANG_ENG)
                {
                    WriteRegistryValue(Registry.CurrentUser, Properties.Settings.Default.REGISTRY_SETTINGSPATH,
                                        Properties.Settings.Default.REGISTRY_LANGUAGEKEY, Properties.Settings.Default.REGISTRY_LANG_ENG);
                    bLangChanged = true;
                    m_strCurrentLanguage = Properties.Settings.Default.REGISTRY_LANG_ENG;
                }
                if (myOptionsDialog.radioGerman.Checked && m_strCurrentLanguage != Properties.Settings.Default.REGISTRY_LANG_GER)
                {
                    WriteRegistryValue(Registry.CurrentUser, Properties.Settings.Default.REGISTRY_SETTINGSPATH,
                                        Properties.Settings.Default.REGISTRY_LANGUAGEKEY, Properties.Settings.Default.REGISTRY_LANG_GER);
                    m_strCurrentLanguage = Properties.Settings.Default.REGISTRY_LANG_GER;
                    bLangChanged = true;
                }
                if (myOptionsDialog.radioSpanish.Checked && m_strCurrentLanguage != Properties.Settings.Default.REGISTRY_LANG_ESP)
                {
                    WriteRegistryValue(Registry.CurrentUser, Properties.Settings.Default.REGISTRY_SETTINGSPATH,
                                        Properties.Settings.Default.REGISTRY_LANGUAGEKEY, Properties.Settings.Default.REGISTRY_LANG_ESP);
                    m_strCurrentLanguage = Properties.Settings.Default.REGISTRY_LANG_ESP;
                    bLangChanged = true;
                }

                // save and show restart dialog
                if (bLangChanged)
                {
                    CMessageBox.ShowInformation(Properties.Resources.IDS_LANGUAGECHANGED, Properties.Resources.IDS_OPTIONS);
                }
            }
        }


        private void Form1_Activated(object sender, EventArgs e)
        {
            // Moves focus to the GT tab page each time the window is activated, whichever tab is
            // shown.
            tabPageGT.Focus();
        }


        private void HelpSearchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, m_strHelpPath, HelpNavigator.Find, "");
        }

        private void HelpContentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, m_strHelpPath, HelpNavigator.TableOfContents);
        }
        private void HelpIndexToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, m_strHelpPath, HelpNavigator.Index);
        }

        private void HelpWhatsNewToolStripMenuItem(object sender, EventArgs e)
        {
            const int iHELPTOPICID_WHATSNEW = 108;
            // Opens the help file at the topic with this id, passed as a string.
            Help.ShowHelp(this, m_strHelpPath , HelpNavigator.TopicId, iHELPTOPICID_WHATSNEW.ToString());
        }
        // Call Communications settings
        private void ShowCommunicationSettings()
        {
            // The component shows its own settings dialog; the status bar is refreshed after it
            // closes so it shows the values now used.
            m_ocxFP_Connect.ShowParameter();
            UpdateStatusbarCommunicationSettings();
        }
        private void timerShowCommunicationSettings_Tick(object sender, EventArgs e)
        {
            // The timer fires only once per request: it is stopped before the dialog opens, so the
            // waiting period after a click does not repeat while the dialog is shown.
            this.timerShowCommunicationSettings.Stop(); // stop timer
            this.timerShowCommunicationSettings.Enabled = false;
            ShowCommunicationSettings();
        }

        private void memoryTransferRAMtoROMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts without an IsAlive test and overwrites the shared RAM/ROM handle; the menu
            // item is visible only for the FP2 family.
            m_threadPLC_RAM_ROM_TransferThread = new System.Threading.Thread(m_PLC_Loader.Execute_RAMtoROMTransfer);
            SetThreadLanguage(ref m_threadPLC_RAM_ROM_TransferThread);
            m_threadPLC_RAM_ROM_TransferThread.Start();
        }

        private void memoryTransferROMtoRAMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_threadPLC_RAM_ROM_TransferThread = new System.Threading.Thread(m_PLC_Loader.Execute_ROMtoRAMTransfer);
            SetThreadLanguage(ref m_threadPLC_RAM_ROM_TransferThread);
            m_threadPLC_RAM_ROM_TransferThread.Start();
        }
    }
}

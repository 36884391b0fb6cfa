/*
 * Implements the main window that uploads and downloads project data for a GT panel and a PLC
 * through the FP_CONNECT COM object, with one tab for each device. The constructor picks the UI
 * language from the registry and applies it to the thread before the controls are built. It then
 * creates the COM object, switches it to the same language and attaches help topics. Each device's
 * project lives in its own transfer object; opening a file replaces one of them, and the selected
 * tab decides which. New, open and closing all go through FinalizeCloseApplication, which refuses
 * while a transfer thread runs and offers to save dirty data first.
 */
using System;
using System.IO;
using System.Windows.Forms;
using FP_CONNECTLib;

namespace PLCandGTUpDownLoader
{
  public partial class Form1 : Form
  {

    #region Definitions (file MexGTControl.c)
    /// <summary>
    /// error code
    /// </summary>
    const  int NO_FP_CONNECT_ERROR                  =  0      ;
    /// <summary>
    /// Error codes start just below this base and count down; two gaps are skipped. Negative
    /// results from the COM object can be compared against these values.
    /// </summary>
    const  int FP_CONNECT_ERROR_BASE                = -20000  ;
    const  int ERROR_PORT_CLOSED                    = -20001  ;
    const  int ERROR_WRITEDATA_MISSING              = -20002  ;
    const  int ERROR_STATIONNUMBER_OUT_OF_RANGE     = -20003  ;
    const  int ERROR_DOWNLOAD_PLCCODE_MISSING       = -20004  ;
    const  int ERROR_REGISTER_OUT_OF_RANGE          = -20005  ;
    const  int ERROR_STRING_TO_LARGE                = -20006  ;
    const  int ERROR_INVALID_LANGUAGE_CODE          = -20008  ;
    const  int ERROR_INVALID_COMSETTING             = -20009  ;
    const  int ERROR_COMSETTING_PORTISOPEN          = -20010  ;
    const  int ERROR_COMSETTING_INVALID_SIZE        = -20011  ;
    const  int ERROR_FP_INVALIDPATH                 = -20012  ;
    const  int ERROR_FP_NO_FP_FILE                  = -20013  ;
    const  int ERROR_FP_FILEOPEN                    = -20014  ;
    const  int ERROR_FP_INVALIDHEADER1              = -20015  ;
    const  int ERROR_FP_INVALIDHEADER2              = -20016  ;
    const  int ERROR_FP_INVALIDHEADER3              = -20017  ;
    const  int ERROR_FP_INVALIDVERSION              = -20018  ;
    const  int ERROR_FP_PLC_NOTSUPPORTED            = -20019  ;
    const  int ERROR_FP_INVALIDHEADER6              = -20020  ;
    const  int ERROR_SYSREG_FORMAT1                 = -20021  ;
    const  int ERROR_SYSREG_FORMAT2                 = -20022  ;
    const  int ERROR_SYSREG_FORMAT3                 = -20023  ;
    const  int ERROR_PROGRAM_FORMAT1                = -20025  ;
    const  int ERROR_PROGRAM_FORMAT2                = -20026  ;
    const  int ERROR_PROGRAM_FORMAT3                = -20027  ;
    const  int ERROR_PROGRAM_FORMAT4                = -20028  ;
    const  int ERROR_PROGRAM_FORMAT5                = -20029  ;
    const  int ERROR_MACHINE_FORMAT1                = -20030  ;
    const  int ERROR_MACHINE_FORMAT2                = -20031  ;
    const  int ERROR_MACHINE_FORMAT3                = -20032  ;
    const  int ERROR_MACHINE_FORMAT4                = -20033  ;
    const  int ERROR_CONFIG_FORMAT1                 = -20034  ;
    const  int ERROR_CONFIG_FORMAT2                 = -20035  ;
    const  int ERROR_CONFIG_FORMAT3                 = -20036  ;
    const  int ERROR_CONFIG_FORMAT4                 = -20037  ;
    const  int ERROR_UPLOAD_PLCHEADER               = -20038  ;
    const  int ERROR_PLCTYPE_MISMATCH               = -20039  ;
    const  int ERROR_FPFILE_DOWNLOAD                = -20040  ;
    const  int ERROR_LAST_OPERATION                 = -20041  ;
    /// <summary>
    /// Warnings use a separate base five thousand below the error base, so a code's range shows
    /// whether it is an error or a warning.
    /// </summary>
    const  int FP_CONNECT_WARNING_BASE              = -25000  ;
    const  int WARNING_PLC_STRING_SIZE              = -25001  ;
    //sprache
    const int RESOURCE_CASE_JAPANESE                =      0  ;
    const int RESOURCE_CASE_ENGLISH                 =      1  ;
    const int RESOURCE_CASE_CHINESE                 =      2  ;
    const int RESOURCE_CASE_CHINESE_T               =      3  ;
    const int RESOURCE_CASE_KOREAN                  =      4  ;
    const int RESOURCE_CASE_SPANISH                 =      5  ;
    const int RESOURCE_CASE_ITALIAN                 =      6  ;
    const int RESOURCE_CASE_GERMAN                  =      7  ;
    const int RESOURCE_CASE_FRENCH                  =      8  ;     
    const int TRANSPARENT_NO_RESPONSE = 0;
    const int TRANSPARENT_RESPONSE = 1;

    /// <summary>
    /// Interface codes are not consecutive (1, 10, 6, 5). Each has a matching _SIZE constant below,
    /// so the code and its size must be kept together when one is changed.
    /// </summary>
    const int COMSETTING_CNET                    =  1 ; // Serielle 485 Schnittstelle
    const int COMSETTING_USB                     = 10 ; // USB-Schnittstelle des PLC
    const int COMSETTING_MODEM                   =  6 ;
    const int COMSETTING_ETHERNET                =  5 ; // Ethernet-Schnittstelle
    const int COMSETTING_CNET_SIZE               =  8 ; 
    const int COMSETTING_USB_SIZE                =  3 ;
    const int COMSETTING_MODEM_SIZE              =  9 ;
    const int COMSETTING_ETHERNET_SIZE           =  9 ;
    /// <summary>
    /// These are indices from 0 to 8 into the supported rates, not the rates themselves.
    /// </summary>
    const int COMSETTING_BAUD1200               =  0 ;
    const int COMSETTING_BAUD2400				 =  1 ;
    const int COMSETTING_BAUD4800               =  2 ;
    const int COMSETTING_BAUD9600               =  3 ;
    const int COMSETTING_BAUD19200				 =  4 ;
    const int COMSETTING_BAUD38400				 =  5 ;
    const int COMSETTING_BAUD57600				 =  6 ;
    const int COMSETTING_BAUD115200				 =  7 ;
    const int COMSETTING_BAUD230400				 =  8 ;
    const int COMSETTING_LENGHT7                 =  7 ; // Datenbits 7
    const int COMSETTING_LENGHT8				 =  8 ; // Datenbits 8
    const int COMSETTING_PARITY_NO               =  0 ;
    const int COMSETTING_PARITY_ODD              =  1 ;
    const int COMSETTING_PARITY_EVEN             =  2 ;
    const int COMSETTING_PARITY_NULL			 =  3 ;
    const int COMSETTING_STOPBIT1                =  1 ; // Stopbit 1
    const int COMSETTING_STOPBIT2				 =  2 ; // Stopbit 2
    const int COMSETTING_DIAL_PULS               =  0 ;
    const int COMSETTING_DIAL_TON				 =  1 ;
    const int COMSETTING_DIAL_OTHER              =  2 ;
    const int COMSETTING_PC_IP_AUTOMATIC         =  1 ;
    const int COMSETTING_PC_IP_MANUAL			 =  0 ;
    const int COMSETTING_USE_ET_LAN				 =  1 ;
    const int COMSETTING_DONTUSE_ET_LAN          =  2 ;
    const int COMSETTING_ETHERNET_PORT_AUTO		 =  0 ;
    /// <summary>
    /// The autodetect values combine like bit flags: ALL is 1 + 2 + 8 = 11, which is LENGHT, PARITY
    /// and BAUDRATE together.
    /// </summary>
    const int COMSETTING_AUTODETECT_NO           =  0 ;
    const int COMSETTING_AUTODETECT_LENGHT       =  1 ;
    const int COMSETTING_AUTODETECT_PARITY       =  2 ;
    const int COMSETTING_AUTODETECT_BAUDRATE     =  8 ;
    const int COMSETTING_AUTODETECT_ALL          = 11 ;

    // Series definition
    const int SERIES_GT01            =    1 ;
    const int SERIES_GT02            =    2 ;
    const int SERIES_GT03            =    3 ;
    const int SERIES_GT05M           =    5 ;
    const int SERIES_GT05C			 =   55 ;
    const int SERIES_GT11            =   11 ;
    const int SERIES_GT12M           =   12 ;
    const int SERIES_GT21            =   21 ;
    const int SERIES_GT32M           =   32 ;
    const int SERIES_GT32C           = 3232 ;
    const int SERIES_GT32E           = 3214 ;
    // Type definition
    const int TYPE_GT12M					= 40 ;
    const int TYPE_GT12_8SHADES				= 44 ;
    const int TYPE_GT12_128M				=168 ;
    const int TYPE_GT12_128_SHADE			=172 ;
    const int TYPE_GT02_WITHOUT_SDA			=  2 ; // '02', keine Speichererweiterung
    const int TYPE_GT02_WITHOUT_SDB			=130 ;
    const int TYPE_GT02_WITH_SDA			= 10 ; // '02', mit Speicher-Erweiterung
    const int TYPE_GT02_WITH_SDB			=138 ;
    const int TYPE_GT02LA					=  1 ; // '02', mit Hardware-Lichtschranke
    const int TYPE_GT02LB					=129 ;
    const int TYPE_GT03M_E320X240			=117 ;
    const int TYPE_GT03M_E240X320			=245 ;
    const int TYPE_GT03C_E320X240			=118 ;
    const int TYPE_GT03C_E240X320			=246 ;
    const int TYPE_GT01A = 48;
    const int TYPE_GT01B = 176;
    const int TYPE_GT11A                 = 64 ;
    const int TYPE_GT11B                 =192 ;
    const int TYPE_GT21A                 = 82 ;
    const int TYPE_GT21B                 =210 ;
    const int TYPE_GT05C                 =115 ;
    const int TYPE_GT05M                 =112 ;
    const int TYPE_GT32CEX               =107 ;
    const int TYPE_GT32C                 = 99 ;
    const int TYPE_GT32M                 = 96 ;
    const int TYPE_GT32E                 =227 ;
    #endregion

    /// <summary>
    /// Holds the open GT project. File open replaces it with a deserialized object, and
    /// FinalizeCloseApplication reads its IsDataDirty flag.
    /// </summary>
    private GT_UpDownTransfer m_GT_TransferData;
    /// <summary>
    /// Holds the open PLC project. It is replaced on file open, and the .FP import writes the PLC
    /// code and code strings into it directly.
    /// </summary>
    protected PLC_UpDownTransfer m_PLC_TransferData;
    /// <summary>
    /// Created once in the constructor and bound to this window's handle; the .FP importer receives
    /// it.
    /// </summary>
    protected FP_CONNECTLib.FP_CONNECTClass m_ocxFP_Connect;
    private bool bPLCViewShowsLessInformation = false;
    /// <summary>
    /// Only the upload and download threads, for both devices, are checked in
    /// FinalizeCloseApplication; the two status-reading threads are not part of that check.
    /// </summary>
    private System.Threading.Thread m_thdGTUploadThread;
    private System.Threading.Thread m_thdGTDownloadThread;
    private System.Threading.Thread m_thdGTReadStatusInformation;
    int m_nDataregisterRangeError;
    private System.Threading.Thread m_thdPLCUploadThread;
    private System.Threading.Thread m_thdPLCDownloadThread;
    private System.Threading.Thread m_thdPLCReadStatusInformation;
    /// <summary>
    /// Holds the language value read from the registry. SetThreadLanguage and the FP_CONNECT
    /// language switch compare it against the REGISTRY_LANG_* settings.
    /// </summary>
    System.String m_strCurrentLanguage;
    /// <summary>
    /// Set only by SetThreadLanguage. It stays null when the language matches none of the three
    /// known values, and is then handed to the help provider as is.
    /// </summary>
    System.String m_strHelpPath;

    #region Controls
    private System.ComponentModel.IContainer components;
    private Button buttonCloseApplication;
    private OpenFileDialog openFileDialog;
    private SaveFileDialog saveFileDialog;
    private ToolTip toolTip1;
    private MenuStrip menuMainStrip;
    private ToolStripMenuItem fileToolStripMenuItem;
    private ToolStripMenuItem openToolStripMenuItem;
    private ToolStripMenuItem saveToolStripMenuItem;
    private ToolStripMenuItem saveAsToolStripMenuItem;
    private ToolStripMenuItem exitToolStripMenuItem;
    private ToolStripMenuItem communicationParametersToolStripMenuItem;
    private ToolStripMenuItem helpToolStripMenuItem;
    private ToolStrip toolMainStrip;
    private ToolStripButton newProject;
    private ToolStripButton openProject;
    private ToolStripButton ikonSaveProject;
    private ToolStripSeparator toolStripSeparator;
    private ToolStripButton UploadFromGTorPLC;
    private ToolStripButton DownloadFromGTorPLC;
    private ToolStripSeparator toolStripSplitButton1;
    private TabPage tabPagePLC;
    private MaskedTextBox txtPLCPassword;
    private GroupBox groupPLCDataregisterObjects;
    private CheckBox checkBoxProgramSystemregisterDownload;
    private TextBox textWriteFirstAddress_DT;
    private CheckBox checkRegisterLD;
    private TextBox textWriteLastAddress_EV;
    private Label label2;
    private TextBox textWriteLastAddress_DT;
    private CheckBox checkRegisterWL;
    private Label label1;
    private TextBox textWriteLastAddress_WL;
    private CheckBox checkRegisterDT;
    private TextBox textWriteFirstAddress_SV;
    private TextBox textWriteLastAddress_LD;
    private CheckBox checkRegisterFL;
    private TextBox textWriteFirstAddress_LD;
    private TextBox textWriteLastAddress_SV;
    private CheckBox checkRegisterSV;
    private TextBox textWriteFirstAddress_EV;
    private TextBox textWriteFirstAddress_WL;
    private CheckBox checkRegisterEV;
    private TextBox textWriteLastAddress_FL;
    private TextBox textWriteFirstAddress_FL;
    private Label label3;
    private Label labelPLC_Time;
    private Label labelPLCStatus;
    private Label label7;
    private Label labelPLCFirmwareVersion;
    private Label label6;
    private Label labelPLCType;
    private Label label5;
    private TabPage tabPageGT;
    private Label label4;
    private TabControl tabControlPLCandGT;
    private Label labelGTFileName;
    private Label label14;
    private Label labelGTDriverVersion;
    private Label labelGTFirmwareVersion;
    private Label label13;
    private Label label18;
    private Label labelGTPanelType;
    private Label label20;
    private CheckBox chkUploadFirmwareWithProject;
    private Label labelPLCFileName;
    private Label label16;
    private Button buttonLess;
    private CheckBox checkFlash;
    private ToolStripStatusLabel toolStripStatusPath;
    private ToolStripProgressBar ProgressBarcontrol;
    private StatusStrip statusStrip1;
    public MaskedTextBox txtGTPassword;
    private Button buttonCancel;
    private ToolStripMenuItem newToolStripMenuItem;
    private ToolStripMenuItem aboutToolStripMenuItem;
    private ToolStripButton ReadGTStatus;
    private TextBox lableDT_Size;
    private TextBox lableSV_Size;
    private TextBox lableLD_Size;
    private TextBox lableEV_Size;
    private TextBox lableWL_Size;
    private TextBox lableFL_Size;
    private ErrorProvider errorProviderRanges;
    private Label label9;
    private ToolStripMenuItem spracheToolStripMenuItem;
    private ToolStripMenuItem transferToolStripMenuItem;
    private ToolStripMenuItem readDeviceInformationToolStripMenuItem;
    private ToolStripMenuItem uploadToolStripMenuItem;
    private ToolStripMenuItem downloadToolStripMenuItem;
    private ToolStripMenuItem communicationParametersToolStripMenuItem1;
    private CheckBox checkRegisterWR;
    private TextBox textWriteLastAddress_WR;
    private TextBox lableWR_Size;
    private TextBox textWriteFirstAddress_WR;
    private HelpProvider helpProvider1;
    private ToolStripMenuItem indexToolStripMenuItem;
    private ToolStripMenuItem searchToolStripMenuItem;
    private ToolStripMenuItem contentToolStripMenuItem;
    private ToolStripMenuItem whatsNewToolStripMenuItem;
    private ToolStripStatusLabel toolStripStatusCOMSettings;
    private ToolStripButton CommunicationSettings;
    private Label label10;
    private ToolStripButton ReadRTCButton;
    private ToolStripButton WriteRTCButton;
    private ToolStripMenuItem readRTCToolStripMenuItem;
    private ToolStripMenuItem setRTCToolStripMenuItem;
    private CheckBox checkBoxOverwriteRetainRegister;
    private System.Windows.Forms.Timer timer1;
    #endregion

    #region Konstruktor

    /// <summary>
    /// The order matters: the thread culture must be set before InitializeComponent so the
    /// localized resources are used. The COM object needs the window handle, and help setup needs
    /// the path chosen by SetThreadLanguage.
    /// </summary>
    public Form1()
    {
      // Reads the language for the current user; null means the key or value does not exist yet.
      m_strCurrentLanguage = (System.String)ReadRegistryValue(Microsoft.Win32.Registry.CurrentUser,
                                                               Properties.Settings.Default.REGISTRY_SETTINGSPATH,
                                                               Properties.Settings.Default.REGISTRY_LANGUAGEKEY);
      if (m_strCurrentLanguage == null)//Nutzerprofil nicht vorhanden 
      {
          //...lege Nutzerprofil an 
        try
        {
          Microsoft.Win32.RegistryKey newRegKey;
          // Creates the current user's settings key so the chosen language can be stored for later
          // starts.
          using (newRegKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Properties.Settings.Default.REGISTRY_SETTINGSPATH))
          {
            // Falls back to the value under the default profile in HKEY_USERS before using the
            // built-in default.
            m_strCurrentLanguage = (System.String)ReadRegistryValue(Microsoft.Win32.Registry.Users,
                                                                     ".DEFAULT\\" + Properties.Settings.Default.REGISTRY_SETTINGSPATH,
                                                                     Properties.Settings.Default.REGISTRY_LANGUAGEKEY);
            if (m_strCurrentLanguage == null)
            {
                // German is the final default when neither the user nor the default profile has a
                // value.
                m_strCurrentLanguage = Properties.Settings.Default.REGISTRY_LANG_GER;
            }
            //...und übernehme die Spracheinstellung des aktuellen Benutzers
            newRegKey.SetValue(Properties.Settings.Default.REGISTRY_LANGUAGEKEY, m_strCurrentLanguage);
          }
          // Reads the value back from the key just written, so the language comes from what was
          // actually stored.
          m_strCurrentLanguage = (System.String)ReadRegistryValue(Microsoft.Win32.Registry.CurrentUser,
                                                                   Properties.Settings.Default.REGISTRY_SETTINGSPATH,
                                                                   Properties.Settings.Default.REGISTRY_LANGUAGEKEY);

        }
        catch (Exception)
        {
          //...falls Nutzerprofil nicht initialisiert werden kann, setze standardsprache
          m_strCurrentLanguage = Properties.Settings.Default.REGISTRY_LANG_GER;
        }
      }
      //Einstellung der aktuellen Sprache als Resource-Sprache
      System.Threading.Thread currentThread = System.Threading.Thread.CurrentThread;
      // Applies the language to the UI thread and also chooses the help file path as a side
      // effect.
      SetThreadLanguage(ref currentThread);


      // Must run after SetThreadLanguage, because the designer code loads its texts through the
      // thread's current UI culture.
      InitializeComponent();// InitializeComponent wird von der Sprachenauswahl gelesen

      // Both projects are initialized before any event handler can use m_GT_TransferData or
      // m_PLC_TransferData.
      InitializeGTProject();
      InitializePLCProject();

      try
      {  
        //Gateway COMObjekt initialisieren  
        m_ocxFP_Connect = new FP_CONNECTLib.FP_CONNECTClass();
        // The window handle is passed as a 32-bit integer; reading Handle creates the window if it
        // does not exist yet.
        m_ocxFP_Connect.AttachHostHandle(this.Handle.ToInt32());
      }
      catch (Exception e)
      {
          System.Windows.Forms.MessageBox.Show(e.Message);
          // When the COM object cannot be created, its message is shown and the current thread is
          // aborted.
          System.Threading.Thread.CurrentThread.Abort();
      }
      //FP_Connect auf aktuelle Sprache umstellen
      if (m_strCurrentLanguage == Properties.Settings.Default.REGISTRY_LANG_GER)
      {
        // Only German, English and Spanish are passed to FP_CONNECT; any other language leaves the
        // COM object's own setting in place.
        m_ocxFP_Connect.SetLanguage(Properties.Settings.Default.MEWMGR_LANGUAGE_GERMAN);
      }
      if (m_strCurrentLanguage == Properties.Settings.Default.REGISTRY_LANG_ENG)
      {
        m_ocxFP_Connect.SetLanguage(Properties.Settings.Default.MEWMGR_LANGUAGE_ENGLISH);
      }
      if (m_strCurrentLanguage == Properties.Settings.Default.REGISTRY_LANG_ESP)
      {
        m_ocxFP_Connect.SetLanguage(Properties.Settings.Default.MEWMGR_LANGUAGE_SPANISH);
      }
      //Helpdateien einbinden
      helpProvider1.HelpNamespace = m_strHelpPath;
      //Für alle Controls Hilfe einfügen
      helpProvider1.SetHelpNavigator(tabPageGT, HelpNavigator.Topic);
      // Each keyword names a topic page inside the help file set just above, so F1 on the tab or
      // control opens that page.
      helpProvider1.SetHelpKeyword(tabPageGT, "85262.htm");
      helpProvider1.SetHelpNavigator(tabPagePLC, HelpNavigator.Topic);
      helpProvider1.SetHelpKeyword(tabPagePLC, "85263.htm");
      helpProvider1.SetHelpNavigator(txtGTPassword, HelpNavigator.Topic);
      helpProvider1.SetHelpKeyword(txtGTPassword, "85260.htm");
      helpProvider1.SetHelpNavigator(txtPLCPassword, HelpNavigator.Topic);
      helpProvider1.SetHelpKeyword(txtPLCPassword, "85260.htm");

      #region DPI SkalierungInitialisierung
      //(evtl. Mit Windows-Einstellung angepasste) Bildschirmdpi auslesen
      System.Drawing.Graphics graphics = this.CreateGraphics();
      // Only the horizontal factor is computed and used for both width and height. A screen DpiX
      // twice the STANDARD_SCREEN_DPI setting doubles both default frame sizes.
      float XDpiFactor_Bildschirm = graphics.DpiX / Properties.Settings.Default.STANDARD_SCREEN_DPI;
      // The Graphics object was only needed for the DPI value, so it is released right away.
      graphics.Dispose();
      //skaliertes Fenster erzeugen
      this.SetBounds(this.Location.X, this.Location.Y, (int)(Properties.Settings.Default.FrameSizeXDefault * XDpiFactor_Bildschirm),
                                                         (int)(Properties.Settings.Default.FrameSizeYDefault * XDpiFactor_Bildschirm));
      #endregion  
      //Start-Einstellungen
      groupPLCDataregisterObjects.Visible = false;
      // The register group starts hidden, and the More/Less button starts hidden with the "more"
      // caption.
      buttonLess.Visible = false;
      buttonLess.Text = Properties.Resources.IDS_BUTTON_MORE;
      this.MaximizeBox = false;
      // The RTC buttons start disabled; they are enabled elsewhere.
      ReadRTCButton.Enabled = false;
      WriteRTCButton.Enabled = false;
      // Shows the current communication settings in the status bar right after startup.
      UpdateStatusbarCommunicationSettings();
    }

    /// <summary>
    /// Three independent checks; at most one can match, since each compares against a different
    /// setting value. For an unknown language the thread culture and m_strHelpPath are left
    /// unchanged.
    /// </summary>
    private void SetThreadLanguage(ref System.Threading.Thread thdUserThread)
    {
      if (m_strCurrentLanguage == Properties.Settings.Default.REGISTRY_LANG_ENG)
      {
        // Setup the thread to work with the culture.
        thdUserThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
        m_strHelpPath = Properties.Settings.Default.HELPPATH_ENG;
      }
      if (m_strCurrentLanguage == Properties.Settings.Default.REGISTRY_LANG_GER)
      {
        // Setup the thread to work with the culture.
        thdUserThread.CurrentUICulture = new System.Globalization.CultureInfo("de");
        m_strHelpPath = Properties.Settings.Default.HELPPATH_DE;
      }
      if (m_strCurrentLanguage == Properties.Settings.Default.REGISTRY_LANG_ESP)
      {
        // Setup the thread to work with the culture.
        thdUserThread.CurrentUICulture = new System.Globalization.CultureInfo("es");
        m_strHelpPath = Properties.Settings.Default.HELPPATH_ES;
      }
    }

    #endregion

    /// <summary>
    /// Returns true when the caller may discard the project data, and false to cancel. The two
    /// flags choose which project's dirty state is checked, so New and Open on one tab leave the
    /// other tab's data alone.
    /// </summary>
    private bool FinalizeCloseApplication(bool bTestDirtyPanelData, bool bTestDirtyPLCData)
    {
      //aktive Thread abfragen
      if ((m_thdGTUploadThread != null && m_thdGTUploadThread.IsAlive) ||
           (m_thdGTDownloadThread != null && m_thdGTDownloadThread.IsAlive) ||
           (m_thdPLCUploadThread != null && m_thdPLCUploadThread.IsAlive) ||
           (m_thdPLCDownloadThread != null && m_thdPLCDownloadThread.IsAlive))
      {
        // No file or project change may happen while an upload or download thread is still alive.
        MessageBox.Show(Properties.Resources.IDS_TRANSFER_IN_PROGRESS, Properties.Resources.IDS_TITLE_TRANSFER);
        // The thread check comes before saving the settings, so a blocked close saves nothing.
        return false;
      }
      //defaults speichern
      Properties.Settings.Default.Save();
      //zwischenspeicher sichern
      if (bTestDirtyPanelData)
      {
        // Yes saves the data, No continues without saving, and Cancel aborts.
        if (m_GT_TransferData.IsDataDirty)
        {
          DialogResult selectedButton = MessageBox.Show(Properties.Resources.IDS_GTDATA_NOT_SAVED, Properties.Resources.IDS_SAVEDATA, MessageBoxButtons.YesNoCancel);
          if (selectedButton == DialogResult.Yes)
          {
            // The result of SaveDataToDisk replaces the answer, so cancelling the save dialog
            // turns the Yes into a Cancel and stops the close.
            selectedButton = SaveDataToDisk(tabPageGT);
          }
          if (selectedButton == DialogResult.Cancel)
          {
            return false;
          }
        }
      }

      // The GT check runs first, so a Cancel there returns before the PLC data is asked about.
      if (bTestDirtyPLCData)
      {
          if (m_PLC_TransferData.IsDataDirty)
          {
              DialogResult selectedButton = MessageBox.Show(Properties.Resources.IDS_PLCDATA_NOT_SAVED, Properties.Resources.IDS_SAVEDATA, MessageBoxButtons.YesNoCancel);
              if (selectedButton == DialogResult.Yes)
              {
                  selectedButton = SaveDataToDisk(tabPagePLC);
              }
              if (selectedButton == DialogResult.Cancel)
              {
                  return false;
              }
          }
      }
      // Reached when no transfer is running and each checked project is clean, saved or knowingly
      // discarded.
      return true;
    }

    /// <summary>
    /// Both projects are checked on close; a false result keeps the window open.
    /// </summary>
    private void Form1_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (!FinalizeCloseApplication(true, true))
      {
        e.Cancel = true;
      }
    }

    //Dialog erstellen eine Neue Datei
    private void newProject_Click(object sender, EventArgs e)
    {
      //aktiven TabPage als Kennzeichnung für die zu initialisierenden Daten verwenden
      if (tabControlPLCandGT.SelectedTab == tabPageGT)
      {
        // Only the GT project is checked, because only it is about to be reset.
        if (!FinalizeCloseApplication(true, false))
        {
          return;
        }
        InitializeGTProject();
        txtGTPassword.Text = "";
      }
      else
      {
        // The PLC tab resets the flash option and password along with the project data.
        if (!FinalizeCloseApplication(false, true))
        {
          return;
        }
        InitializePLCProject();
        checkFlash.Checked = false;
        txtPLCPassword.Text = "";
      }
      // Opening a project file disables these two buttons, so a new project turns them back on.
      ReadGTStatus.Enabled = true;
      UploadFromGTorPLC.Enabled = true;
    }

    /// <summary>
    /// The filter follows the selected tab. The chosen file's extension then decides the path: .FP
    /// files are always imported into the PLC project, even when the GT tab is selected, and other
    /// files are deserialized into the selected tab's project.
    /// </summary>
    private void FileOpen_Clicked(object sender, EventArgs e)
    {
      // Clears the previous name so the dialog does not preselect the last file.
      openFileDialog.FileName = "";
      //aktiven TabPage als Kennzeichnung für die zu initialisierenden Daten verwenden
      if (tabControlPLCandGT.SelectedTab == tabPageGT)
      {
        openFileDialog.Filter = Properties.Settings.Default.GT_FILEDIALOG_EXTENSIONS;
      }
      else
      {
        openFileDialog.Filter = Properties.Settings.Default.PLC_FILE_OPENDIALOG_EXTENSIONS;
      }
      //falls DialogFeld mit Bestätigung geschlossen wurde...
      if (openFileDialog.ShowDialog() == DialogResult.OK)
      {
        SerializeGTandPLCData writeObject = new SerializeGTandPLCData();
        
        //handelt es sich um *.fp - file
        if (Path.GetExtension(openFileDialog.FileName).ToUpper() == ".FP")
        {
          // Only the PLC project is checked, since an .FP file never replaces the GT data.
          if (!FinalizeCloseApplication(false, true))
          {
            return;
          }
          InitializePLCProject();
          checkFlash.Checked = false;

          string[] strAll_FP_Fileinformation;
          // The importer writes the PLC code into the project through ref and returns the file's
          // code and system-register strings, or null on failure.
          strAll_FP_Fileinformation = writeObject.ImportFPFileToProject(m_ocxFP_Connect, ref m_PLC_TransferData.m_nPLCCode, openFileDialog.FileName);
          //Fehler beim Lesen der *.fp-Files ?
          if (strAll_FP_Fileinformation == null)
          {
            System.Windows.Forms.MessageBox.Show(Properties.Resources.IDS_FILECONTENT_ERROR, Properties.Resources.IDS_FILE_ERROR_READ_TITLE);
            return;
          }
          // The first string is always stored; the second only when the importer returned exactly
          // two.
          m_PLC_TransferData.m_strPLCCodeAndSystemRegister_1 = strAll_FP_Fileinformation[0];
          if (strAll_FP_Fileinformation.Length == 2)
          {
            m_PLC_TransferData.m_strPLCCodeAndSystemRegister_2 = strAll_FP_Fileinformation[1];
          }
          StreamReader hFileDat = null;
          // The PLC code goes into a one-element array, the form SetPLCNameFromDATFile takes by
          // ref.
          int [] nPLCCode  = new int[1];
          nPLCCode[0] = m_PLC_TransferData.m_nPLCCode;
          System.String strPLCNameFromDatFile;
          strPLCNameFromDatFile = SetPLCNameFromDATFile(ref hFileDat, ref nPLCCode);
          // The name from the .dat lookup replaces the project's PLC name only when it is
          // non-empty; otherwise the existing name stays.
          if (strPLCNameFromDatFile != null && strPLCNameFromDatFile.Length > 0)
          {
              m_PLC_TransferData.m_strPLCName = strPLCNameFromDatFile;
          }
          SetPLCGUIControllsAfterFileOpen(true);
        }
        else
        {
          //Einlesen der *.gpj oder *gtp Dateien
          object data = writeObject.ReadDataFromDisk(openFileDialog.FileName);
          // Unsaved data of the selected tab is offered for saving first; Cancel keeps it.
          if (data == null || !FinalizeCloseApplication(tabControlPLCandGT.SelectedTab == tabPageGT, tabControlPLCandGT.SelectedTab != tabPageGT))
          {
            return;
          }
          if (tabControlPLCandGT.SelectedTab == tabPageGT)
          {
            InitializeGTProject();
            // The cast checks that the file holds the right project type for the selected tab. On
            // failure the project has already been reset by InitializeGTProject, so the old data
            // is gone.
            try
            {
              m_GT_TransferData = (GT_UpDownTransfer)data;
            }
            catch (Exception)
            {
              System.Windows.Forms.MessageBox.Show(Properties.Resources.IDS_FILECONTENT_ERROR, Properties.Resources.IDS_FILE_ERROR_READ_TITLE);
              return;
            }
            // The firmware option can be used only when the file actually contains firmware bytes.
            if (m_GT_TransferData.m_arByteFirmwareCode.Count > 0)
            {
              chkUploadFirmwareWithProject.Enabled = true;
            }
            else
            {
              chkUploadFirmwareWithProject.Enabled = false;
            }
            DownloadFromGTorPLC.Enabled = true;
            // The label shows only the part after the last backslash, for example "Panel.gtp" from
            // "C:\\Data\\Panel.gtp".
            string[] strPath = openFileDialog.FileName.Split('\\');
            labelGTFileName.Text = strPath[strPath.Length -1];
            labelGTPanelType.Text = DecodeGTTypeToGTname(m_GT_TransferData.m_ByteGTType);
            // The version is formatted in hex and a dot goes in after the first digit: 0x105
            // becomes "105" and then "1.05".
            labelGTFirmwareVersion.Text = String.Format("{0:X}", m_GT_TransferData.m_nFirmwareVersion);
            labelGTFirmwareVersion.Text = labelGTFirmwareVersion.Text.Insert(1,".");
            labelGTDriverVersion.Text = String.Format("{0:X}", m_GT_TransferData.m_n16DriverVersion);
            labelGTDriverVersion.Text = labelGTDriverVersion.Text.Insert(1, ".");
            // The loaded data counts as clean and as not uploaded from a device, so closing right
            // away does not ask to save.
            m_GT_TransferData.IsThisAnOpenedProject = true;
            m_GT_TransferData.IsDataDirty = false;
            m_GT_TransferData.IsDataUploaded = false;
            txtGTPassword.Text = "";
            // Reading from a device would overwrite the opened project, so upload and status
            // reading are off until New is used.
            UploadFromGTorPLC.Enabled = false;
            ReadGTStatus.Enabled = false;
          }
          else
          {
            InitializePLCProject();
            checkFlash.Checked = false;
            try
            {
              // As on the GT branch, a file of the other project type fails this cast and leaves a
              // freshly initialized PLC project.
              m_PLC_TransferData = (PLC_UpDownTransfer)data;
            }
            catch (Exception)
            {
              System.Windows.Forms.MessageBox.Show(Properties.Resources.IDS_FILECONTENT_ERROR, Properties.Resources.IDS_FILE_ERROR_READ_TITLE);
              return;
            }
            SetPLCGUIControllsAfterFileOpen(false);
          }
        }
      }
    }

    /// <summary>
    /// Shared by the .FP import (true) and the project-file open (false). It shows the file name,
    /// PLC name and firmware version, enables download and sets up the register controls. The .FP
    /// path then clears the firmware version and returns early.
    /// </summary>
    private void SetPLCGUIControllsAfterFileOpen(bool bFPFileType)
    {
      string[] strPath = openFileDialog.FileName.Split('\\');
      labelPLCFileName.Text = strPath[strPath.Length - 1];
      //für *.fp - File  oder *.gtp/*.gpj-File
      labelPLCType.Text = m_PLC_TransferData.m_strPLCName;
      // Same hex-with-dot format as the GT labels: 0x210 is shown as "2.10".
      labelPLCFirmwareVersion.Text = String.Format("{0:X}", m_PLC_TransferData.m_nFirmwareVersion);
      labelPLCFirmwareVersion.Text = labelPLCFirmwareVersion.Text.Insert(1, ".");
      //für alle Files wird abschließend nicht mit *.fp-Files benötigtes GUI Controlls freigegeben
      m_PLC_TransferData.IsThisAnOpenedProject = true;
      m_PLC_TransferData.IsDataUploaded = false;
      txtPLCPassword.Text = "";
      DownloadFromGTorPLC.Enabled = true;
      checkBoxProgramSystemregisterDownload.Checked = true;
      UploadFromGTorPLC.Enabled = false;
      ReadGTStatus.Enabled = false;
      // Flash download can be chosen only when the project contains flash data.
      if (m_PLC_TransferData.m_arFlashData != null)
      {
        checkFlash.Enabled = true;
      }
      else
      {
        checkFlash.Enabled = false;
      }


      // Updates the register controls from the loaded project before the branch below adjusts them
      // further.
      UpdatePLCRegistercontrolls(true);
      if (bFPFileType)
      {
        // For an .FP import the firmware version is set to -1 and the label just filled is cleared
        // again, and the data is marked clean.
        m_PLC_TransferData.m_nFirmwareVersion = -1;
        m_PLC_TransferData.IsDataDirty = false;
        // Save is disabled on both paths right after a file is opened.
        ikonSaveProject.Enabled = false;
        labelPLCFirmwareVersion.Text = "";
        return;
      }
      //das ist der einzige Zweig in die Controlls die für die DT-Registerwerte enable/disable setzen
      ikonSaveProject.Enabled = false;
      m_PLC_TransferData.IsDataDirty = false;
      // Only project files get the DT register option enabled and preselected; .FP imports return
      // before this point.
      checkRegisterDT.Enabled = true;
      checkRegisterDT.Checked = true;

    }
  }
}

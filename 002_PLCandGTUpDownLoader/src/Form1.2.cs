using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Resources;
using System.IO;
using Microsoft.Win32;
using PLCandGTUpDownLoader.Properties;

namespace PLCandGTUpDownLoader
{
  public partial class Form1 : Form
  {
    /// <summary>
    /// Called, when the file menu is opened, so we can se if there is stuff to save
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void FileDropDownOpening(object sender, EventArgs e)
    {
      // Picks the transfer data of the visible tab; all save menu states below refer only to that
      // tab.
      UpDownTransferBase tf = null;
      if (tabControlPLCandGT.SelectedTab == tabPageGT)
        tf = (UpDownTransferBase)m_GT_TransferData;
      else
        tf = (UpDownTransferBase)m_PLC_TransferData;

      // Unsaved changes enable both Save and Save As.
      if (tf != null && tf.IsDataDirty)
      {
        this.saveToolStripMenuItem.Enabled = true;
        this.saveAsToolStripMenuItem.Enabled = true;
      }
      else
      {
        this.saveToolStripMenuItem.Enabled = false;
        // Without changes only Save As is offered, and only when a firmware version was read (not
        // -1) and data came from the device or an opened project.
        if (tf != null && tf.m_nFirmwareVersion > -1 && (tf.IsDataUploaded || tf.IsThisAnOpenedProject))
          this.saveAsToolStripMenuItem.Enabled = true;
        else
          this.saveAsToolStripMenuItem.Enabled = false;
      }
    }


    /// <summary>
    /// Called, when the file menu is opened, so we can se if there is stuff up or onloaded
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void TransferDropDownOpening(object sender, EventArgs e)
    {
      UpDownTransferBase tf = null;
      if (tabControlPLCandGT.SelectedTab == tabPageGT)
        tf = (UpDownTransferBase)m_GT_TransferData;
      else
        tf = (UpDownTransferBase)m_PLC_TransferData;

      if (tf != null)
      {
        // Download needs data to send, either uploaded from the device or loaded from a file.
        if (tf.IsDataUploaded || tf.IsThisAnOpenedProject)
          this.downloadToolStripMenuItem.Enabled = true;
        else
          this.downloadToolStripMenuItem.Enabled = false;
      }
      else
        this.downloadToolStripMenuItem.Enabled = false;

      // An opened project blocks reading from the device so the loaded data is not replaced by an
      // upload.
      if (tf != null && tf.IsThisAnOpenedProject)
      {
        this.readDeviceInformationToolStripMenuItem.Enabled = false;
        this.uploadToolStripMenuItem.Enabled = false;
      }
      else
      {
        this.readDeviceInformationToolStripMenuItem.Enabled = true;
        this.uploadToolStripMenuItem.Enabled = true;
      }
    }

    /// <summary>
    /// Called, when the user wants to save the data to disk
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void FileSave_Clicked(object sender, EventArgs e)
    {
      SaveDataToDisk(this.tabControlPLCandGT.SelectedTab);
    }

    /// <summary>
    /// Called, when the OK was clicked in the Save Dialog.
    /// The save dialog itself checks, if the file exists, but wants to overwrite it,
    /// but cannot...  
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void saveFileDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Refuses any name of an existing file and keeps the dialog open, so saving never overwrites
      // a file.
      SaveFileDialog s = (SaveFileDialog)sender;
      FileInfo fli = new FileInfo(s.FileName);
      if (fli.Exists)
      {
        MessageBox.Show(Resources.IDS_FILE_OVERWRITE, Resources.IDS_FILE_WRITE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        e.Cancel = true;
      }
    }

    /// <summary>
    /// Read Features and Status information from the device
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ReadDeviceStatus(object sender, EventArgs e)
    {
      if (tabControlPLCandGT.SelectedTab == tabPageGT)
      {
        // Only when GT data was already uploaded is the target compared with it before reading
        // status again.
        if (m_GT_TransferData.IsDataUploaded)
        {

          // Port 1 is opened just for the compatibility test and closed right after it, before the
          // read thread starts, so the thread can open the port itself.
          if (!TryPortOpen(1))
          {
            TerminateTransfer(false, null, Settings.Default.ERROR_BY_MEWNETMANAGER);
            return;
          }
          else
          {
            bool test = TestMasterTargetCompatibility(true);
            m_ocxFP_Connect.PortClose();
            if (!test)
            {
              // The No button is the default. Answering No, or a failing FinalizeCloseApplication,
              // aborts the status read and keeps the current project.
              if (MessageBox.Show(Resources.IDS_WARNING_DEVICESTATUS_READ, Resources.IDS_TITLE_TRANSFER, MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
              {
                if (FinalizeCloseApplication(true, false))
                {
                  // A new GT project replaces the incompatible data, and the password box is
                  // cleared with it.
                  InitializeGTProject();
                  this.txtGTPassword.Text = "";
                }
                else
                  return;
              }
              else
                return;
            }
          }
        }
        m_thdGTReadStatusInformation = new Thread(new ThreadStart(Start_GT_ReadStatusSequenceThread));
        SetThreadLanguage(ref m_thdGTReadStatusInformation);
        m_thdGTReadStatusInformation.Start();
        return;
      }
      else
      {
        m_thdPLCReadStatusInformation = new Thread(new ThreadStart(Start_PLC_ReadStatusSequence));
        SetThreadLanguage(ref m_thdPLCReadStatusInformation);
        m_thdPLCReadStatusInformation.Start();
      }
    }

    /// <summary>
    /// Read the real time clock data
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ReadPLCTimeClick(object sender, EventArgs e)
    {
      // Clock read and write reuse the PLC status thread field, so a running status read and a
      // clock action share one handle for cancelling; a click while that thread runs is ignored.
      if ((m_thdPLCReadStatusInformation != null) && m_thdPLCReadStatusInformation.IsAlive)
        return;
      m_thdPLCReadStatusInformation = new Thread(new ThreadStart(Start_PLC_ReadCalendar));
      SetThreadLanguage(ref m_thdPLCReadStatusInformation);
      m_thdPLCReadStatusInformation.Start();
    }

    /// <summary>
    /// Write the Realtime clock register of the PLC
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void WritePLCTimeClick(object sender, EventArgs e)
    {
      if ((m_thdPLCReadStatusInformation != null) && m_thdPLCReadStatusInformation.IsAlive)
        return;
      m_thdPLCReadStatusInformation = new Thread(new ThreadStart(Start_PLC_WriteCalendar));
      SetThreadLanguage(ref m_thdPLCReadStatusInformation);
      m_thdPLCReadStatusInformation.Start();
    }

    /// <summary>
    /// Read data from device
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Upload_Clicked(object sender, EventArgs e)
    {
      if (tabControlPLCandGT.SelectedTab == tabPageGT)
      {
        // A click while an upload, download or status thread of the device runs is ignored, as
        // InitializeGTProject drops their handles.
        if (((m_thdGTUploadThread == null) || !m_thdGTUploadThread.IsAlive)
            && ((m_thdGTDownloadThread == null) || !m_thdGTDownloadThread.IsAlive)
            && ((m_thdGTReadStatusInformation == null) || !m_thdGTReadStatusInformation.IsAlive))
        {
          // Uploading into an opened project is refused so the file data is not overwritten.
          if (m_GT_TransferData.IsThisAnOpenedProject)
          {
            MessageBox.Show(Resources.IDS_PROTECT_LOADEDPROJECT, Resources.IDS_TITLE_TRANSFER);
            return;
          }
          else
            InitializeGTProject();
          //We start the Upload- and Downloader via a thread, to not let the UI hang
          m_thdGTUploadThread = new Thread(new ThreadStart(Start_GT_UploadSequenceThread));
          SetThreadLanguage(ref m_thdGTUploadThread);
          m_thdGTUploadThread.Start();
        }
      }
      else
      {
        if (((m_thdPLCUploadThread == null) || !m_thdPLCUploadThread.IsAlive)
            && ((m_thdPLCDownloadThread == null) || !m_thdPLCDownloadThread.IsAlive)
            && ((m_thdPLCReadStatusInformation == null) || !m_thdPLCReadStatusInformation.IsAlive))
        {
          if (m_PLC_TransferData.IsThisAnOpenedProject)
          {
            MessageBox.Show(Resources.IDS_PROTECT_LOADEDPROJECT, Resources.IDS_TITLE_TRANSFER);
            return;
          }
          else
            InitializePLCProject();
          m_thdPLCUploadThread = new Thread(new ThreadStart(Start_PLC_UploadSequence));
          SetThreadLanguage(ref m_thdPLCUploadThread);
          m_thdPLCUploadThread.Start();
        }
      }
    }

    /// <summary>
    /// Write data to the device
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Download_Clicked(object sender, EventArgs e)
    {
      if (tabControlPLCandGT.SelectedTab == tabPageGT)
      {
        if ((m_thdGTDownloadThread == null) || !m_thdGTDownloadThread.IsAlive)
        {
          //We start the Upload- and Downloader via a thread, to not let the UI hang
          m_thdGTDownloadThread = new Thread(new ThreadStart(Start_GT_DownloadSequenceThread));
          SetThreadLanguage(ref m_thdGTDownloadThread);
          m_thdGTDownloadThread.Start();
        }
      }
      else
      {
        if ((m_thdPLCDownloadThread == null) || !m_thdPLCDownloadThread.IsAlive)
        {
          //We start the Upload- and Downloader via a thread, to not let the UI hang
          m_thdPLCDownloadThread = new Thread(new ThreadStart(Start_PLC_DownloadSequence));
          SetThreadLanguage(ref m_thdPLCDownloadThread);
          m_thdPLCDownloadThread.Start();
        }
      }
    }

    /// <summary>
    /// Gets called, when the User wants to changies the communication parameters.
    /// We cannot open the configuration dialog directly, as this could be called from a thread and then
    /// work does not work
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void CommunicationParameterSetting(object sender, EventArgs e)
    {
      // Only starts timer1; the dialog itself is opened later from the timer on the UI thread,
      // which lets this be called from transfer threads.
      timer1.Enabled = true;
      timer1.Start();
    }

    /// <summary>
    /// Update the status bar, to show that the system has been edited
    /// </summary>
    private void UpdateStatusbarCommunicationSettings()
    {
      string s1, s2, usedPort;
      s1 = s2 = usedPort = "";
      // Returns null when no parameters can be read; the status bar is then left as it was and an
      // error is shown.
      object o = m_ocxFP_Connect.GetCurrentlyUsedCommunicationParameter(ref usedPort, ref s1, ref s2);
      if (o == null)
      {
        MessageBox.Show(Resources.IDS_ERROR_PORT);
        return;
      }
      else
      {
        int[] settings = (int[])o;
        String comType = "";
        // Only COM port (1) and modem (6) carry serial settings, so the serial text is built just
        // for those types; for other types comType stays empty.
        if ((settings[0] == 1) || (settings[0] == 6)) //PC COM port or modem
        {
          comType = "COM" + Convert.ToString(settings[1]) + ",";

          // The port speed arrives as an index, not a baud rate: 3 shows as 9600, 7 as 115200. An
          // index outside 0 to 8 adds no speed text, leaving "COM1,,8,..." in the status bar.
          int ix = settings[2]; //Port speed
          switch (ix)
          {
            case 0: comType += "1200"; break;

            case 1: comType += "2400"; break;

            case 2: comType += "4800"; break;

            case 3: comType += "9600"; break;

            case 4: comType += "19200"; break;

            case 5: comType += "38400"; break;

            case 6: comType += "57600"; break;

            case 7: comType += "115200"; break;

            case 8: comType += "230400"; break;
          }
          // Data and stop bits are shown as the raw numbers, so settings {1,1,3,8,1,0} give
          // "COM1,9600,8,1,N".
          comType += "," + Convert.ToString(settings[3]) + ","; //Data Bits
          comType += Convert.ToString(settings[4]) + ",";       //Stop Bits
          //Parity
          ix = settings[5];
          switch (ix)
          {
            case 0:
              comType += "N"; break;

            case 1:
              comType += "O"; break;

            case 2:
              comType += "E"; break;

            case 3:
              comType += "0"; break;
          }
        }
        //Parse the settings to the StatusBar
        switch (settings[0])
        {
          case 1: //PC COM port
            toolStripStatusCOMSettings.Text = Settings.Default.IDS_C_NET_TYPE;
            toolStripStatusCOMSettings.Text += comType;
            break;

          case 10: //USB
            toolStripStatusCOMSettings.Text = Resources.IDS_USB_TYPE;
            break;

          case 6: //Modem
            toolStripStatusCOMSettings.Text = Settings.Default.IDS_MODEM_TYPE;
            toolStripStatusCOMSettings.Text += usedPort + ",";
            toolStripStatusCOMSettings.Text += s2 + ",";
            toolStripStatusCOMSettings.Text += comType;
            break;

          // For Ethernet, slots 5 and 6 of the settings array are shown as plain numbers, while
          // for serial types slot 5 is the parity index.
          case 5: //Ethernet
            toolStripStatusCOMSettings.Text = Settings.Default.IDS_ETHERNET_TYPE;
            toolStripStatusCOMSettings.Text += usedPort + ",";
            toolStripStatusCOMSettings.Text += s2 + ",";
            toolStripStatusCOMSettings.Text += Convert.ToString(settings[5]) + ",";
            toolStripStatusCOMSettings.Text += Convert.ToString(settings[6]);
            break;

          // An unknown connection type shows an error and returns before the tool tip is updated,
          // so the tool tip keeps its earlier text.
          default:
            MessageBox.Show(Resources.IDS_ERROR_PORT);
            return;
        }
        // The tool tip is rebuilt each time from the advice text plus the status text, so it never
        // grows over repeated calls.
        toolStripStatusCOMSettings.ToolTipText = Resources.IDS_COMSTATUS_ADVICE;
        toolStripStatusCOMSettings.ToolTipText += "\n\r";
        toolStripStatusCOMSettings.ToolTipText += toolStripStatusCOMSettings.Text;
      }
    }

    /// <summary>
    /// Called, when the user switches the PLC or GT tab. 
    /// Make the moew button visable or invisible as well as the complete form.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
    {
      TabControl tabcontrol = (TabControl)sender;
      // The window sizes in the settings are for the standard DPI and are scaled by the screen
      // DPI. Example: at 144 DPI with a standard of 96 the factor is 1.5, so a width of 600
      // becomes 900.
      Graphics graphic = this.CreateGraphics();
      float Factor = graphic.DpiX / Settings.Default.STANDARD_SCREEN_DPI;
      graphic.Dispose();
     
      if (tabcontrol.SelectedTab == tabPagePLC)
      {
        buttonLess.Visible = true;
        if (m_PLC_TransferData.IsDataUploaded || m_PLC_TransferData.IsThisAnOpenedProject)
          DownloadFromGTorPLC.Enabled = true;
        else
          DownloadFromGTorPLC.Enabled = false;
        
        if (m_PLC_TransferData.IsThisAnOpenedProject)
        {
          UploadFromGTorPLC.Enabled = false;
          ReadGTStatus.Enabled = false;
        }
        else
        {
          UploadFromGTorPLC.Enabled = true;
          ReadGTStatus.Enabled = true;
        }
        
        if (m_PLC_TransferData.IsDataDirty)
          ikonSaveProject.Enabled = true;
        else
          ikonSaveProject.Enabled = false;


        // The PLC tab restores the more/less size chosen last; the GT tab always uses the default
        // size and hides the more/less button.
        if (bPLCViewShowsLessInformation)
        {
          this.groupPLCDataregisterObjects.Visible = false;

          this.SetBounds(Location.X, Location.Y, (int)(Settings.Default.FrameSizeXDefault * Factor), (int)(Settings.Default.FrameSizeYDefault * Factor));
          this.buttonLess.Text = Resources.IDS_BUTTON_MORE;
        }
        else
        {
          this.SetBounds(Location.X, Location.Y, (int)(Settings.Default.FrameSizePLCXMore * Factor), (int)(Settings.Default.FrameSizePLCYMore * Factor));
          this.groupPLCDataregisterObjects.Visible = true;
          this.buttonLess.Text = Resources.IDS_BUTTON_LESS;
        }
        // Clock buttons work only on the PLC tab.
        this.ReadRTCButton.Enabled = true;
        this.WriteRTCButton.Enabled = true;
        tabPagePLC.Focus();
      }
      else
      {
        buttonLess.Visible = false;
        this.SetBounds(Location.X, Location.Y, (int)(Settings.Default.FrameSizeXDefault * Factor), (int)(Settings.Default.FrameSizeYDefault * Factor));
        if (m_GT_TransferData.IsDataUploaded || m_GT_TransferData.IsThisAnOpenedProject)
          DownloadFromGTorPLC.Enabled = true;
        else
          DownloadFromGTorPLC.Enabled = false;

        if (m_GT_TransferData.IsThisAnOpenedProject)
        {
          UploadFromGTorPLC.Enabled = false;
          ReadGTStatus.Enabled = false;
        }
        else
        {
          UploadFromGTorPLC.Enabled = true;
          ReadGTStatus.Enabled = true;
        }
        
        if (m_GT_TransferData.IsDataDirty)
          ikonSaveProject.Enabled = true;
        else
          ikonSaveProject.Enabled = false;

        this.ReadRTCButton.Enabled = false;
        this.WriteRTCButton.Enabled = false;
        tabPageGT.Focus();
      }
    }

    /// <summary>
    /// Handle klick on more/less button. Used for PLC view.
    /// Enlarges/Shrinks the size of the view area.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void PLCTab_buttonLess_Click(object sender, EventArgs e)
    {
      // The flag is flipped first, so the layout below shows the new state.
      bPLCViewShowsLessInformation = !bPLCViewShowsLessInformation;
      Graphics graphic = this.CreateGraphics();
      float Factor = graphic.DpiX / Settings.Default.STANDARD_SCREEN_DPI;
      graphic.Dispose();
      
      if (bPLCViewShowsLessInformation)
      {
        this.groupPLCDataregisterObjects.Visible = false;
        this.SetBounds(Location.X, Location.Y, (int)(Settings.Default.FrameSizeXDefault * Factor), (int)(Settings.Default.FrameSizeYDefault * Factor));
        this.buttonLess.Text = Resources.IDS_BUTTON_MORE;
      }
      else
      {
        this.SetBounds(Location.X, Location.Y, (int)(Settings.Default.FrameSizePLCXMore * Factor), (int)(Settings.Default.FrameSizePLCYMore * Factor));
        this.groupPLCDataregisterObjects.Visible = true;
        this.buttonLess.Text = Resources.IDS_BUTTON_LESS;
      }
    }

    /// <summary>
    /// Requests a cancel for every transfer thread that is still alive.
    /// As the threads are created non local, they get cleaned up on the module startup routine. This routine
    /// so set the thread-handle to zero, if created in a previous run.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void buttonCancelTransfer(object sender, EventArgs e)
    {
      // Cancelling only sets a flag on the transfer data; each thread must check
      // RequestCancelTransfer itself, so this does not stop a thread at once.
      if ((m_thdGTReadStatusInformation != null) && 
          m_thdGTReadStatusInformation.IsAlive)
        m_GT_TransferData.RequestCancelTransfer = true;

      if ((m_thdGTDownloadThread != null) && 
          m_thdGTDownloadThread.IsAlive)
        m_GT_TransferData.RequestCancelTransfer = true;

      if ((m_thdGTUploadThread != null) && 
          m_thdGTUploadThread.IsAlive)
        m_GT_TransferData.RequestCancelTransfer = true;

      if ((m_thdPLCReadStatusInformation != null) && 
          m_thdPLCReadStatusInformation.IsAlive)
        m_PLC_TransferData.RequestCancelTransfer = true;

      if ((m_thdPLCDownloadThread != null) && 
          m_thdPLCDownloadThread.IsAlive)
        m_PLC_TransferData.RequestCancelTransfer = true;

      if ((m_thdPLCUploadThread != null) && 
          m_thdPLCUploadThread.IsAlive)
        m_PLC_TransferData.RequestCancelTransfer = true;      
}

    /// <summary>
    /// Another Button to shut down the application. 
    /// We need the second one, because the form has its own
    /// Close button itself in the title bar
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void buttonCloseApplication_Click(object sender, EventArgs e)
    {
      Close();
    }

    /// <summary>
    /// Initializes construction of new graphic target project
    /// </summary>
    private void InitializeGTProject()
    {
      // A new transfer object replaces the old one, and the thread handles are set to null, so
      // threads from an earlier run are no longer tracked or cancelled from here.
      m_GT_TransferData = new GT_UpDownTransfer();
      m_GT_TransferData.RecreateArrays();
      m_thdGTUploadThread = m_thdGTDownloadThread = m_thdGTReadStatusInformation = null;
      this.labelGTPanelType.Text = Resources.IDS_NODEVICEDATALOADED;
      this.labelGTFirmwareVersion.Text = "";
      this.labelGTDriverVersion.Text = "";
      this.labelGTFileName.Text = "";
      this.toolStripStatusPath.Text = Resources.IDS_NEWPROJECT;
      this.chkUploadFirmwareWithProject.Enabled = false;
      this.chkUploadFirmwareWithProject.Checked = false;
      this.DownloadFromGTorPLC.Enabled = false;
      this.ikonSaveProject.Enabled = false;
      this.ProgressBarcontrol.Value = 0;
    }

    /// <summary>
    /// Initializes construction of new PLC project
    /// </summary>
    protected void InitializePLCProject()
    {
      m_PLC_TransferData = new PLC_UpDownTransfer();
      m_PLC_TransferData.RecreateArrays();
      // Thread handles are reset with the data so the busy checks in the click handlers see no
      // running thread for the new project.
      m_thdPLCUploadThread = m_thdPLCDownloadThread = m_thdPLCReadStatusInformation = null;
      this.lableDT_Size.Text = "0";
      this.lableSV_Size.Text = "0";
      this.lableEV_Size.Text = "0";
      this.lableFL_Size.Text = "0";
      this.lableWL_Size.Text = "0";
      this.lableLD_Size.Text = "0";
      this.lableWR_Size.Text = "0";
      this.textWriteFirstAddress_DT.Text = "";
      this.textWriteLastAddress_DT.Text = "";
      this.textWriteFirstAddress_SV.Text = "";
      this.textWriteLastAddress_SV.Text = "";
      this.textWriteFirstAddress_EV.Text = "";
      this.textWriteLastAddress_EV.Text = "";
      this.textWriteFirstAddress_FL.Text = "";
      this.textWriteLastAddress_FL.Text = "";
      this.textWriteFirstAddress_WL.Text = "";
      this.textWriteLastAddress_WL.Text = "";
      this.textWriteFirstAddress_LD.Text = "";
      this.textWriteLastAddress_LD.Text = "";
      this.textWriteFirstAddress_WR.Text = "";
      this.textWriteLastAddress_WR.Text = "";
      this.textWriteFirstAddress_DT.Enabled = false;
      this.textWriteLastAddress_DT.Enabled = false;
      this.textWriteFirstAddress_SV.Enabled = false;
      this.textWriteLastAddress_SV.Enabled = false;
      this.textWriteFirstAddress_EV.Enabled = false;
      this.textWriteLastAddress_EV.Enabled = false;
      this.textWriteFirstAddress_FL.Enabled = false;
      this.textWriteLastAddress_FL.Enabled = false;
      this.textWriteFirstAddress_WL.Enabled = false;
      this.textWriteLastAddress_WL.Enabled = false;
      this.textWriteFirstAddress_LD.Enabled = false;
      this.textWriteLastAddress_LD.Enabled = false;
      this.textWriteFirstAddress_WR.Enabled = false;
      this.textWriteLastAddress_WR.Enabled = false;
      // Flash stays enabled while the register choices stay disabled and unchecked until data is
      // present.
      this.checkFlash.Enabled = true;
      this.checkRegisterDT.Enabled = false;
      this.checkRegisterEV.Enabled = false;
      this.checkRegisterFL.Enabled = false;
      this.checkRegisterLD.Enabled = false;
      this.checkRegisterSV.Enabled = false;
      this.checkRegisterWL.Enabled = false;
      this.checkRegisterWR.Enabled = false;
      this.checkRegisterDT.Checked = false;
      this.checkRegisterEV.Checked = false;
      this.checkRegisterFL.Checked = false;
      this.checkRegisterLD.Checked = false;
      this.checkRegisterSV.Checked = false;
      this.checkRegisterWL.Checked = false;
      this.checkRegisterWR.Checked = false;
      this.checkBoxProgramSystemregisterDownload.Checked = false;
      this.checkBoxProgramSystemregisterDownload.Enabled = false;
      this.checkBoxOverwriteRetainRegister.Checked = false;
      this.checkBoxOverwriteRetainRegister.Enabled = false;
      this.labelPLCType.Text = Resources.IDS_NODEVICEDATALOADED;
      this.labelPLC_Time.Text = "";
      this.labelPLCFirmwareVersion.Text = "";
      this.labelPLCStatus.Text = "";
      this.labelPLCFileName.Text = "";
      this.toolStripStatusPath.Text = Resources.IDS_NEWPROJECT;
      this.DownloadFromGTorPLC.Enabled = false;
      this.ikonSaveProject.Enabled = false;
      this.ProgressBarcontrol.Value = 0;
      // Clears range errors of the previous project; m_nDataregisterRangeError is not reset here.
      this.errorProviderRanges.Clear();
    }
    private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
    {
      using (AboutBox fm = new AboutBox(m_strHelpPath))
        fm.ShowDialog();
    }

    /// <summary>
    /// This Block handles the correct Input and overrules the only number input algorithm
    /// </summary>
    private void textWriteAddress_DT_Validated(object sender, EventArgs e)
    {
      // The Validated handlers of the first and last boxes of each area share one method; the
      // sender decides which box gets the range error mark.
      TestStartEndLimits((TextBox)sender, textWriteFirstAddress_DT, textWriteLastAddress_DT, (int)m_PLC_TransferData.m_Int16PLCLastregisterDT);
    }


    private void textWriteAddress_SV_Validated(object sender, EventArgs e)
    {
      TestStartEndLimits((TextBox)sender, textWriteFirstAddress_SV, textWriteLastAddress_SV, (int)m_PLC_TransferData.m_Int16PLCLastregisterSV);
    }

    private void textWriteAddress_EV_Validated(object sender, EventArgs e)
    {
      TestStartEndLimits((TextBox)sender, textWriteFirstAddress_EV, textWriteLastAddress_EV, (int)m_PLC_TransferData.m_Int16PLCLastregisterEV);
    }

    private void textWriteAddress_FL_Validated(object sender, EventArgs e)
    {
      TestStartEndLimits((TextBox)sender, textWriteFirstAddress_FL, textWriteLastAddress_FL, (int)m_PLC_TransferData.m_Int16PLCLastregisterFL);
    }

    private void textWriteAddress_WL_Validated(object sender, EventArgs e)
    {
      TestStartEndLimits((TextBox)sender, textWriteFirstAddress_WL, textWriteLastAddress_WL, (int)m_PLC_TransferData.m_Int16PLCLastregisterWL);
    }

    private void textWriteAddress_LD_Validated(object sender, EventArgs e)
    {
      TestStartEndLimits((TextBox)sender, textWriteFirstAddress_LD, textWriteLastAddress_LD, (int)m_PLC_TransferData.m_Int16PLCLastregisterLD);
    }

    private void textWriteAddress_WR_Validated(object sender, EventArgs e)
    {
      TestStartEndLimits((TextBox)sender, textWriteFirstAddress_WR, textWriteLastAddress_WR, (int)m_PLC_TransferData.m_Int16PLCLastregisterWR);
    }


    /// <summary>
    /// Checks a first/last address pair of one register area and sets or clears error marks on the
    /// boxes. Empty boxes are reported first and stop the check, so the numeric parse only runs
    /// when both boxes hold text; text that is no number counts as an invalid range. Every failure
    /// adds one to m_nDataregisterRangeError and disables download; only a fully valid pair turns
    /// download back on, so the last edited pair decides the button state.
    /// </summary>
    private void TestStartEndLimits(TextBox tbSender, TextBox tbStartAddress, TextBox tbEndAddress, int nUpperLimit)
    {
      if (tbStartAddress.Text.Length == 0)
      {
        this.errorProviderRanges.SetError(tbStartAddress, Resources.IDS_EMPTY_ADDRESS);
        this.DownloadFromGTorPLC.Enabled = false;
        m_nDataregisterRangeError++;
      }
      else
        this.errorProviderRanges.SetError(tbStartAddress, "");
      if (tbEndAddress.Text.Length == 0)
      {
        this.errorProviderRanges.SetError(tbEndAddress, Resources.IDS_EMPTY_ADDRESS);
        this.DownloadFromGTorPLC.Enabled = false;
        m_nDataregisterRangeError++;
      }
      else
        this.errorProviderRanges.SetError(tbEndAddress, "");
      if ((tbEndAddress.Text.Length == 0) || (tbStartAddress.Text.Length == 0))
        return;
      // The order check runs before the limit check, so an end below the start is reported on the
      // edited box and the upper limit is not tested. Example: start 100, end 50 gives an invalid
      // range even when the limit is 32767.
      // Pasted text bypasses the key filter: a box that holds no number fails like an order error.
      int nStartAddress, nEndAddress;
      if (!int.TryParse(tbStartAddress.Text, out nStartAddress) || !int.TryParse(tbEndAddress.Text, out nEndAddress)
          || nEndAddress < nStartAddress)
      {
        this.errorProviderRanges.SetError(tbSender, Resources.IDS_INVALID_RANGE);
        this.DownloadFromGTorPLC.Enabled = false;
        m_nDataregisterRangeError++;
        return;
      }
      else
      {
        this.errorProviderRanges.SetError(tbSender, "");//no longer needed
        // The upper limit is inclusive: with a limit of 9999, an end of 9999 passes and 10000 is
        // marked above the limit. Only the end address is compared, since start is already known
        // to be no larger.
        if (nEndAddress > nUpperLimit)
        {
          this.errorProviderRanges.SetError(tbEndAddress, Resources.IDS_ABOVELIMIT);
          this.DownloadFromGTorPLC.Enabled = false;
          m_nDataregisterRangeError++;
          return;
        }
        else
          this.errorProviderRanges.SetError(tbEndAddress, "");
      }
      this.DownloadFromGTorPLC.Enabled = true;
    }

    /// <summary>
    /// Lets through only digits and backspace. Backspace returns at once, so it is never blocked by
    /// the length rule below.
    /// </summary>
    private void VerifyNumericInput(object sender, KeyPressEventArgs e)
    {
      if (Char.IsDigit(e.KeyChar))
        e.Handled = false;
      else if (e.KeyChar == 0x08)//This is the backspace char
      {
        e.Handled = false;
        return;
      }
      else
      {
        e.Handled = true;
        return;
      }
      // A digit is refused once the box already holds five characters and nothing is selected, so
      // typing stops at five digits. With a selection, the typed digit replaces it and is allowed.
      if ((((TextBox)sender).Text.Length > 4) && (((TextBox)sender).SelectionLength == 0))
        e.Handled = true;
    }

    private void exitToolStripMenuItem_Click(object sender, EventArgs e)
    {
      Close();
    }

    /// <summary>
    /// Saves the Data to Disk, using the serializer
    /// </summary>
    /// <param name="tabPageUsed"></param>
    /// <returns></returns>
    private DialogResult SaveDataToDisk(TabPage tabPageUsed)
    {
      Object oTosave = null;

      //We have no filename now, but want to invoke the save dialog with OK and Cancel buttons
      this.saveFileDialog.FileName = "";
      if (tabPageUsed == this.tabPageGT)
      {
        this.saveFileDialog.Filter = Settings.Default.GT_FILEDIALOG_EXTENSIONS;
        oTosave = m_GT_TransferData;
      }
      else
      {
        this.saveFileDialog.Filter = Settings.Default.PLC_FILE_SAVEDIALOG_EXTENSIONS;
        oTosave = m_PLC_TransferData;
      }
      // The dialog result is returned whether or not writing succeeded; the dirty flag and file
      // name label change only when the write returns true.
      DialogResult result = this.saveFileDialog.ShowDialog();
      if (result == DialogResult.OK)
      {
        SerializeGTandPLCData ser = new SerializeGTandPLCData();
        if (ser.WriteDataOnDisk(saveFileDialog.FileName, oTosave))
        {
          // The last part after a backslash is the file name shown in the label.
          string[] names = this.saveFileDialog.FileName.Split('\\');
          if (tabPageUsed == tabPageGT)
          {
            this.m_GT_TransferData.IsDataDirty = false;
            this.labelGTFileName.Text = names[names.Length - 1];
          }
          else
          {
            this.m_PLC_TransferData.IsDataDirty = false;
            this.labelPLCFileName.Text = names[names.Length - 1];
          }
          this.ikonSaveProject.Enabled = false;
        }
      }
      return result;
    }

    private void LandguageToolStripMenuItem_Click(object sender, EventArgs e)
    {
      Optionsdialog options = new Optionsdialog(m_strHelpPath);
      if (m_strCurrentLanguage == Settings.Default.REGISTRY_LANG_GER)
        options.radioGerman.Checked = true;
      if (m_strCurrentLanguage == Settings.Default.REGISTRY_LANG_ENG)
        options.radioEnglish.Checked = true;
      if (m_strCurrentLanguage == Settings.Default.REGISTRY_LANG_ESP)
        options.radioSpanish.Checked = true;

      bool bChanged = false;
      // Only a changed language is written to the registry under the current user; the message
      // tells the user the change is not applied now.
      if (options.ShowDialog() == DialogResult.OK)
      {
        if (options.radioEnglish.Checked)
        {
          if (m_strCurrentLanguage != Settings.Default.REGISTRY_LANG_ENG)
          {
            WriteRegistryValue(Registry.CurrentUser, Settings.Default.REGISTRY_SETTINGSPATH, Settings.Default.REGISTRY_LANGUAGEKEY, Settings.Default.REGISTRY_LANG_ENG);
            bChanged = true;
            m_strCurrentLanguage = Settings.Default.REGISTRY_LANG_ENG;
          }
        }
        if (options.radioGerman.Checked)
          if (m_strCurrentLanguage != Settings.Default.REGISTRY_LANG_GER)
          {
            WriteRegistryValue(Registry.CurrentUser, Settings.Default.REGISTRY_SETTINGSPATH, Settings.Default.REGISTRY_LANGUAGEKEY, Settings.Default.REGISTRY_LANG_GER);
            m_strCurrentLanguage = Settings.Default.REGISTRY_LANG_GER;
            bChanged = true;
          }
        if (options.radioSpanish.Checked)
          if (m_strCurrentLanguage != Settings.Default.REGISTRY_LANG_ESP)
          {
            WriteRegistryValue(Registry.CurrentUser, Settings.Default.REGISTRY_SETTINGSPATH, Settings.Default.REGISTRY_LANGUAGEKEY, Settings.Default.REGISTRY_LANG_ESP);
            m_strCurrentLanguage = Settings.Default.REGISTRY_LANG_ESP;
            bChanged = true;
          }

        if (bChanged)
        {
          MessageBox.Show(Resources.IDS_LANGUAGECHANGED, Resources.IDS_OPTIONS);
        }
      }
    }

    private void Form1_Activated(object sender, EventArgs e)
    {
      // Focus always goes to the GT page when the window is activated, whichever tab is showing.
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
  }
}

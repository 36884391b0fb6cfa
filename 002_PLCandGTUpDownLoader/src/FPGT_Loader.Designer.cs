using Microsoft.Win32;
using System;
using System.Windows.Forms;

namespace PLCandGTUpDownLoader
{
    public partial class FPGT_Loader
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FPGT_Loader));
            this.buttonCloseApplication = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.checkPLC_ProgramSystemregisterDownload = new System.Windows.Forms.CheckBox();
            this.checkPLC_Flash = new System.Windows.Forms.CheckBox();
            this.checkPLC_RegisterLD = new System.Windows.Forms.CheckBox();
            this.checkPLC_RegisterWL = new System.Windows.Forms.CheckBox();
            this.checkPLC_RegisterDT = new System.Windows.Forms.CheckBox();
            this.checkPLC_RegisterFL = new System.Windows.Forms.CheckBox();
            this.checkPLC_RegisterSV = new System.Windows.Forms.CheckBox();
            this.checkPLC_RegisterEV = new System.Windows.Forms.CheckBox();
            this.checkGT_AdditionallyDownloadOperationSecuritySettings = new System.Windows.Forms.CheckBox();
            this.checkPLC_RegisterWR = new System.Windows.Forms.CheckBox();
            this.checkPLC_DoNotOverwriteRetainRegister = new System.Windows.Forms.CheckBox();
            this.checkPLC_BoxTransferRAMtoROM = new System.Windows.Forms.CheckBox();
            this.buttonLess = new System.Windows.Forms.Button();
            this.menuMainStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.transferToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.communicationParametersToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.readDeviceStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uploadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readRTCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.writeRTCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.memoryTransferRAMtoROMMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.memoryTransferROM2RAMMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.communicationParametersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spracheToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.indexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.whatsNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMainStrip = new System.Windows.Forms.ToolStrip();
            this.newProject = new System.Windows.Forms.ToolStripButton();
            this.openProject = new System.Windows.Forms.ToolStripButton();
            this.ikonSaveProject = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.CommunicationSettings = new System.Windows.Forms.ToolStripButton();
            this.DeviceStatus = new System.Windows.Forms.ToolStripButton();
            this.UploadFromGTorPLC = new System.Windows.Forms.ToolStripButton();
            this.DownloadFromGTorPLC = new System.Windows.Forms.ToolStripButton();
            this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripSeparator();
            this.ReadRTCButton = new System.Windows.Forms.ToolStripButton();
            this.WriteRTCButton = new System.Windows.Forms.ToolStripButton();
            this.tabPagePLC = new System.Windows.Forms.TabPage();
            this.labelPLC_FileName = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.txtPLC_Password = new System.Windows.Forms.MaskedTextBox();
            this.groupPLC_DataregisterObjects = new System.Windows.Forms.GroupBox();
            this.textPLC_WriteLastAddress_CEV = new System.Windows.Forms.TextBox();
            this.textPLC_WriteFirstAddress_CEV = new System.Windows.Forms.TextBox();
            this.labelPLC_CEV_Size = new System.Windows.Forms.TextBox();
            this.checkPLC_RegisterCEV = new System.Windows.Forms.CheckBox();
            this.textPLC_WriteLastAddress_CSV = new System.Windows.Forms.TextBox();
            this.textPLC_WriteFirstAddress_CSV = new System.Windows.Forms.TextBox();
            this.labelPLC_CSV_Size = new System.Windows.Forms.TextBox();
            this.checkPLC_RegisterCSV = new System.Windows.Forms.CheckBox();
            this.labelPLC_DT_Size = new System.Windows.Forms.TextBox();
            this.textPLC_WriteFirstAddress_DT = new System.Windows.Forms.TextBox();
            this.textPLC_WriteLastAddress_EV = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textPLC_WriteLastAddress_DT = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textPLC_WriteLastAddress_WL = new System.Windows.Forms.TextBox();
            this.labelPLC_SV_Size = new System.Windows.Forms.TextBox();
            this.textPLC_WriteFirstAddress_SV = new System.Windows.Forms.TextBox();
            this.textPLC_WriteLastAddress_WR = new System.Windows.Forms.TextBox();
            this.labelPLC_WR_Size = new System.Windows.Forms.TextBox();
            this.textPLC_WriteLastAddress_LD = new System.Windows.Forms.TextBox();
            this.labelPLC_LD_Size = new System.Windows.Forms.TextBox();
            this.textPLC_WriteFirstAddress_WR = new System.Windows.Forms.TextBox();
            this.textPLC_WriteFirstAddress_LD = new System.Windows.Forms.TextBox();
            this.textPLC_WriteLastAddress_SV = new System.Windows.Forms.TextBox();
            this.labelPLC_EV_Size = new System.Windows.Forms.TextBox();
            this.labelPLC_WL_Size = new System.Windows.Forms.TextBox();
            this.textPLC_WriteFirstAddress_EV = new System.Windows.Forms.TextBox();
            this.textPLC_WriteFirstAddress_WL = new System.Windows.Forms.TextBox();
            this.labelPLC_FL_Size = new System.Windows.Forms.TextBox();
            this.textPLC_WriteLastAddress_FL = new System.Windows.Forms.TextBox();
            this.textPLC_WriteFirstAddress_FL = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.labelPLC_Time = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.labelPLC_Status = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.labelPLC_FirmwareVersion = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.labelPLC_Type = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tabPageGT = new System.Windows.Forms.TabPage();
            this.labelGT_FileName = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.txtGT_Password = new System.Windows.Forms.MaskedTextBox();
            this.labelGT_Ethernet3_PLCDriver = new System.Windows.Forms.Label();
            this.labelGT_Ethernet2_PLCDriver = new System.Windows.Forms.Label();
            this.labelGT_Ethernet1_PLCDriver = new System.Windows.Forms.Label();
            this.labelGT_COM_PLCDriver = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.labelGT_FirmwareVersion = new System.Windows.Forms.Label();
            this.labelGT_Ethernet3 = new System.Windows.Forms.Label();
            this.labelGT_Ethernet2 = new System.Windows.Forms.Label();
            this.labelGT_Ethernet1 = new System.Windows.Forms.Label();
            this.labelGT_COM = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.labelGT_PanelType = new System.Windows.Forms.Label();
            this.tabControlPLCandGT = new System.Windows.Forms.TabControl();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.ProgressBarcontrol = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusPath = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusCOMSettings = new System.Windows.Forms.ToolStripStatusLabel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.errorProviderRanges = new System.Windows.Forms.ErrorProvider(this.components);
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.timerShowCommunicationSettings = new System.Windows.Forms.Timer(this.components);
            this.menuMainStrip.SuspendLayout();
            this.toolMainStrip.SuspendLayout();
            this.tabPagePLC.SuspendLayout();
            this.groupPLC_DataregisterObjects.SuspendLayout();
            this.tabPageGT.SuspendLayout();
            this.tabControlPLCandGT.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderRanges)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCloseApplication
            // 
            resources.ApplyResources(this.buttonCloseApplication, "buttonCloseApplication");
            this.errorProviderRanges.SetIconAlignment(this.buttonCloseApplication, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonCloseApplication.IconAlignment"))));
            this.buttonCloseApplication.Name = "buttonCloseApplication";
            this.helpProvider1.SetShowHelp(this.buttonCloseApplication, ((bool)(resources.GetObject("buttonCloseApplication.ShowHelp"))));
            this.buttonCloseApplication.UseVisualStyleBackColor = true;
            this.buttonCloseApplication.Click += new System.EventHandler(this.buttonCloseApplication_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog1";
            // 
            // checkPLC_ProgramSystemregisterDownload
            // 
            resources.ApplyResources(this.checkPLC_ProgramSystemregisterDownload, "checkPLC_ProgramSystemregisterDownload");
            this.errorProviderRanges.SetIconAlignment(this.checkPLC_ProgramSystemregisterDownload, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkPLC_ProgramSystemregisterDownload.IconAlignment"))));
            this.checkPLC_ProgramSystemregisterDownload.Name = "checkPLC_ProgramSystemregisterDownload";
            this.helpProvider1.SetShowHelp(this.checkPLC_ProgramSystemregisterDownload, ((bool)(resources.GetObject("checkPLC_ProgramSystemregisterDownload.ShowHelp"))));
            this.toolTip1.SetToolTip(this.checkPLC_ProgramSystemregisterDownload, resources.GetString("checkPLC_ProgramSystemregisterDownload.ToolTip"));
            this.checkPLC_ProgramSystemregisterDownload.UseVisualStyleBackColor = true;
            // 
            // checkPLC_Flash
            // 
            resources.ApplyResources(this.checkPLC_Flash, "checkPLC_Flash");
            this.errorProviderRanges.SetIconAlignment(this.checkPLC_Flash, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkPLC_Flash.IconAlignment"))));
            this.checkPLC_Flash.Name = "checkPLC_Flash";
            this.helpProvider1.SetShowHelp(this.checkPLC_Flash, ((bool)(resources.GetObject("checkPLC_Flash.ShowHelp"))));
            this.toolTip1.SetToolTip(this.checkPLC_Flash, resources.GetString("checkPLC_Flash.ToolTip"));
            this.checkPLC_Flash.UseVisualStyleBackColor = true;
            // 
            // checkPLC_RegisterLD
            // 
            resources.ApplyResources(this.checkPLC_RegisterLD, "checkPLC_RegisterLD");
            this.errorProviderRanges.SetIconAlignment(this.checkPLC_RegisterLD, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkPLC_RegisterLD.IconAlignment"))));
            this.checkPLC_RegisterLD.Name = "checkPLC_RegisterLD";
            this.helpProvider1.SetShowHelp(this.checkPLC_RegisterLD, ((bool)(resources.GetObject("checkPLC_RegisterLD.ShowHelp"))));
            this.toolTip1.SetToolTip(this.checkPLC_RegisterLD, resources.GetString("checkPLC_RegisterLD.ToolTip"));
            this.checkPLC_RegisterLD.UseVisualStyleBackColor = true;
            // 
            // checkPLC_RegisterWL
            // 
            resources.ApplyResources(this.checkPLC_RegisterWL, "checkPLC_RegisterWL");
            this.errorProviderRanges.SetIconAlignment(this.checkPLC_RegisterWL, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkPLC_RegisterWL.IconAlignment"))));
            this.checkPLC_RegisterWL.Name = "checkPLC_RegisterWL";
            this.helpProvider1.SetShowHelp(this.checkPLC_RegisterWL, ((bool)(resources.GetObject("checkPLC_RegisterWL.ShowHelp"))));
            this.toolTip1.SetToolTip(this.checkPLC_RegisterWL, resources.GetString("checkPLC_RegisterWL.ToolTip"));
            this.checkPLC_RegisterWL.UseVisualStyleBackColor = true;
            // 
            // checkPLC_RegisterDT
            // 
            resources.ApplyResources(this.checkPLC_RegisterDT, "checkPLC_RegisterDT");
            this.errorProviderRanges.SetIconAlignment(this.checkPLC_RegisterDT, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkPLC_RegisterDT.IconAlignment"))));
            this.checkPLC_RegisterDT.Name = "checkPLC_RegisterDT";
            this.helpProvider1.SetShowHelp(this.checkPLC_RegisterDT, ((bool)(resources.GetObject("checkPLC_RegisterDT.ShowHelp"))));
            this.toolTip1.SetToolTip(this.checkPLC_RegisterDT, resources.GetString("checkPLC_RegisterDT.ToolTip"));
            this.checkPLC_RegisterDT.UseVisualStyleBackColor = true;
            // 
            // checkPLC_RegisterFL
            // 
            resources.ApplyResources(this.checkPLC_RegisterFL, "checkPLC_RegisterFL");
            this.errorProviderRanges.SetIconAlignment(this.checkPLC_RegisterFL, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkPLC_RegisterFL.IconAlignment"))));
            this.checkPLC_RegisterFL.Name = "checkPLC_RegisterFL";
            this.helpProvider1.SetShowHelp(this.checkPLC_RegisterFL, ((bool)(resources.GetObject("checkPLC_RegisterFL.ShowHelp"))));
            this.toolTip1.SetToolTip(this.checkPLC_RegisterFL, resources.GetString("checkPLC_RegisterFL.ToolTip"));
            this.checkPLC_RegisterFL.UseVisualStyleBackColor = true;
            // 
            // checkPLC_RegisterSV
            // 
            resources.ApplyResources(this.checkPLC_RegisterSV, "checkPLC_RegisterSV");
            this.errorProviderRanges.SetIconAlignment(this.checkPLC_RegisterSV, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkPLC_RegisterSV.IconAlignment"))));
            this.checkPLC_RegisterSV.Name = "checkPLC_RegisterSV";
            this.helpProvider1.SetShowHelp(this.checkPLC_RegisterSV, ((bool)(resources.GetObject("checkPLC_RegisterSV.ShowHelp"))));
            this.toolTip1.SetToolTip(this.checkPLC_RegisterSV, resources.GetString("checkPLC_RegisterSV.ToolTip"));
            this.checkPLC_RegisterSV.UseVisualStyleBackColor = true;
            // 
            // checkPLC_RegisterEV
            // 
            resources.ApplyResources(this.checkPLC_RegisterEV, "checkPLC_RegisterEV");
            this.errorProviderRanges.SetIconAlignment(this.checkPLC_RegisterEV, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkPLC_RegisterEV.IconAlignment"))));
            this.checkPLC_RegisterEV.Name = "checkPLC_RegisterEV";
            this.helpProvider1.SetShowHelp(this.checkPLC_RegisterEV, ((bool)(resources.GetObject("checkPLC_RegisterEV.ShowHelp"))));
            this.toolTip1.SetToolTip(this.checkPLC_RegisterEV, resources.GetString("checkPLC_RegisterEV.ToolTip"));
            this.checkPLC_RegisterEV.UseVisualStyleBackColor = true;
            // 
            // checkGT_AdditionallyDownloadOperationSecuritySettings
            // 
            resources.ApplyResources(this.checkGT_AdditionallyDownloadOperationSecuritySettings, "checkGT_AdditionallyDownloadOperationSecuritySettings");
            this.errorProviderRanges.SetIconAlignment(this.checkGT_AdditionallyDownloadOperationSecuritySettings, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkGT_AdditionallyDownloadOperationSecuritySettings.IconAlignment"))));
            this.checkGT_AdditionallyDownloadOperationSecuritySettings.Name = "checkGT_AdditionallyDownloadOperationSecuritySettings";
            this.helpProvider1.SetShowHelp(this.checkGT_AdditionallyDownloadOperationSecuritySettings, ((bool)(resources.GetObject("checkGT_AdditionallyDownloadOperationSecuritySettings.ShowHelp"))));
            this.toolTip1.SetToolTip(this.checkGT_AdditionallyDownloadOperationSecuritySettings, resources.GetString("checkGT_AdditionallyDownloadOperationSecuritySettings.ToolTip"));
            this.checkGT_AdditionallyDownloadOperationSecuritySettings.UseVisualStyleBackColor = true;
            // 
            // checkPLC_RegisterWR
            // 
            resources.ApplyResources(this.checkPLC_RegisterWR, "checkPLC_RegisterWR");
            this.errorProviderRanges.SetIconAlignment(this.checkPLC_RegisterWR, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkPLC_RegisterWR.IconAlignment"))));
            this.checkPLC_RegisterWR.Name = "checkPLC_RegisterWR";
            this.helpProvider1.SetShowHelp(this.checkPLC_RegisterWR, ((bool)(resources.GetObject("checkPLC_RegisterWR.ShowHelp"))));
            this.toolTip1.SetToolTip(this.checkPLC_RegisterWR, resources.GetString("checkPLC_RegisterWR.ToolTip"));
            this.checkPLC_RegisterWR.UseVisualStyleBackColor = true;
            // 
            // checkPLC_DoNotOverwriteRetainRegister
            // 
            resources.ApplyResources(this.checkPLC_DoNotOverwriteRetainRegister, "checkPLC_DoNotOverwriteRetainRegister");
            this.errorProviderRanges.SetIconAlignment(this.checkPLC_DoNotOverwriteRetainRegister, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkPLC_DoNotOverwriteRetainRegister.IconAlignment"))));
            this.checkPLC_DoNotOverwriteRetainRegister.Name = "checkPLC_DoNotOverwriteRetainRegister";
            this.helpProvider1.SetShowHelp(this.checkPLC_DoNotOverwriteRetainRegister, ((bool)(resources.GetObject("checkPLC_DoNotOverwriteRetainRegister.ShowHelp"))));
            this.toolTip1.SetToolTip(this.checkPLC_DoNotOverwriteRetainRegister, resources.GetString("checkPLC_DoNotOverwriteRetainRegister.ToolTip"));
            this.checkPLC_DoNotOverwriteRetainRegister.UseVisualStyleBackColor = true;
            // 
            // checkPLC_BoxTransferRAMtoROM
            // 
            resources.ApplyResources(this.checkPLC_BoxTransferRAMtoROM, "checkPLC_BoxTransferRAMtoROM");
            this.errorProviderRanges.SetIconAlignment(this.checkPLC_BoxTransferRAMtoROM, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkPLC_BoxTransferRAMtoROM.IconAlignment"))));
            this.checkPLC_BoxTransferRAMtoROM.Name = "checkPLC_BoxTransferRAMtoROM";
            this.helpProvider1.SetShowHelp(this.checkPLC_BoxTransferRAMtoROM, ((bool)(resources.GetObject("checkPLC_BoxTransferRAMtoROM.ShowHelp"))));
            this.toolTip1.SetToolTip(this.checkPLC_BoxTransferRAMtoROM, resources.GetString("checkPLC_BoxTransferRAMtoROM.ToolTip"));
            this.checkPLC_BoxTransferRAMtoROM.UseVisualStyleBackColor = true;
            // 
            // buttonLess
            // 
            resources.ApplyResources(this.buttonLess, "buttonLess");
            this.errorProviderRanges.SetIconAlignment(this.buttonLess, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonLess.IconAlignment"))));
            this.buttonLess.Name = "buttonLess";
            this.helpProvider1.SetShowHelp(this.buttonLess, ((bool)(resources.GetObject("buttonLess.ShowHelp"))));
            this.buttonLess.UseVisualStyleBackColor = true;
            this.buttonLess.Click += new System.EventHandler(this.PLCTab_buttonLess_Click);
            // 
            // menuMainStrip
            // 
            this.errorProviderRanges.SetIconAlignment(this.menuMainStrip, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("menuMainStrip.IconAlignment"))));
            this.menuMainStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.transferToolStripMenuItem,
            this.communicationParametersToolStripMenuItem,
            this.helpToolStripMenuItem});
            resources.ApplyResources(this.menuMainStrip, "menuMainStrip");
            this.menuMainStrip.Name = "menuMainStrip";
            this.helpProvider1.SetShowHelp(this.menuMainStrip, ((bool)(resources.GetObject("menuMainStrip.ShowHelp"))));
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            this.fileToolStripMenuItem.DropDownOpening += new System.EventHandler(this.FileDropDownOpening);
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            resources.ApplyResources(this.newToolStripMenuItem, "newToolStripMenuItem");
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newProject_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            resources.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
            this.openToolStripMenuItem.Click += new System.EventHandler(this.FileOpen_Clicked);
            // 
            // saveToolStripMenuItem
            // 
            resources.ApplyResources(this.saveToolStripMenuItem, "saveToolStripMenuItem");
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.FileSave_Clicked);
            // 
            // saveAsToolStripMenuItem
            // 
            resources.ApplyResources(this.saveAsToolStripMenuItem, "saveAsToolStripMenuItem");
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.FileSave_Clicked);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // transferToolStripMenuItem
            // 
            this.transferToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.communicationParametersToolStripMenuItem1,
            this.readDeviceStatusToolStripMenuItem,
            this.uploadToolStripMenuItem,
            this.downloadToolStripMenuItem,
            this.readRTCToolStripMenuItem,
            this.writeRTCToolStripMenuItem,
            this.memoryTransferRAMtoROMMenuItem,
            this.memoryTransferROM2RAMMenuItem});
            this.transferToolStripMenuItem.Name = "transferToolStripMenuItem";
            resources.ApplyResources(this.transferToolStripMenuItem, "transferToolStripMenuItem");
            this.transferToolStripMenuItem.DropDownOpening += new System.EventHandler(this.TransferDropDownOpening);
            // 
            // communicationParametersToolStripMenuItem1
            // 
            resources.ApplyResources(this.communicationParametersToolStripMenuItem1, "communicationParametersToolStripMenuItem1");
            this.communicationParametersToolStripMenuItem1.Name = "communicationParametersToolStripMenuItem1";
            this.communicationParametersToolStripMenuItem1.Click += new System.EventHandler(this.CommunicationParameterSetting);
            // 
            // readDeviceStatusToolStripMenuItem
            // 
            resources.ApplyResources(this.readDeviceStatusToolStripMenuItem, "readDeviceStatusToolStripMenuItem");
            this.readDeviceStatusToolStripMenuItem.Name = "readDeviceStatusToolStripMenuItem";
            this.readDeviceStatusToolStripMenuItem.Click += new System.EventHandler(this.ReadDeviceStatus);
            // 
            // uploadToolStripMenuItem
            // 
            resources.ApplyResources(this.uploadToolStripMenuItem, "uploadToolStripMenuItem");
            this.uploadToolStripMenuItem.Name = "uploadToolStripMenuItem";
            this.uploadToolStripMenuItem.Click += new System.EventHandler(this.Upload_Clicked);
            // 
            // downloadToolStripMenuItem
            // 
            resources.ApplyResources(this.downloadToolStripMenuItem, "downloadToolStripMenuItem");
            this.downloadToolStripMenuItem.Name = "downloadToolStripMenuItem";
            this.downloadToolStripMenuItem.Click += new System.EventHandler(this.Download_Clicked);
            // 
            // readRTCToolStripMenuItem
            // 
            resources.ApplyResources(this.readRTCToolStripMenuItem, "readRTCToolStripMenuItem");
            this.readRTCToolStripMenuItem.Name = "readRTCToolStripMenuItem";
            this.readRTCToolStripMenuItem.Click += new System.EventHandler(this.ReadPLCTimeClick);
            // 
            // writeRTCToolStripMenuItem
            // 
            resources.ApplyResources(this.writeRTCToolStripMenuItem, "writeRTCToolStripMenuItem");
            this.writeRTCToolStripMenuItem.Name = "writeRTCToolStripMenuItem";
            this.writeRTCToolStripMenuItem.Click += new System.EventHandler(this.WritePLCTimeClick);
            // 
            // memoryTransferRAMtoROMMenuItem
            // 
            this.memoryTransferRAMtoROMMenuItem.Name = "memoryTransferRAMtoROMMenuItem";
            resources.ApplyResources(this.memoryTransferRAMtoROMMenuItem, "memoryTransferRAMtoROMMenuItem");
            this.memoryTransferRAMtoROMMenuItem.Click += new System.EventHandler(this.memoryTransferRAMtoROMToolStripMenuItem_Click);
            // 
            // memoryTransferROM2RAMMenuItem
            // 
            this.memoryTransferROM2RAMMenuItem.Name = "memoryTransferROM2RAMMenuItem";
            resources.ApplyResources(this.memoryTransferROM2RAMMenuItem, "memoryTransferROM2RAMMenuItem");
            this.memoryTransferROM2RAMMenuItem.Click += new System.EventHandler(this.memoryTransferROMtoRAMToolStripMenuItem_Click);
            // 
            // communicationParametersToolStripMenuItem
            // 
            this.communicationParametersToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.spracheToolStripMenuItem});
            this.communicationParametersToolStripMenuItem.Name = "communicationParametersToolStripMenuItem";
            resources.ApplyResources(this.communicationParametersToolStripMenuItem, "communicationParametersToolStripMenuItem");
            // 
            // spracheToolStripMenuItem
            // 
            this.spracheToolStripMenuItem.Name = "spracheToolStripMenuItem";
            resources.ApplyResources(this.spracheToolStripMenuItem, "spracheToolStripMenuItem");
            this.spracheToolStripMenuItem.Click += new System.EventHandler(this.LandguageToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contentToolStripMenuItem,
            this.searchToolStripMenuItem,
            this.indexToolStripMenuItem,
            this.whatsNewToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            // 
            // contentToolStripMenuItem
            // 
            this.contentToolStripMenuItem.Name = "contentToolStripMenuItem";
            resources.ApplyResources(this.contentToolStripMenuItem, "contentToolStripMenuItem");
            this.contentToolStripMenuItem.Click += new System.EventHandler(this.HelpContentToolStripMenuItem_Click);
            // 
            // searchToolStripMenuItem
            // 
            this.searchToolStripMenuItem.Name = "searchToolStripMenuItem";
            resources.ApplyResources(this.searchToolStripMenuItem, "searchToolStripMenuItem");
            this.searchToolStripMenuItem.Click += new System.EventHandler(this.HelpSearchToolStripMenuItem_Click);
            // 
            // indexToolStripMenuItem
            // 
            this.indexToolStripMenuItem.Name = "indexToolStripMenuItem";
            resources.ApplyResources(this.indexToolStripMenuItem, "indexToolStripMenuItem");
            this.indexToolStripMenuItem.Click += new System.EventHandler(this.HelpIndexToolStripMenuItem_Click);
            // 
            // whatsNewToolStripMenuItem
            // 
            this.whatsNewToolStripMenuItem.Name = "whatsNewToolStripMenuItem";
            resources.ApplyResources(this.whatsNewToolStripMenuItem, "whatsNewToolStripMenuItem");
            this.whatsNewToolStripMenuItem.Click += new System.EventHandler(this.HelpWhatsNewToolStripMenuItem);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolMainStrip
            // 
            this.toolMainStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.errorProviderRanges.SetIconAlignment(this.toolMainStrip, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("toolMainStrip.IconAlignment"))));
            this.toolMainStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newProject,
            this.openProject,
            this.ikonSaveProject,
            this.toolStripSeparator,
            this.CommunicationSettings,
            this.DeviceStatus,
            this.UploadFromGTorPLC,
            this.DownloadFromGTorPLC,
            this.toolStripSplitButton1,
            this.ReadRTCButton,
            this.WriteRTCButton});
            resources.ApplyResources(this.toolMainStrip, "toolMainStrip");
            this.toolMainStrip.Name = "toolMainStrip";
            this.helpProvider1.SetShowHelp(this.toolMainStrip, ((bool)(resources.GetObject("toolMainStrip.ShowHelp"))));
            // 
            // newProject
            // 
            this.newProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.newProject, "newProject");
            this.newProject.Name = "newProject";
            this.newProject.Click += new System.EventHandler(this.newProject_Click);
            // 
            // openProject
            // 
            this.openProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.openProject, "openProject");
            this.openProject.Name = "openProject";
            this.openProject.Click += new System.EventHandler(this.FileOpen_Clicked);
            // 
            // ikonSaveProject
            // 
            this.ikonSaveProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.ikonSaveProject, "ikonSaveProject");
            this.ikonSaveProject.Name = "ikonSaveProject";
            this.ikonSaveProject.Click += new System.EventHandler(this.FileSave_Clicked);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            resources.ApplyResources(this.toolStripSeparator, "toolStripSeparator");
            // 
            // CommunicationSettings
            // 
            this.CommunicationSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.CommunicationSettings, "CommunicationSettings");
            this.CommunicationSettings.Name = "CommunicationSettings";
            this.CommunicationSettings.Click += new System.EventHandler(this.CommunicationParameterSetting);
            // 
            // DeviceStatus
            // 
            this.DeviceStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.DeviceStatus, "DeviceStatus");
            this.DeviceStatus.Name = "DeviceStatus";
            this.DeviceStatus.Click += new System.EventHandler(this.ReadDeviceStatus);
            // 
            // UploadFromGTorPLC
            // 
            this.UploadFromGTorPLC.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.UploadFromGTorPLC, "UploadFromGTorPLC");
            this.UploadFromGTorPLC.Name = "UploadFromGTorPLC";
            this.UploadFromGTorPLC.Click += new System.EventHandler(this.Upload_Clicked);
            // 
            // DownloadFromGTorPLC
            // 
            this.DownloadFromGTorPLC.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.DownloadFromGTorPLC, "DownloadFromGTorPLC");
            this.DownloadFromGTorPLC.Name = "DownloadFromGTorPLC";
            this.DownloadFromGTorPLC.Click += new System.EventHandler(this.Download_Clicked);
            // 
            // toolStripSplitButton1
            // 
            this.toolStripSplitButton1.Name = "toolStripSplitButton1";
            resources.ApplyResources(this.toolStripSplitButton1, "toolStripSplitButton1");
            // 
            // ReadRTCButton
            // 
            this.ReadRTCButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.ReadRTCButton, "ReadRTCButton");
            this.ReadRTCButton.Name = "ReadRTCButton";
            this.ReadRTCButton.Click += new System.EventHandler(this.ReadPLCTimeClick);
            // 
            // WriteRTCButton
            // 
            this.WriteRTCButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.WriteRTCButton, "WriteRTCButton");
            this.WriteRTCButton.Name = "WriteRTCButton";
            this.WriteRTCButton.Click += new System.EventHandler(this.WritePLCTimeClick);
            // 
            // tabPagePLC
            // 
            this.tabPagePLC.Controls.Add(this.labelPLC_FileName);
            this.tabPagePLC.Controls.Add(this.label16);
            this.tabPagePLC.Controls.Add(this.txtPLC_Password);
            this.tabPagePLC.Controls.Add(this.groupPLC_DataregisterObjects);
            this.tabPagePLC.Controls.Add(this.label3);
            this.tabPagePLC.Controls.Add(this.labelPLC_Time);
            this.tabPagePLC.Controls.Add(this.label10);
            this.tabPagePLC.Controls.Add(this.labelPLC_Status);
            this.tabPagePLC.Controls.Add(this.label7);
            this.tabPagePLC.Controls.Add(this.labelPLC_FirmwareVersion);
            this.tabPagePLC.Controls.Add(this.label6);
            this.tabPagePLC.Controls.Add(this.labelPLC_Type);
            this.tabPagePLC.Controls.Add(this.label5);
            resources.ApplyResources(this.tabPagePLC, "tabPagePLC");
            this.tabPagePLC.Name = "tabPagePLC";
            this.helpProvider1.SetShowHelp(this.tabPagePLC, ((bool)(resources.GetObject("tabPagePLC.ShowHelp"))));
            this.tabPagePLC.UseVisualStyleBackColor = true;
            // 
            // labelPLC_FileName
            // 
            resources.ApplyResources(this.labelPLC_FileName, "labelPLC_FileName");
            this.errorProviderRanges.SetIconAlignment(this.labelPLC_FileName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelPLC_FileName.IconAlignment"))));
            this.labelPLC_FileName.Name = "labelPLC_FileName";
            this.helpProvider1.SetShowHelp(this.labelPLC_FileName, ((bool)(resources.GetObject("labelPLC_FileName.ShowHelp"))));
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.errorProviderRanges.SetIconAlignment(this.label16, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label16.IconAlignment"))));
            this.label16.Name = "label16";
            this.helpProvider1.SetShowHelp(this.label16, ((bool)(resources.GetObject("label16.ShowHelp"))));
            // 
            // txtPLC_Password
            // 
            this.errorProviderRanges.SetIconAlignment(this.txtPLC_Password, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtPLC_Password.IconAlignment"))));
            resources.ApplyResources(this.txtPLC_Password, "txtPLC_Password");
            this.txtPLC_Password.Name = "txtPLC_Password";
            this.txtPLC_Password.PasswordChar = '*';
            this.helpProvider1.SetShowHelp(this.txtPLC_Password, ((bool)(resources.GetObject("txtPLC_Password.ShowHelp"))));
            // 
            // groupPLC_DataregisterObjects
            // 
            this.groupPLC_DataregisterObjects.Controls.Add(this.textPLC_WriteLastAddress_CEV);
            this.groupPLC_DataregisterObjects.Controls.Add(this.textPLC_WriteFirstAddress_CEV);
            this.groupPLC_DataregisterObjects.Controls.Add(this.labelPLC_CEV_Size);
            this.groupPLC_DataregisterObjects.Controls.Add(this.checkPLC_RegisterCEV);
            this.groupPLC_DataregisterObjects.Controls.Add(this.textPLC_WriteLastAddress_CSV);
            this.groupPLC_DataregisterObjects.Controls.Add(this.textPLC_WriteFirstAddress_CSV);
            this.groupPLC_DataregisterObjects.Controls.Add(this.labelPLC_CSV_Size);
            this.groupPLC_DataregisterObjects.Controls.Add(this.checkPLC_RegisterCSV);
            this.groupPLC_DataregisterObjects.Controls.Add(this.checkPLC_DoNotOverwriteRetainRegister);
            this.groupPLC_DataregisterObjects.Controls.Add(this.checkPLC_BoxTransferRAMtoROM);
            this.groupPLC_DataregisterObjects.Controls.Add(this.checkPLC_ProgramSystemregisterDownload);
            this.groupPLC_DataregisterObjects.Controls.Add(this.labelPLC_DT_Size);
            this.groupPLC_DataregisterObjects.Controls.Add(this.textPLC_WriteFirstAddress_DT);
            this.groupPLC_DataregisterObjects.Controls.Add(this.checkPLC_Flash);
            this.groupPLC_DataregisterObjects.Controls.Add(this.checkPLC_RegisterWR);
            this.groupPLC_DataregisterObjects.Controls.Add(this.checkPLC_RegisterLD);
            this.groupPLC_DataregisterObjects.Controls.Add(this.textPLC_WriteLastAddress_EV);
            this.groupPLC_DataregisterObjects.Controls.Add(this.label2);
            this.groupPLC_DataregisterObjects.Controls.Add(this.textPLC_WriteLastAddress_DT);
            this.groupPLC_DataregisterObjects.Controls.Add(this.checkPLC_RegisterWL);
            this.groupPLC_DataregisterObjects.Controls.Add(this.label9);
            this.groupPLC_DataregisterObjects.Controls.Add(this.label1);
            this.groupPLC_DataregisterObjects.Controls.Add(this.checkPLC_RegisterDT);
            this.groupPLC_DataregisterObjects.Controls.Add(this.textPLC_WriteLastAddress_WL);
            this.groupPLC_DataregisterObjects.Controls.Add(this.labelPLC_SV_Size);
            this.groupPLC_DataregisterObjects.Controls.Add(this.textPLC_WriteFirstAddress_SV);
            this.groupPLC_DataregisterObjects.Controls.Add(this.textPLC_WriteLastAddress_WR);
            this.groupPLC_DataregisterObjects.Controls.Add(this.labelPLC_WR_Size);
            this.groupPLC_DataregisterObjects.Controls.Add(this.textPLC_WriteLastAddress_LD);
            this.groupPLC_DataregisterObjects.Controls.Add(this.labelPLC_LD_Size);
            this.groupPLC_DataregisterObjects.Controls.Add(this.textPLC_WriteFirstAddress_WR);
            this.groupPLC_DataregisterObjects.Controls.Add(this.checkPLC_RegisterFL);
            this.groupPLC_DataregisterObjects.Controls.Add(this.textPLC_WriteFirstAddress_LD);
            this.groupPLC_DataregisterObjects.Controls.Add(this.textPLC_WriteLastAddress_SV);
            this.groupPLC_DataregisterObjects.Controls.Add(this.labelPLC_EV_Size);
            this.groupPLC_DataregisterObjects.Controls.Add(this.checkPLC_RegisterSV);
            this.groupPLC_DataregisterObjects.Controls.Add(this.labelPLC_WL_Size);
            this.groupPLC_DataregisterObjects.Controls.Add(this.textPLC_WriteFirstAddress_EV);
            this.groupPLC_DataregisterObjects.Controls.Add(this.textPLC_WriteFirstAddress_WL);
            this.groupPLC_DataregisterObjects.Controls.Add(this.checkPLC_RegisterEV);
            this.groupPLC_DataregisterObjects.Controls.Add(this.labelPLC_FL_Size);
            this.groupPLC_DataregisterObjects.Controls.Add(this.textPLC_WriteLastAddress_FL);
            this.groupPLC_DataregisterObjects.Controls.Add(this.textPLC_WriteFirstAddress_FL);
            resources.ApplyResources(this.groupPLC_DataregisterObjects, "groupPLC_DataregisterObjects");
            this.errorProviderRanges.SetIconAlignment(this.groupPLC_DataregisterObjects, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupPLC_DataregisterObjects.IconAlignment"))));
            this.groupPLC_DataregisterObjects.Name = "groupPLC_DataregisterObjects";
            this.helpProvider1.SetShowHelp(this.groupPLC_DataregisterObjects, ((bool)(resources.GetObject("groupPLC_DataregisterObjects.ShowHelp"))));
            this.groupPLC_DataregisterObjects.TabStop = false;
            // 
            // textPLC_WriteLastAddress_CEV
            // 
            resources.ApplyResources(this.textPLC_WriteLastAddress_CEV, "textPLC_WriteLastAddress_CEV");
            this.errorProviderRanges.SetIconAlignment(this.textPLC_WriteLastAddress_CEV, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textPLC_WriteLastAddress_CEV.IconAlignment"))));
            this.textPLC_WriteLastAddress_CEV.Name = "textPLC_WriteLastAddress_CEV";
            this.helpProvider1.SetShowHelp(this.textPLC_WriteLastAddress_CEV, ((bool)(resources.GetObject("textPLC_WriteLastAddress_CEV.ShowHelp"))));
            this.textPLC_WriteLastAddress_CEV.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VerifyNumericInput);
            this.textPLC_WriteLastAddress_CEV.Validated += new System.EventHandler(this.textPLC_WriteAddress_CEV_Validated);
            // 
            // textPLC_WriteFirstAddress_CEV
            // 
            resources.ApplyResources(this.textPLC_WriteFirstAddress_CEV, "textPLC_WriteFirstAddress_CEV");
            this.errorProviderRanges.SetIconAlignment(this.textPLC_WriteFirstAddress_CEV, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textPLC_WriteFirstAddress_CEV.IconAlignment"))));
            this.textPLC_WriteFirstAddress_CEV.Name = "textPLC_WriteFirstAddress_CEV";
            this.helpProvider1.SetShowHelp(this.textPLC_WriteFirstAddress_CEV, ((bool)(resources.GetObject("textPLC_WriteFirstAddress_CEV.ShowHelp"))));
            this.textPLC_WriteFirstAddress_CEV.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VerifyNumericInput);
            this.textPLC_WriteFirstAddress_CEV.Validated += new System.EventHandler(this.textPLC_WriteAddress_CEV_Validated);
            // 
            // labelPLC_CEV_Size
            // 
            resources.ApplyResources(this.labelPLC_CEV_Size, "labelPLC_CEV_Size");
            this.labelPLC_CEV_Size.Name = "labelPLC_CEV_Size";
            this.helpProvider1.SetShowHelp(this.labelPLC_CEV_Size, ((bool)(resources.GetObject("labelPLC_CEV_Size.ShowHelp"))));
            // 
            // checkPLC_RegisterCEV
            // 
            resources.ApplyResources(this.checkPLC_RegisterCEV, "checkPLC_RegisterCEV");
            this.checkPLC_RegisterCEV.Name = "checkPLC_RegisterCEV";
            this.helpProvider1.SetShowHelp(this.checkPLC_RegisterCEV, ((bool)(resources.GetObject("checkPLC_RegisterCEV.ShowHelp"))));
            this.toolTip1.SetToolTip(this.checkPLC_RegisterCEV, resources.GetString("checkPLC_RegisterCEV.ToolTip"));
            this.checkPLC_RegisterCEV.UseVisualStyleBackColor = true;
            // 
            // textPLC_WriteLastAddress_CSV
            // 
            resources.ApplyResources(this.textPLC_WriteLastAddress_CSV, "textPLC_WriteLastAddress_CSV");
            this.errorProviderRanges.SetIconAlignment(this.textPLC_WriteLastAddress_CSV, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textPLC_WriteLastAddress_CSV.IconAlignment"))));
            this.textPLC_WriteLastAddress_CSV.Name = "textPLC_WriteLastAddress_CSV";
            this.helpProvider1.SetShowHelp(this.textPLC_WriteLastAddress_CSV, ((bool)(resources.GetObject("textPLC_WriteLastAddress_CSV.ShowHelp"))));
            this.textPLC_WriteLastAddress_CSV.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VerifyNumericInput);
            this.textPLC_WriteLastAddress_CSV.Validated += new System.EventHandler(this.textPLC_WriteAddress_CSV_Validated);
            // 
            // textPLC_WriteFirstAddress_CSV
            // 
            resources.ApplyResources(this.textPLC_WriteFirstAddress_CSV, "textPLC_WriteFirstAddress_CSV");
            this.errorProviderRanges.SetIconAlignment(this.textPLC_WriteFirstAddress_CSV, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textPLC_WriteFirstAddress_CSV.IconAlignment"))));
            this.textPLC_WriteFirstAddress_CSV.Name = "textPLC_WriteFirstAddress_CSV";
            this.helpProvider1.SetShowHelp(this.textPLC_WriteFirstAddress_CSV, ((bool)(resources.GetObject("textPLC_WriteFirstAddress_CSV.ShowHelp"))));
            this.textPLC_WriteFirstAddress_CSV.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VerifyNumericInput);
            this.textPLC_WriteFirstAddress_CSV.Validated += new System.EventHandler(this.textPLC_WriteAddress_CSV_Validated);
            // 
            // labelPLC_CSV_Size
            // 
            resources.ApplyResources(this.labelPLC_CSV_Size, "labelPLC_CSV_Size");
            this.labelPLC_CSV_Size.Name = "labelPLC_CSV_Size";
            // 
            // checkPLC_RegisterCSV
            // 
            resources.ApplyResources(this.checkPLC_RegisterCSV, "checkPLC_RegisterCSV");
            this.checkPLC_RegisterCSV.Name = "checkPLC_RegisterCSV";
            this.toolTip1.SetToolTip(this.checkPLC_RegisterCSV, resources.GetString("checkPLC_RegisterCSV.ToolTip"));
            this.checkPLC_RegisterCSV.UseVisualStyleBackColor = true;
            // 
            // labelPLC_DT_Size
            // 
            resources.ApplyResources(this.labelPLC_DT_Size, "labelPLC_DT_Size");
            this.errorProviderRanges.SetIconAlignment(this.labelPLC_DT_Size, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelPLC_DT_Size.IconAlignment"))));
            this.labelPLC_DT_Size.Name = "labelPLC_DT_Size";
            this.helpProvider1.SetShowHelp(this.labelPLC_DT_Size, ((bool)(resources.GetObject("labelPLC_DT_Size.ShowHelp"))));
            // 
            // textPLC_WriteFirstAddress_DT
            // 
            resources.ApplyResources(this.textPLC_WriteFirstAddress_DT, "textPLC_WriteFirstAddress_DT");
            this.errorProviderRanges.SetIconAlignment(this.textPLC_WriteFirstAddress_DT, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textPLC_WriteFirstAddress_DT.IconAlignment"))));
            this.textPLC_WriteFirstAddress_DT.Name = "textPLC_WriteFirstAddress_DT";
            this.helpProvider1.SetShowHelp(this.textPLC_WriteFirstAddress_DT, ((bool)(resources.GetObject("textPLC_WriteFirstAddress_DT.ShowHelp"))));
            this.textPLC_WriteFirstAddress_DT.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VerifyNumericInput);
            this.textPLC_WriteFirstAddress_DT.Validated += new System.EventHandler(this.textPLC_WriteAddress_DT_Validated);
            // 
            // textPLC_WriteLastAddress_EV
            // 
            resources.ApplyResources(this.textPLC_WriteLastAddress_EV, "textPLC_WriteLastAddress_EV");
            this.errorProviderRanges.SetIconAlignment(this.textPLC_WriteLastAddress_EV, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textPLC_WriteLastAddress_EV.IconAlignment"))));
            this.textPLC_WriteLastAddress_EV.Name = "textPLC_WriteLastAddress_EV";
            this.helpProvider1.SetShowHelp(this.textPLC_WriteLastAddress_EV, ((bool)(resources.GetObject("textPLC_WriteLastAddress_EV.ShowHelp"))));
            this.textPLC_WriteLastAddress_EV.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VerifyNumericInput);
            this.textPLC_WriteLastAddress_EV.Validated += new System.EventHandler(this.textPLC_WriteAddress_EV_Validated);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.errorProviderRanges.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
            this.label2.Name = "label2";
            this.helpProvider1.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            // 
            // textPLC_WriteLastAddress_DT
            // 
            resources.ApplyResources(this.textPLC_WriteLastAddress_DT, "textPLC_WriteLastAddress_DT");
            this.errorProviderRanges.SetIconAlignment(this.textPLC_WriteLastAddress_DT, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textPLC_WriteLastAddress_DT.IconAlignment"))));
            this.textPLC_WriteLastAddress_DT.Name = "textPLC_WriteLastAddress_DT";
            this.helpProvider1.SetShowHelp(this.textPLC_WriteLastAddress_DT, ((bool)(resources.GetObject("textPLC_WriteLastAddress_DT.ShowHelp"))));
            this.textPLC_WriteLastAddress_DT.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VerifyNumericInput);
            this.textPLC_WriteLastAddress_DT.Validated += new System.EventHandler(this.textPLC_WriteAddress_DT_Validated);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.errorProviderRanges.SetIconAlignment(this.label9, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label9.IconAlignment"))));
            this.label9.Name = "label9";
            this.helpProvider1.SetShowHelp(this.label9, ((bool)(resources.GetObject("label9.ShowHelp"))));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.errorProviderRanges.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.label1.Name = "label1";
            this.helpProvider1.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // textPLC_WriteLastAddress_WL
            // 
            resources.ApplyResources(this.textPLC_WriteLastAddress_WL, "textPLC_WriteLastAddress_WL");
            this.errorProviderRanges.SetIconAlignment(this.textPLC_WriteLastAddress_WL, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textPLC_WriteLastAddress_WL.IconAlignment"))));
            this.textPLC_WriteLastAddress_WL.Name = "textPLC_WriteLastAddress_WL";
            this.helpProvider1.SetShowHelp(this.textPLC_WriteLastAddress_WL, ((bool)(resources.GetObject("textPLC_WriteLastAddress_WL.ShowHelp"))));
            this.textPLC_WriteLastAddress_WL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VerifyNumericInput);
            this.textPLC_WriteLastAddress_WL.Validated += new System.EventHandler(this.textPLC_WriteAddress_WL_Validated);
            // 
            // labelPLC_SV_Size
            // 
            resources.ApplyResources(this.labelPLC_SV_Size, "labelPLC_SV_Size");
            this.errorProviderRanges.SetIconAlignment(this.labelPLC_SV_Size, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelPLC_SV_Size.IconAlignment"))));
            this.labelPLC_SV_Size.Name = "labelPLC_SV_Size";
            this.helpProvider1.SetShowHelp(this.labelPLC_SV_Size, ((bool)(resources.GetObject("labelPLC_SV_Size.ShowHelp"))));
            // 
            // textPLC_WriteFirstAddress_SV
            // 
            resources.ApplyResources(this.textPLC_WriteFirstAddress_SV, "textPLC_WriteFirstAddress_SV");
            this.errorProviderRanges.SetIconAlignment(this.textPLC_WriteFirstAddress_SV, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textPLC_WriteFirstAddress_SV.IconAlignment"))));
            this.textPLC_WriteFirstAddress_SV.Name = "textPLC_WriteFirstAddress_SV";
            this.helpProvider1.SetShowHelp(this.textPLC_WriteFirstAddress_SV, ((bool)(resources.GetObject("textPLC_WriteFirstAddress_SV.ShowHelp"))));
            this.textPLC_WriteFirstAddress_SV.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VerifyNumericInput);
            this.textPLC_WriteFirstAddress_SV.Validated += new System.EventHandler(this.textPLC_WriteAddress_SV_Validated);
            // 
            // textPLC_WriteLastAddress_WR
            // 
            resources.ApplyResources(this.textPLC_WriteLastAddress_WR, "textPLC_WriteLastAddress_WR");
            this.errorProviderRanges.SetIconAlignment(this.textPLC_WriteLastAddress_WR, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textPLC_WriteLastAddress_WR.IconAlignment"))));
            this.textPLC_WriteLastAddress_WR.Name = "textPLC_WriteLastAddress_WR";
            this.helpProvider1.SetShowHelp(this.textPLC_WriteLastAddress_WR, ((bool)(resources.GetObject("textPLC_WriteLastAddress_WR.ShowHelp"))));
            this.textPLC_WriteLastAddress_WR.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VerifyNumericInput);
            this.textPLC_WriteLastAddress_WR.Validated += new System.EventHandler(this.textPLC_WriteAddress_WR_Validated);
            // 
            // labelPLC_WR_Size
            // 
            resources.ApplyResources(this.labelPLC_WR_Size, "labelPLC_WR_Size");
            this.errorProviderRanges.SetIconAlignment(this.labelPLC_WR_Size, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelPLC_WR_Size.IconAlignment"))));
            this.labelPLC_WR_Size.Name = "labelPLC_WR_Size";
            this.helpProvider1.SetShowHelp(this.labelPLC_WR_Size, ((bool)(resources.GetObject("labelPLC_WR_Size.ShowHelp"))));
            // 
            // textPLC_WriteLastAddress_LD
            // 
            resources.ApplyResources(this.textPLC_WriteLastAddress_LD, "textPLC_WriteLastAddress_LD");
            this.errorProviderRanges.SetIconAlignment(this.textPLC_WriteLastAddress_LD, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textPLC_WriteLastAddress_LD.IconAlignment"))));
            this.textPLC_WriteLastAddress_LD.Name = "textPLC_WriteLastAddress_LD";
            this.helpProvider1.SetShowHelp(this.textPLC_WriteLastAddress_LD, ((bool)(resources.GetObject("textPLC_WriteLastAddress_LD.ShowHelp"))));
            this.textPLC_WriteLastAddress_LD.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VerifyNumericInput);
            this.textPLC_WriteLastAddress_LD.Validated += new System.EventHandler(this.textPLC_WriteAddress_LD_Validated);
            // 
            // labelPLC_LD_Size
            // 
            resources.ApplyResources(this.labelPLC_LD_Size, "labelPLC_LD_Size");
            this.errorProviderRanges.SetIconAlignment(this.labelPLC_LD_Size, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelPLC_LD_Size.IconAlignment"))));
            this.labelPLC_LD_Size.Name = "labelPLC_LD_Size";
            this.helpProvider1.SetShowHelp(this.labelPLC_LD_Size, ((bool)(resources.GetObject("labelPLC_LD_Size.ShowHelp"))));
            // 
            // textPLC_WriteFirstAddress_WR
            // 
            resources.ApplyResources(this.textPLC_WriteFirstAddress_WR, "textPLC_WriteFirstAddress_WR");
            this.errorProviderRanges.SetIconAlignment(this.textPLC_WriteFirstAddress_WR, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textPLC_WriteFirstAddress_WR.IconAlignment"))));
            this.textPLC_WriteFirstAddress_WR.Name = "textPLC_WriteFirstAddress_WR";
            this.helpProvider1.SetShowHelp(this.textPLC_WriteFirstAddress_WR, ((bool)(resources.GetObject("textPLC_WriteFirstAddress_WR.ShowHelp"))));
            this.textPLC_WriteFirstAddress_WR.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VerifyNumericInput);
            this.textPLC_WriteFirstAddress_WR.Validated += new System.EventHandler(this.textPLC_WriteAddress_WR_Validated);
            // 
            // textPLC_WriteFirstAddress_LD
            // 
            resources.ApplyResources(this.textPLC_WriteFirstAddress_LD, "textPLC_WriteFirstAddress_LD");
            this.errorProviderRanges.SetIconAlignment(this.textPLC_WriteFirstAddress_LD, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textPLC_WriteFirstAddress_LD.IconAlignment"))));
            this.textPLC_WriteFirstAddress_LD.Name = "textPLC_WriteFirstAddress_LD";
            this.helpProvider1.SetShowHelp(this.textPLC_WriteFirstAddress_LD, ((bool)(resources.GetObject("textPLC_WriteFirstAddress_LD.ShowHelp"))));
            this.textPLC_WriteFirstAddress_LD.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VerifyNumericInput);
            this.textPLC_WriteFirstAddress_LD.Validated += new System.EventHandler(this.textPLC_WriteAddress_LD_Validated);
            // 
            // textPLC_WriteLastAddress_SV
            // 
            resources.ApplyResources(this.textPLC_WriteLastAddress_SV, "textPLC_WriteLastAddress_SV");
            this.errorProviderRanges.SetIconAlignment(this.textPLC_WriteLastAddress_SV, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textPLC_WriteLastAddress_SV.IconAlignment"))));
            this.textPLC_WriteLastAddress_SV.Name = "textPLC_WriteLastAddress_SV";
            this.helpProvider1.SetShowHelp(this.textPLC_WriteLastAddress_SV, ((bool)(resources.GetObject("textPLC_WriteLastAddress_SV.ShowHelp"))));
            this.textPLC_WriteLastAddress_SV.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VerifyNumericInput);
            this.textPLC_WriteLastAddress_SV.Validated += new System.EventHandler(this.textPLC_WriteAddress_SV_Validated);
            // 
            // labelPLC_EV_Size
            // 
            resources.ApplyResources(this.labelPLC_EV_Size, "labelPLC_EV_Size");
            this.errorProviderRanges.SetIconAlignment(this.labelPLC_EV_Size, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelPLC_EV_Size.IconAlignment"))));
            this.labelPLC_EV_Size.Name = "labelPLC_EV_Size";
            this.helpProvider1.SetShowHelp(this.labelPLC_EV_Size, ((bool)(resources.GetObject("labelPLC_EV_Size.ShowHelp"))));
            // 
            // labelPLC_WL_Size
            // 
            resources.ApplyResources(this.labelPLC_WL_Size, "labelPLC_WL_Size");
            this.errorProviderRanges.SetIconAlignment(this.labelPLC_WL_Size, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelPLC_WL_Size.IconAlignment"))));
            this.labelPLC_WL_Size.Name = "labelPLC_WL_Size";
            this.helpProvider1.SetShowHelp(this.labelPLC_WL_Size, ((bool)(resources.GetObject("labelPLC_WL_Size.ShowHelp"))));
            // 
            // textPLC_WriteFirstAddress_EV
            // 
            resources.ApplyResources(this.textPLC_WriteFirstAddress_EV, "textPLC_WriteFirstAddress_EV");
            this.errorProviderRanges.SetIconAlignment(this.textPLC_WriteFirstAddress_EV, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textPLC_WriteFirstAddress_EV.IconAlignment"))));
            this.textPLC_WriteFirstAddress_EV.Name = "textPLC_WriteFirstAddress_EV";
            this.helpProvider1.SetShowHelp(this.textPLC_WriteFirstAddress_EV, ((bool)(resources.GetObject("textPLC_WriteFirstAddress_EV.ShowHelp"))));
            this.textPLC_WriteFirstAddress_EV.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VerifyNumericInput);
            this.textPLC_WriteFirstAddress_EV.Validated += new System.EventHandler(this.textPLC_WriteAddress_EV_Validated);
            // 
            // textPLC_WriteFirstAddress_WL
            // 
            resources.ApplyResources(this.textPLC_WriteFirstAddress_WL, "textPLC_WriteFirstAddress_WL");
            this.errorProviderRanges.SetIconAlignment(this.textPLC_WriteFirstAddress_WL, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textPLC_WriteFirstAddress_WL.IconAlignment"))));
            this.textPLC_WriteFirstAddress_WL.Name = "textPLC_WriteFirstAddress_WL";
            this.helpProvider1.SetShowHelp(this.textPLC_WriteFirstAddress_WL, ((bool)(resources.GetObject("textPLC_WriteFirstAddress_WL.ShowHelp"))));
            this.textPLC_WriteFirstAddress_WL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VerifyNumericInput);
            this.textPLC_WriteFirstAddress_WL.Validated += new System.EventHandler(this.textPLC_WriteAddress_WL_Validated);
            // 
            // labelPLC_FL_Size
            // 
            resources.ApplyResources(this.labelPLC_FL_Size, "labelPLC_FL_Size");
            this.errorProviderRanges.SetIconAlignment(this.labelPLC_FL_Size, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelPLC_FL_Size.IconAlignment"))));
            this.labelPLC_FL_Size.Name = "labelPLC_FL_Size";
            this.helpProvider1.SetShowHelp(this.labelPLC_FL_Size, ((bool)(resources.GetObject("labelPLC_FL_Size.ShowHelp"))));
            // 
            // textPLC_WriteLastAddress_FL
            // 
            resources.ApplyResources(this.textPLC_WriteLastAddress_FL, "textPLC_WriteLastAddress_FL");
            this.errorProviderRanges.SetIconAlignment(this.textPLC_WriteLastAddress_FL, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textPLC_WriteLastAddress_FL.IconAlignment"))));
            this.textPLC_WriteLastAddress_FL.Name = "textPLC_WriteLastAddress_FL";
            this.helpProvider1.SetShowHelp(this.textPLC_WriteLastAddress_FL, ((bool)(resources.GetObject("textPLC_WriteLastAddress_FL.ShowHelp"))));
            this.textPLC_WriteLastAddress_FL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VerifyNumericInput);
            this.textPLC_WriteLastAddress_FL.Validated += new System.EventHandler(this.textPLC_WriteAddress_FL_Validated);
            // 
            // textPLC_WriteFirstAddress_FL
            // 
            resources.ApplyResources(this.textPLC_WriteFirstAddress_FL, "textPLC_WriteFirstAddress_FL");
            this.errorProviderRanges.SetIconAlignment(this.textPLC_WriteFirstAddress_FL, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textPLC_WriteFirstAddress_FL.IconAlignment"))));
            this.textPLC_WriteFirstAddress_FL.Name = "textPLC_WriteFirstAddress_FL";
            this.helpProvider1.SetShowHelp(this.textPLC_WriteFirstAddress_FL, ((bool)(resources.GetObject("textPLC_WriteFirstAddress_FL.ShowHelp"))));
            this.textPLC_WriteFirstAddress_FL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VerifyNumericInput);
            this.textPLC_WriteFirstAddress_FL.Validated += new System.EventHandler(this.textPLC_WriteAddress_FL_Validated);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.errorProviderRanges.SetIconAlignment(this.label3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label3.IconAlignment"))));
            this.label3.Name = "label3";
            this.helpProvider1.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            // 
            // labelPLC_Time
            // 
            resources.ApplyResources(this.labelPLC_Time, "labelPLC_Time");
            this.errorProviderRanges.SetIconAlignment(this.labelPLC_Time, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelPLC_Time.IconAlignment"))));
            this.labelPLC_Time.Name = "labelPLC_Time";
            this.helpProvider1.SetShowHelp(this.labelPLC_Time, ((bool)(resources.GetObject("labelPLC_Time.ShowHelp"))));
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.errorProviderRanges.SetIconAlignment(this.label10, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label10.IconAlignment"))));
            this.label10.Name = "label10";
            this.helpProvider1.SetShowHelp(this.label10, ((bool)(resources.GetObject("label10.ShowHelp"))));
            // 
            // labelPLC_Status
            // 
            resources.ApplyResources(this.labelPLC_Status, "labelPLC_Status");
            this.errorProviderRanges.SetIconAlignment(this.labelPLC_Status, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelPLC_Status.IconAlignment"))));
            this.labelPLC_Status.Name = "labelPLC_Status";
            this.helpProvider1.SetShowHelp(this.labelPLC_Status, ((bool)(resources.GetObject("labelPLC_Status.ShowHelp"))));
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.errorProviderRanges.SetIconAlignment(this.label7, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label7.IconAlignment"))));
            this.label7.Name = "label7";
            this.helpProvider1.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
            // 
            // labelPLC_FirmwareVersion
            // 
            resources.ApplyResources(this.labelPLC_FirmwareVersion, "labelPLC_FirmwareVersion");
            this.errorProviderRanges.SetIconAlignment(this.labelPLC_FirmwareVersion, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelPLC_FirmwareVersion.IconAlignment"))));
            this.labelPLC_FirmwareVersion.Name = "labelPLC_FirmwareVersion";
            this.helpProvider1.SetShowHelp(this.labelPLC_FirmwareVersion, ((bool)(resources.GetObject("labelPLC_FirmwareVersion.ShowHelp"))));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.errorProviderRanges.SetIconAlignment(this.label6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label6.IconAlignment"))));
            this.label6.Name = "label6";
            this.helpProvider1.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            // 
            // labelPLC_Type
            // 
            resources.ApplyResources(this.labelPLC_Type, "labelPLC_Type");
            this.errorProviderRanges.SetIconAlignment(this.labelPLC_Type, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelPLC_Type.IconAlignment"))));
            this.labelPLC_Type.Name = "labelPLC_Type";
            this.helpProvider1.SetShowHelp(this.labelPLC_Type, ((bool)(resources.GetObject("labelPLC_Type.ShowHelp"))));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.errorProviderRanges.SetIconAlignment(this.label5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label5.IconAlignment"))));
            this.label5.Name = "label5";
            this.helpProvider1.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            // 
            // tabPageGT
            // 
            this.tabPageGT.Controls.Add(this.labelGT_FileName);
            this.tabPageGT.Controls.Add(this.checkGT_AdditionallyDownloadOperationSecuritySettings);
            this.tabPageGT.Controls.Add(this.label14);
            this.tabPageGT.Controls.Add(this.txtGT_Password);
            this.tabPageGT.Controls.Add(this.labelGT_Ethernet3_PLCDriver);
            this.tabPageGT.Controls.Add(this.labelGT_Ethernet2_PLCDriver);
            this.tabPageGT.Controls.Add(this.labelGT_Ethernet1_PLCDriver);
            this.tabPageGT.Controls.Add(this.labelGT_COM_PLCDriver);
            this.tabPageGT.Controls.Add(this.label4);
            this.tabPageGT.Controls.Add(this.labelGT_FirmwareVersion);
            this.tabPageGT.Controls.Add(this.labelGT_Ethernet3);
            this.tabPageGT.Controls.Add(this.labelGT_Ethernet2);
            this.tabPageGT.Controls.Add(this.labelGT_Ethernet1);
            this.tabPageGT.Controls.Add(this.labelGT_COM);
            this.tabPageGT.Controls.Add(this.label20);
            this.tabPageGT.Controls.Add(this.label18);
            this.tabPageGT.Controls.Add(this.labelGT_PanelType);
            resources.ApplyResources(this.tabPageGT, "tabPageGT");
            this.tabPageGT.Name = "tabPageGT";
            this.helpProvider1.SetShowHelp(this.tabPageGT, ((bool)(resources.GetObject("tabPageGT.ShowHelp"))));
            this.tabPageGT.UseVisualStyleBackColor = true;
            // 
            // labelGT_FileName
            // 
            resources.ApplyResources(this.labelGT_FileName, "labelGT_FileName");
            this.errorProviderRanges.SetIconAlignment(this.labelGT_FileName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelGT_FileName.IconAlignment"))));
            this.labelGT_FileName.Name = "labelGT_FileName";
            this.helpProvider1.SetShowHelp(this.labelGT_FileName, ((bool)(resources.GetObject("labelGT_FileName.ShowHelp"))));
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.errorProviderRanges.SetIconAlignment(this.label14, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label14.IconAlignment"))));
            this.label14.Name = "label14";
            this.helpProvider1.SetShowHelp(this.label14, ((bool)(resources.GetObject("label14.ShowHelp"))));
            // 
            // txtGT_Password
            // 
            this.errorProviderRanges.SetIconAlignment(this.txtGT_Password, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtGT_Password.IconAlignment"))));
            resources.ApplyResources(this.txtGT_Password, "txtGT_Password");
            this.txtGT_Password.Name = "txtGT_Password";
            this.txtGT_Password.PasswordChar = '*';
            this.helpProvider1.SetShowHelp(this.txtGT_Password, ((bool)(resources.GetObject("txtGT_Password.ShowHelp"))));
            // 
            // labelGT_Ethernet3_PLCDriver
            // 
            resources.ApplyResources(this.labelGT_Ethernet3_PLCDriver, "labelGT_Ethernet3_PLCDriver");
            this.errorProviderRanges.SetIconAlignment(this.labelGT_Ethernet3_PLCDriver, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelGT_Ethernet3_PLCDriver.IconAlignment"))));
            this.labelGT_Ethernet3_PLCDriver.Name = "labelGT_Ethernet3_PLCDriver";
            this.helpProvider1.SetShowHelp(this.labelGT_Ethernet3_PLCDriver, ((bool)(resources.GetObject("labelGT_Ethernet3_PLCDriver.ShowHelp"))));
            // 
            // labelGT_Ethernet2_PLCDriver
            // 
            resources.ApplyResources(this.labelGT_Ethernet2_PLCDriver, "labelGT_Ethernet2_PLCDriver");
            this.errorProviderRanges.SetIconAlignment(this.labelGT_Ethernet2_PLCDriver, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelGT_Ethernet2_PLCDriver.IconAlignment"))));
            this.labelGT_Ethernet2_PLCDriver.Name = "labelGT_Ethernet2_PLCDriver";
            this.helpProvider1.SetShowHelp(this.labelGT_Ethernet2_PLCDriver, ((bool)(resources.GetObject("labelGT_Ethernet2_PLCDriver.ShowHelp"))));
            // 
            // labelGT_Ethernet1_PLCDriver
            // 
            resources.ApplyResources(this.labelGT_Ethernet1_PLCDriver, "labelGT_Ethernet1_PLCDriver");
            this.errorProviderRanges.SetIconAlignment(this.labelGT_Ethernet1_PLCDriver, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelGT_Ethernet1_PLCDriver.IconAlignment"))));
            this.labelGT_Ethernet1_PLCDriver.Name = "labelGT_Ethernet1_PLCDriver";
            this.helpProvider1.SetShowHelp(this.labelGT_Ethernet1_PLCDriver, ((bool)(resources.GetObject("labelGT_Ethernet1_PLCDriver.ShowHelp"))));
            // 
            // labelGT_COM_PLCDriver
            // 
            resources.ApplyResources(this.labelGT_COM_PLCDriver, "labelGT_COM_PLCDriver");
            this.errorProviderRanges.SetIconAlignment(this.labelGT_COM_PLCDriver, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelGT_COM_PLCDriver.IconAlignment"))));
            this.labelGT_COM_PLCDriver.Name = "labelGT_COM_PLCDriver";
            this.helpProvider1.SetShowHelp(this.labelGT_COM_PLCDriver, ((bool)(resources.GetObject("labelGT_COM_PLCDriver.ShowHelp"))));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.errorProviderRanges.SetIconAlignment(this.label4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label4.IconAlignment"))));
            this.label4.Name = "label4";
            this.helpProvider1.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            // 
            // labelGT_FirmwareVersion
            // 
            resources.ApplyResources(this.labelGT_FirmwareVersion, "labelGT_FirmwareVersion");
            this.errorProviderRanges.SetIconAlignment(this.labelGT_FirmwareVersion, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelGT_FirmwareVersion.IconAlignment"))));
            this.labelGT_FirmwareVersion.Name = "labelGT_FirmwareVersion";
            this.helpProvider1.SetShowHelp(this.labelGT_FirmwareVersion, ((bool)(resources.GetObject("labelGT_FirmwareVersion.ShowHelp"))));
            // 
            // labelGT_Ethernet3
            // 
            resources.ApplyResources(this.labelGT_Ethernet3, "labelGT_Ethernet3");
            this.errorProviderRanges.SetIconAlignment(this.labelGT_Ethernet3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelGT_Ethernet3.IconAlignment"))));
            this.labelGT_Ethernet3.Name = "labelGT_Ethernet3";
            this.helpProvider1.SetShowHelp(this.labelGT_Ethernet3, ((bool)(resources.GetObject("labelGT_Ethernet3.ShowHelp"))));
            // 
            // labelGT_Ethernet2
            // 
            resources.ApplyResources(this.labelGT_Ethernet2, "labelGT_Ethernet2");
            this.errorProviderRanges.SetIconAlignment(this.labelGT_Ethernet2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelGT_Ethernet2.IconAlignment"))));
            this.labelGT_Ethernet2.Name = "labelGT_Ethernet2";
            this.helpProvider1.SetShowHelp(this.labelGT_Ethernet2, ((bool)(resources.GetObject("labelGT_Ethernet2.ShowHelp"))));
            // 
            // labelGT_Ethernet1
            // 
            resources.ApplyResources(this.labelGT_Ethernet1, "labelGT_Ethernet1");
            this.errorProviderRanges.SetIconAlignment(this.labelGT_Ethernet1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelGT_Ethernet1.IconAlignment"))));
            this.labelGT_Ethernet1.Name = "labelGT_Ethernet1";
            this.helpProvider1.SetShowHelp(this.labelGT_Ethernet1, ((bool)(resources.GetObject("labelGT_Ethernet1.ShowHelp"))));
            // 
            // labelGT_COM
            // 
            resources.ApplyResources(this.labelGT_COM, "labelGT_COM");
            this.errorProviderRanges.SetIconAlignment(this.labelGT_COM, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelGT_COM.IconAlignment"))));
            this.labelGT_COM.Name = "labelGT_COM";
            this.helpProvider1.SetShowHelp(this.labelGT_COM, ((bool)(resources.GetObject("labelGT_COM.ShowHelp"))));
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.errorProviderRanges.SetIconAlignment(this.label20, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label20.IconAlignment"))));
            this.label20.Name = "label20";
            this.helpProvider1.SetShowHelp(this.label20, ((bool)(resources.GetObject("label20.ShowHelp"))));
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.errorProviderRanges.SetIconAlignment(this.label18, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label18.IconAlignment"))));
            this.label18.Name = "label18";
            this.helpProvider1.SetShowHelp(this.label18, ((bool)(resources.GetObject("label18.ShowHelp"))));
            // 
            // labelGT_PanelType
            // 
            resources.ApplyResources(this.labelGT_PanelType, "labelGT_PanelType");
            this.errorProviderRanges.SetIconAlignment(this.labelGT_PanelType, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelGT_PanelType.IconAlignment"))));
            this.labelGT_PanelType.Name = "labelGT_PanelType";
            this.helpProvider1.SetShowHelp(this.labelGT_PanelType, ((bool)(resources.GetObject("labelGT_PanelType.ShowHelp"))));
            // 
            // tabControlPLCandGT
            // 
            resources.ApplyResources(this.tabControlPLCandGT, "tabControlPLCandGT");
            this.tabControlPLCandGT.Controls.Add(this.tabPageGT);
            this.tabControlPLCandGT.Controls.Add(this.tabPagePLC);
            this.errorProviderRanges.SetIconAlignment(this.tabControlPLCandGT, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabControlPLCandGT.IconAlignment"))));
            this.tabControlPLCandGT.Name = "tabControlPLCandGT";
            this.tabControlPLCandGT.SelectedIndex = 0;
            this.helpProvider1.SetShowHelp(this.tabControlPLCandGT, ((bool)(resources.GetObject("tabControlPLCandGT.ShowHelp"))));
            this.tabControlPLCandGT.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // statusStrip1
            // 
            this.errorProviderRanges.SetIconAlignment(this.statusStrip1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("statusStrip1.IconAlignment"))));
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ProgressBarcontrol,
            this.toolStripStatusPath,
            this.toolStripStatusCOMSettings});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            this.helpProvider1.SetShowHelp(this.statusStrip1, ((bool)(resources.GetObject("statusStrip1.ShowHelp"))));
            this.statusStrip1.ShowItemToolTips = true;
            this.statusStrip1.SizingGrip = false;
            // 
            // ProgressBarcontrol
            // 
            this.ProgressBarcontrol.Maximum = 52000;
            this.ProgressBarcontrol.Name = "ProgressBarcontrol";
            resources.ApplyResources(this.ProgressBarcontrol, "ProgressBarcontrol");
            this.ProgressBarcontrol.Step = 1;
            // 
            // toolStripStatusPath
            // 
            this.toolStripStatusPath.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)));
            this.toolStripStatusPath.Name = "toolStripStatusPath";
            resources.ApplyResources(this.toolStripStatusPath, "toolStripStatusPath");
            // 
            // toolStripStatusCOMSettings
            // 
            this.toolStripStatusCOMSettings.AutoToolTip = true;
            this.toolStripStatusCOMSettings.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.toolStripStatusCOMSettings.DoubleClickEnabled = true;
            this.toolStripStatusCOMSettings.Name = "toolStripStatusCOMSettings";
            resources.ApplyResources(this.toolStripStatusCOMSettings, "toolStripStatusCOMSettings");
            this.toolStripStatusCOMSettings.DoubleClick += new System.EventHandler(this.CommunicationParameterSetting);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.errorProviderRanges.SetIconAlignment(this.buttonCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonCancel.IconAlignment"))));
            this.buttonCancel.Name = "buttonCancel";
            this.helpProvider1.SetShowHelp(this.buttonCancel, ((bool)(resources.GetObject("buttonCancel.ShowHelp"))));
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancelUpload);
            // 
            // errorProviderRanges
            // 
            this.errorProviderRanges.ContainerControl = this;
            // 
            // timerShowCommunicationSettings
            // 
            this.timerShowCommunicationSettings.Tick += new System.EventHandler(this.timerShowCommunicationSettings_Tick);
            // 
            // FPGT_Loader
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.toolMainStrip);
            this.Controls.Add(this.buttonLess);
            this.Controls.Add(this.buttonCloseApplication);
            this.Controls.Add(this.tabControlPLCandGT);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuMainStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.MainMenuStrip = this.menuMainStrip;
            this.Name = "FPGT_Loader";
            this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Activated += new System.EventHandler(this.Form1_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.menuMainStrip.ResumeLayout(false);
            this.menuMainStrip.PerformLayout();
            this.toolMainStrip.ResumeLayout(false);
            this.toolMainStrip.PerformLayout();
            this.tabPagePLC.ResumeLayout(false);
            this.tabPagePLC.PerformLayout();
            this.groupPLC_DataregisterObjects.ResumeLayout(false);
            this.groupPLC_DataregisterObjects.PerformLayout();
            this.tabPageGT.ResumeLayout(false);
            this.tabPageGT.PerformLayout();
            this.tabControlPLCandGT.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderRanges)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public void ShowCursor(bool bShowWaitCursor)
        {
            MethodInvoker del = delegate ()
            {
                if (bShowWaitCursor)
                {
                    this.Cursor = Cursors.WaitCursor;
                }
                else
                {
                    this.Cursor = Cursors.Arrow;
                }
            };
            this.Invoke(del);
            System.Threading.Thread.Sleep(100); // yielding; but don't know why it's needed. Needed for Cursor somehow.
        }
        public void InitializeProgressbar(int nMinimum, int nValue, int nStep, int nMaximum)
        {
            MethodInvoker del = delegate ()
            {
                ProgressBarcontrol.Minimum = nMinimum;
                ProgressBarcontrol.Step = nStep;
                ProgressBarcontrol.Maximum = nMaximum;
                ProgressBarcontrol.Value = nValue;
            };
            this.Invoke(del);
        }

        public void StepProgressbar()
        {
            MethodInvoker del = delegate ()
            {
                ProgressBarcontrol.PerformStep();
            };
            this.Invoke(del);
        }

        private void StepProgressbarBy(int nStepBy)
        {
            MethodInvoker del = delegate ()
            {
                ProgressBarcontrol.Value += nStepBy;
            };
            this.Invoke(del);
        }
        public void SetCancelUploadButtonVisibility(bool bVisible)
        {
            MethodInvoker del = delegate ()
            {
                buttonCancel.Visible = bVisible;
                buttonCancel.Enabled = bVisible;
                buttonCancel.Focus();
            };
            this.Invoke(del);
        }
        public void TerminateTransfer_and_ResetControls(UpDownTransferBase cTransferClassToReset, enumTransferResult eTransferResultUpToNow)
        {
            TerminateTransfer_and_ResetControls(eTransferResultUpToNow, "");
            if (cTransferClassToReset != null)
            {
                cTransferClassToReset.RecreateArrays();
            }
        }
        public void TerminateTransfer_and_ResetControls(enumTransferResult eTransferResultUpToNow, string sStatusText = "")
        {
            bool bCurrentPageIsGT = false;
            MethodInvoker del2 = delegate ()
            {
                if (tabControlPLCandGT.SelectedTab == tabPageGT)
                {
                    bCurrentPageIsGT = true;
                }
            };
            this.Invoke(del2);
            if (bCurrentPageIsGT == true)
            {
                m_GT_Loader.FinishTransferUserDataAndRestartGTPanel();
                m_ocxFP_Connect.ChangeTimeOut((int)(FP_CONNECTLib.enumChangeTimeOut.TIMEOUT_NORMAL));
            }
            m_ocxFP_Connect.PortClose();
            ResetIsUploadDownloadDataInProgress();
            m_GT_Loader.m_Data.CancelUpload = false;
            m_PLC_Loader.m_Data.CancelUpload = false;
            InitializeProgressbar(0, 0, 0, 1);
            // - show Abort in the status bar
            MethodInvoker del = delegate ()
            {
                if (eTransferResultUpToNow == enumTransferResult.TRANSFER_CANCELED)
                {
                    toolStripStatusPath.Text = Properties.Resources.IDS_STATUS_CANCELED;
                }
                else
                {
                    if (sStatusText.Length > 0)
                    {
                        toolStripStatusPath.Text = sStatusText; // Detailed error message
                    }
                    else
                    {
                        toolStripStatusPath.Text = Properties.Resources.IDS_STATUS_DISCONNECTED; // FAILED or UNKNOWN: Disconnected
                    }
                }
            };
            this.Invoke(del);
            SetControlEnableStateWhileTransferingData(true);
        }

        public bool IsUploadDataInProgress()
        {
            return m_bIsUploadDataInProgress;
        }
        public bool IsDownloadDataInProgress()
        {
            return m_bIsDownloadDataInProgress;
        }
        public bool IsDataConsistent()
        {
            return m_bIsDataConsistent;
        }
        public bool IsUploadDownloadDataCompleted()
        {
            return m_bIsUploadDownloadDataCompleted && m_bIsDataConsistent;
        }
        public void SetIsDataConsistent(bool bIsDataConsistent)
        {
            m_bIsDataConsistent = bIsDataConsistent;
        }
        public void SetIsUploadDownloadDataInProgress(bool bIsUploadDataInProgress)
        {
            ResetIsUploadDownloadDataInProgress();
            if (bIsUploadDataInProgress == true)
            {
                m_bIsUploadDataInProgress = true;
            }
            else
            {
                m_bIsDownloadDataInProgress = true;
            }
        }
        public void SetIsUploadDownloadDataCompleted()
        {
            m_bIsDataConsistent = true;
            m_bIsUploadDownloadDataCompleted = true;
        }
        public void ResetIsUploadDownloadDataInProgress()
        {
            m_bIsUploadDataInProgress = false;
            m_bIsDownloadDataInProgress = false;
            m_bIsDataConsistent = true;
            m_bIsUploadDownloadDataCompleted = false;
        }

        public enumTransferResult ShowTransferError(enumTransferResult eTransferResult)
        {
            return ShowTransferError("", eTransferResult);
        }
        public enumTransferResult ShowTransferError(string sErrorCode = "", enumTransferResult eTransferResult = enumTransferResult.ERROR_FROM_PXMEWNETMANAGER)
        {
            CMessageBox.ShowError(sErrorCode.Length > 0 ? sErrorCode : Properties.Resources.IDS_ERROR_IN_RESPONSE,
                                  m_bIsUploadDataInProgress ? Properties.Resources.IDS_STATUS_UPLOAD
                                  : m_bIsDownloadDataInProgress ? Properties.Resources.IDS_STATUS_DOWNLOAD : Properties.Resources.IDS_CAPTION_TRANSFER);
            return eTransferResult;
        }

        public enumTransferResult ShowCannotOpenComPortError()
        {
            string sMessage = Properties.Resources.IDS_ERROR_CANNOT_OPEN_COM_PORT;

            MethodInvoker del = delegate ()
            {
                bool bChannelNumberIsNAForProductVersion = (GetCurrentlyUsedCommunicationType() == 10);
                string strCheckCommunicationSettings = "", strPCtoGTPanelIssue = "";

                if (tabControlPLCandGT.SelectedTab == tabPageGT)
                {
                    strCheckCommunicationSettings = String.Format(Properties.Resources.IDS_CHECK_THE_COMMUNICATION_SETTING_AND_THE_CONNECTION_TO_THE_GT_PANEL);
                    if (bChannelNumberIsNAForProductVersion == false)
                    {
                        strPCtoGTPanelIssue = Properties.Resources.IDS_FOR_GT_PANELS_CHECK_USB_VIA_GT_PANEL;
                    }
                }
                else
                {
                    strCheckCommunicationSettings = String.Format(Properties.Resources.IDS_CHECK_THE_COMMUNICATION_SETTING_AND_THE_CONNECTION_TO_THE_PLC);
                    if (bChannelNumberIsNAForProductVersion)
                    {
                        strPCtoGTPanelIssue = Properties.Resources.IDS_FOR_GT_PANELS_CHECK_USB_VIA_GT_PANEL;
                    }
                }

                sMessage = sMessage + "\n";
                sMessage = sMessage + "\n•   " + strCheckCommunicationSettings;
                if (strPCtoGTPanelIssue.Length > 0)
                {
                    sMessage = sMessage + "\n•   " + String.Format(strPCtoGTPanelIssue, Properties.Resources.IDS_COM_SETTING_USB_VIA_GT_PANEL);
                }
            };
            this.Invoke(del);
            return ShowTransferError(sMessage, enumTransferResult.ERROR_FROM_PXMEWNETMANAGER);
        }

        public void SetControlEnableStateWhileTransferingData(bool bEnableControls, bool bCancelButtonVisibility = false)
        {
            MethodInvoker del = delegate ()
            {
                this.menuMainStrip.Enabled = bEnableControls;
                this.toolMainStrip.Enabled = bEnableControls;
                // GT-User data
                this.txtGT_Password.Enabled = bEnableControls;
                // Enable CheckBoxAdditionallyDownloadOperationSecuritySettings only if not disabled before. 
                this.checkGT_AdditionallyDownloadOperationSecuritySettings.Enabled = bEnableControls && m_GT_Loader.IsDataAvailableForDownload();
                // PLC-User data
                if (tabControlPLCandGT.SelectedTab == tabPagePLC)
                {
                    m_PLC_Loader.UpdatePLCRegisterControls(bEnableControls);
                }
                this.tabControlPLCandGT.Enabled = bEnableControls;

                this.txtPLC_Password.Enabled = bEnableControls;

                this.buttonLess.Enabled = bEnableControls;
                SetCancelUploadButtonVisibility(bCancelButtonVisibility);
                this.toolStripStatusCOMSettings.DoubleClickEnabled = bEnableControls;
            };
            this.Invoke(del);
            ShowCursor(!bEnableControls);
        }
        public bool TryPortOpen(int nType)
        {
            const int iPATHCODE_UP_DOWNLOAD = 0;

            int nRetryCounter = 0;
            bool bPortOpenResultFailed = false;
            bool bChannelNumberIsNAForProductVersion = (GetCurrentlyUsedCommunicationType() == 10);
            int nCurrentUsedCommunicationType = GetCurrentlyUsedCommunicationType();

            while ((false == bPortOpenResultFailed) && (nRetryCounter < 2))
            {
                MethodInvoker del = delegate ()
                {
                    this.Update();
                };
                this.Invoke(del);
                if (m_ocxFP_Connect.PortOpen(nType, iPATHCODE_UP_DOWNLOAD) != (int)(FP_CONNECTLib.enumPORT_OPEN.PORT_OK))
                {
                    if (nType == (int)FP_CONNECTLib.enumPORT_TYPE.PORT_COM && bChannelNumberIsNAForProductVersion)
                    {
                        // check if it is ok to repeat the opening port with another USB-cable
                        nRetryCounter++;
                        continue;
                    }
                    // no more attempts left
                    bPortOpenResultFailed = true;
                    break;
                }
                else // (PORT_OK)
                {
                    // Check whether GT Panel is connected.
                    if ((nType == (int)FP_CONNECTLib.enumPORT_TYPE.PORT_COM)
                        && (m_GT_Loader.GTPanelIsConnected() == false))
                    {
                        bPortOpenResultFailed = true;  // Error: GT Panel is not connected
                        break;
                    }
                    break; // Everything okay->break from OUTER loop
                }
            }
            if ((nRetryCounter >= 2) || bPortOpenResultFailed) // Port could not be opened
            {
                ShowCannotOpenComPortError();
                ShowCommunicationSettings();
                return false;
            }
            UpdateStatusbarCommunicationSettings();
            return true;
        }

        public static object ReadRegistryValue(RegistryKey baseKey, string strSubKeyPath, string strValueName)
        {
            try
            {
                using (RegistryKey rkTempKey = baseKey.OpenSubKey(strSubKeyPath, false))
                {
                    if (rkTempKey != null)
                    {
                        return rkTempKey.GetValue(strValueName);
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
            return null;
        }

        public static void WriteRegistryValue(RegistryKey baseKey, string strSubKeyPath, string strValueName, object strNewValue)
        {
            try
            {
                using (RegistryKey rkTempKey = baseKey.OpenSubKey(strSubKeyPath, true))
                {
                    rkTempKey.SetValue(strValueName, strNewValue);
                }
            }
            catch (Exception)
            {}
        }

        public static string GetApplicationPath()
        {
            string strPath;
            int iPosLastSlash;

            strPath = Application.ExecutablePath.ToString(); // Full name to exe including path

            iPosLastSlash = strPath.LastIndexOf("\\");
            return strPath.Remove(iPosLastSlash + 1);
        }
        public static string GetApplicationFirmwarePath()
        {
            return GetApplicationPath() + "Firmware\\";
        }
        public static string GetApplicationPLCDriverPath()
        {
            return GetApplicationPath() + "plc\\";
        }

        private Button buttonCloseApplication;
        private OpenFileDialog openFileDialog;
        private SaveFileDialog saveFileDialog;
        private ToolTip toolTip1;
        private MenuStrip menuMainStrip;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        public ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem communicationParametersToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStrip toolMainStrip;
        private ToolStripButton newProject;
        private ToolStripButton openProject;
        public ToolStripButton ikonSaveProject;
        private ToolStripSeparator toolStripSeparator;
        private ToolStripButton UploadFromGTorPLC;
        public ToolStripButton DownloadFromGTorPLC;
        private ToolStripSeparator toolStripSplitButton1;
        private TabPage tabPagePLC;
        public MaskedTextBox txtPLC_Password;
        private GroupBox groupPLC_DataregisterObjects;
        public CheckBox checkPLC_ProgramSystemregisterDownload;
        public TextBox textPLC_WriteFirstAddress_DT;
        public CheckBox checkPLC_RegisterLD;
        public TextBox textPLC_WriteLastAddress_EV;
        private Label label2;
        public TextBox textPLC_WriteLastAddress_DT;
        public CheckBox checkPLC_RegisterWL;
        private Label label1;
        public TextBox textPLC_WriteLastAddress_WL;
        public CheckBox checkPLC_RegisterDT;
        public TextBox textPLC_WriteFirstAddress_SV;
        public TextBox textPLC_WriteLastAddress_LD;
        public CheckBox checkPLC_RegisterFL;
        public TextBox textPLC_WriteFirstAddress_LD;
        public TextBox textPLC_WriteLastAddress_SV;
        public CheckBox checkPLC_RegisterSV;
        public TextBox textPLC_WriteFirstAddress_EV;
        public TextBox textPLC_WriteFirstAddress_WL;
        public CheckBox checkPLC_RegisterEV;
        public TextBox textPLC_WriteLastAddress_FL;
        public TextBox textPLC_WriteFirstAddress_FL;
        private Label label3;
        public Label labelPLC_Time;
        public Label labelPLC_Status;
        private Label label7;
        public Label labelPLC_FirmwareVersion;
        private Label label6;
        public Label labelPLC_Type;
        private Label label5;
        private TabPage tabPageGT;
        private Label label4;
        private TabControl tabControlPLCandGT;
        public Label labelGT_FileName;
        private Label label14;
        public Label labelGT_COM_PLCDriver;
        public Label labelGT_FirmwareVersion;
        private Label labelGT_COM;
        private Label label18;
        public Label labelGT_PanelType;
        private Label label20;
        public CheckBox checkGT_AdditionallyDownloadOperationSecuritySettings;
        public Label labelPLC_FileName;
        private Label label16;
        private Button buttonLess;
        public CheckBox checkPLC_Flash;
        public ToolStripStatusLabel toolStripStatusPath;
        private ToolStripProgressBar ProgressBarcontrol;
        private StatusStrip statusStrip1;
        public MaskedTextBox txtGT_Password;
        private Button buttonCancel;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripButton DeviceStatus;
        public TextBox labelPLC_DT_Size;
        public TextBox labelPLC_SV_Size;
        public TextBox labelPLC_LD_Size;
        public TextBox labelPLC_EV_Size;
        public TextBox labelPLC_WL_Size;
        public TextBox labelPLC_FL_Size;
        private ErrorProvider errorProviderRanges;
        private Label label9;
        private ToolStripMenuItem spracheToolStripMenuItem;
        private ToolStripMenuItem transferToolStripMenuItem;
        private ToolStripMenuItem readDeviceStatusToolStripMenuItem;
        private ToolStripMenuItem uploadToolStripMenuItem;
        private ToolStripMenuItem downloadToolStripMenuItem;
        private ToolStripMenuItem communicationParametersToolStripMenuItem1;
        public CheckBox checkPLC_RegisterWR;
        public TextBox textPLC_WriteLastAddress_WR;
        public TextBox labelPLC_WR_Size;
        public TextBox textPLC_WriteFirstAddress_WR;
        private ToolStripButton CommunicationSettings;
        private Label label10;
        private ToolStripButton ReadRTCButton;
        private ToolStripButton WriteRTCButton;
        private ToolStripMenuItem readRTCToolStripMenuItem;
        private ToolStripMenuItem writeRTCToolStripMenuItem;
        private HelpProvider helpProvider1;

        private ToolStripMenuItem indexToolStripMenuItem;
        private ToolStripMenuItem searchToolStripMenuItem;
        private ToolStripMenuItem contentToolStripMenuItem;
        private ToolStripMenuItem whatsNewToolStripMenuItem;
        private ToolStripStatusLabel toolStripStatusCOMSettings;

        private Timer timerShowCommunicationSettings;
        public CheckBox checkPLC_DoNotOverwriteRetainRegister;
        public CheckBox checkPLC_BoxTransferRAMtoROM;
        private ToolStripMenuItem memoryTransferRAMtoROMMenuItem;
        private ToolStripMenuItem memoryTransferROM2RAMMenuItem;

        public CheckBox checkPLC_RegisterCSV;
        public TextBox textPLC_WriteLastAddress_CEV;
        public TextBox textPLC_WriteFirstAddress_CEV;
        public TextBox labelPLC_CEV_Size;
        public CheckBox checkPLC_RegisterCEV;
        public TextBox textPLC_WriteLastAddress_CSV;
        public TextBox textPLC_WriteFirstAddress_CSV;
        public TextBox labelPLC_CSV_Size;
        private Label labelGT_Ethernet3;
        private Label labelGT_Ethernet2;
        private Label labelGT_Ethernet1;
        public Label labelGT_Ethernet3_PLCDriver;
        public Label labelGT_Ethernet2_PLCDriver;
        public Label labelGT_Ethernet1_PLCDriver;
    }
}

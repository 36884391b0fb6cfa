/*
 * Builds the main window's menus, toolbar, GT and PLC tabs and status bar, and wires their event
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace PLCandGTUpDownLoader
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Most settings come from the form's resources, and menu items share click handlers with
        /// the matching toolbar buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.buttonCloseApplication = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.checkBoxProgramSystemregisterDownload = new System.Windows.Forms.CheckBox();
            this.checkFlash = new System.Windows.Forms.CheckBox();
            this.checkRegisterLD = new System.Windows.Forms.CheckBox();
            this.checkRegisterWL = new System.Windows.Forms.CheckBox();
            this.checkRegisterDT = new System.Windows.Forms.CheckBox();
            this.checkRegisterFL = new System.Windows.Forms.CheckBox();
            this.checkRegisterSV = new System.Windows.Forms.CheckBox();
            this.checkRegisterEV = new System.Windows.Forms.CheckBox();
            this.chkUploadFirmwareWithProject = new System.Windows.Forms.CheckBox();
            this.checkRegisterWR = new System.Windows.Forms.CheckBox();
            this.checkBoxOverwriteRetainRegister = new System.Windows.Forms.CheckBox();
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
            this.readDeviceInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uploadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readRTCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setRTCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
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
            this.ReadGTStatus = new System.Windows.Forms.ToolStripButton();
            this.UploadFromGTorPLC = new System.Windows.Forms.ToolStripButton();
            this.DownloadFromGTorPLC = new System.Windows.Forms.ToolStripButton();
            this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripSeparator();
            this.ReadRTCButton = new System.Windows.Forms.ToolStripButton();
            this.WriteRTCButton = new System.Windows.Forms.ToolStripButton();
            this.tabPagePLC = new System.Windows.Forms.TabPage();
            this.labelPLCFileName = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.txtPLCPassword = new System.Windows.Forms.MaskedTextBox();
            this.groupPLCDataregisterObjects = new System.Windows.Forms.GroupBox();
            this.lableDT_Size = new System.Windows.Forms.TextBox();
            this.textWriteFirstAddress_DT = new System.Windows.Forms.TextBox();
            this.textWriteLastAddress_EV = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textWriteLastAddress_DT = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textWriteLastAddress_WL = new System.Windows.Forms.TextBox();
            this.lableSV_Size = new System.Windows.Forms.TextBox();
            this.textWriteFirstAddress_SV = new System.Windows.Forms.TextBox();
            this.textWriteLastAddress_WR = new System.Windows.Forms.TextBox();
            this.lableWR_Size = new System.Windows.Forms.TextBox();
            this.textWriteLastAddress_LD = new System.Windows.Forms.TextBox();
            this.lableLD_Size = new System.Windows.Forms.TextBox();
            this.textWriteFirstAddress_WR = new System.Windows.Forms.TextBox();
            this.textWriteFirstAddress_LD = new System.Windows.Forms.TextBox();
            this.textWriteLastAddress_SV = new System.Windows.Forms.TextBox();
            this.lableEV_Size = new System.Windows.Forms.TextBox();
            this.lableWL_Size = new System.Windows.Forms.TextBox();
            this.textWriteFirstAddress_EV = new System.Windows.Forms.TextBox();
            this.textWriteFirstAddress_WL = new System.Windows.Forms.TextBox();
            this.lableFL_Size = new System.Windows.Forms.TextBox();
            this.textWriteLastAddress_FL = new System.Windows.Forms.TextBox();
            this.textWriteFirstAddress_FL = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.labelPLC_Time = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.labelPLCStatus = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.labelPLCFirmwareVersion = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.labelPLCType = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tabPageGT = new System.Windows.Forms.TabPage();
            this.labelGTFileName = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.txtGTPassword = new System.Windows.Forms.MaskedTextBox();
            this.labelGTDriverVersion = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.labelGTFirmwareVersion = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.labelGTPanelType = new System.Windows.Forms.Label();
            this.tabControlPLCandGT = new System.Windows.Forms.TabControl();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.ProgressBarcontrol = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusPath = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusCOMSettings = new System.Windows.Forms.ToolStripStatusLabel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.errorProviderRanges = new System.Windows.Forms.ErrorProvider(this.components);
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.menuMainStrip.SuspendLayout();
            this.toolMainStrip.SuspendLayout();
            this.tabPagePLC.SuspendLayout();
            this.groupPLCDataregisterObjects.SuspendLayout();
            this.tabPageGT.SuspendLayout();
            this.tabControlPLCandGT.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderRanges)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCloseApplication
            // 
            resources.ApplyResources(this.buttonCloseApplication, "buttonCloseApplication");
            this.errorProviderRanges.SetError(this.buttonCloseApplication, resources.GetString("buttonCloseApplication.Error"));
            this.helpProvider1.SetHelpKeyword(this.buttonCloseApplication, resources.GetString("buttonCloseApplication.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.buttonCloseApplication, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("buttonCloseApplication.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.buttonCloseApplication, resources.GetString("buttonCloseApplication.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.buttonCloseApplication, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonCloseApplication.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.buttonCloseApplication, ((int)(resources.GetObject("buttonCloseApplication.IconPadding"))));
            this.buttonCloseApplication.Name = "buttonCloseApplication";
            this.helpProvider1.SetShowHelp(this.buttonCloseApplication, ((bool)(resources.GetObject("buttonCloseApplication.ShowHelp"))));
            this.toolTip1.SetToolTip(this.buttonCloseApplication, resources.GetString("buttonCloseApplication.ToolTip"));
            this.buttonCloseApplication.UseVisualStyleBackColor = true;
            this.buttonCloseApplication.Click += new System.EventHandler(this.buttonCloseApplication_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog1";
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // saveFileDialog
            // 
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            this.saveFileDialog.OverwritePrompt = false;
            this.saveFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog_FileOk);
            // 
            // checkBoxProgramSystemregisterDownload
            // 
            resources.ApplyResources(this.checkBoxProgramSystemregisterDownload, "checkBoxProgramSystemregisterDownload");
            this.errorProviderRanges.SetError(this.checkBoxProgramSystemregisterDownload, resources.GetString("checkBoxProgramSystemregisterDownload.Error"));
            this.helpProvider1.SetHelpKeyword(this.checkBoxProgramSystemregisterDownload, resources.GetString("checkBoxProgramSystemregisterDownload.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.checkBoxProgramSystemregisterDownload, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("checkBoxProgramSystemregisterDownload.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.checkBoxProgramSystemregisterDownload, resources.GetString("checkBoxProgramSystemregisterDownload.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.checkBoxProgramSystemregisterDownload, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkBoxProgramSystemregisterDownload.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.checkBoxProgramSystemregisterDownload, ((int)(resources.GetObject("checkBoxProgramSystemregisterDownload.IconPadding"))));
            this.checkBoxProgramSystemregisterDownload.Name = "checkBoxProgramSystemregisterDownload";
            this.helpProvider1.SetShowHelp(this.checkBoxProgramSystemregisterDownload, ((bool)(resources.GetObject("checkBoxProgramSystemregisterDownload.ShowHelp"))));
            this.toolTip1.SetToolTip(this.checkBoxProgramSystemregisterDownload, resources.GetString("checkBoxProgramSystemregisterDownload.ToolTip"));
            this.checkBoxProgramSystemregisterDownload.UseVisualStyleBackColor = true;
            // 
            // checkFlash
            // 
            resources.ApplyResources(this.checkFlash, "checkFlash");
            this.errorProviderRanges.SetError(this.checkFlash, resources.GetString("checkFlash.Error"));
            this.helpProvider1.SetHelpKeyword(this.checkFlash, resources.GetString("checkFlash.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.checkFlash, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("checkFlash.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.checkFlash, resources.GetString("checkFlash.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.checkFlash, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkFlash.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.checkFlash, ((int)(resources.GetObject("checkFlash.IconPadding"))));
            this.checkFlash.Name = "checkFlash";
            this.helpProvider1.SetShowHelp(this.checkFlash, ((bool)(resources.GetObject("checkFlash.ShowHelp"))));
            this.toolTip1.SetToolTip(this.checkFlash, resources.GetString("checkFlash.ToolTip"));
            this.checkFlash.UseVisualStyleBackColor = true;
            // 
            // checkRegisterLD
            // 
            resources.ApplyResources(this.checkRegisterLD, "checkRegisterLD");
            this.errorProviderRanges.SetError(this.checkRegisterLD, resources.GetString("checkRegisterLD.Error"));
            this.helpProvider1.SetHelpKeyword(this.checkRegisterLD, resources.GetString("checkRegisterLD.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.checkRegisterLD, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("checkRegisterLD.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.checkRegisterLD, resources.GetString("checkRegisterLD.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.checkRegisterLD, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkRegisterLD.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.checkRegisterLD, ((int)(resources.GetObject("checkRegisterLD.IconPadding"))));
            this.checkRegisterLD.Name = "checkRegisterLD";
            this.helpProvider1.SetShowHelp(this.checkRegisterLD, ((bool)(resources.GetObject("checkRegisterLD.ShowHelp"))));
            this.toolTip1.SetToolTip(this.checkRegisterLD, resources.GetString("checkRegisterLD.ToolTip"));
            this.checkRegisterLD.UseVisualStyleBackColor = true;
            // 
            // checkRegisterWL
            // 
            resources.ApplyResources(this.checkRegisterWL, "checkRegisterWL");
            this.errorProviderRanges.SetError(this.checkRegisterWL, resources.GetString("checkRegisterWL.Error"));
            this.helpProvider1.SetHelpKeyword(this.checkRegisterWL, resources.GetString("checkRegisterWL.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.checkRegisterWL, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("checkRegisterWL.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.checkRegisterWL, resources.GetString("checkRegisterWL.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.checkRegisterWL, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkRegisterWL.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.checkRegisterWL, ((int)(resources.GetObject("checkRegisterWL.IconPadding"))));
            this.checkRegisterWL.Name = "checkRegisterWL";
            this.helpProvider1.SetShowHelp(this.checkRegisterWL, ((bool)(resources.GetObject("checkRegisterWL.ShowHelp"))));
            this.toolTip1.SetToolTip(this.checkRegisterWL, resources.GetString("checkRegisterWL.ToolTip"));
            this.checkRegisterWL.UseVisualStyleBackColor = true;
            // 
            // checkRegisterDT
            // 
            resources.ApplyResources(this.checkRegisterDT, "checkRegisterDT");
            this.errorProviderRanges.SetError(this.checkRegisterDT, resources.GetString("checkRegisterDT.Error"));
            this.helpProvider1.SetHelpKeyword(this.checkRegisterDT, resources.GetString("checkRegisterDT.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.checkRegisterDT, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("checkRegisterDT.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.checkRegisterDT, resources.GetString("checkRegisterDT.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.checkRegisterDT, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkRegisterDT.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.checkRegisterDT, ((int)(resources.GetObject("checkRegisterDT.IconPadding"))));
            this.checkRegisterDT.Name = "checkRegisterDT";
            this.helpProvider1.SetShowHelp(this.checkRegisterDT, ((bool)(resources.GetObject("checkRegisterDT.ShowHelp"))));
            this.toolTip1.SetToolTip(this.checkRegisterDT, resources.GetString("checkRegisterDT.ToolTip"));
            this.checkRegisterDT.UseVisualStyleBackColor = true;
            // 
            // checkRegisterFL
            // 
            resources.ApplyResources(this.checkRegisterFL, "checkRegisterFL");
            this.errorProviderRanges.SetError(this.checkRegisterFL, resources.GetString("checkRegisterFL.Error"));
            this.helpProvider1.SetHelpKeyword(this.checkRegisterFL, resources.GetString("checkRegisterFL.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.checkRegisterFL, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("checkRegisterFL.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.checkRegisterFL, resources.GetString("checkRegisterFL.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.checkRegisterFL, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkRegisterFL.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.checkRegisterFL, ((int)(resources.GetObject("checkRegisterFL.IconPadding"))));
            this.checkRegisterFL.Name = "checkRegisterFL";
            this.helpProvider1.SetShowHelp(this.checkRegisterFL, ((bool)(resources.GetObject("checkRegisterFL.ShowHelp"))));
            this.toolTip1.SetToolTip(this.checkRegisterFL, resources.GetString("checkRegisterFL.ToolTip"));
            this.checkRegisterFL.UseVisualStyleBackColor = true;
            // 
            // checkRegisterSV
            // 
            resources.ApplyResources(this.checkRegisterSV, "checkRegisterSV");
            this.errorProviderRanges.SetError(this.checkRegisterSV, resources.GetString("checkRegisterSV.Error"));
            this.helpProvider1.SetHelpKeyword(this.checkRegisterSV, resources.GetString("checkRegisterSV.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.checkRegisterSV, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("checkRegisterSV.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.checkRegisterSV, resources.GetString("checkRegisterSV.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.checkRegisterSV, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkRegisterSV.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.checkRegisterSV, ((int)(resources.GetObject("checkRegisterSV.IconPadding"))));
            this.checkRegisterSV.Name = "checkRegisterSV";
            this.helpProvider1.SetShowHelp(this.checkRegisterSV, ((bool)(resources.GetObject("checkRegisterSV.ShowHelp"))));
            this.toolTip1.SetToolTip(this.checkRegisterSV, resources.GetString("checkRegisterSV.ToolTip"));
            this.checkRegisterSV.UseVisualStyleBackColor = true;
            // 
            // checkRegisterEV
            // 
            resources.ApplyResources(this.checkRegisterEV, "checkRegisterEV");
            this.errorProviderRanges.SetError(this.checkRegisterEV, resources.GetString("checkRegisterEV.Error"));
            this.helpProvider1.SetHelpKeyword(this.checkRegisterEV, resources.GetString("checkRegisterEV.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.checkRegisterEV, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("checkRegisterEV.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.checkRegisterEV, resources.GetString("checkRegisterEV.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.checkRegisterEV, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkRegisterEV.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.checkRegisterEV, ((int)(resources.GetObject("checkRegisterEV.IconPadding"))));
            this.checkRegisterEV.Name = "checkRegisterEV";
            this.helpProvider1.SetShowHelp(this.checkRegisterEV, ((bool)(resources.GetObject("checkRegisterEV.ShowHelp"))));
            this.toolTip1.SetToolTip(this.checkRegisterEV, resources.GetString("checkRegisterEV.ToolTip"));
            this.checkRegisterEV.UseVisualStyleBackColor = true;
            // 
            // chkUploadFirmwareWithProject
            // 
            resources.ApplyResources(this.chkUploadFirmwareWithProject, "chkUploadFirmwareWithProject");
            this.errorProviderRanges.SetError(this.chkUploadFirmwareWithProject, resources.GetString("chkUploadFirmwareWithProject.Error"));
            this.helpProvider1.SetHelpKeyword(this.chkUploadFirmwareWithProject, resources.GetString("chkUploadFirmwareWithProject.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.chkUploadFirmwareWithProject, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("chkUploadFirmwareWithProject.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.chkUploadFirmwareWithProject, resources.GetString("chkUploadFirmwareWithProject.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.chkUploadFirmwareWithProject, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkUploadFirmwareWithProject.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.chkUploadFirmwareWithProject, ((int)(resources.GetObject("chkUploadFirmwareWithProject.IconPadding"))));
            this.chkUploadFirmwareWithProject.Name = "chkUploadFirmwareWithProject";
            this.helpProvider1.SetShowHelp(this.chkUploadFirmwareWithProject, ((bool)(resources.GetObject("chkUploadFirmwareWithProject.ShowHelp"))));
            this.toolTip1.SetToolTip(this.chkUploadFirmwareWithProject, resources.GetString("chkUploadFirmwareWithProject.ToolTip"));
            this.chkUploadFirmwareWithProject.UseVisualStyleBackColor = true;
            // 
            // checkRegisterWR
            // 
            resources.ApplyResources(this.checkRegisterWR, "checkRegisterWR");
            this.errorProviderRanges.SetError(this.checkRegisterWR, resources.GetString("checkRegisterWR.Error"));
            this.helpProvider1.SetHelpKeyword(this.checkRegisterWR, resources.GetString("checkRegisterWR.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.checkRegisterWR, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("checkRegisterWR.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.checkRegisterWR, resources.GetString("checkRegisterWR.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.checkRegisterWR, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkRegisterWR.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.checkRegisterWR, ((int)(resources.GetObject("checkRegisterWR.IconPadding"))));
            this.checkRegisterWR.Name = "checkRegisterWR";
            this.helpProvider1.SetShowHelp(this.checkRegisterWR, ((bool)(resources.GetObject("checkRegisterWR.ShowHelp"))));
            this.toolTip1.SetToolTip(this.checkRegisterWR, resources.GetString("checkRegisterWR.ToolTip"));
            this.checkRegisterWR.UseVisualStyleBackColor = true;
            // 
            // checkBoxOverwriteRetainRegister
            // 
            resources.ApplyResources(this.checkBoxOverwriteRetainRegister, "checkBoxOverwriteRetainRegister");
            this.errorProviderRanges.SetError(this.checkBoxOverwriteRetainRegister, resources.GetString("checkBoxOverwriteRetainRegister.Error"));
            this.helpProvider1.SetHelpKeyword(this.checkBoxOverwriteRetainRegister, resources.GetString("checkBoxOverwriteRetainRegister.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.checkBoxOverwriteRetainRegister, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("checkBoxOverwriteRetainRegister.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.checkBoxOverwriteRetainRegister, resources.GetString("checkBoxOverwriteRetainRegister.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.checkBoxOverwriteRetainRegister, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkBoxOverwriteRetainRegister.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.checkBoxOverwriteRetainRegister, ((int)(resources.GetObject("checkBoxOverwriteRetainRegister.IconPadding"))));
            this.checkBoxOverwriteRetainRegister.Name = "checkBoxOverwriteRetainRegister";
            this.helpProvider1.SetShowHelp(this.checkBoxOverwriteRetainRegister, ((bool)(resources.GetObject("checkBoxOverwriteRetainRegister.ShowHelp"))));
            this.toolTip1.SetToolTip(this.checkBoxOverwriteRetainRegister, resources.GetString("checkBoxOverwriteRetainRegister.ToolTip"));
            this.checkBoxOverwriteRetainRegister.UseVisualStyleBackColor = true;
            // 
            // buttonLess
            // 
            resources.ApplyResources(this.buttonLess, "buttonLess");
            this.errorProviderRanges.SetError(this.buttonLess, resources.GetString("buttonLess.Error"));
            this.helpProvider1.SetHelpKeyword(this.buttonLess, resources.GetString("buttonLess.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.buttonLess, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("buttonLess.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.buttonLess, resources.GetString("buttonLess.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.buttonLess, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonLess.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.buttonLess, ((int)(resources.GetObject("buttonLess.IconPadding"))));
            this.buttonLess.Name = "buttonLess";
            this.helpProvider1.SetShowHelp(this.buttonLess, ((bool)(resources.GetObject("buttonLess.ShowHelp"))));
            this.toolTip1.SetToolTip(this.buttonLess, resources.GetString("buttonLess.ToolTip"));
            this.buttonLess.UseVisualStyleBackColor = true;
            this.buttonLess.Click += new System.EventHandler(this.PLCTab_buttonLess_Click);
            // 
            // menuMainStrip
            // 
            resources.ApplyResources(this.menuMainStrip, "menuMainStrip");
            this.errorProviderRanges.SetError(this.menuMainStrip, resources.GetString("menuMainStrip.Error"));
            this.helpProvider1.SetHelpKeyword(this.menuMainStrip, resources.GetString("menuMainStrip.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.menuMainStrip, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("menuMainStrip.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.menuMainStrip, resources.GetString("menuMainStrip.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.menuMainStrip, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("menuMainStrip.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.menuMainStrip, ((int)(resources.GetObject("menuMainStrip.IconPadding"))));
            this.menuMainStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.transferToolStripMenuItem,
            this.communicationParametersToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuMainStrip.Name = "menuMainStrip";
            this.helpProvider1.SetShowHelp(this.menuMainStrip, ((bool)(resources.GetObject("menuMainStrip.ShowHelp"))));
            this.toolTip1.SetToolTip(this.menuMainStrip, resources.GetString("menuMainStrip.ToolTip"));
            // 
            // fileToolStripMenuItem
            // 
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.DropDownOpening += new System.EventHandler(this.FileDropDownOpening);
            // 
            // newToolStripMenuItem
            // 
            resources.ApplyResources(this.newToolStripMenuItem, "newToolStripMenuItem");
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newProject_Click);
            // 
            // openToolStripMenuItem
            // 
            resources.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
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
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // transferToolStripMenuItem
            // 
            resources.ApplyResources(this.transferToolStripMenuItem, "transferToolStripMenuItem");
            this.transferToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.communicationParametersToolStripMenuItem1,
            this.readDeviceInformationToolStripMenuItem,
            this.uploadToolStripMenuItem,
            this.downloadToolStripMenuItem,
            this.readRTCToolStripMenuItem,
            this.setRTCToolStripMenuItem});
            this.transferToolStripMenuItem.Name = "transferToolStripMenuItem";
            this.transferToolStripMenuItem.DropDownOpening += new System.EventHandler(this.TransferDropDownOpening);
            // 
            // communicationParametersToolStripMenuItem1
            // 
            resources.ApplyResources(this.communicationParametersToolStripMenuItem1, "communicationParametersToolStripMenuItem1");
            this.communicationParametersToolStripMenuItem1.Image = global::PLCandGTUpDownLoader.Properties.Resources.CommunicationParameters;
            this.communicationParametersToolStripMenuItem1.Name = "communicationParametersToolStripMenuItem1";
            this.communicationParametersToolStripMenuItem1.Click += new System.EventHandler(this.CommunicationParameterSetting);
            // 
            // readDeviceInformationToolStripMenuItem
            // 
            resources.ApplyResources(this.readDeviceInformationToolStripMenuItem, "readDeviceInformationToolStripMenuItem");
            this.readDeviceInformationToolStripMenuItem.Image = global::PLCandGTUpDownLoader.Properties.Resources.ReadGTStatus;
            this.readDeviceInformationToolStripMenuItem.Name = "readDeviceInformationToolStripMenuItem";
            this.readDeviceInformationToolStripMenuItem.Click += new System.EventHandler(this.ReadDeviceStatus);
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
            this.readRTCToolStripMenuItem.Image = global::PLCandGTUpDownLoader.Properties.Resources.UploadRTC;
            this.readRTCToolStripMenuItem.Name = "readRTCToolStripMenuItem";
            this.readRTCToolStripMenuItem.Click += new System.EventHandler(this.ReadPLCTimeClick);
            // 
            // setRTCToolStripMenuItem
            // 
            resources.ApplyResources(this.setRTCToolStripMenuItem, "setRTCToolStripMenuItem");
            this.setRTCToolStripMenuItem.Image = global::PLCandGTUpDownLoader.Properties.Resources.DownloadRTC;
            this.setRTCToolStripMenuItem.Name = "setRTCToolStripMenuItem";
            this.setRTCToolStripMenuItem.Click += new System.EventHandler(this.WritePLCTimeClick);
            // 
            // communicationParametersToolStripMenuItem
            // 
            resources.ApplyResources(this.communicationParametersToolStripMenuItem, "communicationParametersToolStripMenuItem");
            this.communicationParametersToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.spracheToolStripMenuItem});
            this.communicationParametersToolStripMenuItem.Name = "communicationParametersToolStripMenuItem";
            // 
            // spracheToolStripMenuItem
            // 
            resources.ApplyResources(this.spracheToolStripMenuItem, "spracheToolStripMenuItem");
            this.spracheToolStripMenuItem.Name = "spracheToolStripMenuItem";
            this.spracheToolStripMenuItem.Click += new System.EventHandler(this.LandguageToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contentToolStripMenuItem,
            this.searchToolStripMenuItem,
            this.indexToolStripMenuItem,
            this.whatsNewToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            // 
            // contentToolStripMenuItem
            // 
            resources.ApplyResources(this.contentToolStripMenuItem, "contentToolStripMenuItem");
            this.contentToolStripMenuItem.Name = "contentToolStripMenuItem";
            this.contentToolStripMenuItem.Click += new System.EventHandler(this.HelpContentToolStripMenuItem_Click);
            // 
            // searchToolStripMenuItem
            // 
            resources.ApplyResources(this.searchToolStripMenuItem, "searchToolStripMenuItem");
            this.searchToolStripMenuItem.Name = "searchToolStripMenuItem";
            this.searchToolStripMenuItem.Click += new System.EventHandler(this.HelpSearchToolStripMenuItem_Click);
            // 
            // indexToolStripMenuItem
            // 
            resources.ApplyResources(this.indexToolStripMenuItem, "indexToolStripMenuItem");
            this.indexToolStripMenuItem.Name = "indexToolStripMenuItem";
            this.indexToolStripMenuItem.Click += new System.EventHandler(this.HelpIndexToolStripMenuItem_Click);
            // 
            // whatsNewToolStripMenuItem
            // 
            resources.ApplyResources(this.whatsNewToolStripMenuItem, "whatsNewToolStripMenuItem");
            this.whatsNewToolStripMenuItem.Name = "whatsNewToolStripMenuItem";
            this.whatsNewToolStripMenuItem.Click += new System.EventHandler(this.HelpWhatsNewToolStripMenuItem);
            // 
            // aboutToolStripMenuItem
            // 
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolMainStrip
            // 
            resources.ApplyResources(this.toolMainStrip, "toolMainStrip");
            this.errorProviderRanges.SetError(this.toolMainStrip, resources.GetString("toolMainStrip.Error"));
            this.toolMainStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.helpProvider1.SetHelpKeyword(this.toolMainStrip, resources.GetString("toolMainStrip.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.toolMainStrip, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("toolMainStrip.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.toolMainStrip, resources.GetString("toolMainStrip.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.toolMainStrip, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("toolMainStrip.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.toolMainStrip, ((int)(resources.GetObject("toolMainStrip.IconPadding"))));
            this.toolMainStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newProject,
            this.openProject,
            this.ikonSaveProject,
            this.toolStripSeparator,
            this.CommunicationSettings,
            this.ReadGTStatus,
            this.UploadFromGTorPLC,
            this.DownloadFromGTorPLC,
            this.toolStripSplitButton1,
            this.ReadRTCButton,
            this.WriteRTCButton});
            this.toolMainStrip.Name = "toolMainStrip";
            this.helpProvider1.SetShowHelp(this.toolMainStrip, ((bool)(resources.GetObject("toolMainStrip.ShowHelp"))));
            this.toolTip1.SetToolTip(this.toolMainStrip, resources.GetString("toolMainStrip.ToolTip"));
            // 
            // newProject
            // 
            resources.ApplyResources(this.newProject, "newProject");
            this.newProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.newProject.Name = "newProject";
            this.newProject.Click += new System.EventHandler(this.newProject_Click);
            // 
            // openProject
            // 
            resources.ApplyResources(this.openProject, "openProject");
            this.openProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.openProject.Name = "openProject";
            this.openProject.Click += new System.EventHandler(this.FileOpen_Clicked);
            // 
            // ikonSaveProject
            // 
            resources.ApplyResources(this.ikonSaveProject, "ikonSaveProject");
            this.ikonSaveProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ikonSaveProject.Name = "ikonSaveProject";
            this.ikonSaveProject.Click += new System.EventHandler(this.FileSave_Clicked);
            // 
            // toolStripSeparator
            // 
            resources.ApplyResources(this.toolStripSeparator, "toolStripSeparator");
            this.toolStripSeparator.Name = "toolStripSeparator";
            // 
            // CommunicationSettings
            // 
            resources.ApplyResources(this.CommunicationSettings, "CommunicationSettings");
            this.CommunicationSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CommunicationSettings.Name = "CommunicationSettings";
            this.CommunicationSettings.Click += new System.EventHandler(this.CommunicationParameterSetting);
            // 
            // ReadGTStatus
            // 
            resources.ApplyResources(this.ReadGTStatus, "ReadGTStatus");
            this.ReadGTStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ReadGTStatus.Name = "ReadGTStatus";
            this.ReadGTStatus.Click += new System.EventHandler(this.ReadDeviceStatus);
            // 
            // UploadFromGTorPLC
            // 
            resources.ApplyResources(this.UploadFromGTorPLC, "UploadFromGTorPLC");
            this.UploadFromGTorPLC.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.UploadFromGTorPLC.Name = "UploadFromGTorPLC";
            this.UploadFromGTorPLC.Click += new System.EventHandler(this.Upload_Clicked);
            // 
            // DownloadFromGTorPLC
            // 
            resources.ApplyResources(this.DownloadFromGTorPLC, "DownloadFromGTorPLC");
            this.DownloadFromGTorPLC.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.DownloadFromGTorPLC.Name = "DownloadFromGTorPLC";
            this.DownloadFromGTorPLC.Click += new System.EventHandler(this.Download_Clicked);
            // 
            // toolStripSplitButton1
            // 
            resources.ApplyResources(this.toolStripSplitButton1, "toolStripSplitButton1");
            this.toolStripSplitButton1.Name = "toolStripSplitButton1";
            // 
            // ReadRTCButton
            // 
            resources.ApplyResources(this.ReadRTCButton, "ReadRTCButton");
            this.ReadRTCButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ReadRTCButton.Name = "ReadRTCButton";
            this.ReadRTCButton.Click += new System.EventHandler(this.ReadPLCTimeClick);
            // 
            // WriteRTCButton
            // 
            resources.ApplyResources(this.WriteRTCButton, "WriteRTCButton");
            this.WriteRTCButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.WriteRTCButton.Name = "WriteRTCButton";
            this.WriteRTCButton.Click += new System.EventHandler(this.WritePLCTimeClick);
            // 
            // tabPagePLC
            // 
            resources.ApplyResources(this.tabPagePLC, "tabPagePLC");
            this.tabPagePLC.Controls.Add(this.labelPLCFileName);
            this.tabPagePLC.Controls.Add(this.label16);
            this.tabPagePLC.Controls.Add(this.txtPLCPassword);
            this.tabPagePLC.Controls.Add(this.groupPLCDataregisterObjects);
            this.tabPagePLC.Controls.Add(this.label3);
            this.tabPagePLC.Controls.Add(this.labelPLC_Time);
            this.tabPagePLC.Controls.Add(this.label10);
            this.tabPagePLC.Controls.Add(this.labelPLCStatus);
            this.tabPagePLC.Controls.Add(this.label7);
            this.tabPagePLC.Controls.Add(this.labelPLCFirmwareVersion);
            this.tabPagePLC.Controls.Add(this.label6);
            this.tabPagePLC.Controls.Add(this.labelPLCType);
            this.tabPagePLC.Controls.Add(this.label5);
            this.errorProviderRanges.SetError(this.tabPagePLC, resources.GetString("tabPagePLC.Error"));
            this.helpProvider1.SetHelpKeyword(this.tabPagePLC, resources.GetString("tabPagePLC.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.tabPagePLC, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabPagePLC.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.tabPagePLC, resources.GetString("tabPagePLC.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.tabPagePLC, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabPagePLC.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.tabPagePLC, ((int)(resources.GetObject("tabPagePLC.IconPadding"))));
            this.tabPagePLC.Name = "tabPagePLC";
            this.helpProvider1.SetShowHelp(this.tabPagePLC, ((bool)(resources.GetObject("tabPagePLC.ShowHelp"))));
            this.toolTip1.SetToolTip(this.tabPagePLC, resources.GetString("tabPagePLC.ToolTip"));
            this.tabPagePLC.UseVisualStyleBackColor = true;
            // 
            // labelPLCFileName
            // 
            resources.ApplyResources(this.labelPLCFileName, "labelPLCFileName");
            this.errorProviderRanges.SetError(this.labelPLCFileName, resources.GetString("labelPLCFileName.Error"));
            this.helpProvider1.SetHelpKeyword(this.labelPLCFileName, resources.GetString("labelPLCFileName.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.labelPLCFileName, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelPLCFileName.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.labelPLCFileName, resources.GetString("labelPLCFileName.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.labelPLCFileName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelPLCFileName.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.labelPLCFileName, ((int)(resources.GetObject("labelPLCFileName.IconPadding"))));
            this.labelPLCFileName.Name = "labelPLCFileName";
            this.helpProvider1.SetShowHelp(this.labelPLCFileName, ((bool)(resources.GetObject("labelPLCFileName.ShowHelp"))));
            this.toolTip1.SetToolTip(this.labelPLCFileName, resources.GetString("labelPLCFileName.ToolTip"));
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.errorProviderRanges.SetError(this.label16, resources.GetString("label16.Error"));
            this.helpProvider1.SetHelpKeyword(this.label16, resources.GetString("label16.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.label16, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label16.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label16, resources.GetString("label16.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.label16, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label16.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.label16, ((int)(resources.GetObject("label16.IconPadding"))));
            this.label16.Name = "label16";
            this.helpProvider1.SetShowHelp(this.label16, ((bool)(resources.GetObject("label16.ShowHelp"))));
            this.toolTip1.SetToolTip(this.label16, resources.GetString("label16.ToolTip"));
            // 
            // txtPLCPassword
            // 
            resources.ApplyResources(this.txtPLCPassword, "txtPLCPassword");
            this.errorProviderRanges.SetError(this.txtPLCPassword, resources.GetString("txtPLCPassword.Error"));
            this.helpProvider1.SetHelpKeyword(this.txtPLCPassword, resources.GetString("txtPLCPassword.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.txtPLCPassword, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("txtPLCPassword.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.txtPLCPassword, resources.GetString("txtPLCPassword.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.txtPLCPassword, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtPLCPassword.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.txtPLCPassword, ((int)(resources.GetObject("txtPLCPassword.IconPadding"))));
            this.txtPLCPassword.Name = "txtPLCPassword";
            this.txtPLCPassword.PasswordChar = '*';
            this.helpProvider1.SetShowHelp(this.txtPLCPassword, ((bool)(resources.GetObject("txtPLCPassword.ShowHelp"))));
            this.toolTip1.SetToolTip(this.txtPLCPassword, resources.GetString("txtPLCPassword.ToolTip"));
            // 
            // groupPLCDataregisterObjects
            // 
            resources.ApplyResources(this.groupPLCDataregisterObjects, "groupPLCDataregisterObjects");
            this.groupPLCDataregisterObjects.Controls.Add(this.checkBoxOverwriteRetainRegister);
            this.groupPLCDataregisterObjects.Controls.Add(this.checkBoxProgramSystemregisterDownload);
            this.groupPLCDataregisterObjects.Controls.Add(this.lableDT_Size);
            this.groupPLCDataregisterObjects.Controls.Add(this.textWriteFirstAddress_DT);
            this.groupPLCDataregisterObjects.Controls.Add(this.checkFlash);
            this.groupPLCDataregisterObjects.Controls.Add(this.checkRegisterWR);
            this.groupPLCDataregisterObjects.Controls.Add(this.checkRegisterLD);
            this.groupPLCDataregisterObjects.Controls.Add(this.textWriteLastAddress_EV);
            this.groupPLCDataregisterObjects.Controls.Add(this.label2);
            this.groupPLCDataregisterObjects.Controls.Add(this.textWriteLastAddress_DT);
            this.groupPLCDataregisterObjects.Controls.Add(this.checkRegisterWL);
            this.groupPLCDataregisterObjects.Controls.Add(this.label9);
            this.groupPLCDataregisterObjects.Controls.Add(this.label1);
            this.groupPLCDataregisterObjects.Controls.Add(this.checkRegisterDT);
            this.groupPLCDataregisterObjects.Controls.Add(this.textWriteLastAddress_WL);
            this.groupPLCDataregisterObjects.Controls.Add(this.lableSV_Size);
            this.groupPLCDataregisterObjects.Controls.Add(this.textWriteFirstAddress_SV);
            this.groupPLCDataregisterObjects.Controls.Add(this.textWriteLastAddress_WR);
            this.groupPLCDataregisterObjects.Controls.Add(this.lableWR_Size);
            this.groupPLCDataregisterObjects.Controls.Add(this.textWriteLastAddress_LD);
            this.groupPLCDataregisterObjects.Controls.Add(this.lableLD_Size);
            this.groupPLCDataregisterObjects.Controls.Add(this.textWriteFirstAddress_WR);
            this.groupPLCDataregisterObjects.Controls.Add(this.checkRegisterFL);
            this.groupPLCDataregisterObjects.Controls.Add(this.textWriteFirstAddress_LD);
            this.groupPLCDataregisterObjects.Controls.Add(this.textWriteLastAddress_SV);
            this.groupPLCDataregisterObjects.Controls.Add(this.lableEV_Size);
            this.groupPLCDataregisterObjects.Controls.Add(this.checkRegisterSV);
            this.groupPLCDataregisterObjects.Controls.Add(this.lableWL_Size);
            this.groupPLCDataregisterObjects.Controls.Add(this.textWriteFirstAddress_EV);
            this.groupPLCDataregisterObjects.Controls.Add(this.textWriteFirstAddress_WL);
            this.groupPLCDataregisterObjects.Controls.Add(this.checkRegisterEV);
            this.groupPLCDataregisterObjects.Controls.Add(this.lableFL_Size);
            this.groupPLCDataregisterObjects.Controls.Add(this.textWriteLastAddress_FL);
            this.groupPLCDataregisterObjects.Controls.Add(this.textWriteFirstAddress_FL);
            this.errorProviderRanges.SetError(this.groupPLCDataregisterObjects, resources.GetString("groupPLCDataregisterObjects.Error"));
            this.helpProvider1.SetHelpKeyword(this.groupPLCDataregisterObjects, resources.GetString("groupPLCDataregisterObjects.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.groupPLCDataregisterObjects, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupPLCDataregisterObjects.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.groupPLCDataregisterObjects, resources.GetString("groupPLCDataregisterObjects.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.groupPLCDataregisterObjects, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupPLCDataregisterObjects.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.groupPLCDataregisterObjects, ((int)(resources.GetObject("groupPLCDataregisterObjects.IconPadding"))));
            this.groupPLCDataregisterObjects.Name = "groupPLCDataregisterObjects";
            this.helpProvider1.SetShowHelp(this.groupPLCDataregisterObjects, ((bool)(resources.GetObject("groupPLCDataregisterObjects.ShowHelp"))));
            this.groupPLCDataregisterObjects.TabStop = false;
            this.toolTip1.SetToolTip(this.groupPLCDataregisterObjects, resources.GetString("groupPLCDataregisterObjects.ToolTip"));
            // 
            // lableDT_Size
            // 
            resources.ApplyResources(this.lableDT_Size, "lableDT_Size");
            this.errorProviderRanges.SetError(this.lableDT_Size, resources.GetString("lableDT_Size.Error"));
            this.helpProvider1.SetHelpKeyword(this.lableDT_Size, resources.GetString("lableDT_Size.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lableDT_Size, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lableDT_Size.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lableDT_Size, resources.GetString("lableDT_Size.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.lableDT_Size, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lableDT_Size.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.lableDT_Size, ((int)(resources.GetObject("lableDT_Size.IconPadding"))));
            this.lableDT_Size.Name = "lableDT_Size";
            this.helpProvider1.SetShowHelp(this.lableDT_Size, ((bool)(resources.GetObject("lableDT_Size.ShowHelp"))));
            this.toolTip1.SetToolTip(this.lableDT_Size, resources.GetString("lableDT_Size.ToolTip"));
            // 
            // textWriteFirstAddress_DT
            // 
            resources.ApplyResources(this.textWriteFirstAddress_DT, "textWriteFirstAddress_DT");
            this.errorProviderRanges.SetError(this.textWriteFirstAddress_DT, resources.GetString("textWriteFirstAddress_DT.Error"));
            this.helpProvider1.SetHelpKeyword(this.textWriteFirstAddress_DT, resources.GetString("textWriteFirstAddress_DT.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.textWriteFirstAddress_DT, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("textWriteFirstAddress_DT.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.textWriteFirstAddress_DT, resources.GetString("textWriteFirstAddress_DT.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.textWriteFirstAddress_DT, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textWriteFirstAddress_DT.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.textWriteFirstAddress_DT, ((int)(resources.GetObject("textWriteFirstAddress_DT.IconPadding"))));
            this.textWriteFirstAddress_DT.Name = "textWriteFirstAddress_DT";
            this.helpProvider1.SetShowHelp(this.textWriteFirstAddress_DT, ((bool)(resources.GetObject("textWriteFirstAddress_DT.ShowHelp"))));
            this.toolTip1.SetToolTip(this.textWriteFirstAddress_DT, resources.GetString("textWriteFirstAddress_DT.ToolTip"));
            this.textWriteFirstAddress_DT.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VerifyNumericInput);
            this.textWriteFirstAddress_DT.Validated += new System.EventHandler(this.textWriteAddress_DT_Validated);
            // 
            // textWriteLastAddress_EV
            // 
            resources.ApplyResources(this.textWriteLastAddress_EV, "textWriteLastAddress_EV");
            this.errorProviderRanges.SetError(this.textWriteLastAddress_EV, resources.GetString("textWriteLastAddress_EV.Error"));
            this.helpProvider1.SetHelpKeyword(this.textWriteLastAddress_EV, resources.GetString("textWriteLastAddress_EV.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.textWriteLastAddress_EV, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("textWriteLastAddress_EV.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.textWriteLastAddress_EV, resources.GetString("textWriteLastAddress_EV.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.textWriteLastAddress_EV, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textWriteLastAddress_EV.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.textWriteLastAddress_EV, ((int)(resources.GetObject("textWriteLastAddress_EV.IconPadding"))));
            this.textWriteLastAddress_EV.Name = "textWriteLastAddress_EV";
            this.helpProvider1.SetShowHelp(this.textWriteLastAddress_EV, ((bool)(resources.GetObject("textWriteLastAddress_EV.ShowHelp"))));
            this.toolTip1.SetToolTip(this.textWriteLastAddress_EV, resources.GetString("textWriteLastAddress_EV.ToolTip"));
            this.textWriteLastAddress_EV.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VerifyNumericInput);
            this.textWriteLastAddress_EV.Validated += new System.EventHandler(this.textWriteAddress_EV_Validated);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.errorProviderRanges.SetError(this.label2, resources.GetString("label2.Error"));
            this.helpProvider1.SetHelpKeyword(this.label2, resources.GetString("label2.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.label2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label2.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label2, resources.GetString("label2.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding"))));
            this.label2.Name = "label2";
            this.helpProvider1.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // textWriteLastAddress_DT
            // 
            resources.ApplyResources(this.textWriteLastAddress_DT, "textWriteLastAddress_DT");
            this.errorProviderRanges.SetError(this.textWriteLastAddress_DT, resources.GetString("textWriteLastAddress_DT.Error"));
            this.helpProvider1.SetHelpKeyword(this.textWriteLastAddress_DT, resources.GetString("textWriteLastAddress_DT.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.textWriteLastAddress_DT, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("textWriteLastAddress_DT.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.textWriteLastAddress_DT, resources.GetString("textWriteLastAddress_DT.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.textWriteLastAddress_DT, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textWriteLastAddress_DT.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.textWriteLastAddress_DT, ((int)(resources.GetObject("textWriteLastAddress_DT.IconPadding"))));
            this.textWriteLastAddress_DT.Name = "textWriteLastAddress_DT";
            this.helpProvider1.SetShowHelp(this.textWriteLastAddress_DT, ((bool)(resources.GetObject("textWriteLastAddress_DT.ShowHelp"))));
            this.toolTip1.SetToolTip(this.textWriteLastAddress_DT, resources.GetString("textWriteLastAddress_DT.ToolTip"));
            this.textWriteLastAddress_DT.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VerifyNumericInput);
            this.textWriteLastAddress_DT.Validated += new System.EventHandler(this.textWriteAddress_DT_Validated);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.errorProviderRanges.SetError(this.label9, resources.GetString("label9.Error"));
            this.helpProvider1.SetHelpKeyword(this.label9, resources.GetString("label9.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.label9, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label9.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label9, resources.GetString("label9.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.label9, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label9.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.label9, ((int)(resources.GetObject("label9.IconPadding"))));
            this.label9.Name = "label9";
            this.helpProvider1.SetShowHelp(this.label9, ((bool)(resources.GetObject("label9.ShowHelp"))));
            this.toolTip1.SetToolTip(this.label9, resources.GetString("label9.ToolTip"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.errorProviderRanges.SetError(this.label1, resources.GetString("label1.Error"));
            this.helpProvider1.SetHelpKeyword(this.label1, resources.GetString("label1.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.label1.Name = "label1";
            this.helpProvider1.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // textWriteLastAddress_WL
            // 
            resources.ApplyResources(this.textWriteLastAddress_WL, "textWriteLastAddress_WL");
            this.errorProviderRanges.SetError(this.textWriteLastAddress_WL, resources.GetString("textWriteLastAddress_WL.Error"));
            this.helpProvider1.SetHelpKeyword(this.textWriteLastAddress_WL, resources.GetString("textWriteLastAddress_WL.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.textWriteLastAddress_WL, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("textWriteLastAddress_WL.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.textWriteLastAddress_WL, resources.GetString("textWriteLastAddress_WL.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.textWriteLastAddress_WL, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textWriteLastAddress_WL.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.textWriteLastAddress_WL, ((int)(resources.GetObject("textWriteLastAddress_WL.IconPadding"))));
            this.textWriteLastAddress_WL.Name = "textWriteLastAddress_WL";
            this.helpProvider1.SetShowHelp(this.textWriteLastAddress_WL, ((bool)(resources.GetObject("textWriteLastAddress_WL.ShowHelp"))));
            this.toolTip1.SetToolTip(this.textWriteLastAddress_WL, resources.GetString("textWriteLastAddress_WL.ToolTip"));
            this.textWriteLastAddress_WL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VerifyNumericInput);
            this.textWriteLastAddress_WL.Validated += new System.EventHandler(this.textWriteAddress_WL_Validated);
            // 
            // lableSV_Size
            // 
            resources.ApplyResources(this.lableSV_Size, "lableSV_Size");
            this.errorProviderRanges.SetError(this.lableSV_Size, resources.GetString("lableSV_Size.Error"));
            this.helpProvider1.SetHelpKeyword(this.lableSV_Size, resources.GetString("lableSV_Size.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lableSV_Size, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lableSV_Size.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lableSV_Size, resources.GetString("lableSV_Size.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.lableSV_Size, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lableSV_Size.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.lableSV_Size, ((int)(resources.GetObject("lableSV_Size.IconPadding"))));
            this.lableSV_Size.Name = "lableSV_Size";
            this.helpProvider1.SetShowHelp(this.lableSV_Size, ((bool)(resources.GetObject("lableSV_Size.ShowHelp"))));
            this.toolTip1.SetToolTip(this.lableSV_Size, resources.GetString("lableSV_Size.ToolTip"));
            // 
            // textWriteFirstAddress_SV
            // 
            resources.ApplyResources(this.textWriteFirstAddress_SV, "textWriteFirstAddress_SV");
            this.errorProviderRanges.SetError(this.textWriteFirstAddress_SV, resources.GetString("textWriteFirstAddress_SV.Error"));
            this.helpProvider1.SetHelpKeyword(this.textWriteFirstAddress_SV, resources.GetString("textWriteFirstAddress_SV.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.textWriteFirstAddress_SV, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("textWriteFirstAddress_SV.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.textWriteFirstAddress_SV, resources.GetString("textWriteFirstAddress_SV.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.textWriteFirstAddress_SV, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textWriteFirstAddress_SV.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.textWriteFirstAddress_SV, ((int)(resources.GetObject("textWriteFirstAddress_SV.IconPadding"))));
            this.textWriteFirstAddress_SV.Name = "textWriteFirstAddress_SV";
            this.helpProvider1.SetShowHelp(this.textWriteFirstAddress_SV, ((bool)(resources.GetObject("textWriteFirstAddress_SV.ShowHelp"))));
            this.toolTip1.SetToolTip(this.textWriteFirstAddress_SV, resources.GetString("textWriteFirstAddress_SV.ToolTip"));
            this.textWriteFirstAddress_SV.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VerifyNumericInput);
            this.textWriteFirstAddress_SV.Validated += new System.EventHandler(this.textWriteAddress_SV_Validated);
            // 
            // textWriteLastAddress_WR
            // 
            resources.ApplyResources(this.textWriteLastAddress_WR, "textWriteLastAddress_WR");
            this.errorProviderRanges.SetError(this.textWriteLastAddress_WR, resources.GetString("textWriteLastAddress_WR.Error"));
            this.helpProvider1.SetHelpKeyword(this.textWriteLastAddress_WR, resources.GetString("textWriteLastAddress_WR.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.textWriteLastAddress_WR, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("textWriteLastAddress_WR.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.textWriteLastAddress_WR, resources.GetString("textWriteLastAddress_WR.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.textWriteLastAddress_WR, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textWriteLastAddress_WR.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.textWriteLastAddress_WR, ((int)(resources.GetObject("textWriteLastAddress_WR.IconPadding"))));
            this.textWriteLastAddress_WR.Name = "textWriteLastAddress_WR";
            this.helpProvider1.SetShowHelp(this.textWriteLastAddress_WR, ((bool)(resources.GetObject("textWriteLastAddress_WR.ShowHelp"))));
            this.toolTip1.SetToolTip(this.textWriteLastAddress_WR, resources.GetString("textWriteLastAddress_WR.ToolTip"));
            this.textWriteLastAddress_WR.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VerifyNumericInput);
            this.textWriteLastAddress_WR.Validated += new System.EventHandler(this.textWriteAddress_WR_Validated);
            // 
            // lableWR_Size
            // 
            resources.ApplyResources(this.lableWR_Size, "lableWR_Size");
            this.errorProviderRanges.SetError(this.lableWR_Size, resources.GetString("lableWR_Size.Error"));
            this.helpProvider1.SetHelpKeyword(this.lableWR_Size, resources.GetString("lableWR_Size.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lableWR_Size, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lableWR_Size.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lableWR_Size, resources.GetString("lableWR_Size.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.lableWR_Size, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lableWR_Size.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.lableWR_Size, ((int)(resources.GetObject("lableWR_Size.IconPadding"))));
            this.lableWR_Size.Name = "lableWR_Size";
            this.helpProvider1.SetShowHelp(this.lableWR_Size, ((bool)(resources.GetObject("lableWR_Size.ShowHelp"))));
            this.toolTip1.SetToolTip(this.lableWR_Size, resources.GetString("lableWR_Size.ToolTip"));
            // 
            // textWriteLastAddress_LD
            // 
            resources.ApplyResources(this.textWriteLastAddress_LD, "textWriteLastAddress_LD");
            this.errorProviderRanges.SetError(this.textWriteLastAddress_LD, resources.GetString("textWriteLastAddress_LD.Error"));
            this.helpProvider1.SetHelpKeyword(this.textWriteLastAddress_LD, resources.GetString("textWriteLastAddress_LD.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.textWriteLastAddress_LD, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("textWriteLastAddress_LD.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.textWriteLastAddress_LD, resources.GetString("textWriteLastAddress_LD.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.textWriteLastAddress_LD, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textWriteLastAddress_LD.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.textWriteLastAddress_LD, ((int)(resources.GetObject("textWriteLastAddress_LD.IconPadding"))));
            this.textWriteLastAddress_LD.Name = "textWriteLastAddress_LD";
            this.helpProvider1.SetShowHelp(this.textWriteLastAddress_LD, ((bool)(resources.GetObject("textWriteLastAddress_LD.ShowHelp"))));
            this.toolTip1.SetToolTip(this.textWriteLastAddress_LD, resources.GetString("textWriteLastAddress_LD.ToolTip"));
            this.textWriteLastAddress_LD.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VerifyNumericInput);
            this.textWriteLastAddress_LD.Validated += new System.EventHandler(this.textWriteAddress_LD_Validated);
            // 
            // lableLD_Size
            // 
            resources.ApplyResources(this.lableLD_Size, "lableLD_Size");
            this.errorProviderRanges.SetError(this.lableLD_Size, resources.GetString("lableLD_Size.Error"));
            this.helpProvider1.SetHelpKeyword(this.lableLD_Size, resources.GetString("lableLD_Size.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lableLD_Size, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lableLD_Size.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lableLD_Size, resources.GetString("lableLD_Size.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.lableLD_Size, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lableLD_Size.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.lableLD_Size, ((int)(resources.GetObject("lableLD_Size.IconPadding"))));
            this.lableLD_Size.Name = "lableLD_Size";
            this.helpProvider1.SetShowHelp(this.lableLD_Size, ((bool)(resources.GetObject("lableLD_Size.ShowHelp"))));
            this.toolTip1.SetToolTip(this.lableLD_Size, resources.GetString("lableLD_Size.ToolTip"));
            // 
            // textWriteFirstAddress_WR
            // 
            resources.ApplyResources(this.textWriteFirstAddress_WR, "textWriteFirstAddress_WR");
            this.errorProviderRanges.SetError(this.textWriteFirstAddress_WR, resources.GetString("textWriteFirstAddress_WR.Error"));
            this.helpProvider1.SetHelpKeyword(this.textWriteFirstAddress_WR, resources.GetString("textWriteFirstAddress_WR.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.textWriteFirstAddress_WR, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("textWriteFirstAddress_WR.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.textWriteFirstAddress_WR, resources.GetString("textWriteFirstAddress_WR.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.textWriteFirstAddress_WR, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textWriteFirstAddress_WR.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.textWriteFirstAddress_WR, ((int)(resources.GetObject("textWriteFirstAddress_WR.IconPadding"))));
            this.textWriteFirstAddress_WR.Name = "textWriteFirstAddress_WR";
            this.helpProvider1.SetShowHelp(this.textWriteFirstAddress_WR, ((bool)(resources.GetObject("textWriteFirstAddress_WR.ShowHelp"))));
            this.toolTip1.SetToolTip(this.textWriteFirstAddress_WR, resources.GetString("textWriteFirstAddress_WR.ToolTip"));
            this.textWriteFirstAddress_WR.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VerifyNumericInput);
            this.textWriteFirstAddress_WR.Validated += new System.EventHandler(this.textWriteAddress_WR_Validated);
            // 
            // textWriteFirstAddress_LD
            // 
            resources.ApplyResources(this.textWriteFirstAddress_LD, "textWriteFirstAddress_LD");
            this.errorProviderRanges.SetError(this.textWriteFirstAddress_LD, resources.GetString("textWriteFirstAddress_LD.Error"));
            this.helpProvider1.SetHelpKeyword(this.textWriteFirstAddress_LD, resources.GetString("textWriteFirstAddress_LD.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.textWriteFirstAddress_LD, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("textWriteFirstAddress_LD.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.textWriteFirstAddress_LD, resources.GetString("textWriteFirstAddress_LD.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.textWriteFirstAddress_LD, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textWriteFirstAddress_LD.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.textWriteFirstAddress_LD, ((int)(resources.GetObject("textWriteFirstAddress_LD.IconPadding"))));
            this.textWriteFirstAddress_LD.Name = "textWriteFirstAddress_LD";
            this.helpProvider1.SetShowHelp(this.textWriteFirstAddress_LD, ((bool)(resources.GetObject("textWriteFirstAddress_LD.ShowHelp"))));
            this.toolTip1.SetToolTip(this.textWriteFirstAddress_LD, resources.GetString("textWriteFirstAddress_LD.ToolTip"));
            this.textWriteFirstAddress_LD.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VerifyNumericInput);
            this.textWriteFirstAddress_LD.Validated += new System.EventHandler(this.textWriteAddress_LD_Validated);
            // 
            // textWriteLastAddress_SV
            // 
            resources.ApplyResources(this.textWriteLastAddress_SV, "textWriteLastAddress_SV");
            this.errorProviderRanges.SetError(this.textWriteLastAddress_SV, resources.GetString("textWriteLastAddress_SV.Error"));
            this.helpProvider1.SetHelpKeyword(this.textWriteLastAddress_SV, resources.GetString("textWriteLastAddress_SV.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.textWriteLastAddress_SV, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("textWriteLastAddress_SV.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.textWriteLastAddress_SV, resources.GetString("textWriteLastAddress_SV.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.textWriteLastAddress_SV, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textWriteLastAddress_SV.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.textWriteLastAddress_SV, ((int)(resources.GetObject("textWriteLastAddress_SV.IconPadding"))));
            this.textWriteLastAddress_SV.Name = "textWriteLastAddress_SV";
            this.helpProvider1.SetShowHelp(this.textWriteLastAddress_SV, ((bool)(resources.GetObject("textWriteLastAddress_SV.ShowHelp"))));
            this.toolTip1.SetToolTip(this.textWriteLastAddress_SV, resources.GetString("textWriteLastAddress_SV.ToolTip"));
            this.textWriteLastAddress_SV.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VerifyNumericInput);
            this.textWriteLastAddress_SV.Validated += new System.EventHandler(this.textWriteAddress_SV_Validated);
            // 
            // lableEV_Size
            // 
            resources.ApplyResources(this.lableEV_Size, "lableEV_Size");
            this.errorProviderRanges.SetError(this.lableEV_Size, resources.GetString("lableEV_Size.Error"));
            this.helpProvider1.SetHelpKeyword(this.lableEV_Size, resources.GetString("lableEV_Size.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lableEV_Size, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lableEV_Size.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lableEV_Size, resources.GetString("lableEV_Size.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.lableEV_Size, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lableEV_Size.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.lableEV_Size, ((int)(resources.GetObject("lableEV_Size.IconPadding"))));
            this.lableEV_Size.Name = "lableEV_Size";
            this.helpProvider1.SetShowHelp(this.lableEV_Size, ((bool)(resources.GetObject("lableEV_Size.ShowHelp"))));
            this.toolTip1.SetToolTip(this.lableEV_Size, resources.GetString("lableEV_Size.ToolTip"));
            // 
            // lableWL_Size
            // 
            resources.ApplyResources(this.lableWL_Size, "lableWL_Size");
            this.errorProviderRanges.SetError(this.lableWL_Size, resources.GetString("lableWL_Size.Error"));
            this.helpProvider1.SetHelpKeyword(this.lableWL_Size, resources.GetString("lableWL_Size.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lableWL_Size, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lableWL_Size.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lableWL_Size, resources.GetString("lableWL_Size.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.lableWL_Size, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lableWL_Size.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.lableWL_Size, ((int)(resources.GetObject("lableWL_Size.IconPadding"))));
            this.lableWL_Size.Name = "lableWL_Size";
            this.helpProvider1.SetShowHelp(this.lableWL_Size, ((bool)(resources.GetObject("lableWL_Size.ShowHelp"))));
            this.toolTip1.SetToolTip(this.lableWL_Size, resources.GetString("lableWL_Size.ToolTip"));
            // 
            // textWriteFirstAddress_EV
            // 
            resources.ApplyResources(this.textWriteFirstAddress_EV, "textWriteFirstAddress_EV");
            this.errorProviderRanges.SetError(this.textWriteFirstAddress_EV, resources.GetString("textWriteFirstAddress_EV.Error"));
            this.helpProvider1.SetHelpKeyword(this.textWriteFirstAddress_EV, resources.GetString("textWriteFirstAddress_EV.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.textWriteFirstAddress_EV, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("textWriteFirstAddress_EV.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.textWriteFirstAddress_EV, resources.GetString("textWriteFirstAddress_EV.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.textWriteFirstAddress_EV, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textWriteFirstAddress_EV.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.textWriteFirstAddress_EV, ((int)(resources.GetObject("textWriteFirstAddress_EV.IconPadding"))));
            this.textWriteFirstAddress_EV.Name = "textWriteFirstAddress_EV";
            this.helpProvider1.SetShowHelp(this.textWriteFirstAddress_EV, ((bool)(resources.GetObject("textWriteFirstAddress_EV.ShowHelp"))));
            this.toolTip1.SetToolTip(this.textWriteFirstAddress_EV, resources.GetString("textWriteFirstAddress_EV.ToolTip"));
            this.textWriteFirstAddress_EV.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VerifyNumericInput);
            this.textWriteFirstAddress_EV.Validated += new System.EventHandler(this.textWriteAddress_EV_Validated);
            // 
            // textWriteFirstAddress_WL
            // 
            resources.ApplyResources(this.textWriteFirstAddress_WL, "textWriteFirstAddress_WL");
            this.errorProviderRanges.SetError(this.textWriteFirstAddress_WL, resources.GetString("textWriteFirstAddress_WL.Error"));
            this.helpProvider1.SetHelpKeyword(this.textWriteFirstAddress_WL, resources.GetString("textWriteFirstAddress_WL.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.textWriteFirstAddress_WL, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("textWriteFirstAddress_WL.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.textWriteFirstAddress_WL, resources.GetString("textWriteFirstAddress_WL.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.textWriteFirstAddress_WL, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textWriteFirstAddress_WL.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.textWriteFirstAddress_WL, ((int)(resources.GetObject("textWriteFirstAddress_WL.IconPadding"))));
            this.textWriteFirstAddress_WL.Name = "textWriteFirstAddress_WL";
            this.helpProvider1.SetShowHelp(this.textWriteFirstAddress_WL, ((bool)(resources.GetObject("textWriteFirstAddress_WL.ShowHelp"))));
            this.toolTip1.SetToolTip(this.textWriteFirstAddress_WL, resources.GetString("textWriteFirstAddress_WL.ToolTip"));
            this.textWriteFirstAddress_WL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VerifyNumericInput);
            this.textWriteFirstAddress_WL.Validated += new System.EventHandler(this.textWriteAddress_WL_Validated);
            // 
            // lableFL_Size
            // 
            resources.ApplyResources(this.lableFL_Size, "lableFL_Size");
            this.errorProviderRanges.SetError(this.lableFL_Size, resources.GetString("lableFL_Size.Error"));
            this.helpProvider1.SetHelpKeyword(this.lableFL_Size, resources.GetString("lableFL_Size.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lableFL_Size, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lableFL_Size.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lableFL_Size, resources.GetString("lableFL_Size.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.lableFL_Size, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lableFL_Size.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.lableFL_Size, ((int)(resources.GetObject("lableFL_Size.IconPadding"))));
            this.lableFL_Size.Name = "lableFL_Size";
            this.helpProvider1.SetShowHelp(this.lableFL_Size, ((bool)(resources.GetObject("lableFL_Size.ShowHelp"))));
            this.toolTip1.SetToolTip(this.lableFL_Size, resources.GetString("lableFL_Size.ToolTip"));
            // 
            // textWriteLastAddress_FL
            // 
            resources.ApplyResources(this.textWriteLastAddress_FL, "textWriteLastAddress_FL");
            this.errorProviderRanges.SetError(this.textWriteLastAddress_FL, resources.GetString("textWriteLastAddress_FL.Error"));
            this.helpProvider1.SetHelpKeyword(this.textWriteLastAddress_FL, resources.GetString("textWriteLastAddress_FL.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.textWriteLastAddress_FL, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("textWriteLastAddress_FL.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.textWriteLastAddress_FL, resources.GetString("textWriteLastAddress_FL.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.textWriteLastAddress_FL, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textWriteLastAddress_FL.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.textWriteLastAddress_FL, ((int)(resources.GetObject("textWriteLastAddress_FL.IconPadding"))));
            this.textWriteLastAddress_FL.Name = "textWriteLastAddress_FL";
            this.helpProvider1.SetShowHelp(this.textWriteLastAddress_FL, ((bool)(resources.GetObject("textWriteLastAddress_FL.ShowHelp"))));
            this.toolTip1.SetToolTip(this.textWriteLastAddress_FL, resources.GetString("textWriteLastAddress_FL.ToolTip"));
            this.textWriteLastAddress_FL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VerifyNumericInput);
            this.textWriteLastAddress_FL.Validated += new System.EventHandler(this.textWriteAddress_FL_Validated);
            // 
            // textWriteFirstAddress_FL
            // 
            resources.ApplyResources(this.textWriteFirstAddress_FL, "textWriteFirstAddress_FL");
            this.errorProviderRanges.SetError(this.textWriteFirstAddress_FL, resources.GetString("textWriteFirstAddress_FL.Error"));
            this.helpProvider1.SetHelpKeyword(this.textWriteFirstAddress_FL, resources.GetString("textWriteFirstAddress_FL.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.textWriteFirstAddress_FL, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("textWriteFirstAddress_FL.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.textWriteFirstAddress_FL, resources.GetString("textWriteFirstAddress_FL.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.textWriteFirstAddress_FL, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textWriteFirstAddress_FL.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.textWriteFirstAddress_FL, ((int)(resources.GetObject("textWriteFirstAddress_FL.IconPadding"))));
            this.textWriteFirstAddress_FL.Name = "textWriteFirstAddress_FL";
            this.helpProvider1.SetShowHelp(this.textWriteFirstAddress_FL, ((bool)(resources.GetObject("textWriteFirstAddress_FL.ShowHelp"))));
            this.toolTip1.SetToolTip(this.textWriteFirstAddress_FL, resources.GetString("textWriteFirstAddress_FL.ToolTip"));
            this.textWriteFirstAddress_FL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VerifyNumericInput);
            this.textWriteFirstAddress_FL.Validated += new System.EventHandler(this.textWriteAddress_FL_Validated);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.errorProviderRanges.SetError(this.label3, resources.GetString("label3.Error"));
            this.helpProvider1.SetHelpKeyword(this.label3, resources.GetString("label3.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.label3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label3.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label3, resources.GetString("label3.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.label3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label3.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.label3, ((int)(resources.GetObject("label3.IconPadding"))));
            this.label3.Name = "label3";
            this.helpProvider1.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // labelPLC_Time
            // 
            resources.ApplyResources(this.labelPLC_Time, "labelPLC_Time");
            this.errorProviderRanges.SetError(this.labelPLC_Time, resources.GetString("labelPLC_Time.Error"));
            this.helpProvider1.SetHelpKeyword(this.labelPLC_Time, resources.GetString("labelPLC_Time.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.labelPLC_Time, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelPLC_Time.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.labelPLC_Time, resources.GetString("labelPLC_Time.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.labelPLC_Time, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelPLC_Time.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.labelPLC_Time, ((int)(resources.GetObject("labelPLC_Time.IconPadding"))));
            this.labelPLC_Time.Name = "labelPLC_Time";
            this.helpProvider1.SetShowHelp(this.labelPLC_Time, ((bool)(resources.GetObject("labelPLC_Time.ShowHelp"))));
            this.toolTip1.SetToolTip(this.labelPLC_Time, resources.GetString("labelPLC_Time.ToolTip"));
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.errorProviderRanges.SetError(this.label10, resources.GetString("label10.Error"));
            this.helpProvider1.SetHelpKeyword(this.label10, resources.GetString("label10.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.label10, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label10.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label10, resources.GetString("label10.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.label10, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label10.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.label10, ((int)(resources.GetObject("label10.IconPadding"))));
            this.label10.Name = "label10";
            this.helpProvider1.SetShowHelp(this.label10, ((bool)(resources.GetObject("label10.ShowHelp"))));
            this.toolTip1.SetToolTip(this.label10, resources.GetString("label10.ToolTip"));
            // 
            // labelPLCStatus
            // 
            resources.ApplyResources(this.labelPLCStatus, "labelPLCStatus");
            this.errorProviderRanges.SetError(this.labelPLCStatus, resources.GetString("labelPLCStatus.Error"));
            this.helpProvider1.SetHelpKeyword(this.labelPLCStatus, resources.GetString("labelPLCStatus.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.labelPLCStatus, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelPLCStatus.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.labelPLCStatus, resources.GetString("labelPLCStatus.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.labelPLCStatus, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelPLCStatus.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.labelPLCStatus, ((int)(resources.GetObject("labelPLCStatus.IconPadding"))));
            this.labelPLCStatus.Name = "labelPLCStatus";
            this.helpProvider1.SetShowHelp(this.labelPLCStatus, ((bool)(resources.GetObject("labelPLCStatus.ShowHelp"))));
            this.toolTip1.SetToolTip(this.labelPLCStatus, resources.GetString("labelPLCStatus.ToolTip"));
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.errorProviderRanges.SetError(this.label7, resources.GetString("label7.Error"));
            this.helpProvider1.SetHelpKeyword(this.label7, resources.GetString("label7.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.label7, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label7.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label7, resources.GetString("label7.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.label7, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label7.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.label7, ((int)(resources.GetObject("label7.IconPadding"))));
            this.label7.Name = "label7";
            this.helpProvider1.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
            this.toolTip1.SetToolTip(this.label7, resources.GetString("label7.ToolTip"));
            // 
            // labelPLCFirmwareVersion
            // 
            resources.ApplyResources(this.labelPLCFirmwareVersion, "labelPLCFirmwareVersion");
            this.errorProviderRanges.SetError(this.labelPLCFirmwareVersion, resources.GetString("labelPLCFirmwareVersion.Error"));
            this.helpProvider1.SetHelpKeyword(this.labelPLCFirmwareVersion, resources.GetString("labelPLCFirmwareVersion.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.labelPLCFirmwareVersion, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelPLCFirmwareVersion.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.labelPLCFirmwareVersion, resources.GetString("labelPLCFirmwareVersion.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.labelPLCFirmwareVersion, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelPLCFirmwareVersion.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.labelPLCFirmwareVersion, ((int)(resources.GetObject("labelPLCFirmwareVersion.IconPadding"))));
            this.labelPLCFirmwareVersion.Name = "labelPLCFirmwareVersion";
            this.helpProvider1.SetShowHelp(this.labelPLCFirmwareVersion, ((bool)(resources.GetObject("labelPLCFirmwareVersion.ShowHelp"))));
            this.toolTip1.SetToolTip(this.labelPLCFirmwareVersion, resources.GetString("labelPLCFirmwareVersion.ToolTip"));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.errorProviderRanges.SetError(this.label6, resources.GetString("label6.Error"));
            this.helpProvider1.SetHelpKeyword(this.label6, resources.GetString("label6.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.label6, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label6.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label6, resources.GetString("label6.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.label6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label6.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.label6, ((int)(resources.GetObject("label6.IconPadding"))));
            this.label6.Name = "label6";
            this.helpProvider1.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            this.toolTip1.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
            // 
            // labelPLCType
            // 
            resources.ApplyResources(this.labelPLCType, "labelPLCType");
            this.errorProviderRanges.SetError(this.labelPLCType, resources.GetString("labelPLCType.Error"));
            this.helpProvider1.SetHelpKeyword(this.labelPLCType, resources.GetString("labelPLCType.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.labelPLCType, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelPLCType.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.labelPLCType, resources.GetString("labelPLCType.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.labelPLCType, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelPLCType.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.labelPLCType, ((int)(resources.GetObject("labelPLCType.IconPadding"))));
            this.labelPLCType.Name = "labelPLCType";
            this.helpProvider1.SetShowHelp(this.labelPLCType, ((bool)(resources.GetObject("labelPLCType.ShowHelp"))));
            this.toolTip1.SetToolTip(this.labelPLCType, resources.GetString("labelPLCType.ToolTip"));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.errorProviderRanges.SetError(this.label5, resources.GetString("label5.Error"));
            this.helpProvider1.SetHelpKeyword(this.label5, resources.GetString("label5.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.label5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label5.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label5, resources.GetString("label5.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.label5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label5.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.label5, ((int)(resources.GetObject("label5.IconPadding"))));
            this.label5.Name = "label5";
            this.helpProvider1.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            this.toolTip1.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            // 
            // tabPageGT
            // 
            resources.ApplyResources(this.tabPageGT, "tabPageGT");
            this.tabPageGT.Controls.Add(this.labelGTFileName);
            this.tabPageGT.Controls.Add(this.chkUploadFirmwareWithProject);
            this.tabPageGT.Controls.Add(this.label14);
            this.tabPageGT.Controls.Add(this.txtGTPassword);
            this.tabPageGT.Controls.Add(this.labelGTDriverVersion);
            this.tabPageGT.Controls.Add(this.label4);
            this.tabPageGT.Controls.Add(this.labelGTFirmwareVersion);
            this.tabPageGT.Controls.Add(this.label13);
            this.tabPageGT.Controls.Add(this.label20);
            this.tabPageGT.Controls.Add(this.label18);
            this.tabPageGT.Controls.Add(this.labelGTPanelType);
            this.errorProviderRanges.SetError(this.tabPageGT, resources.GetString("tabPageGT.Error"));
            this.helpProvider1.SetHelpKeyword(this.tabPageGT, resources.GetString("tabPageGT.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.tabPageGT, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabPageGT.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.tabPageGT, resources.GetString("tabPageGT.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.tabPageGT, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabPageGT.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.tabPageGT, ((int)(resources.GetObject("tabPageGT.IconPadding"))));
            this.tabPageGT.Name = "tabPageGT";
            this.helpProvider1.SetShowHelp(this.tabPageGT, ((bool)(resources.GetObject("tabPageGT.ShowHelp"))));
            this.toolTip1.SetToolTip(this.tabPageGT, resources.GetString("tabPageGT.ToolTip"));
            this.tabPageGT.UseVisualStyleBackColor = true;
            // 
            // labelGTFileName
            // 
            resources.ApplyResources(this.labelGTFileName, "labelGTFileName");
            this.errorProviderRanges.SetError(this.labelGTFileName, resources.GetString("labelGTFileName.Error"));
            this.helpProvider1.SetHelpKeyword(this.labelGTFileName, resources.GetString("labelGTFileName.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.labelGTFileName, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelGTFileName.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.labelGTFileName, resources.GetString("labelGTFileName.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.labelGTFileName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelGTFileName.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.labelGTFileName, ((int)(resources.GetObject("labelGTFileName.IconPadding"))));
            this.labelGTFileName.Name = "labelGTFileName";
            this.helpProvider1.SetShowHelp(this.labelGTFileName, ((bool)(resources.GetObject("labelGTFileName.ShowHelp"))));
            this.toolTip1.SetToolTip(this.labelGTFileName, resources.GetString("labelGTFileName.ToolTip"));
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.errorProviderRanges.SetError(this.label14, resources.GetString("label14.Error"));
            this.helpProvider1.SetHelpKeyword(this.label14, resources.GetString("label14.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.label14, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label14.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label14, resources.GetString("label14.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.label14, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label14.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.label14, ((int)(resources.GetObject("label14.IconPadding"))));
            this.label14.Name = "label14";
            this.helpProvider1.SetShowHelp(this.label14, ((bool)(resources.GetObject("label14.ShowHelp"))));
            this.toolTip1.SetToolTip(this.label14, resources.GetString("label14.ToolTip"));
            // 
            // txtGTPassword
            // 
            resources.ApplyResources(this.txtGTPassword, "txtGTPassword");
            this.errorProviderRanges.SetError(this.txtGTPassword, resources.GetString("txtGTPassword.Error"));
            this.helpProvider1.SetHelpKeyword(this.txtGTPassword, resources.GetString("txtGTPassword.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.txtGTPassword, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("txtGTPassword.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.txtGTPassword, resources.GetString("txtGTPassword.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.txtGTPassword, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtGTPassword.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.txtGTPassword, ((int)(resources.GetObject("txtGTPassword.IconPadding"))));
            this.txtGTPassword.Name = "txtGTPassword";
            this.txtGTPassword.PasswordChar = '*';
            this.helpProvider1.SetShowHelp(this.txtGTPassword, ((bool)(resources.GetObject("txtGTPassword.ShowHelp"))));
            this.toolTip1.SetToolTip(this.txtGTPassword, resources.GetString("txtGTPassword.ToolTip"));
            // 
            // labelGTDriverVersion
            // 
            resources.ApplyResources(this.labelGTDriverVersion, "labelGTDriverVersion");
            this.errorProviderRanges.SetError(this.labelGTDriverVersion, resources.GetString("labelGTDriverVersion.Error"));
            this.helpProvider1.SetHelpKeyword(this.labelGTDriverVersion, resources.GetString("labelGTDriverVersion.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.labelGTDriverVersion, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelGTDriverVersion.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.labelGTDriverVersion, resources.GetString("labelGTDriverVersion.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.labelGTDriverVersion, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelGTDriverVersion.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.labelGTDriverVersion, ((int)(resources.GetObject("labelGTDriverVersion.IconPadding"))));
            this.labelGTDriverVersion.Name = "labelGTDriverVersion";
            this.helpProvider1.SetShowHelp(this.labelGTDriverVersion, ((bool)(resources.GetObject("labelGTDriverVersion.ShowHelp"))));
            this.toolTip1.SetToolTip(this.labelGTDriverVersion, resources.GetString("labelGTDriverVersion.ToolTip"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.errorProviderRanges.SetError(this.label4, resources.GetString("label4.Error"));
            this.helpProvider1.SetHelpKeyword(this.label4, resources.GetString("label4.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.label4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label4.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label4, resources.GetString("label4.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.label4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label4.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.label4, ((int)(resources.GetObject("label4.IconPadding"))));
            this.label4.Name = "label4";
            this.helpProvider1.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip1.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // labelGTFirmwareVersion
            // 
            resources.ApplyResources(this.labelGTFirmwareVersion, "labelGTFirmwareVersion");
            this.errorProviderRanges.SetError(this.labelGTFirmwareVersion, resources.GetString("labelGTFirmwareVersion.Error"));
            this.helpProvider1.SetHelpKeyword(this.labelGTFirmwareVersion, resources.GetString("labelGTFirmwareVersion.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.labelGTFirmwareVersion, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelGTFirmwareVersion.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.labelGTFirmwareVersion, resources.GetString("labelGTFirmwareVersion.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.labelGTFirmwareVersion, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelGTFirmwareVersion.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.labelGTFirmwareVersion, ((int)(resources.GetObject("labelGTFirmwareVersion.IconPadding"))));
            this.labelGTFirmwareVersion.Name = "labelGTFirmwareVersion";
            this.helpProvider1.SetShowHelp(this.labelGTFirmwareVersion, ((bool)(resources.GetObject("labelGTFirmwareVersion.ShowHelp"))));
            this.toolTip1.SetToolTip(this.labelGTFirmwareVersion, resources.GetString("labelGTFirmwareVersion.ToolTip"));
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.errorProviderRanges.SetError(this.label13, resources.GetString("label13.Error"));
            this.helpProvider1.SetHelpKeyword(this.label13, resources.GetString("label13.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.label13, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label13.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label13, resources.GetString("label13.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.label13, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label13.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.label13, ((int)(resources.GetObject("label13.IconPadding"))));
            this.label13.Name = "label13";
            this.helpProvider1.SetShowHelp(this.label13, ((bool)(resources.GetObject("label13.ShowHelp"))));
            this.toolTip1.SetToolTip(this.label13, resources.GetString("label13.ToolTip"));
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.errorProviderRanges.SetError(this.label20, resources.GetString("label20.Error"));
            this.helpProvider1.SetHelpKeyword(this.label20, resources.GetString("label20.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.label20, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label20.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label20, resources.GetString("label20.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.label20, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label20.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.label20, ((int)(resources.GetObject("label20.IconPadding"))));
            this.label20.Name = "label20";
            this.helpProvider1.SetShowHelp(this.label20, ((bool)(resources.GetObject("label20.ShowHelp"))));
            this.toolTip1.SetToolTip(this.label20, resources.GetString("label20.ToolTip"));
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.errorProviderRanges.SetError(this.label18, resources.GetString("label18.Error"));
            this.helpProvider1.SetHelpKeyword(this.label18, resources.GetString("label18.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.label18, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label18.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label18, resources.GetString("label18.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.label18, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label18.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.label18, ((int)(resources.GetObject("label18.IconPadding"))));
            this.label18.Name = "label18";
            this.helpProvider1.SetShowHelp(this.label18, ((bool)(resources.GetObject("label18.ShowHelp"))));
            this.toolTip1.SetToolTip(this.label18, resources.GetString("label18.ToolTip"));
            // 
            // labelGTPanelType
            // 
            resources.ApplyResources(this.labelGTPanelType, "labelGTPanelType");
            this.errorProviderRanges.SetError(this.labelGTPanelType, resources.GetString("labelGTPanelType.Error"));
            this.helpProvider1.SetHelpKeyword(this.labelGTPanelType, resources.GetString("labelGTPanelType.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.labelGTPanelType, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelGTPanelType.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.labelGTPanelType, resources.GetString("labelGTPanelType.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.labelGTPanelType, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelGTPanelType.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.labelGTPanelType, ((int)(resources.GetObject("labelGTPanelType.IconPadding"))));
            this.labelGTPanelType.Name = "labelGTPanelType";
            this.helpProvider1.SetShowHelp(this.labelGTPanelType, ((bool)(resources.GetObject("labelGTPanelType.ShowHelp"))));
            this.toolTip1.SetToolTip(this.labelGTPanelType, resources.GetString("labelGTPanelType.ToolTip"));
            // 
            // tabControlPLCandGT
            // 
            resources.ApplyResources(this.tabControlPLCandGT, "tabControlPLCandGT");
            this.tabControlPLCandGT.Controls.Add(this.tabPageGT);
            this.tabControlPLCandGT.Controls.Add(this.tabPagePLC);
            this.errorProviderRanges.SetError(this.tabControlPLCandGT, resources.GetString("tabControlPLCandGT.Error"));
            this.helpProvider1.SetHelpKeyword(this.tabControlPLCandGT, resources.GetString("tabControlPLCandGT.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.tabControlPLCandGT, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabControlPLCandGT.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.tabControlPLCandGT, resources.GetString("tabControlPLCandGT.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.tabControlPLCandGT, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabControlPLCandGT.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.tabControlPLCandGT, ((int)(resources.GetObject("tabControlPLCandGT.IconPadding"))));
            this.tabControlPLCandGT.Name = "tabControlPLCandGT";
            this.tabControlPLCandGT.SelectedIndex = 0;
            this.helpProvider1.SetShowHelp(this.tabControlPLCandGT, ((bool)(resources.GetObject("tabControlPLCandGT.ShowHelp"))));
            this.toolTip1.SetToolTip(this.tabControlPLCandGT, resources.GetString("tabControlPLCandGT.ToolTip"));
            this.tabControlPLCandGT.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // statusStrip1
            // 
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.errorProviderRanges.SetError(this.statusStrip1, resources.GetString("statusStrip1.Error"));
            this.helpProvider1.SetHelpKeyword(this.statusStrip1, resources.GetString("statusStrip1.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.statusStrip1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("statusStrip1.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.statusStrip1, resources.GetString("statusStrip1.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.statusStrip1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("statusStrip1.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.statusStrip1, ((int)(resources.GetObject("statusStrip1.IconPadding"))));
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ProgressBarcontrol,
            this.toolStripStatusPath,
            this.toolStripStatusCOMSettings});
            this.statusStrip1.Name = "statusStrip1";
            this.helpProvider1.SetShowHelp(this.statusStrip1, ((bool)(resources.GetObject("statusStrip1.ShowHelp"))));
            this.statusStrip1.ShowItemToolTips = true;
            this.statusStrip1.SizingGrip = false;
            this.toolTip1.SetToolTip(this.statusStrip1, resources.GetString("statusStrip1.ToolTip"));
            // 
            // ProgressBarcontrol
            // 
            resources.ApplyResources(this.ProgressBarcontrol, "ProgressBarcontrol");
            this.ProgressBarcontrol.Maximum = 52000;
            this.ProgressBarcontrol.Name = "ProgressBarcontrol";
            this.ProgressBarcontrol.Step = 1;
            // 
            // toolStripStatusPath
            // 
            resources.ApplyResources(this.toolStripStatusPath, "toolStripStatusPath");
            this.toolStripStatusPath.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)));
            this.toolStripStatusPath.Name = "toolStripStatusPath";
            // 
            // toolStripStatusCOMSettings
            // 
            resources.ApplyResources(this.toolStripStatusCOMSettings, "toolStripStatusCOMSettings");
            this.toolStripStatusCOMSettings.AutoToolTip = true;
            this.toolStripStatusCOMSettings.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.toolStripStatusCOMSettings.DoubleClickEnabled = true;
            this.toolStripStatusCOMSettings.Name = "toolStripStatusCOMSettings";
            this.toolStripStatusCOMSettings.DoubleClick += new System.EventHandler(this.CommunicationParameterSetting);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.errorProviderRanges.SetError(this.buttonCancel, resources.GetString("buttonCancel.Error"));
            this.helpProvider1.SetHelpKeyword(this.buttonCancel, resources.GetString("buttonCancel.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.buttonCancel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("buttonCancel.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.buttonCancel, resources.GetString("buttonCancel.HelpString"));
            this.errorProviderRanges.SetIconAlignment(this.buttonCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonCancel.IconAlignment"))));
            this.errorProviderRanges.SetIconPadding(this.buttonCancel, ((int)(resources.GetObject("buttonCancel.IconPadding"))));
            this.buttonCancel.Name = "buttonCancel";
            this.helpProvider1.SetShowHelp(this.buttonCancel, ((bool)(resources.GetObject("buttonCancel.ShowHelp"))));
            this.toolTip1.SetToolTip(this.buttonCancel, resources.GetString("buttonCancel.ToolTip"));
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancelTransfer);
            // 
            // errorProviderRanges
            // 
            this.errorProviderRanges.ContainerControl = this;
            resources.ApplyResources(this.errorProviderRanges, "errorProviderRanges");
            // 
            // helpProvider1
            // 
            resources.ApplyResources(this.helpProvider1, "helpProvider1");
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Form1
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
            this.helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.MainMenuStrip = this.menuMainStrip;
            this.Name = "Form1";
            this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Activated += new System.EventHandler(this.Form1_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.menuMainStrip.ResumeLayout(false);
            this.menuMainStrip.PerformLayout();
            this.toolMainStrip.ResumeLayout(false);
            this.toolMainStrip.PerformLayout();
            this.tabPagePLC.ResumeLayout(false);
            this.tabPagePLC.PerformLayout();
            this.groupPLCDataregisterObjects.ResumeLayout(false);
            this.groupPLCDataregisterObjects.PerformLayout();
            this.tabPageGT.ResumeLayout(false);
            this.tabPageGT.PerformLayout();
            this.tabControlPLCandGT.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderRanges)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

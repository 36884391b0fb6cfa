namespace PLCandGTUpDownLoader
{
    partial class Optionsdialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Optionsdialog));
            this.radioGerman = new System.Windows.Forms.RadioButton();
            this.radioEnglish = new System.Windows.Forms.RadioButton();
            this.btnOptionOK = new System.Windows.Forms.Button();
            this.btnOptionCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioSpanish = new System.Windows.Forms.RadioButton();
            this.helpProviderOptions = new System.Windows.Forms.HelpProvider();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioGerman
            // 
            resources.ApplyResources(this.radioGerman, "radioGerman");
            this.helpProviderOptions.SetHelpKeyword(this.radioGerman, resources.GetString("radioGerman.HelpKeyword"));
            this.helpProviderOptions.SetHelpNavigator(this.radioGerman, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("radioGerman.HelpNavigator"))));
            this.helpProviderOptions.SetHelpString(this.radioGerman, resources.GetString("radioGerman.HelpString"));
            this.radioGerman.Name = "radioGerman";
            this.helpProviderOptions.SetShowHelp(this.radioGerman, ((bool)(resources.GetObject("radioGerman.ShowHelp"))));
            this.radioGerman.TabStop = true;
            this.radioGerman.UseVisualStyleBackColor = true;
            // 
            // radioEnglish
            // 
            resources.ApplyResources(this.radioEnglish, "radioEnglish");
            this.helpProviderOptions.SetHelpKeyword(this.radioEnglish, resources.GetString("radioEnglish.HelpKeyword"));
            this.helpProviderOptions.SetHelpNavigator(this.radioEnglish, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("radioEnglish.HelpNavigator"))));
            this.helpProviderOptions.SetHelpString(this.radioEnglish, resources.GetString("radioEnglish.HelpString"));
            this.radioEnglish.Name = "radioEnglish";
            this.helpProviderOptions.SetShowHelp(this.radioEnglish, ((bool)(resources.GetObject("radioEnglish.ShowHelp"))));
            this.radioEnglish.TabStop = true;
            this.radioEnglish.UseVisualStyleBackColor = true;
            // 
            // btnOptionOK
            // 
            resources.ApplyResources(this.btnOptionOK, "btnOptionOK");
            this.helpProviderOptions.SetHelpKeyword(this.btnOptionOK, resources.GetString("btnOptionOK.HelpKeyword"));
            this.helpProviderOptions.SetHelpNavigator(this.btnOptionOK, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnOptionOK.HelpNavigator"))));
            this.helpProviderOptions.SetHelpString(this.btnOptionOK, resources.GetString("btnOptionOK.HelpString"));
            this.btnOptionOK.Name = "btnOptionOK";
            this.helpProviderOptions.SetShowHelp(this.btnOptionOK, ((bool)(resources.GetObject("btnOptionOK.ShowHelp"))));
            this.btnOptionOK.UseVisualStyleBackColor = true;
            this.btnOptionOK.Click += new System.EventHandler(this.btnOptionOK_Click);
            // 
            // btnOptionCancel
            // 
            resources.ApplyResources(this.btnOptionCancel, "btnOptionCancel");
            this.btnOptionCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.helpProviderOptions.SetHelpKeyword(this.btnOptionCancel, resources.GetString("btnOptionCancel.HelpKeyword"));
            this.helpProviderOptions.SetHelpNavigator(this.btnOptionCancel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnOptionCancel.HelpNavigator"))));
            this.helpProviderOptions.SetHelpString(this.btnOptionCancel, resources.GetString("btnOptionCancel.HelpString"));
            this.btnOptionCancel.Name = "btnOptionCancel";
            this.helpProviderOptions.SetShowHelp(this.btnOptionCancel, ((bool)(resources.GetObject("btnOptionCancel.ShowHelp"))));
            this.btnOptionCancel.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.radioGerman);
            this.groupBox1.Controls.Add(this.radioSpanish);
            this.groupBox1.Controls.Add(this.radioEnglish);
            this.helpProviderOptions.SetHelpKeyword(this.groupBox1, resources.GetString("groupBox1.HelpKeyword"));
            this.helpProviderOptions.SetHelpNavigator(this.groupBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox1.HelpNavigator"))));
            this.helpProviderOptions.SetHelpString(this.groupBox1, resources.GetString("groupBox1.HelpString"));
            this.groupBox1.Name = "groupBox1";
            this.helpProviderOptions.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
            this.groupBox1.TabStop = false;
            // 
            // radioSpanish
            // 
            resources.ApplyResources(this.radioSpanish, "radioSpanish");
            this.helpProviderOptions.SetHelpKeyword(this.radioSpanish, resources.GetString("radioSpanish.HelpKeyword"));
            this.helpProviderOptions.SetHelpNavigator(this.radioSpanish, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("radioSpanish.HelpNavigator"))));
            this.helpProviderOptions.SetHelpString(this.radioSpanish, resources.GetString("radioSpanish.HelpString"));
            this.radioSpanish.Name = "radioSpanish";
            this.helpProviderOptions.SetShowHelp(this.radioSpanish, ((bool)(resources.GetObject("radioSpanish.ShowHelp"))));
            this.radioSpanish.TabStop = true;
            this.radioSpanish.UseVisualStyleBackColor = true;
            // 
            // helpProviderOptions
            // 
            resources.ApplyResources(this.helpProviderOptions, "helpProviderOptions");
            // 
            // Optionsdialog
            // 
            this.AcceptButton = this.btnOptionOK;
            resources.ApplyResources(this, "$this");
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnOptionCancel;
            this.Controls.Add(this.btnOptionCancel);
            this.Controls.Add(this.btnOptionOK);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.helpProviderOptions.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProviderOptions.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProviderOptions.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Optionsdialog";
            this.helpProviderOptions.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnOptionOK;
        private System.Windows.Forms.Button btnOptionCancel;
        private System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.RadioButton radioGerman;
        public System.Windows.Forms.RadioButton radioEnglish;
        public System.Windows.Forms.RadioButton radioSpanish;
        private System.Windows.Forms.HelpProvider helpProviderOptions;
    }
}

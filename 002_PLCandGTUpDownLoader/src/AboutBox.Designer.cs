namespace PLCandGTUpDownLoader
{
    partial class AboutBox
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
            this.labelProductName = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelLimitedHeader = new System.Windows.Forms.Label();
            this.labelLimitedVersion = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.helpProviderAbout = new System.Windows.Forms.HelpProvider();
            this.SuspendLayout();
            // 
            // labelProductName
            // 
            this.labelProductName.Location = new System.Drawing.Point(12, 12);
            this.labelProductName.Name = "labelProductName";
            this.labelProductName.Size = new System.Drawing.Size(320, 20);
            // 
            // labelVersion
            // 
            this.labelVersion.Location = new System.Drawing.Point(12, 36);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(320, 20);
            // 
            // labelLimitedHeader
            // 
            this.labelLimitedHeader.Location = new System.Drawing.Point(12, 68);
            this.labelLimitedHeader.Name = "labelLimitedHeader";
            this.labelLimitedHeader.Size = new System.Drawing.Size(320, 20);
            // 
            // labelLimitedVersion
            // 
            this.labelLimitedVersion.Location = new System.Drawing.Point(12, 92);
            this.labelLimitedVersion.Name = "labelLimitedVersion";
            this.labelLimitedVersion.Size = new System.Drawing.Size(320, 40);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(257, 140);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // AboutBox
            // 
            this.AcceptButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(344, 175);
            this.Controls.Add(this.labelProductName);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelLimitedHeader);
            this.Controls.Add(this.labelLimitedVersion);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Label labelProductName;
        public System.Windows.Forms.Label labelVersion;
        public System.Windows.Forms.Label labelLimitedHeader;
        public System.Windows.Forms.Label labelLimitedVersion;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.HelpProvider helpProviderAbout;
    }
}

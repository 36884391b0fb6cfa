/*
 * Shows a fixed-size options dialog whose F1 help opens a topic in the help file passed in; OK
 * returns DialogResult.OK, Cancel returns DialogResult.Cancel.
 */
using System;
using System.Windows.Forms;

namespace PLCandGTUpDownLoader
{
    public partial class Optionsdialog : System.Windows.Forms.Form
    {
        public Optionsdialog(string strHelpPath) 
        {
            InitializeComponent();
            this.helpProviderOptions.HelpNamespace = strHelpPath;
            // Set after InitializeComponent so these values replace the form's help navigator and
            // keyword loaded from resources.
            this.helpProviderOptions.SetHelpNavigator(this, HelpNavigator.Topic);
            this.helpProviderOptions.SetHelpKeyword(this, "85259.htm");

        }
        private void btnOptionOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it.
            this.DialogResult = DialogResult.OK;
        }
    }
}

// Stand-in for the FP_CONNECT ActiveX control: its communication settings dialog, a plain form.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FP_CONNECTLib
{
    internal class ParameterDialog : Form
    {
        static readonly int[] anINTERFACE_TYPES = { 1, 5, 10, 11 };
        static readonly string[] astrINTERFACE_NAMES = { "C-NET (COM port)", "Ethernet", "USB via GT panel", "PLC simulation" };
        static readonly string[] astrBAUD_RATES = { "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200", "230400" };

        readonly FP_CONNECTClass m_Control;
        internal ComboBox comboInterface, comboCOMPort, comboBaudRate;
        internal TextBox textAddress, textPort;

        public ParameterDialog(FP_CONNECTClass control)
        {
            m_Control = control;
            Text = "Communication parameters";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 190);

            comboInterface = AddCombo("Interface:", 12, astrINTERFACE_NAMES);
            comboInterface.SelectedIndex = Math.Max(0, Array.IndexOf(anINTERFACE_TYPES, control.m_nInterfaceType));
            string[] astrPorts = new string[16];
            for (int i = 0; i < astrPorts.Length; i++)
            {
                astrPorts[i] = "COM" + (i + 1);
            }
            comboCOMPort = AddCombo("COM port:", 42, astrPorts);
            comboCOMPort.SelectedIndex = control.m_nCOMPort - 1;
            comboBaudRate = AddCombo("Baud rate:", 72, astrBAUD_RATES);
            comboBaudRate.SelectedIndex = control.m_nBaudCode;
            textAddress = AddText("IP address:", 102, control.m_strEthernetAddress);
            textPort = AddText("IP port:", 132, control.m_strEthernetPort);

            Button buttonOK = new Button { Text = "OK", Location = new Point(132, 160), Size = new Size(75, 23) };
            buttonOK.Click += new EventHandler(buttonOK_Click);
            Button buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(213, 160), Size = new Size(75, 23) };
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }

        ComboBox AddCombo(string strLabel, int nY, string[] astrItems)
        {
            Controls.Add(new Label { Text = strLabel, Location = new Point(12, nY + 3), Size = new Size(90, 17) });
            ComboBox combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(108, nY), Size = new Size(180, 21) };
            combo.Items.AddRange(astrItems);
            Controls.Add(combo);
            return combo;
        }

        TextBox AddText(string strLabel, int nY, string strValue)
        {
            Controls.Add(new Label { Text = strLabel, Location = new Point(12, nY + 3), Size = new Size(90, 17) });
            TextBox text = new TextBox { Text = strValue, Location = new Point(108, nY), Size = new Size(180, 20) };
            Controls.Add(text);
            return text;
        }

        void buttonOK_Click(object sender, EventArgs e)
        {
            m_Control.m_nInterfaceType = anINTERFACE_TYPES[comboInterface.SelectedIndex];
            m_Control.m_nCOMPort = comboCOMPort.SelectedIndex + 1;
            m_Control.m_nBaudCode = comboBaudRate.SelectedIndex;
            m_Control.m_strEthernetAddress = textAddress.Text;
            m_Control.m_strEthernetPort = textPort.Text;
            DialogResult = DialogResult.OK;
        }
    }
}

/*
 * Worker-thread helpers for the transfer form. Each UI change is wrapped in a delegate and run
 * through Invoke on the form's thread; this covers the cursor, progress bar, cancel button and
 * enabled state of controls. TerminateTransfer ends a transfer: it sets the status text, finishes
 * GT user data unless the result is one of three error codes, closes the port, resets the progress
 * bar, can recreate the transfer arrays, and re-enables controls. TryPortOpen opens the port,
 * retrying once in Ethernet mode. Two static registry helpers read and write a value and swallow
 * exceptions.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using Microsoft.Win32;

using FP_CONNECTLib;

using System.Security.AccessControl;
using System.Security.Principal;

namespace PLCandGTUpDownLoader
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        #region common-functions
        private void ShowWaitCursor()
        {
            MethodInvoker methodShowWaitCursor = (MethodInvoker)(() => Cursor = Cursors.WaitCursor);
            Invoke(methodShowWaitCursor);

            // Blocks the calling thread for 100 ms after the cursor has been switched.
            System.Threading.Thread.Sleep(100);
        }

        private void InitializeProgressbar(int nMinimum, int nValue, int nStep, int nMaximum)
        {
            // Value is assigned last so it is checked against the new Minimum and Maximum. For
            // example, InitializeProgressbar(0, 0, 0, 1) first sets the range 0..1 and then sets
            // Value to 0.
            MethodInvoker methodInitializeProgressbar = (MethodInvoker)(() => {
                ProgressBarcontrol.Minimum = nMinimum;
                ProgressBarcontrol.Step = nStep;
                ProgressBarcontrol.Maximum = nMaximum;
                ProgressBarcontrol.Value = nValue;
            });
            Invoke(methodInitializeProgressbar);
        }

        private void StepProgressbar()
        {
            MethodInvoker methodStepProgressbar = (MethodInvoker)(() => ProgressBarcontrol.PerformStep());
            Invoke(methodStepProgressbar);
        }

        private void StepProgressbarBy(int nStepBy)
        {
            // Unlike PerformStep, assigning Value directly is not clamped. A sum above Maximum
            // makes the ProgressBar setter throw.
            MethodInvoker methodStepProgressbarBy = (MethodInvoker)(() => ProgressBarcontrol.Value += nStepBy);
            Invoke(methodStepProgressbarBy);
        }

        private void CancelButtonVisibility(bool bVisible)
        {
            MethodInvoker methodCancelButtonVisibility = (MethodInvoker)(() => {
                buttonCancel.Visible = bVisible;
                buttonCancel.Enabled = bVisible;
                buttonCancel.Focus();
            });
            Invoke(methodCancelButtonVisibility);
        }

        private void TerminateTransfer(bool bResetArrays, UpDownTransferBase TransferClass, int nTransferResult)
        {
            // The delegate sets this flag on the UI thread. Invoke is synchronous, so the flag can
            // be read safely once Invoke returns.
            Boolean bCallerIsGT = false;
            MethodInvoker methodTerminateTransfer = (MethodInvoker)(() => {
                Cursor = Cursors.Arrow;
                if (nTransferResult == Properties.Settings.Default.TRANSFER_CANCELED)
                {
                    toolStripStatusPath.Text = Properties.Resources.IDS_STAT_CANCELED;
                }
                else
                {
                    toolStripStatusPath.Text = Properties.Resources.IDS_CLOSEPORT;
                }

                if (tabControlPLCandGT.SelectedTab == tabPageGT)
                {
                    bCallerIsGT = true;
                }
            });
            Invoke(methodTerminateTransfer);

            if (bCallerIsGT)
            {
                // User data is finished only when the result is none of these three error codes.
                if ((nTransferResult != Properties.Settings.Default.ERROR_BY_MEWNETMANAGER) &&
                   (nTransferResult != Properties.Settings.Default.ERROR_NO_STATUSONLY) &&
                   (nTransferResult != Properties.Settings.Default.ERROR_FIRMWARE_WRITE))
                {
                    FinishTransferingUserData();
                }

                // The timeout change runs only when the GT tab is selected. The port is closed for
                // both tabs.
                m_ocxFP_Connect.ChangeTimeOut(0);
            }

            m_ocxFP_Connect.PortClose();

            InitializeProgressbar(0, 0, 0, 1);

            // Arrays are rebuilt only when the caller asks for it and passes a transfer object.
            if (bResetArrays == true && TransferClass != null)
            {
                TransferClass.RecreateArrays();
            }

            SetControlEnableStateWhileTransferingData(true);
        }

        private void SetControlEnableStateWhileTransferingData(bool bEnableControls)
        {
            MethodInvoker methodSetControlEnableStateWhileTransferingData = (MethodInvoker)(() => {
                menuMainStrip.Enabled = bEnableControls;
                toolMainStrip.Enabled = bEnableControls;
                txtGTPassword.Enabled = bEnableControls;

                // The firmware checkbox is enabled only while controls are being enabled and
                // firmware code bytes are loaded.
                if (bEnableControls == true && m_GT_TransferData.m_arByteFirmwareCode.Count > 0)
                {
                    chkUploadFirmwareWithProject.Enabled = true;
                }
                else
                {
                    chkUploadFirmwareWithProject.Enabled = false;
                }

                if (tabControlPLCandGT.SelectedTab == tabPagePLC)
                {
                    UpdatePLCRegistercontrolls(bEnableControls);
                }
                tabControlPLCandGT.Enabled = bEnableControls;

                txtPLCPassword.Enabled = bEnableControls;
                buttonLess.Enabled = bEnableControls;

                // This runs on the UI thread, so the nested Invoke inside CancelButtonVisibility
                // executes directly. The cancel button is hidden whether controls are being
                // enabled or disabled.
                CancelButtonVisibility(false);
                toolStripStatusCOMSettings.DoubleClickEnabled = bEnableControls;
            });
            Invoke(methodSetControlEnableStateWhileTransferingData);
        }

        private bool TryPortOpen(int nType)
        {
            int nTries = 0;
            String strCOMPort = "";
            String strBandrate = "";
            String strPLCAddress = "";

            Array arDummy = (Array)m_ocxFP_Connect.GetCurrentlyUsedCommunicationParameter(ref strCOMPort, ref strBandrate, ref strPLCAddress);

            // The first element of the returned int array is compared with 10 to set the Ethernet
            // flag, which controls whether a failed open is retried.
            Boolean bIsEthernetMode = ((int[])arDummy)[0] == 10;

            // On success, the loop breaks with nTries at 0 or 1. For type 1, a null status read
            // sets nTries to 2 and counts as failure. On a failed open, type 0 or non-Ethernet
            // sets nTries to 1 and then 2, so there is one attempt. Ethernet with a nonzero type
            // goes 0→1, retries once, and then reaches 2.
            while (nTries < 2)
            {
                MethodInvoker methodUpdate = (MethodInvoker)(() => Update());
                Invoke(methodUpdate);

                if (m_ocxFP_Connect.PortOpen(nType, 0) == 0)
                {
                    if (nType == 1)
                    {
                        byte[] baReadStatusInformation = ReadGTStatusInformation(true);
                        if (baReadStatusInformation != null)
                        {
                            break;
                        }
                        else
                        {
                            nTries = 2;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                else
                {
                    if (nType == 0 || bIsEthernetMode == false)
                    {
                        nTries = 1;
                    }

                    nTries++;
                }
            }

            // A count above 1 only arises from a failed open or a failed status read.
            if (nTries > 1)
            {
                MessageBox.Show(Properties.Resources.IDS_ERROR_PORT, Properties.Resources.IDS_TITLE_TRANSFER);
                return false;
            }

            UpdateStatusbarCommunicationSettings();
            return true;
        }
        #endregion

        #region registry-functions
        /// <summary>
        /// The subkey is opened read-only. Null is returned when the subkey or the value is absent,
        /// or when any exception occurs.
        /// </summary>
        public static object ReadRegistryValue(Microsoft.Win32.RegistryKey baseKey, string strSubKeyPath, string strValueName)
        {
            try
            {
                using (RegistryKey RegKey = baseKey.OpenSubKey(strSubKeyPath, false))
                {
                    if (RegKey != null)
                    {
                        object objValue = RegKey.GetValue(strValueName);
                        return objValue;
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }

            return null;
        }

        public static void WriteRegistryValue(Microsoft.Win32.RegistryKey baseKey, string strSubKeyPath, string strValueName, object strNewValue)
        {
            try
            {
                // The subkey is opened writable. If it does not exist, the resulting exception is
                // caught below, nothing is written and the caller is not told.
                using (RegistryKey RegKey = baseKey.OpenSubKey(strSubKeyPath, true))
                    RegKey.SetValue(strValueName, strNewValue);
            }
            catch (Exception) 
            { 
            }
        }
        #endregion

    }
}

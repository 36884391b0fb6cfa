/*
 * Runs the download sequence that writes program code, flash contents and register areas from
 * m_Data to the PLC at station 0, together with the flash helpers and the status-line helper used
 * by both transfer directions. Execute_DownloadSequenceThread checks the PLC code and firmware,
 * settles RUN or PRG mode with the user, optionally writes flash and program, then calls
 * PrepareHoldAndUnholdRegisterForDownload once per area type, which trims the user's range and
 * passes it to DownloadRegister. Flash transfers go through DownloadPLC_Code_ForFlashTransfer,
 * which loads a program file chosen by GetFlashPLCode, runs it with a command word in WR0 and
 * waits until that word reads 0.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using FP_CONNECTLib;
using PLCandGTUpDownLoader.Properties;

namespace PLCandGTUpDownLoader
{
    public partial class PLC_Loader
    {

    #region Main Thread for Download

    //#########################################################################
    public void Execute_DownloadSequenceThread()
    {
      // The range error counter is cleared here and read right after the enable-state call; a
      // value above zero stops the download before the port is opened and disables the download
      // button on the UI thread.
      m_FPGT_Loader.m_nDataregisterRangeError = 0;
      m_FPGT_Loader.SetControlEnableStateWhileTransferingData(false);
      if(m_FPGT_Loader.m_nDataregisterRangeError > 0)
          {
          m_FPGT_Loader.m_nDataregisterRangeError = 0;
          m_FPGT_Loader.Invoke(new MethodInvoker(delegate() {m_FPGT_Loader.DownloadFromGTorPLC.Enabled = false;}));
          m_FPGT_Loader.TerminateTransfer_and_ResetControls(enumTransferResult.ERROR_FROM_PXMEWNETMANAGER);
          return;
          }

          m_FPGT_Loader.toolStripStatusPath.Text            = Resources.IDS_STATUS_OPEN_PORT;

          if(m_FPGT_Loader.TryPortOpen(0)  == false)
          {
          m_FPGT_Loader.TerminateTransfer_and_ResetControls(enumTransferResult.ERROR_FROM_PXMEWNETMANAGER);
          return;
          }

          m_FPGT_Loader.InitializeProgressbar(0, 1, 1, 8);

          m_FPGT_Loader.toolStripStatusPath.Text                 = Resources.IDS_STATUS_UPLOAD+" " + Resources.IDS_PLCINFORMATION;

          // The returned array is read by index below: 0 is compared with the stored PLC code, 1
          // with the firmware version, and 17 to 24 serve as address boundaries when retain
          // registers are kept.
          int[] nPLCInformation                    =  GetPLCInformation(false);

          if(nPLCInformation == null)
          {
          m_FPGT_Loader.TerminateTransfer_and_ResetControls(enumTransferResult.ERROR_FROM_PXMEWNETMANAGER);
          return;
          }

          // A different PLC code ends the download at once with ERROR_USERDATA_READ, before
          // anything is written.
          if(m_Data.m_nPLCCode         !=  nPLCInformation[0])
          {
          MessageBox.Show(Resources.IDS_INVALID_PLC_TARGET, Resources.IDS_STATUS_DOWNLOAD+" ");
          m_FPGT_Loader.TerminateTransfer_and_ResetControls(enumTransferResult.ERROR_USERDATA_READ);
          return;
          }

          // A stored firmware version of -1 skips this check; otherwise a mismatch only asks, with
          // No as the default button.
          if((m_Data.m_nFirmwareVersion != -1) && 
          (m_Data.m_nFirmwareVersion  !=  nPLCInformation[1]))
          {
             if(MessageBox.Show(Resources.IDS_PLC_DIFFERENT_FIRMWARE_VERSIONS, Resources.IDS_STATUS_DOWNLOAD, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2)
                        == DialogResult.No)
             {
               m_FPGT_Loader.TerminateTransfer_and_ResetControls(enumTransferResult.ERROR_FIRMWARE_DOWNLOAD);
               return;
             }
          }

          // True whenever any of the nine area boxes is checked, whether or not program or flash
          // download is selected as well.
          bool     bDownloadRegisterOnly              = (m_FPGT_Loader.checkPLC_RegisterDT.Checked ||
                                                     m_FPGT_Loader.checkPLC_RegisterEV.Checked ||
                                                     m_FPGT_Loader.checkPLC_RegisterFL.Checked ||
                                                     m_FPGT_Loader.checkPLC_RegisterLD.Checked ||
                                                     m_FPGT_Loader.checkPLC_RegisterSV.Checked ||
                                                     m_FPGT_Loader.checkPLC_RegisterWL.Checked || 
                                                     m_FPGT_Loader.checkPLC_RegisterWR.Checked ||
                                                     m_FPGT_Loader.checkPLC_RegisterCEV.Checked ||
                                                     m_FPGT_Loader.checkPLC_RegisterCSV.Checked);

      m_FPGT_Loader.StepProgressbar();

          string   strReturn                       = "";
          enumTransferResult nPLC_ErrorCode           = enumTransferResult.NOERROR;
          bool     bUserConfirmedDownload        = false;

      // Every return inside the try, including those after the user declines, runs the finally
      // block, which reports any error, may offer RUN mode and ends the transfer.
      try
      {
      // An inaccessible PLC returns with NOERROR while strReturn is still empty, so no message box
      // appears.
      if(IsPLCAccessible(false) == false) return;

      // Program or flash path: taken when the flash box is checked, or when the program box is
      // checked and at least one code field is non-empty.
      if((((m_Data.m_strPLCCodeAndSystemRegister_1.Length > 0)
                          ||
                  (m_Data.m_strPLCCodeAndSystemRegister_2.Length > 0))
         && m_FPGT_Loader.checkPLC_ProgramSystemregisterDownload.Checked)
                           ||
             m_FPGT_Loader.checkPLC_Flash.Checked)
          {
          //Ask user for confirmation if PLC is running
          if(m_bPLCIsInRunMode == true)
                {
            // Declining the switch to PRG unchecks flash. With no area selected the download ends;
            // otherwise the user may still write the areas while the PLC runs, and
            // bUserConfirmedDownload stays false so program and flash are skipped.
            if(MessageBox.Show(Resources.IDS_PLC_IN_RUN_MODE_SWITCH_TO_PROG_MODE, Resources.IDS_CAPTION_TRANSFER,MessageBoxButtons.YesNo)
                          == DialogResult.No)
                {
              m_FPGT_Loader.Invoke(new MethodInvoker(delegate() { m_FPGT_Loader.checkPLC_Flash.Checked = false;}));

              if(bDownloadRegisterOnly==false)
                    {
                 nPLC_ErrorCode = enumTransferResult.NOERROR;
                 return; 
                    }

              if(MessageBox.Show(Resources.IDS_RUN_MODE_WRITE_DATA_REGISTERS_TO_PLC, Resources.IDS_CAPTION_TRANSFER,MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                 nPLC_ErrorCode = enumTransferResult.NOERROR;
                 return; 
                    }
            }
            else
            {
                // Mode 0 is the mode UploadFlashMemory sets before clearing the program; the
                // result here is not checked, and the PLC is treated as stopped from now on.
                m_FPGT_Loader.m_ocxFP_Connect.ChangePLCMode(0, 0, ref strReturn);
                bUserConfirmedDownload          = true;
                m_bPLCIsInRunMode               = false;
            }
                }
          else
            bUserConfirmedDownload          = true;

          if(bUserConfirmedDownload == true)
                {
          // Flash is written before the program, so a program download selected in the same run
          // replaces the flash program that the flash transfer leaves in the PLC.
          if(m_FPGT_Loader.checkPLC_Flash.Checked)
                    {
                     if(DownloadFlashMemory() != enumTransferResult.NOERROR)
                        {
              // A flash failure is reported with its own text and ERROR_FIRMWARE_DOWNLOAD,
              // replacing any text the control left in strReturn.
              strReturn = Resources.IDS_FLASH_TRANSFER + ":"+ Resources.IDS_TERMINATE_TRANSFER_DOWNLOAD_DATA_FAILED;
                  nPLC_ErrorCode = enumTransferResult.ERROR_FIRMWARE_DOWNLOAD;
                  return;
                        }
                    }

          m_FPGT_Loader.StepProgressbar();
          if(m_FPGT_Loader.checkPLC_ProgramSystemregisterDownload.Checked == true)
                    {
              m_FPGT_Loader.toolStripStatusPath.Text      = Resources.IDS_STATUS_DOWNLOAD + " " + Resources.IDS_PROGRAM_CODE_AND_SYSTEM_REGISTERS;

              int  nReturn = 0;
              
                      // The program is cleared only when retain registers are not to be kept; with
                      // the keep box checked the new code is downloaded without a clear.
                      if(!m_FPGT_Loader.checkPLC_DoNotOverwriteRetainRegister.Checked)
                      {  
             nReturn = m_FPGT_Loader.m_ocxFP_Connect.ClearProgram(0, ref strReturn);

             if(nReturn !=  0)
             {
                nPLC_ErrorCode = enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;
                return;
             }
                      
                      }
             nReturn = m_FPGT_Loader.m_ocxFP_Connect.DownloadPLCCode(0, 0, ref m_Data.m_strPLCCodeAndSystemRegister_1, ref strReturn);

             if(nReturn !=  0)
             {
                 nPLC_ErrorCode = enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;
                 return;
             }

             // Program 1 is sent only to PLCs with more than one program memory and only when the
             // second code field is non-empty.
             if(m_bPLCHasMoreThan1ProgramMemory && (m_Data.m_strPLCCodeAndSystemRegister_2.Length > 0))
             {
                nReturn = m_FPGT_Loader.m_ocxFP_Connect.DownloadPLCCode(0, 1, ref m_Data.m_strPLCCodeAndSystemRegister_2, ref strReturn);

             if(nReturn !=  0)
             {
                     nPLC_ErrorCode = enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;
                       return;
                    }
             }

             // FP2 family: the downloaded program is copied from RAM to ROM when chosen.
             if(m_FPGT_Loader.checkPLC_BoxTransferRAMtoROM.Checked && IsPLCFP2Family())
             {
                nReturn = m_FPGT_Loader.m_ocxFP_Connect.MemoryTransfer(0, 0, ref strReturn);

             if(nReturn !=  0)
             {
                     nPLC_ErrorCode = enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;
                       return;
                    }
             }
              }
             }
             }
      else
           {
          // Nothing to program: a PLC in PRG mode with no area selected can be switched to RUN
          // with mode 1, and the download then ends without error.
          if((m_bPLCIsInRunMode == false) && (bDownloadRegisterOnly == false))
                {
             if(MessageBox.Show(Resources.IDS_NOTHING_SELECTED_PLC_IN_PROG_MODE_SWITCH_PLC_TO_RUN_MODE, Resources.IDS_CAPTION_TRANSFER,MessageBoxButtons.YesNo)
                          == DialogResult.Yes)
             {
              m_FPGT_Loader.m_ocxFP_Connect.ChangePLCMode(0, 1, ref strReturn);
              m_bPLCIsInRunMode = true;
             }
                }

      if(bDownloadRegisterOnly == false)
                {
             nPLC_ErrorCode = enumTransferResult.NOERROR;
             return;
            }
           }

      // From here on only register areas are written, and only when at least one area box is
      // checked.
      if(bDownloadRegisterOnly == false) return;

      //Ask user for confirmation if PLC is running
      if((m_bPLCIsInRunMode == true) && (m_FPGT_Loader.checkPLC_DoNotOverwriteRetainRegister.Checked==true))
      {
       if(MessageBox.Show(Resources.IDS_PLC_IN_RUN_MODE_OVERWRITE_RETAIN_DATA_REGISTERS, Resources.IDS_STATUS_DOWNLOAD,MessageBoxButtons.YesNo)
                   == DialogResult.No)
        {
         nPLC_ErrorCode = enumTransferResult.NOERROR;
         return;
        }

         m_FPGT_Loader.Invoke(new MethodInvoker(delegate() { m_FPGT_Loader.checkPLC_DoNotOverwriteRetainRegister.Checked = false;}));
            }

      //wait a little bit,PLC perhaps needs a pause
      Thread.Sleep(100);

      // Register areas are written in a fixed order: DT, SV, EV, FL, WL, LD, WR, CEV, CSV. The first
      // non-NOERROR result stops the sequence, so later areas stay unwritten and the finally block
      // reports the code.
      nPLC_ErrorCode = PrepareHoldAndUnholdRegisterForDownload(nPLCInformation, "DT");
          if(nPLC_ErrorCode !=  enumTransferResult.NOERROR) return;

      nPLC_ErrorCode = PrepareHoldAndUnholdRegisterForDownload(nPLCInformation, "SV");
          if(nPLC_ErrorCode !=  enumTransferResult.NOERROR) return;

      nPLC_ErrorCode = PrepareHoldAndUnholdRegisterForDownload(nPLCInformation, "EV");
          if(nPLC_ErrorCode !=  enumTransferResult.NOERROR) return;

      nPLC_ErrorCode = PrepareHoldAndUnholdRegisterForDownload(nPLCInformation, "FL");
          if(nPLC_ErrorCode !=  enumTransferResult.NOERROR) return;

      nPLC_ErrorCode = PrepareHoldAndUnholdRegisterForDownload(nPLCInformation, "WL");
          if(nPLC_ErrorCode !=  enumTransferResult.NOERROR) return;

      nPLC_ErrorCode = PrepareHoldAndUnholdRegisterForDownload(nPLCInformation, "LD");
          if(nPLC_ErrorCode !=  enumTransferResult.NOERROR) return;

      nPLC_ErrorCode = PrepareHoldAndUnholdRegisterForDownload(nPLCInformation, "WR");
          if(nPLC_ErrorCode !=  enumTransferResult.NOERROR) return;

      nPLC_ErrorCode = PrepareHoldAndUnholdRegisterForDownload(nPLCInformation, "CEV");
          if(nPLC_ErrorCode !=  enumTransferResult.NOERROR) return;

      nPLC_ErrorCode = PrepareHoldAndUnholdRegisterForDownload(nPLCInformation, "CSV");
          if(nPLC_ErrorCode !=  enumTransferResult.NOERROR) return;

      }
      finally
      {
       // Code 3 is sent to the password operation on every exit after the PLC information read, as
       // in the upload.
       PLCPasswordOperation(3);

       if((nPLC_ErrorCode !=  enumTransferResult.NOERROR) ||
                 (strReturn.Length > 0))
        {
          // Without text the code itself is shown: -10054 becomes the canceled status text, and
          // any other code its decimal number.
          if(strReturn.Length == 0)
                {
                 if((int)nPLC_ErrorCode == -10054)
                    strReturn = Resources.IDS_STATUS_CANCELED;
          else
             strReturn = Convert.ToString((int)nPLC_ErrorCode);
                }

            MessageBox.Show(strReturn, Resources.IDS_CAPTION_TRANSFER);
        }

      m_FPGT_Loader.toolStripStatusPath.Text = Resources.IDS_STATUS_DOWNLOAD_FINISHED;

      //Ask user for confirmation if PLC is not in Run mode
      if((bUserConfirmedDownload == true) && (m_bPLCIsInRunMode == false))
            {
        // The RUN offer follows only a confirmed program or flash path that left the PLC stopped;
        // a failed mode change calls ReSyncLoaderAndPLC, and the flag is set to RUN either way.
        if(MessageBox.Show(Resources.IDS_DOWNLOAD_FINISHED_SWITCH_TO_RUN_MODE, Resources.IDS_CAPTION_TRANSFER,MessageBoxButtons.YesNo)
                == DialogResult.Yes)
        {
          if(m_FPGT_Loader.m_ocxFP_Connect.ChangePLCMode(0, 1, ref strReturn) != 0)
                 ReSyncLoaderAndPLC();

          m_bPLCIsInRunMode = true;
        }
      }

      //After download refresh PLC code
      GetPLCInformation(false);
      // GetPLCInformation is called just before this for its effects only, as its array is not
      // kept; the transfer then ends with the last error code.
      m_FPGT_Loader.TerminateTransfer_and_ResetControls(nPLC_ErrorCode); //Set controls to normal operation state and display MessageBox
      }
    }
    //#########################################################################
    private enumTransferResult PrepareHoldAndUnholdRegisterForDownload(int[] nPLCInformation, string strRegisterType)
    {
    // Each call steps the progress bar once and consumes a pending cancel request, so a cancel
    // stops the area sequence at the next area type.
    m_FPGT_Loader.StepProgressbar();

    if(m_Data.CancelUpload == true)
          {
          m_Data.CancelUpload = false;
          return enumTransferResult.TRANSFER_CANCELED;
          }

    m_FPGT_Loader.toolStripStatusPath.Text     = Resources.IDS_STATUS_DOWNLOAD+" ";

    int     nStartAddress       = 0;
    int     nEndAddress         = 0;
    enumTransferResult nErrorCode = enumTransferResult.NOERROR; 

    // Only the block whose literal matches strRegisterType runs: inside it the first address text
    // is appended, turning DT into for example DT100, so no later comparison can match. That
    // combined name is the start address handed to AreaWrite.
    if((strRegisterType == "DT") && (m_FPGT_Loader.checkPLC_RegisterDT.Checked == true))
        {
        m_FPGT_Loader.toolStripStatusPath.Text += Resources.IDS_PLC_DT_REGISTER;
 
        strRegisterType          += m_FPGT_Loader.textPLC_WriteFirstAddress_DT.Text;

        // Addresses come from the text boxes through Convert.ToInt16; empty, non-numeric or
        // out-of-range text throws, and the exception leaves the download sequence after its
        // finally block has run.
        nStartAddress             = Convert.ToInt16(m_FPGT_Loader.textPLC_WriteFirstAddress_DT.Text);
        nEndAddress               = Convert.ToInt16(m_FPGT_Loader.textPLC_WriteLastAddress_DT.Text);

        // Without program download the end is pulled back by two once it passes the last register
        // minus two: with a last DT register of 32764, an end of 32764 becomes 32762.
        if((!m_FPGT_Loader.checkPLC_ProgramSystemregisterDownload.Checked) &&
                    (nEndAddress > m_Data.m_nLastregisterDT-2))
           nEndAddress            -= 2;
 
        if(m_FPGT_Loader.checkPLC_DoNotOverwriteRetainRegister.Checked)
        {
          // Keeping retain registers writes only addresses below the boundary in
          // nPLCInformation[19]: with boundary 100, a range 0 to 200 shrinks to 0 to 99, and a
          // start of 100 or more writes nothing and returns NOERROR.
          if(nPLCInformation[19] <= nStartAddress) return enumTransferResult.NOERROR;
          if(nPLCInformation[19] < nEndAddress) nEndAddress = nPLCInformation[19] - 1;
        }
    
        nErrorCode                  = DownloadRegister(nStartAddress, nEndAddress, m_Data.m_ashortDataDT, strRegisterType);
        if(nErrorCode != enumTransferResult.NOERROR) return nErrorCode;
        }

    if((strRegisterType == "SV") && (m_FPGT_Loader.checkPLC_RegisterSV.Checked == true))
        {
        m_FPGT_Loader.toolStripStatusPath.Text += Resources.IDS_PLC_SV_REGISTER;
 
        strRegisterType          += m_FPGT_Loader.textPLC_WriteFirstAddress_SV.Text;

         nStartAddress             = Convert.ToInt16(m_FPGT_Loader.textPLC_WriteFirstAddress_SV.Text);
        nEndAddress               = Convert.ToInt16(m_FPGT_Loader.textPLC_WriteLastAddress_SV.Text);
 
        if(m_FPGT_Loader.checkPLC_DoNotOverwriteRetainRegister.Checked)
        {
          // SV and EV share the boundary in nPLCInformation[17]; the clipping works as for DT.
          if(nPLCInformation[17] <= nStartAddress) return enumTransferResult.NOERROR;
          if(nPLCInformation[17] < nEndAddress) nEndAddress = nPLCInformation[17] - 1;
        }

        nErrorCode                  = DownloadRegister(nStartAddress, nEndAddress, m_Data.m_ashortDataSV, strRegisterType);
        if(nErrorCode != enumTransferResult.NOERROR) return nErrorCode;
        }

    if((strRegisterType == "EV") && (m_FPGT_Loader.checkPLC_RegisterEV.Checked == true))
        {
        m_FPGT_Loader.toolStripStatusPath.Text += Resources.IDS_PLC_EV_REGISTER;
 
        strRegisterType          += m_FPGT_Loader.textPLC_WriteFirstAddress_EV.Text;

         nStartAddress             = Convert.ToInt16(m_FPGT_Loader.textPLC_WriteFirstAddress_EV.Text);
        nEndAddress               = Convert.ToInt16(m_FPGT_Loader.textPLC_WriteLastAddress_EV.Text);

        if(m_FPGT_Loader.checkPLC_DoNotOverwriteRetainRegister.Checked)
        {
          if(nPLCInformation[17] <= nStartAddress) return enumTransferResult.NOERROR;
          if(nPLCInformation[17] < nEndAddress) nEndAddress = nPLCInformation[17] - 1;
        }

       nErrorCode                  = DownloadRegister(nStartAddress, nEndAddress, m_Data.m_ashortDataEV, strRegisterType);
       if(nErrorCode != enumTransferResult.NOERROR) return nErrorCode;
       }

    if((strRegisterType == "FL") && (m_FPGT_Loader.checkPLC_RegisterFL.Checked == true))
       {
       m_FPGT_Loader.toolStripStatusPath.Text += Resources.IDS_PLC_FL_REGISTER;
 
       strRegisterType          += m_FPGT_Loader.textPLC_WriteFirstAddress_FL.Text;

       nStartAddress             = Convert.ToInt16(m_FPGT_Loader.textPLC_WriteFirstAddress_FL.Text);
        nEndAddress               = Convert.ToInt16(m_FPGT_Loader.textPLC_WriteLastAddress_FL.Text);

        if(m_FPGT_Loader.checkPLC_DoNotOverwriteRetainRegister.Checked)
        {
          // FL is clipped the same way at the boundary in nPLCInformation[20].
          if(nPLCInformation[20] <= nStartAddress) return enumTransferResult.NOERROR;
          if(nPLCInformation[20] < nEndAddress) nEndAddress = nPLCInformation[20] - 1;
        }

       nErrorCode                  = DownloadRegister(nStartAddress, nEndAddress, m_Data.m_ashortDataFL, strRegisterType);
       if(nErrorCode != enumTransferResult.NOERROR) return nErrorCode;
    }

    int nLimit = 0;

    if((strRegisterType == "WL") && (m_FPGT_Loader.checkPLC_RegisterWL.Checked == true))
        {
        m_FPGT_Loader.toolStripStatusPath.Text += Resources.IDS_PLC_WL_REGISTER;
 
        strRegisterType          += m_FPGT_Loader.textPLC_WriteFirstAddress_WL.Text;

         nStartAddress             = Convert.ToInt16(m_FPGT_Loader.textPLC_WriteFirstAddress_WL.Text);
        nEndAddress               = Convert.ToInt16(m_FPGT_Loader.textPLC_WriteLastAddress_WL.Text);

        // nLimit is half the size shown in labelPLC_WL_Size plus one, so a size of 128 gives 65;
        // it is used only when retain registers are kept.
        nLimit = Convert.ToInt16(m_FPGT_Loader.labelPLC_WL_Size.Text)/2+1;

        if(m_FPGT_Loader.checkPLC_DoNotOverwriteRetainRegister.Checked)
        {
          // The first block covers the start address up to one below the boundary held in
          // nPLCInformation[21], or up to the user's end address if that is lower. The second
          // block below begins at nLimit, or at the user's start address if that is higher.
          if(nStartAddress<=nPLCInformation[21])
          {
            // Example: with nPLCInformation[21] at 10, nLimit 65, nPLCInformation[22] at 128 and a
            // range 0 to 127, this first write covers WL0 to WL9 and the second WL65 to WL127, so
            // WL10 to WL64 keep their values. A start above the boundary skips this first write.
            int nEnd  = Math.Min(nEndAddress, nPLCInformation[21] -1);
            nErrorCode                  = DownloadRegister(nStartAddress, nEnd, m_Data.m_ashortDataWL, strRegisterType);
            if(nErrorCode != enumTransferResult.NOERROR) return nErrorCode;
          }
          // The second write's name is rebuilt from nLimit, since the name built above carries the
          // user's start address.
          if(nEndAddress>nLimit)
          {
            if(nPLCInformation[22] < nEndAddress) nEndAddress = nPLCInformation[22] - 1;   // speeicherende uebersteigt max WL Adr
            nLimit = Math.Max(nStartAddress, nLimit);
            strRegisterType = "WL"+Convert.ToString(nLimit);
            nErrorCode                  = DownloadRegister(nLimit, nEndAddress, m_Data.m_ashortDataWL, strRegisterType);
            if(nErrorCode != enumTransferResult.NOERROR) return nErrorCode;
          }
        }
        else
        {
          nErrorCode                  = DownloadRegister(nStartAddress, nEndAddress, m_Data.m_ashortDataWL, strRegisterType);
          if(nErrorCode != enumTransferResult.NOERROR) return nErrorCode;
        }
    }

            if((strRegisterType == "LD") && (m_FPGT_Loader.checkPLC_RegisterLD.Checked == true))
        {
        m_FPGT_Loader.toolStripStatusPath.Text += Resources.IDS_PLC_LD_REGISTER;
 
        strRegisterType          += m_FPGT_Loader.textPLC_WriteFirstAddress_LD.Text;

         nStartAddress             = Convert.ToInt16(m_FPGT_Loader.textPLC_WriteFirstAddress_LD.Text);
        nEndAddress               = Convert.ToInt16(m_FPGT_Loader.textPLC_WriteLastAddress_LD.Text);

        // LD follows the WL scheme with labelPLC_LD_Size and the boundaries in nPLCInformation[23]
        // and nPLCInformation[24].
        nLimit = Convert.ToInt16(m_FPGT_Loader.labelPLC_LD_Size.Text)/2+1;

        if(m_FPGT_Loader.checkPLC_DoNotOverwriteRetainRegister.Checked)
        {
          if(nStartAddress<=nPLCInformation[23])
          {
            int nEnd  = Math.Min(nEndAddress, nPLCInformation[23] -1);
            nErrorCode                  = DownloadRegister(nStartAddress, nEnd, m_Data.m_ashortDataLD, strRegisterType);
            if(nErrorCode != enumTransferResult.NOERROR) return nErrorCode;
          }
          if(nEndAddress > nLimit)
          {
            if(nPLCInformation[24] < nEndAddress)
              nEndAddress = nPLCInformation[24] - 1;                  // speicherende uebersteigt max LD Adr
            nLimit = Math.Max(nStartAddress, nLimit);
            strRegisterType = "LD" + Convert.ToString(nLimit);
            nErrorCode  = DownloadRegister(nLimit, nEndAddress, m_Data.m_ashortDataLD, strRegisterType);
            if(nErrorCode != enumTransferResult.NOERROR) return nErrorCode;
          }
        }
        else
        {
          nErrorCode                  = DownloadRegister(nStartAddress, nEndAddress, m_Data.m_ashortDataLD, strRegisterType);
          if(nErrorCode != enumTransferResult.NOERROR) return nErrorCode;
        }
    }

    if((strRegisterType == "WR") && (m_FPGT_Loader.checkPLC_RegisterWR.Checked == true))
        {
        m_FPGT_Loader.toolStripStatusPath.Text += Resources.IDS_PLC_WR_REGISTER;
 
        strRegisterType          += m_FPGT_Loader.textPLC_WriteFirstAddress_WR.Text;

         nStartAddress             = Convert.ToInt16(m_FPGT_Loader.textPLC_WriteFirstAddress_WR.Text);
        nEndAddress               = Convert.ToInt16(m_FPGT_Loader.textPLC_WriteLastAddress_WR.Text);

        if(m_FPGT_Loader.checkPLC_DoNotOverwriteRetainRegister.Checked)
        {
          // WR is clipped at the boundary in nPLCInformation[18].
          if(nPLCInformation[18] <= nStartAddress) return enumTransferResult.NOERROR;
          if(nPLCInformation[18] < nEndAddress) nEndAddress = nPLCInformation[18] - 1;
        }

        nErrorCode                  = DownloadRegister(nStartAddress, nEndAddress, m_Data.m_ashortDataWR, strRegisterType);
        if(nErrorCode != enumTransferResult.NOERROR) return nErrorCode;
    }

    // CEV and CSV keep their retain registers from the same boundary as EV and SV.
    if((strRegisterType == "CEV") && (m_FPGT_Loader.checkPLC_RegisterCEV.Checked == true))
        {
        m_FPGT_Loader.toolStripStatusPath.Text += Resources.IDS_PLC_CEV_REGISTER;

        strRegisterType          += m_FPGT_Loader.textPLC_WriteFirstAddress_CEV.Text;

        nStartAddress             = Convert.ToInt16(m_FPGT_Loader.textPLC_WriteFirstAddress_CEV.Text);
        nEndAddress               = Convert.ToInt16(m_FPGT_Loader.textPLC_WriteLastAddress_CEV.Text);

        if(m_FPGT_Loader.checkPLC_DoNotOverwriteRetainRegister.Checked)
        {
          if(nPLCInformation[17] <= nStartAddress) return enumTransferResult.NOERROR;
          if(nPLCInformation[17] < nEndAddress) nEndAddress = nPLCInformation[17] - 1;
        }

        nErrorCode                  = DownloadRegister(nStartAddress, nEndAddress, m_Data.m_ashortDataCEV, strRegisterType);
        if(nErrorCode != enumTransferResult.NOERROR) return nErrorCode;
    }

    if((strRegisterType == "CSV") && (m_FPGT_Loader.checkPLC_RegisterCSV.Checked == true))
        {
        m_FPGT_Loader.toolStripStatusPath.Text += Resources.IDS_PLC_CSV_REGISTER;

        strRegisterType          += m_FPGT_Loader.textPLC_WriteFirstAddress_CSV.Text;

        nStartAddress             = Convert.ToInt16(m_FPGT_Loader.textPLC_WriteFirstAddress_CSV.Text);
        nEndAddress               = Convert.ToInt16(m_FPGT_Loader.textPLC_WriteLastAddress_CSV.Text);

        if(m_FPGT_Loader.checkPLC_DoNotOverwriteRetainRegister.Checked)
        {
          if(nPLCInformation[17] <= nStartAddress) return enumTransferResult.NOERROR;
          if(nPLCInformation[17] < nEndAddress) nEndAddress = nPLCInformation[17] - 1;
        }

        nErrorCode                  = DownloadRegister(nStartAddress, nEndAddress, m_Data.m_ashortDataCSV, strRegisterType);
        if(nErrorCode != enumTransferResult.NOERROR) return nErrorCode;
    }

    // Also reached when the area's box is unchecked, so an unselected area counts as done.
    return enumTransferResult.NOERROR;
    } //END PrepareHoldAndUnholdRegisterForDownload
    //#########################################################################
        private enumTransferResult DownloadRegister(int nStartAdress, int nEndAddress, short[] nDataRegister, string strRegisterType)
        {
      // The count is inclusive: 10 to 19 gives 10 registers. A count of 0 or less writes nothing
      // and returns NOERROR.
      int nRegisterNumbers = (nEndAddress - nStartAdress) +1;

      if( nRegisterNumbers > 0)
            {
                  short[] arDataRegister = new short[nRegisterNumbers];
                  // nDataRegister is indexed by register address, so the slice starts at
                  // nStartAdress; the array must exist and reach nEndAddress, or Array.Copy
                  // throws.
                  Array.Copy( nDataRegister, nStartAdress, arDataRegister, 0,nRegisterNumbers);

                  string strErrorDescription = "";

                  // The control's integer result is cast straight to enumTransferResult, so its
                  // codes reach the sequence's error report unchanged.
                  return  (enumTransferResult)m_FPGT_Loader.m_ocxFP_Connect.AreaWrite(0, strRegisterType, -(nRegisterNumbers), arDataRegister, ref strErrorDescription);
            }
        return enumTransferResult.NOERROR;
        }  
    //#########################################################################
    private enumTransferResult DownloadFlashMemory()
    {
    // Writes the flash contents back. When no program download is selected, the current program 0
    // and DT area are read first, because the flash transfer downloads its own program; they are
    // restored afterwards. With program download selected nothing is restored here, since the main
    // sequence downloads the program next.
    string   strReturn              = "";
    object   arPLCCode              = null;
    short[]     nDataRegister           = null;

    if(m_FPGT_Loader.checkPLC_ProgramSystemregisterDownload.Checked == false)
     {
      arPLCCode = m_FPGT_Loader.m_ocxFP_Connect.UploadPLCCode(0, 0, ref strReturn);

      if(arPLCCode == null)
       return enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;

      //Upload from DT area
      enumTransferResult nReturn = UploadDataRegister(ref nDataRegister, "DT0", m_Data.m_nLastregisterDT);
      // A cancel or read failure of the saved DT area becomes the generic error.
      if(nReturn != enumTransferResult.NOERROR) 
                        return enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;
    }

    if(DownloadPLC_Code_ForFlashTransfer(false) != enumTransferResult.NOERROR)
          return enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;
       
    // arPLCCode is non-null only when the program was saved above, so the restore runs in that
    // case only: clear, download the saved code as program 0, then write the saved DT area back.
    if(arPLCCode != null)
    {
       int nReturn = m_FPGT_Loader.m_ocxFP_Connect.ClearProgram(0, ref strReturn);
       if(nReturn != 0) 
          return enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;

       string[] strTemp = (string[])arPLCCode;

       nReturn = m_FPGT_Loader.m_ocxFP_Connect.DownloadPLCCode(0, 0, ref strTemp[0], ref strReturn);

       if(nReturn != 0)
          return enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;

       // The copy takes m_nLastregisterDT + 1 entries, the full saved area; a last register of
       // 32764 writes 32765 registers from DT0.
       short[] nTempDataRegister = new short[m_Data.m_nLastregisterDT + 1];
       Array.Copy(nDataRegister, 0, nTempDataRegister, 0, (m_Data.m_nLastregisterDT + 1));

       return (enumTransferResult)m_FPGT_Loader.m_ocxFP_Connect.AreaWrite(0, "DT0", -(m_Data.m_nLastregisterDT + 1), nTempDataRegister, ref strReturn);
    }

    return enumTransferResult.NOERROR;
    } //END DownloadFlashMemory
    //#########################################################################
    private enumTransferResult DownloadPLC_Code_ForFlashTransfer(bool bReadFlash)
        {
         // Loads the flash program, runs it and has it do the job chosen by bReadFlash, waiting
         // until WR0 reads 0; on a write, m_ashortFlashData is first placed in DT. The PLC ends in
         // RUN after a read and in PRG after a write.
         string strReturn = "";

         if(bReadFlash == true)
          m_FPGT_Loader.toolStripStatusPath.Text = Resources.IDS_STATUS_UPLOAD + " ";
         else
          m_FPGT_Loader.toolStripStatusPath.Text = Resources.IDS_STATUS_DOWNLOAD + " ";

         m_FPGT_Loader.toolStripStatusPath.Text += Resources.IDS_STATUS_FLASH;

         // The PLC is put in PRG with mode 0 before the program download; mode 1 below starts the
         // loaded program.
         if(m_FPGT_Loader.m_ocxFP_Connect.ChangePLCMode(0 ,0, ref strReturn) != 0)
              return enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;

         string strPLCCode = GetFlashPLCode();

         // An empty string means GetFlashPLCode read no data for this PLC code.
         if(strPLCCode.Length == 0)
              return enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;
  
        int nReturn = (m_FPGT_Loader.m_ocxFP_Connect.DownloadPLCCode(0, 0, ref strPLCCode, ref strReturn));

        if(nReturn != 0) 
                return enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;

        nReturn = m_FPGT_Loader.m_ocxFP_Connect.ChangePLCMode(0, 1, ref strReturn);
        
        // A failed switch to RUN is accepted when ReSyncLoaderAndPLC returns true.
        if(nReturn != 0)
        {
          if(ReSyncLoaderAndPLC() == false)
                  return enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;
        }

        string strRegister;
        short[] arDataRegister;

        if(bReadFlash == false)
        {
          strRegister       = "DT0";
          // The write sends m_nLastregisterDT registers from DT0, one fewer than the area upload
          // reads; m_ashortFlashData must be non-empty, else ERROR_SYSTEM is returned, and at
          // least that long for Array.Copy.
          arDataRegister    = new short[m_Data.m_nLastregisterDT];

          if((m_Data.m_ashortFlashData == null) || (m_Data.m_ashortFlashData.Length == 0))
            return enumTransferResult.ERROR_SYSTEM;

          Array.Copy(m_Data.m_ashortFlashData, 0, arDataRegister, 0, m_Data.m_nLastregisterDT);
          nReturn = m_FPGT_Loader.m_ocxFP_Connect.AreaWrite(0, strRegister,
                         -(m_Data.m_nLastregisterDT), arDataRegister, ref strReturn);
          if(nReturn  != 0) 
              return enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;
        }

        strRegister = "WR0";
        // The command word goes to WR0: 2 when reading flash and 4 when writing, as bReadFlash
        // chooses.
        ushort[] arWordRegister         = new ushort[1];

        if(bReadFlash== true)
        {
          arWordRegister[0] = 2;
        }
        else
        {
          arWordRegister[0] = 4;
        }
   
        if(m_FPGT_Loader.m_ocxFP_Connect.WriteWORD(0, strRegister, 1, arWordRegister, ref strReturn) != 0) 
                return enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;

        // Polls WR0 until it reads 0. The clock starts before the first read, and once more than
        // 10 seconds have passed after a read the wait fails, even if that read returned 0.
        DateTime dtStart = DateTime.Now;

        do
        {
              object     strRet  = m_FPGT_Loader.m_ocxFP_Connect.ReadWORD(0, strRegister, 1, ref strReturn);

              if(strRet == null) 
                  return enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;
              
          arWordRegister              = (ushort[])strRet;

          if((DateTime.Now - dtStart).TotalSeconds > 10)
              return enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;
              
        }while(arWordRegister[0] != 0);
   
        // After a write the PLC goes back to PRG for the program and register downloads that
        // follow; after a read it stays in RUN, and UploadFlashMemory changes the mode itself.
        if(bReadFlash == false)
                { 
                 if(m_FPGT_Loader.m_ocxFP_Connect.ChangePLCMode(0 ,0, ref strReturn) != 0)
                                return enumTransferResult.ERROR_FROM_PXMEWNETMANAGER;
                }

        return enumTransferResult.NOERROR;
    } //END  DownloadPLC_Code_ForFlashTransfer
    //#########################################################################
        private string GetFlashPLCode()
        {
            // The firmware path is the executable's firmware folder, followed by a file chosen by
            // controller type code.
            String strAppPath   = FPGT_Loader.GetApplicationFirmwarePath();

            // Only type codes 225, 68 and 67 select a file. Any other code leaves the path at the
            // folder itself, and the read is then expected to return null, which yields an empty
            // string and an error in the caller.
            switch(m_Data.m_nPLCCode)
            {
             case 225:
             case 68:
              // For codes 225 and 68 a flag of this class chooses between the 40k and the 32k
              // file.
              if(m_bSigma40kWILOSPecialEdition)
                     strAppPath   += "FlashProgSigma40k.plc";
              else
                     strAppPath   += "FlashProgSigma32k.plc";

              break;
                    case 67:
                  strAppPath   += "FlashProgSigma12k.plc";
                      break;
            }

            // The file is read with the same serializer as project data and must hold a
            // PLC_UpDownTransfer, or the cast throws; only its first code field is returned.
            SerializeGTandPLCData     tempPLCData         =  new SerializeGTandPLCData();
      object                 arData                    = tempPLCData.ReadDataFromDisk(strAppPath);

            if(arData == null) return "";

            PLC_UpDownTransfer flashPLCData      =  (PLC_UpDownTransfer)arData;
            return flashPLCData.m_strPLCCodeAndSystemRegister_1;
        }

    #endregion

        //#########################################################################
    private void SetStatuslineRegisterTransfer(string strRegisterName)
        {
      if(strRegisterName.Length == 0) return;

      // Invoke runs the update on the UI thread and waits, so the text is set before the caller's
      // read begins.
      m_FPGT_Loader.Invoke(new MethodInvoker(delegate() {
        m_FPGT_Loader.toolStripStatusPath.Text     = Resources.IDS_STATUS_UPLOAD+" ";

      if(strRegisterName.Contains("DT")) m_FPGT_Loader.toolStripStatusPath.Text += Resources.IDS_PLC_DT_REGISTER;
      // SV and EV use StartsWith because the names CSV0 and CEV0 contain them; Contains would add
      // the SV or EV text to those names as well.
      if(strRegisterName.StartsWith("SV")) m_FPGT_Loader.toolStripStatusPath.Text += Resources.IDS_PLC_SV_REGISTER;
      if(strRegisterName.StartsWith("EV")) m_FPGT_Loader.toolStripStatusPath.Text += Resources.IDS_PLC_EV_REGISTER;
      if(strRegisterName.Contains("FL")) m_FPGT_Loader.toolStripStatusPath.Text += Resources.IDS_PLC_FL_REGISTER;
      if(strRegisterName.Contains("WL")) m_FPGT_Loader.toolStripStatusPath.Text += Resources.IDS_PLC_WL_REGISTER;
      if(strRegisterName.Contains("LD")) m_FPGT_Loader.toolStripStatusPath.Text += Resources.IDS_PLC_LD_REGISTER;
      if(strRegisterName.Contains("WR")) m_FPGT_Loader.toolStripStatusPath.Text += Resources.IDS_PLC_WR_REGISTER;
      if(strRegisterName.Contains("CEV")) m_FPGT_Loader.toolStripStatusPath.Text += Resources.IDS_PLC_CEV_REGISTER;
      if(strRegisterName.Contains("CSV")) m_FPGT_Loader.toolStripStatusPath.Text += Resources.IDS_PLC_CSV_REGISTER;
}));
      Thread.Sleep(100);
} 
  } //END CLASS
} //END NAMESPACE

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using FP_CONNECTLib;
using PLCandGTUpDownLoader.Properties;

namespace PLCandGTUpDownLoader
{
    public partial class Form1 : Form
    {

    #region Main Thread for Download

    //#########################################################################
    private void Start_PLC_DownloadSequence()
    {
      // Reset before the control state change, since that call may set a range error. A positive
      // value aborts before the port is opened.
      m_nDataregisterRangeError = 0;
      SetControlEnableStateWhileTransferingData(false);
      if(m_nDataregisterRangeError > 0)
          {
          m_nDataregisterRangeError = 0;
          this.Invoke(new MethodInvoker(delegate() {DownloadFromGTorPLC.Enabled = false;}));
          TerminateTransfer(false,null,Settings.Default.ERROR_BY_MEWNETMANAGER);
          return;
          }

          ShowWaitCursor();

          toolStripStatusPath.Text            = Resources.IDS_OPENPORT;

          if(TryPortOpen(0)  == false)
          {
          TerminateTransfer(false,null,Settings.Default.ERROR_BY_MEWNETMANAGER);
          return;
          }

          InitializeProgressbar(0, 1, 1, 8);

          toolStripStatusPath.Text                 = Resources.IDS_STAT_HEADER_UP+" " + Resources.IDS_PLCINFORMATION;

          int[] nPLCInformation                    =  GetPLCInformation(false);

          if(nPLCInformation == null)
          {
          TerminateTransfer(false,null,Settings.Default.ERROR_BY_MEWNETMANAGER);
          return;
          }

          // The saved data must match the connected controller's type code exactly, otherwise the
          // transfer is refused. A firmware version of -1 in the saved data skips the version
          // check.
          if(m_PLC_TransferData.m_nPLCCode         !=  nPLCInformation[0])
          {
          MessageBox.Show(Resources.IDS_INVALID_PLC_TARGET, Resources.IDS_STAT_HEADER_DOWN+" ");
          TerminateTransfer(false, null, Settings.Default.ERROR_USERDATA_READ);
          return;
          }

          if((m_PLC_TransferData.m_nFirmwareVersion != -1) && 
          (m_PLC_TransferData.m_nFirmwareVersion  !=  nPLCInformation[1]))
          {
             if(MessageBox.Show(Resources.IDS_PLC_DIFFERENT_VERSION, Resources.IDS_STAT_HEADER_DOWN, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2)
                        == DialogResult.No)
             {
               TerminateTransfer(false, null, Settings.Default.ERROR_FIRMWARE_WRITE);
               return;
             }
          }

          bool     bDownloadRegisterOnly              = (checkRegisterDT.Checked ||
                                                     checkRegisterEV.Checked ||
                                                     checkRegisterFL.Checked ||
                                                     checkRegisterLD.Checked ||
                                                     checkRegisterSV.Checked ||
                                                     checkRegisterWL.Checked || 
                                                     checkRegisterWR.Checked);

      StepProgressbar();

          string   strReturn                       = "";
          int         nPLC_ErrorCode                  = Settings.Default.NOERROR;
          bool     bUserConfirmedDownload        = false;

      try
      {
      if(IsPLCAccessible(false) == false) return;

      if((((m_PLC_TransferData.m_strPLCCodeAndSystemRegister_1.Length > 0)
                          ||
                  (m_PLC_TransferData.m_strPLCCodeAndSystemRegister_2.Length > 0))
         && checkBoxProgramSystemregisterDownload.Checked)
                           ||
             checkFlash.Checked)
          {
          //Ask user for confirmation if PLC is running
          if(m_bPLCIsInRunMode == true)
                {
            if(MessageBox.Show(Resources.IDS_RUNMODEWARNING, Resources.IDS_TITLE_TRANSFER,MessageBoxButtons.YesNo)
                          == DialogResult.No)
                {
              // A declined stop clears the flash option. From here only register writes can
              // proceed, and only after a second confirmation.
              this.Invoke(new MethodInvoker(delegate() { checkFlash.Checked = false;}));

              if(bDownloadRegisterOnly==false)
                    {
                 nPLC_ErrorCode = Settings.Default.NOERROR;
                 return; 
                    }

              if(MessageBox.Show(Resources.IDS_RUNMODE_REGISTER_TRANSFER, Resources.IDS_TITLE_TRANSFER,MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                 nPLC_ErrorCode = Settings.Default.NOERROR;
                 return; 
                    }
            }
            else
            {
                // Program and flash writes require program mode, so the controller is switched
                // before any write. The flag is updated so that the later prompts see the new
                // state.
                m_ocxFP_Connect.ChangePLCMode(0, 0, ref strReturn);
                bUserConfirmedDownload          = true;
                m_bPLCIsInRunMode               = false;
            }
                }
          else
            bUserConfirmedDownload          = true;

          if(bUserConfirmedDownload == true)
                {
          if(checkFlash.Checked)
                    {
                     if(DownloadFlashMemory() != Settings.Default.NOERROR)
                        {
              strReturn = Resources.IDS_TITLE_FLASH + ":"+ Resources.IDS_FILE_WRITE_ERROR;
                  nPLC_ErrorCode = Settings.Default.ERROR_FIRMWARE_WRITE;
                  return;
                        }
                    }

          StepProgressbar();
          if(checkBoxProgramSystemregisterDownload.Checked == true)
                    {
              toolStripStatusPath.Text      = Resources.IDS_STAT_HEADER_DOWN + " " + Resources.IDS_PLCCODE;

              int  nReturn = 0;
              
                      // Without retain protection the program memory is cleared first. With retain
                      // protection DownloadPLCCode overwrites the program without clearing it
                      // first.
                      if(!checkBoxOverwriteRetainRegister.Checked)
                      {  
             nReturn = m_ocxFP_Connect.ClearProgram(0, ref strReturn);

             if(nReturn !=  0)
             {
                nPLC_ErrorCode = Settings.Default.ERROR_BY_MEWNETMANAGER;
                return;
             }
                      
                      }
             nReturn = m_ocxFP_Connect.DownloadPLCCode(0, 0, ref m_PLC_TransferData.m_strPLCCodeAndSystemRegister_1, ref strReturn);

             if(nReturn !=  0)
             {
                 nPLC_ErrorCode = Settings.Default.ERROR_BY_MEWNETMANAGER;
                 return;
             }

             // The second program block is sent only to controllers with more than one program
             // memory and only when the block is not empty.
             if(m_bPLCHasMoreThan1ProgramMemory && (m_PLC_TransferData.m_strPLCCodeAndSystemRegister_2.Length > 0))
             {
                nReturn = m_ocxFP_Connect.DownloadPLCCode(0, 1, ref m_PLC_TransferData.m_strPLCCodeAndSystemRegister_2, ref strReturn);

             if(nReturn !=  0)
             {
                     nPLC_ErrorCode = Settings.Default.ERROR_BY_MEWNETMANAGER;
                       return;
                    }
             }
              }
             }
             }
      else
           {
          // If nothing that needs program mode is selected and the controller is stopped, the user
          // may restart it without a download.
          if((m_bPLCIsInRunMode == false) && (bDownloadRegisterOnly == false))
                {
             if(MessageBox.Show(Resources.IDS_NOTHING_CHECKED, Resources.IDS_TITLE_TRANSFER,MessageBoxButtons.YesNo)
                          == DialogResult.Yes)
             {
              m_ocxFP_Connect.ChangePLCMode(0, 1, ref strReturn);
              m_bPLCIsInRunMode = true;
             }
                }

      if(bDownloadRegisterOnly == false)
                {
             nPLC_ErrorCode = Settings.Default.NOERROR;
             return;
            }
           }

      // From here on only register areas are handled. Without any register box checked the
      // sequence ends with no error.
      if(bDownloadRegisterOnly == false) return;

      //Ask user for confirmation if PLC is running
      if((m_bPLCIsInRunMode == true) && (checkBoxOverwriteRetainRegister.Checked==true))
      {
       if(MessageBox.Show(Resources.IDS_PRESERVE_RETAIN_IMPOSSIBLE, Resources.IDS_STAT_HEADER_DOWN,MessageBoxButtons.YesNo)
                   == DialogResult.No)
        {
         nPLC_ErrorCode = Settings.Default.NOERROR;
         return;
        }

         this.Invoke(new MethodInvoker(delegate() { checkBoxOverwriteRetainRegister.Checked = false;}));
            }

      //wait a little bit,PLC perhaps needs a pause
      Thread.Sleep(100);

      // Register areas are written in a fixed order: DT, SV, EV, FL, WL, LD, WR. The first
      // non-NOERROR result stops the sequence, so later areas stay unwritten and the finally block
      // reports the code.
      nPLC_ErrorCode = PrepareHoldAndUnholdRegisterForDownload(nPLCInformation, "DT");
          if(nPLC_ErrorCode !=  Settings.Default.NOERROR) return;

      nPLC_ErrorCode = PrepareHoldAndUnholdRegisterForDownload(nPLCInformation, "SV");
          if(nPLC_ErrorCode !=  Settings.Default.NOERROR) return;

      nPLC_ErrorCode = PrepareHoldAndUnholdRegisterForDownload(nPLCInformation, "EV");
          if(nPLC_ErrorCode !=  Settings.Default.NOERROR) return;

      nPLC_ErrorCode = PrepareHoldAndUnholdRegisterForDownload(nPLCInformation, "FL");
          if(nPLC_ErrorCode !=  Settings.Default.NOERROR) return;

      nPLC_ErrorCode = PrepareHoldAndUnholdRegisterForDownload(nPLCInformation, "WL");
          if(nPLC_ErrorCode !=  Settings.Default.NOERROR) return;

      nPLC_ErrorCode = PrepareHoldAndUnholdRegisterForDownload(nPLCInformation, "LD");
          if(nPLC_ErrorCode !=  Settings.Default.NOERROR) return;

      nPLC_ErrorCode = PrepareHoldAndUnholdRegisterForDownload(nPLCInformation, "WR");
          if(nPLC_ErrorCode !=  Settings.Default.NOERROR) return;

      }
      finally
      {
       // This always runs, including after an early return or an exception in the try block.
       PLCPasswordOperation(3);

       if((nPLC_ErrorCode !=  Settings.Default.NOERROR) ||
                 (strReturn.Length > 0))
        {
          if(strReturn.Length == 0)
                {
                 // -10054 is shown as the cancel message instead of as a raw number.
                 if(nPLC_ErrorCode == -10054)
                    strReturn = Resources.IDS_STAT_CANCELED;
          else
             strReturn = Convert.ToString(nPLC_ErrorCode);
                }

            MessageBox.Show(strReturn, Resources.IDS_TITLE_TRANSFER);
        }

      toolStripStatusPath.Text = Resources.IDS_DOWNLOAD_FINISHED;

      //Ask user for confirmation if PLC is not in Run mode
      if((bUserConfirmedDownload == true) && (m_bPLCIsInRunMode == false))
            {
        if(MessageBox.Show(Resources.IDS_SWITCH_RUNMODE_AFTER_DOWNLOAD, Resources.IDS_TITLE_TRANSFER,MessageBoxButtons.YesNo)
                == DialogResult.Yes)
        {
          // If the mode switch fails, the loader state is resynchronised. The flag is still set to
          // run mode afterwards.
          if(m_ocxFP_Connect.ChangePLCMode(0, 1, ref strReturn) != 0)
                 ReSyncLoaderAndPLC();

          m_bPLCIsInRunMode = true;
        }
      }

      //After download refresh PLC code
      GetPLCInformation(false);
      TerminateTransfer(false, null,nPLC_ErrorCode); //Set controls to normal operation state and display MessageBox
      }
    }
    //#########################################################################
    private int PrepareHoldAndUnholdRegisterForDownload(int[] nPLCInformation, string strRegisterType)
    {
    StepProgressbar();

    // A pending cancel request is consumed here, so it is reported only once. Because the check
    // runs before each register area, a cancel takes effect between areas and not in the middle of
    // one.
    if(m_PLC_TransferData.RequestCancelTransfer == true)
          {
          m_PLC_TransferData.RequestCancelTransfer = false;
          return Settings.Default.TRANSFER_CANCELED;
          }

    toolStripStatusPath.Text     = Resources.IDS_STAT_HEADER_DOWN+" ";

    int     nStartAddress       = 0;
    int     nEndAddress         = 0;
    int     nErrorCode          = Settings.Default.NOERROR; 

    if((strRegisterType == "DT") && (checkRegisterDT.Checked == true))
        {
        toolStripStatusPath.Text += Resources.IDS_PLC_DT_REGISTER;
 
        // The first address is appended to the area name, so "DT" with a first address of 100
        // becomes "DT100". Each later type check compares against the bare name, so only one
        // branch can match per call.
        strRegisterType          += textWriteFirstAddress_DT.Text;

        // Convert.ToInt16 throws on non-numeric text or on values outside -32768..32767.
        nStartAddress             = Convert.ToInt16(textWriteFirstAddress_DT.Text);
        nEndAddress               = Convert.ToInt16(textWriteLastAddress_DT.Text);

        // When the program and system register are not downloaded, the last two DT registers below
        // the controller's top are not written. The end is pulled back by 2 whenever it reaches
        // past last-2.
        if((!checkBoxProgramSystemregisterDownload.Checked) &&
                    (nEndAddress > m_PLC_TransferData.m_Int16PLCLastregisterDT-2))
           nEndAddress            -= 2;
 
        if(checkBoxOverwriteRetainRegister.Checked)
        {
          // Retained DT registers start at nPLCInformation[19]. A range that starts at or above it
          // writes nothing, and a range that reaches past it is cut to end one below it. For
          // example, a boundary of 500 with a range of 0..800 writes only 0..499.
          if(nPLCInformation[19] <= nStartAddress) return Settings.Default.NOERROR;
          if(nPLCInformation[19] < nEndAddress) nEndAddress = nPLCInformation[19] - 1;
        }
    
        nErrorCode                  = DownloadRegister(nStartAddress, nEndAddress, m_PLC_TransferData.m_arDTRegisterData, strRegisterType);
        if(nErrorCode != Settings.Default.NOERROR) return nErrorCode;
        }

    if((strRegisterType == "SV") && (checkRegisterSV.Checked == true))
        {
        toolStripStatusPath.Text += Resources.IDS_PLC_SV_REGISTER;
 
        strRegisterType          += textWriteFirstAddress_SV.Text;

         nStartAddress             = Convert.ToInt16(textWriteFirstAddress_SV.Text);
        nEndAddress               = Convert.ToInt16(textWriteLastAddress_SV.Text);
 
        if(checkBoxOverwriteRetainRegister.Checked)
        {
          if(nPLCInformation[17] <= nStartAddress) return Settings.Default.NOERROR;
          if(nPLCInformation[17] < nEndAddress) nEndAddress = nPLCInformation[17] - 1;
        }

        nErrorCode                  = DownloadRegister(nStartAddress, nEndAddress, m_PLC_TransferData.m_arSVRegisterData, strRegisterType);
        if(nErrorCode != Settings.Default.NOERROR) return nErrorCode;
        }

    if((strRegisterType == "EV") && (checkRegisterEV.Checked == true))
        {
        toolStripStatusPath.Text += Resources.IDS_PLC_EV_REGISTER;
 
        strRegisterType          += textWriteFirstAddress_EV.Text;

         nStartAddress             = Convert.ToInt16(textWriteFirstAddress_EV.Text);
        nEndAddress               = Convert.ToInt16(textWriteLastAddress_EV.Text);

        if(checkBoxOverwriteRetainRegister.Checked)
        {
          if(nPLCInformation[17] <= nStartAddress) return Settings.Default.NOERROR;
          if(nPLCInformation[17] < nEndAddress) nEndAddress = nPLCInformation[17] - 1;
        }

       nErrorCode                  = DownloadRegister(nStartAddress, nEndAddress, m_PLC_TransferData.m_arEVRegisterData, strRegisterType);
       if(nErrorCode != Settings.Default.NOERROR) return nErrorCode;
       }

    if((strRegisterType == "FL") && (checkRegisterFL.Checked == true))
       {
       toolStripStatusPath.Text += Resources.IDS_PLC_FL_REGISTER;
 
       strRegisterType          += textWriteFirstAddress_FL.Text;

       nStartAddress             = Convert.ToInt16(textWriteFirstAddress_FL.Text);
        nEndAddress               = Convert.ToInt16(textWriteLastAddress_FL.Text);

        if(checkBoxOverwriteRetainRegister.Checked)
        {
          if(nPLCInformation[20] <= nStartAddress) return Settings.Default.NOERROR;
          if(nPLCInformation[20] < nEndAddress) nEndAddress = nPLCInformation[20] - 1;
        }

       nErrorCode                  = DownloadRegister(nStartAddress, nEndAddress, m_PLC_TransferData.m_arFLRegisterData, strRegisterType);
       if(nErrorCode != Settings.Default.NOERROR) return nErrorCode;
    }

    int nLimit = 0;

    if((strRegisterType == "WL") && (checkRegisterWL.Checked == true))
        {
        toolStripStatusPath.Text += Resources.IDS_PLC_WL_REGISTER;
 
        strRegisterType          += textWriteFirstAddress_WL.Text;

         nStartAddress             = Convert.ToInt16(textWriteFirstAddress_WL.Text);
        nEndAddress               = Convert.ToInt16(textWriteLastAddress_WL.Text);

        // The WL split point is half the size label plus one. A label of 256 gives 129. With
        // retain protection the write is split into a block below the retain boundary and a block
        // from this limit upward, and the range between is skipped.
        nLimit = Convert.ToInt16(this.lableWL_Size.Text)/2+1;

        if(checkBoxOverwriteRetainRegister.Checked)
        {
          // The first block covers the start address up to one below the boundary held in
          // nPLCInformation[SERIES_GT21]. The second block below begins at nLimit and not at the
          // user's start address.
          if(nStartAddress<=nPLCInformation[SERIES_GT21])
          {
            int nEnd  = nPLCInformation[SERIES_GT21] -1;
            nErrorCode                  = DownloadRegister(nStartAddress, nEnd, m_PLC_TransferData.m_arWLRegisterData, strRegisterType);
            if(nErrorCode != Settings.Default.NOERROR) return nErrorCode;
          }
          if(nEndAddress>nLimit)
          {
            if(nPLCInformation[22] < nEndAddress) nEndAddress = nPLCInformation[22] - 1;   // speeicherende uebersteigt max WL Adr
            // The address suffix must be rebuilt because strRegisterType still carries the user's
            // first address. AreaWrite would otherwise start at the wrong register.
            strRegisterType = "WL"+Convert.ToString(nLimit);
            nErrorCode                  = DownloadRegister(nLimit, nEndAddress, m_PLC_TransferData.m_arWLRegisterData, strRegisterType);
            if(nErrorCode != Settings.Default.NOERROR) return nErrorCode;
          }
        }
        else
        {
          nErrorCode                  = DownloadRegister(nStartAddress, nEndAddress, m_PLC_TransferData.m_arWLRegisterData, strRegisterType);
          if(nErrorCode != Settings.Default.NOERROR) return nErrorCode;
        }
    }

            if((strRegisterType == "LD") && (checkRegisterLD.Checked == true))
        {
        toolStripStatusPath.Text += Resources.IDS_PLC_LD_REGISTER;
 
        strRegisterType          += textWriteFirstAddress_LD.Text;

         nStartAddress             = Convert.ToInt16(textWriteFirstAddress_LD.Text);
        nEndAddress               = Convert.ToInt16(textWriteLastAddress_LD.Text);

        // The LD split point is derived the same way as WL. A label of 64 gives 33.
        nLimit = Convert.ToInt16(this.lableLD_Size.Text)/2+1;

        if(checkBoxOverwriteRetainRegister.Checked)
        {
          // Index 23 holds the LD retain boundary and index 24 holds the highest LD address. Both
          // are clamped the same way as the WL pair.
          if(nStartAddress<=nPLCInformation[23])
          {
            int nEnd  = nPLCInformation[23] -1;
            nErrorCode                  = DownloadRegister(nStartAddress, nEnd, m_PLC_TransferData.m_arLDRegisterData, strRegisterType);
            if(nErrorCode != Settings.Default.NOERROR) return nErrorCode;
          }
          if(nEndAddress > nLimit)
          {
            if(nPLCInformation[24] < nEndAddress)
              nEndAddress = nPLCInformation[24] - 1;                  // speicherende uebersteigt max LD Adr
            strRegisterType = "LD" + Convert.ToString(nLimit);
            nErrorCode  = DownloadRegister(nLimit, nEndAddress, m_PLC_TransferData.m_arLDRegisterData, strRegisterType);
            if(nErrorCode != Settings.Default.NOERROR) return nErrorCode;
          }
        }
        else
        {
          nErrorCode                  = DownloadRegister(nStartAddress, nEndAddress, m_PLC_TransferData.m_arLDRegisterData, strRegisterType);
          if(nErrorCode != Settings.Default.NOERROR) return nErrorCode;
        }
    }

    if((strRegisterType == "WR") && (checkRegisterWR.Checked == true))
        {
        toolStripStatusPath.Text += Resources.IDS_PLC_WR_REGISTER;
 
        strRegisterType          += textWriteFirstAddress_WR.Text;

         nStartAddress             = Convert.ToInt16(textWriteFirstAddress_WR.Text);
        nEndAddress               = Convert.ToInt16(textWriteLastAddress_WR.Text);

        if(checkBoxOverwriteRetainRegister.Checked)
        {
          if(nPLCInformation[18] <= nStartAddress) return Settings.Default.NOERROR;
          if(nPLCInformation[18] < nEndAddress) nEndAddress = nPLCInformation[18] - 1;
        }

        nErrorCode                  = DownloadRegister(nStartAddress, nEndAddress, m_PLC_TransferData.m_arWRRegisterData, strRegisterType);
        if(nErrorCode != Settings.Default.NOERROR) return nErrorCode;
    }

    return Settings.Default.NOERROR;
    } //END PrepareHoldAndUnholdRegisterForDownload
    //#########################################################################
        internal int DownloadRegister(int nStartAdress, int nEndAddress, short[] nDataRegister, string strRegisterType)
        {
      // This is an inclusive range. Start 100 and end 109 give 10 registers. When the end is below
      // the start the count is zero or negative, nothing is written and NOERROR is returned.
      int nRegisterNumbers = (nEndAddress - nStartAdress) +1;

      if( nRegisterNumbers > 0)
            {
                  short[] arDataRegister = new short[nRegisterNumbers];
                  // The source array is indexed by register address, so it must hold at least
                  // nEndAddress+1 elements. Otherwise Array.Copy throws.
                  Array.Copy( nDataRegister, nStartAdress, arDataRegister, 0,nRegisterNumbers);

                  string strErrorDescription = "";

                  // The count is passed negated, for example -(10) for ten registers. The sign is
                  // used by the connect control's AreaWrite and is kept the same at every
                  // AreaWrite call here.
                  return  this.m_ocxFP_Connect.AreaWrite(0, strRegisterType, -(nRegisterNumbers), arDataRegister, ref strErrorDescription);
            }
        return Settings.Default.NOERROR;
        }  
    //#########################################################################
    private int DownloadFlashMemory()
    {
    string   strReturn              = "";
    object   arPLCCode              = null;
    short[]     nDataRegister           = null;

    if(checkBoxProgramSystemregisterDownload.Checked == false)
     {
      // When the program is not part of this download, the current program and DT area are read
      // first. After the flash routine overwrites them, both are restored.
      arPLCCode = m_ocxFP_Connect.UploadPLCCode(0, 0, ref strReturn);

      if(arPLCCode == null)
       return Settings.Default.ERROR_BY_MEWNETMANAGER;

      //Upload from DT area
      int nReturn = UploadDataRegister(ref nDataRegister, "DT0", m_PLC_TransferData.m_Int16PLCLastregisterDT);
      if(nReturn != Settings.Default.NOERROR) 
                        return Settings.Default.ERROR_BY_MEWNETMANAGER;
    }

    // The flash routine loads its own helper program and its DT data, so it replaces both the user
    // program and the DT contents.
    if(DownloadPLC_Code_ForFlashTransfer(false) != Settings.Default.NOERROR)
          return Settings.Default.ERROR_BY_MEWNETMANAGER;
       
    if(arPLCCode != null)
    {
       int nReturn = m_ocxFP_Connect.ClearProgram(0, ref strReturn);
       if(nReturn != 0) 
          return Settings.Default.ERROR_BY_MEWNETMANAGER;

       string[] strTemp = (string[])arPLCCode;

       nReturn = m_ocxFP_Connect.DownloadPLCCode(0, 0, ref strTemp[0], ref strReturn);

       if(nReturn != 0)
          return Settings.Default.ERROR_BY_MEWNETMANAGER;

       // DT is restored from address 0 through the last DT register inclusive, which is
       // LastregisterDT+1 words.
       short[] nTempDataRegister = new short[m_PLC_TransferData.m_Int16PLCLastregisterDT + 1];
       Array.Copy(nDataRegister, 0, nTempDataRegister, 0, (m_PLC_TransferData.m_Int16PLCLastregisterDT + 1));

       return m_ocxFP_Connect.AreaWrite(0, "DT0", -(m_PLC_TransferData.m_Int16PLCLastregisterDT + 1), nTempDataRegister, ref strReturn);
    }

    return Settings.Default.NOERROR;
    } //END DownloadFlashMemory
    //#########################################################################
    private int DownloadPLC_Code_ForFlashTransfer(bool bReadFlash)
        {
         string strReturn = "";

         if(bReadFlash == true)
          toolStripStatusPath.Text = Resources.IDS_STAT_HEADER_UP + " ";
         else
          toolStripStatusPath.Text = Resources.IDS_STAT_HEADER_DOWN + " ";

         toolStripStatusPath.Text += Resources.IDS_STAT_FLASH;

         if(m_ocxFP_Connect.ChangePLCMode(0 ,0, ref strReturn) != Settings.Default.NOERROR)
              return Settings.Default.ERROR_BY_MEWNETMANAGER;

         string strPLCCode = GetFlashPLCode();

         if(strPLCCode.Length == 0)
              return Settings.Default.ERROR_BY_MEWNETMANAGER;
  
        int nReturn = (this.m_ocxFP_Connect.DownloadPLCCode(0, 0, ref strPLCCode, ref strReturn));

        if(nReturn != 0) 
                return Settings.Default.ERROR_BY_MEWNETMANAGER;

        nReturn = this.m_ocxFP_Connect.ChangePLCMode(0, 1, ref strReturn);
        
        if(nReturn != Settings.Default.NOERROR)
        {
          if(ReSyncLoaderAndPLC() == false)
                  return Settings.Default.ERROR_BY_MEWNETMANAGER;
        }

        string strRegister;
        short[] arDataRegister;

        if(bReadFlash == false)
        {
          strRegister       = "DT0";
          // The flash data write covers LastregisterDT words, which is one fewer than the full
          // restore in DownloadFlashMemory.
          arDataRegister    = new short[m_PLC_TransferData.m_Int16PLCLastregisterDT];

          if((m_PLC_TransferData.m_arFlashData == null) || (m_PLC_TransferData.m_arFlashData.Length == 0))
            return Settings.Default.ERROR_SYSTEM;

          Array.Copy(m_PLC_TransferData.m_arFlashData, 0, arDataRegister, 0, m_PLC_TransferData.m_Int16PLCLastregisterDT);
          nReturn = this.m_ocxFP_Connect.AreaWrite(0, strRegister,
                         -(m_PLC_TransferData.m_Int16PLCLastregisterDT), arDataRegister, ref strReturn);
          if(nReturn  != Settings.Default.NOERROR) 
              return Settings.Default.ERROR_BY_MEWNETMANAGER;
        }

        // WR0 acts as a command word for the helper program: 2 requests a flash read and 4
        // requests a flash write. The helper is polled until it resets the word to 0.
        strRegister = "WR0";
        ushort[] arWordRegister         = new ushort[1];

        if(bReadFlash== true)
        {
          arWordRegister[0] = 2;
        }
        else
        {
          arWordRegister[0] = 4;
        }
   
        if(m_ocxFP_Connect.WriteWORD(0, strRegister, 1, arWordRegister, ref strReturn) != 0) 
                return Settings.Default.ERROR_BY_MEWNETMANAGER;

        DateTime dtStart = DateTime.Now;

        do
        {
              object     strRet  = m_ocxFP_Connect.ReadWORD(0, strRegister, 1, ref strReturn);

              if(strRet == null) 
                  return Settings.Default.ERROR_BY_MEWNETMANAGER;
              
          arWordRegister              = (ushort[])strRet;

          // The poll gives up after 10 seconds without a zero reply and returns an error. The
          // controller is then left in run mode with the helper program loaded.
          if((DateTime.Now - dtStart).TotalSeconds > 10)
              return Settings.Default.ERROR_BY_MEWNETMANAGER;
              
        }while(arWordRegister[0] != 0);
   
        if(bReadFlash == false)
                { 
                 // After a flash write the controller is returned to program mode, so that the
                 // caller can restore or download the program.
                 if(m_ocxFP_Connect.ChangePLCMode(0 ,0, ref strReturn) != Settings.Default.NOERROR)
                                return Settings.Default.ERROR_BY_MEWNETMANAGER;
                }

        return Settings.Default.NOERROR;
    } //END  DownloadPLC_Code_ForFlashTransfer
    //#########################################################################
        private string GetFlashPLCode()
        {
            // The firmware path is the executable's folder with a trailing backslash, followed by
            // the configured firmware folder and a file chosen by controller type code.
            String strAppPath   = Application.ExecutablePath.ToString(); 
            int nPos            = strAppPath.LastIndexOf("\\");

            strAppPath          = strAppPath.Remove(nPos+1);
            strAppPath         += Settings.Default.FIRMWARE_FOLDER;

            // Only type codes 68 and 67 select a file. Any other code leaves the path at the
            // folder itself, and the read is then expected to return null, which yields an empty
            // string and an error in the caller.
            switch(m_PLC_TransferData.m_nPLCCode)
            {
             case 68:
              if(m_bSigma40kWILOSPecialEdition)
                     strAppPath   += "FlashProgSigma40k.plc";
              else
                     strAppPath   += "FlashProgSigma32k.plc";

              break;
                    case 67:
                  strAppPath   += "FlashProgSigma12k.plc";
                      break;
            }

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

      // The status text is set on the UI thread, because this method can be called from the
      // transfer thread. Each matching area name appends its label.
      this.Invoke(new MethodInvoker(delegate() {
        toolStripStatusPath.Text     = Resources.IDS_STAT_HEADER_UP+" ";

      if(strRegisterName.Contains("DT")) toolStripStatusPath.Text += Resources.IDS_PLC_DT_REGISTER;
      if(strRegisterName.Contains("SV")) toolStripStatusPath.Text += Resources.IDS_PLC_SV_REGISTER;
      if(strRegisterName.Contains("EV")) toolStripStatusPath.Text += Resources.IDS_PLC_EV_REGISTER;
      if(strRegisterName.Contains("FL")) toolStripStatusPath.Text += Resources.IDS_PLC_FL_REGISTER;
      if(strRegisterName.Contains("WL")) toolStripStatusPath.Text += Resources.IDS_PLC_WL_REGISTER;
      if(strRegisterName.Contains("LD")) toolStripStatusPath.Text += Resources.IDS_PLC_LD_REGISTER;
      if(strRegisterName.Contains("WR")) toolStripStatusPath.Text += Resources.IDS_PLC_WR_REGISTER;
}));
      Thread.Sleep(100);
} 
  } //END CLASS
} //END NAMESPACE

/*
 * Reads user files, firmware and PLC driver from a GT panel and writes firmware, driver and user
 * data back to it, using byte requests sent through the OCX transparent mode.
 * Start_GT_DownloadSequenceThread drives the download: open port, check password and firmware,
 * clear user memory, optionally write firmware, then driver, user data and master password. Every
 * request goes through TransmittData, which appends a checksum to non-S-record messages and
 * validates the reply header and response code. Read results land in the shared m_GT_TransferData
 * fields, which the later download steps consume. The GT05 and GT01 protocols differ in command
 * codes and end-record layout, chosen per call by IsGT05Series.
 */
#define TRACE

using System;
using System.Collections;
using System.Diagnostics;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace PLCandGTUpDownLoader
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        //--- V 1.1.x: download Firmware-Option --------------

        private void Start_GT_DownloadSequenceThread()
          {
            // nRetValue holds the firmware-check result and is tested again after user memory is
            // cleared, so it must not be reused before the firmware-option decision;
            // nPasswordIsNeeded is kept until the final master-password write.
            int nRetValue, nPasswordIsNeeded;

             // Each step writes its phase text to the status strip, so the last text shown tells
             // the user where a failure stopped the sequence.
             toolStripStatusPath.Text = PLCandGTUpDownLoader.Properties.Resources.IDS_OPENPORT;

             // Every early return below goes through TerminateTransfer, which gets the error code
             // and is the only shown path back out of this waiting, disabled state.
             ShowWaitCursor();

             SetControlEnableStateWhileTransferingData (false);   // disable all controls while transfering data


             if (!TryPortOpen (1)) // the Port is open for GT01 and GT05 communication protocol
               {
                 // A port failure is reported with the MEWNET manager error code, not a
                 // port-specific one.
                 TerminateTransfer(false, null, PLCandGTUpDownLoader.Properties.Settings.Default.ERROR_BY_MEWNETMANAGER);
                 return;
               }

             // The progress bar is set up twice: once here for the password and firmware checks,
             // and again after the firmware check for the remaining phases.
             InitializeProgressbar (0, 1, 1,  SERIES_GT12M);

             // The OCX timeout is set before the first panel query and set again after
             // ClearGTUserMemory, so the password check that follows it also runs with the default
             // delay.
             m_ocxFP_Connect.ChangeTimeOut(PLCandGTUpDownLoader.Properties.Settings.Default.MEWMGR_DEFAULT_DELAY_INSECONDS);
                      
             // The result is kept for WriteMasterPasswordToPanel at the end, so the password state
             // read before any data is written decides what is written back.
             nPasswordIsNeeded = IsPanelPasswordProtected (true);
             // Only PASSWORD_INVALID aborts here; every other return value lets the sequence
             // continue.
             if (nPasswordIsNeeded == PLCandGTUpDownLoader.Properties.Settings.Default.PASSWORD_INVALID)
               {
                 TerminateTransfer(false, null, PLCandGTUpDownLoader.Properties.Settings.Default.PASSWORD_INVALID);
                 return;
               }

             // The first progress step marks a passed password check.
             StepProgressbar();
              
             // Three results abort with that same code passed on to TerminateTransfer.
             // ERROR_FIRMWARE_HASBEEN_UPDATED does not abort but is remembered in nRetValue to
             // skip the optional firmware upload below. For example, a panel whose firmware was
             // just updated here goes straight on to the driver download.
             nRetValue = HasPanelTheMinimumFirmwareVersion (true);
             if (nRetValue == PLCandGTUpDownLoader.Properties.Settings.Default.ERROR_FIRMWARE_WRITE ||  
                       nRetValue == PLCandGTUpDownLoader.Properties.Settings.Default.ERROR_BY_MEWNETMANAGER || 
                       nRetValue == PLCandGTUpDownLoader.Properties.Settings.Default.ERROR_FIRMWARE_USER_REJECT_UPDATE)
               {
                  TerminateTransfer(false, null, nRetValue);
                  return;
               }

             // The progress bar is reset for the clear, driver and user-data phases.
             InitializeProgressbar (0, 3, 1,  SERIES_GT12M);

             // User memory is cleared before any firmware, driver or user data is written; its
             // return value is not checked, so the sequence goes on even if the clear fails.
             toolStripStatusPath.Text = PLCandGTUpDownLoader.Properties.Resources.IDS_IOPCLEAR;

             ClearGTUserMemory();

             m_ocxFP_Connect.ChangeTimeOut(PLCandGTUpDownLoader.Properties.Settings.Default.MEWMGR_DEFAULT_DELAY_INSECONDS);

             // The password is queried again after the clear, and this result is discarded;
             // nPasswordIsNeeded keeps the value from before the clear.
             IsPanelPasswordProtected (true);
                          
             // Firmware is written only when the user ticked the option and the firmware check did
             // not already update the panel, which avoids writing the same firmware twice in one
             // run.
             if (chkUploadFirmwareWithProject.Checked && 
                   nRetValue != PLCandGTUpDownLoader.Properties.Settings.Default.ERROR_FIRMWARE_HASBEEN_UPDATED)  // Option
               {
                 //--- TransferROMData (); Base functions for the and download sequence 

                 toolStripStatusPath.Text = PLCandGTUpDownLoader.Properties.Resources.IDS_STAT_HEADER_DOWN + " ";
                 // The status text is built in two parts, the download header followed by a space
                 // and the phase name; the same pattern is used for the driver phase.
                 toolStripStatusPath.Text += PLCandGTUpDownLoader.Properties.Resources.IDS_FIRMWARE;

                 // Any non-NOERROR result from TransferROMData, including a cancel or a MEWNET
                 // manager error, is reported as ERROR_FIRMWARE_WRITE.
                 if (TransferROMData() != PLCandGTUpDownLoader.Properties.Settings.Default.NOERROR)
                   {
                     TerminateTransfer(false, null, PLCandGTUpDownLoader.Properties.Settings.Default.ERROR_FIRMWARE_WRITE);
                     return;
                   }
               }

             // The driver phase always runs. DownloadDriver returns NOERROR without touching the
             // panel when no driver records are loaded.
             toolStripStatusPath.Text = PLCandGTUpDownLoader.Properties.Resources.IDS_STAT_HEADER_DOWN + " ";
             toolStripStatusPath.Text += PLCandGTUpDownLoader.Properties.Resources.IDS_DRIVER;

             //--- DownloadDriver (); Base functions for the and download sequence  
             if (DownloadDriver() != PLCandGTUpDownLoader.Properties.Settings.Default.NOERROR)
               {
                 // Driver failures of any kind are reported as ERROR_DRIVERWRITE.
                 TerminateTransfer(false, null, PLCandGTUpDownLoader.Properties.Settings.Default.ERROR_DRIVERWRITE);
                 return;
               }

             // TransferROMData and DownloadDriver hide the cancel button; it is shown only for the
             // user-data phase, where the transfer loop checks RequestCancelTransfer.
             CancelButtonVisibility (true);    // Show cancel button during final download sequence

            //--- FileWriteTransferUserData (); Base functions for the and download sequence  
             if (FileWriteTransferUserData() != PLCandGTUpDownLoader.Properties.Settings.Default.NOERROR)
               {
                 // A user cancel during this phase also ends here as ERROR_USERDATA_WRITE.
                 TerminateTransfer(false, null, PLCandGTUpDownLoader.Properties.Settings.Default.ERROR_USERDATA_WRITE);
                 return;
               }

             // This step completes the progress range set after the firmware check.
             StepProgressbar();

             // --- the last download step: Write Master Password
             if (WriteMasterPasswordToPanel(nPasswordIsNeeded) != PLCandGTUpDownLoader.Properties.Settings.Default.NOERROR)
               MessageBox.Show (PLCandGTUpDownLoader.Properties.Resources.IDS_ERROR_PASSWORTWRITE); 

             // A master-password write failure only shows a message box; the transfer is still
             // closed with NOERROR and the finished text is shown.
             TerminateTransfer(false, null, PLCandGTUpDownLoader.Properties.Settings.Default.NOERROR);
            
             // The finished text is written after TerminateTransfer, so it replaces any status
             // text that call may set.
             toolStripStatusPath.Text = PLCandGTUpDownLoader.Properties.Resources.IDS_DOWNLOAD_FINISHED;
          } // end Start_GT_DownloadSequenceThread
          // --- End V1.1.0 changes
     
           
        ///<param name="byteRequestStream">
        /// Return a minimum 8 Bytes MEWNET F - header with an empty command
        ///byte[0] header 
        ///byte[1] size of command upper byte
        ///byte[2] size of command lower byte
        ///byte[3] srb;
        ///byte[4] command;
        ///byte[5] command option;
        ///byte[6] command type;
        ///</param>
        private void Init8byteRequestString (ref byte[] byteRequestStream, byte byteCommand) 
          {
            // The array passed in is discarded and replaced by a new one sized from settings.
            // Bytes after index 6 stay zero; TransmittData overwrites the final byte with the
            // checksum, because these requests are sent as non-S-record data.
            byteRequestStream = new byte[PLCandGTUpDownLoader.Properties.Settings.Default.BYTESIZE_OF_READSTATUS_REQ];

            // Bytes 1 and 2 carry the command size as upper and lower byte, here 0x01 and 0x00;
            // byte 3 is the srb field from the layout above.
            byteRequestStream [0] = (byte)PLCandGTUpDownLoader.Properties.Settings.Default.PROTOCOL_HEADER;
            byteRequestStream [1] = 0x01;		                // size of data
            byteRequestStream [2] = 0x00;
            byteRequestStream [3] = 0x03; 

            // --- Command
            byteRequestStream[4] = byteCommand;
            byteRequestStream[5] = 0x00;  // always 0x00
            byteRequestStream[6] = 0x01;   // not used in PLC or GT setup
            
          } // end Init8byteRequestString



        ///<summary> Send a message via the FP_CONNECTLib.FP_CONNECTClass transparent mode to the GT Panel.</summary>
        ///<remarks> Support S-Records, (MEWNET-F) responses</remarks>
        private byte[] TransmittData (byte[] byteData2Send, int nSendBytes, int nAwaitResponse, bool bSendDataIsMotorolaSFormat, bool bResponseIsMotorolaSFormat, ref string strErrorCode) 
          {
            // When the data is S-record format, it is sent unchanged. Otherwise the last byte of
            // the first nSendBytes bytes is overwritten in the caller's array, so nSendBytes must
            // be at least 1 and no larger than the array. For an 8-byte request, the checksum is
            // built over bytes 0 to 6 and stored in byte 7.
            if (bSendDataIsMotorolaSFormat)            
              {
                Trace.Assert(true, "S-Record sending");
                // the normal message already contains the checksum, MEWTOCOL does not want to have it once again
              }
            else
              {
                // --- Attach Checksum, excluding the end of the message (last byte)
                byteData2Send[nSendBytes - 1] = CreateChecksum(byteData2Send, (nSendBytes - 1), bSendDataIsMotorolaSFormat);
              }

            // --- forward the protocol message oder transmit data string and wait for a response to either OCX result or
            strErrorCode = "";
            // strErrorCode is cleared just before this call, so any text it holds afterwards comes
            // from the OCX or from the checks below, not from an earlier call.
            object ObjectResponse = this.m_ocxFP_Connect.TransparentMode((object)byteData2Send, nSendBytes, nAwaitResponse, ref strErrorCode);

            // With RESPONSE_NOT_EXPECTED, or when the OCX returns nothing, the method falls
            // through to return null. Callers that send without waiting must therefore ignore the
            // result.
            if ((nAwaitResponse == PLCandGTUpDownLoader.Properties.Settings.Default.RESPONSE_EXPECTED) && (ObjectResponse != null))
              {
                byte[] byteResponse = (byte[])ObjectResponse;
                // A reply whose first byte is not the protocol header is rejected with the
                // response-error text, for both S-record and MEWNET F replies.
                if (byteResponse == null || byteResponse[0] != (byte)PLCandGTUpDownLoader.Properties.Settings.Default.PROTOCOL_HEADER)
                  {
                    // --- F response
                    strErrorCode = PLCandGTUpDownLoader.Properties.Resources.IDS_ERROR_INRESPONSE;
                    return null;
                  }
                else
                  {
                    // In S-record mode, a null return has three meanings: a non-zero response
                    // code, a failed verify, or a detected end record. Only the response-code case
                    // sets strErrorCode here.
                    if (bResponseIsMotorolaSFormat)
                      {
                        // --- S-Record response strip the 8 Byte F-Response to get the S-Records
                        // and check respectively validate the S-Record response string

                        if (byteResponse[(int)PLCandGTUpDownLoader.Properties.Settings.Default.INDEX_RESPONSECODE] != 0)  
                          {
                            strErrorCode = PLCandGTUpDownLoader.Properties.Resources.IDS_ERROR_INRESPONSE;
                            return null;
                          }
                        else
                          {
                            // --- Response from the GT-Panel without any error
                            if (VerifyResponseData (byteResponse, false) == PLCandGTUpDownLoader.Properties.Settings.Default.NOERROR)
                              {
                                // The S-record payload starts after the 8-byte F header and
                                // excludes the reply's final byte. For example, a 30-byte reply
                                // gives 21 payload bytes, copied from indices 8 to 28. The payload
                                // is verified again as S-record data before it is returned.
                                int nSRecordLength = byteResponse.Length - 9;
                                byte[] byteS_Records = new byte[nSRecordLength];
                                
                                Array.Copy(byteResponse, 8, byteS_Records, 0, nSRecordLength);
                                if (VerifyResponseData(byteS_Records, true) == PLCandGTUpDownLoader.Properties.Settings.Default.NOERROR)
                                  {
                                    // Returning null on the end record tells the caller there are
                                    // no more S-records to read, so it does not issue a read
                                    // request for zero bytes.
                                    if (EndRecordDetected(byteS_Records))
                                      {
                                        // no additional S-Records; read in verification mode or UploadGTInformationOnly
                                        return null;
                                      }
                                    else
                                        return byteS_Records;    // return to read and download additional S-Records
                                  }
                              }
                          } // end Response Received without any error

                        // Reached when either verify step fails; strErrorCode keeps whatever the
                        // OCX wrote.
                        return null;    // verify failed
                      }
                    else
                      {
                        // --- MEW-NET F Format from several PLC commands
                        if (VerifyResponseData (byteResponse, bResponseIsMotorolaSFormat) == PLCandGTUpDownLoader.Properties.Settings.Default.NOERROR)
                          return byteResponse;
                      }

                  } // bResponse [0] is valid
              }

            // Also reached for a MEWNET F reply that fails VerifyResponseData, and whenever no
            // response was awaited.
            return null;
          }  // end TransmittData


        // Detect end record to prevent response code 0x45 (45H, 0000 0000 0100 0101) 5 (number of items) is invaild
        // for read requests with reading zero bytes.
        private bool EndRecordDetected (byte[] byteResponse)
          {
            // The two panel series use end records of different lengths: 14 bytes are compared for
            // GT05, 12 otherwise. Bytes 1, 2 and 4 onward are compared against the SERIES_GT05C
            // and TYPE_GT01A constants rather than literals. The chain short-circuits on the first
            // mismatch.
            if (IsGT05Series())    // GT05 Protocol
              {
                if (byteResponse[0] == 0x53 &&
                     byteResponse[1] == (byte)SERIES_GT05C &&
                     byteResponse[2] == (byte)TYPE_GT01A &&
                         byteResponse[3] == 0x35 &&
                         byteResponse[4] == (byte)TYPE_GT01A &&
                         byteResponse[5] == (byte)TYPE_GT01A &&
                         byteResponse[6] == (byte)TYPE_GT01A &&
                         byteResponse[7] == (byte)TYPE_GT01A &&
                         byteResponse[8] == (byte)TYPE_GT01A &&
                         byteResponse[9] == (byte)TYPE_GT01A &&
                         byteResponse[10] == (byte)TYPE_GT01A &&
                         byteResponse[11] == (byte)TYPE_GT01A &&
                         byteResponse[12] == (byte)0x46 &&
                         byteResponse[13] == (byte)0x41)
                    {
                      return true;
                    }
              }
            else
              {
                // The non-GT05 pattern has a fixed second byte and two fewer fill bytes before its
                // last two bytes.
                if (byteResponse[0] == 0x53 &&
                     byteResponse[1] == (byte)0x38 &&
                     byteResponse[2] == (byte)TYPE_GT01A &&
                         byteResponse[3] == 0x34 &&
                         byteResponse[4] == (byte)TYPE_GT01A &&
                         byteResponse[5] == (byte)TYPE_GT01A &&
                         byteResponse[6] == (byte)TYPE_GT01A &&
                         byteResponse[7] == (byte)TYPE_GT01A &&
                         byteResponse[8] == (byte)TYPE_GT01A &&
                         byteResponse[9] == (byte)TYPE_GT01A &&
                         byteResponse[10] == (byte)0x46 &&
                         byteResponse[11] == (byte)0x42)
                    {
                      return true;
                    }
              }
            // Any mismatch, including a record that differs only in its trailing bytes, counts as
            // a data record and lets the read continue.
            return false;
          }



        /// <summary>
        /// The status request is a plain 8-byte F command, sent and answered in MEWNET F format. A
        /// reply is accepted only with the protocol header, response code 0 and at least 20 bytes,
        /// since byte 19 is read below. Any failure shows a message box and returns null.
        /// </summary>
        public byte[] ReadGTStatusInformation ( bool bUploadGTInformationOnly )
          {
            byte[] byteRequestStream = null;
            // The command code is read from settings, so this request and the one sent after a
            // GT05 firmware write use the same status command.
            Init8byteRequestString (ref byteRequestStream, PLCandGTUpDownLoader.Properties.Settings.Default.CODE_READGTSTATUS);

            string strErrorCode = "";
            // The reply is checked again in the condition below even though TransmittData already
            // checks the header, because this condition also tests the response code and the
            // length.
            byte[] byteResponse = TransmittData(byteRequestStream, byteRequestStream.Length, PLCandGTUpDownLoader.Properties.Settings.Default.RESPONSE_EXPECTED, false, false, ref strErrorCode);
            if ( byteResponse == null || byteResponse[ 0 ] != (byte)PLCandGTUpDownLoader.Properties.Settings.Default.PROTOCOL_HEADER ||
                byteResponse[ (int)PLCandGTUpDownLoader.Properties.Settings.Default.INDEX_RESPONSECODE ] != 0 || byteResponse.Length < 20 )
              {
                MessageBox.Show(PLCandGTUpDownLoader.Properties.Resources.IDS_ERROR_INRESPONSE, PLCandGTUpDownLoader.Properties.Resources.IDS_TITLE_TRANSFER);
                return null;
              }

            // --- only for UploadGTInformation the method is started within the capacity discovery, the information are enough for there
            if (bUploadGTInformationOnly)
                 return byteResponse;

            // --- Choosed GT Type
            m_GT_TransferData.m_ByteGTType = byteResponse[8];

            // --- Get the version number and convert to int variable
            int nFirmwareVersion = (int)byteResponse[9];             
            // Firmware version is big-endian across non-adjacent bytes: byte 9 is the high byte
            // and byte 19 the low one. For example, 0x01 and 0x23 give 0x0123 = 291.
            nFirmwareVersion <<= 8;
            nFirmwareVersion |= (int)byteResponse[19];

            // --- Get the PLC Driver version and convert to int variable
            short shDriverVersion = (short)byteResponse[17];    // number version:Hi byte             
            // Driver version is bytes 17 (high) and 18 (low) as a signed short. For example, 0x02
            // and 0x10 give 0x0210 = 528; a byte 17 of 0x80 or more yields a negative value.
            shDriverVersion <<= 8;
            shDriverVersion |= (short)byteResponse[18];
            
            // --- Get the Driver type
            m_GT_TransferData.m_byteDriverTypeID = byteResponse[10];
            // The type, driver ID and versions are stored only on this path; an information-only
            // upload returns before and leaves m_GT_TransferData unchanged.
            m_GT_TransferData.m_nFirmwareVersion = nFirmwareVersion;
            m_GT_TransferData.m_n16DriverVersion = shDriverVersion;

            // The full reply is returned on both paths so callers can read further fields
            // themselves.
            return byteResponse;
          }   // end ReadGTStatusInformation
  
        // --- Methode for ROM Data Read
        public int ReadGTFirmware()
          {
            // The series decides both the expected line count and the read command. The field is
            // passed by ref, so the S-record list read here is the one TransferROMData later
            // writes back to a panel.
            if (IsGT05Series()) 
                return ReadMotorolaSRecords (PLCandGTUpDownLoader.Properties.Settings.Default.GT05_NUMBEROFFIRMWARELINES, 
                                 PLCandGTUpDownLoader.Properties.Settings.Default.CODE_READFIRMWARE05, ref m_GT_TransferData.m_arByteFirmwareCode);
            else
                return ReadMotorolaSRecords (PLCandGTUpDownLoader.Properties.Settings.Default.GT01_NUMBEROFFIRMWARELINES, 
                                 PLCandGTUpDownLoader.Properties.Settings.Default.CODE_READFIRMWARE01, ref m_GT_TransferData.m_arByteFirmwareCode);
          }  


        // --- Methode for ROM Data Read
        public int ReadPLCDriver()
          {
            // Driver records fill m_arBytePLCDriverCode, which DownloadDriver reads; when no
            // records are read, that list stays empty and DownloadDriver skips the driver phase.
            if (IsGT05Series()) 
                return ReadMotorolaSRecords (PLCandGTUpDownLoader.Properties.Settings.Default.GT05_NUMBEROFDRIVERLINES, 
                                 PLCandGTUpDownLoader.Properties.Settings.Default.CODE_PLCDRIVER05, ref m_GT_TransferData.m_arBytePLCDriverCode);
            else
                return ReadMotorolaSRecords (PLCandGTUpDownLoader.Properties.Settings.Default.GT01_NUMBEROFDRIVERLINES, 
                                 PLCandGTUpDownLoader.Properties.Settings.Default.CODE_PLCDRIVER01, ref m_GT_TransferData.m_arBytePLCDriverCode);
          }   // end ReadPLCDriver


        /// <summary>
        /// Walks every user file on the panel. A file-information request returns whether the
        /// current file/screen exists and which file/screen comes next; existing entries are then
        /// read in chunks and stored by file code in m_GT_TransferData. The walk ends with NOERROR
        /// when the reply reports next file code 0xFF. It ends early on cancel, a non-zero response
        /// code or a missing reply. Status text is set through Invoke, so this runs off the UI
        /// thread.
        /// </summary>
        public int FileReadUserData ()
          {
            // Pauses half a second before the first request.
            System.Threading.Thread.Sleep (500);

            // Byte 11 is left zero for TransmittData to fill with the checksum.
            byte[] byteFileReadRequest = new byte[12];
            byteFileReadRequest[0] = (byte)PLCandGTUpDownLoader.Properties.Settings.Default.PROTOCOL_HEADER;
            byteFileReadRequest[1] = 1;
            byteFileReadRequest[2] = 0;
            byteFileReadRequest[3] = 7;
            byteFileReadRequest[4] = (byte)PLCandGTUpDownLoader.Properties.Settings.Default.CODE_FILE_INFORMATION_ORDER; // i.e:24h
            byteFileReadRequest[5] = 0;
            byteFileReadRequest[6] = 1;
            // Bytes 7 to 10 start at zero, so the first request asks for the first file and
            // screen; each later pass overwrites the file code and screen bytes from the previous
            // reply.
            byteFileReadRequest[7] = 0;                     //--- initial
            byteFileReadRequest[8] = 0;                     //--- of all
            byteFileReadRequest[9] = 0;                     //--- Files
            byteFileReadRequest[10]= 0;

            byte[] byteFileReadResponse = null;

            // Each pass asks about one file/screen. The end test at the top uses the reply from
            // the previous pass, so the entry named in the last reply is still read before the
            // loop stops.
            do 
              {
                string strErrorCode = "";

                // --- Check for the end of Response:
                //     there are no more User Files available on the GT panel       
                if (byteFileReadResponse != null && byteFileReadResponse [(int)PLCandGTUpDownLoader.Properties.Settings.Default.INDEX_NEXTFILECODE] == 0xFF)
                        return PLCandGTUpDownLoader.Properties.Settings.Default.NOERROR;

                // --- A
                byteFileReadResponse = TransmittData (byteFileReadRequest, byteFileReadRequest.Length, PLCandGTUpDownLoader.Properties.Settings.Default.RESPONSE_EXPECTED, false, false, ref strErrorCode);

                // Cancel is checked only after each information request, never inside the chunk
                // loop below. The flag is reset so that a later transfer does not stop at once.
                if (m_GT_TransferData.RequestCancelTransfer)     // the abort button was pressed
                  {
                    m_GT_TransferData.RequestCancelTransfer = false;
                    return PLCandGTUpDownLoader.Properties.Settings.Default.TRANSFER_CANCELED;
                  }

                //--- B: Check if a next screen is available via
                // byte[(int)PLCandGTUpDownLoader.Properties.Settings.Default.INDEX_NEXTFILECODE] != 0xFF

                if (byteFileReadResponse != null)    // the response message exists
                  {
                    // A non-zero response code ends the whole walk with ERROR_RESPONSE_CODE,
                    // unlike the chunk loop, which just skips storing such a reply.
                    if (byteFileReadResponse[ (int)PLCandGTUpDownLoader.Properties.Settings.Default.INDEX_RESPONSECODE ] != 0)
                      {
                        return PLCandGTUpDownLoader.Properties.Settings.Default.ERROR_RESPONSE_CODE;
                      }

                    // --- Next file is found, continue the loop with button C
                    byte byteCurrentFileCode = byteFileReadRequest[(int)PLCandGTUpDownLoader.Properties.Settings.Default.INDEX_FILECODE];
                    // The file code and screen bytes sent in this pass are saved before the
                    // request is advanced, because the data read below and the status text refer
                    // to them and not to the next entry.
                    byte byteCurrentScreen0  = byteFileReadRequest[(int)PLCandGTUpDownLoader.Properties.Settings.Default.INDEX_SCREEN0];
                    byte byteCurrentScreen1  = byteFileReadRequest[(int)PLCandGTUpDownLoader.Properties.Settings.Default.INDEX_SCREEN1];
                    byte byteCurrentScreen2  = byteFileReadRequest[(int)PLCandGTUpDownLoader.Properties.Settings.Default.INDEX_SCREEN2];

                    // The reply's next-file code becomes the request's file code, preparing the
                    // next pass.
                    byteFileReadRequest[(int)PLCandGTUpDownLoader.Properties.Settings.Default.INDEX_FILECODE] = byteFileReadResponse[(int)PLCandGTUpDownLoader.Properties.Settings.Default.INDEX_NEXTFILECODE];

                    // If the next entry is another screen of the same file, its screen number
                    // comes from the reply. Otherwise the new file is read from screen 0. For
                    // example, base screen 0 followed by base screen 1 copies 1 into the screen
                    // bytes, while a switch to the recipe file resets all three to zero.
                    if (byteFileReadRequest[(int)PLCandGTUpDownLoader.Properties.Settings.Default.INDEX_FILECODE] == byteCurrentFileCode)
                      {
                        // --- For the same file, read the next screen 
                        byteFileReadRequest[(int)PLCandGTUpDownLoader.Properties.Settings.Default.INDEX_SCREEN0] = byteFileReadResponse[(int)PLCandGTUpDownLoader.Properties.Settings.Default.INDEX_NEXTSCREEN0];
                        byteFileReadRequest[(int)PLCandGTUpDownLoader.Properties.Settings.Default.INDEX_SCREEN1] = byteFileReadResponse[(int)PLCandGTUpDownLoader.Properties.Settings.Default.INDEX_NEXTSCREEN1];
                        byteFileReadRequest[(int)PLCandGTUpDownLoader.Properties.Settings.Default.INDEX_SCREEN2] = byteFileReadResponse[(int)PLCandGTUpDownLoader.Properties.Settings.Default.INDEX_NEXTSCREEN2];
                      }
                    else
                      {
                        // --- For the new file, read the first screen of it
                        byteFileReadRequest[(int)PLCandGTUpDownLoader.Properties.Settings.Default.INDEX_SCREEN0] = 0x0;
                        byteFileReadRequest[(int)PLCandGTUpDownLoader.Properties.Settings.Default.INDEX_SCREEN1] = 0x0;
                        byteFileReadRequest[(int)PLCandGTUpDownLoader.Properties.Settings.Default.INDEX_SCREEN2] = 0x0;
                      }

                    // Codes outside the switch leave only the upload header in the status text.
                    string strMessage = PLCandGTUpDownLoader.Properties.Resources.IDS_STAT_HEADER_UP + " ";
                    // The GT05-only codes are listed too, so the same switch serves both series.
                    switch (byteCurrentFileCode)
                      {
                        // --- GT05 and GT01
                        case (byte)FileCode.FILECode_BaseScreen:
                            strMessage += PLCandGTUpDownLoader.Properties.Resources.IDS_STAT_BASE;  break;

                        case (byte)FileCode.FILECode_FlowDisplay:
                            strMessage += PLCandGTUpDownLoader.Properties.Resources.IDS_STAT_FLOW;  break;

                        case (byte)FileCode.FILECode_Configuration:
                            strMessage += PLCandGTUpDownLoader.Properties.Resources.IDS_STAT_CONFIG;  break;

                        case (byte)FileCode.FILECode_Recipe:
                            strMessage += PLCandGTUpDownLoader.Properties.Resources.IDS_STAT_RECIPE;  break;

                        // --- GT05 only
                        case (byte)FileCode.FILECode_DeviceWrite:
                            strMessage += PLCandGTUpDownLoader.Properties.Resources.IDS_STAT_DEVICE;  break;

                        case (byte)FileCode.FILECode_SoundOutput:
                            strMessage += PLCandGTUpDownLoader.Properties.Resources.IDS_STAT_SOUND;  break;

                        case (byte)FileCode.FILECode_PLC_Logging:
                            strMessage += PLCandGTUpDownLoader.Properties.Resources.IDS_STAT_LOGGING;  break;
                      }

                    // toolStripStatusPath belongs to the UI thread, so the update is marshalled
                    // with Invoke; Invoke blocks until the text is set.
                    MethodInvoker m = delegate { toolStripStatusPath.Text = strMessage; };
                    Invoke (m);


                    // --- 2)  Data is read only if the file was found on the panel.  
                    if ( byteFileReadResponse[ (int)PLCandGTUpDownLoader.Properties.Settings.Default.INDEX_SEARCHRESULT ] != 0)  
                    {
                        // --- 1)  The panel sends a maximum of 100 bytes for each response. To respond 
                        // to long messages, the panel allows read request to be repeated in sequence.  
                        // Therefore, in order to gain all data it is necessary to issue several request messages.
                        byte[] byteFileReadDataRequest;

                        // These four file codes use an 11-byte request with a fixed file index and
                        // no screen bytes. Base screen, recipe and sound files use a 14-byte
                        // request that carries the saved screen number.
                        if ( byteCurrentFileCode == (byte)FileCode.FILECode_FlowDisplay ||  
                             byteCurrentFileCode == (byte)FileCode.FILECode_Configuration || 
                             byteCurrentFileCode == (byte)FileCode.FILECode_DeviceWrite ||
                             byteCurrentFileCode == (byte)FileCode.FILECode_PLC_Logging)
                          {
                            byteFileReadDataRequest = new byte[11];
                          }
                        else
                          {
                            byteFileReadDataRequest = new byte[14];
                          }

                        // Bytes 5 and 6 start as 0 and 1 and are later replaced by bytes 6 and 7
                        // of each reply; the chunk loop stops when they come back as 0 and 1.
                        byteFileReadDataRequest[0] = (byte)PLCandGTUpDownLoader.Properties.Settings.Default.PROTOCOL_HEADER;
                        byteFileReadDataRequest[1] = 1;
                        byteFileReadDataRequest[2] = 0;
                        byteFileReadDataRequest[3] = 9;
                        byteFileReadDataRequest[4] = (byte)PLCandGTUpDownLoader.Properties.Settings.Default.CODE_READFILE_AND_BMP;
                        byteFileReadDataRequest[5] = 0;
                        byteFileReadDataRequest[6] = 1;
                        // The saved current file code is used, not the advanced one in
                        // byteFileReadRequest.
                        byteFileReadDataRequest[(int)PLCandGTUpDownLoader.Properties.Settings.Default.INDEX_FILECODE] = byteCurrentFileCode;				
                        if (byteCurrentFileCode == (byte)FileCode.FILECode_FlowDisplay ||  
                         byteCurrentFileCode == (byte)FileCode.FILECode_Configuration || 
                         byteCurrentFileCode == (byte)FileCode.FILECode_DeviceWrite ||
                         byteCurrentFileCode == (byte)FileCode.FILECode_PLC_Logging)
                          {
                            // For the single-index files, byte 3 is lowered from 9 to 6 to match
                            // the shorter request. The index bytes are set through the
                            // INDEX_SCREEN settings, and byte 9 is also set directly.
                            byteFileReadDataRequest[(int)PLCandGTUpDownLoader.Properties.Settings.Default.INDEX_SCREEN1] = 0x0;
                            byteFileReadDataRequest[(int)PLCandGTUpDownLoader.Properties.Settings.Default.INDEX_SCREEN0] = 0x1;       // file index 0x000001
                            byteFileReadDataRequest[3] = 0x06;
                            byteFileReadDataRequest[9] = 0x1;       
                          }
                        else
                          {
                            // The screen number saved before the request was advanced is sent, so
                            // the data read matches the entry the last information reply
                            // described.
                            byteFileReadDataRequest[(int)PLCandGTUpDownLoader.Properties.Settings.Default.INDEX_SCREEN0] = byteCurrentScreen0;
                            byteFileReadDataRequest[(int)PLCandGTUpDownLoader.Properties.Settings.Default.INDEX_SCREEN1] = byteCurrentScreen1;
                            byteFileReadDataRequest[(int)PLCandGTUpDownLoader.Properties.Settings.Default.INDEX_SCREEN2] = byteCurrentScreen2;				
                            // Byte 13, the last byte, is left for the checksum.
                            byteFileReadDataRequest[11] = 0;
                            byteFileReadDataRequest[12] = 1;       
                          }

                        // True makes the first stored chunk of this screen start a new list entry;
                        // AddScreenData clears it so later chunks extend that entry.
                        bool bCreateNewScreenEntry = true;

                        // One screen or file can span several replies; each pass requests the next
                        // chunk using the continuation bytes copied from the previous reply.
                        do
                          {
                            // strErrorCode is the one declared in the outer loop, cleared again
                            // for each chunk.
                            strErrorCode = "";

                            // --- read screen data by screen data request
                            byte[] byteFileReadDataResponse = TransmittData(byteFileReadDataRequest, byteFileReadDataRequest.Length, PLCandGTUpDownLoader.Properties.Settings.Default.RESPONSE_EXPECTED, false, false, ref strErrorCode);

                            // A missing reply aborts the whole walk, even mid-file, and data
                            // already stored stays in m_GT_TransferData.
                            if (byteFileReadDataResponse != null)
                              {
                                // The payload size is big-endian in reply bytes 2 and 3, minus 4
                                // trailing bytes that are not user data. For example, 0x00 and
                                // 0x68 give 104 - 4 = 100 bytes copied from
                                // INDEX_FILEREAD_FIRSTDATABYTE.
                                int nMaxScreenArraySize = byteFileReadDataResponse[2];
                                nMaxScreenArraySize <<= 8;
                                nMaxScreenArraySize |= byteFileReadDataResponse[3]; 
                                nMaxScreenArraySize -= 4;     // last 4 byte are not userscreen, reduce them

                                // Reset for each chunk; for the byte-array files it becomes the
                                // old array length, so new data is appended after what earlier
                                // chunks stored.
                                int nDestinationIndexBeforeResize = 0;

                                // A chunk with a non-zero response code is not stored, but its
                                // continuation bytes are still copied below, so the loop moves on.
                                if (byteFileReadDataResponse[(int)PLCandGTUpDownLoader.Properties.Settings.Default.INDEX_RESPONSECODE] == 0)
                                  {
                                    // Base screen, sound and recipe data are kept as a list with
                                    // one byte array per screen. Flow display, configuration,
                                    // device write and logging data are each concatenated into one
                                    // growing byte array.
                                    switch (byteFileReadDataRequest[(int)PLCandGTUpDownLoader.Properties.Settings.Default.INDEX_FILECODE])
                                      {
                                        // --- store the data according to the file code
                                        case (byte)FileCode.FILECode_BaseScreen:
                                            AddScreenData (ref bCreateNewScreenEntry, byteFileReadDataResponse , nMaxScreenArraySize, ref m_GT_TransferData.m_arUserDataScreenArray, nDestinationIndexBeforeResize);                    
                                            break;

                                        case (byte)FileCode.FILECode_SoundOutput:
                                            AddScreenData (ref bCreateNewScreenEntry, byteFileReadDataResponse , nMaxScreenArraySize, ref m_GT_TransferData.m_arByteSound, nDestinationIndexBeforeResize);
                                            break;

                                        case (byte)FileCode.FILECode_Recipe:
                                            AddScreenData (ref bCreateNewScreenEntry, byteFileReadDataResponse , nMaxScreenArraySize, ref m_GT_TransferData.m_arByteRecipe, nDestinationIndexBeforeResize);
                                            break;

                                        case (byte)FileCode.FILECode_FlowDisplay:
                                            // A null array is created at the chunk size; otherwise
                                            // it is grown and the chunk is appended. For example,
                                            // a 100-byte array plus a 60-byte chunk becomes 160
                                            // bytes with the new data at offset 100.
                                            if (m_GT_TransferData.m_arByteFlowDisplay == null)
                                                Array.Resize<byte>(ref m_GT_TransferData.m_arByteFlowDisplay, nMaxScreenArraySize);
                                            else
                                              {
                                                nDestinationIndexBeforeResize = m_GT_TransferData.m_arByteFlowDisplay.Length;
                                                Array.Resize<byte>(ref m_GT_TransferData.m_arByteFlowDisplay, m_GT_TransferData.m_arByteFlowDisplay.Length + nMaxScreenArraySize);
                                              }
                                            // The same null-or-append pattern is repeated for
                                            // configuration, device-write and logging data below.
                                            Array.Copy(byteFileReadDataResponse, (int)PLCandGTUpDownLoader.Properties.Settings.Default.INDEX_FILEREAD_FIRSTDATABYTE, m_GT_TransferData.m_arByteFlowDisplay, nDestinationIndexBeforeResize, nMaxScreenArraySize);
                                            break;
                                
                                        case (byte)FileCode.FILECode_Configuration:
                                            if (m_GT_TransferData.m_arByteConfiguration == null)
                                                Array.Resize<byte>(ref m_GT_TransferData.m_arByteConfiguration, nMaxScreenArraySize);                                
                                            else
                                              {
                                                nDestinationIndexBeforeResize = m_GT_TransferData.m_arByteConfiguration.Length;
                                                Array.Resize<byte>(ref m_GT_TransferData.m_arByteConfiguration, m_GT_TransferData.m_arByteConfiguration.Length + nMaxScreenArraySize);
                                              }

                                            Array.Copy(byteFileReadDataResponse, (int)PLCandGTUpDownLoader.Properties.Settings.Default.INDEX_FILEREAD_FIRSTDATABYTE, m_GT_TransferData.m_arByteConfiguration, nDestinationIndexBeforeResize, nMaxScreenArraySize);
                                            break;
                                        
                                        case (byte)FileCode.FILECode_DeviceWrite:
                                            if (m_GT_TransferData.m_arByteDeviceWrite == null)
                                                Array.Resize<byte>(ref m_GT_TransferData.m_arByteDeviceWrite, nMaxScreenArraySize);                                
                                            else
                                              {
                                                nDestinationIndexBeforeResize = m_GT_TransferData.m_arByteDeviceWrite.Length;
                                                Array.Resize<byte>(ref m_GT_TransferData.m_arByteDeviceWrite, m_GT_TransferData.m_arByteDeviceWrite.Length + nMaxScreenArraySize);
                                              }

                                            Array.Copy(byteFileReadDataResponse, (int)PLCandGTUpDownLoader.Properties.Settings.Default.INDEX_FILEREAD_FIRSTDATABYTE, m_GT_TransferData.m_arByteDeviceWrite, nDestinationIndexBeforeResize, nMaxScreenArraySize);
                                            break;

                                        case (byte)FileCode.FILECode_PLC_Logging:
                                            if (m_GT_TransferData.m_arBytePLCLogging == null)
                                                Array.Resize<byte>(ref m_GT_TransferData.m_arBytePLCLogging, nMaxScreenArraySize);                                
                                            else
                                              {
                                                nDestinationIndexBeforeResize = m_GT_TransferData.m_arBytePLCLogging.Length;
                                                Array.Resize<byte>(ref m_GT_TransferData.m_arBytePLCLogging, m_GT_TransferData.m_arBytePLCLogging.Length + nMaxScreenArraySize);
                                              }

                                            Array.Copy(byteFileReadDataResponse, (int)PLCandGTUpDownLoader.Properties.Settings.Default.INDEX_FILEREAD_FIRSTDATABYTE, m_GT_TransferData.m_arBytePLCLogging, nDestinationIndexBeforeResize, nMaxScreenArraySize);
                                            break;
                                      } // end switch
                                  }

                                // --- Check for the last screen is already red
                                byteFileReadDataRequest[5] = byteFileReadDataResponse[6];
                                // The loop condition tests these two bytes, so the panel's reply
                                // decides when the last chunk has been read.
                                byteFileReadDataRequest[6] = byteFileReadDataResponse[7];
                          }
                          else    // <== if byteFileReadDataResponse != null
                            {
                              // The message box is shown only when the OCX or TransmittData
                              // supplied error text; a silent verify failure returns the error
                              // code with no dialog.
                              if (strErrorCode.Length > 0)
                                MessageBox.Show(strErrorCode, PLCandGTUpDownLoader.Properties.Resources.IDS_TITLE_TRANSFER);

                              // Both null-reply paths return ERROR_BY_MEWNETMANAGER, whichever
                              // check failed.
                              return PLCandGTUpDownLoader.Properties.Settings.Default.ERROR_BY_MEWNETMANAGER;
                            }

                        }	while (byteFileReadDataRequest[5] != 0 || byteFileReadDataRequest[6] != 1);

                      } // end Step3
                  }     // end A
                else
                  {
                    // Same handling as a missing chunk reply, but for the information request.
                    if (strErrorCode.Length > 0)
                       MessageBox.Show(strErrorCode, PLCandGTUpDownLoader.Properties.Resources.IDS_TITLE_TRANSFER);

                    return PLCandGTUpDownLoader.Properties.Settings.Default.ERROR_BY_MEWNETMANAGER;
                  }
              }
             while (byteFileReadResponse != null);

             // The loop exits only through its returns, since a null reply already returns inside
             // the loop.
             return PLCandGTUpDownLoader.Properties.Settings.Default.NOERROR;
          }   // end FileReadUserData


        // --- iteratively prepare and perform a 
        // the Steppointer to next position and so on ...
        private void AddScreenData (ref bool bCreateNewScreenEntry, byte[] byteFileReadResponse, int nSizeOfResponse, 
                                              ref System.Collections.ArrayList arrDestinationByteArray, int nDestinationIndexBeforeResize)
          {
            // Chunks of one screen accumulate in the list's last entry. The first chunk adds a new
            // array; later chunks fetch that array, grow it, append the chunk and store it back,
            // because Array.Resize creates a new array. For example, chunks of 100 and 40 bytes
            // leave one 140-byte entry. The index argument is overwritten here before use.
            if (bCreateNewScreenEntry)
              {
                byte[] byteScreen = new byte[nSizeOfResponse];
                Array.Copy(byteFileReadResponse, (int)PLCandGTUpDownLoader.Properties.Settings.Default.INDEX_FILEREAD_FIRSTDATABYTE, byteScreen, 0, nSizeOfResponse);
                arrDestinationByteArray.Add (byteScreen);
                bCreateNewScreenEntry = false;
              }
            else
              {
                int nIndexOfLastEntry = arrDestinationByteArray.Count - 1;
                byte[] byteScreen     = (byte[])arrDestinationByteArray[nIndexOfLastEntry];

                nDestinationIndexBeforeResize = byteScreen.Length;
                Array.Resize<byte>(ref byteScreen, nDestinationIndexBeforeResize + nSizeOfResponse);    // no sizeupper byte and no firmware version is added
                Array.Copy(byteFileReadResponse, (int)PLCandGTUpDownLoader.Properties.Settings.Default.INDEX_FILEREAD_FIRSTDATABYTE, byteScreen, nDestinationIndexBeforeResize, nSizeOfResponse);
                arrDestinationByteArray[nIndexOfLastEntry] = byteScreen;
              }
          }  // end AddScreenData

    
        /// <summary> 
        /// Switch the GT panel into the write mode for a firmware or driver download.
        /// </summary>
        public int ChangeGTWriteFirmwareMode( bool bDriverdownload )
          {
            // --- Step 1
            byte[] byteRequestStream = null;
            // Only a GT05 firmware write uses the GT05 write-mode command; GT01 panels and every
            // driver download use the GT01 command.
            string strErrorCode = "";

            // Uses the non-short-circuit &, so IsGT05Series is called even for a driver download;
            // the result is the same as with &&.
            if (IsGT05Series() & !bDriverdownload)    // GT05 Protocol for Firmware download
                Init8byteRequestString (ref byteRequestStream, PLCandGTUpDownLoader.Properties.Settings.Default.CODE_CHANGEGTWRITE05);
            else                                     // GT01 Protocol and all drivers 
                Init8byteRequestString (ref byteRequestStream, PLCandGTUpDownLoader.Properties.Settings.Default.CODE_CHANGEGTWRITE01);

            // A null reply or a zero first byte counts as failure; the error text is shown only if
            // one was set.
            byte[] byteResponse = TransmittData (byteRequestStream, byteRequestStream.Length, PLCandGTUpDownLoader.Properties.Settings.Default.RESPONSE_EXPECTED, false, false, ref strErrorCode);
            if ( byteResponse == null ||  byteResponse[0] == 0)
            {
                if (strErrorCode.Length > 0)
                    MessageBox.Show(strErrorCode, PLCandGTUpDownLoader.Properties.Resources.IDS_TITLE_TRANSFER);

                return PLCandGTUpDownLoader.Properties.Settings.Default.ERROR_BY_MEWNETMANAGER;
            }
            
            return PLCandGTUpDownLoader.Properties.Settings.Default.NOERROR;
          }  // end ChangeGTWriteFirmwareMode


        /// <summary>
        /// Switches the panel to firmware write mode, sends each firmware S-record, then the end
        /// record, and returns the first error from these steps. Non-GT05 panels then run
        /// FinishTransferingFirmware. GT05 panels wait DELAY_WAIT_REBOOTS and confirm with a status
        /// request. A protected panel is finally switched by ChangeValidMode4ReadAndWrite. With no
        /// firmware records loaded it returns NOERROR and sends nothing.
        /// </summary>
        public int TransferROMData ()
          {
             CancelButtonVisibility (false);         // Hide cancel button during Firmware Download

             // --- Step 1  
             int nRetValue = 0;

             int nNumberOfFirmwareLines = m_GT_TransferData.m_arByteFirmwareCode.Count;    // Array with the Firmware Source Data = Motorola Records
             if ( nNumberOfFirmwareLines == 0)
               return PLCandGTUpDownLoader.Properties.Settings.Default.NOERROR;           // no Firmware Source Data

             
             // WriteSRecord2GT sets the same progress range again before sending.
             InitializeProgressbar(0, 0, 1, nNumberOfFirmwareLines);
             
             nRetValue = ChangeGTWriteFirmwareMode(false);
             if (nRetValue != PLCandGTUpDownLoader.Properties.Settings.Default.NOERROR)
                return nRetValue;   

              // Must follow the write-mode switch; the records are sent unchanged, since they
              // already carry their own checksum.
              nRetValue = WriteSRecord2GT(m_GT_TransferData.m_arByteFirmwareCode);    // GT is prepared properly, write data are available, write each S-Record
              if (nRetValue != PLCandGTUpDownLoader.Properties.Settings.Default.NOERROR)
                 return nRetValue;   
                
              // On GT05 the firmware end record is sent without waiting, because the panel answers
              // nothing until it resets. On other series WriteEndRecord always waits for a reply.
              nRetValue = WriteEndRecord (true);    // Firmware download
              if (nRetValue != PLCandGTUpDownLoader.Properties.Settings.Default.NOERROR)
                 return nRetValue;   
    
              // --- perform the reboot of the GT panel, only of GT05 series panels
              if (!IsGT05Series())
                  nRetValue = FinishTransferingFirmware();
              else
                {
                  byte[] byteRequestStream = null;
                  byte[] byteResponse = null;
                  string strErrorCode = "";

                  // The GT05 panel restarts after the firmware end record, so the thread sleeps
                  // before the status request that confirms it is back.
                  System.Threading.Thread.Sleep ( (int)PLCandGTUpDownLoader.Properties.Settings.Default.DELAY_WAIT_REBOOTS);    // GT panel needs a moment

                  // Only a missing reply counts as failure here; the content of the status reply
                  // is not checked.
                  Init8byteRequestString (ref byteRequestStream, PLCandGTUpDownLoader.Properties.Settings.Default.CODE_READGTSTATUS);
                  // --- Repeat the confirmation if First Response Message fails
                  byteResponse = TransmittData (byteRequestStream, byteRequestStream.Length, PLCandGTUpDownLoader.Properties.Settings.Default.RESPONSE_EXPECTED, false, false, ref strErrorCode);
                         
                  if (byteResponse == null)
                     return PLCandGTUpDownLoader.Properties.Settings.Default.ERROR_BY_MEWNETMANAGER;    // Timeout   
                }

             // The read/write mode switch runs only when every earlier step succeeded and the
             // stored protection flag is set.
             if (nRetValue == PLCandGTUpDownLoader.Properties.Settings.Default.NOERROR && 
                        m_GT_TransferData.m_bThePanelIsProtected)
                 nRetValue = ChangeValidMode4ReadAndWrite();

              return nRetValue;   
          }   // end TransferROMData


         /// <summary>
         /// Runs the same write-mode, S-record and end-record sequence as TransferROMData, but
         /// always with the GT01 write-mode command and an end record that waits for a reply.
         /// FinishTransferingFirmware then runs on both series. Unlike the firmware path, no
         /// password-mode switch follows. Returns NOERROR without sending anything when no driver
         /// records are loaded.
         /// </summary>
         public int DownloadDriver ()
          {
             CancelButtonVisibility (false);    // Hide cancel button during driver download

             int nRetValue = 0;

             int nNumberOfDriverLines = m_GT_TransferData.m_arBytePLCDriverCode.Count;         // Array with the driver Source Data
             if ( nNumberOfDriverLines == 0 )
               return PLCandGTUpDownLoader.Properties.Settings.Default.NOERROR;               // no driver Source Data exists         

             // true selects the driver write mode, which uses the GT01 command on both series.
             nRetValue = ChangeGTWriteFirmwareMode (true);
             if (nRetValue != PLCandGTUpDownLoader.Properties.Settings.Default.NOERROR)
                return nRetValue;   

              nRetValue = WriteSRecord2GT(m_GT_TransferData.m_arBytePLCDriverCode);    // GT is prepared properly, write data are available, write each S-Record
              if (nRetValue != PLCandGTUpDownLoader.Properties.Settings.Default.NOERROR)
                 return nRetValue;   

              nRetValue = WriteEndRecord(false);     // Driver download
              if (nRetValue != PLCandGTUpDownLoader.Properties.Settings.Default.NOERROR)
                 return nRetValue;   

              // Runs for GT05 as well, unlike the firmware path, where GT05 waits for a reboot
              // instead.
              nRetValue = FinishTransferingFirmware();
              if (nRetValue != PLCandGTUpDownLoader.Properties.Settings.Default.NOERROR)
                 return nRetValue;   

              return PLCandGTUpDownLoader.Properties.Settings.Default.NOERROR;
          }   // end DownloadDriver  
          
        // --- WriteSRecord2GT, write each S-Record of the firmware or driver to the GT panel
        private int WriteSRecord2GT(System.Collections.ArrayList arrSrecords4GT)
          {
            // Sends the records in list order, one request per record, waiting for each reply
            // before the next. It stops at the first failed or missing reply with
            // ERROR_BY_MEWNETMANAGER; records already sent stay on the panel. The progress bar
            // advances once per accepted record. For example, 500 records give 500 steps when all
            // succeed.
            InitializeProgressbar(0, 0, 1, arrSrecords4GT.Count);

            // arrWriteToGT refers to the same list, so the records are sent from the caller's list
            // itself.
            System.Collections.ArrayList arrWriteToGT = arrSrecords4GT;
            foreach (byte[] byteData2Send in arrWriteToGT)     // convert Hex which are listed as lines from this range 
            {
                // --- Transmit the firmware
                string strErrorCode = "";
                // true marks the record as S-record data, so no checksum is added; the reply is
                // checked as MEWNET F format.
                byte[] byteResponse = TransmittData(byteData2Send, byteData2Send.Length, PLCandGTUpDownLoader.Properties.Settings.Default.RESPONSE_EXPECTED, true, false, ref strErrorCode);
                if (byteResponse == null ||  byteResponse[0] == 0)
                  {
                    if (strErrorCode.Length > 0)
                         MessageBox.Show (strErrorCode, PLCandGTUpDownLoader.Properties.Resources.IDS_TITLE_TRANSFER);

                    return PLCandGTUpDownLoader.Properties.Settings.Default.ERROR_BY_MEWNETMANAGER;
                  }

                StepProgressbar();
            }

            return PLCandGTUpDownLoader.Properties.Settings.Default.NOERROR;
        }



        /// <summary>
        /// Builds the end record for the series and sends it. For GT05 firmware the record is sent
        /// without waiting for a reply, since the panel does not answer until it resets. Every
        /// other case waits and checks the reply. The GT05 record is 14 bytes; the other series
        /// uses 13 bytes ending in 0x0D.
        /// </summary>
        private int WriteEndRecord (bool bFirmwareTransferEndRecord)
          {
            byte[] byteEndRecord = null;
            if (IsGT05Series())   // GT05 Protocol
              {
                byteEndRecord = new byte[14];
                byteEndRecord[0x0] = 0x53;
                byteEndRecord[0x1] = 0x37;
                byteEndRecord[0x2] = 0x30;
                byteEndRecord[0x3] = 0x35;
                byteEndRecord[0x4] = 0x30;
                byteEndRecord[0x5] = 0x30;
                byteEndRecord[0x6] = 0x30;
                byteEndRecord[0x7] = 0x30;
                byteEndRecord[0x8] = 0x30;
                byteEndRecord[0x9] = 0x30;
                byteEndRecord[0xA] = 0x30;
                byteEndRecord[0xB] = 0x30;
                byteEndRecord[0xC] = 0x46;
                byteEndRecord[0xD] = 0x41;
              }
            else
              {
                byteEndRecord = new byte[13];
                byteEndRecord[0x0] = 0x53;
                byteEndRecord[0x1] = 0x38;
                byteEndRecord[0x2] = 0x30;
                byteEndRecord[0x3] = 0x34;
                byteEndRecord[0x4] = 0x30;
                byteEndRecord[0x5] = 0x30;
                byteEndRecord[0x6] = 0x30;
                byteEndRecord[0x7] = 0x30;
                byteEndRecord[0x8] = 0x30;
                byteEndRecord[0x9] = 0x30;
                byteEndRecord[0xA] = 0x46;
                byteEndRecord[0xB] = 0x42;
                byteEndRecord[0xC] = 0x0D;
                // Non-GT05 panels always get a reply-checked send, even when the caller asked for
                // a firmware end record.
                bFirmwareTransferEndRecord = false;
              }
            
            string strErrorCode = "";

            // The no-reply send ignores the result, so this branch always returns NOERROR.
            if (bFirmwareTransferEndRecord)
              {
                // --- GT05 End-Record response is AA, unit suppress all responses until a reset occurs
                TransmittData(byteEndRecord, byteEndRecord.Length, PLCandGTUpDownLoader.Properties.Settings.Default.RESPONSE_NOT_EXPECTED, true, false, ref strErrorCode);
              }
            else    // Driver transfering
              {
                // A null reply or a zero first byte fails the driver end record with
                // ERROR_BY_MEWNETMANAGER, and any error text is shown first.
                byte[] byteResponse = TransmittData(byteEndRecord, byteEndRecord.Length, PLCandGTUpDownLoader.Properties.Settings.Default.RESPONSE_EXPECTED, true, false, ref strErrorCode);
                if (byteResponse == null ||  byteResponse[0] == 0)
                  {
                    if (strErrorCode.Length > 0)
                      MessageBox.Show (strErrorCode, PLCandGTUpDownLoader.Properties.Resources.IDS_TITLE_TRANSFER);

                    return PLCandGTUpDownLoader.Properties.Settings.Default.ERROR_BY_MEWNETMANAGER;
                  }
              }

            // Also returned after the no-reply GT05 firmware send, whose outcome is never checked.
            return PLCandGTUpDownLoader.Properties.Settings.Default.NOERROR;
          }   // end WriteEndRecord 
    }
}

using System;
using System.Collections;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace PLCandGTUpDownLoader
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Finishes the firmware transfer and reads the panel status again.
        /// </summary>
        /// <returns>int, error code</returns>
        public int FinishTransferingFirmware()
        {
            // Never changed below, so the method returns NOERROR only when both requests get a
            // response.
            int mewnetmanagerstatus = Properties.Settings.Default.NOERROR;
            // Left null so Init8byteRequestString can fill it through ref; protocol.Length is read
            // right after, so that call must leave a non-null array.
            byte[] protocol = null;
            byte[] readResponse;
            // Receives TransmittData's error text; both requests share it and it is not read in
            // this method.
            string bufferrecibido = "";

            //Finish program update
            Init8byteRequestString(ref protocol, Properties.Settings.Default.CODE_FINISHROMDATA);
            // Only a null response counts as failure here; unlike DownloadScreenFileData, the
            // first byte of the response is not checked.
            readResponse = TransmittData(protocol, protocol.Length, Properties.Settings.Default.RESPONSE_EXPECTED, false, false, ref bufferrecibido);
            if (readResponse == null)
            {
                return Properties.Settings.Default.ERROR_BY_MEWNETMANAGER;
            }

            //wait for pannel to reboot.
            Thread.Sleep(Properties.Settings.Default.DELAY_WAIT_REBOOTS);

            //Read Info
            Init8byteRequestString(ref protocol, Properties.Settings.Default.CODE_READGTSTATUS);
            // Sent after the reboot delay; only whether a response arrives matters, the status
            // content is not examined here.
            readResponse = TransmittData(protocol, protocol.Length, Properties.Settings.Default.RESPONSE_EXPECTED, false, false, ref bufferrecibido);
            if (readResponse == null)
            {
                return Properties.Settings.Default.ERROR_BY_MEWNETMANAGER; ;
            }
            return mewnetmanagerstatus;
        }

        /// <summary>
        /// Reconciles what data we have to send to the pannel and prepares it.
        /// </summary>
        /// <returns>int, error code</returns>
        public int FileWriteTransferUserData()
        {
            // A cancel or error code of the screen helper is passed on as it is.
            int nResult;
            string strMessageSuffix = "";
            byte[] byteCompleteUserData2Send = null;

            // The method steps this bar six times, once after each section from configuration
            // through device data.
            InitializeProgressbar(0, 6, 1, 12);

            // Sections go out in a fixed order: configuration, base screens, recipes, sounds, flow
            // display, device data, PLC logging; a null single-array section is skipped without
            // error.
            if (m_GT_TransferData.m_arByteConfiguration != null)
            {
                strMessageSuffix = Properties.Resources.IDS_STAT_HEADER_DOWN + " " + 
                    Properties.Resources.IDS_STAT_CONFIG;
                // Resizing an empty array to the section length and copying into it hands
                // DownloadScreenFileData a separate copy, so the held configuration array itself
                // is not passed on.
                byteCompleteUserData2Send = new byte[0];

                Array.Resize<byte>(ref byteCompleteUserData2Send,
                    byteCompleteUserData2Send.Length + 
                    m_GT_TransferData.m_arByteConfiguration.Length);

                Array.Copy(m_GT_TransferData.m_arByteConfiguration, 
                    0,
                     byteCompleteUserData2Send, 
                     0,
                     m_GT_TransferData.m_arByteConfiguration.Length);
                // Any failure code from the send, including ERROR_SYSTEM for a null array, is
                // reported to the caller as ERROR_BY_MEWNETMANAGER.
                if (DownloadScreenFileData(byteCompleteUserData2Send, strMessageSuffix) !=
                    Properties.Settings.Default.NOERROR)
                {
                    return Properties.Settings.Default.ERROR_BY_MEWNETMANAGER;
                }
            }

            // Cancel is polled only between sections, so a section already being sent finishes
            // first; resetting the flag keeps the next transfer from starting in the cancelled
            // state.
            if (m_GT_TransferData.RequestCancelTransfer == true)
            {
                m_GT_TransferData.RequestCancelTransfer = false;
                return Properties.Settings.Default.TRANSFER_CANCELED;
            }

            StepProgressbar();
            // Base screens, recipes and sounds are lists of byte arrays; each array becomes its
            // own packet series, and the helper polls cancel once after its list.
            if ((nResult = PrepareScreenNumberOrientedArrays4Upload(
                Properties.Resources.IDS_STAT_BASE,
                m_GT_TransferData.m_arUserDataScreenArray)) !=
                Properties.Settings.Default.NOERROR)
            {
                return nResult;
            }

            StepProgressbar();

            if ((nResult = PrepareScreenNumberOrientedArrays4Upload(
                Properties.Resources.IDS_STAT_RECIPE,
                m_GT_TransferData.m_arByteRecipe)) !=
                Properties.Settings.Default.NOERROR)
            {
                return nResult;
            }

            StepProgressbar();
            if ((nResult = PrepareScreenNumberOrientedArrays4Upload(
                Properties.Resources.IDS_STAT_SOUND,
                m_GT_TransferData.m_arByteSound)) !=
                Properties.Settings.Default.NOERROR)
            {
                return nResult;
            }

            StepProgressbar();
            // Flow display data is a single array, copied and sent the same way as the
            // configuration.
            if (m_GT_TransferData.m_arByteFlowDisplay != null)
            {
                strMessageSuffix = Properties.Resources.IDS_STAT_HEADER_DOWN + 
                    " " + Properties.Resources.IDS_STAT_FLOW;
                byteCompleteUserData2Send = new byte[0];

                Array.Resize<byte>(ref byteCompleteUserData2Send, 
                    byteCompleteUserData2Send.Length + 
                    m_GT_TransferData.m_arByteFlowDisplay.Length);
                Array.Copy(m_GT_TransferData.m_arByteFlowDisplay, 
                    0,
                    byteCompleteUserData2Send,
                    0,
                    m_GT_TransferData.m_arByteFlowDisplay.Length);
                if (DownloadScreenFileData(byteCompleteUserData2Send, strMessageSuffix) !=
                    Properties.Settings.Default.NOERROR)
                {
                    return Properties.Settings.Default.ERROR_BY_MEWNETMANAGER;
                }
            }

            StepProgressbar();

            if (m_GT_TransferData.RequestCancelTransfer == true)
            {
                m_GT_TransferData.RequestCancelTransfer = false;
                return Properties.Settings.Default.TRANSFER_CANCELED;
            }

            // Device write data is again a single array with the same copy-and-send steps.
            if (m_GT_TransferData.m_arByteDeviceWrite != null)
            {
                strMessageSuffix = Properties.Resources.IDS_STAT_HEADER_DOWN + 
                    " " + Properties.Resources.IDS_STAT_DEVICE;
                byteCompleteUserData2Send = new byte[0];

                Array.Resize<byte>(ref byteCompleteUserData2Send, 
                    byteCompleteUserData2Send.Length + 
                    m_GT_TransferData.m_arByteDeviceWrite.Length);
                Array.Copy(m_GT_TransferData.m_arByteDeviceWrite, 
                    0, 
                    byteCompleteUserData2Send, 
                    0,
                    m_GT_TransferData.m_arByteDeviceWrite.Length);
                if (DownloadScreenFileData(byteCompleteUserData2Send, strMessageSuffix) != 
                    Properties.Settings.Default.NOERROR)
                {
                    return Properties.Settings.Default.ERROR_BY_MEWNETMANAGER;
                }
            }

            StepProgressbar();

            if (m_GT_TransferData.RequestCancelTransfer == true)
            {
                m_GT_TransferData.RequestCancelTransfer = false;
                return Properties.Settings.Default.TRANSFER_CANCELED;
            }
            // PLC logging is the last section; once it is sent, or skipped when null, the method
            // returns NOERROR.
            if (m_GT_TransferData.m_arBytePLCLogging != null)
            {
                strMessageSuffix = Properties.Resources.IDS_STAT_HEADER_DOWN + 
                    " " + Properties.Resources.IDS_STAT_LOGGING;
                byteCompleteUserData2Send = new byte[0];
                Array.Resize<byte>(ref byteCompleteUserData2Send, 
                    byteCompleteUserData2Send.Length + 
                    m_GT_TransferData.m_arBytePLCLogging.Length);
                Array.Copy(m_GT_TransferData.m_arBytePLCLogging, 
                    0, 
                    byteCompleteUserData2Send, 
                    0,
                    m_GT_TransferData.m_arBytePLCLogging.Length);
                if (DownloadScreenFileData(byteCompleteUserData2Send, strMessageSuffix) != 
                    Properties.Settings.Default.NOERROR)
                {
                    return Properties.Settings.Default.ERROR_BY_MEWNETMANAGER;
                }
            }
            
            return Properties.Settings.Default.NOERROR;
        }

        /// <summary>
        /// Together with DownloadScreenFileData is used to actually transfer the needed files to the HMI
        /// </summary>
        /// <param name="strMessageSuffix">String added to the state line with the purpose of the transfer</param>
        /// <param name="arrScreenFile">ArrayList with the arrays of bytes to transfer</param>
        /// <returns>int, error code</returns>
        private int PrepareScreenNumberOrientedArrays4Upload(string strMessageSuffix, ArrayList arrScreenFile)
        {
            // Same header-plus-suffix status text the single-array sections use, built once and
            // shown for every array in the list.
            string strStatuslineMessage = Properties.Resources.IDS_STAT_HEADER_DOWN + " " +
                strMessageSuffix;
            // A null list sends nothing but still falls through to the cancel check below.
            if (arrScreenFile != null)
            {
                // foreach casts each element to byte[], so the list must hold only byte arrays or
                // an InvalidCastException is thrown.
                foreach (byte[] ByteScreenData in arrScreenFile)
                {
                    byte[] byteCompleteUserData2Send = new byte[0];

                    Array.Resize<byte>(ref byteCompleteUserData2Send, 
                        byteCompleteUserData2Send.Length + 
                        ByteScreenData.Length);
                    Array.Copy(ByteScreenData, 0, 
                       byteCompleteUserData2Send, 
                       0, 
                       ByteScreenData.Length);
                    // The first array that fails stops the whole list; later arrays are not sent.
                    if (DownloadScreenFileData(byteCompleteUserData2Send, strStatuslineMessage) != 
                        Properties.Settings.Default.NOERROR)
                    {
                        return Properties.Settings.Default.ERROR_BY_MEWNETMANAGER;
                    }
                }
            }
            
            // Checked once per list, after all its arrays are sent, so a cancel set mid-list takes
            // effect only here.
            if (m_GT_TransferData.RequestCancelTransfer == true)
            {
                m_GT_TransferData.RequestCancelTransfer = false;
                return Properties.Settings.Default.TRANSFER_CANCELED;
            }
         
            return Properties.Settings.Default.NOERROR;
        }

        /// <summary>
        /// Together with PrepareScreenNumberOrientedArrays4Upload is used to actually transfer the needed files to the HMI
        /// </summary>
        /// <param name="byteCompleteUserData2Send">Single byte[] in hex containing the screen file</param>
        /// <param name="strStatuslineMessage">String with the purpose of the transfer</param>
        /// <returns>int, error code</returns>
        private int DownloadScreenFileData(byte[] byteCompleteUserData2Send, string strStatuslineMessage)
        {
            // Initialize the delegate.
            MethodInvoker updateStatusLineMessage4ThisScreen = delegate()
            {
                this.toolStripStatusPath.Text = strStatuslineMessage;
            };

            // Invoke runs the delegate on the thread that owns the form and waits for it, so the
            // status text is set before any packet is sent.
            this.Invoke(updateStatusLineMessage4ThisScreen);
            Thread.Sleep(100);
            // A null array is rejected only after the status line has already changed.
            if (byteCompleteUserData2Send == null)
            {
                return Properties.Settings.Default.ERROR_SYSTEM;
            }
            int lenghtOfCurrentByteChunk = 0;
            int lenghtOfCompleteArray = byteCompleteUserData2Send.Length;
            bool bFirstPackage = true;
            // Header size before the data: 9 bytes for the first packet and 7 for later ones, set
            // again inside the loop.
            int lenghtOfCurrentPackageCharacters = 9;
            int lenghtSourceIndex = 0;
            // Header bytes set once here survive Array.Resize, which keeps existing contents;
            // bytes 2, 3, 5 and 6 are rewritten for every packet.
            byte[] byteTransferDataBuffer = new byte[10];

            byteTransferDataBuffer[0] = Properties.Settings.Default.PROTOCOL_HEADER;
            byteTransferDataBuffer[1] = 1;
            byteTransferDataBuffer[2] = 0;
            byteTransferDataBuffer[3] = 0;
            byteTransferDataBuffer[4] = 0;
            byteTransferDataBuffer[5] = 0;
            // Byte 6 is overwritten by the package count; byte 8 stays 1 only in the first packet,
            // since later packets copy data from index 7 over bytes 7 and 8.
            byteTransferDataBuffer[6] = 1;
            byteTransferDataBuffer[7] = 0;
            byteTransferDataBuffer[8] = 1;
            do
            {
                // The count is taken from the bytes still unsent, so it falls by one per packet:
                // for 5000 bytes it is 3 (5000 / 2038 rounded up), then 2 (2962 left), then 1 (922
                // left).
                double doubleDivTempVar = lenghtOfCompleteArray / 2038d;
                int totalPackages = (int)Math.Ceiling(doubleDivTempVar);

                // The first chunk holds at most 2038 data bytes and later full chunks 2040, so
                // with the 9- or 7-byte header and one extra byte a full packet is 2048 bytes;
                // 5000 bytes go out as 2038, 2040 and 922.
                if (lenghtOfCompleteArray > 2038)
                {
                    if (bFirstPackage)
                    {
                        lenghtOfCompleteArray -= 2038;
                        lenghtOfCurrentByteChunk = 2038;
                    }
                    else
                    {
                        lenghtOfCompleteArray -= 2040;
                        lenghtOfCurrentByteChunk = 2040;
                    }
                }
                else
                {
                    // The last or only chunk takes the rest, which ends the loop; an empty array
                    // still sends one packet with no data and a package count of 0.
                    lenghtOfCurrentByteChunk = lenghtOfCompleteArray;
                    lenghtOfCompleteArray = 0;
                }

                if (bFirstPackage)
                {
                    // Bytes 2 and 3 carry a big-endian length equal to the packet size minus 5: a
                    // 2038-byte chunk gives 2043 = 0x07FB, so 0x07 and 0xFB, and the 2048-byte
                    // packet minus 5 is also 2043.
                    byteTransferDataBuffer[2] = 
                        (byte)((0xFF00 & (lenghtOfCurrentByteChunk + 5)) >> 8);
                    byteTransferDataBuffer[3] = 
                        (byte)(0xFF & (lenghtOfCurrentByteChunk + 5));
                    bFirstPackage = false;
                    lenghtOfCurrentPackageCharacters = 9;
                }
                else
                {
                    // Later headers are two bytes shorter, so the length adds 3 instead of 5: 2040
                    // + 3 = 2043, still the packet size minus 5.
                    byteTransferDataBuffer[2] = 
                        (byte)((0xFF00 & (lenghtOfCurrentByteChunk + 3)) >> 8);
                    byteTransferDataBuffer[3] = 
                        (byte)(0xFF & (lenghtOfCurrentByteChunk + 3));
                    lenghtOfCurrentPackageCharacters = 7;
                }

                // Packet size is header plus data plus one byte past the data, which this method
                // does not fill.
                Array.Resize<byte>(ref byteTransferDataBuffer, 
                    lenghtOfCurrentPackageCharacters + 
                    1 + 
                    lenghtOfCurrentByteChunk);
                // Package count goes big-endian into bytes 5 and 6.
                byteTransferDataBuffer[5] = 
                    (byte)((0xFF00 & totalPackages) >> 8);
                byteTransferDataBuffer[6] = 
                    (byte)(0xFF & totalPackages);
                // Data is placed right after the header, starting at the current offset into the
                // source array.
                Array.Copy(byteCompleteUserData2Send, lenghtSourceIndex, 
                    byteTransferDataBuffer, 
                    lenghtOfCurrentPackageCharacters, lenghtOfCurrentByteChunk);
                string strLastErrorMessage = "";
                byte[] readResponse = 
                    TransmittData(byteTransferDataBuffer, 
                    byteTransferDataBuffer.Length, 
                    Properties.Settings.Default.RESPONSE_EXPECTED, 
                    false, 
                    false, 
                    ref strLastErrorMessage);
                // A null response and one whose first byte is 0 both count as failure;
                // TransmittData's error text is shown only when it set one.
                if ((readResponse == null) || (readResponse[0] == 0))
                {
                    if (strLastErrorMessage.Length > 0)
                    {
                        MessageBox.Show(strLastErrorMessage, Properties.Resources.IDS_TITLE_TRANSFER);
                    }
                    return Properties.Settings.Default.ERROR_BY_MEWNETMANAGER;
                }
                else
                {
                    // The source offset moves on only after the panel has answered the packet, so
                    // a failure leaves it at the start of the failed chunk.
                    lenghtSourceIndex += lenghtOfCurrentByteChunk;
                }
            } while (lenghtOfCompleteArray > 0);
            return Properties.Settings.Default.NOERROR;
        }

        /// <summary>
        /// Used at the end of the user data transfer as a finish member.
        /// </summary>
        /// <returns>int, error code</returns>
        public int FinishTransferingUserData()
        {
            // Fixed 8-byte request: header, 1, length 0x0003 (the size minus 5, as in the screen
            // packets), the finish command, then 0 and 1; byte 7 stays 0.
            byte[] ReadingBuffer = new byte[8];
            ReadingBuffer[0] = 
                Properties.Settings.Default.PROTOCOL_HEADER;
            ReadingBuffer[1] = 1;
            ReadingBuffer[2] = 0;
            ReadingBuffer[3] = 3;
            ReadingBuffer[4] = 
                Properties.Settings.Default.CODE_FINISHTRANSFERUSERDATA;
            ReadingBuffer[5] = 0;
            ReadingBuffer[6] = 1;
            string strLastErrorMessage = "";
            byte[] readResponse = TransmittData(ReadingBuffer, ReadingBuffer.Length, 
                Properties.Settings.Default.RESPONSE_EXPECTED, 
                false, false, ref strLastErrorMessage);
            // A failure here returns ERROR_GT_CONDITION, unlike the send methods above, which
            // return ERROR_BY_MEWNETMANAGER.
            if ((readResponse == null) || (readResponse[0] == 0))
            {
                if (strLastErrorMessage.Length > 0)
                {
                    MessageBox.Show(strLastErrorMessage, Properties.Resources.IDS_TITLE_TRANSFER);
                }
                return Properties.Settings.Default.ERROR_GT_CONDITION;
            }

            return Properties.Settings.Default.NOERROR;
        }

        /// <summary>
        /// Used at the beginning of the user data transfer. Switches the panel into read and write mode.
        /// </summary>
        /// <returns>int, error code</returns>
        public int ChangeValidMode4ReadAndWrite()
        {
            // 9-byte request whose length field is 0x0004, again the size minus 5; byte 4 holds
            // the literal command 16, bytes 6 and 7 are 1 and byte 8 stays 0.
            byte[] ReadingBuffer = new byte[9];
            ReadingBuffer[0] = 
                Properties.Settings.Default.PROTOCOL_HEADER;
            ReadingBuffer[1] = 1;
            ReadingBuffer[2] = 0;
            ReadingBuffer[3] = 4;
            ReadingBuffer[4] = 16;
            ReadingBuffer[5] = 0;
            ReadingBuffer[6] = 1;
            ReadingBuffer[7] = 1;
            string strLastErrorMessage = "";
            byte[] readResponse = TransmittData(ReadingBuffer, ReadingBuffer.Length, 
                Properties.Settings.Default.RESPONSE_EXPECTED, 
                false, false, ref strLastErrorMessage);
            // Only a missing response is a failure; a response starting with 0 still returns
            // NOERROR.
            if (readResponse == null)
            {
                return Properties.Settings.Default.ERROR_BY_MEWNETMANAGER;
            }
            else
            {
                return Properties.Settings.Default.NOERROR;
            }
        }

        /// <summary>
        /// Clears GT user memory.
        /// </summary>
        /// <returns>int, error code</returns>
        private int ClearGTUserMemory()
        {
            // Same 8-byte layout as the finish request, with the literal command 9 in byte 4 and
            // byte 7 left 0.
            byte[] ReadingBuffer = new byte[8];
            ReadingBuffer[0] 
                = Properties.Settings.Default.PROTOCOL_HEADER;
            ReadingBuffer[1] 
                = 1;
            ReadingBuffer[2] 
                = 0;
            ReadingBuffer[3] 
                = 3;
            ReadingBuffer[4] 
                = 9;
            ReadingBuffer[5] 
                = 0;
            ReadingBuffer[6] 
                = 1;
            string strLastErrorMessage = "";

            //Clearing the user memory takes a lot of time, so we allow for delay
            // when doing so.

            if (IsGT05Series())
            {
                // IsGT05Series is true for every type outside its list of five, so those panels
                // get 120 and the five listed types get 60; the timeout is not set back in this
                // method.
                m_ocxFP_Connect.ChangeTimeOut(120);
            }
            else
            {
                m_ocxFP_Connect.ChangeTimeOut(60);
            }
            byte[] readResponse = TransmittData(ReadingBuffer, ReadingBuffer.Length, Properties.Settings.Default.RESPONSE_EXPECTED, false, false, 
                ref strLastErrorMessage);

            // A missing or refused answer returns before the reboot wait and the status read.
            if ((readResponse == null) || (readResponse[0] == 0))
            {
                return Properties.Settings.Default.ERROR_BY_MEWNETMANAGER;
            }

            //wait for pannel to reboot.
            Thread.Sleep(Properties.Settings.Default.DELAY_WAIT_REBOOTS);
            // Init8byteRequestString rebuilds the same buffer as a status request; its answer is
            // not checked, and the method returns NOERROR either way.
            Init8byteRequestString(ref ReadingBuffer,Properties.Settings.Default.CODE_READGTSTATUS);
            TransmittData(ReadingBuffer, ReadingBuffer.Length, Properties.Settings.Default.RESPONSE_EXPECTED, 
                false, false, ref strLastErrorMessage);
            return Properties.Settings.Default.NOERROR;
        }

        /// <summary>
        /// Creates the Checksum of the packed data for trasnferring.
        /// </summary>
        /// <param name="byteArrayData">packed byte array of data without headers</param>
        /// <param name="lLenght">count of members of the array</param>
        /// <param name="bSRecordData">Firmware data is sent as an SRecord</param>
        /// <returns>byte, the checksum</returns>
        private byte CreateChecksum(byte[] byteArrayData, long lLenght, bool bSRecordData)
        {
            // Two modes: for hex-text S-records, the ones' complement of the byte sum of the hex
            // pairs from index 2, which skips the two leading type characters; otherwise the XOR
            // of the first lLenght bytes.
            byte byteChecksum = 0;
            if (bSRecordData)
            {
                // lIndex moves by two per pass, once in the body and once in the loop header, and
                // each pair must start below lLenght - 2; for "S1030000FC" with lLenght 9 the
                // pairs 03, 00, 00 sum to 3.
                for (long lIndex = 2; 
                    lIndex < lLenght - 2; lIndex++)
                {
                    byte[] arTemByte2Convert = new byte[2];
                    arTemByte2Convert[0] =
                        byteArrayData[lIndex++];
                    arTemByte2Convert[1] =
                        byteArrayData[lIndex];
                    byte[] arByteResult = 
                        Convert2ASCII_To1Byte(arTemByte2Convert);
                    // A pair that begins with a carriage return converts to nothing, which ends
                    // the sum early.
                    if (arByteResult.Length <= 0)
                    {
                        break;
                    }
                    else
                    {
                        // Byte addition wraps modulo 256, so only the low byte of the sum is kept.
                        byteChecksum += Convert2ASCII_To1Byte(arTemByte2Convert)[0];
                    }
                }
                // With the sum 3 from "S1030000FC", ~3 is 0xFC, the value of the record's last two
                // characters.
                byteChecksum = (byte)~byteChecksum;
            }
            else
            {
                for (long lIndex = 0; 
                    lIndex < lLenght; lIndex++)
                {
                    // XOR mode: bytes 0x01 and 0x02 give 0x03.
                    byteChecksum ^= byteArrayData[lIndex];
                }
            }
            return byteChecksum;
        }

        /// <summary>
        /// Checks if the read data is ok.
        /// </summary>
        /// <param name="byteResponse2Check">packed byte array received from the pannel</param>
        /// <param name="bSRecordData">Firmware data is sent as an SRecord</param>
        /// <returns>int, error code</returns>
        private int VerifyResponseData(byte[] byteResponse2Check, bool bSRecordData)
        {
            if (byteResponse2Check != null)
            {
                // The last byte, or in S-record mode the last two hex characters, holds the
                // received checksum; the bytes before it are what the checksum covers.
                long lSize = byteResponse2Check.Length;
                byte byteCalculatedChecksum = 0;
                byte byteChecksum = 1;
                if (bSRecordData)
                {
                    byte[] byteHEXARTChars = new byte[2];
                    // For the five types in IsGT05Series's list one trailing byte of the response
                    // is dropped before the checksum is located.
                    if (IsGT05Series() == false)
                    {
                        lSize--;
                    }
                    // With the 10 characters "S1030000FC", lSize - 1 is 9, the sum covers 03 00 00
                    // to give 0xFC, and the last two characters "FC" decode to 0xFC too, so the
                    // check passes.
                    byteCalculatedChecksum = 
                        CreateChecksum(byteResponse2Check, lSize - 1, bSRecordData);
                    byteChecksum = 
                        byteResponse2Check[lSize - 1];
                    byteHEXARTChars[0] = 
                        byteResponse2Check[lSize - 2];
                    byteHEXARTChars[1] = 
                        byteResponse2Check[lSize - 1];
                    byteChecksum = 
                        Convert2ASCII_To1Byte(byteHEXARTChars)[0];
                }
                else
                {
                    // Binary mode: XOR of all bytes but the last, compared to the last; {0x01,
                    // 0x02, 0x03} passes because 0x01 ^ 0x02 = 0x03.
                    byteCalculatedChecksum = CreateChecksum(byteResponse2Check, 
                        lSize - 1, bSRecordData);
                    byteChecksum = 
                        byteResponse2Check[lSize - 1];
                }

                if (byteCalculatedChecksum == byteChecksum)
                {
                    return Properties.Settings.Default.NOERROR;
                }
                else
                {
                    return 
                        Properties.Settings.Default.ERROR_BY_MEWNETMANAGER;
                }
            }
            else
            {
                // A null response gives ERROR_IN_RESPONSE, while a checksum mismatch gives
                // ERROR_BY_MEWNETMANAGER.
                return Properties.Settings.Default.ERROR_IN_RESPONSE;
            }
        }

        /// <summary>
        /// Converts pairs of hex ASCII characters into bytes.
        /// </summary>
        /// <param name="charArray">SRecord data</param>
        /// <returns>byte[], the converted bytes</returns>
        private byte[] Convert2ASCII_To1Byte(byte[] charArray)
        {
            if (charArray == null || charArray.Length == 0)
            {
                return null;
            }
            // Two characters make one byte, so the output is sized to the input and trimmed at the
            // end to the pairs converted.
            byte[] byteTransferDataBuffer = new byte[charArray.Length];
            int lConvertedCharacters = 0;
            for (int lIndex = 0; 
                lIndex < charArray.Length; lIndex++)
            {
                // Reading the high character also advances lIndex, so the loop's own increment
                // steps past the low character: two characters per pass.
                char cChar = Char.ToUpper((char)charArray[lIndex++]);
                // A carriage return at the start of a pair ends conversion, keeping only the pairs
                // before it.
                if (cChar == '\r')
                {
                    break;
                }
                // Characters up to '9' are taken as digits and all others as letters from 'A'
                // upward, with no further checks; for "3f", '3' gives 3, shifted to 0x30, and 'F'
                // gives 15, so the byte is 0x3F.
                if (cChar <= '9')
                {
                    cChar -= '0';
                }
                else
                {
                    cChar = (char)(cChar - 'A' + 10);
                }

                cChar <<= 4;
                char cCompChar = Char.ToUpper((char)charArray[lIndex]);
                if (cCompChar <= '9')
                {
                    cCompChar -= '0';
                }
                else
                {
                    cCompChar = (char)(cCompChar - 'A' + 10);
                }

                byteTransferDataBuffer[lConvertedCharacters++] = (byte)(cChar | cCompChar);
            }
            Array.Resize<byte>(ref byteTransferDataBuffer, 
                lConvertedCharacters);
            return byteTransferDataBuffer;
        }

        /// <summary>
        /// Reads S-records from the panel into the given list and updates the progress bar.
        /// </summary>
        /// <returns>int, error code</returns>
        private int ReadMotorolaSRecords(int lMaxvalue4Progressbar, 
            byte byteGTCommand2Read, ref ArrayList arByteArrayUsed)
        {
            byte[] readResponse = null;
            // The bar is stepped once per request, up to the maximum the caller gives.
            InitializeProgressbar(0, 
                0, 
                1,lMaxvalue4Progressbar);

            // Sends the same read command over and over, appending each response to the caller's
            // list until the panel stops answering.
            do
            {
                byte[] ReadingBuffer = null;
                // A fresh request buffer is built on every pass.
                Init8byteRequestString(ref ReadingBuffer, byteGTCommand2Read);
                string strErrorMessage = "" ;
                readResponse = 
                    TransmittData(ReadingBuffer, ReadingBuffer.Length, 
                    Properties.Settings.Default.RESPONSE_EXPECTED, 
                    false, true, ref strErrorMessage);
                StepProgressbar();

                // A null response with no error text is the normal end of the stream and returns
                // NOERROR; with error text the message is shown and the read fails.
                if (readResponse == null)
                {
                    if (strErrorMessage.Length == 0)
                    {
                        return Properties.Settings.Default.NOERROR;
                    }
                    else
                    {
                        MessageBox.Show(strErrorMessage, Properties.Resources.IDS_TITLE_TRANSFER);
                        return Properties.Settings.Default.ERROR_BY_MEWNETMANAGER;
                    }
                }
                else
                {
                    // A response whose first byte is 0 stops reading with ERROR_GT_CONDITION and
                    // is not added to the list.
                    if (readResponse[0] == 0)
                    {
                        return Properties.Settings.Default.ERROR_GT_CONDITION;
                    }
                }
                // The list is filled in place, so on cancel or error it keeps the records read so
                // far.
                arByteArrayUsed.Add(readResponse);
                if (m_GT_TransferData.RequestCancelTransfer == true)
                {
                    m_GT_TransferData.RequestCancelTransfer = false;
                    return Properties.Settings.Default.TRANSFER_CANCELED;
                }
            } while (readResponse != null);
            return Properties.Settings.Default.ERROR_GT_CONDITION;
        }

        /// <summary>
        /// Method to verify the HMI and UI is compatible and update the firmware if needed.
        /// </summary>
        /// <returns>int, error code</returns>
        private int HasPanelTheMinimumFirmwareVersion(bool bVerifyBeforeDownload)
        {
            // Updates the firmware with the minimum required version if the panel does not have it:
            toolStripStatusPath.Text = 
                Properties.Resources.IDS_READ_GT_STATUS;

            // Status bytes used below: byte 8 is the panel type, and bytes 9 and 19 together form
            // the installed firmware version.
            byte[] readResponse = 
                ReadGTStatusInformation(true);

            if (readResponse == null)
            {
                return Properties.Settings.Default.ERROR_BY_MEWNETMANAGER;
            }

            int MinimumFirmwareRequired = 0;
            // Byte 9 becomes the high byte and byte 19 the low byte: 0x10 and 0x05 give 0x1005 =
            // 4101.
            int FirmwareInstalledInPanel = readResponse[9];
            FirmwareInstalledInPanel <<= 8;
            FirmwareInstalledInPanel |= readResponse[19];
            // The group, not the raw type byte, selects the minimum firmware version.
            int Current_PanelSeries = GetPanelGroup(
                readResponse[8]);
            if ((Current_PanelSeries == SERIES_GT32M) || (Current_PanelSeries == SERIES_GT32C))
            {
                MinimumFirmwareRequired = 
                    Properties.Settings.Default.REQUIRED_FIRMWARE_VERSION32SER;
            }
            else
            {
                // Groups with no entry, INVALID_PANEL among them, take the installed version as
                // the minimum, so no update is offered.
                switch (Current_PanelSeries)
                {
                    case 5:
                    case SERIES_GT05C:
                        MinimumFirmwareRequired = Properties.Settings.Default.REQUIRED_FIRMWARE_VERSION05SER;
                        break;
                    case SERIES_GT12M:
                        MinimumFirmwareRequired = Properties.Settings.Default.REQUIRED_FIRMWARE_VERSION12;
                        break;
                    case 1:
                        MinimumFirmwareRequired = Properties.Settings.Default.REQUIRED_FIRMWARE_VERSION01;
                        break;
                    case 2:
                        MinimumFirmwareRequired = Properties.Settings.Default.REQUIRED_FIRMWARE_VERSION02;
                        break;
                    case 11:
                        MinimumFirmwareRequired = Properties.Settings.Default.REQUIRED_FIRMWARE_VERSION11;
                        break;
                    case SERIES_GT21:
                        MinimumFirmwareRequired = Properties.Settings.Default.REQUIRED_FIRMWARE_VERSION21;
                        break;
                    default:
                        MinimumFirmwareRequired = FirmwareInstalledInPanel;
                        break;
                }
            }

            // Default result when no update is needed; callers get ERROR_FIRMWARE_ISUP2DATE as the
            // normal outcome and ERROR_FIRMWARE_HASBEEN_UPDATED after an update.
            int iReturnValue = Properties.Settings.Default.ERROR_FIRMWARE_ISUP2DATE;

            // An update is offered only when the installed version is lower, and the user is asked
            // first; answering No returns ERROR_FIRMWARE_USER_REJECT_UPDATE.
            if (FirmwareInstalledInPanel < MinimumFirmwareRequired)
            {
                DialogResult result = MessageBox.Show(
                    Properties.Resources.IDS_OLDFIRMWAREWARNING,
                    Properties.Resources.IDS_TITLE_VERSION, MessageBoxButtons.YesNo);
                if (result == DialogResult.No)
                {
                    return Properties.Settings.Default.ERROR_FIRMWARE_USER_REJECT_UPDATE;
                }
                toolStripStatusPath.Text = 
                    Properties.Resources.IDS_UPDATE_FIRMWARE;
                // The raw type byte is passed on, and the helper maps it to a group again.
                iReturnValue = UpdatePanelFirmwareToMinimumRequiredVersion(
                    readResponse[8],
                    MinimumFirmwareRequired);
                // Any result other than ERROR_FIRMWARE_HASBEEN_UPDATED becomes
                // ERROR_FIRMWARE_WRITE.
                if (iReturnValue != 
                    Properties.Settings.Default.ERROR_FIRMWARE_HASBEEN_UPDATED)
                {
                    return Properties.Settings.Default.ERROR_FIRMWARE_WRITE;
                }
                if (!m_GT_TransferData.IsThisAnOpenedProject)
                {
                    //read again since the command changed the panel status.
                    readResponse = ReadAndUpdateGTInformation();
                }
                else
                {
                    // The user did a file open, so the original settings not changed
                    readResponse = ReadGTStatusInformation(true);
                }

                // Only the presence of a new status is checked; its version is not compared again.
                if (readResponse == null)
                {
                    return Properties.Settings.Default.ERROR_BY_MEWNETMANAGER;
                }
            }
            else if (FirmwareInstalledInPanel == 
                m_GT_TransferData.m_nFirmwareVersion)
            {
                // The panel already runs the project's firmware version, so the option to send
                // firmware with the project is cleared, with Invoke setting the checkbox on the
                // form's thread.
                MethodInvoker disableUpdateFirmwareWithProject = delegate ()
                {
                    this.chkUploadFirmwareWithProject.Checked = false;
                };
                this.Invoke(disableUpdateFirmwareWithProject);
            }
            // Runs only when bVerifyBeforeDownload is set, after any firmware update; a failed
            // test replaces the firmware result with ERROR_BY_MEWNETMANAGER.
            if (bVerifyBeforeDownload && !TestMasterTargetCompatibility(false))
            {
                return Properties.Settings.Default.ERROR_BY_MEWNETMANAGER;
            }

            return iReturnValue;
        }

        /// <summary>
        /// Loads the firmware file for the connected panel if needed and transfers it.
        /// </summary>
        /// <param name="byteConnectedPanelType">byte from the HMI that specifies what type it is</param>
        /// <param name="lMinimumVersionNumber">int with the minimum version number</param>
        /// <returns>int, error code</returns>
        private int UpdatePanelFirmwareToMinimumRequiredVersion(byte byteConnectedPanelType, 
            int lMinimumVersionNumber)
        {
            // A firmware file is read only when no records are held or the held version is below
            // the minimum; otherwise the held records are sent as they are.
            if ((m_GT_TransferData.m_arByteFirmwareCode.Count == 0) || 
                (m_GT_TransferData.m_nFirmwareVersion < lMinimumVersionNumber))
            {
                // The path is the executable's folder, keeping its trailing backslash, plus the
                // firmware folder setting and a file name chosen by group.
                string FirmwareFilePath = 
                    Application.ExecutablePath.ToString();
                int lastSlashCharPos = 
                    FirmwareFilePath.LastIndexOf("\\");
                FirmwareFilePath = 
                    FirmwareFilePath.Remove(lastSlashCharPos + 1);
                FirmwareFilePath += Properties.Settings.Default.FIRMWARE_FOLDER;
                int Current_PanelSeries = GetPanelGroup(
                    byteConnectedPanelType);
                switch (Current_PanelSeries)
                {
                    case 5:
                        FirmwareFilePath += Properties.Settings.Default.FIRMWAREFILE_GT05M;
                        break;
                    case SERIES_GT05C:
                        FirmwareFilePath += Properties.Settings.Default.FIRMWAREFILE_GT05C;
                        break;
                    case SERIES_GT12M:
                        // Which of the two files this group gets depends only on
                        // m_nFirmwareVersion equalling 4394.
                        if (m_GT_TransferData.m_nFirmwareVersion == 4394)
                        {
                            FirmwareFilePath += 
                            Properties.Settings.Default.FIRMWAREFILE_GT12M_6MB;
                        }
                        else
                        {
                            FirmwareFilePath += 
                            Properties.Settings.Default.FIRMWAREFILE_GT12M_2MB;
                        }
                        
                        break;
                    case 1:
                        FirmwareFilePath += Properties.Settings.Default.FIRMWAREFILE_GT01M;
                        break;
                    case 2:
                        // When a file would be needed, group 2 reports success at once without
                        // reading or transferring anything.
                        return 
                            Properties.Settings.Default.ERROR_FIRMWARE_HASBEEN_UPDATED;
                    case 11:
                        FirmwareFilePath += Properties.Settings.Default.FIRMWAREFILE_GT11M;
                        break;
                    case SERIES_GT21:
                        FirmwareFilePath += Properties.Settings.Default.FIRMWAREFILE_GT21C;
                        break;
                    case SERIES_GT32M:
                        FirmwareFilePath += Properties.Settings.Default.FIRMWAREFILE_GT32M;
                        break;
                    case SERIES_GT32C:
                        FirmwareFilePath += Properties.Settings.Default.FIRMWAREFILE_GT32C;
                        break;
                    // Unlisted groups add no file name, so the path ends at the firmware folder.
                    default:
                        break;
                }

                //Loads the new firmware and updates the pannel:
                try
                {
                    byte[] byteRead = 
                        File.ReadAllBytes(FirmwareFilePath);
                    // The file's records replace the held ones, which are too old or absent.
                    m_GT_TransferData.m_arByteFirmwareCode.Clear();
                    // Start index of the record being cut out of the file.
                    int lCopyFrom = 0;
                    for (int lArrayCounter = 0; 
                        lArrayCounter < byteRead.Length; 
                        lArrayCounter++)
                    {
                        // A record ends at byte 13, a carriage return; any bytes after the last
                        // carriage return are not kept.
                        if (byteRead[lArrayCounter] == 13)
                        {
                            int lCopyTo = lArrayCounter - lCopyFrom;
                            // For the five types in IsGT05Series's list the record keeps its
                            // carriage return; for all others it ends just before it.
                            if (IsGT05Series() == false)
                            {
                                lCopyTo++;
                            }
                            byte[] arFromChunk = 
                                new byte[lCopyTo];
                            Array.Copy(byteRead, lCopyFrom, 
                                arFromChunk, 
                                0, 
                                lCopyTo);
                            // The end record is neither stored nor followed; splitting stops
                            // there.
                            if (EndRecordDetected(arFromChunk))
                            {
                                break;
                            }
                            else
                            {
                                m_GT_TransferData.m_arByteFirmwareCode.Add(
                                    arFromChunk);
                            }
                            // The next record starts two bytes on, skipping the carriage return
                            // and the byte after it, such as the line feed of a CR LF pair: in
                            // "S0..\r\nS1..\r\n" the second record starts at its 'S'.
                            lCopyFrom = lArrayCounter + 2;
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any exception while reading or splitting the file is shown and reported as
                    // ERROR_FIRMWARE_WRITE, and TransferROMData is not called.
                    MessageBox.Show(e.Message, Properties.Resources.IDS_TITLE_TRANSFER);
                    return Properties.Settings.Default.ERROR_FIRMWARE_WRITE;
                }
            }

            // If not an error, the firmware was successfully upgraded.
            if (TransferROMData() != Properties.Settings.Default.NOERROR)
            {
                return Properties.Settings.Default.ERROR_FIRMWARE_WRITE;
            }

            // Success is signalled by ERROR_FIRMWARE_HASBEEN_UPDATED, the code
            // HasPanelTheMinimumFirmwareVersion checks for.
            return 
                Properties.Settings.Default.ERROR_FIRMWARE_HASBEEN_UPDATED;
        }

        /// <summary>
        /// Returns true for every panel type except the five listed settings, unknown types
        /// included; the clear-memory timeout, the response checksum length and the firmware record
        /// split all depend on it.
        /// </summary>
        private bool IsGT05Series()
        {
            bool TheResponse = 
                (m_GT_TransferData.m_ByteGTType == 
                Properties.Settings.Default.TYPE_GT01M) ||
                (m_GT_TransferData.m_ByteGTType == 
                Properties.Settings.Default.TYPE_GT01_64M) || 
                (m_GT_TransferData.m_ByteGTType == 
                Properties.Settings.Default.TYPE_GT11M) || 
                (m_GT_TransferData.m_ByteGTType == 
                Properties.Settings.Default.TYPE_GT11_96M) ||
                (m_GT_TransferData.m_ByteGTType == 
                Properties.Settings.Default.TYPE_GT21C);
            return !TheResponse;
        }

        /// <summary>
        /// Maps the type byte from the status response to a group number, and types not listed give
        /// INVALID_PANEL; several type codes can share one group, as 1 and 2 both do for group 2.
        /// </summary>
        private int GetPanelGroup(int nGTType)
        {
            switch (nGTType)
            {
                case TYPE_GT01A:
                case 176:
                    return 1;

                case 1:
                case 2:
                case 10:
                case 129:
                case TYPE_GT02_WITHOUT_SDB:
                case 138:
                    return 2;
                case 117:
                case 118:
                case 245:
                case 246:
                    return 3;
                case 112:
                    return 5;
                case 64:
                case TYPE_GT11B:
                    return 11;
                case 82:
                case 210:
                    return SERIES_GT21;
                case 115:
                    return SERIES_GT05C;
                case 40:
                case 44:
                case 168:
                case TYPE_GT12_128_SHADE:
                    return SERIES_GT12M;
                case 99:
                case TYPE_GT32CEX:
                    return SERIES_GT32C;
                case 96:
                    return SERIES_GT32M;
                case 227:
                    return SERIES_GT32E;
                default:
                    return Properties.Settings.Default.INVALID_PANEL;
            }
        }
    }
}

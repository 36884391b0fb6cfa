using System;

using PLCandGTUpDownLoader.Properties;

namespace PLCandGTUpDownLoader
{
	/// <summary>
	/// This class contains methods for down- or uploading panel files to a Mitsubishi GT Panel. 
	/// </summary>
	public partial class GT_Loader
	{
		// ======================================================
		// ======================================================
		// Copy & Paste "GT->PC->PLC" files to GT Designer Integration
		// Source: RS-232 Protocol with GT Device (Manual-MJE238-B-AQ-Q-L series.pdf)
		// ======================================================
		// ======================================================
		#region GT_Loader consts

		private const byte byteSreenNumber_GTx2_Byte_Dummy_0x00 = 0x00;
		private const int iPROTOCOL_LENGTH_MAX_GTx2 = 2 * 1024;
		private const int iPROTOCOL_LENGTH_MAX_GT7x = 16 * 1024;

		// ======================================================
		private const byte bytePLC_DRIVER_ID_INVALID = 0xFF;
		private const ushort ushortPLC_DRIVER_VERSION_INVALID = 0x0000;
		private const int iPLC_DRIVER_MAX_GT7x = 4;

		// ======================================================
		private const bool bSEND_DATA_INSERT_CHECKSUM_false = false;
		private const bool bRESPONSE_DATA_IS_MOTOROLA_SRECORD_true = true;

		#endregion

		public GT_UpDownTransfer	 m_Data;

		private bool m_bThePanelIsProtected;

		private FPGT_Loader m_FPGT_Loader;

		private const int iDELAY_WAIT_REBOOTS = 5000;
		private const int iMEWMGR_DEFAULT_DELAY_INSECONDS = 10;

		private const byte charCARRIAGE_RETURN = 0x0D;
		private const byte charLINE_FEED = 0x0A;
		private const string sMESSAGE_BOX_BULLET_INDENT = "•   ";				// = Mit Leerzeichen
		private const string sMESSAGE_BOX_INDENT_BULLET_INDENT = "    •   ";		// = Mit Leerzeichen

		/// <summary>
		/// GTx2 only: lists the file codes whose requests carry a screen number; on GT7xx it
		/// asserts and returns false.
		/// </summary>
		private bool IsReadFileData_GTx2_WithScreenNumber(enumGtFileCode eFileCode)
		{	// Files with screen number parameter

			System.Diagnostics.Trace.Assert(IsGTx2());
			if(IsGTx2())
			{
				switch(eFileCode)
				{
					case enumGtFileCode.BASE_SCREEN:
					case enumGtFileCode.SOUND:
					case enumGtFileCode.RECIPE:
					case enumGtFileCode.TRUE_TYPE_FONT:
						return true;
				}
			}

			return false;
		}

		private bool IsReadFileData_GTx2_WithScreenNumberFormat_XXXXXX_H(enumGtFileCode eFileCode)
		{	// Files with three byte screen number parameter (Screen Number Start, Medium & High)

			System.Diagnostics.Trace.Assert(IsGTx2());
			if(IsGTx2())
			{
				if(eFileCode == enumGtFileCode.TRUE_TYPE_FONT) return true;
			}

			return false;
		}

		private static byte[]  Create8ByteRequest(enumGtCommandCode eRequestCode)
		{
			return CreateRequestWithDefaultHeader(8, eRequestCode);
		}

		private static byte[]  CreateRequestWithDefaultHeader(int iSizeOfRequest, enumGtCommandCode eRequestCode, enumGtBlockNumber eBlockNumber = enumGtBlockNumber.START)
		{
			byte[]			abyteRequest = new byte[iSizeOfRequest];

			// The length field counts everything after the 4-byte header, including command, block
			// number and checksum. For an 8-byte request this gives 8 - 4 = 4, which is command (1)
			// + block number (2) + checksum (1); the data area starts at index 7.
			int				iMessageLengthValue = iSizeOfRequest - 4;		// Size of data INCLUDING Command, Block number and checksum [everything except msg header and msglength!]

			abyteRequest[0]		= (byte)0x7E;								// Message start
			abyteRequest[1]		= (byte)0x01;								// Communication type
			abyteRequest[2]		= (byte)(iMessageLengthValue >> 8);
			abyteRequest[3]		= (byte)(iMessageLengthValue);
			abyteRequest[4]		= (byte)eRequestCode;
			abyteRequest[5]		= (byte)((uint)eBlockNumber>>8);
			abyteRequest[6]		= (byte)((uint)eBlockNumber);

			return	abyteRequest;
		}

		// ============================================================
		private byte[]  ReadFileInformation_NextFileCode_NextBlockNumber_CreateRequest(enumGtCommandCode eGtRequestCode, enumGtLocationCode eLocationCode, enumGtFileCode eFileCode, enumGtScreenNumber eScreenNumber)
		{	// Reads a file from GT panel user file area

			byte[]	abyteRequest = null;
			int		iSizeOfRequest = 0;

			switch(eGtRequestCode)
			{
				// The size constants exclude the 4 header bytes, so 4 is added here to get the
				// full frame length.
				case enumGtCommandCode.READ_FILE_INFORMATION_NEXT_FILE_CODE_NEXT_SCREEN_NUMBER_0x15_GTx2: iSizeOfRequest = DEFINE_FP_PROTOCOL_RS232_GT.READ_FILE_INFORMATION_NEXT_FILE_CODE_NEXT_SCREEN_NUMBER_0x15_GTx2_SIZE_8 + 4; break; //Size of GTx2 Get_File_Information is 8
				case enumGtCommandCode.READ_FILE_INFORMATION_NEXT_FILE_CODE_NEXT_SCREEN_NUMBER_0x84_GT7xx: 
				case enumGtCommandCode.READ_FILE_INFORMATION_NEXT_FILE_CODE_NEXT_SCREEN_NUMBER_0x85_GT7xx: iSizeOfRequest = DEFINE_FP_PROTOCOL_RS232_GT.READ_FILE_INFORMATION_NEXT_FILE_CODE_NEXT_SCREEN_NUMBER_0x85_GT7xx_SIZE_10 + 4; break;	// GT7xx issue 2021-04: Size of request is 14, NOT 10
			}

			abyteRequest = CreateRequestWithDefaultHeader(iSizeOfRequest, eGtRequestCode);

			// ============================================================
			byte	byteScreenNumberStart	= (byte)((uint)eScreenNumber>>24);		// 31..24
			byte	byteScreenNumberMedium	= (byte)((uint)eScreenNumber>>16);		// 23..16
			byte	byteScreenNumberHigh	= (byte)((uint)eScreenNumber>> 8);		// 15.. 8
			byte	byteScreenNumberDummy	= (byte)((uint)eScreenNumber>> 0);		// 7 .. 0

			switch(eGtRequestCode)
			{
				case enumGtCommandCode.READ_FILE_INFORMATION_NEXT_FILE_CODE_NEXT_SCREEN_NUMBER_0x15_GTx2:
					abyteRequest[7]															= (byte)eFileCode;			// = Next File Code
					// TRUE_TYPE_FONT sends the lower three bytes of the screen number; every other
					// GTx2 file sends the lower two bytes followed by a zero pad byte, so the
					// request length is the same either way.
					if(IsReadFileData_GTx2_WithScreenNumberFormat_XXXXXX_H(eFileCode))	
					{	// Files WITH 32-Bit Screen Number
						abyteRequest[8]		= byteScreenNumberMedium;
						abyteRequest[9]		= byteScreenNumberHigh;
						abyteRequest[10]	= byteScreenNumberDummy;
					}
					else
					{	// Files WITH 24-Bit Screen Number
						abyteRequest[8]		= byteScreenNumberHigh;			// Base Screen does not REALLY need the according screen number!
						abyteRequest[9]		= byteScreenNumberDummy;
						abyteRequest[10]	= byteSreenNumber_GTx2_Byte_Dummy_0x00;		// Base Screen does not REALLY need the according screen number!
					}
					break;

				case enumGtCommandCode.READ_FILE_INFORMATION_NEXT_FILE_CODE_NEXT_SCREEN_NUMBER_0x84_GT7xx:
				case enumGtCommandCode.READ_FILE_INFORMATION_NEXT_FILE_CODE_NEXT_SCREEN_NUMBER_0x85_GT7xx:
					abyteRequest[7]		= (byte)eLocationCode;
					abyteRequest[8]		= (byte)eFileCode;
					abyteRequest[9]		= byteScreenNumberStart;
					abyteRequest[10]	= byteScreenNumberMedium;
					abyteRequest[11]	= byteScreenNumberHigh;
					abyteRequest[12]	= byteScreenNumberDummy;
					break;
			}

			return abyteRequest;
		}

		private enumTransferResult  ReadFileInformation_NextFileCode_NextBlockNumber_AnalyzeResponse(byte[] abyteResponseData, enumGtFileCode eFileCode, 
																			ref enumGtSearchResult reSearchResult, ref enumGtSearchResult reNextSearchResult, ref enumGtLocationCode reNextLocationCode, ref enumGtFileCode reNextFileCode, ref enumGtScreenNumber reNextScreenNumber)
		{	// Analyzes the answer of a FileInformation request to continue with another FileInformation request in a file loop

			enumTransferResult	eResult = EvaluateResponseOK(abyteResponseData);
			if(eResult != enumTransferResult.NOERROR)
			{
				return eResult;
			}

			// ============================================================
			int		iResponseLength							= 0;
			byte	byteScreenNumberStart					= 0;
			byte	byteScreenNumberMedium					= 0;
			byte	byteScreenNumberHigh					= 0;
			byte	byteScreenNumberDummy					= 0;

			enumGtCommandCode		eResponseCode			= (enumGtCommandCode)abyteResponseData[4];
			reSearchResult			= (enumGtSearchResult)abyteResponseData[8];

			// ============================================================
			// Setup default in case there is no next file!
			reNextSearchResult			= enumGtSearchResult.NO_FILE_AVAILABLE;

			switch(eResponseCode)
			{
				case enumGtCommandCode.READ_FILE_INFORMATION_NEXT_FILE_CODE_NEXT_SCREEN_NUMBER_0x15_GTx2:
					// There is always a valid next file!
					reNextFileCode = (enumGtFileCode)abyteResponseData[9];

					if(IsReadFileData_GTx2_WithScreenNumberFormat_XXXXXX_H(eFileCode))	
					{	// Files WITH 32-Bit Screen Number
						byteScreenNumberMedium	= abyteResponseData[10];
						byteScreenNumberHigh	= abyteResponseData[11];
						byteScreenNumberDummy	= abyteResponseData[12];
					}
					else
					{	// Files WITH 24-Bit Screen Number
						byteScreenNumberHigh	= abyteResponseData[10];
						byteScreenNumberDummy	= abyteResponseData[11];
					}

					// There is always a valid next file!
					reNextSearchResult			= reNextFileCode!=enumGtFileCode.END ? enumGtSearchResult.FILE_AVAILABLE : enumGtSearchResult.NO_FILE_AVAILABLE;
					iResponseLength = DEFINE_FP_PROTOCOL_RS232_GT.READ_FILE_INFORMATION_NEXT_FILE_CODE_NEXT_SCREEN_NUMBER_0x15_GTx2_SIZE_12;
					break;

				// ============================================================
				case enumGtCommandCode.READ_FILE_INFORMATION_NEXT_FILE_CODE_NEXT_SCREEN_NUMBER_0x84_GT7xx:
					// For the 0x84 response the file details are present only when the search
					// result says FILE_AVAILABLE; otherwise parsing continues straight after the
					// search result byte.
					iResponseLength = DEFINE_FP_PROTOCOL_RS232_GT.REQUEST_FILE_INFORMATION_NEXT_FILE_CODE_NEXT_SCREEN_NUMBER_0x84_GT7xx_SIZE_8;
					if(reSearchResult == enumGtSearchResult.FILE_AVAILABLE)
					{	// Search result indicates that the CURRENT file is available and that this answer message transports its data!
						// Byte 15 holds the length of the variable file data, so the next search
						// result lies at 16 + that length. Example: a length byte of 10 puts the
						// next search result at index 26.
						iResponseLength = 15;

						// Skip FILE data of CURRENT AVAILABLE FILE (which in fact is the file we're looking at right now!)
						int nIndex = abyteResponseData[iResponseLength];			// 15
						iResponseLength += nIndex;									// 15+nIndex
					}
					iResponseLength++;												// 16+nIndex

					// The value of SearchResult indicates whether there IS another file/screen afterwards; continue if true!
					reNextSearchResult =  (enumGtSearchResult)abyteResponseData[iResponseLength];
					if(reNextSearchResult == enumGtSearchResult.FILE_AVAILABLE)
					{	// Continue with another file info request call to the next file or screen in the loop!
						byteScreenNumberStart = abyteResponseData[iResponseLength+1];
						byteScreenNumberMedium = abyteResponseData[iResponseLength+2];
						byteScreenNumberHigh = abyteResponseData[iResponseLength+3];
						byteScreenNumberDummy = abyteResponseData[iResponseLength+4];

						// Go to next values
						iResponseLength += 4;
					}
					break;

				// ============================================================
				case enumGtCommandCode.READ_FILE_INFORMATION_NEXT_FILE_CODE_NEXT_SCREEN_NUMBER_0x85_GT7xx:
					{
						int iLength = abyteResponseData.Length;
						// GT7xx issue 2021-04: Size is 14?
						if(iLength == DEFINE_FP_PROTOCOL_RS232_GT.READ_FILE_INFORMATION_NEXT_FILE_CODE_NEXT_SCREEN_NUMBER_0x85_GT7xx_SIZE_14)
						{
							byteScreenNumberMedium = abyteResponseData[9];
							byteScreenNumberHigh = abyteResponseData[10];
							byteScreenNumberDummy = abyteResponseData[11];

							reNextFileCode = (enumGtFileCode)abyteResponseData[12];
							// There is always a valid next file!
							reNextSearchResult = reNextFileCode!=enumGtFileCode.END ? enumGtSearchResult.FILE_AVAILABLE : enumGtSearchResult.NO_FILE_AVAILABLE;
							iResponseLength = 12;
						}
						// Although doc says 3 bytes as response it must be 4 bytes FILE INFO + Terminator...
						else if (iLength > DEFINE_FP_PROTOCOL_RS232_GT.READ_FILE_INFORMATION_NEXT_FILE_CODE_NEXT_SCREEN_NUMBER_0x85_GT7xx_SIZE_14)
						{
							reNextLocationCode = (enumGtLocationCode)abyteResponseData[9];
							reNextFileCode = (enumGtFileCode)abyteResponseData[10];
							byteScreenNumberStart = abyteResponseData[11];
							byteScreenNumberMedium = abyteResponseData[12];
							byteScreenNumberHigh = abyteResponseData[13];
							byteScreenNumberDummy = abyteResponseData[14];

							// There is always a valid next file!
							reNextSearchResult = reNextFileCode!=enumGtFileCode.END ? enumGtSearchResult.FILE_AVAILABLE : enumGtSearchResult.NO_FILE_AVAILABLE;
							iResponseLength = 14;
						}
					}
					break;
			}

			// ============================================================
			reNextScreenNumber = (enumGtScreenNumber)(((uint)byteScreenNumberStart<<24) | ((uint)byteScreenNumberMedium<<16) | ((uint)byteScreenNumberHigh<<8) | (uint)byteScreenNumberDummy);

			// Message MUST end here!
			// Response length do not include message header (4 bytes) but it does include checksum (1 byte) !!!
			if(iResponseLength + 1 != abyteResponseData.Length-1)
			{
				return enumTransferResult.ERROR_WRONG_RESPONSE_RESULT;
			}

			return enumTransferResult.NOERROR;
		}

		private enumTransferResult  ReadFileInformation_NextFileCode_NextBlockNumber(enumGtCommandCode eGtRequestCode, enumGtLocationCode eLocationCode, enumGtFileCode eFileCode, enumGtScreenNumber eScreenNumber, 
																ref enumGtSearchResult eSearchResult, ref enumGtSearchResult eNextSearchResult, ref enumGtLocationCode eNextLocationCode, ref enumGtFileCode eNextFileCode, ref enumGtScreenNumber eNextScreenNumber)
		{	// Reads a file from GT panel user file area ... And gets info if another file is available!

			// The complete last response data
			byte[]				abyteResponseData = null;
			enumTransferResult	eResult = enumTransferResult.NOERROR;

			byte[] abyteRequest = ReadFileInformation_NextFileCode_NextBlockNumber_CreateRequest(eGtRequestCode, eLocationCode, eFileCode, eScreenNumber);
			eResult = TransferData_ShowErrorMessage(abyteRequest, ref abyteResponseData);
			if(eResult == enumTransferResult.NOERROR)
			{
				string	sErrorCode = "";
				eResult = ReadFileInformation_NextFileCode_NextBlockNumber_AnalyzeResponse(abyteResponseData, eFileCode, 
																	ref eSearchResult, ref eNextSearchResult, ref eNextLocationCode, ref eNextFileCode, ref eNextScreenNumber);
				if(eResult != enumTransferResult.NOERROR)
				{
					// sErrorCode is always empty here, so only the generic error is shown.
					m_FPGT_Loader.ShowTransferError(sErrorCode, enumTransferResult.ERROR_FROM_PXMEWNETMANAGER);
				}
			}

			return eResult;
		}

		// ============================================================
		private byte[]  ReadFileData_Block_NextBlockNumber_CreateRequest(enumGtCommandCode eGtRequestCode, enumGtLocationCode eLocationCode, enumGtFileCode eFileCode, enumGtScreenNumber eScreenNumber, enumGtBlockNumber eBlockNumber)
		{	// Reads a FILE BLOCK from GT panel user file area

			byte[]	abyteRequest = null;
			int		iSizeOfRequest = 0;
			bool	bIsReadFileData_GTx2_WithScreenNumber = false;
			switch(eGtRequestCode)
			{
				case enumGtCommandCode.READ_FILE_DATA_NEXT_BLOCK_NUMBER_0x03_GTx2:
					bIsReadFileData_GTx2_WithScreenNumber = IsReadFileData_GTx2_WithScreenNumber(eFileCode);
					iSizeOfRequest = bIsReadFileData_GTx2_WithScreenNumber ? DEFINE_FP_PROTOCOL_RS232_GT.READ_FILE_DATA_NEXT_BLOCK_NUMBER_0x03_GTx2_SIZE_14 : DEFINE_FP_PROTOCOL_RS232_GT.READ_FILE__NEXT_BLOCK_NUMBER_0x03_GTx2_SIZE_11;
					break;

				case enumGtCommandCode.READ_FILE_DATA_NEXT_BLOCK_NUMBER_without_bitmaps_0x82_GT7xx:
				case enumGtCommandCode.READ_FILE_DATA_NEXT_BLOCK_NUMBER_0x83_GT7xx:
					iSizeOfRequest = DEFINE_FP_PROTOCOL_RS232_GT.READ_FILE_DATA_NEXT_BLOCK_NUMBER_0x83_GT7xx_SIZE_14;
					break;
			}
			abyteRequest = CreateRequestWithDefaultHeader(iSizeOfRequest, eGtRequestCode, eBlockNumber);

			// ============================================================
			byte	byteScreenNumberStart	= (byte)((uint)eScreenNumber>>24);
			byte	byteScreenNumberMedium	= (byte)((uint)eScreenNumber>>16);
			byte	byteScreenNumberHigh	= (byte)((uint)eScreenNumber>> 8);
			byte	byteScreenNumberDummy	= (byte)((uint)eScreenNumber>> 0);

			switch(eGtRequestCode)
			{
				case enumGtCommandCode.READ_FILE_DATA_NEXT_BLOCK_NUMBER_0x03_GTx2:
					abyteRequest[7] = (byte)eFileCode;

					// For GTx2 the request frame is 14 bytes when a screen number is sent and 11
					// bytes when it is not, so the trailing 0x00 0x01 pair sits at 11..12 or at
					// 8..9 respectively.
					if(bIsReadFileData_GTx2_WithScreenNumber)
					{	// Various files have 2 or 3 bytes as Screen Number parameter
						if(IsReadFileData_GTx2_WithScreenNumberFormat_XXXXXX_H(eFileCode))
						{	// Files WITH 3 BYTES as Screen Number parameter ===
							abyteRequest[8]	= byteScreenNumberMedium;
							abyteRequest[9]	= byteScreenNumberHigh;
							abyteRequest[10] = byteScreenNumberDummy;
						}
						else
						{	// Files WITH 2 BYTES as Screen Number parameter
							abyteRequest[8]	= byteScreenNumberHigh;
							abyteRequest[9]	= byteScreenNumberDummy;
							abyteRequest[10] = byteSreenNumber_GTx2_Byte_Dummy_0x00;
						}
						// Note: Medium! These are read in blocks
						abyteRequest[11] = 0x00;
						abyteRequest[12] = 0x01;
					}
					else
					{	// Files WITHOUT 2 bytes as Screen Number parameter
						abyteRequest[8]	= 0x00;
						abyteRequest[9]	= 0x01;
					}
					break;

				case enumGtCommandCode.READ_FILE_DATA_NEXT_BLOCK_NUMBER_without_bitmaps_0x82_GT7xx:
				case enumGtCommandCode.READ_FILE_DATA_NEXT_BLOCK_NUMBER_0x83_GT7xx:
					abyteRequest[7]		= (byte)eLocationCode;
					abyteRequest[8]		= (byte)eFileCode;
					abyteRequest[9]		= byteScreenNumberStart;
					abyteRequest[10]	= byteScreenNumberMedium;
					abyteRequest[11]	= byteScreenNumberHigh;
					abyteRequest[12]	= byteScreenNumberDummy;
					break;
			}

			return abyteRequest;
		}

		private enumTransferResult  ReadFileData_Block_NextBlockNumber_AnalyzeResponse(byte[] abyteResponseData, 
									ref uint ruiSizeOfPureResponseData, ref enumGtBlockNumber reNextBlockNumber)
		{	// Analyzes the response of the Read_File_Data request and gets the next block number to fetch in this file loop

			// Check if transfer worked
			enumTransferResult	eResult = EvaluateResponseOK(abyteResponseData);
			if(eResult != enumTransferResult.NOERROR)
			{
				return eResult;
			}

			// ===================================
			// Retrieve and set message info
			byte	byteMessageLengthValueHigh = abyteResponseData[2];
			byte	byteMessageLengthValueLow = abyteResponseData[3];

			// The length field at bytes 2 and 3 counts command, block number, payload and
			// checksum, so subtracting 1 + 2 + 1 leaves only the payload. Example: length 0x0104 =
			// 260 gives 256 data bytes. A length below 4 would wrap the unsigned result.
			ruiSizeOfPureResponseData = ((uint)byteMessageLengthValueHigh << 8) | byteMessageLengthValueLow;
			// Data is total minus: [Command code, Block number and checksum]
			ruiSizeOfPureResponseData = ruiSizeOfPureResponseData - (1 + 2 + 1);

			// ===================================
			// Retrieve and set block number info
			byte	byteBlockNumberHigh = abyteResponseData[6];
			byte	byteBlockNumberLow = abyteResponseData[7];

			reNextBlockNumber = (enumGtBlockNumber)(((uint)byteBlockNumberHigh<<8) | (uint)byteBlockNumberLow);

			return enumTransferResult.NOERROR;
		}

		private enumTransferResult  ReadFileData_Block_NextBlockNumber(enumGtLocationCode eLocationCode, enumGtFileCode eFileCode, enumGtScreenNumber eScreenNumber, enumGtBlockNumber eBlockNumber,
																	   ref byte[] rabyteResponseData, ref uint ruiSizeOfPureResponseData, ref enumGtBlockNumber reNextBlockNumber, bool bUseREAD_FILE_DATA_NEXT_BLOCK_NUMBER_GT7xx_0x82_without_Bitmaps)
		{	// Reads a FILE BLOCK from GT panel user file area

			enumGtCommandCode	eGTRequestCode;
			if(IsGT7xx())
			{
                if(bUseREAD_FILE_DATA_NEXT_BLOCK_NUMBER_GT7xx_0x82_without_Bitmaps)
                {
                    eGTRequestCode = enumGtCommandCode.READ_FILE_DATA_NEXT_BLOCK_NUMBER_without_bitmaps_0x82_GT7xx;
                }
                else
                {
                    eGTRequestCode = enumGtCommandCode.READ_FILE_DATA_NEXT_BLOCK_NUMBER_0x83_GT7xx;
                }
				
			}
			else
			{	// only GTx2
				eGTRequestCode = enumGtCommandCode.READ_FILE_DATA_NEXT_BLOCK_NUMBER_0x03_GTx2;
			}
			byte[] abyteRequest = ReadFileData_Block_NextBlockNumber_CreateRequest(eGTRequestCode, eLocationCode, eFileCode, eScreenNumber, eBlockNumber);

			// =====================
			enumTransferResult	eResult = TransferData_ShowErrorMessage(abyteRequest, ref rabyteResponseData);
			if(eResult == enumTransferResult.NOERROR)
			{
				string			sErrorCode = "";
				eResult = ReadFileData_Block_NextBlockNumber_AnalyzeResponse(rabyteResponseData, ref ruiSizeOfPureResponseData, ref reNextBlockNumber);
				if(eResult != enumTransferResult.NOERROR)
				{
					m_FPGT_Loader.ShowTransferError(sErrorCode, enumTransferResult.ERROR_FROM_PXMEWNETMANAGER);
				}
			}

			return eResult;
		}

		// ============================================================
		private byte[]  ReadFileDataWithoutBitmaps_CreateRequest(enumGtFileCode eFileCode, enumGtScreenNumber eScreenNumber = enumGtScreenNumber.START)
		{
			byte[]	abyteRequest = null;

			// ============================================================
			// SEE: https://dl.mitsubishielectric.com/dl/fa/document/manual/human_machine/mjc149/readfiledata.pdf

			if(IsGT7xx())
			{
                // GT Designer3 shows error when loading project with Recipe data to GT16
                // ref: GTD-1445 - SEP:GD3_UNIT:[CP7] GT16:Upload Valid Recipe Project File Failed#2
                abyteRequest = ReadFileData_Block_NextBlockNumber_CreateRequest(enumGtCommandCode.READ_FILE_DATA_NEXT_BLOCK_NUMBER_without_bitmaps_0x82_GT7xx, enumGtLocationCode.USER_0x02, eFileCode, eScreenNumber, enumGtBlockNumber.START);
            }
			else if(IsReadFileData_GTx2_WithScreenNumber(eFileCode))
			{	// Various files have 2 or 3 bytes as Screen Number parameter
				abyteRequest = CreateRequestWithDefaultHeader(DEFINE_FP_PROTOCOL_RS232_GT.READ_FILE_DATA_DO_NOT_USE_BITMAPS_0x01_GTx2_SIZE_14, enumGtCommandCode.READ_FILE_DATA_without_bitmaps_0x01_GTx2);
				abyteRequest[7] = (byte)eFileCode;

				byte	byteScreenNumberHigh	= (byte)((uint)eScreenNumber>> 8);
				byte	byteScreenNumberDummy	= (byte)((uint)eScreenNumber>> 0);

				System.Diagnostics.Trace.Assert(IsReadFileData_GTx2_WithScreenNumberFormat_XXXXXX_H(eFileCode) == false);

				abyteRequest[8] = byteScreenNumberHigh;
				abyteRequest[9] = byteScreenNumberDummy;
				abyteRequest[10] = byteSreenNumber_GTx2_Byte_Dummy_0x00;
				// Note: Medium! These are read in blocks
				abyteRequest[11] = 0x00;
				abyteRequest[12] = 0x01;
			}
			else
			{	// Files WITHOUT 2 bytes as Screen Number parameter
				abyteRequest = CreateRequestWithDefaultHeader(DEFINE_FP_PROTOCOL_RS232_GT.READ_FILE_DATA_DO_NOT_USE_BITMAPS_0x01_GTx2_SIZE_11, enumGtCommandCode.READ_FILE_DATA_without_bitmaps_0x01_GTx2);
				abyteRequest[7] = (byte)eFileCode;
				abyteRequest[8] = 0x00;
				abyteRequest[9] = 0x01;
			}

			return abyteRequest;
		}

		private byte[]  ReadFileInformation_CreateRequest(enumGtFileCode eFileCode, enumGtScreenNumber eScreenNumber)
		{	// Reads FILE INFO from GT panel user file area

			byte[]	abyteRequest = null;

			if(IsGT7xx())
			{
				abyteRequest = ReadFileInformation_NextFileCode_NextBlockNumber_CreateRequest(enumGtCommandCode.READ_FILE_INFORMATION_NEXT_FILE_CODE_NEXT_SCREEN_NUMBER_0x84_GT7xx, enumGtLocationCode.USER_0x02, eFileCode, eScreenNumber);
			}
			else
			{	// only GTx2
				abyteRequest = CreateRequestWithDefaultHeader(DEFINE_FP_PROTOCOL_RS232_GT.READ_FILE_INFORMATION_0x14_GTx2_SIZE_12, enumGtCommandCode.READ_FILE_INFORMATION_0x14_GTx2);
				abyteRequest[7] = (byte)eFileCode;

				byte	byteScreenNumberHigh	= (byte)((uint)eScreenNumber>> 8);
				byte	byteScreenNumberDummy	= (byte)((uint)eScreenNumber>> 0);

				System.Diagnostics.Trace.Assert(IsReadFileData_GTx2_WithScreenNumberFormat_XXXXXX_H(eFileCode) == false);

				abyteRequest[8]	= byteScreenNumberHigh;
				abyteRequest[9]	= byteScreenNumberDummy;
				abyteRequest[10] = byteSreenNumber_GTx2_Byte_Dummy_0x00;
			}

			return abyteRequest;
		}

		private byte[]  WriteFileData_Block_CreateRequest(byte[] abyteFileDataBlock)
		{	// Writes FILE BLOCK ("Download file to GT")

			// GT7xx sends the whole file as one block, so only GTx2 marks the single call as the
			// special first block.
			bool	bIsFirstBlockRequest = IsGTx2();		// Only GTx2 has multiple blocks!

			return WriteFileData_Block_CreateRequest(ref abyteFileDataBlock, 0, abyteFileDataBlock.Length, bIsFirstBlockRequest, 1);
		}

		private byte[]  WriteFileData_Block_CreateRequest(ref byte[] abyteCompleteFileData, int nUserDataStartIndex, int nEffectiveUserDataTransferSize, bool bIsGTx2FirstDownloadBlock, int iCurrentBlockNumber)
		{	// Writes FILE BLOCK ("Download file to GT")

			byte[]	abyteRequest = null;

			// Note: Block "Zero" only exists for GTx2 and is very special!
			if(bIsGTx2FirstDownloadBlock && IsGTx2() == false)
			{
				System.Diagnostics.Trace.Assert(false);
				bIsGTx2FirstDownloadBlock = false;
			}

			// Header is 8 default + 2 for extra block zero
			int		iDownloadFileDataLength = 8 + nEffectiveUserDataTransferSize;
			if(bIsGTx2FirstDownloadBlock)
			{	// Block zero in GTx2 has an extra byte of 0x01! (from patentdoc)
				iDownloadFileDataLength += 2;
			}

			enumGtCommandCode	eGtCommandCode = IsGTx2() ? enumGtCommandCode.WRITE_FILE_DATA_BLOCK_0x00_GTx2 : enumGtCommandCode.WRITE_FILE_DATA_BLOCK_0x80_GT7xx;
			abyteRequest = CreateRequestWithDefaultHeader(iDownloadFileDataLength, eGtCommandCode, (enumGtBlockNumber)iCurrentBlockNumber);

			// Only the first block may be shorter than the protocol maximum (2 KB for GTx2, 16 KB
			// for GT7xx); every later block must fill it exactly. A mismatch only triggers an
			// assertion, and the request is still built.
			if(abyteRequest == null ||
				// There are three sorts of message block sizes!
				(IsGTx2() && 
					!((iCurrentBlockNumber == 1 && abyteRequest.Length <= iPROTOCOL_LENGTH_MAX_GTx2) || 
					(iCurrentBlockNumber > 1 && abyteRequest.Length == iPROTOCOL_LENGTH_MAX_GTx2))) ||
				IsGT7xx() && 
					!((iCurrentBlockNumber == 1 && abyteRequest.Length <= iPROTOCOL_LENGTH_MAX_GT7x) || 
					(iCurrentBlockNumber > 1 && abyteRequest.Length == iPROTOCOL_LENGTH_MAX_GT7x)))
			{
				System.Diagnostics.Trace.Assert(false);
			}

			if(bIsGTx2FirstDownloadBlock)
			{	// Block zero in GTx2 has an extra byte of 0x01! (from patentdoc)
				abyteRequest[7] = 0x00;
				abyteRequest[8] = 0x01;
			}

			// =================================
			// Actual file data (without screen number!)
			int		iEffNumDestination = 7;
			if(bIsGTx2FirstDownloadBlock)
			{	// Block zero in GTx2 has an extra byte of 0x01! (from patentdoc)
				iEffNumDestination += 2;
			}
			System.Array.Copy(abyteCompleteFileData, nUserDataStartIndex, abyteRequest, iEffNumDestination, nEffectiveUserDataTransferSize);

			return abyteRequest;
		}

		private enumTransferResult  WriteFileData_Block(ref byte[] abyteCompleteFileData, int nUserDataStartIndex, int nEffectiveUserDataTransferSize, bool bIsGTx2FirstDownloadBlock, int iCurrentBlockNumber)
		{	// Writes FILE BLOCK ("Download file to GT")

			byte[] abyteRequest = WriteFileData_Block_CreateRequest(ref abyteCompleteFileData, nUserDataStartIndex, nEffectiveUserDataTransferSize, bIsGTx2FirstDownloadBlock, iCurrentBlockNumber);

			// =====================
			byte[]	abyteResponseData = null;
			return	TransferData_ShowErrorMessage(abyteRequest, ref abyteResponseData);
		}


		private byte[]	UnprotectPanel_CreateRequest()
		{
			byte[]	abyteRequest = null;

			if(IsGTx2())
			{
				abyteRequest = CreateRequestWithDefaultHeader(DEFINE_FP_PROTOCOL_RS232_GT.UNPROTECT_0x02_GTx2_SIZE_12, enumGtCommandCode.UNPROTECT_0x02_GTx2);
				abyteRequest[7]		= (byte)0;
				System.Diagnostics.Trace.Assert(IsReadFileData_GTx2_WithScreenNumberFormat_XXXXXX_H(enumGtFileCode.BASE_SCREEN) == false);
				// The GTx2 request clears protection with file code 0 and the 0xEE 0x00 0x00
				// screen bytes; the GT7xx variant sends the same 0xEE 0x00 under its delete-file
				// command with location 0x01.
				abyteRequest[8]		= (byte)0xEE;
				abyteRequest[9]		= (byte)0x00;
				abyteRequest[10]	= (byte)0x00;

			}
			else
			{	// only GT7xx
				abyteRequest = CreateRequestWithDefaultHeader(DEFINE_FP_PROTOCOL_RS232_GT.UNPROTECT_0x02_GTx2_0x86_GT7xx_SIZE_14, enumGtCommandCode.DELETE_FILE_0x86_GT7xx);
				abyteRequest[7]		= (byte)0x01;
				abyteRequest[8]		= (byte)0;
				abyteRequest[9]		= (byte)0;
				abyteRequest[10]	= (byte)0;
				abyteRequest[11]	= (byte)0xEE;
				abyteRequest[12]	= (byte)0x00;
			}

			return	abyteRequest;
		}

		/// <summary>
		/// Unprotects a panel.
		/// </summary>
		/// <pdf name="UnprotectPanel">Description of Request (GT7xx-UnprotectPanel.pdf)</pdf>
		/// <pdf name="UnprotectPanel">Description of Request (GT1155_UnprotectPanel.pdf)</pdf>
		/// <pdf name="UnprotectPanel">Response (GT1155_UnprotectPanel_MsgResp.pdf)</pdf>
		private enumTransferResult	UnprotectGTPanel()
		{
			// =====================
			byte[]	abyteRequest = UnprotectPanel_CreateRequest();
			byte[]	abyteResponseData = null;
			return	TransferData_ShowErrorMessage(abyteRequest, ref abyteResponseData);
		}

		private enumTransferResult	CopyFirmwareDataInGTPanel_GT7xx_Command(bool bFromROM_to_File, enumGtBlockNumber eBlockNumber, ref enumGtBlockNumber reNextBlockNumber)
		{
			System.Diagnostics.Trace.Assert(IsGT7xx());

			// =====================
			byte[]	abyteRequest = null;
			enumGtCommandCode eGtCommandCode = bFromROM_to_File ? enumGtCommandCode.CONFIRM_FIRMWARE_COPY_FROM_ROM_TO_FILE_COMPLETE_0x87_GT7xx : enumGtCommandCode.CONFIRM_FIRMWARE_COPY_FROM_FILE_TO_ROM_COMPLETE_0x81_GT7xx;
			// The ROM-to-file confirmation frame is 9 bytes, one longer than the 8-byte
			// file-to-ROM frame; the extra byte is left zero before the checksum.
			abyteRequest = CreateRequestWithDefaultHeader(bFromROM_to_File ? 9 : DEFINE_FP_PROTOCOL_RS232_GT.CONFIRM_FIRMWARE_COPY_FROM_FILE_x81_SIZE_8, eGtCommandCode, eBlockNumber);

			//==========================================
			//Send/Receive Data
			byte[]	abyteResponseData = null;
			enumTransferResult			enumTransferResult = TransferData_ShowErrorMessage(abyteRequest, ref abyteResponseData) ;

			if (enumTransferResult != enumTransferResult.NOERROR)
				return enumTransferResult;

			if (abyteResponseData == null)
			{
				return m_FPGT_Loader.ShowTransferError("", enumTransferResult.ERROR_FROM_PXMEWNETMANAGER);
			}

			enumTransferResult = EvaluateResponse(abyteResponseData, eGtCommandCode);
			// COPY_FIRMWARE_DATA_IN_PROCESS counts as success here, so the caller keeps polling
			// with the returned next block number until NOERROR or an error status.
			if ((enumTransferResult == enumTransferResult.NOERROR) |  (enumTransferResult == enumTransferResult.COPY_FIRMWARE_DATA_IN_PROCESS))
			{	// Get next block number from response
				byte	byteBlockNumberHigh = abyteResponseData[6];
				byte	byteBlockNumberLow = abyteResponseData[7];
				reNextBlockNumber = (enumGtBlockNumber)(((uint)byteBlockNumberHigh<<8) | (uint)byteBlockNumberLow);

				return enumTransferResult;
			}
			else
			{
				m_FPGT_Loader.ShowTransferError("", enumTransferResult.ERROR_FROM_PXMEWNETMANAGER);
				return enumTransferResult;
			}
		}


		private enumTransferResult	UploadSRecord_GTx2(enumGtCommandCode eGTRequestCode, ref byte[] rabyteExtractedSRecord, ref bool rbIsSEndRecord)
		{	// Get BIOS or Firmware via upload from GT. Bios can be uploaded w/o unprotect!!!
			rabyteExtractedSRecord = null;
			rbIsSEndRecord = false;

			// =====================
			byte[]	abyteRequest = Create8ByteRequest(eGTRequestCode);
			byte[]	abyteResponseData = null;
			enumTransferResult		eTransferResult = TransferData_ShowErrorMessage(abyteRequest, ref abyteResponseData);
			if(eTransferResult == enumTransferResult.NOERROR)
			{	// Data should now contain a motorola srecord; Strip to motorola srecord and check if end record!
				// A valid response needs the 8-byte header, at least one record byte and a
				// trailing checksum, so anything shorter than 9 bytes is rejected before
				// stripping.
				if(abyteResponseData == null || abyteResponseData.Length < 9)
				{
					return m_FPGT_Loader.ShowTransferError("", enumTransferResult.ERROR_FROM_PXMEWNETMANAGER);
				}

				// Strip transport message!
				int		iUserDataLength = abyteResponseData.Length-9;
				byte[]	abyteMotorolaSId = new byte[iUserDataLength];
				System.Array.Copy(abyteResponseData, 8, abyteMotorolaSId, 0, iUserDataLength);

				eTransferResult = VerifyTransferDataBCC(abyteMotorolaSId, bRESPONSE_DATA_IS_MOTOROLA_SRECORD_true);
				if(eTransferResult == enumTransferResult.NOERROR)
				{
					// The end record is not returned to the caller; only the flag is set, so the
					// caller stops looping on it.
					if(IsSEndRecord_GTx2(abyteMotorolaSId, GetGTTypeCode()))
					{	// End record - We're done!
						rbIsSEndRecord = true;
						return eTransferResult;
					}
					else
					{
						rabyteExtractedSRecord = abyteMotorolaSId;			
					}
				}
				else
				{
					m_FPGT_Loader.ShowTransferError("", enumTransferResult.ERROR_FROM_PXMEWNETMANAGER);
					return eTransferResult;
				}
			}

			return eTransferResult;
		}

		private enumTransferResult	DownloadSRecord_GTx2(byte[] abyteSRecord, bool bDownloadFirmwareSRecordExpectsResponse = true)
		{	// Download Bios or Base OS software... see patent! Only GTx2 !!!

			byte[]											abyteResponseData = null;
			enumFPConnectTransparentModeResponse			eMsgRespFPConnectTransparentMode = enumFPConnectTransparentModeResponse.DO_NO_EXPECT_RESPONSE;
			if(bDownloadFirmwareSRecordExpectsResponse)
			{
				eMsgRespFPConnectTransparentMode = enumFPConnectTransparentModeResponse.EXPECT_AND_CHECK_RESPONSE;
			}

			// S-records already carry their own checksum, so none is inserted into the last byte;
			// the caller can also send without waiting for a response.
			return TransferData_ShowErrorMessage(abyteSRecord, ref abyteResponseData, bSEND_DATA_INSERT_CHECKSUM_false, eMsgRespFPConnectTransparentMode);
		}

		private enumTransferResult	DownloadSRecordEndRecord_GTx2(bool bDownloadFirmwareSRecordExpectsResponse)
		{	// Download Bios or Base OS software... see patent! Only GTx2 !!!

			byte[]	abyteSEndRecord = CreateSRecordEndRecord_GTx2(GetGTTypeCode());

			return DownloadSRecord_GTx2(abyteSEndRecord, bDownloadFirmwareSRecordExpectsResponse);
		}



		private enumTransferResult	SetAccessMode_AllowReadWriteAccess()
		{	// Works for both
			byte[]	abyteRequest_GTx2_or_GT7xx = CreateRequestWithDefaultHeader(DEFINE_FP_PROTOCOL_RS232_GT.SET_ACCESS_MODE_0x10_SIZE_9, enumGtCommandCode.SET_ACCESS_MODE_0x10);

			// =====================
			abyteRequest_GTx2_or_GT7xx[7]	= (byte)0x01;		// Read and write
			byte[]	abyteResponseData = null;
			return TransferData_ShowErrorMessage(abyteRequest_GTx2_or_GT7xx, ref abyteResponseData);
		}


		// ===========================================================================================
		#region Message Helper Functions

		private enumTransferResult	TransferData_ShowErrorMessage(byte[] abyteSendData, ref byte[] rabyteResponseData, bool bInsertChecksum = true, enumFPConnectTransparentModeResponse eExpectedResponseCode = enumFPConnectTransparentModeResponse.EXPECT_AND_CHECK_RESPONSE)
		{
			string				sErrorCode = "";

			enumTransferResult	eResult = TransferData(abyteSendData, ref rabyteResponseData, ref sErrorCode, bInsertChecksum, eExpectedResponseCode);
			if(eResult != enumTransferResult.NOERROR)
			{
				m_FPGT_Loader.ShowTransferError(sErrorCode, enumTransferResult.ERROR_FROM_PXMEWNETMANAGER);
			}

			return eResult;
		}

		/// <summary>
		/// Sends the data via the FPConnect TransparentMode to the panel and checks the response.
		/// </summary>
		/// <note>
		/// ------------------------
		///     Protocol Format
		/// ------------------------
		/// 
		/// [0x7E 0x01 LEN_H LEN_L .. .. .. CS]
		/// ... ... ... 0x7E 				//Message start
		/// ... ... ... 0x01 				//Communication type
		/// ... ... LEN_H					//Com LENGTH High Byte
		/// ... ... LEN_L					//Com LENGTH Low  Byte
		/// ... ... CS	 					//Check SUM
		/// </note>
		/// <param name="abyteSendData"></param>
		/// <param name="rabyteResponseData"></param>
		/// <param name="rsErrorCode"></param>
		/// <param name="bInsertChecksum"></param>
		/// <param name="eExpectedResponseCode"></param>
		/// <returns></returns>
		private enumTransferResult	 TransferData(byte[] abyteSendData, ref byte[] rabyteResponseData, ref string rsErrorCode, bool bInsertChecksum = true, enumFPConnectTransparentModeResponse eExpectedResponseCode = enumFPConnectTransparentModeResponse.EXPECT_AND_CHECK_RESPONSE)
		{
			rabyteResponseData = null;
			rsErrorCode = "";

			// The checksum always overwrites the last byte of the send buffer, so every request
			// must reserve that byte; callers pass arrays sized to include it, and the caller's
			// array is modified in place.
			int		iMessageSize = abyteSendData.Length;
			//  Compute CheckSum and put it in the data at Index uiLEN_(Last Byte). This is true for serial port transmitting and transparent mode. 
			if(bInsertChecksum)
			{
				abyteSendData[iMessageSize-1] = CreateChecksum(abyteSendData, iMessageSize-1, false);
			}

			// =====================
			object	objTransferData = m_FPGT_Loader.m_ocxFP_Connect.TransparentMode(abyteSendData, iMessageSize, (int)eExpectedResponseCode, ref rsErrorCode);
			// Any non-empty error text from the ActiveX control counts as failure, whatever object
			// it returned.
			if(rsErrorCode.Length > 0)	
			{		
				rsErrorCode= Resources.IDS_ERROR_IN_RESPONSE + ":\n" + rsErrorCode;
				return enumTransferResult.ERROR_IN_RESPONSE_FORMAT;
			}

			// Without an expected response, the returned object is neither cast nor checked, and
			// the response buffer stays null.
			if(eExpectedResponseCode == enumFPConnectTransparentModeResponse.EXPECT_AND_CHECK_RESPONSE)
			{
				byte[]	abyteResponseData = (byte[])objTransferData;
				enumTransferResult	eTransferResult = EvaluateResponse(abyteResponseData, enumGtCommandCode.INVALID);
				if(eTransferResult == enumTransferResult.ERROR_IN_RESPONSE_FORMAT)	
					{
						rsErrorCode= Resources.IDS_ERROR_IN_RESPONSE;
						return enumTransferResult.ERROR_IN_RESPONSE_FORMAT;
					}

				eTransferResult = VerifyTransferDataBCC(abyteResponseData);
				if(eTransferResult != enumTransferResult.NOERROR)
				{
					rsErrorCode= Resources.IDS_ERROR_IN_RESPONSE;
					return eTransferResult;
				}

				// The response is handed back only after both the format check and the BCC check
				// pass; on any failure the caller sees null.
				rabyteResponseData = abyteResponseData;
			}

			return enumTransferResult.NOERROR;
		}

		#endregion
	}
}

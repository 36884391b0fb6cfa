using System;
using System.Collections;
using System.Text;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace PLCandGTUpDownLoader
{
    /// <summary>
    /// A base class for the PLC and GT versions of the up/down loaded data.
    /// </summary>
    [Serializable]
    public abstract class UpDownTransferBase
    {
        // Primarily a storage class and basis for filling more refined objects in the SaveDataFileClasses.cs class
        protected bool m_bIsProjectData;
        /// <summary>
        /// New objects hold the current version here; a loaded object keeps the stored value, or
        /// the current one when the file has no such key.
        /// </summary>
        public Int32 m_nFileVersion; // must be in "public level" since it must be accessible via .NET reflection
        public Int32 m_nFirmwareVersion; // must be in "public level" since it must be accessible via .NET reflection
        protected bool m_bCancelUpload;
        protected bool m_bIsDataDirty;
        protected bool m_bIsDataLoaded;

        /// <summary>
        /// Called from the base constructor before any derived constructor body runs, so an
        /// override must return a constant and read no instance fields.
        /// </summary>
        public abstract int GetCurrentFileVersion();
        /// <summary>
        /// This also runs first during deserialization, so m_nFileVersion starts at the current
        /// version and is replaced only if the file carries the key. Example: a PLC file without
        /// "m_nFileVersion" loads as 1010.
        /// </summary>
        protected UpDownTransferBase()
        {
            // most commonly used constructor

            m_nFileVersion = GetCurrentFileVersion();
        }
        public bool IsThisAnOpenedProject
        {
            get { return m_bIsProjectData; }
            set { m_bIsProjectData = value; }
        }
        public bool CancelUpload
        {
            get { return m_bCancelUpload; }
            set { m_bCancelUpload = value; }
        }
        public bool IsDataDirty
        {
            get { return m_bIsDataDirty; }
            set { m_bIsDataDirty = value; }
        }
        public bool IsDataUploaded
        {
            get { return m_bIsDataLoaded; }
            set { m_bIsDataLoaded = value; }
        }
        /// <summary>
        /// The base version does nothing. The PLC class nulls its arrays and sets its register
        /// markers to -1; the GT class creates empty ArrayLists.
        /// </summary>
        public virtual void RecreateArrays()
        {
            // Descendents should override this function
        }
        /// <summary>
        /// These key strings are the names stored in the file and must match those read in
        /// GetCommonSerializationValues. They differ from the field names ("m_bProjectData" for
        /// m_bIsProjectData), so renaming a field must not rename its key.
        /// </summary>
        protected void AddCommonSerializationValues(SerializationInfo info)
        {
            // This function exists to avoid code redundancy in GetObjectData(). It does NOT override any virtual function in SqlDataReader
            info.AddValue("m_bProjectData", this.m_bIsProjectData);
            info.AddValue("m_nFileVersion", this.m_nFileVersion);
            info.AddValue("m_nFirmwareVersion", this.m_nFirmwareVersion);
            info.AddValue("m_bCancelTransferRequest", this.m_bCancelUpload);
            info.AddValue("m_bDataDirty", this.m_bIsDataDirty);
            info.AddValue("m_bDataLoaded", this.m_bIsDataLoaded);
        }
        /// <summary>
        /// Each value has its own try, so a missing key skips only that field, which keeps the
        /// value it had after the base constructor ran. Only SerializationException is caught; any
        /// other exception still ends the load.
        /// </summary>
        protected void GetCommonSerializationValues(SerializationInfo info, int iExceptions)
        {
            // This function exists to avoid code redundancy in the constructor. It does NOT override any virtual function in SqlDataReader
            // Several exceptions will automatically be thrown if the file does not exist or is corrupt, so there is no need to catch/throw exceptions.
            //
            // Because the constructor has to call the super class constructor FIRST and the super classes in SerializationInfo do not need strings, and the 
			//	strHeaderVersion info MUST be defined before the actual project data is loaded, and the header versions are in the super class, a parameter is all we can do to keep it simple

            try
            {
                this.m_bIsProjectData = info.GetBoolean("m_bProjectData");
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }

            try
            {
                this.m_nFileVersion = info.GetInt32("m_nFileVersion");
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                this.m_nFirmwareVersion = info.GetInt32("m_nFirmwareVersion");
            }
            catch (SerializationException)
            {
                // Older files stored the firmware version under this other key. It is tried only
                // when the current key is absent; if both are missing the value stays 0.
                try
                {
                    this.m_nFirmwareVersion = info.GetInt32("m_nLoadedFirmWareHasVersion");
                }
                catch (SerializationException)
                {
                    ++iExceptions;
                }
            }

            // The transfer state flags are persisted as well, so a reopened file carries the
            // cancel, dirty and loaded states it was saved with.
            try
            {
                this.m_bCancelUpload = info.GetBoolean("m_bCancelTransferRequest");
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                this.m_bIsDataDirty = info.GetBoolean("m_bDataDirty");
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                this.m_bIsDataLoaded = info.GetBoolean("m_bDataLoaded");
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
        }
    }
    
    /// <summary>
    /// A storage class for up/downloaded data with a PC or a PLC.
    /// </summary>
    /// <remarks>
    /// Most of the data is arrays because that's the easiest way to exchange data with the FpConnect .ocx control.
    /// Other assemblies/projects will "populate" this class via a file structure that is more of a typical structure than what PLC memory is.
    /// That file structure will be "flattened" and copied to this class to make the TransferDataByXXX() do whatever they're suppose to do.
    /// </remarks>
    [Serializable]
    public class PLC_UpDownTransfer : UpDownTransferBase, ISerializable
    {
        public Int32[] m_anNumberOfPatternRegistersDT;
        public Int32 m_nLastPossibleDThold;
        public Int32 m_nLastregisterDT;
        public Int32 m_nLastregisterSV;
        public Int32 m_nLastregisterEV;
        public Int32 m_nLastregisterFL;
        public Int32 m_nLastregisterWL;
        public Int32 m_nLastregisterLD;
        public Int32 m_nLastregisterWR;
        public Int32 m_nLastregisterCSV;
        public Int32 m_nLastregisterCEV;

        // The following areas of memory are downloaded/uploaded via a "sequence of data writes"
        // The upload/download process usually occurs <XXXXXXX> data points at a time under the .NetConnectPLCDriver_Base_TransferData_XXXX() functions on the
        // PLCToPCTransferDataClass class and the product driver classes
        public Int16[] m_ashortDataDT; // Data Registers
        public Int16[] m_ashortDataSV;//System Variables (uses multiple types of Int32s)
        public Int16[] m_ashortDataEV;//Extended variables (8 'word' file for each project register configuration)
        public Int16[] m_ashortDataFL;//flag files (bits) (stored horizontally, not vertically. For example, "word 0" only has bits "0-15" in it, and NOT the bit arrangements that the GT code uses
        public Int16[] m_ashortDataWL;//work files (bits) (stored horizontally, not vertically.
        public Int16[] m_ashortDataLD;//link data files(each "relay" is a bit)
        public Int16[] m_ashortDataWR;//link data register (word 0x=word 20)
        public Int16[] m_ashortDataCSV;// Consecutive and arrayed Variables
        public Int16[] m_ashortDataCEV;// Consecutive and arrayed Variables

        public Int16[] m_ashortFlashData; // EEPROM "strip" with only non-volatile "system and variable" memory. NO DATA REGISTER or EXTENDED VARIABLES are loaded/downloaded this way!
        public string m_strPLCCodeAndSystemRegister_1;
        public string m_strPLCCodeAndSystemRegister_2;
        // extra materials that must be saved/loaded, but dont't come from/go into PLC memory
        public string m_strPLCName;
        public Int32 m_nPLCCode;
        public string m_strMasterPasswordFile;


        // 32-Bit special register counters:
        public bool m_bIs32BitTypePLC;
        /// <summary>
        /// Constructs a new instance of this class.
        /// </summary>
        public PLC_UpDownTransfer()
        {
           
        }
        /// <summary>
        /// The base constructor copies this into m_nFileVersion. Changing it alters only what newly
        /// created objects record; loaded objects keep their stored number.
        /// </summary>
        public override int GetCurrentFileVersion()
        {
            return 1010;
        }

        // initialisation
        public void Init()
        {
            m_nPLCCode = 0;
            m_nFirmwareVersion = 0; // fp-beta and earlier didn't have a firmware associated with PLCs
            m_bIs32BitTypePLC = false;
            // This resets the flags, sets the register markers to -1 and nulls the data arrays.
            // The PLC name, password file and file version are left as they were.
            this.RecreateArrays();
        }
        /// <summary>
        /// Here -1 in an m_nLastregister field marks an area with no registers. This method is not
        /// called on load, so a file lacking those keys gives 0, not -1.
        /// </summary>
        public override void RecreateArrays()
        {
            // "m_array" naming convention refers to an "array of array" which is obviously handled as a copied value to .Net 2.x Plc2PCTransferDataClass 
            this.m_bIsDataLoaded = false;
            this.m_bIsDataDirty = false;
            this.m_bCancelUpload = false;
            this.m_bIsProjectData = false;
            this.m_anNumberOfPatternRegistersDT = null;
            this.m_nLastPossibleDThold = -1; // Not maxDThold. It's not really a possible value. This helps when doing (--DThold) operations in this class

            this.m_nLastregisterDT = -1; // Needs to be two separate numbers because the last possible register is not just defined by the registers per pattern, but by the total globally
            // configured patterns (which has to get loaded first!)
            this.m_nLastregisterSV = -1;
            this.m_nLastregisterEV = -1;
            this.m_nLastregisterFL = -1;
            this.m_nLastregisterWL = -1;
            this.m_nLastregisterLD = -1;
            this.m_nLastregisterWR = -1;
            this.m_nLastregisterCEV = -1;
            this.m_nLastregisterCSV = -1;
            // Strings become empty rather than null, so a save right after a reset stores empty
            // strings.
            this.m_strPLCCodeAndSystemRegister_1 = "";
            this.m_strPLCCodeAndSystemRegister_2 = "";
            this.m_ashortDataDT = null;
            this.m_ashortDataSV = null;
            this.m_ashortDataEV = null; // UDWORD
            this.m_ashortDataFL = null;
            this.m_ashortDataWL = null;
            this.m_ashortDataLD = null;
            this.m_ashortDataWR = null;
            this.m_ashortDataCEV = null; // UDWORD
            this.m_ashortDataCSV = null;
            this.m_ashortFlashData = null;
        }
        #region ISerializable Members

        // Each class below is derived from a SINGLE file stored for EACH DESIRED configuration
        #region Support functions
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Every key added here is read back under the same string in the deserialization
            // constructor, and the two lists must stay in step. A key renamed on one side only
            // makes that field load as its default.
            this.AddCommonSerializationValues(info);
            info.AddValue("m_strPLCCodeAndSystemRegister_1", this.m_strPLCCodeAndSystemRegister_1);
            info.AddValue("m_strPLCCodeAndSystemRegister_2", this.m_strPLCCodeAndSystemRegister_2);
            info.AddValue("m_arFlashData", this.m_ashortFlashData, typeof(Int16[]));
            info.AddValue("m_strPLCName", this.m_strPLCName);
            info.AddValue("m_nPLCCode", this.m_nPLCCode);
            info.AddValue("m_strMasterPasswordFile", this.m_strMasterPasswordFile);
            // These keys keep their Int16 naming although the values are written and read as
            // Int32. Renaming a key would stop older files from restoring that field.
            info.AddValue("m_Int16PLCLastregisterDT", this.m_nLastregisterDT);
            info.AddValue("m_Int16PLCLastregisterSV", this.m_nLastregisterSV);
            info.AddValue("m_Int16PLCLastregisterEV", this.m_nLastregisterEV);
            info.AddValue("m_Int16PLCLastregisterFL", this.m_nLastregisterFL);
            info.AddValue("m_Int16PLCLastregisterWL", this.m_nLastregisterWL);
            info.AddValue("m_Int16PLCLastregisterLD", this.m_nLastregisterLD);
            info.AddValue("m_Int16PLCLastregisterWR", this.m_nLastregisterWR);
            // Null arrays are stored as null and come back null on load.
            info.AddValue("m_arDTRegisterData", this.m_ashortDataDT, typeof(Int16[]));
            info.AddValue("m_arSVRegisterData", this.m_ashortDataSV, typeof(Int16[]));
            info.AddValue("m_arEVRegisterData", this.m_ashortDataEV, typeof(Int16[]));
            info.AddValue("m_arFLRegisterData", this.m_ashortDataFL, typeof(Int16[]));
            info.AddValue("m_arWLRegisterData", this.m_ashortDataWL, typeof(Int16[]));
            info.AddValue("m_arLDRegisterData", this.m_ashortDataLD, typeof(Int16[]));
            info.AddValue("m_arWRRegisterData", this.m_ashortDataWR, typeof(Int16[]));
            info.AddValue("m_anNumberOfPatternRegistersDT", this.m_anNumberOfPatternRegistersDT, typeof(Int32[]));
            info.AddValue("m_nLastPossibleDThold", this.m_nLastPossibleDThold);

            //Firmware v1.9
            info.AddValue("m_nLastregisterCEV", this.m_nLastregisterCEV);
            info.AddValue("m_nLastregisterCSV", this.m_nLastregisterCSV);
            info.AddValue("m_arDataCEV", this.m_ashortDataCEV, typeof(Int16[]));
            info.AddValue("m_arDataCSV", this.m_ashortDataCSV, typeof(Int16[]));
            // Files written before this key existed load this as false.
            info.AddValue("m_bIs32BitTypePLC", this.m_bIs32BitTypePLC);
        }

        // Constructor
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        private PLC_UpDownTransfer(SerializationInfo info, StreamingContext context)
        {
            // do NOT rewrite this.m_nFileVersion since its got the file version right so far
            Int32 iExceptions = 0;
            // m_nFileVersion already holds 1010 from the base constructor, and the helper replaces
            // it only when the file has the key.
            this.GetCommonSerializationValues(info, iExceptions);
            // RecreateArrays is not called on this path, so a field whose key is missing keeps its
            // default: null arrays, 0 integers, false booleans. Code reading a loaded object must
            // allow for that.
            try
            {
                this.m_strPLCCodeAndSystemRegister_1 = info.GetString("m_strPLCCodeAndSystemRegister_1");
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                this.m_strPLCCodeAndSystemRegister_2 = info.GetString("m_strPLCCodeAndSystemRegister_2");
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                // If the stored array was null, GetValue returns null and the cast passes it
                // through.
                this.m_ashortFlashData = ((Int16[])(info.GetValue("m_arFlashData", typeof(Int16[]))));
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                this.m_strPLCName = info.GetString("m_strPLCName");
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                this.m_nPLCCode = info.GetInt32("m_nPLCCode");
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                this.m_strMasterPasswordFile = info.GetString("m_strMasterPasswordFile");
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                this.m_nLastregisterDT = info.GetInt32("m_Int16PLCLastregisterDT");
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                this.m_nLastregisterSV = info.GetInt32("m_Int16PLCLastregisterSV");
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                this.m_nLastregisterEV = info.GetInt32("m_Int16PLCLastregisterEV");
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                this.m_nLastregisterFL = info.GetInt32("m_Int16PLCLastregisterFL");
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                this.m_nLastregisterWL = info.GetInt32("m_Int16PLCLastregisterWL");
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                this.m_nLastregisterLD = info.GetInt32("m_Int16PLCLastregisterLD");
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                this.m_nLastregisterWR = info.GetInt32("m_Int16PLCLastregisterWR");
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }

            // There are 10 array objects in this class that make up the "payload" of an upload/(download) operation
            try
            {
                m_ashortDataDT = (Int16[])info.GetValue("m_arDTRegisterData", typeof(Int16[]));
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                m_ashortDataSV = (Int16[])info.GetValue("m_arSVRegisterData", typeof(Int16[]));
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                m_ashortDataEV = (Int16[])info.GetValue("m_arEVRegisterData", typeof(Int16[]));
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                m_ashortDataFL = (Int16[])info.GetValue("m_arFLRegisterData", typeof(Int16[]));
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                m_ashortDataWL = (Int16[])info.GetValue("m_arWLRegisterData", typeof(Int16[]));
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                m_ashortDataLD = (Int16[])info.GetValue("m_arLDRegisterData", typeof(Int16[]));
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                m_ashortDataWR = (Int16[])info.GetValue("m_arWRRegisterData", typeof(Int16[]));
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                m_anNumberOfPatternRegistersDT = (Int32[])info.GetValue("m_anNumberOfPatternRegistersDT", typeof(Int32[]));
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                m_nLastPossibleDThold = info.GetInt32("m_nLastPossibleDThold");
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            //FIRMWARE V1.9 only
            try
            {
                // Files from before these keys existed leave the CEV and CSV markers at 0 and
                // their arrays null, not the -1 that RecreateArrays sets.
                this.m_nLastregisterCEV = info.GetInt32("m_nLastregisterCEV");
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                this.m_nLastregisterCSV = info.GetInt32("m_nLastregisterCSV");
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                this.m_ashortDataCEV = (Int16[])info.GetValue("m_arDataCEV", typeof(Int16[]));
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                this.m_ashortDataCSV = (Int16[])info.GetValue("m_arDataCSV", typeof(Int16[]));
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                this.m_bIs32BitTypePLC = info.GetBoolean("m_bIs32BitTypePLC");
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
        }
        #endregion

        #endregion
    }
    /// <summary>
    /// A storage class for up/downloaded data with a PC or a GT.
    /// </summary>
    /// <remarks>Most of the data is arrays because that's the easiest way to exchange data with the FpConnect .ocx control</remarks>
    [Serializable]
    public class GT_UpDownTransfer : UpDownTransferBase, ISerializable
    {
        /// <summary>
        /// RecreateArrays does not reset these three values, so they survive a reset of the data.
        /// </summary>
        public Byte m_byteGTType;
        public Byte m_bytePLCDriverID;
        public Int16 m_shortPLCDriverVersion;

        // The following areas of memory are upload/downloaded via a "sequence of hidden button clicks" presented on the local GT display.
        // The GT does NOT have a "sequence of data writes" as the PLC does since:
        // The GT has 1MB of data that has to be saved, so 1MB would be the file size according to the previous version of this software
        // The GT is SO slow that a quadrupling of size created a download time of nearly an hour, vs 2 minutes if changed content was written individually
        // The GT should NOT have a "sequence of data writes" as the PLC does because:
        // The internal codes of the GT can get garbled above 12,000bytes when written via "PLCReadWrite.Write123" or a similar assemly function & we must hack the ".OCX active x EXE" as a result
        // The GT should NOT have a "sequence of data writes" as the PLC does because:
        // The data is selectively loaded according to what is already on the GT from the UUpDownLaodForm class functions & high level wrappers
        public ArrayList m_arraylist_abyteFirmwareCode; // CODE MUST BE LOADED FIRST because it changes which "hidden buttons" are displayed+where they are
        public ArrayList m_arraylist_abytePLCDriverCode; // GT MODEL SPECIFIC !!!
        public ArrayList m_arraylist_abyteUserDataScreen; // Test_PLC New_GT for 4.2 has 10
        public ArrayList m_arraylist_abyteSound; // User Window and there are 10 for Test_PLC New_GT for 4.2
        public ArrayList m_arraylist_abyteRecipe; // User Window and there are 10 for Test_PLC New_GT for 4.2, BUT THE CONTENT is different for HMIWorks 4.0!
        public ArrayList m_arraylist_abyteFontData; // User Window and there are 10 for Test_PLC New_GT for 4.2
        //Internal Data - standard formats - file open -> window

        public byte[] m_abyteFlowDisplay;
        public byte[] m_abyteConfiguration;
        public byte[] m_abyteDeviceWrite;
        public byte[] m_abytePLCLogging;
        public byte[] m_abyteMasterPasswordFile;

        // FIRMWARE VERSION 1840
        public byte[] m_abyteReadStatusResponseExpected;
        public GT_UpDownTransfer()
        {
            // wouldn't it be nice if VS.Net had a simple way to set "default constructors" to be set as the system default?
        }
        /// <summary>
        /// The base constructor copies this into m_nFileVersion; loaded GT files keep their stored
        /// number instead.
        /// </summary>
        public override int GetCurrentFileVersion()
        {
            return 1020;
        }
        /// <summary>
        /// Unlike the PLC class, the lists become empty ArrayLists rather than null, while the
        /// single byte arrays are nulled.
        /// </summary>
        public override void RecreateArrays()
        {
            // "m_array" naming convention refers to an "array of array
            this.m_arraylist_abyteUserDataScreen = new ArrayList();
            this.m_arraylist_abyteSound = new ArrayList();
            this.m_arraylist_abyteRecipe = new ArrayList();
            this.m_arraylist_abyteFontData = new ArrayList();
            this.m_arraylist_abyteFirmwareCode = new ArrayList();
            this.m_arraylist_abytePLCDriverCode = new ArrayList();
            this.m_abyteConfiguration = null;
            this.m_abyteDeviceWrite = null;
            this.m_abyteFlowDisplay = null;
            this.m_abytePLCLogging = null;
            this.m_abyteMasterPasswordFile = null;
            this.m_abyteReadStatusResponseExpected = null;
            this.m_bCancelUpload = false;
            this.m_bIsDataLoaded = false;
            this.m_bIsDataDirty = false;
            this.m_bIsProjectData = false;
        }
        #region ISerializable Members
        // Each class below is derived from a SINGLE file stored for EACH DESIRED configuration
        #region Support functions
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Each key here must match the one read in the deserialization constructor; the stored
            // names differ from the field names, so renaming a field must not rename its key.
            this.AddCommonSerializationValues(info);
            info.AddValue("m_ByteGTType", this.m_byteGTType);
            info.AddValue("m_byteDriverTypeID", this.m_bytePLCDriverID);
            // The Int16 overload writes this value and GetInt16 reads it back, so a change of
            // field type has to change both sides.
            info.AddValue("m_n16DriverVersion", this.m_shortPLCDriverVersion);
            info.AddValue("m_arByteFirmwareCode", this.m_arraylist_abyteFirmwareCode);
            info.AddValue("m_arBytePLCDriverCode", this.m_arraylist_abytePLCDriverCode);
            info.AddValue("m_arUserDataScreenArray", this.m_arraylist_abyteUserDataScreen);
            info.AddValue("m_arByteSound", this.m_arraylist_abyteSound);
            info.AddValue("m_arByteRecipe", this.m_arraylist_abyteRecipe);
            info.AddValue("m_arrayFontFilesBinaryData", this.m_arraylist_abyteFontData);
            info.AddValue("m_arByteFlowDisplay", this.m_abyteFlowDisplay);
            info.AddValue("m_arByteConfiguration", this.m_abyteConfiguration);
            info.AddValue("m_arByteDeviceWrite", this.m_abyteDeviceWrite);
            info.AddValue("m_arBytePLCLogging", this.m_abytePLCLogging);
            info.AddValue("m_arByteMasterPasswordFile", this.m_abyteMasterPasswordFile);
            info.AddValue("m_abyteReadStatusResponseExpected", this.m_abyteReadStatusResponseExpected);
        }

        // Constructor
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        private GT_UpDownTransfer(SerializationInfo info, StreamingContext context)
        {
            // do NOT rewrite this.m_nFileVersion since its got the file version right so far
            Int32 iExceptions = 0;
            // RecreateArrays is not called here, so a list whose key is missing stays null instead
            // of an empty ArrayList. Code that iterates the lists must allow null.
            this.GetCommonSerializationValues(info, iExceptions);
            try
            {
                m_byteGTType = info.GetByte("m_ByteGTType");
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }

            try
            {
                m_bytePLCDriverID = info.GetByte("m_byteDriverTypeID");
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                m_shortPLCDriverVersion = info.GetInt16("m_n16DriverVersion");
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                // Only the cast to ArrayList is checked; the element types are whatever the file
                // holds.
                m_arraylist_abyteFirmwareCode = (ArrayList)info.GetValue("m_arByteFirmwareCode", typeof(ArrayList));
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                m_arraylist_abytePLCDriverCode = (ArrayList)info.GetValue("m_arBytePLCDriverCode", typeof(ArrayList));
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                m_arraylist_abyteUserDataScreen = (ArrayList)info.GetValue("m_arUserDataScreenArray", typeof(ArrayList));
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                m_arraylist_abyteSound = (ArrayList)info.GetValue("m_arByteSound", typeof(ArrayList));
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                m_arraylist_abyteRecipe = (ArrayList)info.GetValue("m_arByteRecipe", typeof(ArrayList));
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                m_arraylist_abyteFontData = (ArrayList)info.GetValue("m_arrayFontFilesBinaryData", typeof(ArrayList));
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                m_abyteFlowDisplay = (byte[])info.GetValue("m_arByteFlowDisplay", typeof(byte[]));
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                m_abyteConfiguration = (byte[])info.GetValue("m_arByteConfiguration", typeof(byte[]));
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                m_abyteDeviceWrite = (byte[])info.GetValue("m_arByteDeviceWrite", typeof(byte[]));
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                m_abytePLCLogging = (byte[])info.GetValue("m_arBytePLCLogging", typeof(byte[]));
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                m_abyteMasterPasswordFile = (byte[])info.GetValue("m_arByteMasterPasswordFile", typeof(byte[]));
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
            try
            {
                // Files saved before this key existed leave this array null.
                m_abyteReadStatusResponseExpected = (byte[])info.GetValue("m_abyteReadStatusResponseExpected", typeof(byte[]));
            }
            catch (SerializationException)
            {
                ++iExceptions;
            }
        }
        #endregion
        #endregion
    }
}

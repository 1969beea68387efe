/*
 * Holds program-wide state as static members: file paths fixed when the type first loads, flags
 * and a text buffer for connection and query progress, and two string dictionaries for serial port
 * and query settings. The Set methods change only keys already in a dictionary, so neither
 * dictionary gains keys through them, and the Get methods return null for any other key. Static
 * initializers run in text order, so each path field can use the fields declared above it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace AM43UpdatingUtility
{
    class GlobalClass
    {
        public static GlobalClass globalRef;

        /// <summary>
        /// Each new instance overwrites the static reference, so globalRef always points at the
        /// most recently constructed instance.
        /// </summary>
        public GlobalClass()
        {
            globalRef = this;
        }

        private static int _currentDPI;
        public static int CurrentDPI
        {
            get { return _currentDPI; }
            set { _currentDPI = value; }
        }

        #region Static Variables

        //application base folder path
        private static string _baseFolder = Directory.GetCurrentDirectory();
        /// <summary>
        /// Reads the working directory once, when static fields initialize; later changes to the
        /// current directory do not affect it.
        /// </summary>
        public static string baseFolder
        {
            get { return GlobalClass._baseFolder; }
        }

        //folder location to store myconfig files and datafiles
        //get the personal folder based on the user logged in account
        private static string commonFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        //set saved config path
        private static string _savedConfigPath = commonFolder + @"\myAM43UpdatingFiles\ConsoleFiles";
        /// <summary>
        /// Joins the user's personal folder with a backslash-separated subpath; this works only
        /// because commonFolder is declared, and so initialized, before this field.
        /// </summary>
        public static string SavedConfigPath
        {
            get { return GlobalClass._savedConfigPath; }
        }

        //HID bootloader folder path with executable included
        private static string _am43HIDbootLoaderFolderPath = baseFolder + @"\AM43HIDBootLoader\HIDBootloader.exe";
        /// <summary>
        /// Built from baseFolder, which is already set because _baseFolder appears earlier in the
        /// class.
        /// </summary>
        public static string am43HIDbootLoaderFolderPath
        {
            get { return GlobalClass._am43HIDbootLoaderFolderPath; }
        }

        private static bool _utilityMode = false;

        /// <summary>
        /// No setter is exposed, so the value starts false and only code inside this class can
        /// change it.
        /// </summary>
        public static bool UtilityMode
        {
            get { return GlobalClass._utilityMode; }
        }

        private static bool _timeoutchk = false;

        public static bool timeoutchk
        {
            get { return GlobalClass._timeoutchk; }
            set { GlobalClass._timeoutchk = value; }
        }

        private static bool _bTerminal = false;

        public static bool BTerminal
        {
            get { return GlobalClass._bTerminal; }
            set { GlobalClass._bTerminal = value; }
        }

        private static bool _connected = false;

        public static bool Connected
        {
            get { return GlobalClass._connected; }
            set { GlobalClass._connected = value; }
        }

        private static bool _querySent = false;

        public static bool QuerySent
        {
            get { return GlobalClass._querySent; }
            set { GlobalClass._querySent = value; }
        }

        private static bool _searchDevice = false;

        public static bool SearchDevice
        {
            get { return GlobalClass._searchDevice; }
            set { GlobalClass._searchDevice = value; }
        }
                
        /// <summary>
        /// The string "none" means no device has been identified yet.
        /// </summary>
        private static string _foundDevice = "none";

        public static string FoundDevice
        {
            get { return GlobalClass._foundDevice; }
            set { GlobalClass._foundDevice = value; }
        }

        private static bool _updatingModeSet = false;

        public static bool UpdatingModeSet
        {
            get { return GlobalClass._updatingModeSet; }
            set { GlobalClass._updatingModeSet = value; }
        }

        private static bool _setStoreSettings = false;

        public static bool SetStoreSettings
        {
            get { return GlobalClass._setStoreSettings; }
            set { GlobalClass._setStoreSettings = value; }
        }

        private static StringBuilder _query = new StringBuilder();

        /// <summary>
        /// Setting this replaces the builder, so any caller still holding the previous builder
        /// keeps appending to a buffer no longer returned here.
        /// </summary>
        public static System.Text.StringBuilder Query
        {
            get { return GlobalClass._query; }
            set { GlobalClass._query = value; }
        }
        
        //===============Dictionaries===============

        //Stores SerialPort details
        public static Dictionary<string, string> _comPortSettingsDetails = new Dictionary<string, string>
        {
            
            {"COMport", "COM19"},{"BaudRate", "4800"},{"Device","none" }
            
        };

        /// <summary>
        /// A key not already present is ignored without error; for example,
        /// SetCOMportSettings("Parity", "Even") leaves the three keys COMport, BaudRate and Device
        /// unchanged. Matching is case-sensitive, so "comport" is also ignored.
        /// </summary>
        static public void SetCOMportSettings(string key, string text)
        {
            if (_comPortSettingsDetails.ContainsKey(key))
                _comPortSettingsDetails[key] = text;
        }

        /// <summary>
        /// Returns null for an unknown key, so callers must handle null as well as the stored
        /// strings.
        /// </summary>
        static public string GetCOMportSettings(string key)
        {
            string text = null;
            if (_comPortSettingsDetails.ContainsKey(key))
                text = _comPortSettingsDetails[key];
            return text;
        }

        /// <summary>
        /// Every value is a string, with flags held as "True" or "False" rather than as bool.
        /// </summary>
        private static Dictionary<string, string> _querySettingsDetails = new Dictionary<string, string>
        {
            {"SerialNo", "---"},{"HighBaud", "38400"}, {"IN1Baud", "4800"}, {"Out_Tlk", "False"}, {"ErrorRpt", "False"}
        };

        static public void SetQuerySettings(string key, string text)
        {
            if (_querySettingsDetails.ContainsKey(key))
                _querySettingsDetails[key] = text;
        }

        /// <summary>
        /// Same lookup rule as GetCOMportSettings: an absent key gives null.
        /// </summary>
        static public string GetQuerySettingData(string key)
        {
            string text = null;
            if (_querySettingsDetails.ContainsKey(key))
                text = _querySettingsDetails[key];
            return text;
        }

        /// <summary>
        /// Returns the live dictionary, not a copy, so changes made through it skip the
        /// existing-key check in SetQuerySettings.
        /// </summary>
        public static Dictionary<string, string> GetQuerySettingDictionary()
        {
            return _querySettingsDetails;
        }

        //This is a running command list used for the next button function selection
        private static List<string> _commandList = new List<string>(new string[] {
            "Stop Data",
            "Help/Query",
            "Reset/Restart",
            "Error Reporting",
            "(INh/OUTh) Baud",
            "In1 Baud",
            "OutTLK Switch"
                  });

        /// <summary>
        /// Exposes the same list instance, so callers can add, remove or reorder commands even
        /// though the property has no setter.
        /// </summary>
        public static List<string> CommandList
        {
            get { return GlobalClass._commandList; }
        }
        #endregion
    }
}

/*
 * Command-line entry point that acts on one switch. Depending on the switch, it shows or minimizes
 * a window found by class, sends a navigation message to a tray window, or starts an external
 * program or page. Other switches look up localized strings in an XML file and write them to
 * HKEY_LOCAL_MACHINE or show them in a message box. Main builds a KbdUtil, whose constructor
 * creates the argument classifier, locale helper, XML parser and window helper, and ParseCmdParam
 * classifies the first argument and dispatches. Language switches take a language_country second
 * argument, which ProcessCreateVFCommands shortens to a lookup code before the setters query the
 * parser with an "EN" fallback.
 */
using System;
using System.Diagnostics;
using System.Security.AccessControl;
using Microsoft.Win32;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;



namespace KbdUtil
{
    /// <summary>
    /// Switch codes produced by CmdParams, with UNKNOWN marking an unrecognised switch. IM is
    /// recognised, but ParseCmdParam takes no action for it.
    /// </summary>
    public enum ParamsTypeCode
    {
        LANG,
        LANG64,
        IM,
        VISTAIM,
        MAX,
        MIN,
        REC,
        MCE,
        ARWARNING,
        ARNAME,
        ARNAME64,
        MUTE,
        MUTE32,
        UNKNOWN
    };
    
    /// <summary>
    /// Values follow the Win32 ShowWindow command constants and are passed to ShowWindow unchanged.
    /// Maximize and ShowMaximized share the value 3.
    /// </summary>
    public enum WindowShowStyle : uint
    {
        ShowNormal = 1,
        ShowMinimized = 2,
        ShowMaximized = 3,
        Maximize = 3,
        Minimize = 6,
    }
    public class KbdUtil
    {
       [DllImport("kernel32.dll")]
        public static extern void GetSystemInfo([MarshalAs(UnmanagedType.Struct)] ref SYSTEM_INFO lpSystemInfo);

        /// <summary>
        /// Explicit offsets overlay the native anonymous union: dwOemId spans bytes 0-3, while
        /// wProcessorArchitecture and wReserved are its low and high 16-bit halves.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public struct _PROCESSOR_INFO_UNION
        {
            [FieldOffset(0)]
            internal uint dwOemId;
            [FieldOffset(0)]
            internal ushort wProcessorArchitecture;
            [FieldOffset(2)]
            internal ushort wReserved;

        }



        /// <summary>
        /// Field order matches the native SYSTEM_INFO, so GetSystemInfo can fill it by reference.
        /// The pointer-sized fields make its size differ between 32- and 64-bit processes.
        /// </summary>
        public struct SYSTEM_INFO
        {
            internal _PROCESSOR_INFO_UNION uProcessorInfo;
            //Anon union ends;
            public uint dwPageSize;
            public IntPtr lpMinimumApplicationAddress;
            public IntPtr lpMaximumApplicationAddress;
            public UIntPtr dwActiveProcessorMask;
            public uint dwNumberOfProcessors;
            public uint dwProcessorType;
            public uint dwAllocationGranularity;
            public uint dwProcessorLevel;
            public uint dwProcessorRevision;
            //SYSTEM_INFO ends
        }

        /// <summary>
        /// Opened by relative name at construction, so it is resolved against the process's current
        /// directory, which need not be the executable's folder.
        /// </summary>
        private const string XMLFILE = "LangCountry.xml";

        /// <summary>
        /// Selects every LANG element under the root STRINGS. The child node names below are looked
        /// up under the matching LANG.
        /// </summary>
        private const string LANGXPATH = "STRINGS/LANG"; 
        private const string WARNINGNODE = "AddRemoveWarning";
        private const string MUTEONNODE = "MuteOn";
        
        private const string MUTEOFFNODE = "MuteOff";

        private const string ARNAMENODE = "AddRemoveName";
        private const string LANGCOUNTRYNODE = "LangCountry";
        private const string LCNode = "LangCountry";

        /// <summary>
        /// Both keys are opened under HKEY_LOCAL_MACHINE. The second is the same path under
        /// Wow6432Node, the view that 32-bit processes see on 64-bit Windows.
        /// </summary>
        private const string KBDLC_REGISTRY_KEY 
                                    = @"Software\MELLADOR\Pavilion\Keyboard\1.0\HPOOBE\";
        private const string KBDLC64_REGISTRY_KEY
                                    = @"Software\Wow6432Node\MELLADOR\Pavilion\Keyboard\1.0\HPOOBE\";

        /// <summary>
        /// DisplayName under an Uninstall subkey is the name Windows lists for an installed
        /// program. SetLocalizedARName and Set64LocalizedARName overwrite it.
        /// </summary>
        private const string KBD_UNINSTALL_REG_KEY = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\KBD";
        private const string KBD64_UNINSTALL_REG_KEY =
            @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\KBD";


        private const string APPPATH_REG_KEY = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\";
        private const string MSNMSGR_EXE_NAME = "MSNMSGR.EXE";
        private const string MSNMSGR_PATH_REG = "Path";
        private const string MSNMSGR_DOWNLOAD_URL = "http://go.microsoft.com/fwlink/?LinkId=68748";
        private const string UNINSTALL_DISPLAY_NAME = "DisplayName";

        private const string KBDLC_REGISTRY_STRING = "Lang_Country";

        private string[] _ehome = {"Windows", @"\ehome", @"ehshell.exe"};
        private string[] _etray = {"Windows", @"\ehome", "ehtray.exe"};

        private const string EHOMEWINDOWCLASS = "eHome Render Window";
        private const string EHTRAYWINDOWCLASS = "Media Center Tray Applet";
        private const string MCEMESSENGERCMD = "/IM";
        private const string SEPARATOR = "/";
        private const string PROGRAMFILES = "Program Files";
        private const string WINDOWS = "Windows";
        private const string EHTRAYNAVIGATEEHSHELL = "Media Center Navigate To Page";
        private const string MCECOMMAND = "/directmedia:general";
        private const string MSAPP_PATH_KEY = @"Software\Microsoft\Windows\CurrentVersion\App Paths\";
        private const string MSAPPWOW64_PATH_KEY = @"Software\Wow6432Node\Microsoft\Windows\CurrentVersion\App Paths\";
        private const string SONIC_APP_NAME = "Roxio_Central33.exe";

        private string PATH_VALUE_NAME  = "Path";

        CmdParams _cmdParams;
        HelperFunc _hf;
        SimpleXmlParser _xmlParser;
		WindowsHelper _winHelper;
        private string _defaultLC;
        string[] _cmdLine;
        /// <summary>
        /// All helpers are built eagerly, so the XML file is parsed even for switches such as /MAX
        /// that never read it. A load failure only shows up later as empty or fallback lookups.
        /// </summary>
        public KbdUtil(string[] cmdLine)
        {
            
            _cmdLine = cmdLine;
            _cmdParams = new CmdParams(cmdLine);
            _hf = new HelperFunc();
            _xmlParser = new SimpleXmlParser(XMLFILE);
            _winHelper = new WindowsHelper();
            _defaultLC = string.Empty;
        }

        

        /// <summary>
        /// Returns false on every path, and Main ignores the result; all effects come from the
        /// dispatched calls. Any exception from a handler, such as one raised by a badly formed
        /// language argument, is absorbed by the catch, so the process still exits normally.
        /// </summary>
        public bool ParseCmdParam()
        {
            bool rStatus = false;
            try
            {
                if (!_cmdParams.IsCmdParamsValide()) return rStatus;
                switch (_cmdParams.ParamType)
                {
                    case ParamsTypeCode.MAX:
                        ShowMCE(WindowShowStyle.ShowMaximized);
                        break;
                    case ParamsTypeCode.MIN:
                        ShowMCE(WindowShowStyle.Minimize);
                        break;
                    case ParamsTypeCode.VISTAIM:
                        LaunchMessenger();
                        break;
                    case ParamsTypeCode.MCE:
                        LaunchMCE();
                        break;
                    case ParamsTypeCode.LANG:
                    case ParamsTypeCode.LANG64:
                    case ParamsTypeCode.REC:
                    case ParamsTypeCode.ARWARNING:
                    case ParamsTypeCode.ARNAME:
                    case ParamsTypeCode.ARNAME64:
                    case ParamsTypeCode.MUTE:
                    case ParamsTypeCode.MUTE32:
                        // Language switches need a second argument. "/LANG FR_FR" reaches
                        // ProcessCreateVFCommands(LANG, "FR_FR"), while "/LANG" alone does
                        // nothing.
                        if (_cmdLine.Length > 1)
                        {
                            ProcessCreateVFCommands(_cmdParams.ParamType, _cmdLine[1]);
                        }
                        break;
                    case ParamsTypeCode.UNKNOWN:
                    default:
                        break;
                }
            }
            catch (System.Exception)
            {
            }

            return rStatus;
        }



        /// <summary>
        /// For "Windows", the system folder's last segment is cut off, so C:\Windows\System32
        /// becomes C:\Windows. appDirName is then appended as is, so it must start with a
        /// backslash: "\ehome" gives C:\Windows\ehome. Any other sysDirName yields appDirName
        /// alone. Both name comparisons ignore case.
        /// </summary>
        public string GetWorkingDir(string sysDirName, string appDirName)
        {
            string sysPath = string.Empty;
            string rPath;
            if (string.Compare(sysDirName, PROGRAMFILES, true) == 0)
            {
                sysPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            }
            else if (string.Compare(sysDirName, WINDOWS, true) == 0)
            {
                sysPath = Environment.GetFolderPath(Environment.SpecialFolder.System);
                sysPath = sysPath.Substring(0, sysPath.LastIndexOf(@"\"));
            }

            rPath = sysPath + appDirName;
            return rPath;
        }


        public bool LaunchWindowMaximized(uint hwnd)
        {
            return true;
        }

        /// <summary>
        /// Looks up the program's registered path in the App Paths key's default value, reading the
        /// Wow6432Node copy when wProcessorArchitecture is 9. If the key is absent or the path is
        /// not an existing file, it opens the static buttonconfig.htm in a folder named by lang
        /// instead; lang "FR" gives ...\static\FR\buttonconfig.htm.
        /// </summary>
        public void LaunchRecordApp(string lang)
        {
            string appName = string.Empty;
            bool rStatus;

            SYSTEM_INFO sysInfo = new SYSTEM_INFO();
            GetSystemInfo(ref sysInfo);

            if (sysInfo.uProcessorInfo.wProcessorArchitecture == 9)
            {
                rStatus = ReadRegistryStringValue(MSAPPWOW64_PATH_KEY + SONIC_APP_NAME, string.Empty, out appName);
            }
            else
            {
                rStatus = ReadRegistryStringValue(MSAPP_PATH_KEY + SONIC_APP_NAME, string.Empty, out appName);
            }

            if (!rStatus || !File.Exists(appName))
            {
                LaunchApp(@"C:\hp\kbd\static\" + lang + "\\buttonconfig.htm", string.Empty,string.Empty, false);
                return;
            }
            if (appName != string.Empty)
            {
                LaunchApp(appName, string.Empty, string.Empty, false);
            }
        }
        /// <summary>
        /// Always reads the Wow6432Node App Paths entry and launches nothing when that entry is
        /// missing or empty. There is no fallback page here.
        /// </summary>
        public void LaunchRecordAppIn64()
        {
            string appName = string.Empty;

            ReadRegistryStringValue(MSAPPWOW64_PATH_KEY + SONIC_APP_NAME, string.Empty, out appName);
            if (appName != string.Empty)
            {
                LaunchApp(appName, string.Empty, string.Empty, false);
            }
        }

        public void LaunchMessenger()
        {
            string rSetting = string.Empty;
            
            // The App Paths Path value is a folder, with or without a trailing separator. Without
            // the registration, the download page opens instead.
            if (ReadRegistryStringValue(APPPATH_REG_KEY + MSNMSGR_EXE_NAME, MSNMSGR_PATH_REG, out rSetting))
            {
                    LaunchApp( Path.Combine(rSetting, MSNMSGR_EXE_NAME), rSetting, string.Empty, false);
            }
            else
            {
                LaunchApp(MSNMSGR_DOWNLOAD_URL, string.Empty, string.Empty, false);
            }
        }
        /// <summary>
        /// FindAWindow yields a zero handle when the class is not found. ShowWindow is still called
        /// with that handle and its result is ignored, so nothing visible happens.
        /// </summary>
        public void ShowMCE(WindowShowStyle nCmdShow)
        {

            IntPtr mceWindow = _winHelper.FindAWindow(EHOMEWINDOWCLASS);
            _winHelper.ShowAWindow(mceWindow, nCmdShow);

        }


        /// <summary>
        /// Sends the registered navigate message, with wParam 0 and lParam 1, to the tray window
        /// found by class. The call waits until that window has processed it.
        /// </summary>
        public  void LaunchMCE()
        {
            IntPtr trayWindow = _winHelper.FindAWindow(EHTRAYWINDOWCLASS);
            _winHelper.SendMessages(trayWindow, EHTRAYNAVIGATEEHSHELL, 0, 1);

        }

 
        /// <summary>
        /// UseShellExecute lets appName be a document or URL opened by its registered handler, not
        /// just an executable. An empty workingDir keeps the current directory. Returns false only
        /// when Start or the wait throws. Close releases this object's process handle without
        /// ending the launched program.
        /// </summary>
        public bool LaunchApp(string appName, string workingDir, string cmdLine, bool isWait)
        {
            Process procSpawn = new Process();

            procSpawn.StartInfo.WorkingDirectory = workingDir;
            procSpawn.StartInfo.UseShellExecute = true;
            procSpawn.StartInfo.FileName = appName;
            procSpawn.StartInfo.Arguments = cmdLine;

            try
            {
                procSpawn.Start();
                if (isWait)
                {
                    // With isWait set, the caller blocks until the launched process exits. Every
                    // call in this file passes false.
                    while (!procSpawn.HasExited)
                    {
                        procSpawn.WaitForExit();
                    }
                }
            }
            catch (System.Exception)
            {
                procSpawn.Close();
                return false;
            }
            procSpawn.Close();
            return true;
        }


        /// <summary>
        /// CreateSubKey opens the key or creates it along with any missing parents, and SetValue
        /// with a string stores a REG_SZ value. An access failure is caught and reported as false,
        /// a result that every caller in this file ignores.
        /// </summary>
        public bool CreateRegistryStringValue(string registryKey, string valueName, string value)
        {
            RegistryKey pRegKey = Registry.LocalMachine;
            try
            {
                pRegKey = pRegKey.CreateSubKey(registryKey, RegistryKeyPermissionCheck.ReadWriteSubTree);
                if (pRegKey == null)
                {
                    return false;
                }

                using (pRegKey)
                {
                    pRegKey.SetValue(valueName, value);
                }
            }

            catch (System.Exception)
            {
                pRegKey = null;
                return false;
            }

            return true;
        }



        /// <summary>
        /// Returns true once the key opens, even when the value is absent, in which case value
        /// becomes null. A non-string value makes the cast throw, so the result is false and value
        /// stays empty. An empty valueName reads the key's default value.
        /// </summary>
        public bool ReadRegistryStringValue(string registryKey, string valueName
                                , out string value)
        {
            bool rStatus = false;
            RegistryKey pRegKey = Registry.LocalMachine;
            value = string.Empty;

            try
            {
                pRegKey = pRegKey.OpenSubKey(registryKey, RegistryKeyPermissionCheck.ReadSubTree);

                if (pRegKey == null)
                {
                    return rStatus;
                }

                using (pRegKey)
                {
                    value = (string)pRegKey.GetValue(valueName);
                }
                rStatus = true;
            }

            catch (System.Exception)
            {
                pRegKey = null;
            }


            return rStatus;

        }



        /// <summary>
        /// Chains the locale helpers. The thread culture tag, e.g. "fr-FR", is split to "fr", which
        /// selects the LANG element for the LangCountry lookup, and the result is kept in
        /// _defaultLC. Returns false if the culture step threw, the tag lacks a two-letter language
        /// part, or no entry matches.
        /// </summary>
        public bool GetDefaultLangCountryValue()
        {

            if (_hf.GetCurrentLocale() == 0)
            {
                return false;
            }
            if (!_hf.ReformatRFC(_hf.LangCountry))
            {
                return false;
            }
            _defaultLC = _xmlParser.NavigateLangCountry(LANGXPATH, _hf.Lang, LCNode);
	        if ( _defaultLC == string.Empty )
 	        {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Turns the language_country argument into a lookup code. "ZH_CN", "FR_CA" and "ES_ES"
        /// stay whole; any other argument is cut at its first underscore, so "DE_DE" gives "DE",
        /// "NN_NO" gives "NN" then "NO", and "_X" gives an empty prefix that becomes "EN".
        /// Comparisons are case-sensitive, so "zh_cn" is cut to "zh". An argument without an
        /// underscore makes Substring throw, which ParseCmdParam absorbs.
        /// </summary>
        public void ProcessCreateVFCommands(ParamsTypeCode param, string commandParam)
        {
            string lang = commandParam;
            string shortLang = string.Empty;

            if (lang == "ZH_CN" || lang == "FR_CA" || lang == "ES_ES")
            {
                shortLang = lang;
            }
             else
             {
                 shortLang = lang.Substring(0, lang.IndexOf("_"));
                 if (shortLang == "NN")
                 {
                    shortLang = "NO";
                 }
             }
            if (shortLang == string.Empty)
            {   
                shortLang = "EN";
            }

            // LANG and ARNAME write under the plain key paths, and their 64 forms write under
            // Wow6432Node. MUTE, however, writes under Wow6432Node and MUTE32 under the plain
            // path.
            switch (param)
            {
                case ParamsTypeCode.LANG:
                    SetDefaultLangCountryForKbd(shortLang);
                    break;
                case ParamsTypeCode.LANG64:
                    Set64DefaultLangCountryForKbd(shortLang);
                    break;
                case ParamsTypeCode.ARNAME:
                    SetLocalizedARName(shortLang);
                    break;
                case ParamsTypeCode.ARNAME64:
                    Set64LocalizedARName(shortLang);
                    break;

                case ParamsTypeCode.ARWARNING:
                    ShowWarningMessage(shortLang);
                    break;
                case ParamsTypeCode.MUTE:
                    SetMuteLocalizedString(shortLang);
                    break;
                case ParamsTypeCode.MUTE32:
                    Set32MuteLocalizedString(shortLang);
                    break;
                case ParamsTypeCode.REC:
                    LaunchRecordApp(shortLang);
                    break;
                default:
                    break;
            }



        }


        /// <summary>
        /// Writes MuteOn and MuteOff under the plain keyboard key, each looked up for lang and then
        /// for "EN". Unlike the name and language setters, it writes the value even when both
        /// lookups are empty.
        /// </summary>
        public void Set32MuteLocalizedString(string lang)
        {
            string value = string.Empty;
            try
            {
                value = _xmlParser.NavigateLangCountry(LANGXPATH, lang, MUTEONNODE);
                if (value == string.Empty)
                {
                    value = _xmlParser.NavigateLangCountry(LANGXPATH, "EN", MUTEONNODE);
                }
                CreateRegistryStringValue(KBDLC_REGISTRY_KEY, MUTEONNODE, value);

                value = string.Empty;
                value = _xmlParser.NavigateLangCountry(LANGXPATH, lang, MUTEOFFNODE);
                if (value == string.Empty)
                {
                    value = _xmlParser.NavigateLangCountry(LANGXPATH, "EN", MUTEOFFNODE);
                }
                CreateRegistryStringValue(KBDLC_REGISTRY_KEY, MUTEOFFNODE, value);

            }
            catch (System.Exception )
            {
            }

        }

        /// <summary>
        /// Same two lookups and writes as Set32MuteLocalizedString, aimed at the Wow6432Node
        /// keyboard key.
        /// </summary>
        public void SetMuteLocalizedString(string lang)
        {
            string value = string.Empty;
            try
            {
                value = _xmlParser.NavigateLangCountry(LANGXPATH, lang, MUTEONNODE);
                if (value == string.Empty)
                {
                    value = _xmlParser.NavigateLangCountry(LANGXPATH, "EN", MUTEONNODE);
                }
                CreateRegistryStringValue(KBDLC64_REGISTRY_KEY, MUTEONNODE, value);

                value = string.Empty;
                value = _xmlParser.NavigateLangCountry(LANGXPATH, lang, MUTEOFFNODE);
                if (value == string.Empty)
                {
                    value = _xmlParser.NavigateLangCountry(LANGXPATH, "EN", MUTEOFFNODE);
                }
                CreateRegistryStringValue(KBDLC64_REGISTRY_KEY, MUTEOFFNODE, value);

            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// The box has no caption and blocks until dismissed. Nothing is shown when neither lang
        /// nor "EN" has the entry.
        /// </summary>
        public void ShowWarningMessage(string lang)
        {
            string value = string.Empty;
            try
            {
                value = _xmlParser.NavigateLangCountry(LANGXPATH, lang, WARNINGNODE);
                if (value == string.Empty)
                {
                    value = _xmlParser.NavigateLangCountry(LANGXPATH, "EN", WARNINGNODE);
                }
                if (value != string.Empty)
                {
                    MessageBox.Show(value);
                }

            }
            catch (System.Exception)
            {
            }

        }

        /// <summary>
        /// Sets the installed-program name under the plain Uninstall key, falling back to the "EN"
        /// entry and skipping the write when both lookups are empty.
        /// </summary>
        public void SetLocalizedARName(string lang)
        {
            string value = string.Empty;
            try
            {
                value = _xmlParser.NavigateLangCountry(LANGXPATH, lang, ARNAMENODE);
                if (value == string.Empty)
                {
                    value = _xmlParser.NavigateLangCountry(LANGXPATH, "EN", ARNAMENODE);
                }

                if (value != string.Empty)
                {
                    CreateRegistryStringValue(KBD_UNINSTALL_REG_KEY, UNINSTALL_DISPLAY_NAME, value);
                }

            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Same as SetLocalizedARName, but writes under the Wow6432Node Uninstall key.
        /// </summary>
        public void Set64LocalizedARName(string lang)
        {
            string value = string.Empty;
            try
            {
                value = _xmlParser.NavigateLangCountry(LANGXPATH, lang, ARNAMENODE);
                if (value == string.Empty)
                {
                    value = _xmlParser.NavigateLangCountry(LANGXPATH, "EN", ARNAMENODE);
                }

                if (value != string.Empty)
                {
                    CreateRegistryStringValue(KBD64_UNINSTALL_REG_KEY, UNINSTALL_DISPLAY_NAME, value);
                }

            }
            catch (System.Exception)
            {
            }
        }


        /// <summary>
        /// Stores the LangCountry text for lang, or for "EN", as Lang_Country under the plain
        /// keyboard key. The parser's own failure path supplies "EN_US", so a value is written even
        /// when the XML file did not load.
        /// </summary>
        public void SetDefaultLangCountryForKbd(string lang)
        {
            string value = string.Empty;
            try
            {
               value = _xmlParser.NavigateLangCountry(LANGXPATH, lang, LCNode);
               if (value == string.Empty)
               {
                   value = _xmlParser.NavigateLangCountry(LANGXPATH, "EN", LCNode);
               }
               if (value != string.Empty)
               {
                   CreateRegistryStringValue(KBDLC_REGISTRY_KEY, KBDLC_REGISTRY_STRING, value);
               }
            }
            catch (System.Exception )
            {
            }

        }
        /// <summary>
        /// Same lookup as SetDefaultLangCountryForKbd, written under the Wow6432Node keyboard key.
        /// </summary>
        public void Set64DefaultLangCountryForKbd(string lang)
        {
            string value = string.Empty;
            try
            {
                value = _xmlParser.NavigateLangCountry(LANGXPATH, lang, LCNode);
                if (value == string.Empty)
                {
                    value = _xmlParser.NavigateLangCountry(LANGXPATH, "EN", LCNode);
                }
                if (value != string.Empty)
                {
                    CreateRegistryStringValue(KBDLC64_REGISTRY_KEY, KBDLC_REGISTRY_STRING, value);
                }
            }
            catch ( System.Exception)
            {
            }

        }
           

        /// <summary>
        /// Runs on a single-threaded apartment, as Windows Forms message boxes expect. The exit
        /// code is 0 whatever ParseCmdParam did.
        /// </summary>
        [STAThread]
        static int Main(string[] cmdLine) 
        {
            KbdUtil kbdUtil = new KbdUtil(cmdLine);
            kbdUtil.ParseCmdParam();
            return 0;
        }
	}
}

/*
 * Runs KbdUtil's command-line entry point in process and checks what it leaves behind: registry
 * values under four keys, a message box's text, programs it starts from App Paths, and lines the
 * Media Center windows program prints. The constructor clears the four keys first, so each test
 * sees only what its own Run wrote. RegisterApp and TempFolder give each start test a fresh script
 * and mark file, and Wait polls for the effect.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>
    /// KbdUtil as its users start it, from the folder that holds LangCountry.xml, against the
    /// temporary registry under MONO_REGISTRY_PATH.
    /// </summary>
    public class KbdUtilTests
    {
        /// <summary>
        /// Plain and Wow6432Node forms of the two keys written; per the asserts, /LANG and /MUTE32
        /// write the plain one, /LANG64 and /MUTE the Wow6432Node one.
        /// </summary>
        private const string KBDLC = @"Software\MELLADOR\Pavilion\Keyboard\1.0\HPOOBE\";
        private const string KBDLC64 = @"Software\Wow6432Node\MELLADOR\Pavilion\Keyboard\1.0\HPOOBE\";
        private const string UNINSTALL = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\KBD";
        private const string UNINSTALL64 = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\KBD";

        private static readonly string[] WrittenKeys = { KBDLC, KBDLC64, UNINSTALL, UNINSTALL64 };

        /// <summary>
        /// Runs before every test; CreateSubKey also makes missing keys, which the empty-keys test
        /// needs because it reads OpenSubKey(key) with no null check.
        /// </summary>
        public KbdUtilTests()
        {
            foreach (string key in WrittenKeys)
            {
                using (RegistryKey regKey = Registry.LocalMachine.CreateSubKey(key))
                {
                    foreach (string name in regKey.GetValueNames())
                    {
                        regKey.DeleteValue(name);
                    }
                }
            }
        }

        /// <summary>
        /// Run() with no arguments passes an empty array, the case of a bare command line.
        /// </summary>
        private static void Run(params string[] args)
        {
            new KbdUtil.KbdUtil(args).ParseCmdParam();
        }

        private static object Value(string key, string name)
        {
            using (RegistryKey regKey = Registry.LocalMachine.OpenSubKey(key))
            {
                // Null for an absent key as well as an absent value, so the two read the same.
                return regKey == null ? null : regKey.GetValue(name);
            }
        }

        /// <summary>
        /// Registers an executable script under App Paths that leaves the file mark when it runs.
        /// </summary>
        private static void RegisterApp(string appPathsKey, string valueName, string value, string script, string mark)
        {
            // The script's only effect is the mark file; tests wait for that file because the
            // started program runs on apart from KbdUtil.
            File.WriteAllText(script, "#!/bin/sh\ntouch '" + mark + "'\n");
            // Waiting for chmod makes the script executable before KbdUtil can start it.
            Process.Start("chmod", "+x '" + script + "'").WaitForExit();
            // Rec stores the script path in the default (empty-name) value, VistaIm stores the
            // folder in the Path value.
            Registry.LocalMachine.CreateSubKey(appPathsKey).SetValue(valueName, value);
        }

        private static string TempFolder()
        {
            // A GUID-named folder per call, so a mark left by an earlier run cannot satisfy the
            // wait.
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        }

        [Fact]
        public void Lang_WritesTheEntrysLangCountry_ReadingNnAsNo()
        {
            Run("/LANG", "NN_NO");
            Assert.Equal("NO_NO", Value(KBDLC, "Lang_Country"));
        }

        [Fact]
        public void Lang64_KeepsZhCnWhole()
        {
            Run("/lang64", "ZH_CN");
            Assert.Equal("ZH_CN", Value(KBDLC64, "Lang_Country"));
        }

        [Fact]
        public void ArName_WritesTheLocalizedDisplayName()
        {
            Run("/ARNAME", "DE_DE");
            Assert.Equal("Tastatur", Value(UNINSTALL, "DisplayName"));
        }

        [Fact]
        public void ArName64_FallsBackToEn_ForANodeTheEntryLacks()
        {
            Run("/ARNAME64", "FR_CA");
            Assert.Equal("Keyboard", Value(UNINSTALL64, "DisplayName"));
        }

        [Fact]
        public void Mute_FallsBackToEn_ForACodeWithNoEntry()
        {
            Run("/MUTE", "IT_IT");
            Assert.Equal("Mute on", Value(KBDLC64, "MuteOn"));
            Assert.Equal("Mute off", Value(KBDLC64, "MuteOff"));
        }

        [Fact]
        public void Mute32_WritesBothLocalizedStrings()
        {
            Run("/MUTE32", "DE_DE");
            Assert.Equal("Ton aus", Value(KBDLC, "MuteOn"));
            Assert.Equal("Ton an", Value(KBDLC, "MuteOff"));
        }

        [Fact]
        public void NothingIsWritten_WithoutACode_WithoutAnUnderscore_OrForAnUnknownSwitch()
        {
            // Four runs against the same cleared keys: no arguments, a switch without its code, a
            // code with no underscore, and a switch that only begins like a known one; every key
            // must stay empty.
            Run();
            Run("/LANG");
            Run("/LANG", "DE");
            Run("/LANGUAGE", "DE_DE");
            Assert.All(WrittenKeys, key => Assert.Empty(Registry.LocalMachine.OpenSubKey(key).GetValueNames()));
        }

        [Fact]
        public void Warning_ShowsTheLocalizedText()
        {
            Thread kbdUtil = new Thread(() => Run("/WARNING", "DE_DE"));
            kbdUtil.Start();
            Form box = null;
            Wait.Until(() => (box = Application.OpenForms.Cast<Form>()
                .FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible)) != null, "the message box");
            // Mono's message box draws its text itself and keeps it in this field.
            object text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            // Close must run on the thread that owns the box, hence Invoke; closing it lets Run
            // return so the join succeeds.
            box.Invoke(new Action(box.Close));
            Assert.True(kbdUtil.Join(10000), "the box closes");
            Assert.Equal("Schließen Sie alle Programme, bevor Sie die Tastatursoftware entfernen.", text);
        }

        [Fact]
        public void Rec_StartsTheProgramRegisteredInTheViewOfTheMachinesArchitecture()
        {
            // On a 64-bit OS the program is registered only under Wow6432Node, elsewhere only
            // under the plain key, so a start proves KbdUtil picked the view by architecture.
            string view = RuntimeInformation.OSArchitecture == Architecture.X64 ? @"Wow6432Node\" : string.Empty;
            string folder = TempFolder();
            string app = Path.Combine(folder, "rec.sh");
            string mark = Path.Combine(folder, "started");
            RegisterApp(@"Software\" + view + @"Microsoft\Windows\CurrentVersion\App Paths\Roxio_Central33.exe",
                        string.Empty, app, app, mark);
            Run("/REC", "DE_DE");
            Wait.Until(() => File.Exists(mark), "the recording program to start");
        }

        [Fact]
        public void VistaIm_StartsMessenger_FromAFolderWithoutATrailingSeparator()
        {
            string folder = TempFolder();
            string mark = Path.Combine(folder, "started");
            // The Path value holds the folder with no trailing separator, so KbdUtil must add one
            // before the file name for the script to be found.
            RegisterApp(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\MSNMSGR.EXE",
                        "Path", folder, Path.Combine(folder, "MSNMSGR.EXE"), mark);
            Run("/VISTAIM");
            Wait.Until(() => File.Exists(mark), "Messenger to start");
        }

        [Fact]
        public void Mce_SendsNavigateToPageToTheTrayApplet()
        {
            // McWindows waits for its ready line in its constructor, so the windows KbdUtil looks
            // for exist before Run.
            using (McWindows mediaCenter = new McWindows())
            {
                Run("/MCE");
                mediaCenter.WaitFor("Media Center Tray Applet: Media Center Navigate To Page wParam=0 lParam=1");
            }
        }

        [Fact]
        public void MaxAndMin_MaximizeAndMinimizeTheRenderWindow()
        {
            using (McWindows mediaCenter = new McWindows())
            {
                Run("/MAX");
                mediaCenter.WaitFor("eHome Render Window: maximized");
                Run("/MIN");
                mediaCenter.WaitFor("eHome Render Window: minimized");
            }
        }
    }
}

/*
 * Reads the current thread's culture tag and splits a tag with a two-letter language part into a
 * language code and an underscore-joined language_country form. GetCurrentLocale fills
 * LangCountry. ReformatRFC then takes a tag, typically that one, and rewrites Lang and
 * LangCountry. GetRegistryValue is a separate read of a string value under HKEY_LOCAL_MACHINE.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace KbdUtil
{
    class HelperFunc
    {

        [DllImport("kernel32.dll")]
        public static extern UInt16 GetSystemDefaultLangID();

        private const string DASH_SEP = "-";
        private const string UNDERLINE_SEP = "_";

        private string _langCountry;
        private string _lang;

        public string LangCountry
        {
            get { return _langCountry; }
            set { _langCountry = value; }
        }
        public string Lang
        {
            get { return _lang; }
            set { _lang = value; }
        }

        public HelperFunc()
        {
            LangCountry = string.Empty;
            Lang = string.Empty;
        }

        /// <summary>
        /// Returns 1 when LangCountry was taken from the culture. Returns 0 when an exception
        /// forced the "en-us" fallback, which still leaves LangCountry usable.
        /// </summary>
        public int GetCurrentLocale()
        {
            int rStatus = 0;
            
            try
            {
                GetSystemDefaultLangID();
                
                CultureInfo Ci = Thread.CurrentThread.CurrentCulture;       

                LangCountry = Ci.IetfLanguageTag;
                Ci.ClearCachedData();
                rStatus = 1;
            }
            catch (System.Exception)
            {
                LangCountry = "en-us";            // just set the default Lang_Country to EN_US
            }

            return rStatus;
        }


        /// <summary>
        /// Only a dash at index 2 is accepted. For "en-US", Lang becomes "en" and LangCountry
        /// becomes "en_US". Both "fil-PH" (dash at 3) and "en" return false and leave both
        /// properties unchanged.
        /// </summary>
        public bool ReformatRFC(string langCountry)
        {
            int Pos = langCountry.IndexOf(DASH_SEP);

            if (Pos < 0 || Pos != 2)       // not a RFC 3066 [lc-cc] format string, which MUST be 5 characters in length.
                return false;

            try
            {
                this.Lang = langCountry.Substring(0, Pos);
                LangCountry = langCountry.Substring(0, Pos) + UNDERLINE_SEP + langCountry.Substring(Pos + 1);
            }
            catch (System.Exception)
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Yields string.Empty when the key is missing or the value is not a string, because the
        /// exception is swallowed. Yields null when the key exists but the value does not.
        /// </summary>
        public string GetRegistryValue( 
            string registryKey, 
            string registryValueName)
        {
            string regValue = string.Empty;
            try
            {
                using (RegistryKey pRegKey = Registry.LocalMachine.OpenSubKey(registryKey))
                {
                    regValue = (string) pRegKey.GetValue(registryValueName);
                }
            }
            catch (System.Exception)
            {

            }
            
            return regValue;

        }

        
  

 

}







}

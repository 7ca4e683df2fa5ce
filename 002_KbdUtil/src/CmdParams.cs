/*
 * Classifies the first command-line argument as a ParamsTypeCode switch and keeps it for the
 * caller. The constructor only stores the array. IsCmdParamsValide must run before ParamType is
 * read. Until then ParamType holds the enum's default, LANG.
 */
using System;

namespace KbdUtil
{
    class CmdParams
    {
        /// <summary>
        /// Only element 0 is inspected here; later arguments are left to the caller.
        /// </summary>
        private string[] _cmdParams;
        private ParamsTypeCode _paramType;

        public ParamsTypeCode ParamType
        {
            get { return _paramType; }
        }

        public CmdParams(string[] cmdParams)
        {
            _cmdParams = cmdParams;
        }

        /// <summary>
        /// Returns false for an empty array or an unrecognised switch. An unrecognised switch also
        /// sets ParamType to UNKNOWN, while an empty array leaves ParamType unchanged.
        /// </summary>
        public bool IsCmdParamsValide()
        {
            bool rStatus = false;

            if (_cmdParams.Length == 0)
            {
                return rStatus;
            }
            rStatus = true;
            // Matching ignores case through the invariant culture, so "/lang" and "/Lang" both
            // give LANG. "/WARNING" maps to ARWARNING, the one switch whose code name differs from
            // its text.
            switch (_cmdParams[0].ToUpperInvariant())
            {
                case "/LANG":
                    _paramType = ParamsTypeCode.LANG;
                    break;
                case "/LANG64":
                    _paramType = ParamsTypeCode.LANG64;
                    break;
                case "/ARNAME64":
                    _paramType = ParamsTypeCode.ARNAME64;
                    break;
                case "/IM":
                    _paramType = ParamsTypeCode.IM;
                    break;
                case "/MAX":
                    _paramType = ParamsTypeCode.MAX;
                    break;
                case "/MIN":
                    _paramType = ParamsTypeCode.MIN;
                    break;
                case "/REC":
                    _paramType = ParamsTypeCode.REC;
                    break;
                case "/MCE":
                    _paramType = ParamsTypeCode.MCE;
                    break;
                case "/WARNING":
                    _paramType = ParamsTypeCode.ARWARNING;
                    break;
                case "/ARNAME":
                    _paramType = ParamsTypeCode.ARNAME;
                    break;
                case "/VISTAIM":
                    _paramType = ParamsTypeCode.VISTAIM;
                    break;
                case "/MUTE":
                    _paramType = ParamsTypeCode.MUTE;
                    break;
                case "/MUTE32":
                    _paramType = ParamsTypeCode.MUTE32;
                    break;

                default:
                    _paramType = ParamsTypeCode.UNKNOWN;
                    rStatus = false;
                    break;

            }
            return rStatus;
        }
    }
}

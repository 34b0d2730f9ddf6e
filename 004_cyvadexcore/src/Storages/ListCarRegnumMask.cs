/*
 * Keeps car registration number masks in a static list sorted by Id. Static helpers look masks up,
 * order them by priority, find the mask whose regular expression matches a number, and format a
 * stored number into the mask's space-separated groups. Every static method either uses the static
 * list directly or creates a throwaway ListCarRegnumMask whose instance method works on that same
 * list, so all instances share one state. Numbers are kept without spaces: convert_PatternToDB
 * strips them and convert_DBToPattern puts them back according to a mask. Updates are refused with
 * an exception.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Utils;
using localize = LocalizationStrings;
using cyvadex.core.Enums;

namespace cyvadex.core.Storages
{
    public class ListCarRegnumMask : ListBaseOld
    {
        /// <summary>
        /// Keyed by mask Id, so iteration follows Id order and each Id occurs once.
        /// </summary>
        protected static SortedList<string, EST_BASE> list;

        /// <summary>
        /// Runs once, before the class is first used; the list must exist before Init, which calls
        /// Refresh.
        /// </summary>
        static ListCarRegnumMask()
        {
            list = new SortedList<string, EST_BASE>();
            Init();
        }

        private void Debug(int _iDebugLevel, string _sText)
        {
            Global.Logger.MessageDebug(_iDebugLevel, "class ListCarRegnumMask: " + _sText);
        }

        private void Error(string _sText)
        {
            Debug(1, _sText);
            throw new Exception(_sText);
        }

        //------------------------------------

        public override void _Add(EST_BASE _stBase)
        {
            // Uses the indexer, so adding a mask whose Id is already present replaces the old one
            // instead of throwing.
            list[_stBase.Id] = _stBase;
        }

        public static void Add(EST_BASE _stBase)
        {
            new ListCarRegnumMask()._Add(_stBase);
        }

        public static void RemoveAll()
        {
            new ListCarRegnumMask()._RemoveAll();
        }

        public void _RemoveAll()
        {
            list.Clear();
        }

        public override void _Remove(EST_BASE _stBase)
        {
            // SortedList.Remove ignores a missing Id; a null Id throws ArgumentNullException.
            list.Remove(_stBase.Id);
        }

        public static void Remove(EST_BASE _stBase)
        {
            new ListCarRegnumMask()._Remove(_stBase);
        }

        public override void _Delete(EST_BASE _stBase)
        {
            // Delete only drops the local entry; no server command is sent here.
            _Remove(_stBase);
        }

        public static void Delete(EST_BASE _stBase)
        {
            new ListCarRegnumMask()._Delete(_stBase);
        }

        public override IEnumerator<EST_BASE> _GetEnumerator()
        {
            // Yields the masks in Id order, not priority order.
            return list.Values.GetEnumerator();
        }

        public List<EST_BASE> GetList()
        {
            return FindAll();
        }

        public static CarRegnumMask Find(string _sId)
        {
            // A null or empty Id gives null without touching the list. A found entry is cast, so
            // every stored item must be a CarRegnumMask.
            if (String.IsNullOrEmpty(_sId))
                return null;
            EST_BASE base_;
            return list.TryGetValue(_sId, out base_) ? (CarRegnumMask)base_ : null;
        }

        //------------------------------------

        private static void Init()
        {
            Refresh();
        }

        //------------------------------------

        public static List<EST_BASE> FindAll(string _sCountryId = null)
        {
            List<EST_BASE> lisRet;

            // Without a country, the result holds every mask sorted by ascending Priority.
            // List.Sort is not stable, so masks with equal priority may come in any order.
            if (String.IsNullOrEmpty(_sCountryId))
            {
                lisRet = new List<EST_BASE>(list.Values);
                lisRet.Sort(ComparePriority);
                return lisRet;
            }

            lisRet = new List<EST_BASE>();
            foreach (EST_BASE stItem in list.Values)
            {
                // With a country, masks that have no CountryId are kept as valid for every
                // country. This result stays in Id order and is not sorted by priority.
                if (!String.IsNullOrEmpty(((CarRegnumMask)stItem).CountryId) && ((CarRegnumMask)stItem).CountryId != _sCountryId)
                    continue;
                lisRet.Add(stItem);
            }
            return lisRet;
        }

        //----------------------------------------------
        public static void Refresh()
        {
            new ListCarRegnumMask()._Refresh();
        }

        public void _Refresh()
        {
        }

        /// <summary>
        /// A null entry goes before any mask; otherwise the lower Priority comes first, so priority
        /// 1 sorts before 5.
        /// </summary>
        private static int ComparePriority(EST_BASE estObj1, EST_BASE estObj2)
        {
            if (estObj1 == null)
            {
                if (estObj2 == null)
                    return 0;
                return -1;
            }
            if (estObj2 == null)
                return 1;
            return ((CarRegnumMask)estObj1).Priority.CompareTo(((CarRegnumMask)estObj2).Priority);
        }

        //------------------------------------

        public static void Update(CarRegnumMask _stCarRegnumMask)
        {
            new ListCarRegnumMask()._Update(_stCarRegnumMask);
        }

        private void _Update(CarRegnumMask _stCarRegnumMask)
        {
            // Error logs and throws, so every update call ends with an access-denied exception.
            Error(localize.CommonStrings.ACCESS_DENIED);
        }


        public static string convert_DBToPattern(string _sAutoNum, string sRegnumMaskId)
        {
            // Null or empty input gives an empty string, not null.
            if (String.IsNullOrEmpty(_sAutoNum))
                return "";

            try
            {
                string sRet = "";
                // An explicit mask Id wins; without one, the first mask whose regex matches the
                // number is used. An unknown Id or no match returns the input unchanged.
                CarRegnumMask stPattern = (String.IsNullOrEmpty(sRegnumMaskId)) ? get_Pattern(_sAutoNum) : Find(sRegnumMaskId);
                if (stPattern != null)
                {
                    string str = _sAutoNum;
                    string sMask = stPattern.Mask;
                    char cDelim = ' ';
                    // The mask is read as groups split by spaces; only the group lengths matter,
                    // not their characters. Each pass copies as many characters as the current
                    // group is long, or the rest of the number for the last group or when the
                    // number runs short. Trace for number "A123BC" with mask "X 999 XX": space
                    // positions 1, 3, then -1 build "A", "A 123", then "A 123 BC".
                    while (sMask.Length > 0)
                    {
                        int iPos = sMask.IndexOf(cDelim);
                        sRet += sRet.Length > 0 ? cDelim.ToString() : "";
                        sRet += str.Substring(0, (iPos == -1 || iPos >= str.Length) ? str.Length : iPos); // add split part

                        str = str.Substring((iPos == -1 || iPos >= str.Length) ? str.Length : iPos); // remove a copied part
                        sMask = sMask.Substring((iPos == -1) ? sMask.Length : (iPos + 1)); // remove the used part of the pattern
                    }
                    return sRet;
                }
                else
                    return _sAutoNum;
            }
            catch (Exception ex)
            {
                // Any failure is logged locally and to the remote server, and the input is
                // returned unchanged, so the method does not throw.
                Global.Logger.MessageExceptionToRemoteServer(ex, "<ListCarRegnumMask::convert_DBToPattern> ");
                Global.Logger.MessageError(String.Format("Error converting text '{0}' to mask. Error: {1}", _sAutoNum, ex.Message));
                return _sAutoNum;
            }
        }

        /// <summary>
        /// Spaces are removed before matching, so each mask's regex sees the stored form. Masks are
        /// tried in Id order and the first match wins, which need not be the lowest priority. A
        /// mask without a CountryId is tried for any country.
        /// </summary>
        private static CarRegnumMask get_Pattern(string _sRegnum, string _sCountryId = null)
        {
            _sRegnum = convert_PatternToDB(_sRegnum);
            if (_sRegnum != null)
            {
                foreach (CarRegnumMask stPattern in list.Values)
                {
                    if (!String.IsNullOrEmpty(_sCountryId) && !String.IsNullOrEmpty(stPattern.CountryId) && _sCountryId != stPattern.CountryId)
                        continue;

                    Match m = stPattern.Regex.Match(_sRegnum);
                    if (m.Success)
                        return stPattern;
                }
            }
            return null;
        }

        public static string convert_PatternToDB(string _sText)
        {
            // Only spaces are removed, so "A 123 BC" becomes "A123BC"; other separators stay.
            if (_sText == null)
                return null;
            string sRet = _sText;
            sRet = sRet.Replace(" ", "");
            return sRet;
        }

        public static string get_PatternIdByRegnum(string _sRegnum, string _sCountryId)
        {
            // Returns an empty string, not null, when no mask matches.
            string sFormatedRegnum = convert_PatternToDB(_sRegnum);
            CarRegnumMask stPattern = get_Pattern(sFormatedRegnum, _sCountryId);
            if (stPattern != null)
                return stPattern.Id;
            return "";
        }

        //------------------------------------

        public static bool IsCorrectProperty(CarRegnumMask _stCarRegnumMask, EnumCarRegnumMaskProperties _etCarRegnumMaskProp)
        {
            return new ListCarRegnumMask()._IsCorrectProperty(_stCarRegnumMask, _etCarRegnumMaskProp);
        }

        public bool _IsCorrectProperty(CarRegnumMask _stCarRegnumMask, EnumCarRegnumMaskProperties _etCarRegnumMaskProp)
        {
            // Fields not listed pass. Priority must be at least 1. Regex and Filter must exist and
            // have non-empty pattern text. Name and Mask are read through Length, so a null there
            // throws.
            bool bRet = true;
            switch (_etCarRegnumMaskProp)
            {
                case EnumCarRegnumMaskProperties.Name:
                    bRet = _stCarRegnumMask.Name.Length > 0;
                    break;
                case EnumCarRegnumMaskProperties.Regex:
                    bRet = (_stCarRegnumMask.Regex != null && _stCarRegnumMask.Regex.ToString().Length > 0);
                    break;
                case EnumCarRegnumMaskProperties.Filter:
                    bRet = (_stCarRegnumMask.Filter != null && _stCarRegnumMask.Filter.ToString().Length > 0);
                    break;
                case EnumCarRegnumMaskProperties.Mask:
                    bRet = _stCarRegnumMask.Mask.Length > 0;
                    break;
                case EnumCarRegnumMaskProperties.Priority:
                    bRet = _stCarRegnumMask.Priority > 0;
                    break;
                default:
                    break;
            }// switch
            return bRet;
        }

        public static bool IsCorrectProperty(CarRegnumMask _stCarRegnumMask)
        {
            // Stops at the first field that fails, in this order.
            if (!IsCorrectProperty(_stCarRegnumMask, EnumCarRegnumMaskProperties.Name)) return false;
            if (!IsCorrectProperty(_stCarRegnumMask, EnumCarRegnumMaskProperties.Regex)) return false;
            if (!IsCorrectProperty(_stCarRegnumMask, EnumCarRegnumMaskProperties.Filter)) return false;
            if (!IsCorrectProperty(_stCarRegnumMask, EnumCarRegnumMaskProperties.Mask)) return false;
            if (!IsCorrectProperty(_stCarRegnumMask, EnumCarRegnumMaskProperties.Priority)) return false;

            return true;
        }

        //-------------------------------------------

        public static bool IsModifyProperty(CarRegnumMask _stCarRegnumMask, EnumCarRegnumMaskProperties _etCarRegnumMaskProp)
        {
            return new ListCarRegnumMask()._IsModifyProperty(_stCarRegnumMask, _etCarRegnumMaskProp);
        }

        public bool _IsModifyProperty(CarRegnumMask _stCarRegnumMask, EnumCarRegnumMaskProperties _etCarRegnumMaskProp)
        {
            return false;
        }

        public static bool IsModifyProperty(CarRegnumMask _stCarRegnumMask)
        {
            if (IsModifyProperty(_stCarRegnumMask, EnumCarRegnumMaskProperties.Id)) return true;
            if (IsModifyProperty(_stCarRegnumMask, EnumCarRegnumMaskProperties.Name)) return true;
            if (IsModifyProperty(_stCarRegnumMask, EnumCarRegnumMaskProperties.Regex)) return true;
            if (IsModifyProperty(_stCarRegnumMask, EnumCarRegnumMaskProperties.Filter)) return true;
            if (IsModifyProperty(_stCarRegnumMask, EnumCarRegnumMaskProperties.Mask)) return true;
            if (IsModifyProperty(_stCarRegnumMask, EnumCarRegnumMaskProperties.Priority)) return true;

            return false;
        }

        public static bool IsNeedUpdate(CarRegnumMask _stCarRegnumMask)
        {
            return new ListCarRegnumMask()._IsNeedUpdate(_stCarRegnumMask);
        }

        public bool _IsNeedUpdate(CarRegnumMask _stCarRegnumMask)
        {
            return IsModifyProperty(_stCarRegnumMask);
        }

    }//class
}

/*
 * Keeps one process-wide cache of phone number patterns, keyed by Id, and uses it to convert phone
 * numbers between typed form and stored digit form. The static constructor loads the cache once
 * through a PCGetPhoneMask command, and its callback passes each pattern through _Add. _Add sorts
 * each pattern into city-bound, country-bound or general, and rewrites its mask. Every lookup and
 * conversion reads that same static list in order of Priority, then Name. convert_PatternToDB
 * picks the first applicable pattern whose Regex matches and adds country and area codes;
 * convert_DBToPattern reverses this and lays the digits out by the pattern's Mask. Static wrappers
 * create throwaway instances, because all state is static.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Utils;
using PCGetPhoneMask = cyvadex.core.Commands.PCGetPhoneMask;

namespace cyvadex.core.Storages
{
    public class ListPhoneNumberPattern : ListBaseOld
    {
		/// <summary>
		/// Shared by every instance and static member, so a throwaway instance's _Remove or _Delete
		/// changes what all callers see. Entries are keyed by Id, and adding a duplicate Id
		/// replaces the earlier entry.
		/// </summary>
		protected static SortedList<string, EST_BASE> list;
		#region Construction
		/// <summary>
		/// Runs once, before the type is first used: it creates the list and then fills it. An
		/// exception thrown by _Refresh escapes this constructor, and the type then fails to
		/// initialize.
		/// </summary>
		static ListPhoneNumberPattern()
		{
			list = new SortedList<string, EST_BASE>();
			new ListPhoneNumberPattern()._Refresh();
		}
		/// <summary>
		/// Prefixes every debug message with the class label before passing it to the global logger
		/// at the given level.
		/// </summary>
		private void Debug(int _iDebugLevel, string _sText)
		{
			Global.Logger.MessageDebug(_iDebugLevel, "class _List_PhoneNumberPattern: " + _sText);
		}

		#endregion

		#region Interfaces

		/// <summary>
		/// Enumerates entries in SortedList key order, which is Id order, not the Priority/Name
		/// order that FindAll and the conversions use.
		/// </summary>
		public override IEnumerator<EST_BASE> _GetEnumerator()
		{
			return list.Values.GetEnumerator();
		}

        public List<EST_BASE> GetList()
        {
            return FindAll();
        }

        public EST_BASE Find(string _id)
		{
            EST_BASE data;
            // A missing Id gives null instead of an exception. A null Id makes SortedList throw
            // ArgumentNullException.
            return list.TryGetValue(_id, out data) ? data : null;
        }

		/// <summary>
		/// Every entry must be a PhoneNumberPattern, because the cast below throws for any other
		/// type. The pattern object is stored first and then changed in place, so the stored entry
		/// carries the changes.
		/// </summary>
		public override void _Add(EST_BASE _stBase)
		{
			list[_stBase.Id] = _stBase;
            PhoneNumberPattern o = (PhoneNumberPattern)_stBase;
            // AlgorythmTypeId sets how the conversions add or strip prefixes. "1" means the
            // pattern is bound to a city, "2" means it is bound to a country only, and "3" means
            // it is general. CityId wins when both ids are set.
            if (!string.IsNullOrEmpty(o.CityId))
                o.AlgorythmTypeId = "1";
            else if (!string.IsNullOrEmpty(o.CountryId))
                o.AlgorythmTypeId = "2";
            else
                o.AlgorythmTypeId = "3";

		    // Only the first '#' in the mask is replaced by '+'. For example, "# ### ###" becomes
		    // "+ ### ###", and any later '#' characters stay.
		    int p = o.Mask.IndexOf("#", StringComparison.Ordinal);
		    if (p >= 0)
		    {
                o.Mask = o.Mask.Substring(0, p) + "+" + o.Mask.Substring(p + 1, o.Mask.Length - p - 1);
		    }
		}
		public override void _Remove(EST_BASE _stBase)
		{
			list.Remove(_stBase.Id);
		}
		/// <summary>
		/// Static wrappers create a throwaway instance only to reach the override, and they act on
		/// the shared static list.
		/// </summary>
		public static void Remove(EST_BASE _stBase)
		{
			new ListPhoneNumberPattern()._Remove(_stBase);
		}
		public static void Delete(EST_BASE _stBase)
		{
			new ListPhoneNumberPattern()._Delete(_stBase);
		}
		/// <summary>
		/// Hides the base FindAll. It returns a new list sorted by Priority, then Name, so callers
		/// may change it without touching the cache. Entries that are not PhoneNumberPattern sort
		/// with priority 0 and a null name.
		/// </summary>
		public static new List<EST_BASE> FindAll()
		{
			var a = new List<EST_BASE>(list.Values.OrderBy(_base =>
			{
				var p = _base as PhoneNumberPattern;
				return p != null ? p.Priority : 0;
			}).ThenBy(_base =>
			{
				var p = _base as PhoneNumberPattern;
				return p != null ? p.Name : null;
			}));

            return a;
		}
        /// <summary>
        /// Passing EnumPhoneType.None turns off the phone-type filter, so only the city and country
        /// rules apply.
        /// </summary>
        public static List<PhoneNumberPattern> getList(string _sCityId, string _sMainCityId)
        {
            return getList(EnumPhoneType.None, _sCityId, _sMainCityId);
        }
        /// <summary>
        /// Returns the matching patterns in Priority/Name order. A pattern is kept if its type
        /// matches (or no type was requested) and its CityId is empty, equals the given city, or
        /// equals the main city.
        /// </summary>
        public static List<PhoneNumberPattern> getList(EnumPhoneType _etPhoneType, string _sCityId, string _sMainCityId)
        {
            List<PhoneNumberPattern> _listPattern = new List<PhoneNumberPattern>();

            var orderedPhones = list.Values
                .OrderBy(_base =>
			    {
                    var p = _base as PhoneNumberPattern;
                    return p != null ? p.Priority : 0;
                })
                .ThenBy(_base =>
                {
                    var p = _base as PhoneNumberPattern;
                    return p != null ? p.Name : null;
                });

            foreach (PhoneNumberPattern c in orderedPhones)
            {
                if (_etPhoneType != EnumPhoneType.None && _etPhoneType != c.PhoneType)
                    continue;

                // A city-bound pattern is kept only for the requested city or the main city.
                // Patterns with no CityId go on to the country check below.
                if (!string.IsNullOrEmpty(c.CityId) && c.CityId != _sCityId && c.CityId != _sMainCityId)
                    continue;

                // Pokud je typ čísla v tomto okresu, ale město patří k jinému okresu
                if (string.IsNullOrEmpty(c.CityId) && !string.IsNullOrEmpty(c.CountryId) && !string.IsNullOrEmpty(_sMainCityId) )
                {
                    // For a country-bound pattern, the country comes from the main city. If that
                    // city is unknown, the pattern is dropped. With no main city given, the
                    // country check is skipped and the pattern is kept.
                    City city = ListAllowableCity.Get().Find(_sMainCityId);
                    if (city == null)
                        continue;
                    if (city.CountryId != c.CountryId)
                        continue;

                }

                _listPattern.Add(c);
            }
            return _listPattern;
        }
        /// <summary>
        /// A null organization falls back to the current office's organization. The result is that
        /// organization's TownPhoneCode, which may be empty; an empty code is only logged when the
        /// organization has a CityId.
        /// </summary>
        public static string RegionPrefix(Organization _stOrganization)
        {
            if (_stOrganization == null)    _stOrganization = ListOffice.CurrentOffice.Organization;

            if (string.IsNullOrEmpty(_stOrganization.TownPhoneCode) && !string.IsNullOrEmpty(_stOrganization.CityId))
            {
                Global.Logger.MessageDebug(0, LocalizationStrings.CommonStrings.REGION_PREFIX_ERROR + " " + _stOrganization.Id);
            }

            return _stOrganization.TownPhoneCode;
        }
        /// <summary>
        /// Searches the full town list for the given id and returns its TownPhoneCode. An empty id,
        /// an unknown town or any exception gives an empty string, and the exception is logged.
        /// </summary>
        public static string CityPrefix(string _sCityId)
        {
            try
            {
                if (string.IsNullOrEmpty(_sCityId))
                    return string.Empty;

                List<Town> list = ListTown.FindAll(null);
                Town town = null;
                foreach (Town c in list)
                {
                    if (c.Id == _sCityId)
                    {
                        town = c;
                        break;
                    }
                }

                if (town == null)
                    return string.Empty;

                return town.TownPhoneCode;
            }
            catch (Exception e)
            {
                string sError = "<ListPhoneNumberPattern::CityPrefix> " + e.Message + "\n" + e.StackTrace;
                Global.Logger.MessageError(sError);
            }
            return string.Empty;
        }

        /// <summary>
        /// The cache is cleared before the payload is checked, so a null or wrongly typed payload
        /// leaves it empty.
        /// </summary>
        void _json_PCGetPhoneNumberPattern_CallBack(object _obj)
		{
			list.Clear();
			if (_obj == null || !_obj.GetType().Equals(typeof(List<object>)) )	return;

			foreach (var c in (List<object>)_obj)
			{
				// The type test is exact, so instances of classes derived from PhoneNumberPattern
				// are skipped as well as nulls.
				if (c == null || !c.GetType().Equals(typeof(PhoneNumberPattern)) )	continue;
				_Add(c as PhoneNumberPattern);
			}
		}
		void _Refresh()
		{
			// Without reference-read permission, nothing is loaded, and the list stays as it was
			// (empty when called from the static constructor).
			if (!Access.CheckAction(EnumDBAction.REFERENCE_GET))				return;

			try
			{
				list.Clear();

				PCGetPhoneMask cmd = new PCGetPhoneMask() { PhoneMaskId = null };

                JsonCommandResult result;
				// The callback fills the list. A nonzero return code is negated and raised as an
				// InternalException carrying the command result.
				int error = Global.Commander.action(cmd, true, _json_PCGetPhoneNumberPattern_CallBack, out result);
				if (error != 0)     throw new InternalException(-error, result);
			}
			catch (InternalException)
			{
				throw;
			}
			catch (Exception)
			{
				throw;
			}
		}
		public static void Update(PhoneNumberPattern _phoneNumberPattern)
		{
			new ListPhoneNumberPattern()._Update(_phoneNumberPattern);
		}
		private void _Update(PhoneNumberPattern _phoneNumberPattern)
		{
		}
        public override void _Delete(EST_BASE _stBase)
        {
        	list.Remove(_stBase.Id);
        }
        /// <summary>
        /// Finds the pattern by formatting stored text through convert_DBToPattern and returns its
        /// PhoneType. Empty text, or text no pattern accepts, gives Unknown. Exceptions are written
        /// to the console and rethrown.
        /// </summary>
        public static EnumPhoneType get_PhoneType(string _sText, string _sCityId, Organization _stOrganization)
        {
            try
            {
                if (String.IsNullOrEmpty(_sText))      return EnumPhoneType.Unknown;

                PhoneNumberPattern pattern;
                convert_DBToPattern(_sText, _sCityId, _stOrganization, out pattern);
                if (pattern == null)      return EnumPhoneType.Unknown;

            	return pattern.PhoneType;
            }
            catch (Exception e)
            {
                Console.WriteLine("_List_PhoneNumberPattern.get_PhoneType('" + _sText + "', '" + _sCityId + "' " + e.Message );
                throw;
            }
        }
        /// <summary>
        /// Konvertuje formatovaný text (XXXXX XXX XXX) na text obsahující jen číslice (12345678901)
        /// </summary>
        /// <param name="_sText"></param>
        /// <param name="_sSeparators"></param>
        /// <returns></returns>
        public static string convert_PatternToDigital(string _sText, string _sSeparators)
        {
            // Removes every character listed in _sSeparators from the text; other characters stay.
            // For example, "(12) 345-6" with "()- " becomes "123456". A null separator string
            // throws when the text is not empty.
            if (String.IsNullOrEmpty(_sText))      return "";

            string sText = _sText;
            string sSeparators = _sSeparators;

            for (int i = 0; i < sSeparators.Length; i++)
                sText = sText.Replace(sSeparators[i].ToString(), "");

            return sText;
        }
        /// <summary>
        /// Konvertuje formatovaný text patterned('420 11 111 11 11') na text obsahující jen číslice v databázi('420111111111')
        /// </summary>
        /// <param name="_sText"></param>
        /// <returns></returns>
        public static string convert_PatternToDB(string _sText, string _sCityId, Organization _stOrganization)
        {
            // Convenience overload that drops the chosen pattern.
            PhoneNumberPattern pattern;
            return convert_PatternToDB(_sText, _sCityId, _stOrganization, out pattern);
        }
        /// <summary>
        /// Uses the same selection rules as convert_PatternToDB, but returns the pattern itself, or
        /// null when the text is empty, the city has no known country, or no pattern matches.
        /// </summary>
        public static PhoneNumberPattern GetCurrentPattern(string _sText, string _sCityId, Organization _stOrganization)
        {
            if (String.IsNullOrEmpty(_sText))
                return null;

            // An empty city or a null organization falls back to the current office's values.
            if (String.IsNullOrEmpty(_sCityId))
                _sCityId = ListOffice.CurrentOffice.CityId;

            if (_stOrganization == null)
                _stOrganization = ListOffice.CurrentOffice.Organization;

            // Zjistíme stát.
            City city = ListAllowableCity.Get().Find(_sCityId);
            if (city == null || city.Country == null)
                return null;

            // Najdeme vzor pro převedení na databázový tvar.
            String sRawText = "";
            foreach (PhoneNumberPattern c in list.Values.OrderBy(_base =>
            {
                var p = _base as PhoneNumberPattern;
                return p != null ? p.Priority : 0;
            }).ThenBy(_base =>
            {
                var p = _base as PhoneNumberPattern;
                return p != null ? p.Name : null;
            }))
            {
                Regex rx = c.Regex;
                if (rx == null || rx.ToString().Length == 0)        continue;

                // Pokud je zaregistrovaný do jiného regionu.
                if (c.CityId != _stOrganization.TownId && c.CityId != _sCityId && // <=> Neplatí pro náš region (malý)
                    c.CountryId != city.CountryId && (!String.IsNullOrEmpty(c.CityId) || !String.IsNullOrEmpty(c.CountryId)))
                {
                    continue;
                }

                sRawText = convert_PatternToDigital(_sText, "()- ");
                // Unlike convert_PatternToDB, underscores are read as zeros before the regex test,
                // so text still containing '_' can match here.
                sRawText = sRawText.Replace('_', '0');
                
                Match m = rx.Match(sRawText);
                if (!m.Success)
                    continue;
                else
                    return c;
            }

            return null;
        }
        /// <summary>
        /// Returns the stored digit form of typed text and reports the pattern used through the out
        /// parameter. With an unknown city or country, or when no pattern matches, the result is
        /// just the text with "()- " removed, and pattern stays null.
        /// </summary>
        public static string convert_PatternToDB(string _sText, string _sCityId, Organization _stOrganization, out PhoneNumberPattern pattern)
        {
            pattern = null;

            if (String.IsNullOrEmpty(_sText))      return "";


            if (String.IsNullOrEmpty(_sCityId))
                _sCityId = ListOffice.CurrentOffice.CityId;

            if (_stOrganization == null)
                _stOrganization = ListOffice.CurrentOffice.Organization;

            // Zjistíme stát.
            City city = ListAllowableCity.Get().Find(_sCityId);
            if (city == null || city.Country == null)
                return convert_PatternToDigital(_sText, "()- ");

            // Najdeme vzor pro převedení na databázový tvar.
            String sRawText = "";
            foreach (PhoneNumberPattern c in list.Values.OrderBy(_base =>
                {
                    var p = _base as PhoneNumberPattern;
                    return p != null ? p.Priority : 0;
                }).ThenBy(_base =>
                {
                    var p = _base as PhoneNumberPattern;
                    return p != null ? p.Name : null;
                }))
            {
                Regex rx = c.Regex;
                if (rx == null || rx.ToString().Length == 0)        continue;

                // Pokud je zaregistrovaný do jiného regionu.
                if (c.CityId != _stOrganization.TownId &&
                    c.CityId != _sCityId && // <=> Neplatí pro náš region (malý)
                    c.CountryId != city.CountryId && (!String.IsNullOrEmpty(c.CityId) || !String.IsNullOrEmpty(c.CountryId)))
                {
                    continue;
                }

                // The candidate text for every pattern has "()- " removed, whatever MaskSeparator
                // the pattern declares. The first pattern in Priority/Name order whose Regex
                // matches is used.
                sRawText = convert_PatternToDigital(_sText, "()- ");
                
                Match m = rx.Match(sRawText);
                if (!m.Success)
                    continue;

                pattern = c;
                break;
            }

            if (pattern == null)    return convert_PatternToDigital(_sText, "()- ");


            switch (pattern.AlgorythmTypeId)
            {
                case "1":
                    // A city pattern with no separator uses its mask as it is for the length test.
                    string sMaskDigits = String.IsNullOrEmpty(pattern.MaskSeparator) ? pattern.Mask : convert_PatternToDigital(pattern.Mask, pattern.MaskSeparator);

                    // The number is treated as local to the pattern's own city when the
                    // organization's town is its city, when the typed digit count equals the
                    // mask's digit count, or when the pattern's city is the organization's city.
                    // In that case, the pattern city's area code goes between the country code and
                    // the digits. Otherwise, the organization's region code is used, or no area
                    // code at all.
                    if (_stOrganization.TownId.Equals(_stOrganization.CityId) || sMaskDigits.Length == sRawText.Length || pattern.CityId.Equals(_stOrganization.CityId))
                        sRawText = city.Country.CountryCode + CityPrefix(pattern.CityId) + sRawText;
                    else
                        if (!String.IsNullOrEmpty(pattern.CountryId))
                            sRawText = city.Country.CountryCode + RegionPrefix(_stOrganization) + sRawText;
                        else
                            sRawText = city.Country.CountryCode + sRawText;
                    break;
                case "2":
                    // Country-bound numbers lose a leading trunk code before the country code is
                    // added. For example, with country code "44" and trunk code "0", "0201234567"
                    // becomes "44201234567". With no trunk code, the country code is simply
                    // prepended.
                    if (String.IsNullOrEmpty(city.Country.TrunkCode))
                        sRawText = city.Country.CountryCode + sRawText;
                    else
                    {
                        if (sRawText.StartsWith(city.Country.TrunkCode) )
                        {
                            sRawText = city.Country.CountryCode + sRawText.Substring(city.Country.TrunkCode.Length);
                        }
                        else
                            sRawText = city.Country.CountryCode + sRawText;
                    }
                    break;
                // General patterns store the digits exactly as typed, with no prefix.
                case "3":
                    break;
            }

            return sRawText;
        }
        /// <summary>
        /// Formats stored text and then removes the separators again. If a pattern was found, only
        /// the characters in its MaskSeparator are removed, so any spaces the layout loop added
        /// stay unless that set includes a space. If no pattern was found, "( )-_" is removed
        /// instead.
        /// </summary>
        public static string convert_DBToPatternToDigital(string _sText, string _sCityid, Organization _stOrganization)
        {
            PhoneNumberPattern pattern;
            string sRawText = convert_DBToPattern(_sText, _sCityid, _stOrganization, out pattern);

            // Převedeme text s maskáčem zpět na prostý text s příslušnými maskami zoddělovačů.
            if (pattern == null)      sRawText = convert_PatternToDigital(sRawText, "( )-_");
            else                    sRawText = convert_PatternToDigital(sRawText, pattern.MaskSeparator);

            return sRawText;
        }
        public static string convert_DBToPattern(string _sText, string _sCityid, Organization _stOrganization)
        {
            PhoneNumberPattern pattern;
            return convert_DBToPattern(_sText, _sCityid, _stOrganization, out pattern);
        }
        /// <summary>
        /// Turns a stored digit string into display form. For each applicable pattern in
        /// Priority/Name order, it first tests the text with only that pattern's separators
        /// removed. If that fails, it strips the prefix that convert_PatternToDB would have added
        /// for that pattern's type and tests again. The first pattern that matches lays out the
        /// digits by its Mask. Empty text, an unknown city or country, no match, or any exception
        /// returns the input unchanged.
        /// </summary>
        public static string convert_DBToPattern(string _sText, string _sCityId, Organization _stOrganization, out PhoneNumberPattern pattern)
        {
            pattern = null;
            try
            {
            if (String.IsNullOrEmpty(_sText))    return _sText;

            if (String.IsNullOrEmpty(_sCityId))
                _sCityId = ListOffice.CurrentOffice.CityId;
            if (_stOrganization == null)
                _stOrganization = ListOffice.CurrentOffice.Organization;

            // Zjistíme stát.
            City city = ListAllowableCity.Get().Find(_sCityId);
            if (city == null || city.Country == null)
                return _sText;

            // Najdeme vzor pro převedení na databázový tvar.
            String sRawText = "";
            foreach (PhoneNumberPattern c in list.Values.OrderBy(_base =>
                {
                    var p = _base as PhoneNumberPattern;
                    return p != null ? p.Priority : 0;
                }).ThenBy(_base =>
                {
                    var p = _base as PhoneNumberPattern;
                    return p != null ? p.Name : null;
                }))
            {
                Regex rx = c.Regex;
                if (rx == null || rx.ToString().Length == 0)        continue;

                // Pokud je zaregistrovaný do jiného regionu.
                if (c.CityId != _stOrganization.TownId && c.CityId != _sCityId && c.CountryId != city.CountryId && (!String.IsNullOrEmpty(c.CityId) || !String.IsNullOrEmpty(c.CountryId)))
                {
                    continue;
                }

                // The first test uses the text almost as stored, which covers values saved without
                // prefixes and patterns whose Regex already expects the full number.
                sRawText= convert_PatternToDigital(_sText, c.MaskSeparator);
                Match m = rx.Match(sRawText);
                if (m.Success)
                {
                    pattern = c;
                    break;
                }

                pattern = null;
                sRawText = "";
                // The break statements inside this switch leave only the switch. The loop
                // continues below, and it stops only on a regex match after prefix stripping.
                switch (c.AlgorythmTypeId)
                {
                    case "1":
                        // Celý text v databázi je 008420164812 a v tisku má být 0164 8 12
                        String sTemp = city.Country.CountryCode + RegionPrefix(_stOrganization);
                        // Strips the country code plus the organization's region code, or else the
                        // trunk code plus the region code. If neither prefix is present, the
                        // pattern is left unset and skipped.
                        if (_sText.StartsWith(sTemp))
                        {
                            sRawText = convert_PatternToDigital(_sText.Substring(sTemp.Length), c.MaskSeparator);
                            pattern = c;
                            break;
                        }
                        sTemp = city.Country.TrunkCode + RegionPrefix(_stOrganization);
                        if (_sText.StartsWith(sTemp))
                        {
                            sRawText = convert_PatternToDigital(_sText.Substring(sTemp.Length), c.MaskSeparator);
                            pattern = c;
                        }
                        break;
                    case "2":
                        sTemp = city.Country.CountryCode;
                        if (_sText.StartsWith(sTemp))
                        {
                            // Replaces a leading country code with the trunk code. For example,
                            // with "44" and "0", "44201234567" becomes "0201234567". Text that
                            // already starts with the trunk code stays the same.
                            sRawText = convert_PatternToDigital(city.Country.TrunkCode + _sText.Substring(sTemp.Length), c.MaskSeparator);
                            pattern = c;
                            break;
                        }
                        sTemp = city.Country.TrunkCode;
                        if (_sText.StartsWith(sTemp))
                        {
                            sRawText = convert_PatternToDigital(city.Country.TrunkCode + _sText.Substring(sTemp.Length), c.MaskSeparator);
                            pattern = c;
                        }
                        break;
                    case "3":
                        sRawText = convert_PatternToDigital(_sText, c.MaskSeparator);
                        pattern = c;
                        break;
                }
                // Types "1" and "2" leave pattern null when no known prefix was found, and the
                // loop then goes on to the next pattern.
                if (pattern == null)
                    continue;

                m = rx.Match(sRawText);
                if (m.Success)
                    break;

                pattern = null;
                sRawText = "";
            }
            
            if (pattern == null)      return _sText;

            String sResult = "";
            String sTempText = sRawText;
            String sRegex = pattern.Mask;
            String sSeparators = pattern.MaskSeparator;
            char chSeparator = '-';

            // The separator set always includes a space, and it falls back to "-" when the pattern
            // declares no separators, so a mask's spaces always split the digits.
            if (sSeparators.Length == 0)
                sSeparators = "-";
            sSeparators += " ";

            // Takes as many digits as there are mask characters before the next separator, then
            // adds that separator. For example, mask "### ###" and "123456" give "123", then " ",
            // then "456". Digits beyond the end of the mask are not added. A segment longer than
            // the remaining digits makes Substring throw, and the catch then returns the input.
            while (sRegex.Length > 0 && sTempText.Length > 0)
            {
                int iIndex = sRegex.IndexOfAny(sSeparators.ToCharArray(), 0);

                // Picks the separator character found in the mask. When no separator is left, the
                // final segment is copied and nothing is added after it.
                chSeparator = iIndex == -1 ? ' ' : sSeparators[sSeparators.IndexOf(sRegex[iIndex])];
                
                sResult += sTempText.Substring(0, (iIndex != -1 ? iIndex : sRegex.Length));

                sTempText = sTempText.Substring((iIndex != -1 ? iIndex : sRegex.Length));
                sRegex = sRegex.Substring((iIndex != -1 ? iIndex + 1 : sRegex.Length));

                sResult += (iIndex == -1) ? "" : chSeparator.ToString();
            }

            return (sResult);
            }
            catch (Exception e)
            {
                Global.Logger.MessageError(String.Format("Error converting text '{0}' to mask. Error: {1}", _sText, e.Message));
                pattern = null;
                return _sText;
            }
        }
        /// <summary>
        /// Konvertuje surový text který uživatel právě zadal a dává do něj maskáč
        /// </summary>
        /// <param name="_sText"></param>
        /// <param name="_sMask"></param>
        /// <param name="_sMaskSeparator"></param>
        /// <returns></returns>
        public static string convert_TextToMaskText(string _sText, string _sMask, string _sMaskSeparator, ref int _iSelectionStart)
        {
            string sResult = "";
            String sTempText = _sText;
            String sRegex = _sMask;

            sRegex = sRegex.Replace("\\", "");

            while (sRegex.Length > 0 && sTempText.Length > 0)
            {
                int iIndex = sRegex.IndexOfAny(_sMaskSeparator.ToCharArray());

                // When a separator has already been written at or before the caret, the caret
                // moves one place to the right. For example, "12345" with mask "##-###" and caret
                // 5 gives "12-345" with caret 6.
                if (sResult.Length > 0 && sResult.Length <= _iSelectionStart && sTempText.Length > 0)
                    _iSelectionStart = _iSelectionStart + 1;

                // Takes the digits up to the next separator, or up to the end of the mask, capped
                // by the digits left. A short input such as "1" gives "1" with no separator.
                String sText = sTempText.Substring(0, (iIndex != -1) ? (sTempText.Length > iIndex) ? iIndex : sTempText.Length : (sTempText.Length > sRegex.Length) ? sRegex.Length : sTempText.Length);

                sResult += sText;
                // The separator is added as soon as its segment is complete, so "12" with mask
                // "##-###" becomes "12-".
                sResult += (sText.Length >= iIndex && iIndex != -1) ? sRegex.Substring(iIndex, 1) : "";

                String sNewText = sTempText.Substring((iIndex != -1) ? (sTempText.Length > iIndex) ? iIndex : sTempText.Length : (sTempText.Length > sRegex.Length) ? sRegex.Length : sTempText.Length);

                sTempText = sNewText;
                sRegex = sRegex.Substring((iIndex != -1 ? iIndex + 1 : sRegex.Length));

            }

            return (sResult);
        }

        public static bool IsCorrectProperty(PhoneNumberPattern _pattern, EnumPhoneNumberPatternProperties _enumPatternProp)
        {
			return new ListPhoneNumberPattern()._IsCorrectProperty(_pattern, _enumPatternProp);
        }

        /// <summary>
        /// Checks one property. Name and Mask must be non-empty. Regex and Filter must be non-null
        /// and non-empty. PhoneType must be neither Unknown nor None. City, Separator and any other
        /// property, such as Priority, always pass.
        /// </summary>
        public bool _IsCorrectProperty(PhoneNumberPattern _pattern, EnumPhoneNumberPatternProperties _enumPatternProp)
        {
            bool result = true;
            switch (_enumPatternProp)
            {
                case EnumPhoneNumberPatternProperties.Name:
					result = _pattern.Name.Length == 0 ? false : true;
                    break;
                case EnumPhoneNumberPatternProperties.City:
                    break;
                case EnumPhoneNumberPatternProperties.Regex:
					result = _pattern.Regex == null || _pattern.Regex.ToString().Length == 0 ? false : true;
                    break;
                case EnumPhoneNumberPatternProperties.Filter:
                    result = _pattern.Filter == null || _pattern.Filter.ToString().Length == 0 ? false : true;
                    break;
                case EnumPhoneNumberPatternProperties.Mask:
					result = _pattern.Mask.Length == 0 ? false : true;
                    break;
                case EnumPhoneNumberPatternProperties.Separator:
                    break;
                case EnumPhoneNumberPatternProperties.PhoneType:
					result = _pattern.PhoneType == EnumPhoneType.Unknown || _pattern.PhoneType == EnumPhoneType.None ? false : true;
                    break;
            }

            return result;
        }

        /// <summary>
        /// A pattern is valid only if every listed check passes, and checking stops at the first
        /// failure.
        /// </summary>
        public static bool IsCorrectProperty(PhoneNumberPattern _pattern)
        {
            if (!IsCorrectProperty(_pattern, EnumPhoneNumberPatternProperties.Name))
                return false;
            if (!IsCorrectProperty(_pattern, EnumPhoneNumberPatternProperties.City))
                return false;
            if (!IsCorrectProperty(_pattern, EnumPhoneNumberPatternProperties.Regex))
                return false;
            if (!IsCorrectProperty(_pattern, EnumPhoneNumberPatternProperties.Filter))
                return false;
            if (!IsCorrectProperty(_pattern, EnumPhoneNumberPatternProperties.Mask))
                return false;
            if (!IsCorrectProperty(_pattern, EnumPhoneNumberPatternProperties.Separator))
                return false;
            if (!IsCorrectProperty(_pattern, EnumPhoneNumberPatternProperties.PhoneType))
                return false;
            if (!IsCorrectProperty(_pattern, EnumPhoneNumberPatternProperties.Priority))
                return false;
            return true;
        }

        public static bool IsModifyProperty(PhoneNumberPattern _pattern, EnumPhoneNumberPatternProperties _enumPatternProp)
        {
            return new ListPhoneNumberPattern()._IsModifyProperty(_pattern, _enumPatternProp);
        }

        public bool _IsModifyProperty(PhoneNumberPattern _pattern, EnumPhoneNumberPatternProperties _enumPatternProp)
        {
            return false;
        }

        /// <summary>
        /// Returns true as soon as any listed property reports a change, checking Id first.
        /// </summary>
        public static bool IsModifyProperty(PhoneNumberPattern _pattern)
        {
            if (IsModifyProperty(_pattern, EnumPhoneNumberPatternProperties.Id))
                return true;
            if (IsModifyProperty(_pattern, EnumPhoneNumberPatternProperties.Name))
                return true;
            if (IsModifyProperty(_pattern, EnumPhoneNumberPatternProperties.Regex))
                return true;
            if (IsModifyProperty(_pattern, EnumPhoneNumberPatternProperties.Filter))
                return true;
            if (IsModifyProperty(_pattern, EnumPhoneNumberPatternProperties.Mask))
                return true;
            if (IsModifyProperty(_pattern, EnumPhoneNumberPatternProperties.Separator))
                return true;
            if (IsModifyProperty(_pattern, EnumPhoneNumberPatternProperties.PhoneType))
                return true;
            if (IsModifyProperty(_pattern, EnumPhoneNumberPatternProperties.Priority))
                return true;
            if (IsModifyProperty(_pattern, EnumPhoneNumberPatternProperties.City))
                return true;
            return false;
        }

        /// <summary>
        /// The update decision is the same as IsModifyProperty for the whole pattern.
        /// </summary>
        public static bool IsNeedUpdate(PhoneNumberPattern _pattern)
        {
            return new ListPhoneNumberPattern()._IsNeedUpdate(_pattern);
        }

        public bool _IsNeedUpdate(PhoneNumberPattern _pattern)
        {
            return IsModifyProperty(_pattern);
        }

		#endregion
	}
}

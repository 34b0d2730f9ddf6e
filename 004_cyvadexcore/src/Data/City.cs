/*
 * Holds a city record mapped to JSON under the "allowable-city" key, with time-zone logic for the
 * city's local time. TimeZone_ turns a zone name or a "+hh:mm" offset into whole hours. It applies
 * hand-coded daylight-saving rules for New York, Lisbon and three Eastern European zones.
 * TimeZoneOffset subtracts the database's zone, which is fetched once by a command and cached in a
 * static field shared by all cities. LocalTime adds that difference to the database clock, and
 * Country lazily resolves CountryId through the country list and caches the result.
 */
#region

using System.Collections.Generic;
using Newtonsoft.Json;

using System;
using System.Resources;
using System.Text.RegularExpressions;
using cyvadex.core.Storages;
using cyvadex.core.Utils;

#endregion

namespace cyvadex.core.Data {
    [JsonObject(Id = "allowable-city", MemberSerialization = MemberSerialization.OptIn)]
    public class City : EST_BASE, IComparable<City> {
        /// <summary>
        /// Matches offsets such as "+03:00". Group 1 captures the sign and the hour digits, so only
        /// the minutes are dropped.
        /// </summary>
        private static readonly Regex rgxTZ = new Regex(@"([\+\-]{1}\d{2})\:\d{2}");
        private string sCountryId = "";
        /// <summary>
        /// Cached country. The Country getter compares its Id with sCountryId to decide whether the
        /// cache is stale.
        /// </summary>
        private Country stCountry;
        private bool _isOfficeCall = true;
        private bool bDisposed;

        public City() {
        }

        public City(string json)
            : base(json) {
        }

        /// <summary>
        /// Steps from the first of the month to the last day, then back to the requested weekday,
        /// at midnight. October 2023 ends on a Tuesday (2); for Sunday (0) the offset is -(2 - 0) =
        /// -2, giving 29 October. When the last day's number is lower, as with Tuesday (2) against
        /// Saturday (6), the offset is -(7 - 6 + 2) = -3.
        /// </summary>
        private static DateTime GetLastWeekdayOfMonth(DateTime date, DayOfWeek day) {
            DateTime lastDayOfMonth = new DateTime(date.Year, date.Month, 1);
            lastDayOfMonth = lastDayOfMonth.AddMonths(1);
            DateTime lastDate = lastDayOfMonth.AddDays(-1);
            int daysDistance = (int)day;
            int lastDayDistance = (int)lastDate.DayOfWeek;
            int offset = -(lastDayDistance >= daysDistance ? lastDayDistance - daysDistance : 7 - daysDistance + lastDayDistance);
            return lastDate.AddDays(offset);
        }

        /// <summary>
        /// Returns a whole-hour offset. A numeric match returns the hours with the sign, so
        /// "-05:00" gives -5. Unknown names are logged and give 0.
        /// </summary>
        public static int TimeZone_(string _sTimeZoneName) {
            var m = rgxTZ.Match(_sTimeZoneName);
            // A successful match always has two groups, the whole match and group 1. So "+03:00"
            // parses "+03" to 3 and returns before the switch.
            if (m.Success && m.Groups.Count == 2) {
                var i = 0;
                if (Int32.TryParse(m.Groups[1].Value, out i))
                    return i;
            }

            switch (_sTimeZoneName) {
                case "":
                    return 0;
                // see https://en.wikipedia.org/wiki/List_of_tz_database_time_zones
                //USA
                case "America/New_York":
                    DateTime stNow = DateTime.Now;
                    // The last Sunday of February plus 14 days is the second Sunday of March. For
                    // 2024 that is 25 February + 14 = 10 March, at 02:00.
                    DateTime beginDST = GetLastWeekdayOfMonth(new DateTime(stNow.Year, 2, 1), DayOfWeek.Sunday); // 2AM, second Sunday in march
                    beginDST = beginDST.AddDays(14);
                    beginDST = beginDST.AddHours(2);

                    DateTime endDST = GetLastWeekdayOfMonth(new DateTime(stNow.Year, 10, 1), DayOfWeek.Sunday); // 2AM, first Sunday in november                 
                    // The last Sunday of October plus 7 days is the first Sunday of November. For
                    // 2024 that is 27 October + 7 = 3 November, at 02:00.
                    endDST = endDST.AddDays(7);
                    endDST = endDST.AddHours(2);

                    // All three daylight rules compare DateTime.Now, the machine's local clock,
                    // against these boundaries.
                    if ((stNow < beginDST) || (stNow > endDST))
                        return -5; // ET - зимой без перехода
                    return -4; // ET - летом с переходом на летнее время 

                case "Europe/Lisbon":
                    DateTime dtNow = DateTime.Now;
                    // The boundaries are the last Sunday of March at 01:00 and the last Sunday of
                    // October at 02:00.
                    DateTime dtStartDST = GetLastWeekdayOfMonth(new DateTime(dtNow.Year, 3, 1), DayOfWeek.Sunday); // 1AM, last Sunday in march
                    dtStartDST = dtStartDST.AddHours(1);
                    DateTime dtEndDST = GetLastWeekdayOfMonth(new DateTime(dtNow.Year, 10, 1), DayOfWeek.Sunday); // 2AM, last Sunday in october                 
                    dtEndDST = dtEndDST.AddHours(2);
                    if ((dtNow < dtStartDST) || (dtNow > dtEndDST))
                        return 0; // WET - зимой без перехода
                    return 1; // WET - летом с переходом на летнее время

                case "Europe/Bucharest":
                case "Europe/Kiev":
                case "Europe/Tallinn":
                    DateTime UtcTime = DateTime.Now;
                    // Uses the same last-Sunday rule as Lisbon but with 03:00 and 04:00
                    // boundaries. The result is 2 outside the period and 3 inside it.
                    DateTime UtcStartTime = GetLastWeekdayOfMonth(new DateTime(UtcTime.Year, 3, 1), DayOfWeek.Sunday);
                    UtcStartTime = UtcStartTime.AddHours(3);
                    DateTime UtcEndTime = GetLastWeekdayOfMonth(new DateTime(UtcTime.Year, 10, 1), DayOfWeek.Sunday);
                    UtcEndTime = UtcEndTime.AddHours(4);
                    if (UtcTime < UtcStartTime || UtcTime > UtcEndTime)
                        return 2; // EET - зимой без перехода
                    return 3; // EET - летом с переходом на летнее время

                // The remaining names return fixed values with no daylight-saving check.
                case "Europe/Minsk":
                case "Europe/Kaliningrad":
                    return 3;

                case "Europe/Moscow":
                case "Europe/Volgograd":
                case "Europe/Samara":
                case "+04:00":
                    return 4;

                case "Asia/Aqtobe":
                    return 5;

                case "Asia/Yekaterinburg":
                case "Asia/Almaty":
                    return 6;

                case "Asia/Omsk":
                case "Asia/Novosibirsk":
                case "Asia/Novokuznetsk":
                    return 7;

                case "Asia/Krasnoyarsk":
                    return 8;

                case "Asia/Irkutsk":
                    return 9;

                case "Asia/Yakutsk":
                    return 10;

                case "Asia/Vladivostok":
                case "Asia/Sakhalin":
                    return 11;

                case "Asia/Magadan":
                case "Asia/Kamchatka":
                case "Asia/Anadyr":
                    return 12;
            }
            // Any unmatched name, including a malformed offset, is logged and treated as 0.
            Global.Logger.MessageError("Unknown time zone " + _sTimeZoneName);
            return 0;
        }
        public int TimeZoneOffset
        {
            get
            {
                // Equal names give 0 without calling TimeZone_, so an unknown zone shared by city
                // and database is not logged. Example: Asia/Omsk (7) against Europe/Moscow (4)
                // gives 3.
                if (TimeZoneName == DBTimeZoneName) return 0;
                return TimeZone_(TimeZoneName) - TimeZone_(DBTimeZoneName);
            }
        }

        private static string DBTimeZoneName
        {
            get
            {
                // The command is sent only while the cache is null. A nonzero return code stores
                // an empty string so later reads don't resend it. A zero code that never sets the
                // value leaves the cache null, and the next read tries again.
                if (sDBTimeZoneName == null)
                {
                    var stCmd = new Commands.PCGetDBTimeZone();
                    var iRet = Global.Commander.action(stCmd, true, _json_PCGetDBTimeZone_Callback, out _);
                    if (iRet != 0) sDBTimeZoneName = "";
                }
                // Never returns null.
                return sDBTimeZoneName ?? "";
            }
        }
        private static string sDBTimeZoneName;
        private static void _json_PCGetDBTimeZone_Callback(object _obj)
        {
            // Takes the first string in the returned list. A non-list result, or a list with no
            // string in it, leaves the cache unchanged.
            if (!(_obj is List<object>)) return;
            var l = (List<object>)_obj;
            foreach (var item in l)
            {
                if (!(item is string)) continue;
                sDBTimeZoneName = (string)item;
                break;
            }
        }

        [JsonProperty("country-id")]
        public string CountryId
        {
            get => sCountryId;
            set => sCountryId = value;
        }

        public Country Country
        {
            get
            {
                // An empty CountryId clears the cache. A changed id triggers a new lookup;
                // otherwise the cached country is returned without searching.
                if (string.IsNullOrEmpty(sCountryId)) stCountry = null;
                else if (stCountry == null || stCountry.Id != sCountryId)
                    stCountry = ListCountry.Get().Find(sCountryId);
                return stCountry;
            }
        }

        public string CitySocr { get; set; } = "";
        public string DistrictId { get; set; } = "";
        public string DistrictSocr { get; set; } = "";
        public string DistrictName { get; set; } = "";
        public string RegionId { get; set; } = "";
        public string RegionSocr { get; set; } = "";
        public string RegionName { get; set; } = "";

        [JsonProperty("name")]
        public string CityName { get; set; } = "";

        [JsonProperty("tz")]
        // time zone name
        public string TimeZoneName { get; set; } = "";

        [JsonProperty("yandex-enabled")]
        public int YandexEnabled { get; set; }

        /// <summary>
        /// Shifts the database clock by TimeZoneOffset whole hours: 12:00 on that clock with an
        /// offset of 3 gives 15:00. The first read may send the time-zone command.
        /// </summary>
        public DateTime LocalTime => Clock.DBDateTime.AddHours(TimeZoneOffset);

        [JsonProperty("city-id")]
        public new string Id
        {
            get => base.Id;
            set => base.Id = value;
        }

        [JsonProperty("is-office")]
        public bool IsOffice
        {
            get => _isOffice;
            // The setter stores the given value.
            set => _isOffice = value;
        }

        /// <summary>
        /// Доступны ли офисные входящие вызовы в данном городе
        /// </summary>
        [JsonProperty("is-office-call")]
        public bool IsOfficeCall
        {
            get => _isOfficeCall;
            // The setter stores the given value.
            set => _isOfficeCall = value;
        }

        /// <summary>
        /// Both office flags default to true, so JSON that omits them leaves them true.
        /// </summary>
        private bool _isOffice = true;

        [JsonProperty("mp")]
        public string MapPassword { get; set; }

        /// <summary>
        /// Throws InvalidCastException for a non-City argument. Besides the base fields, this
        /// override sets name, zone and the two office flags. CountryId, the address parts,
        /// MapPassword and YandexEnabled are left as they were.
        /// </summary>
        public override void CopyOf(BaseObject _city) {
            var stCity = (City) _city;
            base.CopyOf(stCity);

            CityName = stCity.CityName;

            TimeZoneName = stCity.TimeZoneName;

            IsOffice = stCity.IsOffice;
            IsOfficeCall = stCity.IsOfficeCall;
        }

        /// <summary>
        /// Returns a City, so callers of the base CopyOf get the derived type.
        /// </summary>
        public override BaseObject CopyOf()
        {
            var stCity = new City();
            stCity.CopyOf(this);
            return stCity;
        }

        public static int CompareByName(EST_BASE cyvadexObj, EST_BASE cyvadexObj2)
        {
            if (cyvadexObj == null)
            {
                if (cyvadexObj2 == null) return 0;
                return -1;
            }
            // A null sorts before any city; otherwise names are compared ordinally, so uppercase
            // letters come before lowercase ones. Both arguments must be City or the cast throws.
            return cyvadexObj2 == null ? 1 : string.Compare(((City)cyvadexObj).CityName, ((City)cyvadexObj2).CityName, StringComparison.Ordinal);
        }

        public int CompareTo(City other) {
            return CompareByName(this, other);
        }

        public override string ToString() {
            // Adds CitySocr and ". " in front only when CitySocr is set: "X" and "Name" give "X.
            // Name".
            return (string.IsNullOrEmpty(CitySocr) ? "" : CitySocr + ". ") + CityName;
        }

    }
}

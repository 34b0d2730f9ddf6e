using System.Collections.Generic;
using cyvadex.core.Data;

namespace CYVADEX.App
{
    /// <summary>
    /// Input rules of the fields whose form depends on the country (house and flat numbers) or on
    /// the organization (sums, distances): the patterns a text box's RxList checks as it is typed.
    /// </summary>
    public static class LocalizedValues
    {
        private const int iMaxSumDigits = 7;
        private const int iMaxDistanceDigits = 5;

        public static int MaxSumLength(Organization _org)
        {
            return iMaxSumDigits + 4;
        }

        public static int MaxDistanceLength(Organization _org)
        {
            return iMaxDistanceDigits + 3;
        }

        public static List<_ST_Regex> SumRegex(Organization _org)
        {
            return SumRegex(_org, false);
        }

        public static List<_ST_Regex> SumRegex(Organization _org, bool _bNegative)
        {
            return new List<_ST_Regex> { new _ST_Regex(@"^" + (_bNegative ? "-?" : "") + @"\d{0," + iMaxSumDigits + @"}(\.\d{0,2})?$", false) };
        }

        public static List<_ST_Regex> DistanceRegex(Organization _org)
        {
            return new List<_ST_Regex> { new _ST_Regex(@"^\d{0," + iMaxDistanceDigits + @"}(\.\d{0,1})?$", false) };
        }

        public static List<_ST_Regex> HouseRegex(string _sCountryId)
        {
            return new List<_ST_Regex> { new _ST_Regex(@"^[\w\s\-\/\\\.,]{0,20}$", false) };
        }

        public static List<_ST_Regex> HouseRegex(Organization _org)
        {
            return HouseRegex(_org == null ? "" : _org.CountryId);
        }

        public static List<_ST_Regex> FlatRegex(string _sCountryId)
        {
            return new List<_ST_Regex> { new _ST_Regex(@"^[\w\-\/]{0,10}$", false) };
        }

        public static List<_ST_Regex> FlatRegex(Organization _org)
        {
            return FlatRegex(_org == null ? "" : _org.CountryId);
        }
    }
}

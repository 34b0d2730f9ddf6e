using System.Collections.Generic;

namespace WellKnow
{
    /// <summary>
    /// Maps upper-case geometry names, as written at the start of well-known text, to
    /// WkGeometryType values; the text decoder passes the name found before the first '('.
    /// </summary>
    public static class WkTypeManager
    {
        private static Dictionary<string, WkGeometryType> wkTypeConvert = new Dictionary<string, WkGeometryType>
        {
            { "POINT", WkGeometryType.POINT },
            { "LINESTRING", WkGeometryType.LINESTRING },
            { "POLYGON", WkGeometryType.POLYGON },
            { "MULTIPOINT", WkGeometryType.MULTIPOINT },
            { "MULTILINESTRING", WkGeometryType.MULTILINESTRING },
            { "MULTIPOLYGON", WkGeometryType.MULTIPOLYGON },
            { "GEOMETRYCOLLECTION", WkGeometryType.GEOMETRYCOLLECTION }
        };

        /// <summary>
        /// The dictionary uses the default case-sensitive comparison, so "multipolygon" or an
        /// unlisted name throws KeyNotFoundException rather than returning a default.
        /// </summary>
        public static WkGeometryType GetType(string wktName)
        {
            return wkTypeConvert[wktName];
        }
    }
}

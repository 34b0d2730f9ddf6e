using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WellKnow
{
    /// <summary>
    /// Turns well-known text into shape objects for two types. Parse reads the name before the
    /// first '(' through WkTypeManager, then sends MULTILINESTRING and MULTIPOLYGON to parsers that
    /// strip the name and split on closing brackets, then on commas and spaces. Every other name,
    /// even one WkTypeManager knows, throws "Unsupported type". Coordinates are parsed with the
    /// invariant culture, so a period is the decimal mark.
    /// </summary>
    public static class WktDecoder
    {
        public static IWkShape Parse(string wkt)
        {
            WkGeometryType type = GetWkType(wkt);
            switch (type)
            {
                case WkGeometryType.MULTILINESTRING:
                    return ParseMultiLineString(wkt);
                case WkGeometryType.MULTIPOLYGON:
                    return ParseMultiPolygon(wkt);
                default:
                    throw new Exception("Unsupported type");
            }
        }

        private static WkMultiLineString ParseMultiLineString(string wkt)
        {
            List<WkLineString> wkLineStrings = new List<WkLineString>();
            // Removing prefix 'MULTILINESTRING' from the string
            string[] strLineStrings = wkt.Replace("MULTILINESTRING", "").Split(new char[] { ')' }, StringSplitOptions.RemoveEmptyEntries);
            // Each piece from splitting on ')' is one line: " ((1 2, 3 4), (5 6))" gives " ((1 2,
            // 3 4" and ", (5 6", and the empty piece between the two closing brackets is dropped.
            foreach (string strLineString in strLineStrings)
            {
                List<PointD> points = new List<PointD>();
                // With '(' removed the tokens alternate X and Y, so ", (5 6" becomes "5" and "6".
                string[] strPoints = strLineString.Replace("(", "").Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                for (int strPointIndex = 0; strPointIndex < strPoints.Length; strPointIndex += 2)
                {
                    // An odd token count makes strPointIndex + 1 run off the array and a
                    // non-number fails double.Parse; both are caught and rethrown as a bare
                    // ArgumentException.
                    try
                    {
                        points.Add(new PointD((double.Parse(strPoints[strPointIndex], CultureInfo.InvariantCulture)), (double.Parse(strPoints[strPointIndex + 1], CultureInfo.InvariantCulture))));
                    }
                    catch
                    {
                        throw new ArgumentException();
                    }
                }
                wkLineStrings.Add(new WkLineString(points.ToArray()));
            }
            return new WkMultiLineString(wkLineStrings.ToArray());
        }

        private static WkMultiPolygon ParseMultiPolygon(string wkt)
        {
            // Removing prefix 'MULTIPOLYGON' from the string
            string[] strPolygones = wkt.Replace("MULTIPOLYGON", "").Split(new string[] { "))" }, StringSplitOptions.RemoveEmptyEntries);
            List<WkPolygon> polygons = new List<WkPolygon>();
            // Splitting on "))" ends each polygon: " (((0 0, 4 0, 0 0), (1 1, 2 1, 1 1)), ((5 5, 6
            // 5, 5 5)))" gives two polygon pieces plus a final ")" left by the third closing
            // bracket, which the Length - 1 bound skips.
            for (int strIndex = 0; strIndex < strPolygones.Length - 1; strIndex++)
            {
                List<LinearRing> pointPoints = new List<LinearRing>();
                // Within a polygon piece ')' separates rings: the first piece above gives " (((0
                // 0, 4 0, 0 0" and ", (1 1, 2 1, 1 1", two LinearRings.
                string[] strMultiPolygon = strPolygones[strIndex].Split(new char[] { ')' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string str in strMultiPolygon)
                {
                    List<PointD> points = new List<PointD>();
                    string[] strPoints = str.Replace("(", "").Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int strPointIndex = 0; strPointIndex < strPoints.Length; strPointIndex += 2)
                    {
                        // As in ParseMultiLineString, any unpaired or non-numeric token becomes
                        // ArgumentException.
                        try
                        {
                            points.Add(new PointD((double.Parse(strPoints[strPointIndex], CultureInfo.InvariantCulture)), (double.Parse(strPoints[strPointIndex + 1], CultureInfo.InvariantCulture))));
                        }
                        catch
                        {
                            throw new ArgumentException();
                        }
                    }
                    pointPoints.Add(new LinearRing(points.ToArray()));
                }
                polygons.Add(new WkPolygon(pointPoints.ToArray()));
            }
            return new WkMultiPolygon(polygons.ToArray());
        }

        /// <summary>
        /// Takes the trimmed text before the first '(', so "MULTIPOLYGON (((" and "MULTIPOLYGON((("
        /// both yield "MULTIPOLYGON"; text with no '(' makes Substring throw, since IndexOf returns
        /// -1.
        /// </summary>
        private static WkGeometryType GetWkType(string wkt)
        {
            string typeName = wkt.Substring(0, wkt.IndexOf('(')).Trim();
            return WkTypeManager.GetType(typeName);
        }

        /// <summary>
        /// Enum member names equal the keys in WkTypeManager, so this gives the text keyword of a
        /// type.
        /// </summary>
        private static string GetWktTypeName(WkGeometryType type)
        {
            return type.ToString();
        }
    }
}

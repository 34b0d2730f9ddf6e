using System;
using System.Globalization;

namespace WellKnow
{
    /// <summary>
    /// Writes MULTILINESTRING and MULTIPOLYGON shapes as well-known text; other types throw
    /// "Unsupported type". Points become bracketed lists through BracketString, lists are joined
    /// with Comma, and each level adds one Bracket, giving for example MULTILINESTRING((1 2, 3 4),
    /// (5 6)). There is no space after the keyword, which WktDecoder still reads because it trims
    /// the name.
    /// </summary>
    public static class WktEncoder
    {
        public static string Encode(IWkShape wkShape)
        {
            // Each cast relies on Type matching the concrete class, which each shape class fixes
            // in its Type getter.
            switch (wkShape.Type)
            {
                case WkGeometryType.MULTILINESTRING:
                    return EncodeMultiLineString((WkMultiLineString)wkShape);
                case WkGeometryType.MULTIPOLYGON:
                    return EncodeMultiPolygon((WkMultiPolygon)wkShape);
                default:
                    throw new Exception("Unsupported type");
            }
        }

        private static string EncodeMultiPolygon(WkMultiPolygon wkMultiPolygon)
        {
            // Starts from element 0 and appends the rest after ", ", so an empty Polygons array
            // throws IndexOutOfRangeException; rings, lines and points below follow the same
            // pattern.
            string result = EncodeRings(wkMultiPolygon.Polygons[0].Rings);
            for (int i = 1; i < wkMultiPolygon.Polygons.Length; i++)
                result = Comma(result, EncodeRings(wkMultiPolygon.Polygons[i].Rings));

            // Each polygon already carries brackets from EncodeRings, so this outer Bracket makes
            // the third level: "(((" opens the first ring of the first polygon.
            return wkMultiPolygon.Type.ToString() + Bracket(result);
        }

        /// <summary>
        /// Returns one polygon as its rings' point lists inside one more pair of brackets, for
        /// example ((0 0, 4 0, 0 0), (1 1, 2 1, 1 1)).
        /// </summary>
        private static string EncodeRings(LinearRing[] rings)
        {
            string result = BracketString(rings[0].Points);
            for (int i = 1; i < rings.Length; i++)
            {
                string points = BracketString(rings[i].Points);
                result = Comma(result, points);
            }

            return Bracket(result);
        }

        private static string EncodeMultiLineString(WkMultiLineString wkMultiLineString)
        {
            string result = BracketString(wkMultiLineString.LineString[0].Points);
            for (int i = 1; i < wkMultiLineString.LineString.Length; i++)
            {
                string points = BracketString(wkMultiLineString.LineString[i].Points);
                result = Comma(result, points);
            }

            // The keyword comes from Type.ToString() and is followed directly by the bracketed
            // lines.
            return wkMultiLineString.Type.ToString() + Bracket(result);
        }

        /// <summary>
        /// Writes "X Y" pairs separated by ", "; the numbers are formatted with the invariant
        /// culture, so the decimal mark is always a period.
        /// </summary>
        private static string BracketString(PointD[] points)
        {
            string result = string.Format(CultureInfo.InvariantCulture, "{0} {1}", points[0].X, points[0].Y);
            for (int i = 1; i < points.Length; i++)
            {
                string point = string.Format(CultureInfo.InvariantCulture, "{0} {1}", points[i].X, points[i].Y);
                result = Comma(result, point);
            }

            return Bracket(result);
        }

        private static string Bracket(string str)
        {
            return '(' + str + ')';

        }

        private static string Comma(string str1, string str2)
        {
            return str1 + ", " + str2;
        }
    }
}

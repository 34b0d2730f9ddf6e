/*
 * Reads well-known binary geometry from a byte array into the WellKnow shape classes. Parse starts
 * a cursor at offset 0 and ParseShape peeks the type code at cursor+1 to choose a parser. Every
 * parser takes the cursor by ref and leaves it just past what it consumed, so the multi and
 * collection parsers call single-shape parsers back to back on one cursor. Each record is one
 * leading byte, a uint32 type code, then its body; CheckCount bounds every count before an array
 * is allocated, and BitConverter reads numbers in the machine's byte order.
 */
using System;

namespace WellKnow
{
    public static class WkbDecoder
    {
        /// <summary>
        /// Throws when the bytes after pos cannot hold count elements of at least minElementSize
        /// bytes each; the product is widened to long so a huge uint count cannot overflow. For
        /// example, Length 30, pos 9 and count 2 with size 16 give 32 &gt; 21, so it throws before
        /// any array is allocated.
        /// </summary>
        private static void CheckCount(byte[] wkb, int pos, uint count, int minElementSize)
        {
            if (pos > wkb.Length || (long)count * minElementSize > wkb.Length - pos)
            {
                throw new Exception("Invalid element count");
            }
        }

        /// <summary>
        /// A point record is 21 bytes: the leading byte, type code 1 at pos+1, then X and Y as two
        /// doubles from pos+5; pos advances by 5 and then 16.
        /// </summary>
        private static WkPoint ParsePoint(byte[] wkb, ref int pos)
        {
            wkb[pos] = 1;   
            // The code is checked here even after ParseShape's dispatch, because ParseMultiPoint
            // calls this directly for each element.
            if (BitConverter.ToUInt32(wkb, pos + 1) != 1)
            {
                throw new Exception("Invalid object type");
            }
            pos += 5;
            PointD p = new PointD(BitConverter.ToDouble(wkb, pos), BitConverter.ToDouble(wkb, pos + 8));
            pos += 16;
            return new WkPoint(p);
        }

        /// <summary>
        /// Layout is a 9-byte header (leading byte, type code 2, uint32 point count) followed by 16
        /// bytes per point. For a count of 2 starting at pos 0, doubles are read at 9, 17, 25 and
        /// 33 and pos ends at 41.
        /// </summary>
        private static WkLineString ParseLineString(byte[] wkb, ref int pos)
        {
            wkb[pos] = 1;   
            if (BitConverter.ToUInt32(wkb, pos + 1) != 2)
            {
                throw new Exception("Invalid object type");
            }
            uint numPoints = BitConverter.ToUInt32(wkb, pos + 5); 
            pos += 9;
            // Verified before allocation so a corrupt count cannot request a huge PointD array.
            CheckCount(wkb, pos, numPoints, 16);
            PointD[] points = new PointD[numPoints];
            for (int i = 0; i < numPoints; i++)
            {
                points[i] = new PointD(BitConverter.ToDouble(wkb, pos), BitConverter.ToDouble(wkb, pos + 8));
                pos += 16;
            }
            return new WkLineString(points);
        }

        /// <summary>
        /// After the 9-byte header with type code 3 and a ring count, each ring is a uint32 point
        /// count followed by its points; no leading byte or type code precedes a ring.
        /// </summary>
        private static WkPolygon ParsePolygon(byte[] wkb, ref int pos)
        {
            wkb[pos] = 1;   
            if (BitConverter.ToUInt32(wkb, pos + 1) != 3)
            {
                throw new Exception("Invalid object type");
            }
            uint numRings = BitConverter.ToUInt32(wkb, pos + 5);
            pos += 9;
            // 4 bytes is the smallest a ring can be: its count field with zero points.
            CheckCount(wkb, pos, numRings, 4);
            LinearRing[] rings = new LinearRing[numRings];
            for (int i = 0; i < numRings; i++)
            {
                uint numPoints = BitConverter.ToUInt32(wkb, pos);
                pos += 4;
                // Checked per ring, with pos just past that ring's count field.
                CheckCount(wkb, pos, numPoints, 16);
                PointD[] points = new PointD[numPoints];
                for (int j = 0; j < numPoints; j++)
                {
                    points[j] = new PointD(BitConverter.ToDouble(wkb, pos), BitConverter.ToDouble(wkb, pos + 8));
                    pos += 16;
                }
                rings[i] = new LinearRing(points);
            }
            return new WkPolygon(rings);
        }

        private static WkMultiPoint ParseMultiPoint(byte[] wkb, ref int pos)
        {
            wkb[pos] = 1;   
            if (BitConverter.ToUInt32(wkb, pos + 1) != 4)
            {
                throw new Exception("Invalid object type");
            }
            uint numPoints = BitConverter.ToUInt32(wkb, pos + 5);
            pos += 9;
            // 21 is one full point record, since each element carries its own leading byte and
            // type code and is read by ParsePoint.
            CheckCount(wkb, pos, numPoints, 21);
            WkPoint[] points = new WkPoint[numPoints];
            for (int i = 0; i < numPoints; i++)
            {
                points[i] = ParsePoint(wkb, ref pos);
            }
            return new WkMultiPoint(points);
        }

        private static WkMultiLineString ParseMultiLineString(byte[] wkb, ref int pos)
        {
            wkb[pos] = 1;   
            if (BitConverter.ToUInt32(wkb, pos + 1) != 5)
            {
                throw new Exception("Invalid object type");
            }
            uint numLineStrings = BitConverter.ToUInt32(wkb, pos + 5);
            pos += 9;
            // 9 bytes is the smallest line string record, a header with a zero point count;
            // ParseLineString then bounds its own point count.
            CheckCount(wkb, pos, numLineStrings, 9);
            WkLineString[] lineStrings = new WkLineString[numLineStrings];
            for (int i = 0; i < numLineStrings; i++)
            {
                lineStrings[i] = ParseLineString(wkb, ref pos);
            }
            return new WkMultiLineString(lineStrings);
        }

        private static WkMultiPolygon ParseMultiPolygon(byte[] wkb, ref int pos)
        {
            wkb[pos] = 1;   
            if (BitConverter.ToUInt32(wkb, pos + 1) != 6)
            {
                throw new Exception("Invalid object type");
            }
            uint numPolygons = BitConverter.ToUInt32(wkb, pos + 5);
            pos += 9;
            // Same 9-byte minimum, a polygon header with no rings; each element must carry type
            // code 3 or ParsePolygon throws.
            CheckCount(wkb, pos, numPolygons, 9);
            WkPolygon[] polygons = new WkPolygon[numPolygons];
            for (int i = 0; i < numPolygons; i++)
            {
                polygons[i] = ParsePolygon(wkb, ref pos);
            }
            return new WkMultiPolygon(polygons);
        }

        private static WkGeometryCollection ParseGeometryCollection(byte[] wkb, ref int pos)
        {
            wkb[pos] = 1;   
            if (BitConverter.ToUInt32(wkb, pos + 1) != 7)
            {
                throw new Exception("Invalid object type");
            }
            uint numGeometries = BitConverter.ToUInt32(wkb, pos + 5);
            pos += 9;
            // 5 bytes, the leading byte plus a type code, is the least any member can occupy.
            CheckCount(wkb, pos, numGeometries, 5);
            IWkShape[] geometries = new IWkShape[numGeometries];
            for (int i = 0; i < numGeometries; i++)
            {
                // Members go through ParseShape, so any supported type may appear, and nested
                // collections recurse on the same cursor.
                geometries[i] = ParseShape(wkb, ref pos);
            }
            return new WkGeometryCollection(geometries);
        }

        /// <summary>
        /// Peeks the uint32 at pos+1 without moving pos, so the chosen parser re-reads the same
        /// header. A code with no matching case throws "Unsupported type"; a buffer shorter than
        /// pos+5 makes BitConverter throw first.
        /// </summary>
        public static IWkShape ParseShape(byte[] wkb, ref int pos)
        {
            WkGeometryType type = (WkGeometryType)BitConverter.ToUInt32(wkb, pos + 1);
            switch (type)
            {
                case WkGeometryType.POINT:
                    return ParsePoint(wkb, ref pos);
                case WkGeometryType.LINESTRING:
                    return ParseLineString(wkb, ref pos);
                case WkGeometryType.POLYGON:
                    return ParsePolygon(wkb, ref pos);
                case WkGeometryType.MULTIPOINT:
                    return ParseMultiPoint(wkb, ref pos);
                case WkGeometryType.MULTILINESTRING:
                    return ParseMultiLineString(wkb, ref pos);
                case WkGeometryType.MULTIPOLYGON:
                    return ParseMultiPolygon(wkb, ref pos);
                case WkGeometryType.GEOMETRYCOLLECTION:
                    return ParseGeometryCollection(wkb, ref pos);
                default:
                    throw new Exception("Unsupported type");
            }
        }

        /// <summary>
        /// Decodes one shape from offset 0; bytes after it are not read and the final cursor is not
        /// returned.
        /// </summary>
        public static IWkShape Parse(byte[] wkb)
        {
            int pos = 0;
            return ParseShape(wkb, ref pos);
        }
    }
}

/*
 * Represents an open line through an ordered list of vertices in local coordinates, with no fill
 * and no closing segment. Unlike the polygon, it caches no bounds: GetRect scans the vertices on
 * each call, and visibility means that at least one vertex lies inside the given rectangle. Hit
 * testing converts the cursor and each segment to screen pixels and applies a distance tolerance
 * plus a one-pixel bounding check. The binary and XML formats, and the loaders that replay
 * AddPointInPolyline, match those of the polygon primitive.
 */
namespace SelneRio.GraphicImplementation
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Xml;
    using SelneRio.CoordinateScale;
    using SelneRio.MathLibrary;

    public class CObjectDrawPrimitivePolyline : CObjectDrawPrimitive
    {
        /// <summary>
        /// Tolerance in screen pixels for the distance from the cursor to a segment; as for a
        /// line, a point one pixel off it still hits.
        /// </summary>
        private const double ACCURACY_POINT_IN_OBJECT = 1.001;

        /// <summary>
        /// Prefix for the vertex element names, giving "Point0", "Point1" and so on;
        /// GetDataFromXmlNode requires exactly that sequence.
        /// </summary>
        private const string S_POINT = "Point";

        /// <summary>
        /// Vertices in drawing order; each consecutive pair forms one segment. The list stays null
        /// until the first AddPointInPolyline call, and null points are never stored in it.
        /// </summary>
        private List<CLocalCoordinate> pListLines;

        /// <summary>
        /// No brushes are set, because a polyline is only stroked.
        /// </summary>
        public CObjectDrawPrimitivePolyline(int _iID) : base(_iID, _e_TypeDrawPrimitive.Polyline)
        {
        }

        /// <summary>
        /// Reads an Int32 count at _iOffset, then that many points, stepping 8 bytes each; the out
        /// length is 4 + 8 × count, so 2 points give 20. AddPointInPolyline keeps no derived state
        /// here, so loading takes linear time.
        /// </summary>
        public static CObjectDrawPrimitivePolyline LoadFromBinaryBuffer(int _iID, byte[] _bBuffer, int _iOffset, out int _iLenAddBuffer)
        {
            int index;
            CObjectDrawPrimitivePolyline polyline = new CObjectDrawPrimitivePolyline(_iID);
            int offset = _iOffset;
            int count = BitConverter.ToInt32(_bBuffer, offset);
            offset += 4;
            for (index = 0; index < count; index++)
            {
                CLocalCoordinate point = CLocalCoordinate.LoadFromBinary(_bBuffer, offset);
                polyline.AddPointInPolyline(point);
                offset += 8;
            }
            _iLenAddBuffer = offset - _iOffset;
            return polyline;
        }

        /// <summary>
        /// A hit means the cursor falls within ACCURACY_POINT_IN_OBJECT of some segment after both
        /// are mapped to screen pixels, and within a pixel of the segment's bounds, not on the
        /// line's run past its ends. With fewer than two points there is no segment, so the
        /// result is false.
        /// </summary>
        public override bool IsPointInObject(CLocalCoordinate _pPoint, COperationAboveCoords _pOperationAboveCoords)
        {
            int index;
            if (this.pListLines == null)
            {
                return false;
            }
            if (this.pListLines.Count <= 1)
            {
                return false;
            }
            // Scans the segments from the last to the first and stops at the first hit. For
            // example, with a segment at screen (0,0)-(10,0), a cursor at (5,1) is 1 pixel away,
            // which is under 1.001, and lies inside the box [-1,11]×[-1,1], so it hits. A cursor
            // at (12,0) falls outside that box on X, so it misses whatever the distance test
            // gives.
            for (index = this.pListLines.Count - 2; index > -1; index--)
            {
                Point lineEnd = _pOperationAboveCoords.LocalToScreen(this.pListLines[index + 1]);
                Point lineStart = _pOperationAboveCoords.LocalToScreen(this.pListLines[index]);
                Point screenPoint = _pOperationAboveCoords.LocalToScreen(_pPoint);
                if (Math.Abs(CGeometry2D.GetDistanceFromPointToLine(lineEnd, lineStart, screenPoint)) < ACCURACY_POINT_IN_OBJECT
                    && screenPoint.X >= Math.Min(lineStart.X, lineEnd.X) - 1 && screenPoint.X <= Math.Max(lineStart.X, lineEnd.X) + 1
                    && screenPoint.Y >= Math.Min(lineStart.Y, lineEnd.Y) - 1 && screenPoint.Y <= Math.Max(lineStart.Y, lineEnd.Y) + 1)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false and draws nothing when there is no default pen, when there are fewer than
        /// two points, or when no vertex lies inside the view's visible rectangle.
        /// </summary>
        public override bool Draw(Graphics _pGraphics, COperationAboveCoords _pOperationAboveCoords)
        {
            int index;
            if (this.pPenDefault == null)
            {
                return false;
            }
            if (this.pListLines == null)
            {
                return false;
            }
            if (this.pListLines.Count <= 1)
            {
                return false;
            }
            if (!this.IsPrimitiveInRect(_pOperationAboveCoords.VisibleRect))
            {
                return false;
            }
            Point[] points = new Point[this.pListLines.Count];
            for (index = 0; index < this.pListLines.Count; index++)
            {
                points[index] = _pOperationAboveCoords.LocalToScreen(this.pListLines[index]);
            }
            // When selected, the line is stroked with pPenSelected and each vertex gets a 3×3
            // marker starting one pixel up and left of it; pPenSelected is not checked for null.
            if (this.bSelected)
            {
                _pGraphics.DrawLines(this.pPenSelected, points);
                for (index = 0; index < points.Length; index++)
                {
                    _pGraphics.DrawRectangle(this.pPenSelected, points[index].X - 1, points[index].Y - 1, 3, 3);
                }
                return true;
            }
            // An unselected line is stroked once with the default pen, without vertex markers.
            _pGraphics.DrawLines(this.pPenDefault, points);
            return true;
        }

        /// <summary>
        /// Same rules as the two-argument Draw, but visibility is tested against the caller's
        /// rectangle instead of the view's VisibleRect.
        /// </summary>
        public override bool Draw(Graphics _pGraphics, COperationAboveCoords _pOperationAboveCoords, CMapRect _pRectVisible)
        {
            int index;
            if (this.pPenDefault == null)
            {
                return false;
            }
            if (this.pListLines == null)
            {
                return false;
            }
            if (this.pListLines.Count <= 1)
            {
                return false;
            }
            if (!this.IsPrimitiveInRect(_pRectVisible))
            {
                return false;
            }
            Point[] points = new Point[this.pListLines.Count];
            for (index = 0; index < this.pListLines.Count; index++)
            {
                points[index] = _pOperationAboveCoords.LocalToScreen(this.pListLines[index]);
            }
            if (this.bSelected)
            {
                _pGraphics.DrawLines(this.pPenSelected, points);
                for (index = 0; index < points.Length; index++)
                {
                    _pGraphics.DrawRectangle(this.pPenSelected, points[index].X - 1, points[index].Y - 1, 3, 3);
                }
                return true;
            }
            _pGraphics.DrawLines(this.pPenDefault, points);
            return true;
        }

        /// <summary>
        /// The brush argument is ignored, because a polyline has no fill. A null pen returns false
        /// before anything else, unlike the polygon, which accepts a null pen. Both states draw
        /// with the given pen; selection only adds the vertex markers.
        /// </summary>
        public override bool Draw(Graphics _pGraphics, COperationAboveCoords _pOperationAboveCoords, Brush _pBrush, Pen _pPen)
        {
            int index;
            if (_pPen == null)
            {
                return false;
            }
            if (this.pListLines == null)
            {
                return false;
            }
            if (this.pListLines.Count <= 1)
            {
                return false;
            }
            if (!this.IsPrimitiveInRect(_pOperationAboveCoords.VisibleRect))
            {
                return false;
            }

            Point[] points = new Point[this.pListLines.Count];
            for (index = 0; index < this.pListLines.Count; index++)
            {
                points[index] = _pOperationAboveCoords.LocalToScreen(this.pListLines[index]);
            }

            if (this.bSelected)
            {
                _pGraphics.DrawLines(_pPen, points);
                for (index = 0; index < points.Length; index++)
                {
                    _pGraphics.DrawRectangle(_pPen, points[index].X - 1, points[index].Y - 1, 3, 3);
                }
                return true;
            }
            _pGraphics.DrawLines(_pPen, points);
            return true;
        }

        /// <summary>
        /// Same as the brush-and-pen overload, with visibility tested against _pRectVisible.
        /// </summary>
        public override bool Draw(Graphics _pGraphics, COperationAboveCoords _pOperationAboveCoords, Brush _pBrush, Pen _pPen, CMapRect _pRectVisible)
        {
            int index;
            if (_pPen == null)
            {
                return false;
            }
            if (this.pListLines == null)
            {
                return false;
            }
            if (this.pListLines.Count <= 1)
            {
                return false;
            }
            if (!this.IsPrimitiveInRect(_pRectVisible))
            {
                return false;
            }
            Point[] points = new Point[this.pListLines.Count];
            for (index = 0; index < this.pListLines.Count; index++)
            {
                points[index] = _pOperationAboveCoords.LocalToScreen(this.pListLines[index]);
            }
            if (this.bSelected)
            {
                _pGraphics.DrawLines(_pPen, points);
                for (index = 0; index < points.Length; index++)
                {
                    _pGraphics.DrawRectangle(_pPen, points[index].X - 1, points[index].Y - 1, 3, 3);
                }
                return true;
            }
            _pGraphics.DrawLines(_pPen, points);
            return true;
        }

        /// <summary>
        /// Writes the common base node, then one child per vertex named Point plus its index, with
        /// X in the lon attribute and Y in the lat attribute. A null list gives the common node
        /// with no children.
        /// </summary>
        public override XmlNode ConvertDataToXml(XmlDocument _xmlDoc)
        {
            int index;
            XmlNode node = this.CreateCommonNode(_xmlDoc);
            if (this.pListLines == null)
            {
                return node;
            }
            List<XmlNode> pointNodes = new List<XmlNode>();
            for (index = 0; index < this.pListLines.Count; index++)
            {
                CLocalCoordinate coordinate = this.pListLines[index];
                XmlNode pointNode = _xmlDoc.CreateNode(XmlNodeType.Element, S_POINT + index, null);
                XmlAttribute attributeX = _xmlDoc.CreateAttribute(S_LON_COORD);
                attributeX.Value = "" + coordinate.X;
                XmlAttribute attributeY = _xmlDoc.CreateAttribute(S_LAT_COORD);
                attributeY.Value = "" + coordinate.Y;
                pointNode.Attributes.Append(attributeX);
                pointNode.Attributes.Append(attributeY);
                pointNodes.Add(pointNode);
            }
            for (index = 0; index < pointNodes.Count; index++)
            {
                node.AppendChild(pointNodes[index]);
            }
            return node;
        }

        /// <summary>
        /// Returns null for a null node, a type tag other than Polyline, no children, a child out
        /// of the Point0, Point1, … sequence, a child without exactly two attributes, or a missing
        /// or non-integer coordinate. A single valid child is accepted, even though Draw needs at
        /// least two vertices.
        /// </summary>
        public static CObjectDrawPrimitivePolyline GetDataFromXmlNode(XmlNode _xmlNode)
        {
            int index;
            int x;
            if (_xmlNode == null)
            {
                return null;
            }
            int id = 0;
            if (CObjectDrawPrimitive.GetDataFromXmlNode(_xmlNode, out id) != _e_TypeDrawPrimitive.Polyline)
            {
                return null;
            }
            XmlNodeList childNodes = _xmlNode.ChildNodes;
            if (childNodes == null)
            {
                return null;
            }
            if (childNodes.Count <= 0)
            {
                return null;
            }
            CObjectDrawPrimitivePolyline polyline = new CObjectDrawPrimitivePolyline(id);
            for (index = 0; index < childNodes.Count; index++)
            {
                if (childNodes[index].Name != (S_POINT + index))
                {
                    return null;
                }
                if (childNodes[index].Attributes == null)
                {
                    return null;
                }
                if (childNodes[index].Attributes.Count != 2)
                {
                    return null;
                }
                // A missing lon attribute makes GetNamedItem return null, so reading Value throws;
                // that exception, like a parse failure from Convert.ToInt32, is caught and turns
                // into a null result.
                x = -1;
                try
                {
                    x = Convert.ToInt32(childNodes[index].Attributes.GetNamedItem(S_LON_COORD).Value);
                }
                catch
                {
                    return null;
                }
                int y = -1;
                try
                {
                    y = Convert.ToInt32(childNodes[index].Attributes.GetNamedItem(S_LAT_COORD).Value);
                }
                catch
                {
                    return null;
                }
                CLocalCoordinate point = new CLocalCoordinate(x, y);
                polyline.AddPointInPolyline(point);
            }
            return polyline;
        }

        /// <summary>
        /// Walks the vertices from last to first, so when several vertices fall within one screen
        /// pixel of the point on both axes, the latest one in the list is returned. The stored
        /// instance is returned, and the result is null when nothing matches.
        /// </summary>
        public override CLocalCoordinate GetUpperPoint(CLocalCoordinate _pPoint, COperationAboveCoords _pOperationAboveCoords)
        {
            if (this.pListLines == null)
            {
                return null;
            }
            Point point = _pOperationAboveCoords.LocalToScreen(_pPoint);
            for (int i = this.pListLines.Count - 1; i > -1; i--)
            {
                Point point2 = _pOperationAboveCoords.LocalToScreen(this.pListLines[i]);
                if (((point.X >= (point2.X - 1)) && (point.X <= (point2.X + 1))) && ((point.Y >= (point2.Y - 1)) && (point.Y <= (point2.Y + 1))))
                {
                    return this.pListLines[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the arithmetic mean of the vertices, dividing each coordinate by the count as it
        /// is summed. Convert.ToInt32 rounds to the nearest integer, with halves going to the even
        /// value: X values 0, 1, 2 and 4 give 1.75, which becomes 2, while 0 and 1 give 0.5, which
        /// becomes 0. Closely spaced vertices pull the centre toward themselves.
        /// </summary>
        public override CLocalCoordinate GetCenter()
        {
            int index;
            if (this.pListLines == null)
            {
                return null;
            }
            if (this.pListLines.Count == 0)
            {
                return null;
            }
            double sumX = 0.0;
            double sumY = 0.0;
            for (index = 0; index < this.pListLines.Count; index++)
            {
                sumX += ((double)this.pListLines[index].X) / ((double)this.pListLines.Count);
                sumY += ((double)this.pListLines[index].Y) / ((double)this.pListLines.Count);
            }
            return new CLocalCoordinate(Convert.ToInt32(sumX), Convert.ToInt32(sumY));
        }

        /// <summary>
        /// Computed on every call from a fresh copy of the vertices, with min and max taken per
        /// axis. For example, (3,8) and (6,2) give CMapRect(3, 2, 6, 8). It returns null when there
        /// are no vertices.
        /// </summary>
        public override CMapRect GetRect()
        {
            if (this.pListLines == null)
            {
                return null;
            }
            if (this.pListLines.Count < 1)
            {
                return null;
            }
            CLocalCoordinate[] points = this.GetPoints();
            int minX = points[0].X;
            int minY = points[0].Y;
            int maxX = points[0].X;
            int maxY = points[0].Y;
            for (int i = 1; i < points.Length; i++)
            {
                if (minX > points[i].X)
                {
                    minX = points[i].X;
                }
                if (minY > points[i].Y)
                {
                    minY = points[i].Y;
                }
                if (maxX < points[i].X)
                {
                    maxX = points[i].X;
                }
                if (maxY < points[i].Y)
                {
                    maxY = points[i].Y;
                }
            }
            return new CMapRect(minX, minY, maxX, maxY);
        }

        /// <summary>
        /// Returns a new array each call; the list must already exist, so at least one point must
        /// have been added first.
        /// </summary>
        public override CLocalCoordinate[] GetPoints()
        {
            return this.pListLines.ToArray();
        }

        /// <summary>
        /// Layout: the parent bytes, an Int32 count in machine byte order, then each vertex's bytes
        /// in order. A missing or empty list leaves the count bytes as zero.
        /// </summary>
        public override byte[] GetBytes()
        {
            int index;
            int offset;
            byte[] parentBytes = this.GetParentBytes();
            if (this.pListLines == null)
            {
                byte[] emptyResult = new byte[parentBytes.Length + 4];
                parentBytes.CopyTo(emptyResult, 0);
                return emptyResult;
            }
            if (this.pListLines.Count < 1)
            {
                byte[] emptyResult = new byte[parentBytes.Length + 4];
                parentBytes.CopyTo(emptyResult, 0);
                return emptyResult;
            }
            byte[][] pointBytes = new byte[this.pListLines.Count][];
            int pointsLength = 4;
            for (index = 0; index < this.pListLines.Count; index++)
            {
                pointBytes[index] = this.pListLines[index].GetBytes();
                pointsLength += pointBytes[index].Length;
            }
            byte[] result = new byte[parentBytes.Length + pointsLength];
            parentBytes.CopyTo(result, 0);
            byte[] countBytes = BitConverter.GetBytes(this.pListLines.Count);
            offset = parentBytes.Length;
            countBytes.CopyTo(result, offset);
            offset += 4;
            for (index = 0; index < this.pListLines.Count; index++)
            {
                pointBytes[index].CopyTo(result, offset);
                offset += pointBytes[index].Length;
            }
            return result;
        }

        /// <summary>
        /// Tests only the vertices, not the segments between them; the result is true as soon as
        /// one vertex lies inside _pRect. A line whose segment crosses the rectangle while both
        /// ends lie outside it is therefore treated as not visible, and Draw skips it.
        /// </summary>
        public override bool IsPrimitiveInRect(CMapRect _pRect)
        {
            if (this.pListLines == null)
            {
                return false;
            }
            for (int i = 0; i < this.pListLines.Count; i++)
            {
                if (this.pListLines[i].IsPointInRect(_pRect))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns -1 for every input.
        /// </summary>
        public int IndexPieceFromPoint(CGeoCoordinate _pPoint)
        {
            return -1;
        }

        /// <summary>
        /// Creates the list on first use; a null point is skipped without any signal, and nothing
        /// derived needs updating afterwards.
        /// </summary>
        public void AddPointInPolyline(CLocalCoordinate _pPoint)
        {
            if (this.pListLines == null)
            {
                this.pListLines = new List<CLocalCoordinate>();
            }
            if (_pPoint != null)
            {
                this.pListLines.Add(_pPoint);
            }
        }

        /// <summary>
        /// Returns false and changes nothing when there is no list or when the index is outside
        /// 0..Count-1; otherwise it removes that vertex, which joins its two neighbours into one
        /// segment.
        /// </summary>
        public bool RemovePointFromPolyline(int _iIndex)
        {
            if (this.pListLines == null)
            {
                return false;
            }
            if ((_iIndex < 0) || (_iIndex >= this.pListLines.Count))
            {
                return false;
            }
            try
            {
                this.pListLines.RemoveAt(_iIndex);
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}

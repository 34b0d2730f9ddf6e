/*
 * Represents a closed, fillable polygon on the map, with its vertices kept in local coordinates.
 * It caches the bounding rectangle of those vertices, and that cache is refreshed only through
 * AddPointInPolyline and RemovePointFromPolyline, so vertices should change only through those two
 * methods. The cached rectangle drives visibility culling in Draw, the result of GetRect and the
 * centre from GetCenter. The polygon is saved to a binary block (the parent bytes, an Int32 count,
 * then each point) and to XML (children named Point0, Point1 and so on, holding lon and lat
 * attributes). LoadFromBinaryBuffer and GetDataFromXmlNode rebuild it by replaying
 * AddPointInPolyline for each point.
 */
namespace SelneRio.GraphicImplementation
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Xml;
    using SelneRio.CoordinateScale;
    using SelneRio.MathLibrary;

    public class CObjectDrawPrimitivePolygon : CObjectDrawPrimitive
    {
        private const double ACCURACY_POINT_IN_OBJECT = 0.001;

        /// <summary>
        /// Prefix for the vertex element names; the index is appended, as in "Point0" and "Point1",
        /// and GetDataFromXmlNode expects the same names in the same order.
        /// </summary>
        private const string S_POINT = "Point";

        /// <summary>
        /// Vertices in drawing order, in local coordinates; the list stays null until the first
        /// AddPointInPolyline call. No closing vertex is stored, because DrawPolygon joins the last
        /// vertex back to the first.
        /// </summary>
        private List<CLocalCoordinate> pListLines;
        /// <summary>
        /// Cached bounding box of pListLines, rebuilt by CalculateBorderRect; it is null while
        /// there are no vertices.
        /// </summary>
        private CMapRect pBorderRect;

        public CObjectDrawPrimitivePolygon(int _iID) : base(_iID, _e_TypeDrawPrimitive.Polygon)
        {
        }

        /// <summary>
        /// Only the fill brushes are set here, so the Draw overloads without a pen argument still
        /// return false while the inherited pPenDefault is null.
        /// </summary>
        public CObjectDrawPrimitivePolygon(int _iID, Brush _pBrushFillingDefault, Brush _pBrushFillingSelected) : base(_iID, _e_TypeDrawPrimitive.Polygon)
        {
            this.pBrushDefault = _pBrushFillingDefault;
            this.pBrushSelected = _pBrushFillingSelected;
        }

        /// <summary>
        /// Reads an Int32 vertex count at _iOffset, then reads that many points and steps 8 bytes
        /// per point. The out length is 4 + 8 × count; for example, 3 points give 28. The buffer is
        /// read from the count onward, so the parent bytes that GetBytes writes first must already
        /// have been consumed by the caller.
        /// </summary>
        public static CObjectDrawPrimitivePolygon LoadFromBinaryBuffer(int _iID, byte[] _bBuffer, int _iOffset, out int _iLenAddBuffer)
        {
            int index;
            CObjectDrawPrimitivePolygon polygon = new CObjectDrawPrimitivePolygon(_iID);
            int offset = _iOffset;
            int count = BitConverter.ToInt32(_bBuffer, offset);
            offset += 4;
            for (index = 0; index < count; index++)
            {
                CLocalCoordinate point = CLocalCoordinate.LoadFromBinary(_bBuffer, offset);
                // Going through AddPointInPolyline keeps pBorderRect valid, but the bounding box
                // is recomputed after every point.
                polygon.AddPointInPolyline(point);
                offset += 8;
            }
            _iLenAddBuffer = offset - _iOffset;
            return polygon;
        }

        /// <summary>
        /// Scans every vertex for the minimum and maximum X and Y. For example, (2,5), (7,1) and
        /// (4,9) give CMapRect(2, 1, 7, 9). The result is null when the list is null or empty, so a
        /// single point yields a zero-size rectangle rather than null.
        /// </summary>
        private void CalculateBorderRect()
        {
            if (this.pListLines == null)
            {
                this.pBorderRect = null;
            }
            else if (this.pListLines.Count >= 1)
            {
                int minX = this.pListLines[0].X;
                int minY = this.pListLines[0].Y;
                int maxX = this.pListLines[0].X;
                int maxY = this.pListLines[0].Y;
                for (int i = 1; i < this.pListLines.Count; i++)
                {
                    if (minX > this.pListLines[i].X)
                    {
                        minX = this.pListLines[i].X;
                    }
                    if (minY > this.pListLines[i].Y)
                    {
                        minY = this.pListLines[i].Y;
                    }
                    if (maxX < this.pListLines[i].X)
                    {
                        maxX = this.pListLines[i].X;
                    }
                    if (maxY < this.pListLines[i].Y)
                    {
                        maxY = this.pListLines[i].Y;
                    }
                }
                this.pBorderRect = new CMapRect(minX, minY, maxX, maxY);
            }
            else
            {
                this.pBorderRect = null;
            }
        }

        /// <summary>
        /// Passes the raw vertex list to CGeometry2D in local coordinates; the coordinate operation
        /// is not used, so unlike the polyline hit test there is no tolerance in screen pixels.
        /// </summary>
        public override bool IsPointInObject(CLocalCoordinate _pPoint, COperationAboveCoords _pOperationAboveCoords)
        {
            return CGeometry2D.IsPointInPolygon(_pPoint, this.pListLines);
        }

        /// <summary>
        /// Draws nothing and returns false when there is no default pen, when there are fewer than
        /// two vertices, or when the cached bounds do not cross the view's VisibleRect. A selected
        /// polygon is filled with the selected brush if one is set, then outlined with
        /// pPenSelected, and gets a small marker square around each vertex. pPenSelected is not
        /// checked for null here.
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
            // Each vertex is converted to screen pixels through the caller's coordinate operation,
            // so the array lines up index for index with pListLines.
            Point[] points = new Point[this.pListLines.Count];
            for (index = 0; index < this.pListLines.Count; index++)
            {
                points[index] = _pOperationAboveCoords.LocalToScreen(this.pListLines[index]);
            }
            if (this.bSelected)
            {
                if (this.pBrushSelected != null)
                {
                    _pGraphics.FillPolygon(this.pBrushSelected, points);
                }
                _pGraphics.DrawPolygon(this.pPenSelected, points);
                for (index = 0; index < points.Length; index++)
                {
                    // A 3×3 rectangle whose corner is one pixel up and left of the vertex, so the
                    // vertex sits inside the marker.
                    _pGraphics.DrawRectangle(this.pPenSelected, points[index].X - 1, points[index].Y - 1, 3, 3);
                }
                return true;
            }
            if (this.pBrushDefault != null)
            {
                _pGraphics.FillPolygon(this.pBrushDefault, points);
            }
            _pGraphics.DrawPolygon(this.pPenDefault, points);
            return true;
        }

        /// <summary>
        /// Works like the two-argument Draw, except that culling uses the caller's rectangle
        /// instead of the view's VisibleRect.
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
                if (this.pBrushSelected != null)
                {
                    _pGraphics.FillPolygon(this.pBrushSelected, points);
                }
                _pGraphics.DrawPolygon(this.pPenSelected, points);
                for (index = 0; index < points.Length; index++)
                {
                    _pGraphics.DrawRectangle(this.pPenSelected, points[index].X - 1, points[index].Y - 1, 3, 3);
                }
                return true;
            }
            if (this.pBrushDefault != null)
            {
                _pGraphics.FillPolygon(this.pBrushDefault, points);
            }
            _pGraphics.DrawPolygon(this.pPenDefault, points);
            return true;
        }

        /// <summary>
        /// Uses the caller's brush and pen instead of the stored ones, and either may be null: a
        /// null brush skips the fill and a null pen skips the outline. The method still returns
        /// true when the shape passed the geometry and visibility checks, even if nothing was
        /// painted. Selection only adds the vertex markers, and only when a pen is given.
        /// </summary>
        public override bool Draw(Graphics _pGraphics, COperationAboveCoords _pOperationAboveCoords, Brush _pBrush, Pen _pPen)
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
                if (_pBrush != null)
                {
                    _pGraphics.FillPolygon(_pBrush, points);
                }
                if (_pPen != null)
                {
                    _pGraphics.DrawPolygon(_pPen, points);
                    for (index = 0; index < points.Length; index++)
                    {
                        _pGraphics.DrawRectangle(_pPen, points[index].X - 1, points[index].Y - 1, 3, 3);
                    }
                }
                return true;
            }
            if (_pBrush != null)
            {
                _pGraphics.FillPolygon(_pBrush, points);
            }
            if (_pPen != null)
            {
                _pGraphics.DrawPolygon(_pPen, points);
            }
            return true;
        }

        /// <summary>
        /// Same as the brush-and-pen overload, but visibility is tested against _pRectVisible.
        /// </summary>
        public override bool Draw(Graphics _pGraphics, COperationAboveCoords _pOperationAboveCoords, Brush _pBrush, Pen _pPen, CMapRect _pRectVisible)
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
                if (_pBrush != null)
                {
                    _pGraphics.FillPolygon(_pBrush, points);
                }
                if (_pPen != null)
                {
                    _pGraphics.DrawPolygon(_pPen, points);
                    for (index = 0; index < points.Length; index++)
                    {
                        _pGraphics.DrawRectangle(_pPen, points[index].X - 1, points[index].Y - 1, 3, 3);
                    }
                }
                return true;
            }
            if (_pBrush != null)
            {
                _pGraphics.FillPolygon(_pBrush, points);
            }
            if (_pPen != null)
            {
                _pGraphics.DrawPolygon(_pPen, points);
            }
            return true;
        }

        /// <summary>
        /// Starts from the common node built by the base class and adds one child per vertex, with
        /// X written to the lon attribute and Y to the lat attribute as decimal integer text. A
        /// null vertex list gives the common node with no children. The children are built first
        /// and appended afterwards in index order, which is the order GetDataFromXmlNode requires.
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
        /// Returns null for a null node, a type tag other than Polygon, or a node with no children.
        /// It also returns null as soon as any child is out of sequence or malformed, so a partial
        /// polygon is never returned.
        /// </summary>
        public static CObjectDrawPrimitivePolygon GetDataFromXmlNode(XmlNode _xmlNode)
        {
            int index;
            int x;
            if (_xmlNode == null)
            {
                return null;
            }
            int id = 0;
            if (CObjectDrawPrimitive.GetDataFromXmlNode(_xmlNode, out id) != _e_TypeDrawPrimitive.Polygon)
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
            CObjectDrawPrimitivePolygon polygon = new CObjectDrawPrimitivePolygon(id);
            for (index = 0; index < childNodes.Count; index++)
            {
                // Names must run Point0, Point1, … exactly; for example, children named Point0
                // then Point2 fail at index 1, and any other child node in the list fails too.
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
                x = -1;
                // A missing attribute makes GetNamedItem return null, and reading its Value
                // throws; text that is not an integer makes Convert.ToInt32 throw. Both cases end
                // up here and return null.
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
                polygon.AddPointInPolyline(point);
            }
            return polygon;
        }

        /// <summary>
        /// Returns the first vertex in list order whose screen position is within one pixel of the
        /// given point on both axes. For example, a point at screen (100,50) matches a vertex at
        /// (101,49) but not one at (102,50). The stored coordinate instance is returned, not a new
        /// one.
        /// </summary>
        public override CLocalCoordinate GetUpperPoint(CLocalCoordinate _pPoint, COperationAboveCoords _pOperationAboveCoords)
        {
            if (this.pListLines == null)
            {
                return null;
            }
            Point point = _pOperationAboveCoords.LocalToScreen(_pPoint);
            for (int i = 0; i < this.pListLines.Count; i++)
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
        /// Returns the centre of the cached bounding box, not the mean of the vertices. It depends
        /// on pBorderRect being non-null whenever the list has points, which AddPointInPolyline and
        /// RemovePointFromPolyline maintain.
        /// </summary>
        public override CLocalCoordinate GetCenter()
        {
            if (this.pListLines == null)
            {
                return null;
            }
            if (this.pListLines.Count == 0)
            {
                return null;
            }
            return this.pBorderRect.Center;
        }

        /// <summary>
        /// Returns the cached rectangle instance itself; it is null when there are no vertices.
        /// </summary>
        public override CMapRect GetRect()
        {
            return this.pBorderRect;
        }

        /// <summary>
        /// The list is created lazily, so at least one point must have been added before this is
        /// called.
        /// </summary>
        public override CLocalCoordinate[] GetPoints()
        {
            return this.pListLines.ToArray();
        }

        /// <summary>
        /// Layout: the parent bytes, an Int32 vertex count, then each vertex's own bytes in order.
        /// With no vertices, the 4 bytes after the parent bytes stay zero, which reads back as a
        /// count of 0. With 3 vertices of 8 bytes each, the length is parent + 4 + 24.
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
            // BitConverter uses the machine's byte order, the same order BitConverter.ToInt32 uses
            // in LoadFromBinaryBuffer.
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
        /// The polygon counts as visible when its cached bounding box crosses _pRect. A null
        /// rectangle always gives false.
        /// </summary>
        public override bool IsPrimitiveInRect(CMapRect _pRect)
        {
            if (_pRect == null)
            {
                return false;
            }
            return _pRect.IsCrossingWithRects(this.pBorderRect);
        }

        /// <summary>
        /// Returns -1 for every input.
        /// </summary>
        public int IndexPieceFromPoint(CGeoCoordinate _pPoint)
        {
            return -1;
        }

        /// <summary>
        /// Creates the list on first use and appends at the end, then rescans all vertices for the
        /// bounding box, so adding n points one by one costs on the order of n² comparisons.
        /// </summary>
        public void AddPointInPolyline(CLocalCoordinate _pPoint)
        {
            if (this.pListLines == null)
            {
                this.pListLines = new List<CLocalCoordinate>();
            }
            this.pListLines.Add(_pPoint);
            this.CalculateBorderRect();
        }

        /// <summary>
        /// Returns false, leaving the polygon unchanged, when there is no list or when the index is
        /// outside 0..Count-1. After a removal the bounding box is rebuilt; removing the last
        /// vertex sets it to null, and GetCenter then returns null.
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
                this.CalculateBorderRect();
                return false;
            }
            this.CalculateBorderRect();
            return true;
        }

        /// <summary>
        /// Returns null when there are no vertices; otherwise it returns the stored first vertex.
        /// </summary>
        public CLocalCoordinate GetFirstPoint()
        {
            if (this.pListLines == null)
            {
                return null;
            }
            if (this.pListLines.Count <= 0)
            {
                return null;
            }
            return this.pListLines[0];
        }
    }
}

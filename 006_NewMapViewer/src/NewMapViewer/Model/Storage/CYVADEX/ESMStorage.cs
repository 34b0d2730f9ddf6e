/*
 * Builds a map storage from a file read by the ESM parser. It copies the map id, name and version,
 * and sets up a Mercator projection from the parser's UTM zone and the centre of the map
 * rectangle. It then moves every building, river, road segment and text label point into a frame
 * centred on that point and scaled by ten. Buildings, the road network and text labels each become
 * an overlay, and the road network's bounds become the storage's bounding rectangle. The WKT
 * helpers read tab-separated geometry lines into primitives and road segments and project each
 * coordinate through the same Projection, so the constructor must have set it first.
 */
using System.Collections.Generic;
using System.Drawing;
using NewMapViewer.Abstract;
using NewMapViewer.Model.QTree;
using NewMapViewer.Model.Storage.CYVADEX;
using NewMapViewer.Model.VectorMap.CYVADEX;
using NewMapViewer.Model.VectorMap.CYVADEX.Projection;
using NewMapViewer.Model.Projection;
using System;
using System.Globalization;
using System.IO;
using System.Text;
using NewMapViewer.Model.ESM;
using Parser = NewMapViewer.Model.ESM.Parser;

namespace NewMapViewer.Model.Storage.CYVADEX
{
    class ESMStorage: IMapStorage
    {
        public string Id { get; private set; }
        public string MapName { get; private set; }
        public string MapVersion { get; private set; }
        private IQuadTree<IMapObject> quadTree;

        public ESMStorage(string mapFilePath)
        {
            // Any failure is written to the console and then rethrown, so no storage object comes
            // back with null overlays, projection or bounding rectangle.
            try
            {
                var parser = new Model.ESM.Parser();
                parser.Parse(mapFilePath);
                this.Id = parser.MapId;
                this.MapName = parser.MapName;
                this.MapVersion = parser.MapVersion.ToString();

                this.Overlays = new List<IVectorOverlay>();

                // mapLeft and mapTop hold the centre of MapRect, not its corner: for X = 1000 and
                // Width = 400, mapLeft = 1000 + (int)200.0 = 1200, and for an odd width the half
                // unit is cut off by the int cast.
                int mapLeft, mapTop;
                mapLeft = parser.MapRect.X + (int) (0.5d*parser.MapRect.Width);
                mapTop = parser.MapRect.Y + (int) (0.5d*parser.MapRect.Height);

                // The projection is centred on the same point that the loops below subtract, so
                // projected points and shifted points share one origin.
                this.Projection = new MapProjMerc(parser.UTMZone, mapLeft, mapTop);

                if (parser.Buildings != null)
                {
                    foreach (var b in parser.Buildings)
                    {
                        if (b != null)
                        {
                            for (int i = 0; i < b.Points.Length; i++)
                            {
                                // Each point is shifted so the map centre becomes the origin and
                                // is then multiplied by 10; with mapLeft = 1200, an X of 1250
                                // becomes (1250 - 1200) * 10 = 500. The array is changed in place,
                                // so RecalcRect must follow to bring Rect in line with the new
                                // points.
                                b.Points[i] = new Point((b.Points[i].X - mapLeft) * 10,(b.Points[i].Y - mapTop) * 10);
                            }
                            b.RecalcRect();
                        }
                    }
                    this.Overlays.Add(new BuildingsOverlay(parser.Buildings));
                    parser.Buildings.Clear();
                }
                if (parser.Rivers != null)
                {
                    foreach (var b in parser.Rivers)
                    {
                        if (b != null)
                        {
                            for (int i = 0; i < b.Points.Length; i++)
                            {
                                b.Points[i] = new Point((b.Points[i].X - mapLeft) * 10,
                                                   (b.Points[i].Y - mapTop) * 10);
                            }
                            b.RecalcRect();
                        }
                    }
                    parser.Rivers.Clear();
                }
                if (parser.RoadSegments != null)
                {
                    foreach (var b in parser.RoadSegments)
                    {
                        if (b != null)
                        {
                            for (int i = 0; i < b.Points.Length; i++)
                            {
                                b.Points[i] = new Point((b.Points[i].X - mapLeft) * 10,
                                                   (b.Points[i].Y - mapTop) * 10);
                            }
                            b.RecalcRect();
                        }
                    }
                    var network = new TransportNet(parser.RoadSegments);
                    // BoundingRect comes from the road network alone; when the parser returns no
                    // road segments it keeps its default empty rectangle at the origin.
                    this.BoundingRect = network.BoundingRect;
                    this.Overlays.Add(network);
                    parser.RoadSegments.Clear();
                }
                if (parser.TextLabels != null)
                {
                    foreach (var b in parser.TextLabels)
                    {
                        if (b != null)
                        {
                            for (int i = 0; i < b.Points.Length; i++)
                            {
                                b.Points[i] = new Point((b.Points[i].X - mapLeft) * 10,
                                                   (b.Points[i].Y - mapTop) * 10);
                            }
                            b.RecalcRect();
                        }
                    }
                    this.Overlays.Add(new TextLabelOverlay(parser.TextLabels));
                }

                // Clearing the local reference makes the parser unreachable from here before the
                // forced collection runs.
                parser = null;
                GC.Collect();
            }
            catch (Exception e)
            {
                // The bare throw below rethrows the same exception object with its original stack
                // trace.
                Console.WriteLine("ERROR: <ESMStorage:..ctr> " + e.Message);
                Console.WriteLine(e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// The comparisons are strict, so rectangles that only share an edge do not overlap: X 0 to
        /// 10 against X 10 to 20 fails on 10 &lt; 10.
        /// </summary>
        private bool Overlap(RectangleF rect1, RectangleF rect2)
        {
            return rect1.Y < rect2.Bottom
                   && rect1.Bottom > rect2.Y
                   && rect1.X < rect2.Right
                   && rect1.Right > rect2.X;
        }

        #region Properties

        public IMapProjection Projection { get; private set; }
        public List<IVectorOverlay> Overlays { get; private set; }
        public Rectangle BoundingRect { get; private set; }
        #endregion

        #region Methods

        /// <summary>
        /// Lazily yields objects from a tab-separated file whose first column is a numeric type and
        /// whose second is a WKT geometry; the file is opened only when enumeration starts and
        /// closed when it ends or the enumerator is disposed. Types of 1000 and above are read as
        /// multipolygons, one Primitive per ring, types 100 to 999 as line strings, and lower types
        /// are skipped. One counter numbers every yielded object of both kinds, starting at 1.
        /// </summary>
        private IEnumerable<IMapObject> ReadFromWKTFile(string path)
        {
            int identCounter = 0;
            using (var reader = new StreamReader(path, Encoding.Default))
            {

                for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
                {
                    // RemoveEmptyEntries makes runs of tabs act as a single separator.
                    var parts = line.Split(new[] { '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    //OID, Geometry
                    int objectType = int.Parse(parts[0]);
                    string geometryWKT = parts[1];
                    if (objectType >= 1000)
                    {
                        var polygon = this.ParseMultipolygon(geometryWKT);
                        foreach (var localPoints in polygon)
                        {
                            // The id is taken before the size check, so a dropped ring still uses
                            // up a number.
                            var primitive = new Primitive(++identCounter, objectType, GeoListToProjArray(localPoints));
                            // Rings with two or fewer points after conversion are skipped; a
                            // closed WKT triangle of four points keeps three and passes.
                            if (primitive.Points.Length <= 2)
                            {
                                continue;
                            }
                            yield return primitive;
                        }
                    }
                    else if (objectType >= 100)
                    {
                        yield return new RoadSegment(++identCounter, objectType, this.ParseLinestring(geometryWKT));
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Projects every point except the last into map coordinates with Y negated. A WKT ring
        /// repeats its first point at the end, so the result holds each vertex once: a list of 4
        /// points gives an array of 3.
        /// </summary>
        private Point[] GeoListToProjArray(LinkedList<GeoPoint> list)
        {
            Point[] arr = new Point[list.Count - 1];

            int i = 0;

            foreach (var item in list)
            {
                if (i == arr.Length)
                    break;
                // Relies on Projection already being set by the constructor.
                var temp = Projection.Project(item);
                arr[i++] = new Point(temp.X, -temp.Y);
            }

            return arr;
        }

        /// <summary>
        /// Парсит строку WKT объекта типа мультиполигон, возвращает список геометрически точек, упорядоченных в том же порядке, где они и идут
        /// </summary>
        private LinkedList<LinkedList<GeoPoint>> ParseMultipolygon(string geometryWKT)
        {
            // Strips the keyword, removes every "((", trims outer parentheses and splits rings on
            // ")),": "MULTIPOLYGON (((1 2, 3 4, 1 2)), ((5 6, 7 8, 5 6)))" becomes "1 2, 3 4, 1 2"
            // and " 5 6, 7 8, 5 6".
            var linesWKT = geometryWKT.Replace("MULTIPOLYGON", "").Trim().Replace("((", "").Trim(new[] { '(', ')' }).Split(new[] { ")),"  }, StringSplitOptions.RemoveEmptyEntries);

            var list = new LinkedList<LinkedList<GeoPoint>>();

            for (int i = 0; i < linesWKT.Length; i++)
            {
                var geoList = new LinkedList<GeoPoint>();

                foreach (var item in linesWKT[i].Split((new[] { ',' })))
                {
                    var partsWkt = item.Trim().Split(new[] { ' ' });
                    try
                    {
                        // The invariant culture makes '.' the decimal separator whatever the
                        // system locale.
                        geoList.AddLast(new GeoPoint(
                            double.Parse(partsWkt[0], CultureInfo.InvariantCulture), 
                            double.Parse(partsWkt[1], CultureInfo.InvariantCulture)));
                    }
                    catch
                    {
                        // A single coordinate that fails to parse makes the whole multipolygon
                        // null, not just that ring.
                        return null;
                    }
                }
                list.AddLast(geoList);
            }

            return list;
        }

        /// <summary>
        /// Возвращает список map-точек, соответсвующих Wkt представлению
        /// </summary>
        /// <param name="wkt">Строка Wkt, описывающая LINESTRING</param>
        private Point[] ParseLinestring(string wkt)
        {
            // "LINESTRING(" is 11 characters, so the substring drops that prefix and the final
            // ')': "LINESTRING(1 2,3 4)" gives "1 2,3 4". A space before the parenthesis would
            // shift this cut by one character.
            var pointStrings = wkt.Substring(11, wkt.Length - 12).Split(new[] { ',' });

            var mapPoints = new Point[pointStrings.Length];

            for (int i = 0; i < mapPoints.Length; i++)
            {
                var pointStringParts = pointStrings[i].Trim().Split(new[] { ' ' });
                try
                {
                    GeoPoint geoPoint = new GeoPoint(
                    double.Parse(pointStringParts[0], CultureInfo.InvariantCulture),
                    double.Parse(pointStringParts[1], CultureInfo.InvariantCulture));

                    var mapPoint = Projection.Project(geoPoint);
                    // Y is negated here as in GeoListToProjArray, so line strings and polygons
                    // share one orientation.
                    mapPoints[i] = new Point(mapPoint.X, -mapPoint.Y);
                }
                catch
                {
                    // One bad point makes the whole line null.
                    return null;
                }
            }
            return mapPoints;
        }
        #endregion
    }
}

/*
 * Draws the road network as a map overlay. The constructor computes a bounding box over all road
 * points, puts every segment into a quad tree and keeps roads of type below 10 in a separate list.
 * Render picks the main-road list at high scales and a quad tree query otherwise; both draw
 * methods group segments into one path per road type, stroke wide gray outlines first, then stroke
 * the fills in a fixed type order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using NewMapViewer.Model.VectorMap.CYVADEX;
using NewMapViewer.Model.Storage.CYVADEX;
using NewMapViewer.Model.QTree;

namespace NewMapViewer.Model.Storage.CYVADEX
{
    class TransportNet : IVectorOverlay
    {
        //all road segments
        IQuadTree<RoadSegment> roadQuadTree;

        //main roads: w/o streets and pedestrian ways
        List<RoadSegment> mainRoads = new List<RoadSegment>();

        /// <summary>
        /// Static, so every instance shares it for pens and for the maximum visible scale of each
        /// road type.
        /// </summary>
        static HighwayManager highwayManager = new HighwayManager();

        static Color[] roadColors;

        public TransportNet(IEnumerable<RoadSegment> roadList)
        {
            // roadList is enumerated twice, first for the bounds and then to fill the tree, so it
            // must yield the same segments both times.
            int minX = int.MaxValue;
            int maxX = int.MinValue;
            int minY = int.MaxValue;
            int maxY = int.MinValue;

            foreach (RoadSegment road in roadList)
            {
                foreach (Point point in road.Points)
                {
                    if (point.X < minX) minX = point.X;
                    if (point.Y < minY) minY = point.Y;

                    if (point.X > maxX) maxX = point.X;
                    if (point.Y > maxY) maxY = point.Y;
                }
            }

            //for adding borders to map
            BoundingRect = new Rectangle(minX - 1, minY - 1, maxX - minX + 1, maxY - minY + 1);

            //create q-tree
            roadQuadTree = new QuadTree<RoadSegment>(BoundingRect);

            foreach (RoadSegment road in roadList)
            {
                // Types 0 to 9 go to mainRoads as well; every road goes into the tree.
                if (road.ObjectType < 10)
                {
                    //main roads
                    mainRoads.Add(road);
                }

                roadQuadTree.Insert(road);
            }

            // The widest range, 0 to Double.MaxValue.
            MaxRenderingScale = Double.MaxValue;
            MinRenderingScale = 0;

            Visible = Enable = true;
        }

        #region IMapOverlay Members

        public bool Visible { get; set; }
        public bool Enable { get; set; }

        public void Render(Graphics g, Rectangle visibleRect, double scale)
        {
            // Above scale 4000 only main roads are drawn, unless there are none, in which case the
            // quad tree is queried as at lower scales.
            if (scale > 4000 && mainRoads.Count != 0)
            {
                //draw only main roads
                DrawOverlap(mainRoads, g, visibleRect, scale);
                return;
            }

            // Here the tree is queried with visibleRect, and DrawAll runs no Overlap test of its
            // own.
            DrawAll(roadQuadTree.Query(visibleRect), g, visibleRect, scale);
        }

        #endregion


        #region IMapOverlay Members

        public double MinRenderingScale { get; set; }
        public double MaxRenderingScale { get; set; }
        public Rectangle BoundingRect { get; private set; }

        #endregion

        private void DrawOverlap(IEnumerable<RoadSegment> roadList, Graphics g, Rectangle visibleRect, double scale)
        {
            // Each road type gets its own GraphicsPath, so each type is stroked in one call.
            // ObjectType is used as the array index and must lie in 0..15.
            g.Clip = new Region(visibleRect);

            GraphicsPath[] paths = new GraphicsPath[16];

            for (int i = 0; i < paths.Length; ++i)
            {
                paths[i] = new GraphicsPath();   //one path for one road type
            }

            foreach (RoadSegment road in roadList)
            {
                int type = road.ObjectType;

                // Skips types whose maximum visible scale from highwayManager is below the current
                // scale.
                if (!RoadIsVisible((HighwayTypes)(byte)type, scale)) continue;

                // mainRoads is not spatially filtered, so each segment is tested against
                // visibleRect here.
                if (road.Overlap(visibleRect))
                {
                    // StartFigure keeps each segment a separate polyline, so consecutive segments
                    // in one path are not joined.
                    paths[type].StartFigure();
                    paths[type].AddLines(road.Points);
                }
            }

            //draw outlines for main roads
            Pen mainRoadOutlines = new Pen(Color.Gray, 5000);
            mainRoadOutlines.LineJoin = LineJoin.Round;
            mainRoadOutlines.EndCap = mainRoadOutlines.StartCap = LineCap.Round;

            // Outlines are stroked first and wider than the fills, leaving a gray border. The
            // start index is 8 above scale 5000, 9 above 1000, else 15; at scale 3000, types 9
            // down to 0 get outlines. Width starts at 5000 and, once i falls below 9, is set to
            // 18000 and stays there.
            if (scale < 6000)
            {
                for (int i = scale > 5000 ? 8 : (scale > 1000 ? 10 : paths.Length) - 1; i >= 0; --i)
                {
                    if (i < 9)
                    {
                        mainRoadOutlines.Width = 18000;
                    }

                    g.DrawPath(mainRoadOutlines, paths[i]);
                }
            }

            // Later types paint over earlier ones: types 15 to 9 come first, then odd and then
            // even main types, leaving type 0 on top.
            foreach (byte type in order)
            {
                if (paths[type].PointCount == 0) continue;

                Pen pen = highwayManager.GetPen((HighwayTypes)type);

                pen.LineJoin = LineJoin.Round;
                pen.EndCap = pen.StartCap = LineCap.Round;

                // Main types get width 14000; other types get 4200 below scale 1000, otherwise
                // width 1.
                if (type < 9)
                {
                    pen.Width = 14000;
                }
                else if (scale < 1000)
                {
                    pen.Width = 4200;
                }
                else
                {
                    pen.Width = 1;
                }

                g.DrawPath(pen, paths[type]);
            }

            // The paths are rebuilt on every render, so they are disposed here each time.
            for (int i = 0; i < paths.Length; ++i)
            {
                paths[i].Dispose();
                paths[i] = null;
            }
        }

        private void DrawAll(IEnumerable<RoadSegment> roadList, Graphics g, Rectangle visibleRect, double scale)
        {
            // Same steps as DrawOverlap without the per-segment Overlap test, for segments already
            // picked by the quad tree query.
            g.Clip = new Region(visibleRect);

            GraphicsPath[] paths = new GraphicsPath[16];

            for (int i = 0; i < paths.Length; ++i)
            {
                paths[i] = new GraphicsPath();   //one path for one road type
            }

            foreach (RoadSegment road in roadList)
            {
                int type = road.ObjectType;

                if (!RoadIsVisible((HighwayTypes)(byte)type, scale)) continue;

                paths[type].StartFigure();
                paths[type].AddLines(road.Points);
            }

            //draw outlines for main roads
            Pen mainRoadOutlines = new Pen(Color.FromArgb(255, Color.Gray), 5000);
            mainRoadOutlines.LineJoin = LineJoin.Round;
            mainRoadOutlines.EndCap = mainRoadOutlines.StartCap = LineCap.Round;

            if (scale < 6000)
            {
                for (int i = scale > 5000 ? 8 : (scale > 1000 ? 10 : paths.Length) - 1; i >= 0; --i)
                {
                    if (i < 9)
                    {
                        mainRoadOutlines.Width = 18000;
                    }

                    g.DrawPath(mainRoadOutlines, paths[i]);
                }
            }

            foreach (byte type in order)
            {
                if (paths[type].PointCount == 0) continue;

                Pen pen = highwayManager.GetPen((HighwayTypes)type);

                pen.LineJoin = LineJoin.Round;
                pen.EndCap = pen.StartCap = LineCap.Round;

                if (type < 9)
                {
                    pen.Width = 14000;
                }
                else if (scale < 1000)
                {
                    pen.Width = 4200;
                }
                else
                {
                    pen.Width = 1;
                }

                g.DrawPath(pen, paths[type]);
            }

            for (int i = 0; i < paths.Length; ++i)
            {
                paths[i].Dispose();
                paths[i] = null;
            }
        }

        /// <summary>
        /// Stroke order of road types; each of 0..15 appears exactly once.
        /// </summary>
        static byte[] order = { 15, 14, 13, 12, 11, 10, 9, 7, 5, 3, 1, 8, 6, 4, 2, 0 };

        private Pen CreatePen(int roadType, double scale)
        {
            // Uses GetPenColor and GetPenWidth, with the same round joins and caps as the pens in
            // the draw methods.
            Pen pen = new Pen(GetPenColor(roadType, scale), GetPenWidth(roadType, scale));

            pen.LineJoin = LineJoin.Round;
            pen.EndCap = pen.StartCap = LineCap.Round;

            return pen;
        }

        private Color GetPenColor(int roadType, double scale)
        {
            // The scale does not affect the color; InitRoadColors must have filled roadColors, and
            // roadType must lie in 0..16.
            return roadColors[roadType];
        }

        private float GetPenWidth(int roadType, double scale)
        {
            // The width is 6000 below scale 1000 and 20000 otherwise, whatever the road type.
            if (scale < 1000) return 6000;
            return 20000;
        }

        private bool RoadIsVisible(HighwayTypes type, double scale)
        {
            // With a maximum of 5000, a road is drawn at scale 5000 but not at 5001.
            return scale <= highwayManager.GetMaxVisibleScale(type);
        }

        private void InitRoadColors()
        {
            // The array has 17 slots, indexed 0..16.
            roadColors = new Color[17];

            // Every slot gets the same color, so all road types share one color.
            roadColors[0] = Color.FromArgb(128, 155, 192);
            roadColors[1] = Color.FromArgb(128, 155, 192);
            roadColors[2] = Color.FromArgb(128, 155, 192);
            roadColors[3] = Color.FromArgb(128, 155, 192);
            roadColors[4] = Color.FromArgb(128, 155, 192);
            roadColors[5] = Color.FromArgb(128, 155, 192);
            roadColors[6] = Color.FromArgb(128, 155, 192);
            roadColors[7] = Color.FromArgb(128, 155, 192);
            roadColors[8] = Color.FromArgb(128, 155, 192);
            roadColors[9] = Color.FromArgb(128, 155, 192);
            roadColors[10] = Color.FromArgb(128, 155, 192);
            roadColors[11] = Color.FromArgb(128, 155, 192);
            roadColors[12] = Color.FromArgb(128, 155, 192);
            roadColors[13] = Color.FromArgb(128, 155, 192);
            roadColors[14] = Color.FromArgb(128, 155, 192);
            roadColors[15] = Color.FromArgb(128, 155, 192);
            roadColors[16] = Color.FromArgb(128, 155, 192);
        }

    }
}

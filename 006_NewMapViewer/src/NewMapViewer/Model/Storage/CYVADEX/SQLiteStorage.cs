/*
 * Builds a map storage from a database opened by SQLiteDataManager with the given key, taking the
 * map id, name, version and the UTM zone for a Mercator projection centred on the map rectangle.
 * Like the ESM storage, it shifts every point of buildings, rivers, road segments and text labels
 * so that the centre becomes the origin, scales by ten and recomputes each rectangle. It then adds
 * road network, buildings and text label overlays in that order and takes the bounding rectangle
 * from the road network.
 */
using System.Collections.Generic;
using System.Drawing;
using NewMapViewer.Abstract;
using NewMapViewer.Model.Data;
using NewMapViewer.Model.QTree;
using NewMapViewer.Model.VectorMap.CYVADEX;
using NewMapViewer.Model.VectorMap.CYVADEX.Projection;
using NewMapViewer.Model.Projection;
using System;

namespace NewMapViewer.Model.Storage.CYVADEX
{
    class SQLiteStorage : IMapStorage
    {
        public string Id { get; private set; }
        public string MapName { get; private set; }
        public string MapVersion { get; private set; }
        private IQuadTree<IMapObject> quadTree;

        public SQLiteStorage(string mapFilePath, string key)
        {
            // Nothing here catches exceptions or checks the lists for null, so a failed open or a
            // null list throws straight to the caller.
            var database = SQLiteDataManager.Create(mapFilePath, key);
            this.Id = database.MapId;
            this.MapName = database.MapName;
            this.MapVersion = database.MapVersion.ToString();

            this.Overlays = new List<IVectorOverlay>();

            int mapLeft, mapTop;
            // These are the centre of MapRect: X 0 with Width 2000 gives mapLeft 1000.
            mapLeft = database.MapRect.X + (int)(0.5d * database.MapRect.Width);
            mapTop = database.MapRect.Y + (int)(0.5d * database.MapRect.Height);

            this.Projection = new MapProjMerc(database.UTMZone, mapLeft, mapTop);

            foreach (var b in database.Buildings)
            {
                for (int i = 0; i < b.Points.Length; i++)
                {
                    // With mapTop = 300, a Y of 298 becomes (298 - 300) * 10 = -20; RecalcRect
                    // then refits the rectangle to the moved points.
                    b.Points[i] = new Point((b.Points[i].X - mapLeft) * 10, (b.Points[i].Y - mapTop) * 10);
                }
                b.RecalcRect();
            }
            foreach (var b in database.Rivers)
            {
                for (int i = 0; i < b.Points.Length; i++)
                {
                    b.Points[i] = new Point((b.Points[i].X - mapLeft) * 10,(b.Points[i].Y - mapTop) * 10);
                }
                b.RecalcRect();
            }

            foreach (var b in database.RoadSegments)
            {
                for (int i = 0; i < b.Points.Length; i++)
                {
                    b.Points[i] = new Point((b.Points[i].X - mapLeft) * 10, (b.Points[i].Y - mapTop) * 10);
                }
                b.RecalcRect();
            }
            foreach (var b in database.TextLabels)
            {
                for (int i = 0; i < b.Points.Length; i++)
                {
                    b.Points[i] = new Point((b.Points[i].X - mapLeft) * 10, (b.Points[i].Y - mapTop) * 10);
                }
                b.RecalcRect();
            }

            var transportNet = new TransportNet(database.RoadSegments);
            this.Overlays.Add(transportNet);
            this.Overlays.Add(new BuildingsOverlay(database.Buildings));
            this.Overlays.Add(new TextLabelOverlay(database.TextLabels));
            // Only road segments decide the bounding rectangle; buildings and labels outside it do
            // not widen it.
            this.BoundingRect = transportNet.BoundingRect;

            database.Buildings.Clear();
            database.Rivers.Clear();
            database.RoadSegments.Clear();
            database = null;
            // With the local reference gone, the forced collection can run without this method
            // keeping the database object alive.
            GC.Collect();
        }

        #region Properties

        public IMapProjection Projection { get; private set; }
        public List<IVectorOverlay> Overlays { get; private set; }
        public Rectangle BoundingRect { get; private set; }
        #endregion
    }
}

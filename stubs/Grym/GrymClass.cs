// Stand-in for the Grym (2GIS) map application reached through COM: GrymClass, its installed city
// bases, the views opened on them (map frame, object factory, database) and the map's layers and
// graphics. Nothing is drawn and no city data ships: a base has the buildings put in its Buildings
// list (none by default), the map keeps its visible rectangle, the callouts added to it and the
// shapes its plugin layers give on each Invalidate.
namespace CysaVel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;

    public class GrymClass : Grym
    {
        /// <summary>
        /// The city bases installed: the names in GRYM_BASES (comma-separated), else one base.
        /// </summary>
        public static readonly List<BaseReference> InstalledBases =
            (Environment.GetEnvironmentVariable("GRYM_BASES") ?? "Grym").Split(',').Select(n => new BaseReference(n.Trim())).ToList();

        private static readonly Dictionary<BaseReference, BaseView> views = new Dictionary<BaseReference, BaseView>();

        public IBaseCollection BaseCollection { get { return new BaseCollection(); } }

        /// <summary>
        /// There is no Grym process here.
        /// </summary>
        public int ProcessId { get { return 0; } }

        public IBaseViewThread GetBaseView(IBaseReference pBase, bool bCreateNew, bool bActivate)
        {
            BaseReference reference = (BaseReference)pBase;
            lock (views)
            {
                BaseView view;
                if (!views.TryGetValue(reference, out view) && bCreateNew)
                    views[reference] = view = new BaseView(reference);
                return view;
            }
        }
    }

    public class BaseReference : IBaseReference
    {
        public readonly List<Building> Buildings = new List<Building>();
        public BaseReference(string name) { Name = name; }
        public string Name { get; private set; }
    }

    public class Building : IDataRow, IFeature
    {
        public Building(string city, string street, string number, double lon, double lat)
        {
            City = city;
            Street = street;
            Number = number;
            CenterPoint = MercatorTransformation.ToLocal(lon, lat);
        }
        public string City { get; private set; }
        public string Street { get; private set; }
        public string Number { get; private set; }
        public IMapPoint CenterPoint { get; private set; }
    }

    internal class BaseCollection : IBaseCollection
    {
        public IBaseReference FindBase(string bsName)
        {
            return GrymClass.InstalledBases.FirstOrDefault(b => b.Name == bsName);
        }
        public IBaseIterator GetBaseIterator() { return new BaseIterator(); }
    }

    internal class BaseIterator : IBaseIterator
    {
        private readonly BaseReference[] bases = GrymClass.InstalledBases.ToArray();
        private int next;
        public IBaseReference GetNext() { return next < bases.Length ? bases[next++] : null; }
    }

    public class BaseView : IBaseViewThread, IBaseViewFrame
    {
        private readonly MapClass map = new MapClass();
        private readonly Database database;
        public BaseView(BaseReference reference) { database = new Database(reference); }

        public IBaseViewFrame Frame { get { return this; } }
        public IMap Map { get { return map; } }
        public IGrymObjectFactory Factory { get { return new ObjectFactory(); } }
        public IDatabase Database { get { return database; } }
    }

    internal class Database : IDatabase
    {
        private readonly BaseReference reference;
        public Database(BaseReference reference) { this.reference = reference; }

        public IQuery CreateQuery(string bsQueryType)
        {
            return bsQueryType == "map_building" ? new BuildingQuery(reference) : null;
        }
    }

    /// <summary>
    /// Finds the base's buildings whose city, street and number equal the criteria given
    /// (case-insensitive); Execute fails when none does.
    /// </summary>
    internal class BuildingQuery : IQuery
    {
        private readonly BaseReference reference;
        private readonly Dictionary<string, string> criteria = new Dictionary<string, string>();
        private Queue<Building> found;
        public BuildingQuery(BaseReference reference) { this.reference = reference; }

        public void AddCriterion(string bsName, string bsValue) { criteria[bsName] = bsValue; }

        public void Execute()
        {
            found = new Queue<Building>(reference.Buildings.Where(b => Matches("city", b.City) && Matches("street", b.Street) && Matches("number", b.Number)));
            if (found.Count == 0)
                throw new COMException("No building matches the query", unchecked((int)0x80004005));
        }

        private bool Matches(string name, string value)
        {
            string wanted;
            return !criteria.TryGetValue(name, out wanted) || String.Equals((wanted ?? "").Trim(), value, StringComparison.OrdinalIgnoreCase);
        }

        public IDataRow Fetch() { return found != null && found.Count > 0 ? found.Dequeue() : null; }
    }

    /// <summary>
    /// Local map units are metres of the spherical Mercator projection.
    /// </summary>
    internal class MercatorTransformation : IMapCoordinateTransformationGeo
    {
        private const double R = 6378137;

        public static MapPoint ToLocal(double lon, double lat)
        {
            return new MapPoint(R * lon * Math.PI / 180, R * Math.Log(Math.Tan(Math.PI / 4 + lat * Math.PI / 360)));
        }

        public IMapPoint GeoToLocal(IMapPoint pSrcGeo) { return ToLocal(pSrcGeo.X, pSrcGeo.Y); }

        public IMapPoint LocalToGeo(IMapPoint pSrcLocal)
        {
            return new MapPoint(pSrcLocal.X / R * 180 / Math.PI, (2 * Math.Atan(Math.Exp(pSrcLocal.Y / R)) - Math.PI / 2) * 180 / Math.PI);
        }

        public string Spheroid { get { return "WGS 84"; } }
    }

    public class MapPoint : IMapPoint
    {
        public MapPoint(double x, double y) { X = x; Y = y; }
        public double X { get; private set; }
        public double Y { get; private set; }
    }

    public class MapRect : IMapRect
    {
        public MapRect(double minX, double minY, double maxX, double maxY) { MinX = minX; MinY = minY; MaxX = maxX; MaxY = maxY; }
        public double MinX { get; private set; }
        public double MinY { get; private set; }
        public double MaxX { get; private set; }
        public double MaxY { get; private set; }
        public double Width { get { return MaxX - MinX; } }
        public double Height { get { return MaxY - MinY; } }
    }

    public class DevPoint : IDevPoint
    {
        public DevPoint(int x, int y) { X = x; Y = y; }
        public int X { get; private set; }
        public int Y { get; private set; }
    }

    public class DevRect : IDevRect
    {
        public DevRect(int minX, int minY, int maxX, int maxY) { MinX = minX; MinY = minY; MaxX = maxX; MaxY = maxY; }
        public int MinX { get; private set; }
        public int MinY { get; private set; }
        public int MaxX { get; private set; }
        public int MaxY { get; private set; }
    }

    public class DevSize : IDevSize
    {
        public DevSize(int width, int height) { Width = width; Height = height; }
        public int Width { get; private set; }
        public int Height { get; private set; }
    }
}

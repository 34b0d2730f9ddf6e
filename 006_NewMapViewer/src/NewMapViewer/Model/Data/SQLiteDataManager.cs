/*
 * Loads a password-protected SQLite map file into an in-memory map model that implements
 * IDataManager. Create opens one connection and reads the JSON start_info record for map identity
 * and bounds. It then fills road segments through TransportNetConfigurator, building and river
 * outlines, text labels and address text, and closes the connection before returning. Each table
 * loader runs its own SELECT * query and reads columns by position, and geometry blobs are decoded
 * by ReadWkGeometry and then turned into integer drawing points. Most loaders catch errors and
 * return an empty collection, but failures in the start_info read and in the transport-net edge
 * read escape Create.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using Newtonsoft.Json;
using NewMapViewer.Model.Storage.CYVADEX;
using WellKnow;

namespace NewMapViewer.Model.Data
{
    /// <summary>
    /// Instances are filled by Create; every property has a private setter, so outside code cannot
    /// change a loaded map.
    /// </summary>
    internal class SQLiteDataManager : IDataManager
    {

        #region Properties
        public string MapId { get; private set; }
        public string MapName { get; private set; }
        /// <summary>
        /// Parsed from the start_info version string with System.Version, so "2.1" gives Major 2
        /// and Minor 1; a malformed string throws out of Create.
        /// </summary>
        public System.Version MapVersion { get; private set; }
        public string MainCity { get; private set; }
        public int UTMZone { get; private set; }
        /// <summary>
        /// Built by TransportNetConfigurator.ConfigureRoadSegments from the vertex and edge tables.
        /// </summary>
        public List<RoadSegment> RoadSegments { get; private set; }
        /// <summary>
        /// Holds one entry per polygon of each building geometry, so a building made of several
        /// polygons appears several times with the same Id.
        /// </summary>
        public List<Primitive> Buildings { get; private set; }
        public List<Primitive> Rivers { get; private set; }
        /// <summary>
        /// Map bounds from start_info, stored as origin plus size rather than as min and max
        /// corners.
        /// </summary>
        public Rectangle MapRect { get; private set; }
        public List<TextLabel> TextLabels { get; private set; }
        #endregion

        #region Override
        /// <summary>
        /// Opens the database at path with key as the password, loads everything while the
        /// connection is open, and returns the filled manager. Exceptions from opening the file,
        /// from the start_info read, from the version parse or from the road-network edge read are
        /// not caught here, so Create then returns no result.
        /// </summary>
        public static SQLiteDataManager Create(string path, string key)
        {
            SQLiteDataManager ret = new SQLiteDataManager();
            using (SQLiteConnection connection = new SQLiteConnection($"Data Source = {path}; Password = {key};"))
            {
                connection.Open();
                // GetStartInfo has no catch, so a missing or empty start_info table throws out of
                // Create.
                MapConfig info = GetStartInfo(connection);
                // Addresses are grouped by building id here and applied to the building primitives
                // after those are loaded below.
                Dictionary<int, List<SQLiteAddress>> addresses = GetAddressSQLiteObjects(connection);
                ret.MapId = info.MapId;
                ret.MapName = info.MapName;
                ret.MapVersion = new System.Version(info.MapVersion);
                ret.MainCity = info.MainCity;
                ret.UTMZone = info.UTMZone;
                ret.RoadSegments = TransportNetConfigurator.ConfigureRoadSegments(connection);
                ret.Buildings = GetBuildingPrimitives(connection);
                ret.Rivers = GetRiverPrimitives(connection);
                // Converts min and max corners to origin and size, e.g. MinX 100, MaxX 400, MinY
                // 50, MaxY 250 gives a rectangle at (100, 50) with width 300 and height 200.
                ret.MapRect = new Rectangle(info.MinX, info.MinY, info.MaxX - info.MinX, info.MaxY - info.MinY);
                ret.TextLabels = GetTextLabels(connection);
                // Tracks building ids that already got text, because a multi-polygon building
                // yields several primitives sharing one Id and only the first of them receives the
                // address text.
                HashSet<int> textedPrimitives = new HashSet<int>();
                foreach (Primitive building in ret.Buildings)
                {
                    if(!textedPrimitives.Contains(building.Id) && addresses.ContainsKey(building.Id))
                    {
                        // All addresses of the building are joined in read order with " | ", e.g.
                        // addresses "A" and "B" give "A | B"; entry 0 always exists because a list
                        // is created only when an address is added to it.
                        string text = addresses[building.Id][0].Name;
                        for(int idx = 1; idx < addresses[building.Id].Count; ++idx)
                        {
                            text += " | " + addresses[building.Id][idx].Name;
                        }
                        building.Text = text;
                        textedPrimitives.Add(building.Id);
                    }
                }
            }
            return ret;
        }
        #endregion

        #region Private Methods

        #region SQLConfigurationMethods
        /// <summary>
        /// Reads each text_label row as id, text, type and a geometry that must decode to a
        /// multi-line string. There is no per-row catch, so one bad row, or a geometry of another
        /// type, clears the whole list and no labels are returned.
        /// </summary>
        private static List<TextLabel> GetTextLabels(SQLiteConnection conn)
        {
            List<TextLabel> textLabels = new List<TextLabel>();
            try
            {
                using (SQLiteCommand command = conn.CreateCommand())
                {
                    command.CommandText = SelectTextLabelQuery();
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            textLabels.Add(ConvertToTextLabel(reader.GetInt32(0), reader.GetString(1),
                                reader.GetInt32(2), (WkMultiLineString)ReadWkGeometry(reader, 3)));
                        }
                    }
                }
            }
            catch
            {
                textLabels.Clear();
            }
            return textLabels;
        }
        /// <summary>
        /// Reads building rows, taking the id from column 0 and the geometry from column 2, and
        /// expands each multipolygon into primitives with type 1000. A row whose geometry fails to
        /// read, or is not a multipolygon, is skipped by the inner catch. Only an error outside the
        /// row loop, such as a failing query, empties the result.
        /// </summary>
        private static List<Primitive> GetBuildingPrimitives(SQLiteConnection conn)
        {
            List<Primitive> primitives = new List<Primitive>();
            try
            {
                using (SQLiteCommand command = conn.CreateCommand())
                {
                    command.CommandText = SelectBuildingQuery();
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            try
                            {
                                int id = reader.GetInt32(0);
                                WkMultiPolygon wkMultiPolygon = (WkMultiPolygon)ReadWkGeometry(reader, 2);
                                primitives.AddRange(ConvertToPrimitiveList(id, 1000, wkMultiPolygon));
                            }
                            catch { }
                        }
                    }
                }
            }
            catch
            {
                primitives.Clear();
            }
            return primitives;
        }
        /// <summary>
        /// Follows the same flow as GetBuildingPrimitives but for the river table, with the
        /// geometry in column 3; every primitive cut from a river's multipolygon gets the river
        /// name from column 1 as its text.
        /// </summary>
        private static List<Primitive> GetRiverPrimitives(SQLiteConnection conn)
        {
            List<Primitive> primitives = new List<Primitive>();
            try
            {
                using (SQLiteCommand command = conn.CreateCommand())
                {
                    command.CommandText = SelectRiverQuery();
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            try
                            {
                                int id = reader.GetInt32(0);
                                string name = reader.GetString(1);
                                WkMultiPolygon wkMultiPolygon = (WkMultiPolygon)ReadWkGeometry(reader, 3);
                                List<Primitive> newPrimitives = ConvertToPrimitiveList(id, 1000, wkMultiPolygon);
                                foreach (Primitive newPrimitive in newPrimitives)
                                {
                                    newPrimitive.Text = name;
                                }
                                primitives.AddRange(newPrimitives);
                            }
                            catch { }
                        }
                    }
                }
            }
            catch
            {
                primitives.Clear();
            }
            return primitives;
        }
        /// <summary>
        /// Creates one primitive per polygon from the first ring of that polygon only, so any
        /// further rings are dropped. A multipolygon with no polygons yields an empty list, and a
        /// polygon without rings throws.
        /// </summary>
        private static List<Primitive> ConvertToPrimitiveList(int id, int type, WkMultiPolygon wkMultiPolygon)
        {
            List<Primitive> ret = new List<Primitive>();
            for(int i = 0; i < wkMultiPolygon.Polygons.Length; ++i)
                ret.Add(new Primitive(id, type, pointDToPoint(wkMultiPolygon.Polygons[i].Rings[0].Points)));
            return ret;
        }
        /// <summary>
        /// Only the first line string of the multi-line geometry becomes the label path; an empty
        /// geometry throws, which GetTextLabels turns into an empty label list.
        /// </summary>
        private static TextLabel ConvertToTextLabel(int id, string text, int type, WkMultiLineString wkMultiLinestring)
        {
            return new TextLabel(id, text, type, pointDToPoint(wkMultiLinestring.LineString[0].Points));
        }
        /// <summary>
        /// Casts each coordinate to int, which truncates toward zero, e.g. (12.7, -3.9) becomes
        /// (12, -3); the output keeps the length and order of the input.
        /// </summary>
        private static Point[] pointDToPoint(WellKnow.PointD[] pointDArr)
        {
            Point[] ret = new Point[pointDArr.Length];
            for (int i = 0; i < ret.Length; ++i)
                ret[i] = new Point((int)pointDArr[i].X, (int)pointDArr[i].Y);
            return ret;
        }
        /// <summary>
        /// Reads transport_net_edge rows into plain edge records, using columns 0 to 4 as id, start
        /// vertex, finish vertex, cost and road type; any error clears the list.
        /// </summary>
        private static List<SQLiteEdge> GetSQliteEdgeObjects(SQLiteConnection conn)
        {
            List<SQLiteEdge> edges = new List<SQLiteEdge>();
            try
            {
                using (SQLiteCommand command = conn.CreateCommand())
                {
                    command.CommandText = SelectEdgeQuery();
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            SQLiteEdge edge = new SQLiteEdge();
                            {
                                edge.Id = reader.GetInt32(0);
                                edge.StartVertId = reader.GetInt32(1);
                                edge.FinishVertId = reader.GetInt32(2);
                                edge.Cost = reader.GetInt32(3);
                                edge.RoadType = reader.GetInt32(4);
                            }
                            edges.Add(edge);
                        }
                    }
                }
            }
            catch
            {
                edges.Clear();
            }
            return edges;
        }
        /// <summary>
        /// Reads the JSON text in the first column of the first start_info row and deserializes it
        /// into MapConfig. The result of reader.Read() is not checked, so when the table has no
        /// rows GetString throws and the exception reaches Create.
        /// </summary>
        private static MapConfig GetStartInfo(SQLiteConnection conn)
        {
            using (SQLiteCommand command = conn.CreateCommand())
            {
                command.CommandText = SelectStartInfoQuery();
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    return JsonConvert.DeserializeObject<MapConfig>(reader.GetString(0));
                }
            }
        }
        /// <summary>
        /// Reads the same columns as GetTextLabels, but keeps the decoded geometry as an untyped
        /// shape instead of converting it to points; any error clears the list.
        /// </summary>
        private static List<SQLiteTextLabel> GetSQLiteTextLabelObjects(SQLiteConnection conn)
        {
            List<SQLiteTextLabel> textLabels = new List<SQLiteTextLabel>();
            try
            {
                using (SQLiteCommand command = conn.CreateCommand())
                {
                    command.CommandText = SelectTextLabelQuery();
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            SQLiteTextLabel textLabel = new SQLiteTextLabel();
                            {
                                textLabel.Id = reader.GetInt32(0);
                                textLabel.Info = reader.GetString(1);
                                textLabel.Type = reader.GetInt32(2);
                                textLabel.Geometry = ReadWkGeometry(reader, 3);
                            }
                            textLabels.Add(textLabel);
                        }
                    }
                }
            }
            catch
            {
                textLabels.Clear();
            }
            return textLabels;
        }
        /// <summary>
        /// Reads river rows with the name from column 1, the type from column 2 and the geometry
        /// from column 3, leaving Scelet null; any error clears the whole list.
        /// </summary>
        private static List<SQLiteRiver> GetSQLiteRiverObjects(SQLiteConnection conn)
        {
            List<SQLiteRiver> rivers = new List<SQLiteRiver>();
            try
            {
                using(SQLiteCommand command = conn.CreateCommand())
                {
                    command.CommandText = SelectRiverQuery();
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            SQLiteRiver river = new SQLiteRiver();
                            {
                                river.Id = reader.GetInt32(0);
                                river.Name = reader.GetString(1);
                                river.Type = reader.GetInt32(2);
                                river.Geometry = ReadWkGeometry(reader, 3);
                                river.Scelet = null;
                            }
                            rivers.Add(river);
                        }
                    }
                }
            }
            catch
            {
                rivers.Clear();
            }
            return rivers;
        }
        /// <summary>
        /// Keys streets by the integer id in column 0; a duplicate id makes Dictionary.Add throw,
        /// and the catch then empties the whole dictionary.
        /// </summary>
        private static Dictionary<int, SQLiteStreet> GetSQLiteStreetObjects(SQLiteConnection conn)
        {
            Dictionary<int, SQLiteStreet> streets = new Dictionary<int, SQLiteStreet>();
            try
            {
                using (SQLiteCommand command = conn.CreateCommand())
                {
                    command.CommandText = SelectStreetQuery();
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            int id = reader.GetInt32(0);
                            streets.Add(id, new SQLiteStreet()
                            {
                                Id = id,
                                GlobalId = reader.GetString(1),
                                CityId = reader.GetString(2),
                                Name = reader.GetString(3)
                        });
                        }
                    }
                }
            }
            catch
            {
                streets.Clear();
            }
            return streets;
        }
        /// <summary>
        /// Keys buildings by id, with the type from column 1 and the geometry from column 2; as
        /// with streets, a duplicate id or a bad geometry empties the whole result.
        /// </summary>
        private static Dictionary<int, SQLiteBuilding> GetBuildingSQLiteObjects(SQLiteConnection conn)
        {
            Dictionary<int, SQLiteBuilding> buildings = new Dictionary<int, SQLiteBuilding>();
            try
            {
                using (SQLiteCommand command = conn.CreateCommand())
                {
                    command.CommandText = SelectBuildingQuery();
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            int id = reader.GetInt32(0);
                            buildings.Add(id, new SQLiteBuilding()
                            {
                                Id = id,
                                Type = reader.GetInt32(1),
                                Geometry = ReadWkGeometry(reader, 2),
                        });
                        }
                    }
                }
            }
            catch
            {
                buildings.Clear();
            }
            return buildings;
        }
        private static List<SQLiteArea> GetAreaSQLiteObjects(SQLiteConnection conn)
        {
            List<SQLiteArea> areas = new List<SQLiteArea>();
            try
            {
                using (SQLiteCommand command = conn.CreateCommand())
                {
                    command.CommandText = SelectAreaQuery();
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            SQLiteArea area = new SQLiteArea()
                            {
                                Id = reader.GetInt32(0),
                                Name = reader.GetString(1),
                                Type = reader.GetInt32(2),
                                Geometry = ReadWkGeometry(reader, 3),
                            };
                            areas.Add(area);
                        }
                    }
                }
            }
            catch
            {
                areas.Clear();
            }
            return areas;
        }
        /// <summary>
        /// Groups address rows by the building id in column 1 and keeps read order within each
        /// group; Create builds the building text from these lists. An error on any row clears
        /// every group, and then no building receives address text.
        /// </summary>
        private static Dictionary<int, List<SQLiteAddress>> GetAddressSQLiteObjects(SQLiteConnection conn)
        {
            Dictionary<int, List<SQLiteAddress>> addresses = new Dictionary<int, List<SQLiteAddress>>();
            try
            {
                using(SQLiteCommand command = conn.CreateCommand())
                {
                    command.CommandText = SelectAddressQuery();
                    using(SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            SQLiteAddress newAdderss = new SQLiteAddress()
                            {
                                Id = reader.GetInt32(0),
                                BuildingId = reader.GetInt32(1),
                                StreetId = reader.GetInt32(2),
                                Name = reader.GetString(3),
                            };
                            if (!addresses.ContainsKey(newAdderss.BuildingId))
                                addresses.Add(newAdderss.BuildingId, new List<SQLiteAddress>());

                            addresses[newAdderss.BuildingId].Add(newAdderss);
                        }
                    }
                }
            }
            catch
            {
                addresses.Clear();
            }
            return addresses;
        }
        /// <summary>
        /// Keys cities by their string id from column 0 and reads name and type as strings; a
        /// duplicate id or a non-text column empties the result.
        /// </summary>
        private static Dictionary<string, SQLiteCity> GetSQLiteCityObjects(SQLiteConnection conn)
        {
            Dictionary<string, SQLiteCity> cities = new Dictionary<string, SQLiteCity>();
            try
            {
                using (SQLiteCommand command = conn.CreateCommand())
                {
                    command.CommandText = SelectCityQuery();
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string id = reader.GetString(0);
                            cities.Add(id, new SQLiteCity()
                            {
                                Id = id,
                                Name = reader.GetString(1),
                                Type = reader.GetString(2),
                            });
                        }
                    }
                }
            }
            catch
            {
                cities.Clear();
            }
            return cities;
        }
        /// <summary>
        /// Reads the vertex id and integer X and Y coordinates from transport_net_vertex; any error
        /// clears the list.
        /// </summary>
        private static List<SQLiteVert> GetSQLiteVertObjects(SQLiteConnection conn)
        {
            List<SQLiteVert> verts = new List<SQLiteVert>();
            try
            {
                using (SQLiteCommand command = conn.CreateCommand())
                {
                    command.CommandText = SelectVertsQuery();
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            verts.Add(new SQLiteVert() { Id = reader.GetInt32(0), X = reader.GetInt32(1), Y = reader.GetInt32(2) });
                        }
                    }
                }
            }
            catch
            {
                verts.Clear();
            }
            return verts;
        }

        /// <summary>
        /// Reads the whole blob in column idx and turns it into a shape. The first GetBytes call,
        /// with a null buffer, returns the field length, and the second call fills the buffer. The
        /// first 39 bytes are dropped and the value 1 is put in front before WkbDecoder parses the
        /// array. For example, a 100-byte blob gives a 61-byte array: byte 0 is 1 and bytes 1 to 60
        /// come from blob offsets 39 to 98. A blob shorter than 39 bytes gives a negative array
        /// size and throws.
        /// </summary>
        private static IWkShape ReadWkGeometry(SQLiteDataReader reader, int idx)
        {
            byte[] buffer = null;
            long size = reader.GetBytes(idx, 0, buffer, 0, 0);
            buffer = new byte[size];
            size = reader.GetBytes(idx, 0, buffer, 0, (int)size);
            byte[] dotNetWkb = new byte[size - 39];
            dotNetWkb[0] = 1;
            System.Array.Copy(buffer, 39, dotNetWkb, 1, dotNetWkb.Length - 1);
            return WkbDecoder.Parse(dotNetWkb);
        }
        #endregion

        #region SQLRequests
        /// <summary>
        /// Only the first column of the first row returned by this query is read, by GetStartInfo.
        /// </summary>
        private static string SelectStartInfoQuery()
        {
            return @"SELECT info FROM start_info";
        }
        /// <summary>
        /// These SELECT * queries return columns in table order, and every reader in this class
        /// indexes them by position, so adding or reordering table columns changes what each loader
        /// reads.
        /// </summary>
        private static string SelectVertsQuery()
        {
            return @"SELECT * FROM transport_net_vertex";
        }
        private static string SelectEdgeQuery()
        {
            return @"SELECT * FROM transport_net_edge";
        }
        private static string SelectAddressQuery()
        {
            return @"SELECT * FROM address";
        }
        private static string SelectRiverQuery()
        {
            return @"SELECT * FROM river";
        }
        private static string SelectCityQuery()
        {
            return @"SELECT * FROM city";
        }
        private static string SelectBuildingQuery()
        {
            return @"SELECT * FROM building";
        }
        private static string SelectTextLabelQuery()
        {
            return @"SELECT * FROM text_label";
        }
        private static string SelectStreetQuery()
        {
            return @"SELECT * FROM street";
        }
        private static string SelectAreaQuery()
        {
            return @"SELECT * FROM area";
        }
        #endregion

        #endregion

    }

    #region SQLObjectClasses
    /// <summary>
    /// Plain record for one transport_net_edge row, filled by GetSQliteEdgeObjects.
    /// </summary>
    public class SQLiteEdge
    {
        public int Id { get; set; }
        public int StartVertId { get; set; }
        public int FinishVertId { get; set; }
        public int Cost { get; set; }
        public int RoadType { get; set; }
    }
    /// <summary>
    /// Plain record for one river row; GetSQLiteRiverObjects always leaves Scelet null.
    /// </summary>
    public class SQLiteRiver
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int Type { get; set; }
        public IWkShape Geometry { get; set; }
        public IWkShape Scelet { get; set; }  
    }
    /// <summary>
    /// Plain record for one street row; GetSQLiteStreetObjects sets Id, GlobalId, CityId and Name.
    /// </summary>
    public class SQLiteStreet
    {
        public int Id { get; set; }
        public string GlobalId { get; set; }
        public string CityId { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
    }
    /// <summary>
    /// Plain record for one text_label row, with Info taken from column 1.
    /// </summary>
    public class SQLiteTextLabel
    {
        public int Id { get; set; }
        public string Info { get; set; }
        public int Type { get; set; }
        public IWkShape Geometry { get; set; }
    }
    /// <summary>
    /// Plain record for one transport_net_vertex row with integer coordinates.
    /// </summary>
    public class SQLiteVert
    {
        public int Id { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
    }
    #endregion

}

/*
 * Builds the road network graph from the transport_net_vertex and transport_net_edge tables of an
 * already open SQLite connection. Vertices are loaded first into a dictionary keyed by id. Each
 * edge row then looks up its two vertices and is added to the first vertex's outgoing list and the
 * second vertex's incoming list, and the collected edges go to RoadSegmentBuilder. The two public
 * methods share this flow and differ only in whether the segments are wrapped in a TransportNet,
 * and each call reads the vertices again, so separate calls share no vertex objects.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using NewMapViewer.Model.ESM;
using NewMapViewer.Model.ESMParser;
using NewMapViewer.Model.Storage.CYVADEX;

namespace NewMapViewer.Model.Data
{
    internal class TransportNetConfigurator
    {
        public static TransportNet ConfigureTransportNet(SQLiteConnection conn)
        {
            Dictionary<int, ESMTransportNetVert> verts = ConfigureVerts(conn);

            List<ESMTransportNetEdge> edges = new List<ESMTransportNetEdge>();

            using (SQLiteCommand command = conn.CreateCommand())
            {
                command.CommandText = SelectEdgeQuery();
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {

                        int id = reader.GetInt32(0);
                        // Column 1 is the vertex the edge leaves and column 2 the one it enters;
                        // column 3 is not read. An id missing from verts throws
                        // KeyNotFoundException, and because this loop has no catch, the exception
                        // reaches the caller.
                        ESMTransportNetVert inVert = verts[reader.GetInt32(1)];
                        ESMTransportNetVert outVert = verts[reader.GetInt32(2)];
                        int roadType = reader.GetInt32(4);

                        ESMTransportNetEdge edge = new ESMTransportNetEdge(id, roadType, inVert, outVert);

                        // Both ends are linked before Build is called, so every vertex already
                        // lists all of its edges when the segments are built.
                        inVert.OutEdgeList.Add(edge);
                        outVert.InEdgeList.Add(edge);

                        edges.Add(edge);
                    }
                }
            }
            return new TransportNet(new RoadSegmentBuilder().Build(edges));
        }
        /// <summary>
        /// Does the same as ConfigureTransportNet but returns the segment list directly;
        /// SQLiteDataManager.Create uses this method.
        /// </summary>
        public static List<RoadSegment> ConfigureRoadSegments(SQLiteConnection conn)
        {
            Dictionary<int, ESMTransportNetVert> verts = ConfigureVerts(conn);

            List<ESMTransportNetEdge> edges = new List<ESMTransportNetEdge>();

            using (SQLiteCommand command = conn.CreateCommand())
            {
                command.CommandText = SelectEdgeQuery();
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {

                        int id = reader.GetInt32(0);
                        // A vertex dictionary emptied by an error in ConfigureVerts makes the
                        // first edge row throw here, and the exception propagates out of Create.
                        ESMTransportNetVert inVert = verts[reader.GetInt32(1)];
                        ESMTransportNetVert outVert = verts[reader.GetInt32(2)];
                        int roadType = reader.GetInt32(4);

                        ESMTransportNetEdge edge = new ESMTransportNetEdge(id, roadType, inVert, outVert);

                        inVert.OutEdgeList.Add(edge);
                        outVert.InEdgeList.Add(edge);

                        edges.Add(edge);
                    }
                }
            }
            return new RoadSegmentBuilder().Build(edges);
        }

        /// <summary>
        /// Maps each vertex id to a new vertex with the integer coordinates from columns 1 and 2. A
        /// duplicate id or any read error clears the whole dictionary.
        /// </summary>
        private static Dictionary<int, ESMTransportNetVert> ConfigureVerts(SQLiteConnection conn)
        {
            Dictionary<int, ESMTransportNetVert> verts = new Dictionary<int, ESMTransportNetVert>();
            try
            {
                using (SQLiteCommand command = conn.CreateCommand())
                {
                    command.CommandText = SelectVertsQuery();
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            int id = reader.GetInt32(0);
                            verts.Add(id, new ESMTransportNetVert(id, reader.GetInt32(1), reader.GetInt32(2)));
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

        #region SQLRequests
        private static string SelectVertsQuery()
        {
            return @"SELECT * FROM transport_net_vertex";
        }
        private static string SelectEdgeQuery()
        {
            return @"SELECT * FROM transport_net_edge";
        }
        #endregion
    }
}

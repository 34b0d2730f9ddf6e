/*
 * Holds one directed edge of the transport network: its ID, its start and finish vertices, and its
 * highway type.
 */
using NewMapViewer.Model.ESM;
using NewMapViewer.Model.ESMParser;

namespace NewMapViewer.Model.Storage.CYVADEX
{
    /// <summary>
    /// Транспортная сеть - ребро
    /// </summary>
    class ESMTransportNetEdge
    {
        public HighwayTypes HighwayType;

        public ESMTransportNetEdge(int id, int type, ESMTransportNetVert start, ESMTransportNetVert finish)
        {
            this.Id = id;
            // Only the low byte of type is kept, so 271 gives the same HighwayTypes value as 15.
            this.HighwayType = (HighwayTypes)((byte)type);
            this.StartVert  = start;
            this.FinishVert = finish;
        }

        public int Id { get; private set; }


        public ESMTransportNetVert StartVert { get; private set; }
        public ESMTransportNetVert FinishVert { get; private set; }
    }
}

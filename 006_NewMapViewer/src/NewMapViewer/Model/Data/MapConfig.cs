/*
 * Plain settable record of a map's id, name, version, main city, UTM zone, X/Y offsets and integer
 * minimum and maximum X and Y.
 */
namespace NewMapViewer.Model.Data
{
    public class MapConfig
    {
        public string MapId { get; set; }
        public string MapName { get; set; }
        public string MapVersion { get; set; }
        public string MainCity { get; set; }
        public int UTMZone { get; set; }
        public int OffsetX { get; set; }
        public int OffsetY { get; set; }
        public int MinX { get; set; }
        public int MaxX { get; set; }
        public int MinY { get; set; }
        public int MaxY { get; set; }
    }
}

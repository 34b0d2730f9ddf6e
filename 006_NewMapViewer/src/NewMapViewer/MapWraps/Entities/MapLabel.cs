/*
 * Plain data holder pairing a geographic position with a marker type and an info string, all set
 * in the constructor and freely reassignable.
 */
namespace NewMapViewer.MapWraps.Entities {
    using NewMapViewer.Abstract;
    
    
    public class MapLabel {
        
        public MapLabel(GeoPoint position, MarkerType type, string info) {
            this.Position = position;
            this.Type = type;
            this.Info = info;
        }
        
        public GeoPoint Position { get; set; }
        
        public MarkerType Type { get; set; }
        
        public string Info { get; set; }
    }
}

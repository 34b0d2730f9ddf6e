/*
 * Holds a map's name and version; ToString joins them, so Name "City" and Version "2" give "City
 * ver.2".
 */
namespace NewMapViewer.MapWraps.Entities {
    
    
    public class MapInfo {
        
        public string Name { get; set; }
        
        public string Version { get; set; }
        
        public override string ToString() {
            return (this.Name + (" ver." + this.Version));
        }
    }
}

/*
 * Describes a map file by id, name, hash and key, derives a display city name from the file name,
 * and orders instances by that display text.
 */
namespace NewMapViewer.MapWraps.Entities {
    using System;
    using System.IO;
    
    
    public class MapFileInfo : IComparable<MapFileInfo> {
        
        private string _fileName;
        
        public string Id { get; set; }
        
        public string Name {
            get {
                return this._fileName;
            }
            set {
                this._fileName = value;
                // CityName becomes the file name with its directory and extension removed, e.g.
                // "maps/Tver.map" gives "Tver".
                if (!string.IsNullOrEmpty(this._fileName)) {
                    FileInfo fi = new FileInfo(this._fileName);
                    this.CityName = string.IsNullOrEmpty(fi.Extension) ? fi.Name : fi?.Name?.Replace(fi.Extension, "");
                }
            }
        }
        
        public string Hash { get; set; }
        
        public string Key { get; set; }
        
        public string CityName { get; private set; }
        
        /// <summary>
        /// A numeric Id shifts the reference-based base hash by its value, e.g. Id "12" adds 12;
        /// any other Id uses the base hash alone.
        /// </summary>
        public override int GetHashCode() {
            int tmp;
            if ((!string.IsNullOrEmpty(this.Id) 
                        && int.TryParse(this.Id, out tmp))) {
                return (tmp + base.GetHashCode());
            }
            return base.GetHashCode();
        }
        
        public override string ToString() {
            if (!string.IsNullOrEmpty(this.CityName)) {
                return this.CityName;
            }
            return this.Name;
        }
        
        /// <summary>
        /// Compares by ToString, so files sort by CityName when it is set and by Name otherwise.
        /// </summary>
        public int CompareTo(MapFileInfo other) {
            return this.ToString().CompareTo(other.ToString());
        }
    }
}

/*
 * Holds a service level record with a name, an organization, a car class and a display color, and
 * serializes it to JSON. The color is kept twice: as a System.Drawing.Color and as an eight-digit
 * AARRGGBB hex string. Setting either one goes through the string setter, which parses the string
 * back into the color, and reading an empty string rebuilds it from the color. Each new instance
 * starts with a color picked at random from a fixed palette.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace cyvadex.core.Data {
    /// <summary>
    /// With opt-in serialization, only members marked JsonProperty are written, so Color is stored
    /// through ColorString.
    /// </summary>
    [JsonObject(Id = "service-level", MemberSerialization = MemberSerialization.OptIn)]
    public class ServiceLevel : BaseObject, INotifyPropertyChanged {
        #region Private Statics 
        /// <summary>
        /// One generator is shared by all instances, so instances created in quick succession still
        /// draw different palette indexes.
        /// </summary>
        private static Random rnd = new Random();
        #endregion

        #region Private Statics 
        private static Color[] colors = new Color[] { Color.AntiqueWhite, Color.Aquamarine, Color.Black, Color.Blue, Color.Chartreuse, Color.Azure, Color.CadetBlue, 
        Color.Coral, Color.DarkOrchid, Color.Crimson, Color.Gold, Color.Violet, Color.DarkSalmon, Color.Yellow, Color.Brown };
        #endregion

        #region Event 
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string _propertyName) {
            // The delegate is copied first so that an unsubscribe between the null check and the
            // call cannot leave a null to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(_propertyName));
        }
        #endregion

        #region json 
        [JsonProperty("service-level-id")]
        public override string Id {
            get { return base.Id; }
            set { base.Id = value; }
        }

        [JsonProperty("service-level-name")]
        public string ServiceLevelName {
            set;
            get;
        }

        [JsonProperty("organization-id")]
        public string OrganizationId {
            set;
            get;
        }

        [JsonProperty("car-class-id")]
        public string CarClassId {
            set;
            get;
        }

        [JsonProperty("color")]
        public string ColorString {
            get {
                // When the string is empty, it is rebuilt from the current color, and each channel
                // is padded to two digits: Black gives A=255, R=G=B=0, which becomes "FF000000".
                if (String.IsNullOrEmpty(colorString)) {
                    string a = Convert.ToString((Color.A), 16);
                    if (a.Length < 2) a = "0" + a;
                    string r = Convert.ToString((Color.R), 16);
                    if (r.Length < 2) r = "0" + r;
                    string g = Convert.ToString((Color.G), 16);
                    if (g.Length < 2) g = "0" + g;
                    string b = Convert.ToString((Color.B), 16);
                    if (b.Length < 2) b = "0" + b;
                    ColorString = (a + r + g + b).ToUpper();
                }
                return colorString;
            }
            set {
                colorString = value;
                if (String.IsNullOrEmpty(ColorString)) return;
                // The pattern accepts only uppercase hex, so a lowercase string is stored but
                // leaves the color unchanged.
                Match m = Regex.Match(ColorString, "^([0-9A-F]{2})([0-9A-F]{2})([0-9A-F]{2})([0-9A-F]{2})$");
                if (!m.Success || m.Groups.Count != 5) return;
                int a, r, g, b;
                if (Int32.TryParse(m.Groups[1].Value, System.Globalization.NumberStyles.HexNumber, null, out a) &&
                    Int32.TryParse(m.Groups[2].Value, System.Globalization.NumberStyles.HexNumber, null, out r) &&
                    Int32.TryParse(m.Groups[3].Value, System.Globalization.NumberStyles.HexNumber, null, out g) &&
                    Int32.TryParse(m.Groups[4].Value, System.Globalization.NumberStyles.HexNumber, null, out b)) color = Color.FromArgb(a, r, g, b);
            }
        }
        private string colorString = "";
        #endregion

        #region Public Members 
        public Color Color {
            get { return color; }
            // ToArgb formatted as X8 gives the same uppercase AARRGGBB form the setter parses, so
            // the string and the color stay in step.
            set { ColorString = value.ToArgb().ToString("X8"); }
        }
        /// <summary>
        /// rnd.Next(14) gives an index from 0 to 13.
        /// </summary>
        private Color color = colors[rnd.Next(14)];
        #endregion

        #region Constructor 
        public ServiceLevel() : base() { }
        public ServiceLevel(string json) : base(json) { }
        #endregion

        #region Methods 
        public override void CopyOf(BaseObject _serviceLevel) {
            // The cast throws if the argument is not a ServiceLevel; base fields are copied before
            // this type's own fields.
            ServiceLevel level = (ServiceLevel)_serviceLevel;
            base.CopyOf(level);
            ServiceLevelName = level.ServiceLevelName;
            OrganizationId = level.OrganizationId;
            // This reads the source's string, which rebuilds it if it is empty, and the setter
            // then sets this instance's color.
            ColorString = level.ColorString;
            CarClassId = level.CarClassId;
        }

        public override BaseObject CopyOf() {
            ServiceLevel level = new ServiceLevel();
            level.CopyOf(this);
            return level;
        }

        public override bool Equals(object _obj) {
            if (this == _obj) return true;
            if (_obj == null || _obj is DBNull) return false;
            ServiceLevel level = _obj as ServiceLevel;
            // Equality compares name, organization, color and car class, and leaves the Id out.
            return (level != null) && (ServiceLevelName == level.ServiceLevelName) && (OrganizationId == level.OrganizationId) && (Color == level.Color) && (CarClassId == level.CarClassId);
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }

        public override string ToString() {
            return ServiceLevelName;
        }

        #endregion

    }
}

using System;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    /// <summary>
    /// The coordinates of an address (of its base or quick address id).
    /// </summary>
    [JsonObject(Id = "address-coords", MemberSerialization = MemberSerialization.OptIn)]
    public class AddressCoords : EST_BASE
    {
        [JsonProperty("address-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("latitude")]
        public double Latitude { get; set; }

        [JsonProperty("longitude")]
        public double Longitude { get; set; }

        public AddressCoords() { }
        public AddressCoords(string json) : base(json) { }

        public void Clear()
        {
            Set("", 0, 0);
        }

        public void Set(string _sId, double _dLatitude, double _dLongitude)
        {
            Id = _sId ?? "";
            Latitude = _dLatitude;
            Longitude = _dLongitude;
        }

        /// <summary>
        /// A null source clears the coordinates.
        /// </summary>
        public override void CopyOf(BaseObject _obj)
        {
            var st = _obj as AddressCoords;
            if (st == null)
            {
                Set("", 0, 0);
                return;
            }
            base.CopyOf(st);
            Latitude = st.Latitude;
            Longitude = st.Longitude;
        }

        public override BaseObject CopyOf()
        {
            var st = new AddressCoords();
            st.CopyOf(this);
            return st;
        }
    }
}

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "car-kind", MemberSerialization = MemberSerialization.OptIn)]
    public class CarKind : EST_BASE
    {
        [JsonProperty("car-kind-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("name")]
        public string Name { get; set; } = "";

        [JsonProperty("name-frendly")]
        public string NameFrendly { get; set; } = "";

        [JsonProperty("is-hidden")]
        public bool IsHidden { get; set; }

        // the service type (its number as text) the kind belongs to; empty for every service
        [JsonProperty("service-id")]
        public string ServiceId { get; set; } = "";

        public CarKind() { }
        public CarKind(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (CarKind)_obj;
            base.CopyOf(st);
            Name = st.Name;
            NameFrendly = st.NameFrendly;
            IsHidden = st.IsHidden;
            ServiceId = st.ServiceId;
        }

        public override BaseObject CopyOf()
        {
            var st = new CarKind();
            st.CopyOf(this);
            return st;
        }
    }
}

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "rent-get-unit", MemberSerialization = MemberSerialization.OptIn)]
    public class RentUnit : EST_BASE
    {
        [JsonProperty("rent-get-unit-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("name")]
        public string Name { get; set; } = "";

        [JsonProperty("short-name")]
        public string ShortName { get; set; } = "";

        public RentUnit() { }
        public RentUnit(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (RentUnit)_obj;
            base.CopyOf(st);
            Name = st.Name;
            ShortName = st.ShortName;
        }

        public override string ToString()
        {
            return Name;
        }

        public override BaseObject CopyOf()
        {
            var st = new RentUnit();
            st.CopyOf(this);
            return st;
        }
    }
}

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "unset-driver-type", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_UnsetDriverType : EST_BASE
    {
        [JsonProperty("unset-driver-type-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("name")]
        public string Name { get; set; } = "";

        public _ST_UnsetDriverType() { }
        public _ST_UnsetDriverType(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_UnsetDriverType)_obj;
            base.CopyOf(st);
            Name = st.Name;
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_UnsetDriverType();
            st.CopyOf(this);
            return st;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}

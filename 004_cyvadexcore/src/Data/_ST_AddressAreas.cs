using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "address-areas", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_AddressAreas : EST_BASE
    {
        [JsonProperty("address-areas-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public _ST_AddressAreas() { }
        public _ST_AddressAreas(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_AddressAreas)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_AddressAreas();
            st.CopyOf(this);
            return st;
        }
    }
}

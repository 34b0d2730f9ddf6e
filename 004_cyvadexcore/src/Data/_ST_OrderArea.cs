using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "order-area", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_OrderArea : EST_BASE
    {
        [JsonProperty("order-area-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public _ST_OrderArea() { }
        public _ST_OrderArea(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_OrderArea)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_OrderArea();
            st.CopyOf(this);
            return st;
        }
    }
}

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "shift-cost", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_ShiftCost : EST_BASE
    {
        [JsonProperty("shift-cost-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public _ST_ShiftCost() { }
        public _ST_ShiftCost(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_ShiftCost)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_ShiftCost();
            st.CopyOf(this);
            return st;
        }
    }
}

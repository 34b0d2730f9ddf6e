using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "shift-week-day", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_ShiftWeekDays : EST_BASE
    {
        [JsonProperty("shift-week-day-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public _ST_ShiftWeekDays() { }
        public _ST_ShiftWeekDays(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_ShiftWeekDays)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_ShiftWeekDays();
            st.CopyOf(this);
            return st;
        }
    }
}

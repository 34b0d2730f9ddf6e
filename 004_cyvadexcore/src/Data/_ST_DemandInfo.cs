using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "demand-info", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_DemandInfo : _ST_Demand
    {
        public DateTime? BeginDate { get; set; }

        [JsonProperty("begin-date")]
        public string BeginDateString
        {
            get { return datetime_to_string(BeginDate); }
            set { BeginDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("user-info")]
        public string UserInfo { get; set; } = "";

        public _ST_DemandInfo() { }
        public _ST_DemandInfo(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_DemandInfo)_obj;
            base.CopyOf(st);
            BeginDate = st.BeginDate;
            UserInfo = st.UserInfo;
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_DemandInfo();
            st.CopyOf(this);
            return st;
        }
    }
}

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "demand-history", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_DemandHistory : EST_BASE
    {
        [JsonProperty("demand-history-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public DateTime? BeginDate { get; set; }

        [JsonProperty("begin-date")]
        public string BeginDateString
        {
            get { return datetime_to_string(BeginDate); }
            set { BeginDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("demand-state")]
        public _ET_DemandState DemandState { get; set; }

        [JsonProperty("user-info")]
        public string UserInfo { get; set; } = "";

        [JsonProperty("comments")]
        public string Comments { get; set; } = "";

        public _ST_DemandHistory() { }
        public _ST_DemandHistory(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_DemandHistory)_obj;
            base.CopyOf(st);
            BeginDate = st.BeginDate;
            DemandState = st.DemandState;
            UserInfo = st.UserInfo;
            Comments = st.Comments;
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_DemandHistory();
            st.CopyOf(this);
            return st;
        }
    }
}

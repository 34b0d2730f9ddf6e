using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "action", MemberSerialization = MemberSerialization.OptIn)]
    public class DBAction : EST_BASE
    {
        [JsonProperty("action-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public DBAction() { }
        public DBAction(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (DBAction)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new DBAction();
            st.CopyOf(this);
            return st;
        }
    }
}

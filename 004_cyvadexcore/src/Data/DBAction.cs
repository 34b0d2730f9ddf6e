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

        [JsonProperty("action-acronym")]
        public string ActionAcronym { get; set; } = "";

        [JsonProperty("action-name")]
        public string ActionName { get; set; } = "";

        public DBAction() { }
        public DBAction(string json) : base(json) { }

        public static int CompareByAcronym(DBAction _a1, DBAction _a2)
        {
            return string.Compare(_a1.ActionAcronym, _a2.ActionAcronym, StringComparison.CurrentCulture);
        }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (DBAction)_obj;
            base.CopyOf(st);
            ActionAcronym = st.ActionAcronym;
            ActionName = st.ActionName;
        }

        public override BaseObject CopyOf()
        {
            var st = new DBAction();
            st.CopyOf(this);
            return st;
        }

        public override string ToString()
        {
            return ActionAcronym;
        }
    }
}

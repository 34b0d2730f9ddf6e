using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "multicash-org", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_MulticashOrg : EST_BASE
    {
        [JsonProperty("multicash-org-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("name")]
        public string Name { get; set; } = "";

        public _ST_MulticashOrg() { }
        public _ST_MulticashOrg(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_MulticashOrg)_obj;
            base.CopyOf(st);
            Name = st.Name;
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_MulticashOrg();
            st.CopyOf(this);
            return st;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}

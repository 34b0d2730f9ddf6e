using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "cost-group", MemberSerialization = MemberSerialization.OptIn)]
    public class CostGroup : EST_BASE
    {
        [JsonProperty("cost-group-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("name")]
        public string Name { get; set; } = "";

        public CostGroup() { }
        public CostGroup(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (CostGroup)_obj;
            base.CopyOf(st);
            Name = st.Name;
        }

        public override string ToString()
        {
            return Name;
        }

        public override BaseObject CopyOf()
        {
            var st = new CostGroup();
            st.CopyOf(this);
            return st;
        }
    }
}

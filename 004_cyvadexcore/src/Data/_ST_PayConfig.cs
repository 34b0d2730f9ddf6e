using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "pay-config", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_PayConfig : EST_BASE
    {
        [JsonProperty("pay-config-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("class-flag")]
        public int ClassFlag { get; set; }

        [JsonProperty("config-level-flag")]
        public int ConfigLevelFlag { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; } = "";

        public _ST_PayConfig() { }
        public _ST_PayConfig(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_PayConfig)_obj;
            base.CopyOf(st);
            ClassFlag = st.ClassFlag;
            ConfigLevelFlag = st.ConfigLevelFlag;
            Name = st.Name;
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_PayConfig();
            st.CopyOf(this);
            return st;
        }
    }
}

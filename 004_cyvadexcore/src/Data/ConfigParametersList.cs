using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "config-parameters-list", MemberSerialization = MemberSerialization.OptIn)]
    public class ConfigParametersList : EST_BASE
    {
        [JsonProperty("config-parameters-list-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("config-value")]
        public string ConfigValue { get; set; } = "";

        [JsonProperty("config-id")]
        public string ConfigId { get; set; } = "";

        public ConfigParametersList() { }
        public ConfigParametersList(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (ConfigParametersList)_obj;
            base.CopyOf(st);
            ConfigValue = st.ConfigValue;
            ConfigId = st.ConfigId;
        }

        public override BaseObject CopyOf()
        {
            var st = new ConfigParametersList();
            st.CopyOf(this);
            return st;
        }
    }
}

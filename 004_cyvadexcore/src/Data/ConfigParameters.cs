using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "config-parameters", MemberSerialization = MemberSerialization.OptIn)]
    public class ConfigParameters : EST_BASE
    {
        [JsonProperty("config-parameters-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public ConfigParameters() { }
        public ConfigParameters(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (ConfigParameters)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new ConfigParameters();
            st.CopyOf(this);
            return st;
        }
    }
}

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "report::partner-program", MemberSerialization = MemberSerialization.OptIn)]
    public class PartnerProgram : EST_BASE
    {
        [JsonProperty("report::partner-program-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public PartnerProgram() { }
        public PartnerProgram(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (PartnerProgram)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new PartnerProgram();
            st.CopyOf(this);
            return st;
        }
    }
}

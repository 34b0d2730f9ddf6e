using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "pay-type", MemberSerialization = MemberSerialization.OptIn)]
    public class PayType : EST_BASE
    {
        [JsonProperty("pay-type-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("name")]
        public string Name { get; set; } = "";

        [JsonProperty("can-storno")]
        public bool CanStorno { get; set; }

        public PayType() { }
        public PayType(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (PayType)_obj;
            base.CopyOf(st);
            Name = st.Name;
            CanStorno = st.CanStorno;
        }

        public override BaseObject CopyOf()
        {
            var st = new PayType();
            st.CopyOf(this);
            return st;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}

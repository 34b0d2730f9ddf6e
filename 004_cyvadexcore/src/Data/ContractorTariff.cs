using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "contractor-tariff", MemberSerialization = MemberSerialization.OptIn)]
    public class ContractorTariff : CYVADEX_BASE
    {
        [JsonProperty("contractor-tariff-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public ContractorTariff() { }
        public ContractorTariff(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (ContractorTariff)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new ContractorTariff();
            st.CopyOf(this);
            return st;
        }
    }
}

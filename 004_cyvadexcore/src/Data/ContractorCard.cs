using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "contractor-card", MemberSerialization = MemberSerialization.OptIn)]
    public class ContractorCard : EST_BASE
    {
        [JsonProperty("contractor-card-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("card-num")]
        public string CardNum { get; set; } = "";

        public ContractorCard() { }
        public ContractorCard(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (ContractorCard)_obj;
            base.CopyOf(st);
            CardNum = st.CardNum;
        }

        public override BaseObject CopyOf()
        {
            var st = new ContractorCard();
            st.CopyOf(this);
            return st;
        }
    }
}

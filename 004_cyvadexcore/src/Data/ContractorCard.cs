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
        public override EnumDBObjectType Type => EnumDBObjectType.ContractorCard;

        [JsonProperty("contractor-card-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("card-num")]
        public string CardNum { get; set; } = "";

        [JsonProperty("owner-first-name")]
        public string OwnerFirstName { get; set; } = "";

        [JsonProperty("owner-middle-name")]
        public string OwnerMiddleName { get; set; } = "";

        [JsonProperty("owner-last-name")]
        public string OwnerLastName { get; set; } = "";

        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; } = "";

        [JsonProperty("contractor-id")]
        public string ContractorId { get; set; } = "";

        [JsonProperty("owner-bd-formatted")]
        public string OwnerBDFormatted { get; set; } = "";

        public ContractorCard() { }
        public ContractorCard(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (ContractorCard)_obj;
            base.CopyOf(st);
            CardNum = st.CardNum;
            OwnerFirstName = st.OwnerFirstName;
            OwnerMiddleName = st.OwnerMiddleName;
            OwnerLastName = st.OwnerLastName;
            OrganizationId = st.OrganizationId;
            ContractorId = st.ContractorId;
            OwnerBDFormatted = st.OwnerBDFormatted;
        }

        public override BaseObject CopyOf()
        {
            var st = new ContractorCard();
            st.CopyOf(this);
            return st;
        }
    }
}

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "client-tariff-2.0", MemberSerialization = MemberSerialization.OptIn)]
    public class ClientTariff2 : EST_BASE
    {
        [JsonProperty("client-tariff-2.0-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("client-tariff-name")]
        public string ClientTariffName { get; set; } = "";

        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; } = "";

        [JsonProperty("description")]
        public string Description { get; set; } = "";

        public ClientTariff2() { }
        public ClientTariff2(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (ClientTariff2)_obj;
            base.CopyOf(st);
            ClientTariffName = st.ClientTariffName;
            OrganizationId = st.OrganizationId;
            Description = st.Description;
        }

        public override BaseObject CopyOf()
        {
            var st = new ClientTariff2();
            st.CopyOf(this);
            return st;
        }
    }
}

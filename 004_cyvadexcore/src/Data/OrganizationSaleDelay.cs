using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "org-sale-delay", MemberSerialization = MemberSerialization.OptIn)]
    public class OrganizationSaleDelay : EST_BASE
    {
        [JsonProperty("organization-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("penalty-delay")]
        public int PenaltyDelay { get; set; }

        [JsonProperty("balance-delay")]
        public int BalanceDelay { get; set; }

        public OrganizationSaleDelay() { }
        public OrganizationSaleDelay(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (OrganizationSaleDelay)_obj;
            base.CopyOf(st);
            PenaltyDelay = st.PenaltyDelay;
            BalanceDelay = st.BalanceDelay;
        }

        public override BaseObject CopyOf()
        {
            var st = new OrganizationSaleDelay();
            st.CopyOf(this);
            return st;
        }
    }
}

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "driver-account", MemberSerialization = MemberSerialization.OptIn)]
    public class DriverAccount : EST_BASE
    {
        [JsonProperty("driver-account-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("account-id")]
        public string AccountId { get; set; } = "";

        [JsonProperty("staff-id")]
        public string StaffId { get; set; } = "";

        [JsonProperty("account-currency")]
        public string AccountCurrency { get; set; } = "";

        [JsonProperty("org-id")]
        public string OrgId { get; set; } = "";

        [JsonProperty("account-num")]
        public string AccountNum { get; set; } = "";

        [JsonProperty("account-saldo")]
        public decimal? AccountSaldo { get; set; }

        public DriverAccount() { }
        public DriverAccount(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (DriverAccount)_obj;
            base.CopyOf(st);
            AccountId = st.AccountId;
            StaffId = st.StaffId;
            AccountCurrency = st.AccountCurrency;
            OrgId = st.OrgId;
            AccountNum = st.AccountNum;
            AccountSaldo = st.AccountSaldo;
        }

        public override BaseObject CopyOf()
        {
            var st = new DriverAccount();
            st.CopyOf(this);
            return st;
        }
    }
}

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "driver-account", MemberSerialization = MemberSerialization.OptIn)]
    public class DriverAccount : Account
    {
        [JsonProperty("driver-account-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("account-id")]
        public new string AccountId { get; set; } = "";

        // The server's fields land in Account's members, whose setters are protected.
        [JsonProperty("staff-id")]
        private string JsonStaffId { get { return StaffId; } set { StaffId = value; } }

        [JsonProperty("account-currency")]
        private string JsonAccountCurrency { get { return AccountCurrency; } set { AccountCurrency = value; } }

        [JsonProperty("org-id")]
        private string JsonOrgId { get { return OrgId; } set { OrgId = value; } }

        [JsonProperty("account-num")]
        private string JsonAccountNum { get { return AccountNum; } set { AccountNum = value; } }

        [JsonProperty("account-saldo")]
        private decimal? JsonAccountSaldo { get { return AccountSaldo; } set { AccountSaldo = value ?? 0; } }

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

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "staff-balance", MemberSerialization = MemberSerialization.OptIn)]
    public class StaffBalance : EST_BASE
    {
        [JsonProperty("staff-balance-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("staff-id")]
        public string StaffId { get; set; } = "";

        public DateTime? BalanceDate { get; set; }

        [JsonProperty("balance-date")]
        public string BalanceDateString
        {
            get { return datetime_to_string(BalanceDate); }
            set { BalanceDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("balance")]
        public decimal Balance { get; set; }

        public StaffBalance() { }
        public StaffBalance(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (StaffBalance)_obj;
            base.CopyOf(st);
            StaffId = st.StaffId;
            BalanceDate = st.BalanceDate;
            Balance = st.Balance;
        }

        public override BaseObject CopyOf()
        {
            var st = new StaffBalance();
            st.CopyOf(this);
            return st;
        }
    }
}

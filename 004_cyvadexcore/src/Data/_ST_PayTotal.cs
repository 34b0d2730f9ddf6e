using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "pay-total", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_PayTotal : EST_BASE
    {
        [JsonProperty("pay-total-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public PayType PayType => ListPayType.Find(PayTypeId);

        [JsonProperty("sum-db")]
        public double SumDb { get; set; }

        [JsonProperty("sum-cr")]
        public double SumCr { get; set; }

        [JsonProperty("count")]
        public int Count { get; set; }

        [JsonProperty("pay-type-id")]
        public string PayTypeId { get; set; } = "";

        public _ST_PayTotal() { }
        public _ST_PayTotal(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_PayTotal)_obj;
            base.CopyOf(st);
            SumDb = st.SumDb;
            SumCr = st.SumCr;
            Count = st.Count;
            PayTypeId = st.PayTypeId;
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_PayTotal();
            st.CopyOf(this);
            return st;
        }
    }
}

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "rent-cost", MemberSerialization = MemberSerialization.OptIn)]
    public class RentCost : EST_BASE
    {
        [JsonProperty("rent-cost-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public DateTime? BeginDate { get; set; }

        [JsonProperty("begin-date")]
        public string BeginDateString
        {
            get { return datetime_to_string(BeginDate); }
            set { BeginDate = string_to_datetime_nullable(value); }
        }

        public DateTime? EndDate { get; set; }

        [JsonProperty("end-date")]
        public string EndDateString
        {
            get { return datetime_to_string(EndDate); }
            set { EndDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("car-id")]
        public string CarId { get; set; } = "";

        [JsonProperty("cost-group-id")]
        public string CostGroupId { get; set; } = "";

        [JsonProperty("unit-id")]
        public string UnitId { get; set; } = "";

        [JsonProperty("value")]
        public decimal Value { get; set; }

        [JsonProperty("unit-count")]
        public int UnitCount { get; set; }

        public RentCost() { }
        public RentCost(string json) : base(json) { }

        public RentCost Clone()
        {
            return (RentCost)CopyOf();
        }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (RentCost)_obj;
            base.CopyOf(st);
            BeginDate = st.BeginDate;
            EndDate = st.EndDate;
            CarId = st.CarId;
            CostGroupId = st.CostGroupId;
            UnitId = st.UnitId;
            Value = st.Value;
            UnitCount = st.UnitCount;
        }

        public override BaseObject CopyOf()
        {
            var st = new RentCost();
            st.CopyOf(this);
            return st;
        }
    }
}

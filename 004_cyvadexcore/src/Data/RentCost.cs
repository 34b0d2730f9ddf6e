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

        /// <summary>
        /// An edited copy differs from its original when any of its values does (the property
        /// screen enables OK only then); EST_BASE's == compares id, type and SCN alone.
        /// </summary>
        public static bool operator ==(RentCost _a, RentCost _b)
        {
            if (ReferenceEquals(_a, _b)) return true;
            if ((object)_a == null || (object)_b == null) return false;
            return _a.Id == _b.Id && _a.BeginDate == _b.BeginDate && _a.EndDate == _b.EndDate && _a.CarId == _b.CarId
                && _a.CostGroupId == _b.CostGroupId && _a.UnitId == _b.UnitId && _a.Value == _b.Value && _a.UnitCount == _b.UnitCount;
        }

        public static bool operator !=(RentCost _a, RentCost _b)
        {
            return !(_a == _b);
        }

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

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    /// <summary>
    /// The parts of a trip cost (time, distance, downtime, prepay, rounding, discount...) and its total.
    /// </summary>
    [JsonObject(Id = "trip-details", MemberSerialization = MemberSerialization.OptIn)]
    public class TripDetails : EST_BASE
    {
        [JsonProperty("trip-detail-array")]
        public TripDetail[] TripDetailArray { get; set; }

        [JsonProperty("total-cost")]
        public decimal? TotalCost { get; set; }

        [JsonProperty("discount")]
        public decimal? Discount { get; set; }

        public TripDetails() { }
        public TripDetails(string json) : base(json) { }

        /// <summary>
        /// One line per part that has a sum, as "code: sum", then the total; sums are rounded to the
        /// currency's precision and carry its short name.
        /// </summary>
        public string GetDescription(OrganizationCurrency _currency)
        {
            var sb = new System.Text.StringBuilder();
            foreach (var d in TripDetailArray ?? new TripDetail[0])
            {
                if (d == null || !d.Sum.HasValue) continue;
                sb.AppendLine(d.Code + ": " + FormatSum(d.Sum.Value, _currency));
            }
            sb.Append("total-cost: " + FormatSum(TotalCost.GetValueOrDefault(), _currency));
            return sb.ToString();
        }

        private static string FormatSum(decimal _sum, OrganizationCurrency _currency)
        {
            if (_currency == null) return _sum.ToString("0.##");
            var sum = _currency.Precision > 0 ? Math.Round(_sum / _currency.Precision) * _currency.Precision : _sum;
            return (sum.ToString("0.##") + " " + _currency.CurrencyShortName).Trim();
        }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (TripDetails)_obj;
            base.CopyOf(st);
            TotalCost = st.TotalCost;
            Discount = st.Discount;
        }

        public override BaseObject CopyOf()
        {
            var st = new TripDetails();
            st.CopyOf(this);
            return st;
        }
    }
}

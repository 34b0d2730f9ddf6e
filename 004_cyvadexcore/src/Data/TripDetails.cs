using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    /// <summary>
    /// The parts of a trip cost (time, distance, downtime, prepay, additional services, discount)
    /// and its total, as the server and the tariff calculation give them.
    /// </summary>
    [JsonObject(Id = "trip-details", MemberSerialization = MemberSerialization.OptIn)]
    public class TripDetails : EST_BASE
    {
        private static readonly string[] mainCodes = { "time", "distance", "total-distance", "downtime", "prepay", "prepaid-distance", "prepaid-time",
            "total-cost-precision", "discount", "dispatcher-specified", "driver-specified" };

        [JsonProperty("trip-detail-array")]
        public TripDetail[] TripDetailArray { get; set; }

        [JsonProperty("total-cost")]
        public decimal? TotalCost { get; set; }

        [JsonProperty("discount")]
        public decimal? Discount { get; set; }

        /// <summary>
        /// Writes the description of a trip cost; when none is set, GetDescription writes one line
        /// per part.
        /// </summary>
        public static IFormatProviderTripDetails FormatProvider { get; set; }

        public TripDetails() { }
        public TripDetails(string json) : base(json) { }

        private TripDetail Detail(string _sCode)
        {
            return TripDetailArray == null ? null : TripDetailArray.FirstOrDefault(d => d != null && d.Code == _sCode);
        }

        /// <summary>
        /// The sum of the part with the code, 0 when there is none.
        /// </summary>
        public decimal GetValueSum(string _sCode)
        {
            var d = Detail(_sCode);
            return d == null ? 0 : d.Sum.GetValueOrDefault();
        }

        private decimal Units(string _sCode)
        {
            var d = Detail(_sCode);
            return d == null ? 0 : d.Units.GetValueOrDefault();
        }

        public decimal PrepaySum => GetValueSum("prepay");
        public decimal PrepaidDistanceUnits => Units("prepaid-distance");
        public decimal PrepaidTimeUnits => Units("prepaid-time");
        public decimal DistanceSum => GetValueSum("distance");
        public decimal DistanceUnits => Units("distance");
        public decimal TimeSum => GetValueSum("time");
        public decimal TimeUnits => Units("time");
        public decimal DowntimeSum => GetValueSum("downtime");
        public decimal DowntimeUnits => Units("downtime");
        public bool DriverSpecified => Detail("driver-specified") != null;
        public decimal? DriverSpecifiedSum => GetValueSum("driver-specified");
        public decimal? DispatcherSpecifiedSum => GetValueSum("dispatcher-specified");
        public decimal? DiscountSum => Discount ?? GetValueSum("discount");
        public bool DispatcherSpecified => Detail("dispatcher-specified") != null;

        /// <summary>
        /// The additional services of the trip: the parts whose code is a service's.
        /// </summary>
        public TripDetail[] AdditionalTripDetails =>
            TripDetailArray == null ? new TripDetail[0] : TripDetailArray.Where(d => d != null && Array.IndexOf(mainCodes, d.Code) < 0).ToArray();

        /// <summary>
        /// The description FormatProvider writes; without one, a line per part that has a sum, as
        /// "code: sum", then the total, rounded to the currency's precision with its short name.
        /// </summary>
        public string GetDescription(OrganizationCurrency _currency)
        {
            if (FormatProvider != null) return FormatProvider.TripDetailsGetDescription(this, _currency);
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
            TripDetailArray = st.TripDetailArray == null ? null : st.TripDetailArray.Select(d => new TripDetail(d.Sum, d.Units, d.Code)).ToArray();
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

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-correct-cashless-order", MemberSerialization = MemberSerialization.OptIn)]
    public class PCCorrectCashlessOrder : BaseCommand
    {
        [JsonProperty("order-id")]
        public string OrderId { get; set; }

        public DateTime? StartDate { get; set; }

        [JsonProperty("start-date")]
        public string StartDateString
        {
            get { return datetime_to_string(StartDate); }
            set { StartDate = string_to_datetime_nullable(value); }
        }

        public DateTime? FinishDate { get; set; }

        [JsonProperty("finish-date")]
        public string FinishDateString
        {
            get { return datetime_to_string(FinishDate); }
            set { FinishDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("down-time")]
        public decimal? DownTime { get; set; }

        [JsonProperty("down-time-during-the-way")]
        public decimal? DownTimeDuringTheWay { get; set; }

        [JsonProperty("distance")]
        public decimal? Distance { get; set; }

        [JsonProperty("correct-saldo")]
        public bool? CorrectSaldo { get; set; }

        [JsonProperty("contractor-trip-details")]
        public TripDetails ContractorTripDetails { get; set; }

        [JsonProperty("contractor-hands-sum")]
        public decimal? ContractorHandsSum { get; set; }

        [JsonProperty("contractor-sum-comments")]
        public string ContractorSumComments { get; set; }

        [JsonProperty("driver-trip-details")]
        public TripDetails DriverTripDetails { get; set; }

        [JsonProperty("driver-hands-sum")]
        public decimal? DriverHandsSum { get; set; }

        [JsonProperty("driver-sum-comments")]
        public string DriverSumComments { get; set; }

        public PCCorrectCashlessOrder() { }
        public PCCorrectCashlessOrder(string json) : base(json) { }
    }
}

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-close-order", MemberSerialization = MemberSerialization.OptIn)]
    public class PCCloseOrder : BaseCommand
    {
        [JsonProperty("client-transfer-sum")]
        public float? ClientTransferSum { get; set; }

        [JsonProperty("contractor-trip-details")]
        public TripDetails ContractorTripDetailsClose { get; set; }

        [JsonProperty("distance")]
        public uint? Distance { get; set; }

        [JsonProperty("down-time")]
        public decimal? DownTime { get; set; }

        [JsonProperty("down-time-during-the-way")]
        public decimal? DownTimeDuringTheWay { get; set; }

        public DateTime? FinishDate { get; set; }

        [JsonProperty("finish-date")]
        public string FinishDateString
        {
            get { return datetime_to_string(FinishDate); }
            set { FinishDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("order-id")]
        public string OrderId { get; set; }

        [JsonProperty("pay-sum")]
        public decimal? PaySum { get; set; }

        public DateTime? StartDate { get; set; }

        [JsonProperty("start-date")]
        public string StartDateString
        {
            get { return datetime_to_string(StartDate); }
            set { StartDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("start-finish-info")]
        public string StartFinishInfo { get; set; }

        [JsonProperty("trip-details")]
        public TripDetails TripDetailsClose { get; set; }

        public PCCloseOrder() { }
        public PCCloseOrder(string json) : base(json) { }
    }
}

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-correct-contractor-balance", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCCorrectContractorBalance : BaseCommand
    {
        [JsonProperty("contractor-id")]
        public string ContractorId { get; set; }

        public DateTime? CorrectDate { get; set; }

        [JsonProperty("correct-date")]
        public string CorrectDateString
        {
            get { return datetime_to_string(CorrectDate); }
            set { CorrectDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("real-saldo")]
        public double? RealSaldo { get; set; }

        public _JSON_PCCorrectContractorBalance() { }
        public _JSON_PCCorrectContractorBalance(string json) : base(json) { }
    }
}

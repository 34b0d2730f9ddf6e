using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// Asks the balance of an account, of a staff member or of an organization at a date; the answer is a number.
    /// </summary>
    [JsonObject(Id = "pc-get-account-balance", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetAccountBalance : BaseCommand
    {
        [JsonProperty("account-query-type")]
        public int? AccountQueryType { get; set; }

        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; }

        [JsonProperty("staff-id")]
        public string StaffId { get; set; }

        [JsonProperty("account-id")]
        public string AccountId { get; set; }

        public DateTime? Date { get; set; }

        [JsonProperty("date")]
        public string DateString
        {
            get { return datetime_to_string(Date); }
            set { Date = string_to_datetime_nullable(value); }
        }

        public PCGetAccountBalance() { ResultType = EnumCommandResultType.Decimal; }
        public PCGetAccountBalance(string json) : base(json) { ResultType = EnumCommandResultType.Decimal; }
    }
}

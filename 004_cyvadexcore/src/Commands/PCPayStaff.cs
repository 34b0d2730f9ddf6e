using Newtonsoft.Json;

using cyvadex.core.Data;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// payments to staff
    /// </summary>
    [JsonObject(Id = "pc-cmd-pay-staff", MemberSerialization = MemberSerialization.OptIn)]
    public class PCPayStaff : BaseCommand
    {
        /// <summary>
        /// staff account id
        /// </summary>
        [JsonProperty("staff-account-id")]
        public string StaffAccountId { get; set; }

        /// <summary>
        /// payment type id
        /// </summary>
        [JsonProperty("pay-type-id")]
        public long PayTypeId { get; set; }

        /// <summary>
        /// payment sum
        /// </summary>
        [JsonProperty("pay-sum")]
        public decimal PaySum { get; set; }

        /// <summary>
        /// payment comments
        /// </summary>
        [JsonProperty("pay-text")]
        public string PayText { get; set; }

        /// <summary>
        /// Empty constructor for building the command in code before it is sent.
        /// </summary>
        public PCPayStaff()
        {
        }

        /// <summary>
        /// Fills the properties from a JSON text through the base constructor.
        /// </summary>
        public PCPayStaff(string json)
            : base(json)
        {
        }
    }
}

/*
 * A command with the data for sending an invite: a client phone number, an office id, an
 * organization id and the phone number of whoever referred the client. Only these JsonProperty
 * members are serialized.
 */
using Newtonsoft.Json;

using cyvadex.core.Data;


namespace cyvadex.core.Commands
{
    /// <summary>
    /// send invite
    /// </summary>
    [JsonObject(Id = "pc-send-invite", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCSendInvite : BaseCommand
    {
        /// <summary>
        /// The phone number and office id start as empty strings, while the auto-properties
        /// OrganizationId and ReferrerPhoneNumber start null.
        /// </summary>
        private string sPhoneNumber = "";
        /// <summary>
        /// client phone number
        /// </summary>
        [JsonProperty("phone-number")]
        public string PhoneNumber
        {
            get
            {
                return sPhoneNumber;
            }

            set
            {
                sPhoneNumber = value;
            }
        }

        private string sOfficeCallId = "";
        /// <summary>
        /// office identifier
        /// </summary>
        [JsonProperty("office-call-id")]
        public string OfficeCallId
        {
            get
            {
                return sOfficeCallId;
            }

            set
            {
                sOfficeCallId = value;
            }
        }

        /// <summary>
        /// organization identifier
        /// </summary>
        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; }

        /// <summary>
        /// phone number, who referred
        /// </summary>
        [JsonProperty("referrer-phone-number")]
        public string ReferrerPhoneNumber { get; set; }

        public _JSON_PCSendInvite()
        {
        }

        public _JSON_PCSendInvite(string json)
            : base(json)
        {
        }
    }
}

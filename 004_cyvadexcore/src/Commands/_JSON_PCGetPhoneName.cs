/*
 * A command that asks for the name of a phone line, given by id under the phone-id key. The id
 * starts null rather than empty, and only that JsonProperty member is serialized.
 */
using Newtonsoft.Json;

using cyvadex.core.Data;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// request of phone line name
    /// </summary>
    [JsonObject(Id = "pc-get-phone-name", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetPhoneName : BaseCommand
    {
        private string sPhoneId = null;
        /// <summary>
        /// phone line identifier
        /// </summary>
        [JsonProperty("phone-id")]
        public string PhoneId
        {
            get
            {
                return sPhoneId;
            }

            set
            {
                sPhoneId = value;
            }
        }

        public _JSON_PCGetPhoneName()
        {
        }

        public _JSON_PCGetPhoneName(string json)
            : base(json)
        {
        }
    }
}

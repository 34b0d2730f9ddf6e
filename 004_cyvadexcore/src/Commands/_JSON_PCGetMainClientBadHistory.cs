/*
 * Asks for a client's bad history by phone id and address id, with a nullable with-deleted flag,
 * as a JSON command.
 */
using Newtonsoft.Json;
using cyvadex.core.Data;


namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-main-client-bad-history", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetMainClientBadHistory : BaseCommand 
    {
        #region fields

        [JsonProperty("phone-id")]
        public string PhoneId { get { return sPhoneId; } set { sPhoneId = value; } }

        [JsonProperty("address-id")]
        public string AddressId { get { return sAddressId; } set { sAddressId = value; } }

        /// <summary>
        /// Nullable, so three states exist: true, false, and null when the JSON or the caller
        /// leaves it out.
        /// </summary>
        bool? bWithDeleted;

        [JsonProperty("with-deleted")]
        public bool? WithDeleted { get { return bWithDeleted; } set { bWithDeleted = value; } }

        #endregion

        #region private variables

        /// <summary>
        /// Both ids start as null; the properties above are their only access path.
        /// </summary>
        private string sPhoneId;
        private string sAddressId;

        #endregion

        #region constructors, destructors

        public _JSON_PCGetMainClientBadHistory() : base()
        {
        }

        public _JSON_PCGetMainClientBadHistory(string json) : base(json)
        {
        }
        #endregion
    }
}

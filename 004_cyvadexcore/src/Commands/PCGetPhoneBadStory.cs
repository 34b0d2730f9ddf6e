/*
 * Requests bad-story records by phone number, address id, city id and a deleted-records flag, and
 * implements IPhoneBadStory through ExecuteGet. ExecuteGet checks whether the command held in a
 * ContextPhoneBadStory is this one, logs both serialized forms to the console, and reports the
 * match as a boolean.
 */
using Newtonsoft.Json;
using cyvadex.core.Data;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-phone-bad-story", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetPhoneBadStory : BaseCommand , IPhoneBadStory
    {
        #region fields

        private string sPhoneNumber;
        [JsonProperty("phone-number")]
        public string PhoneNumber { get { return sPhoneNumber; } set { sPhoneNumber = value; } }

        private string sAddressId;
        [JsonProperty("address-id")]
        public string AddressId { get { return sAddressId; } set { sAddressId = value; } }

        private string sCityId;
        [JsonProperty("city-id")]
        public string CityId { get { return sCityId; } set { sCityId = value; } }

        /// <summary>
        /// Nullable, so an unset flag stays null rather than becoming false.
        /// </summary>
        bool? bWithDeleted;
        [JsonProperty("with-deleted")]
        public bool? WithDeleted { get { return bWithDeleted; } set { bWithDeleted = value; } }

        #endregion

        #region constructors, destructors

        public PCGetPhoneBadStory() : base()
        {
        }
        public PCGetPhoneBadStory(string json) : base(json)
        {
        }
        #endregion

        #region interface members
        /// <summary>
        /// Compares this command with the context's pcGetPhoneBadStory using the == operator. A
        /// null there yields false and is printed as "null". The context argument itself must not
        /// be null, since its field is read unconditionally.
        /// </summary>
        public bool ExecuteGet(ContextPhoneBadStory _contextPhoneBadStory)
        {
            if (this == _contextPhoneBadStory.pcGetPhoneBadStory)
            {
                System.Console.WriteLine("_JSON_PCGetPhoneBadStory.ExecuteGet your request " + this.Serialize() + " == " + (_contextPhoneBadStory.pcGetPhoneBadStory == null ? "null" : _contextPhoneBadStory.pcGetPhoneBadStory.Serialize()));
                return true;
            }
            else
            {
                System.Console.WriteLine("_JSON_PCGetPhoneBadStory.ExecuteGet someone else request " + this.Serialize() + " != " + (_contextPhoneBadStory.pcGetPhoneBadStory == null ? "null" : _contextPhoneBadStory.pcGetPhoneBadStory.Serialize()));
                return false;
            }
        }
        #endregion
    }
}

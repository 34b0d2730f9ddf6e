/*
 * Carries a single salt string as a JSON command; the salt starts as an empty string.
 */
using Newtonsoft.Json;

using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "user-name-salt", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_UserNameSalt : BaseCommand
	{
        #region fields

        /// <summary>
        /// Stores the salt exactly as given; nothing in this class produces or applies it.
        /// </summary>
        [JsonProperty("salt")]
        public string Salt { get { return sSalt; } set { sSalt = value; } }
        
        #endregion

        #region private variables

        private string sSalt = "";

        #endregion

        #region constructors, destructors

        public _JSON_UserNameSalt() : base()
        {
        }

        public _JSON_UserNameSalt(string json) : base(json)
		{
		}
        #endregion
    }
}

/*
 * Builds a pc-add-phone-to-stop-list command: a BaseCommand carrying an organization identifier
 * and a phone identifier, both optional strings sent under organization-id and phone-id.
 */
using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using Newtonsoft.Json;
using cyvadex.core.Enums;



namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-add-phone-to-stop-list", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCAddPhoneToStopList : BaseCommand
    {
        #region Идентификатор Организации
        private string sOrganizationId;
        /// <summary>
        /// Идентификатор Организации        
        /// </summary>
        [JsonProperty("organization-id")]
        public string OrganizationId
        {
            get { return sOrganizationId; }
            set { sOrganizationId = value; }
        }
        #endregion

        #region Идентификатор телефона
        /// <summary>
        /// Stays null until set. Under OptIn serialization only the property, not this field,
        /// appears in the JSON.
        /// </summary>
        private string sPhoneId;
        /// <summary>
        /// Идентификатор телефона
        /// </summary>
        [JsonProperty("phone-id")]
        public string PhoneId
        {
            get { return sPhoneId; }
            set { sPhoneId = value; }
        }
        #endregion

        public _JSON_PCAddPhoneToStopList()
            : base()
        {
        }

        /// <summary>
        /// Both constructors only defer to the base, so no field here gets a default.
        /// </summary>
        public _JSON_PCAddPhoneToStopList(string json)
            : base(json)
        {
        }
    }
}

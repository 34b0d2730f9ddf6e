/*
 * Builds a pc-delete-phone-from-stop-list command, the counterpart of the add command: an
 * organization identifier and a phone identifier, serialized under the same organization-id and
 * phone-id names.
 */
using System.Linq;
using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using Newtonsoft.Json;
using cyvadex.core.Enums;



namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-delete-phone-from-stop-list", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCDeletePhoneFromStopList : BaseCommand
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
        /// Null until assigned; the class sets no default for either identifier.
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

        public _JSON_PCDeletePhoneFromStopList()
            : base()
        {
        }

        /// <summary>
        /// Defers entirely to BaseCommand's JSON constructor.
        /// </summary>
        public _JSON_PCDeletePhoneFromStopList(string json)
            : base(json)
        {
        }
    }
}

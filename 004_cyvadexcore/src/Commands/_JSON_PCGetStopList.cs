/*
 * Requests the stop list of an organization, whose identifier is the only serialized parameter,
 * sent as organization-id.
 */
using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using Newtonsoft.Json;
using cyvadex.core.Enums;



namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-stop-list", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetStopList : BaseCommand
    {
        #region Идентификатор организации
        /// <summary>
        /// Stays null unless set; the class does not require an organization before use.
        /// </summary>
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

        public _JSON_PCGetStopList()
            : base()
        {
        }

        /// <summary>
        /// Only forwards the JSON to BaseCommand.
        /// </summary>
        public _JSON_PCGetStopList(string json)
            : base(json)
        {
        }


    }
}

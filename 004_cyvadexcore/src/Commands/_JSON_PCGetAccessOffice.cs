/*
 * Carries an organization id for the get-access-office command, and declares
 * AuthenticationRequired as false with a timeout of 30.
 */
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "get-access-office", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCGetAccessOffice : BaseCommand
	{
		// JSON properties

		private string sOrganizationId;
        
        [JsonProperty("org-id")]
        public string OrganizationId { get { return sOrganizationId; } set { sOrganizationId = value; } }

        #region override members

        /// <summary>
        /// Both overrides are constant: every instance reports that no authentication is needed and
        /// a TimeOut of 30.
        /// </summary>
        public override bool AuthenticationRequired { get { return false; } }
        public override int TimeOut { get { return 30; } }

        #endregion

        #region constructors, destructors

        public _JSON_PCGetAccessOffice() : base()
        {
        }

        public _JSON_PCGetAccessOffice(string json) : base(json)
		{
		}
        
        #endregion
    }
}

/*
 * Two small request commands whose constructors set ResultType to EnumCommandResultType.String.
 * One asks for an invite URL for a call office, the other for an organization's system account,
 * and each carries a single identifier under its own JSON key.
 */
using System;

using Newtonsoft.Json;

using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// get URL for invite new user
    /// </summary>
    [JsonObject(Id = "pc-get-invite-url", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetInviteURL : BaseCommand
    {
        /// <summary>
        /// The property is bound to the key taxi-id rather than a key matching its name, so JSON
        /// senders must use taxi-id.
        /// </summary>
        private string sCallOfficeId = null;
        /// <summary>
        /// call office identifier
        /// </summary>
        [JsonProperty("taxi-id")]
        public string CallOfficeId
        {
            get
            {
                return sCallOfficeId;
            }

            set
            {
                sCallOfficeId = value;
            }
        }

        public PCGetInviteURL()
        {
            ResultType = EnumCommandResultType.String;
        }

        public PCGetInviteURL(string json)
            : base(json)
        {
            // Assigned after the BaseCommand constructor has run on the JSON, so this value
            // replaces whatever ResultType that constructor may have left.
            ResultType = EnumCommandResultType.String;
        }
    }

    /// <summary>
    /// get system account of organization
    /// </summary>
    [JsonObject(Id = "pc-get-system-org-account", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetSystemOrgAccount : BaseCommand
    {
        private string sOrganizationId = null;
        /// <summary>
        /// organization identifier
        /// </summary>
        [JsonProperty("organization-id")]
        public string OrganizationId
        {
            get
            {
                return sOrganizationId;
            }

            set
            {
                sOrganizationId = value;
            }
        }

        public PCGetSystemOrgAccount()
        {
            ResultType = EnumCommandResultType.String;
        }

        public PCGetSystemOrgAccount(string json)
            : base(json)
        {
            // Set after base(json) for the same reason as in PCGetInviteURL, so both constructors
            // end with the same result type.
            ResultType = EnumCommandResultType.String;
        }
    }
}

/*
 * A query command for demands, filtered by organization, demand id, state and whether closed
 * demands are included. Every filter starts null, so a new instance constrains nothing until its
 * properties are set.
 */
using Newtonsoft.Json;

using cyvadex.core.Data;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// demands list
    /// </summary>
    [JsonObject(Id = "pc-get-demand", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetDemand : BaseCommand
    {
        private string sOrganizationId = null;
        /// <summary>
        /// organization identifier
        /// </summary>
        [JsonProperty("org-id")]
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

        private string sDemandId = null;
        /// <summary>
        /// demand identifier
        /// </summary>
        [JsonProperty("demand-id")]
        public string DemandId
        {
            get
            {
                return sDemandId;
            }

            set
            {
                sDemandId = value;
            }
        }

        /// <summary>
        /// Nullable, so null stands apart from every _ET_DemandState member and leaves the state
        /// filter unset.
        /// </summary>
        private _ET_DemandState? etDemandState = null;
        /// <summary>
        /// demand status
        /// </summary>
        [JsonProperty("state")]
        public _ET_DemandState? DemandState
        {
            get
            {
                return etDemandState;
            }

            set
            {
                etDemandState = value;
            }
        }

        /// <summary>
        /// A three-valued flag: null when unset, otherwise an explicit true or false.
        /// </summary>
        private bool? dWithClosed = null;
        /// <summary>
        /// include closed
        /// </summary>
        [JsonProperty("with-closed")]
        public bool? WithClosed
        {
            get
            {
                return dWithClosed;
            }

            set
            {
                dWithClosed = value;
            }
        }

        public _JSON_PCGetDemand()
        {
        }

        public _JSON_PCGetDemand(string json)
            : base(json)
        {
        }
    }
}

/*
 * A command that asks for the history of one demand, named by its id under the demand-id key. The
 * id starts empty, and only that JsonProperty member is serialized.
 */
using Newtonsoft.Json;

using cyvadex.core.Data;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// demand history
    /// </summary>
    [JsonObject(Id = "pc-get-demand-history", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetDemandHistory : BaseCommand
    {
        private string sDemandId = "";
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

        public _JSON_PCGetDemandHistory()
        {
        }

        public _JSON_PCGetDemandHistory(string json)
            : base(json)
        {
        }
    }
}

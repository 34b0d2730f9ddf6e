/*
 * A command that asks for information on one demand, named by its id under the demand-id key. The
 * id starts empty, and only that JsonProperty member is serialized.
 */
using Newtonsoft.Json;

using cyvadex.core.Data;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// demand info
    /// </summary>
    [JsonObject(Id = "pc-get-demand-info", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetDemandInfo : BaseCommand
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

        public _JSON_PCGetDemandInfo()
        {
        }

        public _JSON_PCGetDemandInfo(string json)
            : base(json)
        {
        }
    }
}

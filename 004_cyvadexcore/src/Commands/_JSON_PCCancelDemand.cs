/*
 * A command to cancel one demand, naming it by id and giving a reason under the comments key. Both
 * strings start empty rather than null, so a cancel built without a reason still carries an empty
 * string, and only these JsonProperty members are serialized.
 */
using Newtonsoft.Json;

using cyvadex.core.Data;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// cancel demand
    /// </summary>
    [JsonObject(Id = "pc-cancel-demand", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCCancelDemand : BaseCommand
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

        private string sComments = "";
        /// <summary>
        /// reason of cancelling
        /// </summary>
        [JsonProperty("comments")]
        public string Comments
        {
            get
            {
                return sComments;
            }

            set
            {
                sComments = value;
            }
        }

        public _JSON_PCCancelDemand()
        {
        }

        public _JSON_PCCancelDemand(string json)
            : base(json)
        {
        }
    }
}

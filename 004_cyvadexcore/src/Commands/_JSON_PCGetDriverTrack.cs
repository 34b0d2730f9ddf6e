/*
 * A command that asks for the track of one order, named by id under the order-id key. The id
 * starts empty, and only that JsonProperty member is serialized.
 */
using Newtonsoft.Json;

using cyvadex.core.Data;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// request order track
    /// </summary>
    [JsonObject(Id = "pc-get-driver-track", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetDriverTrack : BaseCommand
    {
        private string sOrderId = "";
        /// <summary>
        /// order identifier
        /// </summary>
        [JsonProperty("order-id")]
        public string OrderId
        {
            get
            {
                return sOrderId;
            }

            set
            {
                sOrderId = value;
            }
        }

        public _JSON_PCGetDriverTrack()
        {
        }

        public _JSON_PCGetDriverTrack(string json)
            : base(json)
        {
        }
    }
}

/*
 * A command that asks where one driver is, named by id under the driver-id key. The id starts as
 * an empty string, and only that JsonProperty member is serialized.
 */
using Newtonsoft.Json;

using cyvadex.core.Data;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// request of driver location
    /// </summary>
    [JsonObject(Id = "pc-get-driver-location", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetDriverLocation : BaseCommand
    {
        private string sDriverId = "";
        /// <summary>
        /// driver identifier
        /// </summary>
        [JsonProperty("driver-id")]
        public string DriverId
        {
            get
            {
                return sDriverId;
            }

            set
            {
                sDriverId = value;
            }
        }

        public _JSON_PCGetDriverLocation()
        {
        }

        public _JSON_PCGetDriverLocation(string json)
            : base(json)
        {
        }
    }
}

/*
 * Carries an order id, a driver id and an optional force flag as a JSON command. Unlike
 * _JSON_PCBuyOrder, it keeps the base timeout.
 */
using Newtonsoft.Json;

using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-set-driver", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCSetDriver : BaseCommand
	{
        #region fields

        [JsonProperty("order-id")]
        public string OrderId { get { return sOrderId; } set { sOrderId = value; } }
        
        [JsonProperty("driver-id")]
        public string DriverId { get { return sDriverId; } set { sDriverId = value; } }
        
        private bool? bForce;
        
        [JsonProperty("force")]
        public bool? Force { get { return bForce; } set { bForce = value; } }
        
        #endregion

        #region private variables

        /// <summary>
        /// OrderId reads as an empty string before it is set; DriverId and Force read as null.
        /// </summary>
        private string sOrderId = "";
        private string sDriverId;
        
        #endregion

        #region constructors, destructors

        public _JSON_PCSetDriver() : base()
        {
        }

        public _JSON_PCSetDriver(string json) : base(json)
		{
		}
        
        #endregion
    }
}

/*
 * Carries an order id, a driver id and an optional force flag as a JSON command, and raises the
 * base timeout to 60.
 */
using Newtonsoft.Json;

using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-buy-order", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCBuyOrder : BaseCommand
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
        /// OrderId reads as an empty string before it is set, while DriverId and Force read as
        /// null.
        /// </summary>
        private string sOrderId = "";
        private string sDriverId;
        
        #endregion
        
        #region constructors, destructors

        public _JSON_PCBuyOrder() : base()
        {
        }

        public _JSON_PCBuyOrder(string json) : base(json)
		{
		}

        #endregion

        #region override members

        /// <summary>
        /// Overrides the base TimeOut with a fixed 60; there is no setter, so no instance can
        /// change it.
        /// </summary>
        public override int TimeOut { get { return 60; } }
        
        #endregion
	}
}

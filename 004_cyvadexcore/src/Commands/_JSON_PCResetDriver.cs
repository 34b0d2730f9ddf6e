/*
 * Carries an order id, a driver-shift id, an unset-driver type id, a description and an optional
 * force flag as a JSON command.
 */
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-reset-driver", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCResetDriver : BaseCommand
	{
        #region fields

        [JsonProperty("order-id")]
        public string OrderId { get { return sOrderId; } set { sOrderId = value; } }

        [JsonProperty("driver-shift-id")]
        public string DriverShiftId { get { return sDriverShiftId; } set { sDriverShiftId = value; } }
        
        [JsonProperty("unset-driver-type-id")]
        public string UnsetDriverTypeId { get { return sUnsetDriverTypeId; } set { sUnsetDriverTypeId = value; } }
        
        [JsonProperty("description")]
        public string Description { get { return sDescription; } set { sDescription = value; } }
        
        /// <summary>
        /// Nullable, so force has three states: true, false, or null when absent.
        /// </summary>
        private bool? bForce;
        
        [JsonProperty("force")]
        public bool? Force { get { return bForce; } set { bForce = value; } }
        
        #endregion

        #region private variables

        /// <summary>
        /// Only the order id defaults to an empty string. The shift id, type id and description
        /// stay null until set, so code that reads them must handle null.
        /// </summary>
        private string sOrderId = "";
        private string sDriverShiftId;
        private string sUnsetDriverTypeId;
        private string sDescription;
        
        #endregion

        #region constructors, destructors

        public _JSON_PCResetDriver() : base()
        {
        }

        public _JSON_PCResetDriver(string json) : base(json)
		{
		}
        
        #endregion
    }
}

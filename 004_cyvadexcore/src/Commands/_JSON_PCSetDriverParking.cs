/*
 * Carries a driver-shift id and an area id as a JSON command.
 */
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-set-driver-parking", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCSetDriverParking : BaseCommand
	{
        #region private variables

        /// <summary>
        /// The shift id starts as an empty string and the area id as null, so only AreaId needs a
        /// null check before use.
        /// </summary>
        private string sDriverShiftId = "";
        private string sAreaId;
        
        #endregion

        #region fields

        [JsonProperty("driver-shift-id")]
        public string DriverShiftId { get { return sDriverShiftId; } set { sDriverShiftId = value; } }
        
        [JsonProperty("area-id")]
        public string AreaId { get { return sAreaId; } set { sAreaId = value; } }
        
        #endregion

        #region constructors, destructors

        public _JSON_PCSetDriverParking() : base()
        {
        }

        /// <summary>
        /// Fills the command from a JSON string through BaseCommand.
        /// </summary>
        public _JSON_PCSetDriverParking(string json) : base(json)
		{
		}

        #endregion
    }
}

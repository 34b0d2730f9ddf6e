/*
 * Holds one row of a driver-and-car report: a staff id, callsign, driver name, car model,
 * registration number, car colour and an is-default flag. Opt-in member serialization means
 * Json.NET reads and writes only the seven attributed properties, under the hyphenated keys shown.
 * Each property just stores to or returns its backing field.
 */
using Newtonsoft.Json;

using cyvadex.core.Data;

namespace CYVADEX.Reports
{
    [JsonObject(Id = "report::driver-car", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_ReportDriverCar : BaseObject
    {
        [JsonProperty("staff-id")]
        public string StaffId
        {
            get { return sStaffId; }
            set { sStaffId = value; }
        }

        [JsonProperty("callsign-name")]
        public string CallsignName
        {
            get { return sCallsignName; }
            set { sCallsignName = value; }
        }

        [JsonProperty("driver-name")]
        public string DriverName
        {
            get { return sDriverName; }
            set { sDriverName = value; }
        }

        [JsonProperty("car-model-name")]
        public string CarModelName
        {
            get { return sCarModelName; }
            set { sCarModelName = value; }
        }

        [JsonProperty("car-regnum")]
        public string CarRegNum
        {
            get { return sCarRegNum; }
            set { sCarRegNum = value; }
        }

        [JsonProperty("car-color-name")]
        public string CarColorName
        {
            get { return sCarColorName; }
            set { sCarColorName = value; }
        }

        [JsonProperty("is-default")]
        public bool IsDefault
        {
            get { return bIsDefault; }
            set { bIsDefault = value; }
        }

        /// <summary>
        /// Strings start empty rather than null, so a freshly built row serializes them as empty
        /// strings, and the flag defaults to false.
        /// </summary>
        private string sStaffId = "";
        private string sCallsignName = "";
        private string sDriverName = "";
        private string sCarModelName = "";
        private string sCarRegNum = "";
        private string sCarColorName = "";
        private bool bIsDefault;

        public _ST_ReportDriverCar()
        {
        }

        /// <summary>
        /// Hands the JSON text to the BaseObject constructor; this class adds no parsing of its
        /// own.
        /// </summary>
        public _ST_ReportDriverCar(string json) : base(json)
        {
        }
    } 
}

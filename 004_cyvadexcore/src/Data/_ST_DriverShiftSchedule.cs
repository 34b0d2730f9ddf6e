/*
 * Links a shift to a driver by id, and both ids are serialized as JSON strings under opt-in
 * serialization. The Driver property resolves the driver from ListStaff when it is read and caches
 * the result while its Id still matches DriverId.
 */
using cyvadex.core.Storages;
using cyvadex.core.Enums;

using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "driver-shift-schedule", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_DriverShiftSchedule: BaseObject
    {
        private string sShiftId = "";
        [JsonProperty("shift-id")]
        public string ShiftId
        {
            get
            {
                return this.sShiftId;
            }
            set
            {
                this.sShiftId = value;
            }
        }


        private string sDriverId = "";
        [JsonProperty("driver-id")]
        public string DriverId
        {
            get
            {
                return this.sDriverId;
            }
            set
            {
                this.sDriverId = value;
            }
        }


        private Staff stDriver;
        /// <summary>
        /// Not serialized. An empty DriverId clears the cache and returns null. A changed DriverId,
        /// or a cached null, triggers a fresh lookup through ListStaff, so an unknown id is looked
        /// up again on every read.
        /// </summary>
        public Staff Driver
        {
            get
            {
                if (this.DriverId.Length == 0)
                {
                    this.stDriver = null;
                }
                else
                if (this.stDriver == null || this.stDriver.Id != this.DriverId)
                {
                    this.stDriver = ListStaff.Get().Find(this.DriverId);
                }
                return this.stDriver;
            }
        }



        public _ST_DriverShiftSchedule()
            : base()
        {
        }


        public _ST_DriverShiftSchedule(string json)
            : base(json)
        {
        }
    }
}

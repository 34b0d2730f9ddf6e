/*
 * Holds one aggregated row of a driver barter report: a driver with office, callsign, name and
 * dismissal flag, a date, and totals for order count, pay, distance and minutes, serialized by
 * Json.NET under hyphenated names. The date lives in one nullable field, exposed both as DateTime?
 * and, through BaseObject's conversion helpers, as the dto string. A copy constructor clones a
 * row, and Time turns the minute total into a TimeSpan.
 */
using Newtonsoft.Json;
using cyvadex.core.Data;
using System;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace CYVADEX.Reports
{
    [JsonObject(Id = "report::driver-barter-count", MemberSerialization = MemberSerialization.OptOut)]
    class _ST_DriverBarterOrderCount: BaseObject
    {
        private string sOfficeShortName = "";
        private string sCallsignName = "";
        private string sDriverId = "";
        private string sDriverName = "";
        private bool bIsDismissed = false;
        /// <summary>
        /// Null until it is set through Date or DateString; both properties read and write this one
        /// field.
        /// </summary>
        private DateTime? dtDate = null;
        private int iOrderCount = 0;
        private double dPaySum = 0;
        private decimal iDistance = 0;
        private int iMinutes = 0;

        /// <summary>
        /// Имя офиса
        /// </summary>
        [JsonProperty("office-short-name")]
        public string OfficeShortName
        {
            get { return sOfficeShortName; }
            set { sOfficeShortName = value; }
        }
        /// <summary>
        /// Позывной
        /// </summary>
        [JsonProperty("callsign-name")]
        public string CallsignName
        {
            get { return sCallsignName; }
            set { sCallsignName = value; }
        }
        /// <summary>
        /// Id водителя
        /// </summary>
        [JsonProperty("driver-id")]
        public string DriverId
        {
            get { return sDriverId; }
            set { sDriverId = value; }
        }
        [JsonProperty("driver-name")]
        public string DriverName
        {
            get { return sDriverName; }
            set { sDriverName = value; }
        }
        /// <summary>
        /// Флаг водитель уволен?
        /// </summary>
        [JsonProperty("is-dismissed")]
        public bool IsDismissed
        {
            get { return bIsDismissed; }
            set { bIsDismissed = value; }
        }
        /// <summary>
        /// Дата
        /// </summary>
        public DateTime? Date
        {
            get { return dtDate; }
            set { dtDate = value; }
        }
        /// <summary>
        /// The JSON key is dto, not date, so readers of this report must use that name.
        /// </summary>
        [JsonProperty("dto")]
        public string DateString
        {
            get
            {
                return datetime_to_string(dtDate);
            }
            set
            {
                dtDate = string_to_datetime_nullable(value);
            }
        }
        /// <summary>
        /// Кол-во заказов
        /// </summary>
        [JsonProperty("order-count")]
        public int OrderCount
        {
            get { return iOrderCount; }
            set { iOrderCount = value; }
        }
        /// <summary>
        /// Сумма
        /// </summary>
        [JsonProperty("pay-sum")]
        public double PaySum
        {
            get { return dPaySum; }
            set { dPaySum = value; }
        }
        /// <summary>
        /// Дистанция
        /// </summary>
        [JsonProperty("distance")]
        public decimal Distance
        {
            get { return iDistance; }
            set { iDistance = value; }
        }
        /// <summary>
        /// Время выполнения заказов в минутах
        /// </summary>
        [JsonProperty("minutes")]
        public int Minutes
        {
            get { return iMinutes; }
            set { iMinutes = value; }
        }
        /// <summary>
        /// Время выполнения заказов в интевале времени
        /// </summary>
        public TimeSpan Time
        {
            // Hours and seconds are zero and the whole total goes into the minutes argument, which
            // TimeSpan normalises: 135 gives 2:15:00 and 0 gives TimeSpan.Zero. It has no setter,
            // so it is never read back from JSON.
            get { return new TimeSpan(0, iMinutes, 0); }
        }

        public _ST_DriverBarterOrderCount() { }
        /// <summary>
        /// Passes the JSON text to BaseObject; no fields are set here.
        /// </summary>
        public _ST_DriverBarterOrderCount(string json)
            : base(json)
        { }

        /// <summary>
        /// Builds a new instance from the listed fields of stObject; strings and nullable dates are
        /// immutable, so the two rows do not share mutable state. A null argument throws
        /// NullReferenceException on the first field access. Date is assigned through its property,
        /// which only sets dtDate.
        /// </summary>
        public _ST_DriverBarterOrderCount(_ST_DriverBarterOrderCount stObject)
        {
            sOfficeShortName = stObject.sOfficeShortName;
            sCallsignName = stObject.sCallsignName;
            sDriverId = stObject.sDriverId;
            sDriverName = stObject.sDriverName;
            Date = stObject.Date;
            iOrderCount = stObject.iOrderCount;
            dPaySum = stObject.dPaySum;
            iDistance = stObject.iDistance;
            iMinutes = stObject.iMinutes;
        }
    }
}

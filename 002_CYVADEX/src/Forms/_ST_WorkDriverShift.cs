/*
 * Holds one driver shift row for a report and maps it to and from JSON. With opt-in serialization
 * only members marked JsonProperty are written and read, so Begin, End, ClosedStatus, User and
 * UserEnd live only in memory. Dates travel through BeginString and EndString, which convert with
 * the base class helpers, while Begin and End expose the same fields as DateTime values.
 * ClosedStatus turns the closing code and end time into a localized label. User and UserEnd
 * resolve staff ids to staff records on demand and cache the last record found.
 */
using System;
using Newtonsoft.Json;

namespace CYVADEX.Forms
{
    // Временная форма смен водителей
    [JsonObject(Id = "report::work-driver-shift", MemberSerialization = MemberSerialization.OptIn)]
    class _ST_WorkDriverShift : cyvadex.core.Data.BaseObject
    {
        // Id родительского элемента выставленного в отчете
        string sParentDriverShiftId = "";

        [JsonProperty("parent-driver-shift-id")]
        public string ParentDriverShiftId
        {
            get { return sParentDriverShiftId; }
            set { sParentDriverShiftId = value; }
        }

        // Id записи выставленного в отчете
        string sDriverShiftId = "";

        [JsonProperty("driver-shift-id")]
        public string DriverShiftId
        {
            get { return sDriverShiftId; }
            set { sDriverShiftId = value; }
        }

        // Id записи
        string sDriverId = "";

        [JsonProperty("driver-id")]
        public string DriverId
        {
            get { return sDriverId; }
            set { sDriverId = value; }
        }

        // Начало смены, дата и время
        DateTime dtBegin;

        /// <summary>
        /// Not serialized itself. BeginString reads and writes the same field, so setting either
        /// one changes both.
        /// </summary>
        public DateTime Begin
        {
            get { return dtBegin; }
            set { dtBegin = value; }
        }

        // Начало смены, дата и время, строковое значение
        [JsonProperty("begin-dt")]
        public string BeginString
        {
            get { return datetime_to_string(this.dtBegin); }
            set { dtBegin = string_to_datetime(value); }
        }

        // Конец смены, дата и время
        DateTime? dtEnd = null;

        public DateTime? End
        {
            get { return dtEnd; }
            set { dtEnd = value; }
        }

        // Конец смены, дата и время, строковое значение
        [JsonProperty("end-dt")]
        public string EndString
        {
            get { return datetime_to_string(this.dtEnd); }
            // Uses the nullable parser, matching the nullable field, so the end time can stay
            // unset. BeginString's setter uses the non-nullable parser instead.
            set { dtEnd = string_to_datetime_nullable(value); }
        }

        // Последний заказ в смене - id записи
        string sLastOrderId = "";

        [JsonProperty("last-order-id")]
        public string LastOrderId
        {
            get { return sLastOrderId; }
            set { sLastOrderId = value; }
        }

        // Флаг закрытия смены - код записи
        string sIsClosed = "";

        [JsonProperty("is-closed")]
        public string IsClosed
        {
            get { return sIsClosed; }
            set { sIsClosed = value; }
        }

        // Имя водителя
        string sDriverName = "";

        [JsonProperty("driver-name")]
        public string DriverName
        {
            get { return sDriverName; }
            set { sDriverName = value; }
        }

        // Модель автомобиля
        string sCarModelName = "";

        [JsonProperty("car-model-name")]
        public string CarModelName
        {
            get { return sCarModelName; }
            set { sCarModelName = value; }
        }

        // Номер автомобиля
        string sCarRegnum = "";

        [JsonProperty("car-regnum")]
        public string CarRegnum
        {
            get { return sCarRegnum; }
            set { sCarRegnum = value; }
        }

        // Цвет автомобиля
        string sCarColorName = "";

        [JsonProperty("car-color-name")]
        public string CarColorName
        {
            get { return sCarColorName; }
            set { sCarColorName = value; }
        }

        // Id закрывшего смену
        string sUserId = "";

        [JsonProperty("user-id")]
        public string UserId
        {
            get { return sUserId; }
            set { sUserId = value; }
        }

        // Id закрывшего смену
        string sUserEndId = "";

        [JsonProperty("user-end-id")]
        public string UserEndId
        {
            get { return sUserEndId; }
            set { sUserEndId = value; }
        }

        // Статус закрытия смены водителя
        public string ClosedStatus
        {
            get
            {
                // An empty code means no closing code was set, so the end time decides: with an
                // end time the shift reads as closed, without one as open. Codes 1 to 3 map to
                // their own labels whatever the end time is, and any other code reads as unknown.
                switch (sIsClosed)
                {
                    case "":
                        if (dtEnd.HasValue) return LocalizationStrings.CommonStrings.WORK_DRIVER_SHIFT_CLOSED_STATUS_CLOSED;
                        else return LocalizationStrings.CommonStrings.WORK_DRIVER_SHIFT_CLOSED_STATUS_OPENED;
                    case "1": return LocalizationStrings.CommonStrings.WORK_DRIVER_SHIFT_CLOSED_STATUS_1;
                    case "2": return LocalizationStrings.CommonStrings.WORK_DRIVER_SHIFT_CLOSED_STATUS_2;
                    case "3": return LocalizationStrings.CommonStrings.WORK_DRIVER_SHIFT_CLOSED_STATUS_3;
                    default: return LocalizationStrings.CommonStrings.WORK_DRIVER_SHIFT_CLOSED_STATUS_UNKNOWN;
                }
            }
        }

        /// <summary>
        /// Cache for User, valid only while its Id equals sUserId.
        /// </summary>
        cyvadex.core.Data.Staff stUser;

        // Закрывший смену
        public cyvadex.core.Data.Staff User
        {
            get
            {
                // An empty id clears the cache and returns null. Otherwise the staff list is
                // searched only when nothing is cached or the cached record belongs to another id,
                // so a change to UserId is picked up on the next read. If Find returns null, the
                // search repeats on every read.
                if (sUserId.Length == 0) stUser = null;
                else if (stUser == null || stUser.Id != sUserId)
                    stUser = cyvadex.core.Storages.ListStaff.Get().Find(sUserId);
                return stUser;
            }
        }

        cyvadex.core.Data.Staff stUserEnd;

        // Закрывший смену
        public cyvadex.core.Data.Staff UserEnd
        {
            get
            {
                // Same caching as User, but keyed by UserEndId and kept in a separate field so the
                // two lookups never overwrite each other.
                if (sUserEndId.Length == 0) stUserEnd = null;
                else if (stUserEnd == null || stUserEnd.Id != sUserEndId)
                    stUserEnd = cyvadex.core.Storages.ListStaff.Get().Find(sUserEndId);
                return stUserEnd;
            }
        }

        public _ST_WorkDriverShift() { }

        /// <summary>
        /// Hands the JSON text to the base constructor, which decides how the fields are filled
        /// from it.
        /// </summary>
        public _ST_WorkDriverShift(string json) : base(json) { }
    }
}

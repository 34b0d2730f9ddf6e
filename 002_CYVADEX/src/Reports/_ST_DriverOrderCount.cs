/*
 * Holds one aggregated row of a driver order report: a driver id with name, callsign and office
 * name, a date, pay sums, and counters for orders, barter and buy orders, cancellations, shifts,
 * SMS, transfers and inter-city orders. Stored values are plain fields behind get/set properties
 * serialized by Json.NET, and the date is also exposed as the dto string. Driver resolves the id
 * to a Staff object through ListStaff and caches it, and Office is read through that Staff. The
 * static comparers CompareByDate and CompareByOfficeDate order rows for use as Comparison
 * delegates in a sort, placing null rows and missing values first.
 */
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Storages;

namespace CYVADEX.Reports
{
    [JsonObject(Id = "report::driver-order-count", MemberSerialization = MemberSerialization.OptOut)]
    class _ST_DriverOrderCount : BaseObject
    {
        /// <summary>
        /// Cache for Driver, refreshed whenever sDriverId no longer matches its Id.
        /// </summary>
        private Staff stStaff = null;
        private string sDriverId = "";
        private bool bIsDismissed = false;
        private string sCallsignName = "";
        private string sDriverName = "";
        private string sOfficeName = "";
        private string sServiceId = "";
        private System.Nullable<System.DateTime> dtDate = null;
        private float dPaySum = 0;
        private int iBarterOrderCount = 0;
        private int iBuyOrderCount = 0;
        private int iOrderCount = 0;
        private int iOrderPDAPhoneCount = 0;
        private int iUnsetDriverCount = 0;
        private int iCancelOrderCount = 0;
        private int iDriverShiftCount = 0;
        private int iWorkDriverShiftCount = 0;
        private int iSMSCount = 0;
        private int iTransferFromOrderCount = 0;
        private int iTransferToOrderCount = 0;
        private int iInterCityOrderCount = 0;
        private float fPaySumOrig = 0; // PaySumOrig

        /// <summary>
        /// Id водителя
        /// </summary>
        [JsonProperty("driver-id")]
        public string DriverId
        {
            get { return sDriverId; }
            set { sDriverId = value; }
        }
        /// <summary>
        /// Under OptOut serialization this getter carries no JsonIgnore, so writing a row to JSON
        /// also runs the lookup below.
        /// </summary>
        public Staff Driver
        {
            get
            {
                // A null or empty id clears the cache, so Driver returns null. Otherwise the Staff
                // is loaded only when nothing is cached or the cached Id differs: after DriverId
                // changes from a1 to b2, the next read reloads. A lookup that finds nothing leaves
                // null cached, so each later read tries again.
                if (string.IsNullOrEmpty(sDriverId)) stStaff = null;
                else if (stStaff == null || stStaff.Id != sDriverId) stStaff = ListStaff.Get().Find(sDriverId, true);
                return stStaff;
            }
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
        [JsonProperty("office-name")]
        public string OfficeName
        {
            get { return sOfficeName; }
            set { sOfficeName = value; }
        }
        public Office Office
        {
            get
            {
                // Returns null when the driver cannot be resolved; CompareByOfficeDate relies on
                // this null rather than on an exception.
                if (Driver == null)
                    return null;

                // Reads Driver a second time; the Staff cached by the check above comes back
                // without a new lookup.
                return Driver.Office;
            }
        }
        /// <summary>
        /// Id сервиса, который видит клиент
        /// </summary>
        [JsonProperty("service-id")]
        public string ServiceId
        {
            get { return sServiceId; }
            set { sServiceId = value; }
        }
        public System.Nullable<System.DateTime> Date
        {
            get { return dtDate; }
            set { dtDate = value; }
        }
        /// <summary>
        /// The JSON key dto carries the date in the string form produced by BaseObject's helpers.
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
        /// Сумма
        /// </summary>
        [JsonProperty("pay-sum")]
        public float PaySum
        {
            get { return dPaySum; }
            set { dPaySum = value; }
        }

        /// <summary>
        /// Кол-во бартерных заказов
        /// </summary>
        [JsonProperty("barter-order-count")]
        public int BarterOrderCount
        {
            get { return iBarterOrderCount; }
            set { iBarterOrderCount = value; }
        }
        /// <summary>
        /// Кол-во покупных заказов
        /// </summary>
        [JsonProperty("buy-order-count")]
        public int BuyOrderCount
        {
            get { return iBuyOrderCount; }
            set { iBuyOrderCount = value; }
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
        /// Кол-во заказов с телефоном ПДА
        /// </summary>
        [JsonProperty("order-pda-phone-count")]
        public int OrderPDAPhoneCount
        {
            get { return iOrderPDAPhoneCount; }
            set { iOrderPDAPhoneCount = value; }
        }
        /// <summary>
        /// Кол-во не распределенных заказов
        /// </summary>
        [JsonProperty("unset-driver-count")]
        public int UnsetDriverCount
        {
            get { return iUnsetDriverCount; }
            set { iUnsetDriverCount = value; }
        }
        /// <summary>
        /// Кол-во отмененных заказов
        /// </summary>
        [JsonProperty("cancel-order-count")]
        public int CancelOrderCount
        {
            get { return iCancelOrderCount; }
            set { iCancelOrderCount = value; }
        }
        /// <summary>
        /// Кол-во смен водителей
        /// </summary>
        [JsonProperty("driver-shift-count")]
        public int DriverShiftCount
        {
            get { return iDriverShiftCount; }
            set { iDriverShiftCount = value; }
        }
        /// <summary>
        /// Кол-во смен рабочих водителей
        /// </summary>
        [JsonProperty("work-driver-shift-count")]
        public int WorkDriverShiftCount
        {
            get { return iWorkDriverShiftCount; }
            set { iWorkDriverShiftCount = value; }
        }
        /// <summary>
        /// Кол-во отправленных СМСок
        /// </summary>
        [JsonProperty("sms-count")]
        public int SMSCount
        {
            get { return iSMSCount; }
            set { iSMSCount = value; }
        }
        /// <summary>
        /// Кол-во передач в чужие жкх
        /// </summary>
        [JsonProperty("transfer-from-order-count")]
        public int TransferFromOrderCount
        {
            get { return iTransferFromOrderCount; }
            set { iTransferFromOrderCount = value; }
        }
        /// <summary>
        /// Кол-во передач из чужих жкх
        /// </summary>
        [JsonProperty("transfer-to-order-count")]
        public int TransferToOrderCount
        {
            get { return iTransferToOrderCount; }
            set { iTransferToOrderCount = value; }
        }
        /// <summary>
        /// Кол-во межгород-заказов
        /// </summary>
        [JsonProperty("inter-city-order-count")]
        public int InterCityOrderCount
        {
            get { return iInterCityOrderCount; }
            set { iInterCityOrderCount = value; }
        }
        /// <summary>
        /// Сумма (без округления)
        /// </summary>
        [JsonProperty("pay-sum-orig")]
        public float PaySumOrig
        {
            get { return fPaySumOrig; }
            set { fPaySumOrig = value; }
        }

        public _ST_DriverOrderCount() { }
        public _ST_DriverOrderCount(string json)
            : base(json)
        { }

        /// <summary>
        /// Takes the identity fields, date, counters and pay sums from stObject. The Staff cache is
        /// not carried over, so the copy resolves Driver afresh on first use. A null stObject
        /// throws NullReferenceException.
        /// </summary>
        public _ST_DriverOrderCount(_ST_DriverOrderCount stObject)
        {
            sCallsignName = stObject.sCallsignName;
            sDriverId = stObject.sDriverId;
            sOfficeName = stObject.sOfficeName;
            sServiceId = stObject.sServiceId;
            Date = stObject.Date;
            iOrderCount = stObject.iOrderCount;
            iBarterOrderCount = stObject.iBarterOrderCount;
            iBuyOrderCount = stObject.iBuyOrderCount;
            sDriverName = stObject.sDriverName;
            iDriverShiftCount = stObject.iDriverShiftCount;
            iWorkDriverShiftCount = stObject.iWorkDriverShiftCount;
            iSMSCount = stObject.iSMSCount;
            iUnsetDriverCount = stObject.iUnsetDriverCount;
            iCancelOrderCount = stObject.iCancelOrderCount;
            iOrderPDAPhoneCount = stObject.iOrderPDAPhoneCount;
            iTransferFromOrderCount = stObject.iTransferFromOrderCount;
            iTransferToOrderCount = stObject.iTransferToOrderCount;
            iInterCityOrderCount = stObject.iInterCityOrderCount;
            PaySum = stObject.PaySum;
            PaySumOrig = stObject.PaySumOrig;
        }

        /// <summary>
        /// A null row or a null Date counts as earliest, and two such rows compare equal. For
        /// example, an undated row against a dated one gives -1, and the reverse gives 1.
        /// </summary>
        public static int CompareByDate(_ST_DriverOrderCount stObj1, _ST_DriverOrderCount stObj2)
        {
            if (stObj1 == null || stObj1.Date == null)
            {
                if (stObj2 == null || stObj2.Date == null)
                    return 0;

                return -1;
            }
            if (stObj2 == null || stObj2.Date == null)
                return 1;

            // When both dates are present, DateTime.CompareTo orders them by ticks and ignores
            // Kind.
            return stObj1.Date.Value.CompareTo(stObj2.Date.Value);
        }
        /// <summary>
        /// Сортировка
        /// </summary>
        public static int CompareByOfficeDate(_ST_DriverOrderCount stObj1, _ST_DriverOrderCount stObj2)
        {
            // A null row, or one whose Driver cannot be resolved, has no Office and sorts before
            // every row that has one. Two office-less rows compare equal without looking at date
            // or driver.
            if (stObj1 == null || stObj1.Office == null)
            {
                if (stObj2 == null || stObj2.Office == null)
                    return 0;

                return -1;
            }
            if (stObj2 == null || stObj2.Office == null)
                return 1;

            // string.CompareTo is culture-sensitive, so office ids follow the current culture's
            // ordering rules, not ordinal order.
            int iCompareRes = stObj1.Office.Id.CompareTo(stObj2.Office.Id);
            if (iCompareRes != 0)
                return iCompareRes;

            // Within one office a null Date sorts first; if both rows lack a date, the driver id
            // decides.
            if (stObj1.Date == null)
            {
                if (stObj2.Date == null)
                    return stObj1.DriverId.CompareTo(stObj2.DriverId);

                return -1;
            }
                
            if (stObj2.Date == null)
                return 1;

            // Within one office, with both dates present, the earlier date comes first and the
            // driver id breaks remaining ties, so each office's rows are ordered by date, then by
            // driver.
            iCompareRes = stObj1.Date.Value.CompareTo(stObj2.Date.Value);
            if (iCompareRes != 0)
                return iCompareRes;

            return stObj1.DriverId.CompareTo(stObj2.DriverId);
        }
    }
}

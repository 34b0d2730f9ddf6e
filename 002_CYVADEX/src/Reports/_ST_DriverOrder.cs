using Newtonsoft.Json;
using cyvadex.core.Data;

namespace CYVADEX.Reports
{
    /// <summary>
    /// Single driver order read from report JSON; Office and Driver are looked up from the stored
    /// lists and cached per record.
    /// </summary>
    [JsonObject(Id = "report::driver-order", MemberSerialization = MemberSerialization.OptOut)]
    class _ST_DriverOrder : BaseObject
    {
        private string sDriverId = "";
        private string sOrderId = "";
        private string sServiceId = "";
        private string sPhoneId = "";
        private string sPhoneNumber = "";
        private System.Nullable<System.DateTime> dtOrderTime = null;
        private System.Nullable<System.DateTime> dtBeginTime = null;
        private System.Nullable<System.DateTime> dtEndTime = null;
        private string sAddressFrom = "";
        private string sAddressTo = "";
        private float dPaySum = 0;
        private decimal iDistance = 0;
        private bool bBuyOrder = false;
        private int iOrderTimeTypeId = 0;
        private Office office = null;
        private Staff stDriver = null;
        private double dDownMinutes = 0;
        private double dDownTimeDuringTheWay = 0;
        private int iTariffPayTypeId = 0;
        private bool bIsTransferFrom = false;
        /// <summary>
        /// The order time, arrival time and execution time are kept as separate fields from the
        /// begin and end times.
        /// </summary>
        private bool bIsTransferTo = false;
        private bool bIsInterCity = false;
        System.Nullable<System.DateTime> dtOrderDate = null;
        System.Nullable<System.DateTime> dtDriverArriveDate = null;
        System.Nullable<System.DateTime> dtExecuteDate = null;
        /// <summary>
        /// Unrounded amount kept next to PaySum, so a rounded total and its exact total can both be
        /// reported.
        /// </summary>
        private float fPaySumOrig = 0; // PaySumOrig

        /// <summary>
        /// Идентификатор (машины / экипажа), который выполнял заказ
        /// </summary>
        [JsonProperty("driver-id")]
        public string DriverId
        {
            get { return sDriverId; }
            set { sDriverId = value; }
        }
        /// <summary>
        /// Уникальный ID заказа
        /// </summary>
        [JsonProperty("order-id")]
        public string OrderId
        {
            get { return sOrderId; }
            set { sOrderId = value; }
        }
        /// <summary>
        /// Id заказа, который видит пользователь
        /// </summary>
        [JsonProperty("service-id")]
        public string ServiceId
        {
            get { return sServiceId; }
            set { sServiceId = value; }
        }
        /// <summary>
        /// Идентификатор телефонного номера
        /// Нужен для случая, когда один номер с одним ID, а телефоны с несколькими ID
        /// </summary>
        [JsonProperty("phone-id")]
        public string PhoneId
        {
            get { return sPhoneId; }
            set { sPhoneId = value; }
        }
        /// <summary>
        /// Телефонный номер
        /// </summary>
        [JsonProperty("phone-number")]
        public string PhoneNumber
        {
            get { return sPhoneNumber; }
            set { sPhoneNumber = value; }
        }
        /// <summary>
        /// Время создания заказа
        /// </summary>
        public System.Nullable<System.DateTime> OrderTime
        {
            get { return dtOrderTime; }
            set { dtOrderTime = value; }
        }
        /// <summary>
        /// Время создания заказа (в строком представлении)
        /// </summary>
        [JsonProperty("order-time")]
        public string OrderTimeString
        {
            get
            {
                return datetime_to_string(dtOrderTime);
            }
            set
            {
                dtOrderTime = string_to_datetime_nullable(value);
            }
        }
        /// <summary>
        /// Время начала выполнения заказа
        /// </summary>
        public System.Nullable<System.DateTime> BeginTime
        {
            get { return dtBeginTime; }
            set { dtBeginTime = value; }
        }
        /// <summary>
        /// Время начала выполнения заказа (в строком представлении)
        /// </summary>
        [JsonProperty("begin-time")]
        public string BeginTimeString
        {
            get
            {
                return datetime_to_string(dtBeginTime);
            }
            set
            {
                dtBeginTime = string_to_datetime_nullable(value);
            }
        }
        /// <summary>
        /// Время окончания выполнения заказа
        /// </summary>
        public System.Nullable<System.DateTime> EndTime
        {
            get { return dtEndTime; }
            set { dtEndTime = value; }
        }
        /// <summary>
        /// Время окончания выполнения заказа (в строком представлении)
        /// </summary>
        [JsonProperty("end-time")]
        public string EndTimeString
        {
            get
            {
                return datetime_to_string(dtEndTime);
            }
            set
            {
                dtEndTime = string_to_datetime_nullable(value);
            }
        }
        /// <summary>
        /// Адрес подачи
        /// </summary>
        [JsonProperty("address-from")]
        public string AddressFrom
        {
            get { return sAddressFrom; }
            set { sAddressFrom = value; }
        }
        /// <summary>
        /// Адрес назначения
        /// </summary>
        [JsonProperty("address-to")]
        public string AddressTo
        {
            get { return sAddressTo; }
            set { sAddressTo = value; }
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
        /// Дистанция
        /// </summary>
        [JsonProperty("distance")]
        public decimal Distance
        {
            get { return iDistance; }
            set { iDistance = value; }
        }
        /// <summary>
        /// Тип заказа (бартер)
        /// </summary>
        [JsonProperty("buy-order")]
        public bool BuyOrder
        {
            get { return bBuyOrder; }
            set { bBuyOrder = value; }
        }
        /// <summary>
        /// Время выполнения заказа (предварительный, рабочий)
        /// </summary>
        [JsonProperty("order-time-type-id")]
        public int OrderTimeTypeId
        {
            get { return iOrderTimeTypeId; }
            set { iOrderTimeTypeId = value; }
        }
        /// <summary>
        /// Время простоя
        /// </summary>
        [JsonProperty("down-time")]
        public double DownMinutes
        {
            get { return dDownMinutes; }
            set { dDownMinutes = value; }
        }
        /// <summary>
        /// Время на простоя во время пути
        /// </summary>
        [JsonProperty("down-time-during-the-way")]
        public double DownTimeDuringTheWay
        {
            get { return dDownTimeDuringTheWay; }
            set { dDownTimeDuringTheWay = value; }
        }
        /// <summary>
        /// Тариф, который был использован для заказа
        /// </summary>
        [JsonProperty("tariff-pay-type-id")]
        public int TariffPayTypeId
        {
            get { return iTariffPayTypeId; }
            set { iTariffPayTypeId = value; }
        }
        /// <summary>
        /// Заказ является передачей в / из другого жкх?
        /// </summary>
        [JsonProperty("is-transfer-from")]
        public bool IsTransferFrom
        {
            get { return bIsTransferFrom; }
            set { bIsTransferFrom = value; }
        }
        [JsonProperty("is-transfer-to")]
        public bool IsTransferTo
        {
            get { return bIsTransferTo; }
            set { bIsTransferTo = value; }
        }
        /// <summary>
        /// Заказ является межгород?
        /// </summary>
        [JsonProperty("is-inter-city")]
        public bool IsInterCity
        {
            get { return bIsInterCity; }
            set { bIsInterCity = value; }
        }
        /// <summary>
        /// Дата создания заказа
        /// </summary>
        public System.Nullable<System.DateTime> OrderDate
        {
            get { return dtOrderDate; }
            set { dtOrderDate = value; }
        }
        [JsonProperty("order-dt")]
        public string OrderDateString
        {
            get
            {
                return datetime_to_string(dtOrderDate);
            }
            set
            {
                dtOrderDate = string_to_datetime_nullable(value);
            }
        }
        /// <summary>
        /// Дата приеда водителя на заказ
        /// </summary>
        public System.Nullable<System.DateTime> DriverArriveDate
        {
            get { return dtDriverArriveDate; }
            set { dtDriverArriveDate = value; }
        }
        /// <summary>
        /// Дата приеда водителя на заказ (строковая)
        /// </summary>
        [JsonProperty("driver-arrive-dt")]
        public string DriverArriveDateString
        {
            get
            {
                return datetime_to_string(dtDriverArriveDate);
            }
            set
            {
                dtDriverArriveDate = string_to_datetime_nullable(value);
            }
        }
        /// <summary>
        /// Дата фактического выполнения (закрытия) заказа
        /// </summary>
        public System.Nullable<System.DateTime> ExecuteDate
        {
            get { return dtExecuteDate; }
            set { dtExecuteDate = value; }
        }
        /// <summary>
        /// Дата фактического выполнения (закрытия) заказа (строковая)
        /// </summary>
        [JsonProperty("execute-dt")]
        public string ExecuteDateString
        {
            get
            {
                return datetime_to_string(dtExecuteDate);
            }
            set
            {
                dtExecuteDate = string_to_datetime_nullable(value);
            }
        }
        /// <summary>
        /// Жкх водителя
        /// </summary>
        public Office Office
        {
            // Reads Driver first, so an order without a driver gets an empty placeholder staff and
            // then an empty office.
            get
            {
                // An empty office id of the driver never reaches the lookup and gives a new
                // placeholder office each time.
                if (Driver.OfficeId == null || Driver.OfficeId.Length == 0)
                    office = new Office(true);
                else if (office == null || office.Id != Driver.OfficeId)
                    office = cyvadex.core.Storages.ListOffice.Find(Driver.OfficeId, true);

                // A failed lookup falls back to a placeholder, so callers never get null here.
                if (office == null)
                    office = new Office(true);

                return office;
            }
        }
        /// <summary>
        /// Водитель
        /// </summary>
        public Staff Driver
        {
            get
            {
                // A null or empty DriverId gives an empty placeholder staff.
                if (sDriverId == null || sDriverId.Length == 0)
                    stDriver = new Staff();
                else if (stDriver == null || stDriver.Id != sDriverId)
                    stDriver = cyvadex.core.Storages.ListStaff.Get().Find(sDriverId, true);

                // When nothing is found, an empty Staff is returned instead of null, so callers
                // never need a null check.
                if (stDriver == null)
                    stDriver = new Staff();

                return stDriver;
            }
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

        public _ST_DriverOrder() { }
        public _ST_DriverOrder(string json)
            : base(json)
        { }
    }
}

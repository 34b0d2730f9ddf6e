/*
 * Holds one order row of a driver barter report as a Json.NET-serializable object. Each value sits
 * in a private field behind a plain get/set property. The three timestamps are also exposed as
 * string properties, which the JSON keys order-time, begin-time and end-time map to. Those string
 * properties convert through datetime_to_string and string_to_datetime_nullable inherited from
 * BaseObject, so each nullable DateTime field is the one store behind both forms. An instance is
 * built either empty or from a JSON string handed to the BaseObject constructor.
 */
using Newtonsoft.Json;
using cyvadex.core.Data;
using System;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace CYVADEX.Reports
{
    /// <summary>
    /// OptOut makes Json.NET serialize every public property not marked JsonIgnore, so properties
    /// without a JsonProperty name, such as OrderTime or PhoneNumberFrendly, are written too, under
    /// their C# names.
    /// </summary>
    [JsonObject(Id = "report::driver-barter-order", MemberSerialization = MemberSerialization.OptOut)]
    class _ST_DriverBarterOrder : BaseObject
    {
        /// <summary>
        /// Empty-string defaults keep the string properties non-null on a freshly constructed
        /// order, while the three DateTime? fields below start null.
        /// </summary>
        private string sOrderId = "";
        private DateTime? dtOrderTime = null;
        private DateTime? dtBeginTime = null;
        private DateTime? dtEndTime = null;
        private int iMinutes = 0;
        private string sAddressFrom = "";
        private string sAddressTo = "";
        private string sPhoneNumber = "";
        private string sContractorName = "";
        private string sClientName = "";
        private double dPaySum = 0;
        private decimal iDistance = 0;
        /// <summary>
        /// Holds the enum's default (zero) value until it is set or read from tariff-type-id.
        /// </summary>
        private EnumTariffCostType etTariffCostType;
        private double dDownMinutes = 0;
        private double dDownTimeDuringTheWay = 0;
        private string sDriverId = "";

        [JsonProperty("order-id")]
        public string OrderId
        {
            get { return sOrderId; }
            set { sOrderId = value; }
        }
        /// <summary>
        /// Shares dtOrderTime with OrderTimeString, so setting either one replaces the value the
        /// other reads.
        /// </summary>
        public DateTime? OrderTime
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
                // The parse result, which may be null because the target is DateTime?, overwrites
                // the stored time.
                dtOrderTime = string_to_datetime_nullable(value);
            }
        }
        public DateTime? BeginTime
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
        public DateTime? EndTime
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
        /// Время выполнения заказа в минутах
        /// </summary>
        [JsonProperty("minutes")]
        public int Minutes
        {
            get { return iMinutes; }
            set { iMinutes = value; }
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
        /// Телефонный номер
        /// </summary>
        [JsonProperty("phone-number")]
        public string PhoneNumber
        {
            get { return sPhoneNumber; }
            set { sPhoneNumber = value; }
        }
        public string PhoneNumberFrendly
        {
            get
            {
                // Computed from the stored raw number on every read and never cached; having no
                // setter, a JSON value under its name cannot change the object.
                return ListPhoneNumberPattern.convert_DBToPattern(sPhoneNumber, "", null);
            }
        }
        /// <summary>
        /// Название подрядчика
        /// </summary>
        [JsonProperty("contractor-name")]
        public string ContractorName
        {
            get { return sContractorName; }
            set { sContractorName = value; }
        }
        /// <summary>
        /// Название клиента
        /// </summary>
        [JsonProperty("client-name")]
        public string ClientName
        {
            get { return sClientName; }
            set { sClientName = value; }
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
            // Stored as decimal, so fractional distances round-trip unchanged.
            get { return iDistance; }
            set { iDistance = value; }
        }
        /// <summary>
        /// Тип тарифа (закольцованность заказа)
        /// </summary>
        [JsonProperty("tariff-type-id")]
        public EnumTariffCostType TariffCostType
        {
            get { return etTariffCostType; }
            set { etTariffCostType = value; }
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
        /// Время простоя во время пути
        /// </summary>
        [JsonProperty("down-time-during-the-way")]
        public double DownTimeDuringTheWay
        {
            get { return dDownTimeDuringTheWay; }
            set { dDownTimeDuringTheWay = value; }
        }
        [JsonProperty("driver-id")]
        public string DriverId
        {
            get { return sDriverId; }
            set { sDriverId = value; }
        }

        /// <summary>
        /// Leaves every field at its default; Json.NET can use this constructor when deserializing.
        /// </summary>
        public _ST_DriverBarterOrder() { }
        /// <summary>
        /// Hands the JSON text to the BaseObject constructor; this class adds no parsing of its
        /// own.
        /// </summary>
        public _ST_DriverBarterOrder(string json)
            : base(json)
        { }
    }
}

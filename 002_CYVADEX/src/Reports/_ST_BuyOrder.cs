/*
 * Holds one order row of the bought-order report, mapped to and from JSON by Newtonsoft with
 * opt-in members. Each JSON property reads and writes a private backing field, so values set from
 * code and from JSON land in the same place. The order and close times appear twice: as strings
 * under their JSON keys, converted by BaseObject helpers, and as nullable DateTime properties that
 * JSON does not see.
 */
using System;

using Newtonsoft.Json;

using cyvadex.core.Data;

namespace CYVADEX.Reports
{
    [JsonObject(Id = "report::buy-order", MemberSerialization = MemberSerialization.OptIn)]
    class _ST_BuyOrder : BaseObject
    {
        [JsonProperty("organization-name")]
        public string OrganizationName
        {
            get { return sOrganizationName; }
            set { sOrganizationName = value; }
        }

        [JsonProperty("organization-callsign")]
        public string OrganizationCallsign
        {
            get { return sOrganizationCallsign; }
            set { sOrganizationCallsign = value; }
        }

        [JsonProperty("order-id")]
        public string OrderId
        {
            get { return sOrderId; }
            set { sOrderId = value; }
        }

        [JsonProperty("service-id")]
        public string ServiceId
        {
            get { return sServiceId; }
            set { sServiceId = value; }
        }

        [JsonProperty("phone-id")]
        public string PhoneId
        {
            get { return sPhoneId; }
            set { sPhoneId = value; }
        }

        [JsonProperty("phone-name")]
        public string PhoneNumber
        {
            get { return sPhoneNumber; }
            set { sPhoneNumber = value; }
        }

        /// <summary>
        /// Writing an order-time string replaces dtOrderDate, which OrderDate then returns. Setting
        /// OrderDate in turn changes what this property serializes.
        /// </summary>
        [JsonProperty("order-time")]
        public string OrderDateString
        {
            get { return datetime_to_string(dtOrderDate); }
            set { dtOrderDate = string_to_datetime_nullable(value); }
        }

        /// <summary>
        /// close-dt follows the same path into dtCloseDate, which CloseDate reads back.
        /// </summary>
        [JsonProperty("close-dt")]
        public string CloseDateString
        {
            get { return datetime_to_string(dtCloseDate); }
            set { dtCloseDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("address-from")]
        public string AddressFrom
        {
            get { return sAddressFrom; }
            set { sAddressFrom = value; }
        }

        [JsonProperty("address-to")]
        public string AddressTo
        {
            get { return sAddressTo; }
            set { sAddressTo = value; }
        }

        [JsonProperty("order-time-type-id")]
        public string OrderTimeTypeId
        {
            get { return sOrderTimeTypeId; }
            set { sOrderTimeTypeId = value; }
        }

        [JsonProperty("order-info")]
        public string OrderInfo
        {
            get { return sOrderInfo; }
            set { sOrderInfo = value; }
        }

        [JsonProperty("tariff-pay-type-id")]
        public int TariffPayTypeId
        {
            get { return iTariffPayTypeId; }
            set { iTariffPayTypeId = value; }
        }

        public DateTime? OrderDate
        {
            get { return dtOrderDate; }
            set { dtOrderDate = value; }
        }

        public DateTime? CloseDate
        {
            get { return dtCloseDate; }
            set { dtCloseDate = value; }
        }

        /// <summary>
        /// Strings start empty and dates null, so a freshly built row reads "" rather than null
        /// until something sets a value. The tariff pay type starts at 0.
        /// </summary>
        private string          sOrganizationName       = "";
        private string          sOrganizationCallsign   = "";
        private string          sOrderId                = "";
        private string          sServiceId              = "";
        private string          sPhoneId                = "";
        private string          sPhoneNumber            = "";
        private string          sAddressFrom            = "";
        private string          sAddressTo              = "";
        private string          sOrderTimeTypeId        = "";
        private string          sOrderInfo              = "";
        private DateTime?       dtOrderDate             = null;
        private DateTime?       dtCloseDate             = null;
        private int             iTariffPayTypeId        = 0;

        /// <summary>
        /// The parameterless constructor leaves every field at its default, while the string
        /// constructor passes the JSON text to BaseObject.
        /// </summary>
        public _ST_BuyOrder()
        {
        }

        public _ST_BuyOrder(string json) : base(json)
        {
        }
    }
}

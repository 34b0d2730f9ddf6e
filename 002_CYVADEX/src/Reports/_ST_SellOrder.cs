/*
 * Describes one sold order for a report: the organization and its callsign, the order, service and
 * phone identifiers, the phone number, order and close times, pickup and destination addresses, a
 * time type, free-form info, a tariff payment type and the amount paid. Json.NET with opt-in
 * serialization handles only the attributed properties. The two dates are stored as nullable
 * DateTime values and cross the JSON boundary only as strings, converted in both directions by
 * helpers inherited from BaseObject.
 */
using System;
using System.Linq;

using Newtonsoft.Json;

using cyvadex.core.Data;

namespace CYVADEX.Reports
{
    [JsonObject(Id = "report::sell-order", MemberSerialization = MemberSerialization.OptIn)]
    class _ST_SellOrder : BaseObject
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

        [JsonProperty("phone-number")]
        public string PhoneNumber
        {
            get { return sPhoneNumber; }
            set { sPhoneNumber = value; }
        }

        /// <summary>
        /// No JsonProperty attribute, so this typed view is not serialized by itself; setting it
        /// changes what OrderDateString writes under "order-time".
        /// </summary>
        public DateTime? OrderDate
        {
            get { return dtOrderDate; }
            set { dtOrderDate = value; }
        }

        /// <summary>
        /// Both this property and OrderDate write the same field, so when both are assigned, only
        /// the later assignment is kept.
        /// </summary>
        [JsonProperty("order-time")]
        public string OrderDateString
        {
            get { return datetime_to_string(dtOrderDate); }
            set { dtOrderDate = string_to_datetime_nullable(value); }
        }

        /// <summary>
        /// Like OrderDate, this is the unserialized typed form; its JSON key is "close-dt", through
        /// CloseDateString.
        /// </summary>
        public DateTime? CloseDate
        {
            get { return dtCloseDate; }
            set { dtCloseDate = value; }
        }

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

        /// <summary>
        /// Unlike the other identifiers, which are strings, the tariff payment type is an integer,
        /// and it defaults to zero.
        /// </summary>
        [JsonProperty("tariff-pay-type-id")]
        public int TariffPayTypeId
        {
            get { return iTariffPayTypeId; }
            set { iTariffPayTypeId = value; }
        }

        /// <summary>
        /// Kept as decimal so that amounts hold exact decimal fractions; an unset sum is zero.
        /// </summary>
        [JsonProperty("pay-sum")]
        public decimal PaySum
        {
            get { return dPaySum; }
            set { dPaySum = value; }
        }

        /// <summary>
        /// Text fields start empty rather than null, while the two dates start null until they are
        /// set directly or parsed from a string.
        /// </summary>
        private string sOrganizationName = "";
        private string sOrganizationCallsign = "";
        private string sOrderId = "";
        private string sServiceId = "";
        private string sPhoneId = "";
        private string sPhoneNumber = "";
        private string sAddressFrom = "";
        private string sAddressTo = "";
        private string sOrderTimeTypeId = "";
        private string sOrderInfo = "";

        private DateTime? dtOrderDate;
        private DateTime? dtCloseDate;
        private int iTariffPayTypeId;
        private decimal dPaySum;

        public _ST_SellOrder()
        {
        }

        public _ST_SellOrder(string json)
            : base(json)
        {
        }
    }
}

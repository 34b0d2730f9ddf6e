/*
 * Describes the order-search command sent as JSON under the id pc-find-order, built from optional
 * filters (a time window, phone, addresses, service, staff and organisation identifiers) plus
 * flags and a result cap. The two dates travel as strings and are converted to and from DateTime
 * properties through the base class's datetime helpers, while the other fields map one-to-one onto
 * JSON names.
 */
using System;
using cyvadex.core.Data;
using Newtonsoft.Json;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// Односторонняя команда
    /// Поиск ордеров в СУАП.
    /// Версия 1.0
    /// </summary>
    [JsonObject(Id = "pc-find-order", MemberSerialization = MemberSerialization.OptOut)]
    public class _JSON_PCFindOrder : BaseCommand
    {
        /// <summary>
        /// Overrides the base timeout with a fixed 60, in whatever units BaseCommand uses.
        /// </summary>
        public override int TimeOut { get { return 60; } }
        
        /// <summary>
        /// JSON-facing wrapper over OrderTimeBegin: reading formats the DateTime with
        /// datetime_to_string and writing parses through string_to_datetime, so both views hold the
        /// same value.
        /// </summary>
        [JsonProperty("order-time-begin")]
        public string OrderTimeBeginString
        {
            get { return datetime_to_string(OrderTimeBegin); }
            set { OrderTimeBegin = string_to_datetime(value); }
        }

        /// <summary>
        /// Same string-to-DateTime bridge as above, for the end of the search window.
        /// </summary>
        [JsonProperty("order-time-end")]
        public string OrderTimeEndString
        {
            get { return datetime_to_string(OrderTimeEnd); }
            set { OrderTimeEnd = string_to_datetime(value); }
        }

        [JsonProperty("phone-number")]
        public string PhoneNumber { get; set; }

        [JsonProperty("address-from-id")]
        public string AddressFromId { get; set; }

        [JsonProperty("address-to-id")]
        public string AddressToId { get; set; }
        
        [JsonProperty("address-from")]
        public string AddressFrom { get; set; }

        [JsonProperty("address-to")]
        public string AddressTo { get; set; }

        /// <summary>
        /// Defaults to true, and Json.NET keeps initializer values for properties missing from the
        /// input, so a message without close-order still has it set.
        /// </summary>
        [JsonProperty("close-order")]
        public bool IsCloseOrder { get; set; } = true;

        [JsonProperty("cancel-order")]
        public bool IsCancelOrder { get; set; } = true;

        /// <summary>
        /// Result cap, which stays 100 when the JSON has no max-count.
        /// </summary>
        [JsonProperty("max-count")]
        public int MaxCount { get; set; } = 100;

        [JsonProperty("current-order")]
        public bool IsCurrentOrder { get; set; }

        [JsonProperty("service-id")]
        public string ServiceId { get; set; }

        [JsonProperty("callsign-name")]
        public string CallsignName { get; set; }

        [JsonProperty("office-id")]
        public string OfficeId { get; set; }

        /// <summary>
        /// Идентификатор диспетчера.
        /// </summary>
        [JsonProperty("dispatcher-id")] 
        public string DispatcherId { get; set; }

        /// <summary>
        /// Идентификатор оператора.
        /// </summary>
        [JsonProperty("operator-id")]
        public string OperatorId { get; set; }

        /// <summary>
        /// Идентификатор контрагента (клиента),
        /// который запрошен в поиске по заказам.
        /// </summary>
        [JsonProperty("office-call-id")]
        public string OfficeCallId { get; set; }

        /// <summary>
        /// Идентификатор быстрого адреса.
        /// </summary>
        [JsonProperty("quick-address-from-id")] 
        public string QuickAddressFromId { get; set; }

        /// <summary>
        /// Идентификатор быстрого адреса.
        /// </summary>
        [JsonProperty("quick-address-to-id")] 
        public string QuickAddressToId { get; set; }

        /// <summary>
        /// Идентификатор организации или филиала.
        /// </summary>
        [JsonProperty("organization-id")] 
        public string OrganizationId { get; set; }

        /// <summary>
        /// Holds DateTime.MinValue until assigned directly or through OrderTimeBeginString.
        /// </summary>
        public DateTime OrderTimeBegin { get; set; } = DateTime.MinValue;

        public DateTime OrderTimeEnd { get; set; } = DateTime.MinValue;

        public _JSON_PCFindOrder()
        {
        }

        /// <summary>
        /// All parsing of json is left to BaseCommand.
        /// </summary>
        public _JSON_PCFindOrder(string json)
            : base(json)
        {
        }
    }
}

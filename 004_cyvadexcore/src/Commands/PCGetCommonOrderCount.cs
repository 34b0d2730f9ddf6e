/*
 * Holds the parameters of an order-count report request and moves them to and from JSON through
 * BaseCommand. Because the class is opt-in, only the JsonProperty-marked properties are
 * serialized. The DateTime properties reach JSON only through their string twins, which call the
 * base class's datetime_to_string and string_to_datetime. Callers either fill the properties and
 * serialize, or pass a JSON string to the second constructor to populate them.
 */
using System;

using Newtonsoft.Json;

using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "report::pc-get-common-order-count", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetCommonOrderCount : BaseCommand
    {

        /// <summary>
        /// Numeric filters default to 0 and string filters to null when the JSON omits them or no
        /// setter is called.
        /// </summary>
        int iPeriodBinWidth;
        int iGroupId;
        int iTradeStatusBitmask;
        int iPDAStatusBitmask;
        string sOrderStatusStr;
        string sServiceStr;
        int iFilterDate;
        string sOfficeCallIdStr;
        int iNewClientBitmask;
        string sDriverOfficeIdStr;
        string sOrganizationId;
        string sOrderSourceStr;
        private bool? bOrderSourceEnable;

        /// <summary>
        /// Both dates start at DateTime.MaxValue, so a request that never sets them carries that
        /// value rather than DateTime.MinValue.
        /// </summary>
        DateTime dtBeginDate = DateTime.MaxValue;
        public DateTime BeginDate { get { return dtBeginDate; } set { dtBeginDate = value; } }

        /// <summary>
        /// The JSON key begin-dt maps here, not to BeginDate. Both properties read and write the
        /// same dtBeginDate field, so they always agree.
        /// </summary>
        [JsonProperty("begin-dt")]
        public string BeginDateString
        {
            get { return datetime_to_string(dtBeginDate); }
            set { dtBeginDate = string_to_datetime(value); }
        }

        DateTime dtEndDate = DateTime.MaxValue;
        public DateTime EndDate { get { return dtEndDate; } set { dtEndDate = value; } }

        [JsonProperty("end-dt")]
        public string EndDateString
        {
            get { return datetime_to_string(dtEndDate); }
            set { dtEndDate = string_to_datetime(value); }
        }

        [JsonProperty("period-bin-width")]
        public int PeriodBinWidth { get { return iPeriodBinWidth; } set { iPeriodBinWidth = value; } }

        [JsonProperty("group-id")]
        public int GroupId { get { return iGroupId; } set { iGroupId = value; } }

        [JsonProperty("trade-status-bitmask")]
        public int TradeStatusBitmask { get { return iTradeStatusBitmask; } set { iTradeStatusBitmask = value; } }

        [JsonProperty("pda-status-bitmask")]
        public int PDAStatusBitmask { get { return iPDAStatusBitmask; } set { iPDAStatusBitmask = value; } }

        [JsonProperty("order-status-str")]
        public string OrderStatusStr { get { return sOrderStatusStr; } set { sOrderStatusStr = value; } }

        [JsonProperty("service-str")]
        public string ServiceStr { get { return sServiceStr; } set { sServiceStr = value; } }

        [JsonProperty("filter-date")]
        public int FilterDate { get { return iFilterDate; } set { iFilterDate = value; } }

        [JsonProperty("office-call-id-str")]
        public string OfficeCallIdStr { get { return sOfficeCallIdStr; } set { sOfficeCallIdStr = value; } }

        [JsonProperty("new-client-bitmask")]
        public int NewClientBitmask { get { return iNewClientBitmask; } set { iNewClientBitmask = value; } }

        [JsonProperty("driver-office-id-str")]
        public string DriverOfficeIdStr { get { return sDriverOfficeIdStr; } set { sDriverOfficeIdStr = value; } }

        [JsonProperty("organization-id")]
        public string OrganizationId { get { return sOrganizationId; } set { sOrganizationId = value; } }

        [JsonProperty("order-source-str")]
        public string OrderSourceStr { get { return sOrderSourceStr; } set { sOrderSourceStr = value; } }

        /// <summary>
        /// Has no JsonProperty attribute, so under opt-in serialization it is neither written to
        /// nor read from the JSON. It stays null unless code sets it directly.
        /// </summary>
        public bool? OrderSourceEnable { get { return bOrderSourceEnable; } set { bOrderSourceEnable = value; } }

        public PCGetCommonOrderCount() : base()
        {
        }
        public PCGetCommonOrderCount(string json) : base(json)
        {
        }
    }
}

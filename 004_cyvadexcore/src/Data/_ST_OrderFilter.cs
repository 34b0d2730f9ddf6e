using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "order-filter", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_OrderFilter : EST_BASE
    {
        [JsonProperty("order-filter-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public Order[] OrderArray { get; set; }

        public bool bCancelOrders { get; set; }

        public bool bCloseOrders { get; set; }

        public bool bCurrentOrders { get; set; }

        public DateTime? dtDateTimeBegin { get; set; }

        [JsonProperty("dt-date-time-begin")]
        public string dtDateTimeBeginString
        {
            get { return datetime_to_string(dtDateTimeBegin); }
            set { dtDateTimeBegin = string_to_datetime_nullable(value); }
        }

        public DateTime? dtDateTimeEnd { get; set; }

        [JsonProperty("dt-date-time-end")]
        public string dtDateTimeEndString
        {
            get { return datetime_to_string(dtDateTimeEnd); }
            set { dtDateTimeEnd = string_to_datetime_nullable(value); }
        }

        public int iMaxCount { get; set; }

        public string sAddressInfo { get; set; } = "";

        public string sCallsignName { get; set; } = "";

        public string sDispatcherId { get; set; } = "";

        public string sFrom { get; set; } = "";

        public string sFromId { get; set; } = "";

        public string sOfficeCallId { get; set; } = "";

        public string sOfficeId { get; set; } = "";

        public string sOperatorId { get; set; } = "";

        public string sOrderId { get; set; } = "";

        public string sOrderInfo { get; set; } = "";

        public string sOrganizationId { get; set; } = "";

        public string sPhoneCustomerName { get; set; } = "";

        public string sPhoneNumber { get; set; } = "";

        public string sQuickFromId { get; set; } = "";

        public string sQuickToId { get; set; } = "";

        public string sServiceId { get; set; } = "";

        public string sTo { get; set; } = "";

        public string sToId { get; set; } = "";

        [JsonProperty("is-call")]
        public bool bIsCall { get; set; }

        [JsonProperty("phone-prefix")]
        public string sPhonePrefix { get; set; } = "";

        [JsonProperty("phone-id")]
        public string sPhoneId { get; set; } = "";

        public _ST_OrderFilter() { }
        public _ST_OrderFilter(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_OrderFilter)_obj;
            base.CopyOf(st);
            OrderArray = st.OrderArray == null ? null : (Order[])st.OrderArray.Clone();
            bCancelOrders = st.bCancelOrders;
            bCloseOrders = st.bCloseOrders;
            bCurrentOrders = st.bCurrentOrders;
            dtDateTimeBegin = st.dtDateTimeBegin;
            dtDateTimeEnd = st.dtDateTimeEnd;
            iMaxCount = st.iMaxCount;
            sAddressInfo = st.sAddressInfo;
            sCallsignName = st.sCallsignName;
            sDispatcherId = st.sDispatcherId;
            sFrom = st.sFrom;
            sFromId = st.sFromId;
            sOfficeCallId = st.sOfficeCallId;
            sOfficeId = st.sOfficeId;
            sOperatorId = st.sOperatorId;
            sOrderId = st.sOrderId;
            sOrderInfo = st.sOrderInfo;
            sOrganizationId = st.sOrganizationId;
            sPhoneCustomerName = st.sPhoneCustomerName;
            sPhoneNumber = st.sPhoneNumber;
            sQuickFromId = st.sQuickFromId;
            sQuickToId = st.sQuickToId;
            sServiceId = st.sServiceId;
            sTo = st.sTo;
            sToId = st.sToId;
            bIsCall = st.bIsCall;
            sPhonePrefix = st.sPhonePrefix;
            sPhoneId = st.sPhoneId;
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_OrderFilter();
            st.CopyOf(this);
            return st;
        }
    }
}

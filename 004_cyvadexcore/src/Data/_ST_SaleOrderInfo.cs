using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "sale-order-info", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_SaleOrderInfo : EST_BASE
    {
        [JsonProperty("sale-order-info-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("order-status-id")]
        public EnumOrderStatus OrderStatus { get; set; }

        public DateTime? LastSetDriverDate { get; set; }

        [JsonProperty("last-set-driver-dt")]
        public string LastSetDriverDateString
        {
            get { return datetime_to_string(LastSetDriverDate); }
            set { LastSetDriverDate = string_to_datetime_nullable(value); }
        }

        /// <summary>
        /// Null when the server names no office or callsign; the order's own are shown then.
        /// </summary>
        [JsonProperty("office-short-name")]
        public string OfficeShortName { get; set; }

        [JsonProperty("callsign-name")]
        public string CallsignName { get; set; }

        [JsonProperty("car-name")]
        public string CarName { get; set; } = "";

        public _ST_SaleOrderInfo() { }
        public _ST_SaleOrderInfo(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_SaleOrderInfo)_obj;
            base.CopyOf(st);
            OrderStatus = st.OrderStatus;
            LastSetDriverDate = st.LastSetDriverDate;
            OfficeShortName = st.OfficeShortName;
            CallsignName = st.CallsignName;
            CarName = st.CarName;
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_SaleOrderInfo();
            st.CopyOf(this);
            return st;
        }
    }
}

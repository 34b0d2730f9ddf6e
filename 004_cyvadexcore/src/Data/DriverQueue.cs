using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "driver-queue", MemberSerialization = MemberSerialization.OptIn)]
    public class DriverQueue : EST_BASE
    {
        [JsonProperty("driver-queue-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("order-id")]
        public string OrderId { get; set; } = "";

        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; } = "";

        /// <summary>
        /// The drivers queued for the order.
        /// </summary>
        [JsonProperty("driver-queue-for-order")]
        public List<_ST_OrderQueueItem> DriverQueueForOrder { get; set; } = new List<_ST_OrderQueueItem>();

        public DriverQueue() { }
        public DriverQueue(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (DriverQueue)_obj;
            base.CopyOf(st);
            OrderId = st.OrderId;
            OrganizationId = st.OrganizationId;
            DriverQueueForOrder = st.DriverQueueForOrder;
        }

        public override BaseObject CopyOf()
        {
            var st = new DriverQueue();
            st.CopyOf(this);
            return st;
        }
    }
}

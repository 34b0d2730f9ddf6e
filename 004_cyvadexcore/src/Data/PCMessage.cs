using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "pc-message", MemberSerialization = MemberSerialization.OptIn)]
    public class PCMessage : EST_BASE
    {
        [JsonProperty("message-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public DateTime? ActionDate { get; set; }

        [JsonProperty("action-date")]
        public string ActionDateString
        {
            get { return datetime_to_string(ActionDate); }
            set { ActionDate = string_to_datetime_nullable(value); }
        }

        public DateTime? CreateDate { get; set; }

        [JsonProperty("create-date")]
        public string CreateDateString
        {
            get { return datetime_to_string(CreateDate); }
            set { CreateDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("status-id")]
        public string StatusId { get; set; } = "";

        [JsonProperty("message-type-id")]
        public string MessageTypeId { get; set; } = "";

        [JsonProperty("driver-from-id")]
        public string DriverFromId { get; set; } = "";

        [JsonProperty("driver-to-id")]
        public string DriverToId { get; set; } = "";

        [JsonProperty("order-id")]
        public string OrderId { get; set; } = "";

        [JsonProperty("phone-number-from")]
        public string PhoneNumberFrom { get; set; } = "";

        [JsonProperty("phone-number-to")]
        public string PhoneNumberTo { get; set; } = "";

        [JsonProperty("text")]
        public string Text { get; set; } = "";

        [JsonProperty("user-from-id")]
        public string UserFromId { get; set; } = "";

        [JsonProperty("user-to-id")]
        public string UserToId { get; set; } = "";

        public PCMessage() { }
        public PCMessage(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (PCMessage)_obj;
            base.CopyOf(st);
            ActionDate = st.ActionDate;
            CreateDate = st.CreateDate;
            StatusId = st.StatusId;
            MessageTypeId = st.MessageTypeId;
            DriverFromId = st.DriverFromId;
            DriverToId = st.DriverToId;
            OrderId = st.OrderId;
            PhoneNumberFrom = st.PhoneNumberFrom;
            PhoneNumberTo = st.PhoneNumberTo;
            Text = st.Text;
            UserFromId = st.UserFromId;
            UserToId = st.UserToId;
        }

        public override BaseObject CopyOf()
        {
            var st = new PCMessage();
            st.CopyOf(this);
            return st;
        }
    }
}

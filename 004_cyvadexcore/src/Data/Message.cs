using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "message", MemberSerialization = MemberSerialization.OptIn)]
    public class Message : EST_BASE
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

        public EnumMessageStatus Status => new MessageStatus { Id = StatusId }.EnumMessageStatus;

        [JsonProperty("status-id")]
        public string StatusId { get; set; } = "";

        [JsonProperty("status-sms-id")]
        public string StatusSMSId { get; set; } = "";

        [JsonProperty("text")]
        public string Text { get; set; } = "";

        [JsonProperty("user-from-id")]
        public string UserFromId { get; set; } = "";

        [JsonProperty("user-to-id")]
        public string UserToId { get; set; } = "";

        public Message() { }
        public Message(string json) : base(json) { }

        public Message(string _sId, string _sSCN)
        {
            Id = _sId;
            long l;
            if (long.TryParse(_sSCN, out l)) SCN = l;
        }

        private static string Party(string _sPhone, string _sDriverId, string _sUserId)
        {
            if (!string.IsNullOrEmpty(_sPhone)) return _sPhone;
            var staff = ListStaff.Get().Find(string.IsNullOrEmpty(_sDriverId) ? _sUserId : _sDriverId);
            return staff == null ? (_sDriverId ?? _sUserId ?? "") : staff.prpCallsignNameFull;
        }

        /// <summary>
        /// Who wrote the message: a phone number, or the driver or user by callsign and name.
        /// </summary>
        public string ClientFrom => Party(PhoneNumberFrom, DriverFromId, UserFromId);

        public string ClentTo => Party(PhoneNumberTo, DriverToId, UserToId);

        public string StatusInfo => Status.ToString();

        public System.Drawing.Image StatusImage => Properties.Resources.letter16x16;

        // a message with no status of its own shows its SMS status (StatusSMSId holds the number)
        public EnumOrderStatusSMS StatusSMS { get { int i; return int.TryParse(StatusSMSId, out i) ? (EnumOrderStatusSMS)i : EnumOrderStatusSMS.None; } }

        public string StatusSMSInfo => StatusSMS.ToString();

        public System.Drawing.Image StatusSMSImage => Utils.CellContent.get_OrderStatusSMSImage(new Order { StatusSMS = StatusSMS })?.Image;

        public override void CopyOf(BaseObject _obj)
        {
            var st = (Message)_obj;
            base.CopyOf(st);
            ActionDate = st.ActionDate;
            CreateDate = st.CreateDate;
            DriverFromId = st.DriverFromId;
            DriverToId = st.DriverToId;
            OrderId = st.OrderId;
            PhoneNumberFrom = st.PhoneNumberFrom;
            PhoneNumberTo = st.PhoneNumberTo;
            StatusId = st.StatusId;
            StatusSMSId = st.StatusSMSId;
            Text = st.Text;
            UserFromId = st.UserFromId;
            UserToId = st.UserToId;
        }

        public override BaseObject CopyOf()
        {
            var st = new Message();
            st.CopyOf(this);
            return st;
        }
    }
}

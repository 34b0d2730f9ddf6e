using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "contractor-phone", MemberSerialization = MemberSerialization.OptIn)]
    public class ContractorPhone : EST_BASE
    {
        [JsonProperty("contractor-phone-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("contractor-id")]
        public string ContractorId { get; set; } = "";

        [JsonProperty("phone-id")]
        public string PhoneId { get; set; } = "";

        [JsonProperty("no-send-sms")]
        public bool? NoSendSMS { get; set; }

        public ContractorPhone() { }
        public ContractorPhone(string json) : base(json) { }

        public bool NoSendSMS_()
        {
            return NoSendSMS.HasValue && NoSendSMS.Value;
        }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (ContractorPhone)_obj;
            base.CopyOf(st);
            ContractorId = st.ContractorId;
            PhoneId = st.PhoneId;
            NoSendSMS = st.NoSendSMS;
        }

        public override BaseObject CopyOf()
        {
            var st = new ContractorPhone();
            st.CopyOf(this);
            return st;
        }
    }
}

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    /// <summary>
    /// A contractor's usual trip: its phone and the addresses from and to.
    /// </summary>
    [JsonObject(Id = "contractor-address", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_ContractorAddress : EST_BASE
    {
        [JsonProperty("contractor-address-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("contractor-id")]
        public string ContractorId { get; set; } = "";

        [JsonProperty("phone-id")]
        public string PhoneId { get; set; } = "";

        [JsonProperty("address-from-id")]
        public string AddressFromId { get; set; } = "";

        [JsonProperty("address-to-id")]
        public string AddressToId { get; set; } = "";

        [JsonProperty("phone-number")]
        public string PhoneNumber_ { get; set; } = "";

        [JsonProperty("address-from")]
        public string AddressFrom_ { get; set; } = "";

        [JsonProperty("address-to")]
        public string AddressTo_ { get; set; } = "";

        public _ST_ContractorAddress() { }
        public _ST_ContractorAddress(string json) : base(json) { }

        public _ST_ContractorAddress Clone()
        {
            return (_ST_ContractorAddress)CopyOf();
        }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_ContractorAddress)_obj;
            base.CopyOf(st);
            ContractorId = st.ContractorId;
            PhoneId = st.PhoneId;
            AddressFromId = st.AddressFromId;
            AddressToId = st.AddressToId;
            PhoneNumber_ = st.PhoneNumber_;
            AddressFrom_ = st.AddressFrom_;
            AddressTo_ = st.AddressTo_;
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_ContractorAddress();
            st.CopyOf(this);
            return st;
        }

        /// <summary>
        /// The same address of the same contractor: its phone and addresses (the address screen
        /// saves an edited copy only when it differs from the original).
        /// </summary>
        public static bool operator ==(_ST_ContractorAddress _obj1, _ST_ContractorAddress _obj2)
        {
            if (ReferenceEquals(_obj1, _obj2)) return true;
            if ((object)_obj1 == null || (object)_obj2 == null) return false;
            return _obj1.Id == _obj2.Id && _obj1.ContractorId == _obj2.ContractorId && _obj1.PhoneId == _obj2.PhoneId
                && _obj1.AddressFromId == _obj2.AddressFromId && _obj1.AddressToId == _obj2.AddressToId;
        }

        public static bool operator !=(_ST_ContractorAddress _obj1, _ST_ContractorAddress _obj2)
        {
            return !(_obj1 == _obj2);
        }
    }
}

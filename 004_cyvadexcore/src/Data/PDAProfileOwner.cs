using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "pda-profile-owner", MemberSerialization = MemberSerialization.OptIn)]
    public class PDAProfileOwner : EST_BASE
    {
        [JsonProperty("pda-profile-owner-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public string PDAProfileOwnerId { get { return Id; } set { Id = value; } }

        public DateTime? CreateDate { get; set; }

        [JsonProperty("create-date")]
        public string CreateDateString
        {
            get { return datetime_to_string(CreateDate); }
            set { CreateDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("driver-id")]
        public string DriverId { get; set; } = "";

        [JsonProperty("car-id")]
        public string CarId { get; set; } = "";

        [JsonProperty("pda-profile-id")]
        public string PDAProfileId { get; set; } = "";

        public PDAProfileOwner() { }
        public PDAProfileOwner(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (PDAProfileOwner)_obj;
            base.CopyOf(st);
            CreateDate = st.CreateDate;
            DriverId = st.DriverId;
            CarId = st.CarId;
            PDAProfileId = st.PDAProfileId;
        }

        public override BaseObject CopyOf()
        {
            var st = new PDAProfileOwner();
            st.CopyOf(this);
            return st;
        }
    }
}

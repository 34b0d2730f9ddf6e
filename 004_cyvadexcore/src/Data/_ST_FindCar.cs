using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "find-car", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_FindCar : EST_BASE
    {
        [JsonProperty("find-car-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("_CID_")]
        public int cid { get; set; }

        [JsonProperty("car-id")]
        public string CarId { get; set; } = "";

        public DateTime? DeleteDate { get; set; }

        [JsonProperty("delete-date")]
        public string DeleteDateString
        {
            get { return datetime_to_string(DeleteDate); }
            set { DeleteDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; } = "";

        [JsonProperty("regnum-equal")]
        public int RegnumEqual { get; set; }

        [JsonProperty("car-model-equal")]
        public int? CarModelEqual { get; set; }

        [JsonProperty("engine-number-equal")]
        public int? EngineNumberEqual { get; set; }

        [JsonProperty("chassis-number-equal")]
        public int? ChassisNumberEqual { get; set; }

        public _ST_FindCar() { }
        public _ST_FindCar(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_FindCar)_obj;
            base.CopyOf(st);
            cid = st.cid;
            CarId = st.CarId;
            DeleteDate = st.DeleteDate;
            OrganizationId = st.OrganizationId;
            RegnumEqual = st.RegnumEqual;
            CarModelEqual = st.CarModelEqual;
            EngineNumberEqual = st.EngineNumberEqual;
            ChassisNumberEqual = st.ChassisNumberEqual;
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_FindCar();
            st.CopyOf(this);
            return st;
        }
    }
}

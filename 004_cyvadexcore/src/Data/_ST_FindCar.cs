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

        [JsonProperty("body-number-equal")]
        public int? BodyNumberEqual { get; set; }

        [JsonProperty("year-equal")]
        public int? YearEqual { get; set; }

        [JsonProperty("vin-equal")]
        public int? VINEqual { get; set; }

        public DateTime? CreateDate { get; set; }

        [JsonProperty("create-date")]
        public string CreateDateString
        {
            get { return datetime_to_string(CreateDate); }
            set { CreateDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("regnum")]
        public string Regnum { get; set; } = "";

        [JsonProperty("year")]
        public int? Year { get; set; }

        [JsonProperty("car-color-id")]
        public string CarColorId { get; set; } = "";

        [JsonProperty("car-model-id")]
        public string CarModelId { get; set; } = "";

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
            BodyNumberEqual = st.BodyNumberEqual;
            YearEqual = st.YearEqual;
            VINEqual = st.VINEqual;
            CreateDate = st.CreateDate;
            Regnum = st.Regnum;
            Year = st.Year;
            CarColorId = st.CarColorId;
            CarModelId = st.CarModelId;
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_FindCar();
            st.CopyOf(this);
            return st;
        }
    }
}

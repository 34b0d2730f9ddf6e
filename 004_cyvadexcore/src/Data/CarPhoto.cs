using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "car-photo", MemberSerialization = MemberSerialization.OptIn)]
    public class CarPhoto : EST_BASE
    {
        [JsonProperty("car-photo-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("photo")]
        public byte[] Photo { get; set; }

        [JsonProperty("car-id")]
        public string CarId { get; set; } = "";

        [JsonProperty("photo-full-size")]
        public byte[] PhotoFullSize { get; set; }

        public DateTime CreateDate { get; set; }

        [JsonProperty("create-date")]
        public string CreateDateString
        {
            get { return datetime_to_string(CreateDate); }
            set { CreateDate = string_to_datetime_nullable(value) ?? DateTime.MinValue; }
        }

        [JsonProperty("is-default")]
        public bool IsDefault { get; set; }

        public CarPhoto() { }
        public CarPhoto(string json) : base(json) { }
        public CarPhoto(string _sId, string _sCarId, long _lSCN)
        {
            Id = _sId;
            CarId = _sCarId;
            lSCN = _lSCN;
        }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (CarPhoto)_obj;
            base.CopyOf(st);
            Photo = st.Photo == null ? null : (byte[])st.Photo.Clone();
            CarId = st.CarId;
            PhotoFullSize = st.PhotoFullSize == null ? null : (byte[])st.PhotoFullSize.Clone();
            CreateDate = st.CreateDate;
            IsDefault = st.IsDefault;
        }

        public override BaseObject CopyOf()
        {
            var st = new CarPhoto();
            st.CopyOf(this);
            return st;
        }
    }
}

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "car", MemberSerialization = MemberSerialization.OptIn)]
    public class Car : EST_BASE
    {
        [JsonProperty("car-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("car-model-id")]
        public string CarModelId { get; set; } = "";

        [JsonProperty("car-class-id")]
        public long? CarClassId { get; set; }

        [JsonProperty("is-public")]
        public bool? IsPublic { get; set; }

        [JsonProperty("car-color-short-name")]
        public string CarColorShortName { get; set; } = "";

        [JsonProperty("car-kind-id")]
        public string CarKindId { get; set; } = "";

        public CarModel Model => ListCarModel.Get().Find(CarModelId);

        [JsonProperty("regnum-frendly")]
        public string RegnumFrendly { get; set; } = "";

        public List<Staff> listDriver { get; set; } = new List<Staff>();

        public Car() { }
        public Car(string json) : base(json) { }

        public long CarClassId_()
        {
            return CarClassId.GetValueOrDefault();
        }

        public bool IsPublic_()
        {
            return IsPublic.HasValue && IsPublic.Value;
        }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (Car)_obj;
            base.CopyOf(st);
            CarModelId = st.CarModelId;
            CarClassId = st.CarClassId;
            IsPublic = st.IsPublic;
            CarColorShortName = st.CarColorShortName;
            CarKindId = st.CarKindId;
            RegnumFrendly = st.RegnumFrendly;
        }

        public override BaseObject CopyOf()
        {
            var st = new Car();
            st.CopyOf(this);
            return st;
        }
    }
}

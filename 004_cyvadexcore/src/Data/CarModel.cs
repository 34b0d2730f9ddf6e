using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "car-model", MemberSerialization = MemberSerialization.OptIn)]
    public class CarModel : EST_BASE
    {
        public override EnumDBObjectType Type => EnumDBObjectType.CarModel;

        [JsonProperty("car-model-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("brand-id")]
        public string BrandId { get; set; } = "";

        public CarBrand Brand => ListCarBrand.Get().Find(BrandId);

        [JsonProperty("car-class-id")]
        public long? CarClassId { get; set; }

        [JsonProperty("car-name-type-id")]
        public string CarNameTypeId { get; set; } = "";

        [JsonProperty("category-id")]
        public string CategoryId { get; set; } = "";

        [JsonProperty("name")]
        public string Name { get; set; } = "";

        [JsonProperty("pic")]
        public byte[] Pic { get; set; }

        [JsonProperty("short-name")]
        public string ShortName { get; set; } = "";

        [JsonProperty("type-id")]
        public string TypeId { get; set; } = "";

        [JsonProperty("name-frendly")]
        public string NameFrendly { get; set; } = "";

        [JsonProperty("car-class-source")]
        public int CarClassSource { get; set; }

        public CarModel() { }
        public CarModel(string json) : base(json) { }

        public override void Refresh() => RefreshFrom(ListCarModel.Get().Find(Id)); // an edit rolled back

        public override void CopyOf(BaseObject _obj)
        {
            var st = (CarModel)_obj;
            base.CopyOf(st);
            BrandId = st.BrandId;
            CarClassId = st.CarClassId;
            CarNameTypeId = st.CarNameTypeId;
            CategoryId = st.CategoryId;
            Name = st.Name;
            Pic = st.Pic == null ? null : (byte[])st.Pic.Clone();
            ShortName = st.ShortName;
            TypeId = st.TypeId;
            NameFrendly = st.NameFrendly;
            CarClassSource = st.CarClassSource;
        }

        public override BaseObject CopyOf()
        {
            var st = new CarModel();
            st.CopyOf(this);
            return st;
        }

        public override string ToString()
        {
            return NameFrendly;
        }
    }
}

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "car-category", MemberSerialization = MemberSerialization.OptIn)]
    public class CarCategory : EST_BASE
    {
        [JsonProperty("car-category-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("name")]
        public string Name { get; set; } = "";

        public CarCategory() { }
        public CarCategory(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (CarCategory)_obj;
            base.CopyOf(st);
            Name = st.Name;
        }

        public override BaseObject CopyOf()
        {
            var st = new CarCategory();
            st.CopyOf(this);
            return st;
        }
    }
}

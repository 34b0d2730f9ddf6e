using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "service-level-element", MemberSerialization = MemberSerialization.OptIn)]
    public class ServiceLevelElement : EST_BASE
    {
        [JsonProperty("service-level-element-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("add-service-acronym")]
        public string AddServiceAcronym { get; set; } = "";

        public AdditionalService AdditionalService => ListAdditionalService.Get().Find(AddServiceAcronym);

        [JsonProperty("id-service-level")]
        public string IdServiceLevel { get; set; } = "";

        [JsonProperty("id-organization")]
        public string IdOrganization { get; set; } = "";

        [JsonProperty("add-cost4-dist-unit-is-linked")]
        public bool AddCost4DistUnitIsLinked { get; set; }

        [JsonProperty("is-required")]
        public bool IsRequired { get; set; }

        // switched on by default in a new order (it can still be switched off)
        [JsonProperty("is-default-on")]
        public bool IsDefaultOn { get; set; }

        [JsonProperty("city-id")]
        public string CityId { get; set; } = "";

        public ServiceLevelElement() { }
        public ServiceLevelElement(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (ServiceLevelElement)_obj;
            base.CopyOf(st);
            AddServiceAcronym = st.AddServiceAcronym;
            IdServiceLevel = st.IdServiceLevel;
            IdOrganization = st.IdOrganization;
            AddCost4DistUnitIsLinked = st.AddCost4DistUnitIsLinked;
            IsRequired = st.IsRequired;
            IsDefaultOn = st.IsDefaultOn;
            CityId = st.CityId;
        }

        public override BaseObject CopyOf()
        {
            var st = new ServiceLevelElement();
            st.CopyOf(this);
            return st;
        }
    }
}

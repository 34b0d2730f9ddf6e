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

        public ServiceLevelElement() { }
        public ServiceLevelElement(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (ServiceLevelElement)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new ServiceLevelElement();
            st.CopyOf(this);
            return st;
        }
    }
}

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "inter-parameter", MemberSerialization = MemberSerialization.OptIn)]
    public class InterParameter : EST_BASE
    {
        public InterParameter() { }
        public InterParameter(string json) : base(json) { }
    }
}

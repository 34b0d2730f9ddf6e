using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "tariff-type", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_TariffType : EST_BASE
    {
        [JsonProperty("tariff-type-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("tariff-class")]
        public int TariffClass { get; set; }

        public _ST_TariffType() { }
        public _ST_TariffType(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_TariffType)_obj;
            base.CopyOf(st);
            TariffClass = st.TariffClass;
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_TariffType();
            st.CopyOf(this);
            return st;
        }
    }
}

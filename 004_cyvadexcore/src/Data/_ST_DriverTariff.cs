using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "driver-tariff", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_DriverTariff : EST_BASE
    {
        [JsonProperty("driver-tariff-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public _ST_DriverTariff() { }
        public _ST_DriverTariff(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_DriverTariff)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_DriverTariff();
            st.CopyOf(this);
            return st;
        }
    }
}

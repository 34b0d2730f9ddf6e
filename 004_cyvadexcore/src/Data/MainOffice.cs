using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "main-office", MemberSerialization = MemberSerialization.OptIn)]
    public class MainOffice : CYVADEX_BASE
    {
        [JsonProperty("main-office-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public MainOffice() { }
        public MainOffice(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (MainOffice)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new MainOffice();
            st.CopyOf(this);
            return st;
        }
    }
}

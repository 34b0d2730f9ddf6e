using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "p-d-a-profile-owner", MemberSerialization = MemberSerialization.OptIn)]
    public class PDAProfileOwner : EST_BASE
    {
        [JsonProperty("p-d-a-profile-owner-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public PDAProfileOwner() { }
        public PDAProfileOwner(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (PDAProfileOwner)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new PDAProfileOwner();
            st.CopyOf(this);
            return st;
        }
    }
}

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "p-d-a-profile", MemberSerialization = MemberSerialization.OptIn)]
    public class PDAProfile : EST_BASE
    {
        [JsonProperty("p-d-a-profile-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public PDAProfile() { }
        public PDAProfile(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (PDAProfile)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new PDAProfile();
            st.CopyOf(this);
            return st;
        }
    }
}

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "phone-bad-story", MemberSerialization = MemberSerialization.OptIn)]
    public class PhoneBadStory : EST_BASE
    {
        [JsonProperty("phone-bad-story-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public PhoneBadStory() { }
        public PhoneBadStory(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (PhoneBadStory)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new PhoneBadStory();
            st.CopyOf(this);
            return st;
        }
    }
}

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "user-action", MemberSerialization = MemberSerialization.OptIn)]
    public class UserAction : EST_BASE
    {
        [JsonProperty("user-action-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public UserAction() { }
        public UserAction(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (UserAction)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new UserAction();
            st.CopyOf(this);
            return st;
        }
    }
}

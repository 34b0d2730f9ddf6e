/*
 * Maps one role-to-user pairing to JSON as role-id and user-id; the json constructor hands the
 * text to BaseObject. Both ids start as null, unlike the empty-string defaults used by the other
 * records here.
 */
using Newtonsoft.Json;

using cyvadex.core.Enums;
using cyvadex.core.Utils;
using cyvadex.core.Interfaces;
using cyvadex.core.Commands;
using cyvadex.core.Storages;

namespace cyvadex.core.Data {
    [JsonObject(Id="access-all-user-role", MemberSerialization=MemberSerialization.OptIn)]
    public class _ST_AllUserRole : BaseObject {
        private string sRoleId;
        private string sUserId;

        [JsonProperty("role-id")]
        public string RoleId {
            get { return sRoleId; }
            set { sRoleId = value; }
        }

        [JsonProperty("user-id")]
        public string UserId {
            get { return sUserId; }
            set { sUserId = value; }
        }

        public _ST_AllUserRole() {
        }

        public _ST_AllUserRole(string json) : base(json) {
        }

    }

}

using Newtonsoft.Json;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// Nested in PCUpdateStaff: takes the login away from the staff member.
    /// </summary>
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class DeleteUserSub
    {
        [JsonProperty("user-id")]
        public string UserId { get; set; }
    }
}

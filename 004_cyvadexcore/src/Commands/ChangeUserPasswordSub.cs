using Newtonsoft.Json;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// Nested in PCUpdateStaff: the user's new password, as its salted hash.
    /// </summary>
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class ChangeUserPasswordSub
    {
        [JsonProperty("passwd-hash")]
        public string PassHash { get; set; }

        [JsonProperty("passwd-salt")]
        public string Salt { get; set; }

        [JsonProperty("user-id")]
        public string UserId { get; set; }
    }
}

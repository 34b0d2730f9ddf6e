using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-delete-driver-invite", MemberSerialization = MemberSerialization.OptIn)]
    public class PCDeleteDriverInvite : BaseCommand
    {
        [JsonProperty("driver-invite-id")]
        public string DriverInviteId { get; set; }

        public PCDeleteDriverInvite() { }
        public PCDeleteDriverInvite(string json) : base(json) { }
    }
}

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-salt", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetSalt : BaseCommand
    {
        [JsonProperty("login")]
        public string Login { get; set; }

        public PCGetSalt() { }
        public PCGetSalt(string json) : base(json) { }

        // The salt is asked for before the login, so it cannot wait for one.
        public override bool AuthenticationRequired { get { return false; } }
    }
}

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// Asks the actions the server logs (the access log filters by them).
    /// </summary>
    [JsonObject(Id = "pc-get-action", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetAction : BaseCommand
    {
        public PCGetAction() { }
        public PCGetAction(string json) : base(json) { }
    }
}

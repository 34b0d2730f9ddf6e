using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-all-user-role", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetAllUserRole : BaseCommand
    {
        public _JSON_PCGetAllUserRole() { }
        public _JSON_PCGetAllUserRole(string json) : base(json) { }
    }
}

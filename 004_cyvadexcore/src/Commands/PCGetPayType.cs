using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// Asks the pay types (the server answers pay-type objects).
    /// </summary>
    [JsonObject(Id = "pc-get-pay-type", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetPayType : BaseCommand
    {
        public PCGetPayType() { }
        public PCGetPayType(string json) : base(json) { }
    }
}

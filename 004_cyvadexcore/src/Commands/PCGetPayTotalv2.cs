using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// PCGetPayTotal in its 2.0 form: the same fields under its own id.
    /// </summary>
    [JsonObject(Id = "pc-get-pay-total-2.0", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetPayTotalv2 : PCGetPayTotal
    {
        public PCGetPayTotalv2() { }
        public PCGetPayTotalv2(string json) : base(json) { }
    }
}

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// PCGetPay in its 2.0 form: the same fields under its own id.
    /// </summary>
    [JsonObject(Id = "pc-get-pay-2.0", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetPayV2 : PCGetPay
    {
        public PCGetPayV2() { }
        public PCGetPayV2(string json) : base(json) { }
    }
}

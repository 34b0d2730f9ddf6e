using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-period-payment", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetPeriodPayment : BaseCommand
    {
        public PCGetPeriodPayment() { }
        public PCGetPeriodPayment(string json) : base(json) { }
    }
}

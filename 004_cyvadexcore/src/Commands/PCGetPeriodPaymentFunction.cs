using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// Asks the period payment functions.
    /// </summary>
    [JsonObject(Id = "pc-get-period-payment-function", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetPeriodPaymentFunction : BaseCommand
    {
        public PCGetPeriodPaymentFunction() { }
        public PCGetPeriodPaymentFunction(string json) : base(json) { }
    }
}

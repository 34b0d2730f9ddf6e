using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// Stores the changed period payment instance on the server, which pushes it back.
    /// </summary>
    [JsonObject(Id = "pc-update-period-payment-instance", MemberSerialization = MemberSerialization.OptIn)]
    public class PCUpdatePeriodPaymentInstance : BaseCommand
    {
        [JsonProperty("period-payment-instance")]
        public PeriodPaymentInstance PeriodPaymentInstance { get; set; }

        public PCUpdatePeriodPaymentInstance() { }
        public PCUpdatePeriodPaymentInstance(string json) : base(json) { }
    }
}

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// Stores the changed period payment on the server, which pushes it back.
    /// </summary>
    [JsonObject(Id = "pc-update-period-payment", MemberSerialization = MemberSerialization.OptIn)]
    public class PCUpdatePeriodPayment : BaseCommand
    {
        [JsonProperty("period-payment")]
        public PeriodPayment PeriodPayment { get; set; }

        public PCUpdatePeriodPayment() { }
        public PCUpdatePeriodPayment(string json) : base(json) { }
    }
}

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// Creates the period payment on the server; the answer carries it with its new id.
    /// </summary>
    [JsonObject(Id = "pc-create-period-payment", MemberSerialization = MemberSerialization.OptIn)]
    public class PCCreatePeriodPayment : BaseCommand
    {
        [JsonProperty("period-payment")]
        public PeriodPayment PeriodPayment { get; set; }

        public PCCreatePeriodPayment() { ResultType = EnumCommandResultType.String; }
        public PCCreatePeriodPayment(string json) : base(json) { ResultType = EnumCommandResultType.String; }
    }
}

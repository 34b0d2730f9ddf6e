using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// Creates the period payment instance on the server; the answer carries it with its new id.
    /// </summary>
    [JsonObject(Id = "pc-create-period-payment-instance", MemberSerialization = MemberSerialization.OptIn)]
    public class PCCreatePeriodPaymentInstance : BaseCommand
    {
        [JsonProperty("period-payment-instance")]
        public PeriodPaymentInstance PeriodPaymentInstance { get; set; }

        public PCCreatePeriodPaymentInstance() { ResultType = EnumCommandResultType.String; }
        public PCCreatePeriodPaymentInstance(string json) : base(json) { ResultType = EnumCommandResultType.String; }
    }
}

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// Nested in PCStructuredChangeOrder: drops the sum the client transfers.
    /// </summary>
    [JsonObject(Id = "pc-unset-client-transfer-sum", MemberSerialization = MemberSerialization.OptIn)]
    public class PCUnsetClientTransferSum : BaseCommand
    {
        public PCUnsetClientTransferSum() { }
        public PCUnsetClientTransferSum(string json) : base(json) { }
    }
}

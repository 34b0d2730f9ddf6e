using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-sale-order-technical-delay", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetSaleOrderTechnicalDelay : BaseCommand
    {
        public PCGetSaleOrderTechnicalDelay() { }
        public PCGetSaleOrderTechnicalDelay(string json) : base(json) { }
    }
}

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-order-cancel-type", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetOrderCancelType : BaseCommand
    {
        public PCGetOrderCancelType() { }
        public PCGetOrderCancelType(string json) : base(json) { }
    }
}

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-organization-tariff2-items-cost", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetOrganizationTariff2ItemsCost : BaseCommand
    {
        public PCGetOrganizationTariff2ItemsCost() { }
        public PCGetOrganizationTariff2ItemsCost(string json) : base(json) { }
    }
}

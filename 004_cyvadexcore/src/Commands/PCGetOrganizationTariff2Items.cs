using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-organization-tariff2-items", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetOrganizationTariff2Items : BaseCommand
    {
        public PCGetOrganizationTariff2Items() { }
        public PCGetOrganizationTariff2Items(string json) : base(json) { }
    }
}

/*
 * Requests a staff name as a BaseCommand with no parameters and a string result type.
 */
using System;
using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using Newtonsoft.Json;
using cyvadex.core.Enums;



namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-staff-name", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetStaffName : BaseCommand
    {
        public _JSON_PCGetStaffName()
            : base()
        {
            ResultType = EnumCommandResultType.String;
        }

        /// <summary>
        /// ResultType is set after base(json) runs, so it overrides any value the base constructor
        /// left.
        /// </summary>
        public _JSON_PCGetStaffName(string json)
            : base(json)
        {
            ResultType = EnumCommandResultType.String;
        }

    }
}

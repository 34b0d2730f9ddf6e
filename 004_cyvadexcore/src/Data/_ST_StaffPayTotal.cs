/*
 * Subclass of _ST_PayTotal that adds nothing but the STAFF_PAY_TOTAL JSON type id set by its
 * JsonObject attribute.
 */
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = JsonCommands.ST.STAFF_PAY_TOTAL, MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_StaffPayTotal : _ST_PayTotal
    {
        public _ST_StaffPayTotal() { }

        public _ST_StaffPayTotal(string json) : base(json) { }
    }
}

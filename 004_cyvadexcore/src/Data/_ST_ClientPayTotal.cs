/*
 * Subclass of _ST_PayTotal that adds nothing but the CLIENT_PAY_TOTAL JSON type id set by its
 * JsonObject attribute.
 */
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = JsonCommands.ST.CLIENT_PAY_TOTAL, MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_ClientPayTotal : _ST_PayTotal
    {
        public _ST_ClientPayTotal() { }

        public _ST_ClientPayTotal(string json) : base(json) { }
    }
}

/*
 * A pay class entry read from JSON, with a numeric Id and a name. _List_PayClass caches these by
 * Id, and ToString returns Name.
 */
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = JsonCommands.ST.PAY_CLASS, MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_PayClass : BaseObject
    {
        [JsonProperty("pay-class-id")]
        public long Id { get; set; }

        [JsonProperty("pay-class-name")]
        public string Name { get; set; } = "";

        public override string ToString()
        {
            return Name;
        }

        public _ST_PayClass() { }
        public _ST_PayClass(string json) : base(json)
        {
        }
    }
}

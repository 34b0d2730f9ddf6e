/*
 * Requests payment classes as a BaseCommand with no parameters of its own; both constructors only
 * call the base.
 */
using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using Newtonsoft.Json;
using cyvadex.core.Enums;



namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-pay-class", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetPayClass : BaseCommand
    {
        public _JSON_PCGetPayClass()
            : base()
        {

        }

        /// <summary>
        /// The JSON text passes to BaseCommand unchanged.
        /// </summary>
        public _JSON_PCGetPayClass(string json)
            : base(json)
        {
        }
    }

}

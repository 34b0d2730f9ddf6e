/*
 * Requests user phones as a BaseCommand with no parameters of its own; both constructors only call
 * the base.
 */
using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using Newtonsoft.Json;
using cyvadex.core.Enums;



namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-user-phone", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetUserPhone : BaseCommand
    {
        public _JSON_PCGetUserPhone(): base()
        {

        }

        /// <summary>
        /// The JSON text passes to BaseCommand unchanged.
        /// </summary>
        public _JSON_PCGetUserPhone(string json)
            : base(json)
        {
        }
    }

}

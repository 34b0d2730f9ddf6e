/*
 * Requests user parameters as a BaseCommand with no parameters of its own; both constructors only
 * call the base.
 */
using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using Newtonsoft.Json;
using cyvadex.core.Enums;



namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-user-parameter", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetUserParameter: BaseCommand
    {
        public _JSON_PCGetUserParameter() : base()
        {

        }

        /// <summary>
        /// The JSON text passes to BaseCommand unchanged.
        /// </summary>
        public _JSON_PCGetUserParameter(string json) : base(json)
        {
        }
    }

}

/*
 * Requests house use types as a BaseCommand that adds no parameters; both constructors only call
 * the base.
 */
using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using Newtonsoft.Json;
using cyvadex.core.Enums;



namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-house-use-type", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetHouseUseType : BaseCommand
    {
        public _JSON_PCGetHouseUseType()
            : base()
        {

        }

        /// <summary>
        /// The JSON text passes to BaseCommand unchanged.
        /// </summary>
        public _JSON_PCGetHouseUseType(string json)
            : base(json)
        {
        }
    }

}

using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using Newtonsoft.Json;
using cyvadex.core.Enums;



namespace cyvadex.core.Commands
{
    /// <summary>
    /// Request for the list of building types; it takes no parameters.
    /// </summary>
    [JsonObject(Id = "pc-get-building-type", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetBuildingType : BaseCommand
    {
        public _JSON_PCGetBuildingType()
            : base()
        {

        }

        public _JSON_PCGetBuildingType(string json)
            : base(json)
        {
        }
    }

}

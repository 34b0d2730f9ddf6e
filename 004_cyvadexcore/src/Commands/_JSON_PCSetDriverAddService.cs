/*
 * Carries a driver id and an array of AdditionalServiceWithNumber items as a JSON command. Both
 * constructors set ResultType to String.
 */
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-set-driver-add-service", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCSetDriverAddService : BaseCommand
	{
        [JsonProperty("id-driver")]
        public string IdDriver { get; set; }

        /// <summary>
        /// Stays null until it is set or read from JSON.
        /// </summary>
        [JsonProperty("add-services")]
        public AdditionalServiceWithNumber[] AdditionalServices { get; set; }

        public _JSON_PCSetDriverAddService() : base()
        {
            ResultType = EnumCommandResultType.String;
        }

        public _JSON_PCSetDriverAddService(string json) : base(json)
		{
			ResultType = EnumCommandResultType.String;
		}
    }
}

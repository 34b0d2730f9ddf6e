/*
 * A weather request command with no members of its own, and both of its constructors only reach
 * BaseCommand.
 */
using Newtonsoft.Json;

using cyvadex.core.Data;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// request of current weather forecast
    /// </summary>
    [JsonObject(Id = "pc-get-main-weather", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetMainWeather : BaseCommand
    {
        public _JSON_PCGetMainWeather()
        {
        }

        public _JSON_PCGetMainWeather(string json)
            : base(json)
        {
        }
    }
}

/*
 * Updates a configuration parameter value, carrying it as one ConfigValue object under
 * config-value.
 */
using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using Newtonsoft.Json;
using cyvadex.core.Enums;



namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-update-config-value", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCUpdateConfigValue : BaseCommand
    {
        #region Значение конфигурационного параметра
        /// <summary>
        /// Null until assigned; its JSON shape comes from ConfigValue's own serialization.
        /// </summary>
        private ConfigValue _configValue;
        /// <summary>
        /// Значение конфигурационного параметра
        /// </summary>
        [JsonProperty("config-value")]
        public ConfigValue ConfigValue
        {
            get { return _configValue; }
            set { _configValue = value; }
        }
        #endregion

        /// <summary>
        /// Unlike the set command, neither constructor changes ResultType, so the base class's
        /// result type stays in force.
        /// </summary>
        public _JSON_PCUpdateConfigValue() : base()
        {

        }

        public _JSON_PCUpdateConfigValue(string json) : base(json)
        {
        }

    }
}

/*
 * Sends a configuration parameter value as one ConfigValue object under config-value and expects a
 * string result.
 */
using System;
using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using Newtonsoft.Json;
using cyvadex.core.Enums;



namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-set-config-value", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCSetConfigValue : BaseCommand
    {
        #region Значение конфигурационного параметра
        /// <summary>
        /// Stored as given; its JSON shape comes from ConfigValue's own serialization.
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

        public _JSON_PCSetConfigValue()
            : base()
        {
            this.ResultType = EnumCommandResultType.String;
        }

        /// <summary>
        /// ResultType is assigned after the base constructor, so String replaces whatever the base
        /// left. The no-argument constructor does the same.
        /// </summary>
        public _JSON_PCSetConfigValue(string json)
            : base(json)
        {
            this.ResultType = EnumCommandResultType.String;
        }

    }
}

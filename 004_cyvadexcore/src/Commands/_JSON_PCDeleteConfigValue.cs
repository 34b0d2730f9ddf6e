/*
 * Asks for one configuration parameter value to be deleted, naming it by its identifier under
 * config-value-id; the command carries nothing else.
 */
using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using Newtonsoft.Json;
using cyvadex.core.Enums;



namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-delete-config-value", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCDeleteConfigValue : BaseCommand
    {
        #region Идентификатор значения конфигурационного параметра
        /// <summary>
        /// Left null when unset. The class does not check that an identifier was supplied before
        /// the command is used.
        /// </summary>
        private string sConfigValueId;
        /// <summary>
        /// Идентификатор значения конфигурационного параметра
        /// </summary>
        [JsonProperty("config-value-id")]
        public string ConfigValueId
        {
            get { return sConfigValueId; }
            set { sConfigValueId = value; }
        }
        #endregion

        public _JSON_PCDeleteConfigValue() : base()
        {

        }

        public _JSON_PCDeleteConfigValue(string json) : base(json)
        {
        }

    }
}

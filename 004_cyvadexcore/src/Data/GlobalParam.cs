/*
 * Carries one configuration parameter, exchanged as opt-in JSON: id, name, description, data type,
 * value, class flag and hidden flag. Setting ConfigId also sets the base Id, so the object's
 * identity follows its config id.
 */
using Newtonsoft.Json;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObjectAttribute(Id = "global-conf-param", MemberSerialization = MemberSerialization.OptIn)]
    public class GlobalParam : BaseObject
    {
        /// <summary>
        /// All string fields start as empty strings, so getters return "" until the JSON or a
        /// setter assigns a value.
        /// </summary>
        string sConfigId        = "";       // ID параметра
        string sOrganizationId  = "";       // ID аккаунта
        string sConfigName      = "";       // название параметра
        string sDescription     = "";       // описание параметра
        string sConfigDataType  = "";       // тип данных, COL - список
        string sConfigValue     = "";       // значение параметра

        /// <summary>
        /// This public field is also exposed through ConfigClassFlag, so writes through either one
        /// are seen by both.
        /// </summary>
        public long lConfigClassFlag = 0;   // тип значения параметра (System, Organization)
        private bool bDisposed;
        private Organization organization;
        private bool bIsList;

        [JsonPropertyAttribute("config-class-flag")]
        public long ConfigClassFlag
        {
            get { return lConfigClassFlag; }
            set { lConfigClassFlag = value; }
        }

        [JsonPropertyAttribute("config-data-type")]
        public string ConfigDataType
        {
            get { return sConfigDataType; }
            set { sConfigDataType = value; }
        }

        [JsonPropertyAttribute("config-id")]
        public string ConfigId
        {
            get { return sConfigId; }
            set
            {
                // Keeping Id in step lets code that works with BaseObject find the parameter by
                // its config id.
                sConfigId = value;
                Id = value;
            }
        }

        [JsonPropertyAttribute("config-name")]
        public string ConfigName
        {
            get { return sConfigName; }
            set { sConfigName = value; }
        }

        [JsonPropertyAttribute("config-value")]
        public string ConfigValue
        {
            get { return sConfigValue; }
            set { sConfigValue = value; }
        }

        [JsonPropertyAttribute("description")]
        public string Description
        {
            get { return sDescription; }
            set { sDescription = value; }
        }

        /// <summary>
        /// Deserialized from "is-hidden". It defaults to false when the JSON omits it.
        /// </summary>
        [JsonPropertyAttribute("is-hidden")]
        public bool IsHidden { get; set; }

        public GlobalParam()
        {
        }

        public GlobalParam(string json):base(json)
        {
        }
    }
}

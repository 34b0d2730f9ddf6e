/*
 * Carries one tariff modification under the key "tariff-mod" to describe a change; the json
 * constructor passes the text to the BaseObject constructor.
 */
using Newtonsoft.Json;

using cyvadex.core.Enums;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "pc-change-client-tariff-mod", MemberSerialization = MemberSerialization.OptIn)]
    public class PCChangeClientTariffMod : BaseObject
    {
        [JsonProperty("tariff-mod")]
        public DBJsonNewClientTariffMod TariffMod { get; set; }
        
        /// <summary>
        /// конструктор по умолчанию
        /// </summary>
        public PCChangeClientTariffMod()
            : base()
        {
        }

        /// <summary>
        /// конструктор с десериализацией 
        /// </summary>
        public PCChangeClientTariffMod(string json)
            : base(json)
        {
        }

    }//! class PCChangeClientTariffMod
}

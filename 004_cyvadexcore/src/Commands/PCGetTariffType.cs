/*
 * Requests tariff types as a BaseCommand with one optional filter, the tariff class, serialized as
 * tariff-class.
 */
using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using Newtonsoft.Json;
using cyvadex.core.Enums;



namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-tariff-type", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetTariffType:BaseCommand
    {
        #region Параметры запроса

        #region Тип тарифа по классу
        /// <summary>
        /// Starts as null, so a command built without a class carries no class value until one is
        /// set.
        /// </summary>
        private long? lTariffClass = null;
        /// <summary>
        /// Тип тарифа с определённым классом
        /// </summary>
        [JsonProperty("tariff-class")]
        public long? TariffClass
        {
            get { return lTariffClass; }
            set { lTariffClass = value; }
        }
        #endregion

        #endregion

        public PCGetTariffType():base()
        {
        }

        public PCGetTariffType(string json) : base(json)
        {
        }
    }
}

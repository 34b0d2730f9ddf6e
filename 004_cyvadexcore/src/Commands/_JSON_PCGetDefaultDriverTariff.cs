/*
 * Asks for the default driver tariff with one string parameter, WhatTariff, serialized as
 * what-tariff.
 */
using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using Newtonsoft.Json;
using cyvadex.core.Enums;



namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-default-driver-tariff", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetDefaultDriverTariff : BaseCommand
    {
        #region Параметры запроса

        #region Тип тарифа
        /// <summary>
        /// A free-form string. The class limits neither its content nor whether it is null, so
        /// which values are accepted is up to whatever reads the command.
        /// </summary>
        private string sWhatTariff;
        /// <summary>
        /// Тип тарифа
        /// </summary>
        [JsonProperty("what-tariff")]
        public string WhatTariff
        {
            get { return sWhatTariff; }
            set { sWhatTariff = value; }
        }
        #endregion

        #endregion

        public _JSON_PCGetDefaultDriverTariff()
            : base()
        {

        }

        public _JSON_PCGetDefaultDriverTariff(string json)
            : base(json)
        {
        }

    }
}

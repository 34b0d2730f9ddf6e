/*
 * Sends a default driver tariff as a BaseCommand whose only serialized member is a
 * _ST_DriverTariff value under default-driver-tariff.
 */
using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using Newtonsoft.Json;
using cyvadex.core.Enums;



namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-set-default-driver-tariff", MemberSerialization = MemberSerialization.OptIn)]
    public class PCSetDefaultDriverTariff:BaseCommand
    {
        #region Параметры запроса

        #region Характеристики тарифа
        /// <summary>
        /// The class does not check the tariff. Its contents go to the serializer as they are, and
        /// their JSON shape is set by _ST_DriverTariff's own type.
        /// </summary>
        private _ST_DriverTariff stDriverTariff;
        /// <summary>
        /// Характеристики тарифа
        /// </summary>
        [JsonProperty("default-driver-tariff")]
        public _ST_DriverTariff DriverTariff 
	    {
            get { return stDriverTariff; }
            set { stDriverTariff = value; }
	    }
        #endregion

        #endregion

        public PCSetDefaultDriverTariff():base()
        {
        }

        public PCSetDefaultDriverTariff(string json) : base(json)
        {
        }
    }
}

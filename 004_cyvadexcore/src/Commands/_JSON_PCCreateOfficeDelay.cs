/*
 * Creates an order delay for an office as a BaseCommand holding an office, a service and an order
 * class, plus the delay value itself. The identifiers and the class are optional and stay null
 * when unset. OrderDelay is a non-nullable long that starts at zero, so an unset delay reads as 0,
 * not as missing.
 */
using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using Newtonsoft.Json;
using cyvadex.core.Enums;



namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-create-office-delay", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCCreateOfficeDelay: BaseCommand
    {
        #region Параметры запроса
        #region Идентификатор отделения
        private string sOfficeId;
        /// <summary>
        /// Идентификатор отделения
        /// </summary>
        [JsonProperty("office-id")]
        public string OfficeId
        {
            get { return sOfficeId; }
            set { sOfficeId = value; }
        }
        #endregion

        #region Идентификатор сервиса
        private string sServiceId;
        /// <summary>
        /// Идентификатор сервиса
        /// </summary>
        [JsonProperty("service-id")]
        public string ServiceId
        {
            get { return sServiceId; }
            set { sServiceId = value; }
        }
        #endregion

        #region Класс заказа
        /// <summary>
        /// Declared int? here, while the update command declares order-class as long?. Values
        /// beyond int range cannot be carried by this command.
        /// </summary>
        private int? lOrderClass;
        /// <summary>
        /// Класс заказа
        /// </summary>
        [JsonProperty("order-class")]
        public int? OrderClass
        {
            get { return lOrderClass; }
            set { lOrderClass = value; }
        }
        #endregion
        
        #region Задержка заказов
        private long lOrderDelay;
        /// <summary>
        /// Задержка заказов
        /// </summary>
        [JsonProperty("order-delay")]
        public long OrderDelay
        {
            get { return lOrderDelay; }
            set { lOrderDelay = value; }
        }
        #endregion

        #endregion
        public _JSON_PCCreateOfficeDelay()
            : base()
        {
        }

        /// <summary>
        /// Forwards the JSON text to BaseCommand; no member is assigned afterwards.
        /// </summary>
        public _JSON_PCCreateOfficeDelay(string json): base(json)
        {
        }
    }
}

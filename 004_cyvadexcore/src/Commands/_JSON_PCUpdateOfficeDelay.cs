/*
 * Updates an office order delay as a BaseCommand naming the office, service and order class and
 * carrying the new delay. The identifiers are optional strings and the order class is a nullable
 * long. OrderDelay is a non-nullable long that starts at 0, so an unset delay reads as 0, not as
 * missing.
 */
using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using Newtonsoft.Json;
using cyvadex.core.Enums;



namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-update-office-delay", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCUpdateOfficeDelay: BaseCommand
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
        /// Declared long? here, while the create and delete commands use int? for order-class, so
        /// this command accepts values those two cannot hold.
        /// </summary>
        private long? lOrderClass;
        /// <summary>
        /// Класс заказа
        /// </summary>
        [JsonProperty("order-class")]
        public long? OrderClass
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
        public _JSON_PCUpdateOfficeDelay()
            : base()
        {
        }

        /// <summary>
        /// Passes the JSON to BaseCommand; no field is set afterwards.
        /// </summary>
        public _JSON_PCUpdateOfficeDelay(string json): base(json)
        {
        }
    }
}

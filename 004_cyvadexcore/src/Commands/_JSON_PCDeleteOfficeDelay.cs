/*
 * Removes an office order delay as a BaseCommand that names it by office, service and order class,
 * each optional. Unlike the create and update commands, it has no order-delay member, so only
 * these identifying fields are serialized.
 */
using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using Newtonsoft.Json;
using cyvadex.core.Enums;



namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-delete-office-delay", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCDeleteOfficeDelay : BaseCommand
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
        /// Null when unset. It is int? as in the create command, whereas the update command
        /// declares order-class as long?.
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
        
        #endregion
        public _JSON_PCDeleteOfficeDelay()
            : base()
        {
        }

        /// <summary>
        /// The JSON text goes straight to BaseCommand; no member is touched afterwards.
        /// </summary>
        public _JSON_PCDeleteOfficeDelay(string json): base(json)
        {
        }
    }
}

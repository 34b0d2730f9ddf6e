using System;
using Newtonsoft.Json;

namespace CYVADEX.Forms
{
    /// <summary>
    /// Информация о коррекции безналичного заказа
    /// </summary>
    [Obsolete("Устарело в 1.10.0 (EST-1392)")]
    [JsonObject("correct-cashless-order", MemberSerialization = MemberSerialization.OptIn)]
    public class CorrectCashlessOrder : cyvadex.core.Data.BaseObject
    {
        #region Properties

        /// <summary>
        /// Id заказа безналички
        /// </summary>
        [JsonProperty("order-id")]
        public string OrderId { get; set; }


        /// <summary>
        /// Stays DateTime.MinValue until set through either property.
        /// </summary>
        private DateTime dtStartDate = DateTime.MinValue;
        /// <summary>
        /// Время начала нахождения на объекте
        /// </summary>
        public DateTime StartDate
        {
            // StartDate and StartDateString share this field, so setting one changes the other.
            get { return dtStartDate; }
            set { dtStartDate = value; }
        }
        /// <summary>
        /// Время начало нахождения на объекте в виде строки
        /// </summary>
        [JsonProperty("start-dt")]
        public string StartDateString
        {
            // With OptIn only members marked JsonProperty are serialized. The dates therefore
            // reach JSON only through these string properties, converted by the base-class
            // helpers.
            get { return datetime_to_string(dtStartDate); }
            set { dtStartDate = string_to_datetime(value); }
        }

        /// <summary>
        /// Paired like the start time: FinishDate and FinishDateString share this field, which
        /// defaults to DateTime.MinValue.
        /// </summary>
        private DateTime dtFinishDate = DateTime.MinValue;
        /// <summary>
        /// Время выхода с объекта
        /// </summary>
        public DateTime FinishDate
        {
            get { return dtFinishDate; }
            set { dtFinishDate = value; }
        }
        /// <summary>
        /// Время выхода с объекта в виде строки
        /// </summary>
        [JsonProperty("finish-dt")]
        public string FinishDateString
        {
            get { return datetime_to_string(dtFinishDate); }
            set { dtFinishDate = string_to_datetime(value); }
        }

        /// <summary>
        /// Продолжительность простоя, час
        /// </summary>
        [JsonProperty("down-time")]
        public double DownTime { get; set; }

        /// <summary>
        /// Время простоя в дороге, час
        /// </summary>
        [JsonProperty("down-time-during-the-way")]
        public double DownTimeDuringTheWay { get; set; }

        /// <summary>
        /// Километраж выполнения заказа, км
        /// </summary>
        [JsonProperty("distance")]
        public double Distance { get; set; }

        /// <summary>
        /// Сумма начислений диспетчеру
        /// </summary>
        [JsonProperty("contractor-sum")]
        public double ContractorSum { get; set; }

        /// <summary>
        /// Сумма начислений водителю
        /// </summary>
        [JsonProperty("driver-sum")]
        public double DriverSum { get; set; }
        #endregion

        #region Init

        /// <summary>
        /// Пустой конструктор для фабрики
        /// </summary>
        public CorrectCashlessOrder()
        {
        }

        public CorrectCashlessOrder(string json)
            : base(json)
        {
        }

        #endregion
    }
}

/*
 * Records a rating for a driver and a car as a BaseCommand holding the two identifiers, three
 * string arrays and an overall comment. The arrays hold rate item identifiers, user values and
 * per-item comments, and each is serialized on its own. The class neither checks their lengths nor
 * links entry to entry, so any pairing of the three arrays by index rests on the caller.
 */
using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using Newtonsoft.Json;
using cyvadex.core.Enums;



namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-set-rate", MemberSerialization = MemberSerialization.OptIn)]    
    public class _JSON_PCSetRate:BaseCommand
    {
        #region Идентификатор водителя
        private string sDriverId;
        /// <summary>
        /// Идентификатор водителя
        /// </summary>
        [JsonProperty("driver-id")]
        public string DriverId
        {
            get { return sDriverId; }
            set { sDriverId = value; }
        }
        #endregion

        #region Идентификатор автомобиля
        private string sCarId;
        /// <summary>
        /// Идентирикатор автомобиля
        /// </summary>
        [JsonProperty("car-id")]
        public string CarId
        {
            get { return sCarId; }
            set { sCarId = value; }
        }
        #endregion

        #region Идентификаторы параметров оценки
        /// <summary>
        /// May be null or empty. No default array is created, so readers must handle a missing
        /// rate-item-id-array.
        /// </summary>
        private string[] sRateItemIdArray;
        /// <summary>
        /// Массив идентификаторов пунктов оценки
        /// </summary>
        [JsonProperty("rate-item-id-array")]
        public string[] RateItemIdArray
        {
            get { return sRateItemIdArray; }
            set { sRateItemIdArray = value; }
        }
        #endregion

        #region Массив пользовательских значений
        private string[] sItemValueArray;
        /// <summary>
        /// Массив пользовательских значений
        /// </summary>
        [JsonProperty("item-value-array")]
        public string[] ItemValueArray
        {
            get { return sItemValueArray; }
            set { sItemValueArray = value; }
        }
        #endregion

        #region Массив комментариев к параметрам
        /// <summary>
        /// Separate from Comments below: these comments are per item, while Comments is a single
        /// string for the whole rating.
        /// </summary>
        private string[] sValueCommentsArray;
        /// <summary>
        /// Массив комментариев к параметрам
        /// </summary>
        [JsonProperty("value-comments-array")]
        public string[] ValueCommentsArray
        {
            get { return sValueCommentsArray; }
            set { sValueCommentsArray = value; }
        }
        #endregion

        #region Комментарии
        private string sComments;
        /// <summary>
        /// Комментарии
        /// </summary>
        [JsonProperty("comments")]
        public string Comments
        {
            get { return sComments; }
            set { sComments = value; }
        }
        #endregion


        public _JSON_PCSetRate()
            : base()
        {

        }

        /// <summary>
        /// Forwards the JSON to BaseCommand; no array is allocated afterwards.
        /// </summary>
        public _JSON_PCSetRate(string json)
            : base(json)
        {
        }

    }
}

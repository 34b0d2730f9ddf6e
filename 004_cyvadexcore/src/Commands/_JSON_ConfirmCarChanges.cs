/*
 * Names a car by its identifier for a confirm-car-changes command; CarId is the only member it
 * serializes.
 */
using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using Newtonsoft.Json;
using cyvadex.core.Enums;



namespace cyvadex.core.Commands
{
    [JsonObject(Id = "confirm-car-changes", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_ConfirmCarChanges : BaseCommand
    {
        #region Параметры запроса
        #region Идентификатор автомобиля
        /// <summary>
        /// Идентификатор автомобиля
        /// </summary>
        [JsonProperty("car-id")]
        public string CarId
        {
            get;
            set;
        }
        #endregion

        #endregion
        public _JSON_ConfirmCarChanges()
            : base()
        {
        }

        /// <summary>
        /// Passes the JSON text unchanged to BaseCommand's constructor and adds nothing afterwards.
        /// </summary>
        public _JSON_ConfirmCarChanges(string json)
            : base(json)
        {
        }
    }
}

/*
 * Requests units of measure, optionally one by its identifier under unit-id.
 */
using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using Newtonsoft.Json;
using cyvadex.core.Enums;



namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-unit", MemberSerialization = MemberSerialization.OptIn)]    
    public class _JSON_PCGetUnit : BaseCommand
    {
        #region Идентификатор единицы измерения
        /// <summary>
        /// Null until assigned; the class sets no default unit.
        /// </summary>
        private string sUnitId;
        /// <summary>
        /// Идентификатор единицы измерения
        /// </summary>
        [JsonProperty("unit-id")]
        public string UnitId
        {
            get { return sUnitId; }
            set { sUnitId = value; }
        }
        #endregion


        public _JSON_PCGetUnit()
            : base()
        {

        }

        /// <summary>
        /// The base constructor gets the JSON text, and nothing is changed after it.
        /// </summary>
        public _JSON_PCGetUnit(string json)
            : base(json)
        {
        }

    }
}

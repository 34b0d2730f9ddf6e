/*
 * Sets a rent cost for a car: the command carries the payment amount, a start date, the car, a
 * cost group, a unit and a unit count, and expects a string result. The amount is a decimal that
 * starts at zero, and the unit count starts at one. The start date is nullable and travels as text
 * under start-dt through the base class conversion helpers.
 */
using System;
using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using Newtonsoft.Json;
using cyvadex.core.Enums;



namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-set-rent-cost", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCSetRentCost : BaseCommand
    {
        #region Величина платежа
        /// <summary>
        /// decimal keeps the amount exact in base ten; an unset amount is 0.
        /// </summary>
        private decimal dCostValue;
        /// <summary>
        /// Величина платежа
        /// </summary>
        [JsonProperty("cost-value")]
        public decimal CostValue
        {
            get { return dCostValue; }
            set { dCostValue = value; }
        }
        #endregion

        #region Дата
        private DateTime? dtStartDate;
        /// <summary>
        /// Дата начала
        /// </summary>
        public DateTime? StartDate
        {
            get { return (dtStartDate); }
            set { dtStartDate = (value); }
        }
        /// <summary>
        /// Only this string form is serialized. StartDate shares dtStartDate with it, so both views
        /// change together.
        /// </summary>
        [JsonProperty("start-dt")]
        public string StartDateString
        {
            get { return (datetime_to_string(dtStartDate)); }
            set { dtStartDate = (string_to_datetime_nullable(value)); }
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

        #region Идентификатор группы затрат
        private string sCostGroupId;
        /// <summary>
        /// Идентификатор группы затрат
        /// </summary>
        [JsonProperty("cost-group-id")]
        public string CostGroupId
        {
            get { return sCostGroupId; }
            set { sCostGroupId = value; }
        }
        #endregion

        #region Идентификатор единицы измерения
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

        #region Количество единиц
        /// <summary>
        /// Defaults to 1, so a command without unit-count still counts one unit. Zero or negative
        /// values are not rejected.
        /// </summary>
        private int iUnitCount = 1;
        [JsonProperty("unit-count")]
        public int UnitCount { get { return iUnitCount; } set { iUnitCount = value; } }
        #endregion

        public _JSON_PCSetRentCost()
            : base()
        {
            ResultType = EnumCommandResultType.String;
        }

        /// <summary>
        /// ResultType is set after base(json), overriding the base constructor's value.
        /// </summary>
        public _JSON_PCSetRentCost(string json)
            : base(json)
        {
            ResultType = EnumCommandResultType.String;
        }

    }
}

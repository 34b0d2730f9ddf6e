/*
 * Describes a tariff item lookup as a BaseCommand that sends a tariff, a city and an organization
 * identifier plus an optional date, and expects a string result. The date travels only as text.
 * DateString is the serialized member and converts to and from Date through the base class
 * helpers, while Date itself has no JsonProperty and is skipped.
 */
using System;
using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using Newtonsoft.Json;
using cyvadex.core.Enums;



namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-tariff-item", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetTariffItem : BaseCommand
    {
        #region Идентификатор тарифа
        /// <summary>
        /// Идентификатор тарифа
        /// </summary>
        [JsonProperty("tariff-id")]
        public string TariffId
        {
            get;
            set;
        }
        #endregion

        #region Дата актуальности тарифа
        /// <summary>
        /// Дата актуальности тарифа
        /// </summary>
        public DateTime? Date
        {
            get;
            set;
        }
        /// <summary>
        /// DateString has no storage of its own: reading it formats Date and writing it parses into
        /// Date, so setting either one changes both.
        /// </summary>
        [JsonProperty("dt")]
        public string DateString
        {
            get { return datetime_to_string(Date); }
            set { Date = string_to_datetime_nullable(value); }
        }
        #endregion

        #region Идентификатор города
        /// <summary>
        /// Идентификатор города
        /// </summary>
        [JsonProperty("city-id")]
        public string CityId
        {
            get;
            set;
        }
        #endregion

        #region Идентификатор Организации
        /// <summary>
        /// Идентификатор Организации
        /// </summary>
        [JsonProperty("organization-id")]
        public string OrganizationId
        {
            get;
            set;
        }
        #endregion

        public PCGetTariffItem(): base()
        {
            ResultType = EnumCommandResultType.String;
        }

        /// <summary>
        /// ResultType is assigned after the base constructor has run, so String replaces any value
        /// set there.
        /// </summary>
        public PCGetTariffItem(string json)
            : base(json)
        {
            ResultType = EnumCommandResultType.String;
        }
    }
}

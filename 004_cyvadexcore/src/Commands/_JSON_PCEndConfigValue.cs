/*
 * Ends a configuration parameter value at a given date: the command carries the value's identifier
 * and an optional end date. The date lives in one nullable field that both EndDate and
 * EndDateString read and write. Only EndDateString, which converts through the base class helpers,
 * is serialized, under end-dt.
 */
using System;
using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using Newtonsoft.Json;
using cyvadex.core.Enums;



namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-end-config-value", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCEndConfigValue : BaseCommand
    {
        #region Идентификатор значения конфигурационного параметра
        private string sConfigValueId;
        /// <summary>
        /// Идентификатор значения конфигурационного параметра
        /// </summary>
        [JsonProperty("config-value-id")]
        public string ConfigValueId
        {
            get { return sConfigValueId; }
            set { sConfigValueId = value; }
        }
        #endregion

        #region Дата окончания
        private DateTime? dtEndDate;
        /// <summary>
        /// Дата окончания действия значения
        /// </summary>
        public DateTime? EndDate
        {
            get { return dtEndDate; }
            set { dtEndDate = value; }
        }
        /// <summary>
        /// Writing end-dt replaces dtEndDate with the parsed result, so a later EndDate read
        /// returns it. Reading end-dt formats whatever EndDate holds.
        /// </summary>
        [JsonProperty("end-dt")]
        public string EndDateString
        {
            get { return datetime_to_string(dtEndDate); }
            set { dtEndDate = string_to_datetime_nullable(value); }
        }
        #endregion

        public _JSON_PCEndConfigValue()
            : base()
        {

        }

        public _JSON_PCEndConfigValue(string json)
            : base(json)
        {
        }

    }
}

/*
 * Requests access log entries as a BaseCommand filtered by a date range, a user, an action
 * acronym, text, a log type and a cap on how many entries come back. Both dates are non-nullable
 * and begin at DateTime.MaxValue. They travel as strings through the base class's non-nullable
 * conversion helpers, and the result cap starts at 500.
 */
using System;
using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using Newtonsoft.Json;
using cyvadex.core.Enums;



namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-access-log", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetAccessLog : BaseCommand
    {
        /// <summary>
        /// Дата начала
        /// </summary>
        private DateTime dtBeginDate = DateTime.MaxValue;
        /// <summary>
        /// Not serialized itself; it shares dtBeginDate with BeginDateString, which is.
        /// </summary>
        public DateTime BeginDate
        {
            get { return dtBeginDate; }
            set { dtBeginDate = value; }
        }
        /// <summary>
        /// Uses string_to_datetime rather than the nullable variant because the field is a plain
        /// DateTime. A new instance formats DateTime.MaxValue here until a date is set.
        /// </summary>
        [JsonProperty("begin-dt")]
        public string BeginDateString
        {
            get { return (datetime_to_string(dtBeginDate)); }
            set { dtBeginDate = (string_to_datetime(value)); }
        }

        /// <summary>
        /// Дата окончания
        /// </summary>
        private DateTime dtEndDate = DateTime.MaxValue;
        public DateTime EndDate
        {
            get { return dtEndDate; }
            set { dtEndDate = value; }
        }
        /// <summary>
        /// Mirrors the begin date: EndDate and this string share dtEndDate, and only the string is
        /// written as end-dt.
        /// </summary>
        [JsonProperty("end-dt")]
        public string EndDateString
        {
            get { return (datetime_to_string(dtEndDate)); }
            set { dtEndDate = (string_to_datetime(value)); }
        }

        /// <summary>
        /// Идентификатор сотрудника
        /// </summary>
        private string sUserId;
        [JsonProperty("user-id")]
        public string UserId
        {
            get { return sUserId; }
            set { sUserId = value; }
        }

        /// <summary>
        /// Сокращение действия
        /// </summary>
        private string sActionAcronym;
        [JsonProperty("action-acronym")]
        public string ActionAcronym
        {
            get { return sActionAcronym; }
            set { sActionAcronym = value; }
        }

        /// <summary>
        /// Запись события
        /// </summary>
        private string sText;
        [JsonProperty("text")]
        public string Text
        {
            get { return sText; }
            set { sText = value; }
        }

        /// <summary>
        /// Тип записи
        /// </summary>
        private string sLogType;
        [JsonProperty("log-type")]
        public string LogType
        {
            get { return sLogType; }
            set { sLogType = value; }
        }

        /// <summary>
        /// Максимальное количество возвращаемых записей
        /// </summary>
        private int iMaxCount = 500;
        /// <summary>
        /// The 500 holds for any instance whose max-count is never assigned. No bound is checked,
        /// so 0 or a negative value is passed on as is.
        /// </summary>
        [JsonProperty("max-count")]
        public int MaxCount
        {
            get { return iMaxCount; }
            set { iMaxCount = value; }
        }

        public _JSON_PCGetAccessLog()
            : base()
        {

        }
        public _JSON_PCGetAccessLog(string json)
            : base(json)
        {
        }

    }
}

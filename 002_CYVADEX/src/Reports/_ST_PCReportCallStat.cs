/*
 * Holds one record for the call statistics report: the selected office code and an array of
 * operator types, mapped to JSON keys by their attributes. The Office property turns the stored
 * code into an office object when read and keeps it cached between reads.
 */
using System;
using Newtonsoft.Json;

using cyvadex.core.Data;

namespace CYVADEX.Reports
{
    /// <summary>
    /// Данные для построения отчета "Статистика по звонкам"
    /// </summary>
    [JsonObject(Id = "pc-report--call-stat", MemberSerialization = MemberSerialization.OptOut)]
    internal class _ST_PCReportCallStat : BaseObject
    {
        /// <summary>
        /// Код Выбранной службы
        /// </summary>
        [JsonProperty("office-id")]
        public String OfficeId
        {
            get
            {
                return this.sOfficeId;
            }

            set
            {
                this.sOfficeId = value;
            }
        }

        /// <summary>
        /// Выбранная служба
        /// </summary>
        public Office Office
        {
            get
            {
                // An empty code clears the cached office and returns null. Otherwise the lookup
                // runs only when nothing is cached or the cached office's Id no longer matches the
                // code, so changing OfficeId forces a fresh Find on the next read.
                if (this.OfficeId.Length == 0)
                    this.office = null;
                else if (this.office == null || this.office.Id != this.OfficeId)
                    this.office = cyvadex.core.Storages.ListOffice.Find(this.OfficeId, true);
                return this.office;
            }
        }

        /// <summary>
        /// Типы операторов
        /// </summary>
        [JsonProperty("types")]
        public _ST_CallStatType[] Types
        {
            get
            {
                return this.stTypes;
            }

            set
            {
                this.stTypes = value;
            }
        }

        /// <summary>
        /// Код Выбранной службы
        /// </summary>
        private string sOfficeId = "";

        private Office office;
        /// <summary>
        /// Типы операторов
        /// </summary>
        private _ST_CallStatType[] stTypes;

        /// <summary>
        /// Тип операторов
        /// </summary>
        public _ST_PCReportCallStat()
        {
        }

        public _ST_PCReportCallStat(String json)
            : base(json)
        {
        }
    }
}

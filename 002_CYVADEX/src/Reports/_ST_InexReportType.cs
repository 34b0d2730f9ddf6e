using System;
using Newtonsoft.Json;
using cyvadex.core.Data;

namespace CYVADEX.Reports
{
    /// <summary>
    /// Данные для построения отчета по проходным по кассе по операционистам
    /// "Тип отчета"
    /// </summary>
    [JsonObject(Id = "report::inex-report-type", MemberSerialization = MemberSerialization.OptOut)]
    internal class _ST_InexReportType : BaseObject
    {
        /// <summary>
        /// Код типа
        /// </summary>
        [JsonProperty("inex-report-type-id")]
        public Int32 Id
        {
            get
            {
                // This id is filled from JSON; the class has no lookup logic, only the id and name
                // pair.
                return this.iId;
            }
            set
            {
                this.iId = value;
            }
        }
        /// <summary>
        /// Наименование типа
        /// </summary>
        [JsonProperty("inex-report-type-name")]
        public String Name
        {
            get
            {
                return this.sName;
            }
            set
            {
                this.sName = value;
            }
        }

        /// <summary>
        /// Код типа
        /// </summary>
        private Int32 iId;
        /// <summary>
        /// Наименование типа
        /// </summary>
        private string sName = "";

        /// <summary>
        /// Тип
        /// </summary>
        public _ST_InexReportType()
        {
        }

        /// <summary>
        /// The JSON constructor relies on the base class to populate properties from the string.
        /// </summary>
        public _ST_InexReportType(String json)
            : base(json)
        {
        }
    }
}

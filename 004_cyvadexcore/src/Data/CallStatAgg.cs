/*
 * Holds one aggregated call-statistics row for an office, taken from a report, with all counts
 * stored as doubles. Office is resolved through ListOffice and cached until CallOfficeId changes.
 * ConversionPercent returns the value supplied by the server when it is set and non-zero.
 * Otherwise it computes taken orders as a percentage of total calls.
 */
using System;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObjectAttribute("report::call-stat-agg")]
    public class CallStatAgg : BaseObject
    {
        string _callOfficePhone;
        double? _conversion;
        Office _office;

        /// <summary>
        /// Идентификатор филиала
        /// </summary>
        [JsonProperty("office-call-id")]
        public string CallOfficeId { get; set; }

        public Office Office
        {
            get
            {
                // An empty office id clears the cache. Otherwise ListOffice is searched only on
                // first access or when the cached office's Id differs.
                if (string.IsNullOrEmpty(CallOfficeId) || CallOfficeId.Length==0)
                    _office = null;
                else if (_office == null || _office.Id != CallOfficeId)
                    _office = cyvadex.core.Storages.ListOffice.Find(CallOfficeId, true);

                return _office;
            }
        }

        /// <summary>
        /// Номер филиала
        /// </summary>
        [JsonProperty("office-call-phone-number")]
        public string CallOfficePhone
        {
            // Null is read back as an empty string.
            get { return _callOfficePhone ?? ""; }
            set { _callOfficePhone = value; }
        }

        /// <summary>
        /// Общее количество звонков
        /// </summary>
        [JsonProperty("total-calls")]
        public double TotalCalls { get; set; }

        /// <summary>
        /// Обработано
        /// </summary>
        [JsonProperty("accepted-calls")]
        public double AcceptedCalls { get; set; }

        /// <summary>
        /// Пропущенные
        /// </summary>
        [JsonProperty("missed-calls")]
        public double MissedCalls { get; set; }

        /// <summary>
        /// Отмененные
        /// </summary>
        [JsonProperty("canceled-calls")]
        public double CanceledCalls { get; set; }

        /// <summary>
        /// Занятые
        /// </summary>
        [JsonProperty("busy-calls")]
        public double BusyCalls { get; set; }

        /// <summary>
        /// Приоритетные
        /// </summary>
        [JsonProperty("call-priority")]
        public double CallPriority { get; set; }

        /// <summary>
        /// Пропущены из-за технических неисправностей
        /// </summary>
        [JsonProperty("missed-calls-by-tech-error")]
        public double MissedByTechError { get; set; }

        /// <summary>
        /// taken_order
        /// </summary>
        [JsonProperty("taken-orders")]
        public double TakenOrders { get; set; }

        /// <summary>
        /// Конверсия
        /// </summary>
        [JsonProperty("conversion-percent")]
        public double ConversionPercent
        {
            get
            {
                // For example, 30 taken orders out of 120 calls gives 30 / 120 * 100 = 25. With 0
                // total calls, the double division gives NaN or infinity instead of throwing.
                return (_conversion == null || _conversion==0)
                    ? TakenOrders / TotalCalls*100
                    : Convert.ToDouble(_conversion);
            }
            // Storing 0 behaves like storing null, because the getter then recomputes the value.
            set {_conversion = value; }
        }

        public CallStatAgg()
        {
        }

        public CallStatAgg(string json) : base(json)
        {
        }
    }
}

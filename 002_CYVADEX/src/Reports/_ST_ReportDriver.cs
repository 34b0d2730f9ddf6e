/*
 * Carries one driver row for the driver report: codes, office and driver names, callsign, device
 * flags, balance, rating and two timestamps, mapped to JSON keys by their attributes. Each
 * timestamp is stored once as a nullable DateTime and exposed twice: a typed property for code and
 * a string property carrying the JSON key. Because both views share one field, they cannot
 * disagree. The Staff property resolves the driver code to a staff record when read and caches it.
 */
using System;
using Newtonsoft.Json;

using cyvadex.core.Data;

namespace CYVADEX.Reports
{
    /// <summary>
    /// Данные для построения отчета по водителям
    /// </summary>
    [JsonObject(Id = "report::drivers", MemberSerialization = MemberSerialization.OptOut)] 
    public class _ST_ReportDriver : BaseObject
    {
        /// <summary>
        /// Код водителя
        /// </summary>
        [JsonProperty("driver-id")]
        public String DriverId
        {
            get
            {
                return this.sDriverId;
            }
            set
            {
                this.sDriverId = value;
            }
        }

        /// <summary>
        /// Код службы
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
        /// Наименование службы
        /// </summary>
        [JsonProperty("office-name")]
        public String OfficeName
        {
            get
            {
                return this.sOfficeName;
            }

            set
            {
                this.sOfficeName = value;
            }
        }

        /// <summary>
        /// Имя водителя
        /// </summary>
        [JsonProperty("full-name")]
        public String DriverName
        {
            get
            {
                return this.sDriverName;
            }

            set
            {
                this.sDriverName = value;
            }
        }

        /// <summary>
        /// Позывной
        /// </summary>
        [JsonProperty("callsign-name")]
        public String CallsignName
        {
            get
            {
                return this.sCallsignName;
            }

            set
            {
                this.sCallsignName = value;
            }
        }

        /// <summary>
        /// Телефонный аппарат
        /// </summary>
        [JsonProperty("is-phone")]
        public Boolean IsPhone
        {
            get
            {
                return this.bIsPhone;
            }

            set
            {
                this.bIsPhone = value;
            }
        }

        /// <summary>
        /// Коммуникатор
        /// </summary>
        [JsonProperty("is-pda")]
        public Boolean IsPDA
        {
            get
            {
                return this.bIsPDA;
            }

            set
            {
                this.bIsPDA = value;
            }
        }

        /// <summary>
        /// Сальдо
        /// </summary>
        [JsonProperty("account-saldo")]
        public Double AccountSaldo
        {
            get
            {
                return this.dAccountSaldo;
            }

            set
            {
                this.dAccountSaldo = value;
            }
        }

        /// <summary>
        /// Рейтинг
        /// </summary>
        [JsonProperty("rate_value")]
        public Int32 RateValue
        {
            get
            {
                return this.iRateValue;
            }

            set
            {
                this.iRateValue = value;
            }
        }

        /// <summary>
        /// Дата и время выхода на линию
        /// </summary>
        public DateTime? Accept
        {
            get
            {
                return this.dtAccept;
            }

            // This writes the same field that AcceptString reads, so assigning a date here changes
            // the text sent to JSON. A null is passed on unchanged to datetime_to_string.
            set
            {
                this.dtAccept = value;
            }
        }

        /// <summary>
        /// Дата и время выхода на линию
        /// </summary>
        [JsonProperty("accept-dt")]
        public String AcceptString
        {
            get
            {
                // The text is computed from dtAccept on every read rather than stored, so it never
                // drifts from Accept.
                return this.datetime_to_string(this.dtAccept);
            }

            set
            {
                // The helper returns a DateTime?, so the parsed JSON value may leave dtAccept
                // null. Which input text counts as empty is decided by that helper, not here.
                this.dtAccept = this.string_to_datetime_nullable(value);
            }
        }

        /// <summary>
        /// Расчетная дата/время
        /// </summary>
        public DateTime? RateNext
        {
            get
            {
                return this.dtRateNext;
            }

            set
            {
                this.dtRateNext = value;
            }
        }

        /// <summary>
        /// Расчетная дата/время
        /// </summary>
        [JsonProperty("dto")]
        public String RateNextString
        {
            get
            {
                // The estimated date travels under the JSON key dto, the key that the order-count
                // and staff payment records also use for their main date. Like AcceptString, it is
                // rebuilt from the field on each read.
                return this.datetime_to_string(this.dtRateNext);
            }

            set
            {
                this.dtRateNext = this.string_to_datetime_nullable(value);
            }
        }

        /// <summary>
        /// Сотрудник
        /// </summary>
        public Staff Staff
        {
            get
            {
                // An empty driver code clears the cache and yields null. Otherwise the staff list
                // is searched only when nothing is cached or the cached record's Id differs from
                // the current code. As a result, setting DriverId needs no extra step: the
                // mismatch is noticed on the next read.
                if (this.sDriverId.Length == 0)
                {
                    this.stStaff = null;
                }
                else if (this.stStaff == null || this.stStaff.Id != this.sDriverId)
                {
                    // Get() is called again on every refresh, and Find's result is stored as
                    // returned. If Find yields null, the cache stays empty and each later read of
                    // Staff searches again.
                    this.stStaff = cyvadex.core.Storages.ListStaff.Get().Find(this.sDriverId);
                }

                return this.stStaff;
            }
        }

        /// <summary>
        /// Код водителя
        /// </summary>
        private string sDriverId = "";
        /// <summary>
        /// Код службы
        /// </summary>
        private string sOfficeId = "";
        /// <summary>
        /// Наименование службы
        /// </summary>
        private string sOfficeName = "";
        /// <summary>
        /// Имя водителя
        /// </summary>
        private string sDriverName = "";
        /// <summary>
        /// Позывной
        /// </summary>
        private string sCallsignName = "";
        /// <summary>
        /// Телефонный аппарат
        /// </summary>
        private Boolean bIsPhone;
        /// <summary>
        /// Коммуникатор
        /// </summary>
        private Boolean bIsPDA;
        /// <summary>
        /// Сальдо
        /// </summary>
        private Double dAccountSaldo;
        /// <summary>
        /// Рейтинг
        /// </summary>
        private Int32 iRateValue;
        /// <summary>
        /// Дата и время выхода на линию
        /// </summary>
        private DateTime? dtAccept;
        /// <summary>
        /// Расчетная дата/время
        /// </summary>
        private DateTime? dtRateNext;

        /// <summary>
        /// This is the cache used only by the Staff getter. No setter writes it, and the getter
        /// compares its Id with sDriverId to decide when to reload.
        /// </summary>
        private Staff stStaff;

        /// <summary>
        /// Информация о водителе
        /// </summary>
        public _ST_ReportDriver()
        {
        }

        public _ST_ReportDriver(String json)
            : base(json)
        {
        }
    }
}

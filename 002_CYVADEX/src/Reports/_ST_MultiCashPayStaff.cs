using System;
using Newtonsoft.Json;

using cyvadex.core.Data;

namespace CYVADEX.Reports
{
    /// <summary>
    /// Данные для построения отчета по оплате от мобильной кассы
    /// "Оплата от мобильной кассы по сотрудникам"
    /// </summary>
    [JsonObject(Id = "report::multicash-pay-staff", MemberSerialization = MemberSerialization.OptOut)]
    internal class _ST_MultiCashPayStaff : BaseObject
    {
        /// <summary>
        /// Идентификатор предприятия
        /// </summary>
        [JsonProperty("organization-id")]
        public String OrganizationId
        {
            get
            {
                return this.sOrganizationId;
            }
            set
            {
                this.sOrganizationId = value;
            }
        }

        /// <summary>
        /// Идентификатор раскладки
        /// </summary>
        [JsonProperty("account-id")]
        public long AccountId
        {
            // Unlike _ST_MultiCashPay, the account id here is numeric (long) rather than a string.
            get
            {
                return this.lAccountId;
            }
            set
            {
                this.lAccountId = value;
            }
        }

        /// <summary>
        /// Идентификатор сотрудника
        /// </summary>
        [JsonProperty("staff-id")]
        public String StaffId
        {
            get
            {
                return this.sStaffId;
            }
            set
            {
                this.sStaffId = value;
            }
        }

        /// <summary>
        /// Имя Клиента
        /// </summary>
        [JsonProperty("client-name")]
        public String ClientName
        {
            get
            {
                return this.sClientName;
            }
            set
            {
                this.sClientName = value;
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
        /// Дата отчета
        /// </summary>
        public DateTime? Date
        {
            get
            {
                return this.dtDate;
            }

            set
            {
                this.dtDate = value;
            }
        }

        /// <summary>
        /// Дата отчета
        /// </summary>
        [JsonProperty("dto")]
        public String DateString
        {
            get
            {
                return this.datetime_to_string(this.dtDate);
            }

            set
            {
                // The JSON key "dto" carries the report date; an unparseable value leaves Date
                // null.
                this.dtDate = this.string_to_datetime_nullable(value);
            }
        }

        /// <summary>
        /// Количество проведенных заказов
        /// </summary>
        [JsonProperty("cnt")]
        public Int32 Count
        {
            get
            {
                return this.iCount;
            }

            set
            {
                this.iCount = value;
            }
        }

        /// <summary>
        /// Сумма к оплате водителю
        /// </summary>
        [JsonProperty("driversum")]
        public Double DriverSum
        {
            get
            {
                return this.dDriverSum;
            }

            set
            {
                this.dDriverSum = value;
            }
        }

        /// <summary>
        /// Уволен
        /// </summary>
        [JsonProperty("is-dismissed")]
        public Boolean IsDismissed
        {
            get
            {
                return this.bIsDismissed;
            }
            set
            {
                this.bIsDismissed = value;
            }
        }

        /// <summary>
        /// Наименование службы исполнения заказа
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
        /// Идентификатор предприятия
        /// </summary>
        private string sOrganizationId = "";
        /// <summary>
        /// Идентификатор раскладки
        /// </summary>
        private Int64 lAccountId;
        /// <summary>
        /// Идентификатор сотрудника
        /// </summary>
        private string sStaffId = "";
        /// <summary>
        /// Имя Клиента
        /// </summary>
        private string sClientName = "";
        /// <summary>
        /// Позывной
        /// </summary>
        private string sCallsignName = "";

        /// <summary>
        /// Дата отчета
        /// </summary>
        private DateTime? dtDate;
        /// <summary>
        /// Количество проведенных заказов
        /// </summary>
        private Int32 iCount;
        /// <summary>
        /// Сумма к оплате водителю
        /// </summary>
        private Double dDriverSum;

        private Boolean bIsDismissed;

        /// <summary>
        /// Наименование службы исполнения заказа
        /// </summary>
        private string sOfficeName = "";

        /// <summary>
        /// Оплата от мобильной кассы по сотруднику
        /// </summary>
        public _ST_MultiCashPayStaff()
        {
        }

        public _ST_MultiCashPayStaff(String json)
            : base(json)
        {
        }

        /// <summary>
        /// This copy constructor copies field by field, and every stored field is copied. Date goes
        /// through its property, which only assigns the field. It throws if stObject is null.
        /// </summary>
        public _ST_MultiCashPayStaff(_ST_MultiCashPayStaff stObject)
        {
            this.sOrganizationId = stObject.sOrganizationId;
            this.lAccountId = stObject.lAccountId;
            this.sClientName = stObject.sClientName;
            this.sCallsignName = stObject.sCallsignName;
            this.Date = stObject.Date;
            this.iCount = stObject.iCount;
            this.dDriverSum = stObject.dDriverSum;
            this.bIsDismissed = stObject.bIsDismissed;
            this.sStaffId = stObject.sStaffId;
            this.sOfficeName = stObject.sOfficeName;
        }
    }
}

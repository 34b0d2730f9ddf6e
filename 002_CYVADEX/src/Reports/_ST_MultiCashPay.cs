using System;
using Newtonsoft.Json;

using cyvadex.core.Data;
using cyvadex.core.Storages;

namespace CYVADEX.Reports
{
    /// <summary>
    /// Данные для построения отчета по оплате от мобильной кассы
    /// "Оплата от мобильной кассы"
    /// </summary>
    [JsonObject(Id = "report::multicash-pay", MemberSerialization = MemberSerialization.OptOut)]
    internal class _ST_MultiCashPay : BaseObject
    {
        /// <summary>
        /// Дата и время обработки
        /// </summary>
        public DateTime? ProcessDt
        {
            get
            {
                return this.dtProcessDt;
            }

            set
            {
                this.dtProcessDt = value;
            }
        }

        /// <summary>
        /// Дата и время обработки
        /// </summary>
        [JsonProperty("process-dt")]
        public String ProcessDtString
        {
            get
            {
                return this.datetime_to_string(this.dtProcessDt);
            }

            set
            {
                // A string that cannot be parsed becomes null through the nullable conversion
                // helper, so ProcessDt may be null after load.
                this.dtProcessDt = this.string_to_datetime_nullable(value);
            }
        }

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
        /// Идентификатор Позывного
        /// </summary>
        [JsonProperty("account-id")]
        public String AccountId
        {
            get
            {
                return this.sAccountId;
            }
            set
            {
                this.sAccountId = value;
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
        /// Дата оплаты заказа
        /// </summary>
        public DateTime? PayDt
        {
            get
            {
                return this.dtPayDt;
            }

            set
            {
                this.dtPayDt = value;
            }
        }

        /// <summary>
        /// Дата оплаты заказа
        /// </summary>
        [JsonProperty("pay-dt")]
        public String PayDtString
        {
            get
            {
                return this.datetime_to_string(this.dtPayDt);
            }

            set
            {
                // Only the string form is serialized; PayDt itself carries no JSON attribute.
                this.dtPayDt = this.string_to_datetime_nullable(value);
            }
        }

        /// <summary>
        /// Номер чека
        /// </summary>
        [JsonProperty("numcheck")]
        public String NumCheck
        {
            get
            {
                return this.sNumCheck;
            }

            set
            {
                this.sNumCheck = value;
            }
        }

        /// <summary>
        /// Телефонный номер мультикассы
        /// </summary>
        [JsonProperty("multicash-number")]
        public String MulticashNumber
        {
            get
            {
                return this.sMulticashNumber;
            }

            set
            {
                this.sMulticashNumber = value;
            }
        }

        /// <summary>
        /// Адрес мультикассы
        /// </summary>
        [JsonProperty("multicash-address")]
        public String MulticashAddress
        {
            get
            {
                return this.sMulticashAddress;
            }
            set
            {
                this.sMulticashAddress = value;
            }
        }

        /// <summary>
        /// Сумма к оплате с заказом
        /// </summary>
        [JsonProperty("allsum")]
        public Double AllSum
        {
            get
            {
                return this.dAllSum;
            }

            set
            {
                this.dAllSum = value;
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
        /// Комиссия мультикассы
        /// </summary>
        [JsonProperty("commission-multicash")]
        public Double CommissionMulticash
        {
            get
            {
                return this.dCommissionMulticash;
            }
            set
            {
                this.dCommissionMulticash = value;
            }
        }

        /// <summary>
        /// Комиссия сервиса
        /// </summary>
        [JsonProperty("commission-cyvadex")]
        public Double CommissionCYVADEX
        {
            get
            {
                return this.dCommissionCYVADEX;
            }
            set
            {
                this.dCommissionCYVADEX = value;
            }
        }

        /// <summary>
        /// Идентификатор Мультикассы
        /// </summary>
        [JsonProperty("multicash-org-id")]
        public string MulticashOrgId
        {
            get
            {
                return this.sMulticashOrgId;
            }
            set
            {
                this.sMulticashOrgId = value;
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
        /// Мультикасса
        /// </summary>
        public _ST_MulticashOrg MulticashOrg
        {
            get
            {
                // The multicash organisation is cached and looked up again only when
                // MulticashOrgId changes. An empty id gives null.
                if (String.IsNullOrEmpty(this.sMulticashOrgId))
                    this.stMulticashOrg = null;
                else if (this.stMulticashOrg == null || this.stMulticashOrg.Id != this.sMulticashOrgId)
                    this.stMulticashOrg = _List_MulticashOrg.Find(this.sMulticashOrgId);

                return this.stMulticashOrg;
            }
        }

        /// <summary>
        /// Идентификатор предприятия
        /// </summary>
        private string sOrganizationId = "";
        /// <summary>
        /// Идентификатор Позывного
        /// </summary>
        private string sAccountId = "";
        /// <summary>
        /// Имя Клиента
        /// </summary>
        private string sClientName = "";
        /// <summary>
        /// Позывной
        /// </summary>
        private string sCallsignName = "";
        /// <summary>
        /// Номер чека
        /// </summary>
        private string sNumCheck = "";
        /// <summary>
        /// Телефонный номер мультикассы
        /// </summary>
        private string sMulticashNumber = "";
        /// <summary>
        /// Адрес мультикассы
        /// </summary>
        private string sMulticashAddress = "";

        /// <summary>
        /// Идентификатор Мультикассы
        /// </summary>
        private string sMulticashOrgId = "";

        /// <summary>
        /// Дата и время обработки
        /// </summary>
        private DateTime? dtProcessDt;
        /// <summary>
        /// Дата оплаты заказа
        /// </summary>
        private DateTime? dtPayDt;
        /// <summary>
        /// Сумма к оплате с заказом
        /// </summary>
        private Double dAllSum;
        /// <summary>
        /// Сумма к оплате водителю
        /// </summary>
        private Double dDriverSum;
        /// <summary>
        /// Комиссия мультикассы
        /// </summary>
        private Double dCommissionMulticash;
        /// <summary>
        /// Комиссия сервиса
        /// </summary>
        private Double dCommissionCYVADEX;
        /// <summary>
        /// This is the cached lookup for MulticashOrg; it is private, so it is not serialized.
        /// </summary>
        private _ST_MulticashOrg stMulticashOrg;
        private Boolean bIsDismissed;

        /// <summary>
        /// Оплата от мобильной кассы
        /// </summary>
        public _ST_MultiCashPay()
        {
        }

        public _ST_MultiCashPay(String json)
            : base(json)
        {
        }
    }
}

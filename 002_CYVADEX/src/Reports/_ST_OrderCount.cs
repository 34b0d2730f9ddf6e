using System;
using Newtonsoft.Json;

using cyvadex.core.Data;

namespace CYVADEX.Reports
{
    /// <summary>
    /// Данные для построения отчета по количеству заказов
    /// "Количество заказов по узлам"
    /// </summary>
    [JsonObject(Id = "report::common-order-count", MemberSerialization = MemberSerialization.OptOut)] 
    public class _ST_OrderCount : BaseObject
    {
        /// <summary>
        /// Класс обслуживания
        /// </summary>
        [JsonProperty("service-level-id")]
        public String IdServiceLevel
        {
            // The default is an empty string so that comparisons on this key do not meet null for
            // records built without JSON.
            get;
            set;
        } = "";

        /// <summary>
        /// Статус заказа
        /// </summary>
        [JsonProperty("trade-status")]
        public String TradeStatus
        {
            get
            {
                return this.sTradeStatus;
            }
            set
            {
                this.sTradeStatus = value;
            }
        }

        /// <summary>
        /// Код итогового статуса заказа
        /// </summary>
        [JsonProperty("order-stats-id")]
        public string OrderStatusId
        {
            get
            {
                return this.sOrderStatusId;
            }

            set
            {
                this.sOrderStatusId = value;
            }
        }

        /// <summary>
        /// Код услуги
        /// </summary>
        [JsonProperty("service-id")]
        public String ServiceId
        {
            get
            {
                return this.sServiceId;
            }

            set
            {
                this.sServiceId = value;
            }
        }

        /// <summary>
        /// Тип приложения мобильного телефона
        /// </summary>
        [JsonProperty("pda-type")]
        public String PDAType
        {
            get
            {
                return this.sPDAType;
            }

            set
            {
                this.sPDAType = value;
            }
        }

        /// <summary>
        /// Код узла связи
        /// </summary>
        [JsonProperty("office-call-id")]
        public String OfficeCallId
        {
            get
            {
                return this.sOfficeCallId;
            }

            set
            {
                this.sOfficeCallId = value;
            }
        }

        /// <summary>
        /// Заказ на требование нового
        /// </summary>
        [JsonProperty("is-new-client")]
        public String NewClient
        {
            get
            {
                return this.sNewClient;
            }
            set
            {
                this.sNewClient = value;
            }
        }

        /// <summary>
        /// код службы исполнения заказа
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
        /// Количество завершенных заказов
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
        /// Код точки приёма заказа
        /// </summary>
        [JsonProperty("order-source-id")]
        public String OrderSourceId
        {
            get
            {
                return this.sOrderSourceId;
            }
            set
            {
                this.sOrderSourceId = value;
            }
        }

        /// <summary>
        /// Идентификатор города
        /// </summary>
        [JsonProperty("city-id")]
        public String CityId
        {
            get
            {
                return this.sCityId;
            }

            set
            {
                this.sCityId = value;
            }
        }

        /// <summary>
        /// Дата и время принятия решения по заказу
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
        /// Дата и время принятия решения по заказу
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
                this.dtDate = this.string_to_datetime_nullable(value);
            }
        }

        /// <summary>
        /// Статус заказа
        /// </summary>
        private string sTradeStatus = "";
        /// <summary>
        /// Код итогового статуса заказа
        /// </summary>
        private string sOrderStatusId = "";
        /// <summary>
        /// Код услуги
        /// </summary>
        private string sServiceId = "";
        /// <summary>
        /// Тип приложения мобильного телефона
        /// </summary>
        private string sPDAType = "";
        /// <summary>
        /// Код узла связи
        /// </summary>
        private string sOfficeCallId = "";

        /// <summary>
        /// Заказ на требование нового
        /// </summary>
        private string sNewClient = "";

        /// <summary>
        /// код службы исполнения заказа
        /// </summary>
        private string sOfficeId = "";

        /// <summary>
        /// Код точки приёма заказа
        /// </summary>
        private string sOrderSourceId = "";

        /// <summary>
        /// Идентификатор города
        /// </summary>
        private string sCityId = "";
        /// <summary>
        /// Дата и время принятия решения по заказу
        /// </summary>
        private DateTime? dtDate;
        /// <summary>
        /// Количество завершенных заказов
        /// </summary>
        private Int32 iCount;

        /// <summary>
        /// Тип для сортировки группировки
        /// </summary>
        public static int GroupType { get; set; } = -1;

        /// <summary>
        /// Заказы
        /// </summary>
        public _ST_OrderCount()
        {
        }

        /// <summary>
        /// The JSON constructor relies on the base class to populate properties from the string.
        /// </summary>
        public _ST_OrderCount(String json)
            : base(json)
        {
        }

        /// <summary>
        /// Выполняет сравнение двух заказов по классу обслуживания
        /// </summary>
        /// <param name="stObj1">Первый объект</param>
        /// <param name="stObj2">Второй объект</param>
        /// <returns>Отрицательное число, если первый объект меньше второго
        /// Ноль, если объекты равны
        /// Положительное число, если первый объект больше второго
        /// </returns>
        public static int CompareByServiceLevel(_ST_OrderCount stObj1, _ST_OrderCount stObj2)
        {
            // A null record or a null level sorts first. A null level in stObj2 against a non-null
            // stObj1 reaches CompareTo with a null argument, which sorts the non-null string after it.
            if (stObj1 == null || stObj1.IdServiceLevel == null)
            {
                if (stObj2 == null || stObj2.IdServiceLevel == null)
                    return 0;

                return -1;
            }

            
            if (stObj2 == null)
                return 1;

            int ic = stObj1.IdServiceLevel.CompareTo(stObj2.IdServiceLevel);
            // Equal levels fall back to the date order.
            if(ic == 0)
            {
                return CompareByDate(stObj1, stObj2);
            }
            return ic;
        }

        /// <summary>
        /// Выполняет сравнение двух заказов по дате принятия решения по заказу
        /// </summary>
        /// <param name="stObj1">Первый объект</param>
        /// <param name="stObj2">Второй объект</param>
        /// <returns>Отрицательное число, если первый объект меньше второго
        /// Ноль, если объекты равны
        /// Положительное число, если первый объект больше второго
        /// </returns>
        public static int CompareByDate(_ST_OrderCount stObj1, _ST_OrderCount stObj2)
        {
            // A missing record or date sorts first; two missing values are equal.
            if ((stObj1 == null || stObj1.Date == null) && (stObj2 == null || stObj2.Date == null))
                return 0;

            if (stObj1 == null || stObj1.Date == null || stObj2 == null || stObj2.Date == null)
            {
                if (stObj1 == null || stObj1.Date == null)
                    return -1;

                return 1;
            }

            try
            {
                if (stObj2 == null || stObj2.Date == null)
                    return 1;

                return ((DateTime)stObj1.Date).CompareTo(stObj2.Date);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Выполняет сравнение двух заказов по узлу связи
        /// </summary>
        /// <param name="stObj1">Первый объект</param>
        /// <param name="stObj2">Второй объект</param>
        /// <returns>Отрицательное число, если первый объект меньше второго
        /// Ноль, если объекты равны
        /// Положительное число, если первый объект больше второго
        /// </returns>
        public static int CompareByOfficeCall(_ST_OrderCount stObj1, _ST_OrderCount stObj2)
        {
            if (stObj1 == null || stObj1.OfficeCallId == null)
            {
                if (stObj2 == null || stObj2.OfficeCallId == null)
                    return 0;

                return -1;
            }

            try
            {
                if (stObj2 == null || stObj2.OfficeCallId == null)
                    return 1;

                return stObj1.OfficeCallId.CompareTo(stObj2.OfficeCallId);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Выполняет сравнение двух заказов по статусу исполнения
        /// </summary>
        /// <param name="stObj1">Первый объект</param>
        /// <param name="stObj2">Второй объект</param>
        /// <returns>Отрицательное число, если первый объект меньше второго
        /// Ноль, если объекты равны
        /// Положительное число, если первый объект больше второго
        /// </returns>
        public static int CompareByStatus(_ST_OrderCount stObj1, _ST_OrderCount stObj2)
        {
            if (stObj1 == null)
            {
                if (stObj2 == null)
                    return 0;

                return -1;
            }

            try
            {
                if (stObj2 == null)
                    return 1;

                // The keys are compared in a fixed order: city, source, trade status, final
                // status, service, device type, office call, new client, office and finally date.
                // Any exception yields 0.
                if(stObj1.sCityId != stObj2.sCityId)
                {
                    return stObj1.sCityId.CompareTo(stObj2.sCityId);
                }
                
                if(stObj1.sOrderSourceId != stObj2.sOrderSourceId)
                {
                    return stObj1.sOrderSourceId.CompareTo(stObj2.sOrderSourceId);
                }

                if (stObj1.sTradeStatus != stObj2.sTradeStatus)
                {
                    return stObj1.sTradeStatus.CompareTo(stObj2.sTradeStatus);
                }

                if (stObj1.sOrderStatusId != stObj2.sOrderStatusId)
                {
                    return stObj1.sOrderStatusId.CompareTo(stObj2.sOrderStatusId);
                }

                if (stObj1.sServiceId != stObj2.sServiceId)
                {
                    return stObj1.sServiceId.CompareTo(stObj2.sServiceId);
                }

                if (stObj1.sPDAType != stObj2.sPDAType)
                {
                    return stObj1.sPDAType.CompareTo(stObj2.sPDAType);
                }

                if (stObj1.sOfficeCallId != stObj2.sOfficeCallId)
                {
                    return stObj1.sOfficeCallId.CompareTo(stObj2.sOfficeCallId);
                }

                if (stObj1.sNewClient != stObj2.sNewClient)
                {
                    return stObj1.sNewClient.CompareTo(stObj2.sNewClient);
                }

                if (stObj1.sOfficeId != stObj2.sOfficeId)
                {
                    return stObj1.sOfficeId.CompareTo(stObj2.sOfficeId);
                }

                // The lifted != on DateTime? is true when exactly one side is null, which the
                // branches below then order with null first.
                if (stObj1.Date != stObj2.Date)
                {
                    if (stObj1 == null || stObj1.Date == null)
                    {
                        if (stObj2 == null || stObj2.Date == null)
                            return 0;

                        return -1;
                    }

                    if (stObj2 == null || stObj2.Date == null)
                        return 1;

                    return ((DateTime)stObj1.Date).CompareTo(stObj2.Date);
                }

                return 0;
            }
            catch
            {
                return 0;
            }
        }

        public static int CompareByGroupType(_ST_OrderCount stObj1, _ST_OrderCount stObj2)
        {
            // GroupType is a static property shared by every sort; it must be set from 1 to 10
            // before sorting, and the default of -1 throws.
            if (GroupType == -1)
            {
                throw new ArgumentOutOfRangeException("GroupType", "Не указан GroupType");
            }

            if (stObj1 == null)
            {
                if (stObj2 != null)
                    return -1;
                return 0;
            }

            
            if (stObj2 == null)
                return 1;

            int r = 0;
            try
            {
                // Values outside 1 to 10 leave r at 0, so the order then rests on the date alone.
                switch (GroupType)
                {
                    case 1:
                        r = stObj1.sTradeStatus.CompareTo(stObj2.sTradeStatus);
                        break;
                    case 2:
                        r = stObj1.sOrderStatusId.CompareTo(stObj2.sOrderStatusId);
                        break;
                    case 3:
                        r = stObj1.sServiceId.CompareTo(stObj2.sServiceId);
                        break;
                    case 4:
                        r = stObj1.sPDAType.CompareTo(stObj2.sPDAType);
                        break;
                    case 5:
                        r = stObj1.sOfficeCallId.CompareTo(stObj2.sOfficeCallId);
                        break;
                    case 6:
                        r = stObj1.sNewClient.CompareTo(stObj2.sNewClient);
                        break;
                    case 7:
                        r = stObj1.sOfficeId.CompareTo(stObj2.sOfficeId);
                        break;
                    case 8:
                        r = stObj1.sOrderSourceId.CompareTo(stObj2.sOrderSourceId);
                        break;
                    case 9:
                        r = stObj1.sCityId.CompareTo(stObj2.sCityId);
                        break;
                    case 10:
                        r = stObj1.IdServiceLevel.CompareTo(stObj2.IdServiceLevel);
                        break;
                }
            }
            catch
            {
                // An exception, for example from a null field, makes the pair compare as equal.
                return 0;
            }

            if(r != 0)
            {
                return r;
            }

            // Ties on the grouping key are broken by the decision date, missing dates first.
            return CompareByDate(stObj1, stObj2);
        }
    }
}

using System;
using Newtonsoft.Json;

using cyvadex.core.Data;

namespace CYVADEX.Reports
{
    /// <summary>
    /// Данные для построения отчета по проходным по кассе по операционистам
    /// "Приходы/расходы за период по сортам"
    /// </summary>
    [JsonObject(Id = "report::inex-pay-count", MemberSerialization = MemberSerialization.OptOut)]
    internal class _ST_InexPayCount : BaseObject
    {

        /// <summary>
        /// Вид проходной операции
        /// </summary>
        [JsonProperty("db-cr")]
        public string DB_CR
        {
            get
            {
                return this.sDB_CR;
            }
            set
            {
                this.sDB_CR = value;
            }
        }

        /// <summary>
        /// Код сорта
        /// </summary>
        [JsonProperty("pay-type-id")]
        public string PayTypeId
        {
            get
            {
                return this.sPayTypeId;
            }
            set
            {
                this.sPayTypeId = value;
            }
        }

        /// <summary>
        /// Код узла связи
        /// </summary>
        [JsonProperty("office-call-id")]
        public string OfficeCallId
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
        /// Код услуги
        /// </summary>
        [JsonProperty("service-id")]
        public string ServiceId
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
        /// Код службы
        /// </summary>
        [JsonProperty("office-id")]
        public string OfficeId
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
        /// Взаиморасчеты
        /// </summary>
        [JsonProperty("is-net")]
        public bool IsNet
        {
            get
            {
                return this.bIsNet;
            }
            set
            {
                this.bIsNet = value;
            }
        }

        /// <summary>
        /// Число операций прихода/расхода
        /// </summary>
        [JsonProperty("pay-count")]
        public int Count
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
        /// Число операций прихода
        /// </summary>
        public int CountDB
        {
            get
            {
                // Only the exact, case-sensitive value "DB" counts as income; any other value,
                // including an empty one, counts here as zero income.
                if (this.DB_CR == "DB")
                    return this.Count;

                return 0;
            }
        }

        /// <summary>
        /// Число операций расхода
        /// </summary>
        public int CountCR
        {
            get
            {
                // This mirrors CountDB: every value other than "DB", including empty, is treated
                // as expense, so CountDB + CountCR always equals Count.
                if (this.DB_CR == "DB")
                    return 0;

                return this.Count;
            }
        }

        /// <summary>
        /// Сумма операций прихода/расхода
        /// </summary>
        [JsonProperty("pay-sum")]
        public double Sum
        {
            get
            {
                return this.dSum;
            }
            set
            {
                this.dSum = value;
            }
        }

        /// <summary>
        /// Сумма операций прихода
        /// </summary>
        public double SumDB
        {
            get
            {
                // Same rule as CountDB: only "DB" yields the sum, so SumDB + SumCR always equals
                // Sum, e.g. Sum 150.5 with "CR" gives SumDB 0 and SumCR 150.5.
                if (this.DB_CR == "DB")
                    return this.Sum;

                return 0;
            }
        }

        /// <summary>
        /// Сумма операций расхода
        /// </summary>
        public double SumCR
        {
            get
            {
                if (this.DB_CR == "DB")
                    return 0;

                return this.Sum;
            }
        }

        /// <summary>
        /// Сорт
        /// </summary>
        public PayType PayType
        {
            get
            {
                // The cached reference is dropped when the code is empty and looked up again only
                // when the code no longer matches it, so changing PayTypeId is picked up on the
                // next read. A null code would throw here.
                if (this.sPayTypeId.Length == 0)
                {
                    this.stPayType = null;
                }
                else if (this.stPayType == null || this.stPayType.Id != this.sPayTypeId)
                {
                    this.stPayType = cyvadex.core.Storages.ListPayType.Find(this.sPayTypeId);
                }

                return this.stPayType;
            }
        }

        /// <summary>
        /// Наименование сорта
        /// </summary>
        public String PayTypeName
        {
            get
            {
                if (this.PayType != null)
                    return this.PayType.ToString();
                else
                    return "";
            }
        }

        /// <summary>
        /// Служба
        /// </summary>
        public Office Office
        {
            get
            {
                // Same cache rule as PayType: the office is looked up again only when OfficeId
                // differs from the cached one.
                if (this.sOfficeId.Length == 0)
                    this.office = null;
                else if (this.office == null || this.office.Id != this.sOfficeId)
                    this.office = cyvadex.core.Storages.ListOffice.Find(this.sOfficeId, true);
                return this.office;
            }
        }

        /// <summary>
        /// Наименование службы
        /// </summary>
        public String OfficeName
        {
            get
            {
                if(this.Office != null)
                    return this.Office.ToString();
                else
                    return "";
            }
        }

        /// <summary>
        /// Узел связи
        /// </summary>
        public MainOffice OfficeCall
        {
            get
            {
                // The cache is refreshed only when the code changes; an empty code gives null and
                // therefore an empty name.
                if (this.sOfficeCallId.Length == 0)
                    this.officeCall = null;
                else if (this.officeCall == null || this.officeCall.Id != this.sOfficeCallId)
                    this.officeCall = cyvadex.core.Storages.ListMainOffice.Find(this.sOfficeCallId);
                return this.officeCall;
            }
        }

        /// <summary>
        /// Наименование Узла связи
        /// </summary>
        public String OfficeCallName
        {
            get
            {
                if (this.OfficeCall != null)
                    return this.OfficeCall.ToString();
                else
                    return "";
            }
        }

        /// <summary>
        /// Услуга
        /// </summary>
        public Service Service
        {
            get
            {
                // The service cache is refreshed the same way as the other references, keyed by
                // ServiceId.
                if (this.sServiceId.Length == 0)
                    this.service = null;
                else if (this.service == null || this.service.Id != this.sServiceId)
                    this.service = cyvadex.core.Storages.ListService.Find(this.sServiceId);
                return this.service;
            }
        }

        /// <summary>
        /// Наименование услуги
        /// </summary>
        public String ServiceName
        {
            get
            {
                if (this.Service != null)
                    return this.Service.ToString();
                else
                    return "";
            }
        }

        /// <summary>
        /// Дата и время прихода/расхода
        /// </summary>
        public DateTime? PayDate
        {
            get
            {
                return this.dtPayDate;
            }

            set
            {
                this.dtPayDate = value;
            }
        }

        /// <summary>
        /// Дата и время прихода/расхода
        /// </summary>
        [JsonProperty("pay-date")]
        public String PayDateString
        {
            get
            {
                // Only this string form is serialized to JSON, so PayDate round-trips through the
                // base class conversion helpers.
                return this.datetime_to_string(this.dtPayDate);
            }

            set
            {
                this.dtPayDate = this.string_to_datetime_nullable(value);
            }
        }

        /// <summary>
        /// Вид проходной операции
        /// </summary>
        private string sDB_CR = "";
        /// <summary>
        /// Код сорта
        /// </summary>
        private string sPayTypeId = "";
        /// <summary>
        /// Код узла связи
        /// </summary>
        private string sOfficeCallId = "";
        /// <summary>
        /// Код услуги
        /// </summary>
        private string sServiceId = "";
        /// <summary>
        /// Код службы
        /// </summary>
        private string sOfficeId = "";
        /// <summary>
        /// These hold the cached lookups used by the reference properties; they are not serialized
        /// because they are private.
        /// </summary>
        private PayType stPayType;
        private MainOffice officeCall;
        private Service service;
        private Office office;
        /// <summary>
        /// Взаиморасчеты
        /// </summary>
        private bool bIsNet;
        /// <summary>
        /// Число операций прихода/расхода
        /// </summary>
        private int iCount;

        /// <summary>
        /// Сумма операций прихода/расхода
        /// </summary>
        private double dSum;
        /// <summary>
        /// Дата и время прихода/расхода
        /// </summary>
        private DateTime? dtPayDate;

        /// <summary>
        /// Сорт
        /// </summary>
        public _ST_InexPayCount()
        {
        }

        public _ST_InexPayCount(String json)
            : base(json)
        {
        }

        /// <summary>
        /// These are sort weights for CompareBySort, shared by all instances. Zero excludes a key,
        /// and larger weights give a key priority in the comparison.
        /// </summary>
        public static int iSortByOfficeCall;
        public static int iSortByService;
        public static int iSortByOffice;
        public static int iSortByPayType;

        /// <summary>
        /// Выполняет сравнение двух сортов по наименованию
        /// </summary>
        /// <param name="stObj1">Первый объект</param>
        /// <param name="stObj2">Второй объект</param>
        /// <returns>Отрицательное число, если первый объект меньше второго
        /// Ноль, если объекты равны
        /// Положительное число, если первый объект больше второго
        /// </returns>
        public static int CompareByPayType(_ST_InexPayCount stObj1, _ST_InexPayCount stObj2)
        {
            // A null record sorts before any non-null one, and two nulls are equal.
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

                // The comparison uses the display names, so an unresolved pay type sorts as an
                // empty name.
                return stObj1.PayTypeName.CompareTo(stObj2.PayTypeName);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Выполняет сравнение двух проходных операций прихода/расхода по дате
        /// </summary>
        /// <param name="stObj1">Первый объект</param>
        /// <param name="stObj2">Второй объект</param>
        /// <returns>Отрицательное число, если первый объект меньше второго
        /// Ноль, если объекты равны
        /// Положительное число, если первый объект больше второго
        /// </returns>
        public static int CompareByPayDate(_ST_InexPayCount stObj1, _ST_InexPayCount stObj2)
        {
            // A missing record or a missing date sorts first; two missing values are equal.
            if ((stObj1 == null || stObj1.PayDate == null) && (stObj2 == null || stObj2.PayDate == null))
                return 0;

            if (stObj1 == null || stObj1.PayDate == null || stObj2 == null || stObj2.PayDate == null)
            {
                if (stObj1 == null || stObj1.PayDate == null)
                    return -1;

                return 1;
            }

            // Both dates are known to be present at this point, so the cast cannot fail.
            return ((DateTime)stObj1.PayDate).CompareTo(stObj2.PayDate);
        }

        public static int CompareBySort(_ST_InexPayCount stObj1, _ST_InexPayCount stObj2)
        {
            if (stObj1 == null && stObj2 == null)
                return 0;

            if (stObj1 == null || stObj2 == null)
            {
                if (stObj1 == null)
                    return -1;

                return 1;
            }

            // Each key is compared separately; the differing key with the largest weight decides.
            // With office-call weight 2 and office weight 1, results of -1 and +1 give -1, so the
            // office call decides the order.
            int iComp1 = stObj1.OfficeCallName.CompareTo(stObj2.OfficeCallName);
            int iComp2 = stObj1.OfficeName.CompareTo(stObj2.OfficeName);
            int iComp3 = stObj1.ServiceName.CompareTo(stObj2.ServiceName);
            int iComp4 = stObj1.PayTypeName.CompareTo(stObj2.PayTypeName);

            // Equal weights are ranked in the order listed below; when no weighted key differs,
            // the ordering falls through to the date.
            int[] aComp = { iComp1, iComp2, iComp3, iComp4 };
            int[] aWeight = { iSortByOfficeCall, iSortByOffice, iSortByService, iSortByPayType };
            int iComp = 0;
            int iBestWeight = 0;
            for (int i = 0; i < aComp.Length; i++)
                if (aComp[i] != 0 && Math.Abs(aWeight[i]) > iBestWeight)
                {
                    iBestWeight = Math.Abs(aWeight[i]);
                    iComp = Math.Sign(aComp[i]) * Math.Sign(aWeight[i]);
                }

            // When either date is missing the records compare as equal, rather than a null date
            // sorting first as in CompareByPayDate.
            if (iComp == 0)
                if (stObj1.PayDate == null || stObj2.PayDate == null)
                    iComp = 0;
                else
                    iComp = ((DateTime)stObj1.PayDate).CompareTo(stObj2.PayDate);

            // The result is clamped to -1, 0 or 1, so large values never leak out as the
            // comparer result.
            if (iComp < 0)
                return -1;
            else if (iComp == 0)
                return 0;
            else
                return 1;
        }

        static _ST_InexPayCount()
        {
        }
    }
}

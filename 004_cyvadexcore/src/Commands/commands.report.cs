/*
 * Defines the request objects for report commands. Each class derives from BaseCommand and carries
 * a "report::" identifier in its JsonObject attribute. Opt-in member serialization means only the
 * [JsonProperty] members become JSON fields. Date ranges are held as DateTime values and reach
 * JSON only through string wrapper properties that call BaseCommand.datetime_to_string and
 * string_to_datetime, so both views read and write one backing value. Each class has a
 * parameterless constructor for building a request in code and a constructor that hands a JSON
 * string to BaseCommand. Some requests reuse filters through inheritance: three buy-order variants
 * extend _JSON_PCGetBuyOrder, and _JSON_PCGetMulticashPay extends _JSON_PCGetMulticashPayStaff.
 */
using System;

using Newtonsoft.Json;
using cyvadex.core.Data;

namespace cyvadex.core.Commands
{
    #region PC Get Inex Pay Count

    /// \brief
    /// Статистика выплат
    [JsonObject(Id = "report::pc-get-inex-pay-count", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetInexPayCount : BaseCommand
    {
        #region Members

        /// <summary>
        /// Null means no report type filter was given. Because the field is int?, the value 0 stays
        /// a distinct, explicit filter value rather than meaning unset.
        /// </summary>
        private int? iInexReportTypeId = null;
        /// <summary>
        /// Both dates start at DateTime.MaxValue. A request whose range was never assigned still
        /// serializes begin-dt and end-dt as whatever datetime_to_string makes of
        /// DateTime.MaxValue, not as missing fields.
        /// </summary>
        private DateTime dtBeginDate = DateTime.MaxValue;
        private DateTime dtEndDate = DateTime.MaxValue;
        /// <summary>
        /// Starts as an empty string here, whereas the organization filters of the other requests
        /// in this file start as null. Code that checks for an absent organization has to treat
        /// both forms.
        /// </summary>
        private string sOrganizationId = "";
        /// <summary>
        /// Defaults to 1 and is serialized as period-bin-width on every request. No range check is
        /// made, so 0 or a negative width is stored and sent exactly as given.
        /// </summary>
        private int iPeriodBinWidth = 1;

        #endregion Members

        #region Properties

        /// <summary>
        /// Has no JsonProperty attribute, so under opt-in serialization it never appears in JSON
        /// itself. BeginDateString is its serialized form, and both properties share dtBeginDate.
        /// </summary>
        public DateTime BeginDate
        {
            get { return dtBeginDate; }
            set { dtBeginDate = value; }
        }

        [JsonProperty("begin-dt")]
        public string BeginDateString
        {
            // Formats the shared backing field on every read. A later assignment through BeginDate
            // therefore shows up the next time the request is serialized, with no separate string
            // copy to keep in sync.
            get { return BaseCommand.datetime_to_string(dtBeginDate); }
            // Replaces the backing DateTime with the parsed value. How a null or malformed string
            // is handled is decided entirely by string_to_datetime, not here.
            set { dtBeginDate = BaseCommand.string_to_datetime(value); }
        }

        /// <summary>
        /// Same split as BeginDate: callers use the DateTime, and EndDateString under end-dt is
        /// what travels in JSON. Nothing checks that EndDate falls after BeginDate.
        /// </summary>
        public DateTime EndDate
        {
            get { return dtEndDate; }
            set { dtEndDate = value; }
        }

        [JsonProperty("end-dt")]
        public string EndDateString
        {
            get { return BaseCommand.datetime_to_string(dtEndDate); }
            set { dtEndDate = BaseCommand.string_to_datetime(value); }
        }

        [JsonProperty("organization-id")]
        public string OrganizationId
        {
            get { return sOrganizationId; }
            set { sOrganizationId = value; }
        }

        /// <summary>
        /// Assigning null clears the report type filter again. Any integer, including 0 or a
        /// negative number, is stored unchanged.
        /// </summary>
        [JsonProperty("inex-report-type-id")]
        public int? InexReportTypeId
        {
            get { return iInexReportTypeId; }
            set { iInexReportTypeId = value; }
        }

        /// <summary>
        /// The only request in this file besides PCGetAutoassignOffers that carries a bin width.
        /// The key here is period-bin-width, while PCGetAutoassignOffers uses interval.
        /// </summary>
        [JsonProperty("period-bin-width")]
        public int PeriodBinWidth
        {
            get { return iPeriodBinWidth; }
            set { iPeriodBinWidth = value; }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Leaves every field at its initializer: both dates at DateTime.MaxValue, organization as
        /// an empty string, no report type and a bin width of 1.
        /// </summary>
        public _JSON_PCGetInexPayCount() : base() { }

        /// <summary>
        /// Passes the raw JSON to BaseCommand. C# runs field initializers before the base
        /// constructor, so values the base assigns from the JSON are not reset to the defaults
        /// declared above.
        /// </summary>
        public _JSON_PCGetInexPayCount(string json)
            : base(json)
        { }

        #endregion Constructors        
    }

    #endregion PC Get Inex Pay Count

    #region PC Get Work Driver Shift
    /// \brief
    /// Статистика по смене водителя
    /// Отчеты 12.5.1
    [JsonObject(Id = "report::pc-get-work-driver-shift", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetWorkDriverShift : BaseCommand
    {
        #region Members

        /// <summary>
        /// This request carries only a date range and a driver id. The dates default to
        /// DateTime.MaxValue as in the other report requests.
        /// </summary>
        private DateTime dtBeginDate = DateTime.MaxValue;
        private DateTime dtEndDate = DateTime.MaxValue;

        #endregion Members

        #region Properties

        public DateTime BeginDate
        {
            get { return dtBeginDate; }
            set { dtBeginDate = value; }
        }

        [JsonProperty("begin-dt")]
        public string BeginDateString
        {
            // Produces the begin-dt value from dtBeginDate, so BeginDate and BeginDateString can
            // never disagree.
            get { return BaseCommand.datetime_to_string(dtBeginDate); }
            set { dtBeginDate = BaseCommand.string_to_datetime(value); }
        }

        public DateTime EndDate
        {
            get { return dtEndDate; }
            set { dtEndDate = value; }
        }

        [JsonProperty("end-dt")]
        public string EndDateString
        {
            // Produces the end-dt value from dtEndDate on each read.
            get { return BaseCommand.datetime_to_string(dtEndDate); }
            set { dtEndDate = BaseCommand.string_to_datetime(value); }
        }
        
        /// <summary>
        /// An auto-property without an initializer, so it starts as null. Unlike the other driver
        /// filters in this file, it has no explicit backing field.
        /// </summary>
        [JsonProperty("driver-id")]
        public string DriverId { get; set; }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Dates stay at DateTime.MaxValue and DriverId stays null until they are assigned.
        /// </summary>
        public _JSON_PCGetWorkDriverShift() : base() { }

        /// <summary>
        /// Hands the JSON to BaseCommand after the date fields have already been initialized.
        /// </summary>
        public _JSON_PCGetWorkDriverShift(string json) :base(json) 
        { }

        #endregion Constructors
    }
    #endregion PC Get Work Driver Shift

    #region PC Get Driver Order
    /// \brief
    /// Статистика по клиентам
    /// Отчеты 12.2
    [JsonObject(Id = "report::pc-get-driver-order", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetDriverOrder : BaseCommand
    {
        #region Members

        /// <summary>
        /// The date range is followed by three id filters and three flag filters, all starting
        /// unset: MaxValue for the dates, null for the rest.
        /// </summary>
        private DateTime dtBeginDate = DateTime.MaxValue;
        private DateTime dtEndDate = DateTime.MaxValue;
        /// <summary>
        /// The driver, service and organization filters start as null, so a request built in code
        /// sends none of them until they are set.
        /// </summary>
        private string sDriverId = null;
        private string sServiceId = null;
        private string sOrganizationId = null;
        /// <summary>
        /// The three only-* filters are int? rather than bool despite the b prefix. Null leaves a
        /// filter unset, and any number, including values other than 0 and 1, is stored and
        /// serialized as given.
        /// </summary>
        private int? bOnlyBarter = null;
        private int? bOnlyBuy = null;
        private int? bOnlyIntercity = null;


        #endregion Members

        #region Properties

        public DateTime BeginDate
        {
            get { return dtBeginDate; }
            set { dtBeginDate = value; }
        }

        [JsonProperty("begin-dt")]
        public string BeginDateString
        {
            get { return BaseCommand.datetime_to_string(dtBeginDate); }
            set { dtBeginDate = BaseCommand.string_to_datetime(value); }
        }

        public DateTime EndDate
        {
            get { return dtEndDate; }
            set { dtEndDate = value; }
        }

        [JsonProperty("end-dt")]
        public string EndDateString
        {
            get { return BaseCommand.datetime_to_string(dtEndDate); }
            set { dtEndDate = BaseCommand.string_to_datetime(value); }
        }

        [JsonProperty("driver-id")]
        public string DriverId
        {
            get { return sDriverId; }
            set { sDriverId = value; }
        }

        [JsonProperty("service-id")]
        public string ServiceId
        {
            get { return sServiceId; }
            set { sServiceId = value; }
        }

        [JsonProperty("organization-id")]
        public string OrganizationId
        {
            get { return sOrganizationId; }
            set { sOrganizationId = value; }
        }

        /// <summary>
        /// Serialized as only-barter. The three only-* properties are independent, so a request may
        /// set several of them at once.
        /// </summary>
        [JsonProperty("only-barter")]
        public int? OnlyBarter
        {
            get { return bOnlyBarter; }
            set { bOnlyBarter = value; }
        }

        /// <summary>
        /// Serialized as only-buy and stored unchanged in bOnlyBuy.
        /// </summary>
        [JsonProperty("only-buy")]
        public int? OnlyBuy
        {
            get { return bOnlyBuy; }
            set { bOnlyBuy = value; }
        }


        /// <summary>
        /// Serialized as only-intercity. Null leaves this filter out of the request's meaning.
        /// </summary>
        [JsonProperty("only-intercity")]
        public int? OnlyIntercity
        {
            get { return bOnlyIntercity; }
            set { bOnlyIntercity = value; }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// All eight filters keep their unset defaults until assigned.
        /// </summary>
        public _JSON_PCGetDriverOrder() : base() { }

        /// <summary>
        /// Defers to BaseCommand with the JSON text. The defaults above are already in place when
        /// that constructor runs.
        /// </summary>
        public _JSON_PCGetDriverOrder(string json)
            : base(json)
        { }

        #endregion Constructors        
    }
    #endregion PC Get Driver Order

    #region PC Get Driver Order Count
    /// \brief
    /// Статистика по клиентам
    /// Отчеты 12.4
    [JsonObject(Id = "report::pc-get-driver-order-count", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetDriverOrderCount : BaseCommand
    {
        #region Members

        /// <summary>
        /// Date range plus organization and driver filters. The driver filter matches the driver-id
        /// key used by the other driver-scoped requests.
        /// </summary>
        private DateTime dtBeginDate = DateTime.MaxValue;
        private DateTime dtEndDate = DateTime.MaxValue;        
        private string sOrganizationId = null;
        private string sDriverId = null;

        #endregion Members

        #region Properties

        public DateTime BeginDate
        {
            get { return dtBeginDate; }
            set { dtBeginDate = value; }
        }

        [JsonProperty("begin-dt")]
        public string BeginDateString
        {
            get { return BaseCommand.datetime_to_string(dtBeginDate); }
            set { dtBeginDate = BaseCommand.string_to_datetime(value); }
        }

        public DateTime EndDate
        {
            get { return dtEndDate; }
            set { dtEndDate = value; }
        }

        [JsonProperty("end-dt")]
        public string EndDateString
        {
            get { return BaseCommand.datetime_to_string(dtEndDate); }
            set { dtEndDate = BaseCommand.string_to_datetime(value); }
        }

        /// <summary>
        /// Null here, unlike the empty-string default in _JSON_PCGetInexPayCount.
        /// </summary>
        [JsonProperty("organization-id")]
        public string OrganizationId
        {
            get { return sOrganizationId; }
            set { sOrganizationId = value; }
        }

        /// <summary>
        /// Serialized as driver-id. Null is the unset state.
        /// </summary>
        [JsonProperty("driver-id")]
        public string DriverId
        {
            get { return sDriverId; }
            set { sDriverId = value; }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Both ids stay null and both dates stay at DateTime.MaxValue.
        /// </summary>
        public _JSON_PCGetDriverOrderCount() : base() { }

        public _JSON_PCGetDriverOrderCount(string json)
            : base(json)
        { }

        #endregion Constructors
    }
    #endregion PC Get Driver Order Count

    #region PC Get Dispatcher Action
    /// \brief
    /// Статистика по диспетчерам
    /// Отчеты 12.5
    [JsonObject(Id = "report::pc-get-dispatcher-action", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetDispatcherAction : BaseCommand
    {
        #region Members

        /// <summary>
        /// Carries two separate organization filters beside the date range.
        /// </summary>
        private DateTime dtBeginDate = DateTime.MaxValue;
        private DateTime dtEndDate = DateTime.MaxValue;        
        private string sOrganizationId = null;
        /// <summary>
        /// Serialized as order-organization-id, independently of organization-id. Either may be
        /// null while the other is set.
        /// </summary>
        private string sOrderOrganizationId = null;

        #endregion Members

        #region Properties

        public DateTime BeginDate
        {
            get { return dtBeginDate; }
            set { dtBeginDate = value; }
        }

        [JsonProperty("begin-dt")]
        public string BeginDateString
        {
            get { return BaseCommand.datetime_to_string(dtBeginDate); }
            set { dtBeginDate = BaseCommand.string_to_datetime(value); }
        }

        public DateTime EndDate
        {
            get { return dtEndDate; }
            set { dtEndDate = value; }
        }

        [JsonProperty("end-dt")]
        public string EndDateString
        {
            get { return BaseCommand.datetime_to_string(dtEndDate); }
            set { dtEndDate = BaseCommand.string_to_datetime(value); }
        }

        [JsonProperty("organization-id")]
        public string OrganizationId
        {
            get { return sOrganizationId; }
            set { sOrganizationId = value; }
        }

        /// <summary>
        /// Setting this property never touches OrganizationId. The two keys are filled separately.
        /// </summary>
        [JsonProperty("order-organization-id")]
        public string OrderOrganizationId
        {
            get { return sOrderOrganizationId; }
            set { sOrderOrganizationId = value; }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Both organization filters start as null.
        /// </summary>
        public _JSON_PCGetDispatcherAction() : base() { }

        public _JSON_PCGetDispatcherAction(string json)
            : base(json)
        { }

        #endregion Constructors
    }
    #endregion PC Get Dispatcher Action

    #region PC Get Driver Barter Count
    /// \brief
    /// Статистика по бартерам
    /// Отчеты 12.6.1
    [JsonObject(Id = "report::pc-get-driver-barter-count", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetDriverBarterCount : BaseCommand
    {
        #region Members

        /// <summary>
        /// The narrowest of the barter requests: a date range and one organization filter.
        /// </summary>
        private DateTime dtBeginDate = DateTime.MaxValue;
        private DateTime dtEndDate = DateTime.MaxValue;
        private string sOrganizationId = null;

        #endregion Members

        #region Properties

        public DateTime BeginDate
        {
            get { return dtBeginDate; }
            set { dtBeginDate = value; }
        }

        [JsonProperty("begin-dt")]
        public string BeginDateString
        {
            get { return BaseCommand.datetime_to_string(dtBeginDate); }
            set { dtBeginDate = BaseCommand.string_to_datetime(value); }
        }

        public DateTime EndDate
        {
            get { return dtEndDate; }
            set { dtEndDate = value; }
        }

        [JsonProperty("end-dt")]
        public string EndDateString
        {
            get { return BaseCommand.datetime_to_string(dtEndDate); }
            set { dtEndDate = BaseCommand.string_to_datetime(value); }
        }

        /// <summary>
        /// Serialized as organization-id. Null is the unset state.
        /// </summary>
        [JsonProperty("organization-id")]
        public string OrganizationId
        {
            get { return sOrganizationId; }
            set { sOrganizationId = value; }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Dates stay at DateTime.MaxValue until assigned.
        /// </summary>
        public _JSON_PCGetDriverBarterCount() : base() { }

        public _JSON_PCGetDriverBarterCount(string json)
            : base(json)
        { }

        #endregion Constructors
    }
    #endregion PC Get Driver Barter Count

    #region PC Get Driver Barter Order
    /// \brief
    /// Статистика по бартерам
    /// Отчеты 12.6.2
    [JsonObject(Id = "report::pc-get-driver-barter-order", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetDriverBarterOrder : BaseCommand
    {
        #region Members

        /// <summary>
        /// Same filters as _JSON_PCGetDriverBarterCount plus a driver id.
        /// </summary>
        private DateTime dtBeginDate = DateTime.MaxValue;
        private DateTime dtEndDate = DateTime.MaxValue;
        private string sDriverId = null;
        private string sOrganizationId = null;

        #endregion Members

        #region Properties

        public DateTime BeginDate
        {
            get { return dtBeginDate; }
            set { dtBeginDate = value; }
        }

        [JsonProperty("begin-dt")]
        public string BeginDateString
        {
            get { return BaseCommand.datetime_to_string(dtBeginDate); }
            set { dtBeginDate = BaseCommand.string_to_datetime(value); }
        }

        public DateTime EndDate
        {
            get { return dtEndDate; }
            set { dtEndDate = value; }
        }

        [JsonProperty("end-dt")]
        public string EndDateString
        {
            get { return BaseCommand.datetime_to_string(dtEndDate); }
            set { dtEndDate = BaseCommand.string_to_datetime(value); }
        }

        /// <summary>
        /// The driver filter distinguishes this request from the barter count request, which has no
        /// driver-id key.
        /// </summary>
        [JsonProperty("driver-id")]
        public string DriverId
        {
            get { return sDriverId; }
            set { sDriverId = value; }
        }

        [JsonProperty("organization-id")]
        public string OrganizationId
        {
            get { return sOrganizationId; }
            set { sOrganizationId = value; }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Both ids start as null.
        /// </summary>
        public _JSON_PCGetDriverBarterOrder() : base() { }

        public _JSON_PCGetDriverBarterOrder(string json)
            : base(json)
        { }

        #endregion Constructors
    }
    #endregion PC Get Driver Barter Order

    #region PC Get Contractor Count
    /// \brief
    /// Статистика по подрядчикам
    /// Отчеты 12.7.1
    [JsonObject(Id = "report::pc-get-contractor-count", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetContractorCount : BaseCommand
    {
        #region Members

        /// <summary>
        /// Date range and organization filter only.
        /// </summary>
        private DateTime dtBeginDate = DateTime.MaxValue;
        private DateTime dtEndDate = DateTime.MaxValue;
        private string sOrganizationId = null;
               

        #endregion Members

        #region Properties

        public DateTime BeginDate
        {
            get { return dtBeginDate; }
            set { dtBeginDate = value; }
        }

        [JsonProperty("begin-dt")]
        public string BeginDateString
        {
            get { return BaseCommand.datetime_to_string(dtBeginDate); }
            set { dtBeginDate = BaseCommand.string_to_datetime(value); }
        }

        public DateTime EndDate
        {
            get { return dtEndDate; }
            set { dtEndDate = value; }
        }

        [JsonProperty("end-dt")]
        public string EndDateString
        {
            get { return BaseCommand.datetime_to_string(dtEndDate); }
            set { dtEndDate = BaseCommand.string_to_datetime(value); }
        }

        [JsonProperty("organization-id")]
        public string OrganizationId
        {
            get { return sOrganizationId; }
            set { sOrganizationId = value; }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Leaves the single organization filter null.
        /// </summary>
        public _JSON_PCGetContractorCount() : base() { }

        public _JSON_PCGetContractorCount(string json)
            : base(json)
        { }

        #endregion Constructors
    }
    #endregion PC Get Contractor Count

    #region PC Get Contractor Order
    /// \brief
    /// Статистика по подрядчикам
    /// Отчеты 12.7.2
    [JsonObject(Id = "report::pc-get-contractor-order", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetContractorOrder : BaseCommand
    {
        #region Members

        /// <summary>
        /// Adds a contractor filter to the usual date range and organization.
        /// </summary>
        private DateTime dtBeginDate = DateTime.MaxValue;
        private DateTime dtEndDate = DateTime.MaxValue;
        private string sContractorId = null;
        private string sOrganizationId = null;

        #endregion Members

        #region Properties

        public DateTime BeginDate
        {
            get { return dtBeginDate; }
            set { dtBeginDate = value; }
        }

        [JsonProperty("begin-dt")]
        public string BeginDateString
        {
            get { return BaseCommand.datetime_to_string(dtBeginDate); }
            set { dtBeginDate = BaseCommand.string_to_datetime(value); }
        }

        public DateTime EndDate
        {
            get { return dtEndDate; }
            set { dtEndDate = value; }
        }

        [JsonProperty("end-dt")]
        public string EndDateString
        {
            get { return BaseCommand.datetime_to_string(dtEndDate); }
            set { dtEndDate = BaseCommand.string_to_datetime(value); }
        }

        /// <summary>
        /// Serialized as contractor-id. This is the only request in this file with that key.
        /// </summary>
        [JsonProperty("contractor-id")]
        public string ContractorId
        {
            get { return sContractorId; }
            set { sContractorId = value; }
        }

        [JsonProperty("organization-id")]
        public string OrganizationId
        {
            get { return sOrganizationId; }
            set { sOrganizationId = value; }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// The contractor and organization filters start as null.
        /// </summary>
        public _JSON_PCGetContractorOrder() : base() { }

        public _JSON_PCGetContractorOrder(string json)
            : base(json)
        { }

        #endregion Constructors
    }
    #endregion PC Get Contractor Order
    
    #region PC Get Sell Order Count

    /// <summary>
    /// Same fields and defaults as _JSON_PCGetBuyOrderCount. The two requests differ only in the
    /// identifier of their JsonObject attribute.
    /// </summary>
    [JsonObject(Id = "report::pc-get-sell-order-count", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetSellOrderCount : BaseCommand
    {
        #region Members

        private DateTime dtBeginDate = DateTime.MaxValue;
        private DateTime dtEndDate = DateTime.MaxValue;
        /// <summary>
        /// Declared without an access modifier, which in C# makes the field private like the others
        /// in this class.
        /// </summary>
        string sOrganizationId = null;

        #endregion Members

        #region Properties

        public DateTime BeginDate
        {
            get { return dtBeginDate; }
            set { dtBeginDate = value; }
        }

        [JsonProperty("begin-dt")]
        public string BeginDateString
        {
            get { return BaseCommand.datetime_to_string(dtBeginDate); }
            set { dtBeginDate = BaseCommand.string_to_datetime(value); }
        }

        public DateTime EndDate
        {
            get { return dtEndDate; }
            set { dtEndDate = value; }
        }

        [JsonProperty("end-dt")]
        public string EndDateString
        {
            get { return BaseCommand.datetime_to_string(dtEndDate); }
            set { dtEndDate = BaseCommand.string_to_datetime(value); }
        }

        [JsonProperty("organization-id")]
        public string OrganizationId
        {
            get { return sOrganizationId; }
            set { sOrganizationId = value; }
        }

        #endregion Properties

        #region Constructors
        
        /// <summary>
        /// Initializes the dates to DateTime.MaxValue and the organization to null before
        /// BaseCommand's constructor runs.
        /// </summary>
        public _JSON_PCGetSellOrderCount() 
            : base() 
        { }
        
        public _JSON_PCGetSellOrderCount(string json) 
            : base(json) 
        { }

        #endregion Constructors
    }

    #endregion PC Get Sell Order Count

    #region PC Get Sell Order

    /// \brief
    /// Статистика по заказам, переданным на ксш
    [JsonObject(Id = "report::pc-get-sell-order", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetSellOrder : BaseCommand
    {
        #region Members

        /// <summary>
        /// Date range plus a buyer organization, a service and the requesting organization.
        /// </summary>
        private DateTime dtBeginDate = DateTime.MaxValue;
        private DateTime dtEndDate = DateTime.MaxValue;
        /// <summary>
        /// Serialized as organization-buyer-id. It is kept apart from organization-id, so a request
        /// can name both organizations at once.
        /// </summary>
        private string sOrganizationBuyerId = null;
        private string sServiceId = null;
        private string sOrganizationId = null;       

        #endregion Members

        #region Properties

        public DateTime BeginDate
        {
            get { return dtBeginDate; }
            set { dtBeginDate = value; }
        }

        [JsonProperty("begin-dt")]
        public string BeginDateString
        {
            get { return BaseCommand.datetime_to_string(dtBeginDate); }
            set { dtBeginDate = BaseCommand.string_to_datetime(value); }
        }

        public DateTime EndDate
        {
            get { return dtEndDate; }
            set { dtEndDate = value; }
        }

        [JsonProperty("end-dt")]
        public string EndDateString
        {
            get { return BaseCommand.datetime_to_string(dtEndDate); }
            set { dtEndDate = BaseCommand.string_to_datetime(value); }
        }

        [JsonProperty("organization-buyer-id")]
        public string OrganizationBuyerId
        {
            get { return sOrganizationBuyerId; }
            set { sOrganizationBuyerId = value; }
        }

        /// <summary>
        /// Serialized as service-id. Null is the unset state.
        /// </summary>
        [JsonProperty("service-id")]
        public string ServiceId
        {
            get { return sServiceId; }
            set { sServiceId = value; }
        }

        [JsonProperty("organization-id")]
        public string OrganizationId
        {
            get { return sOrganizationId; }
            set { sOrganizationId = value; }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// All three ids start as null.
        /// </summary>
        public _JSON_PCGetSellOrder() : base() { }

        public _JSON_PCGetSellOrder(string json)
            : base(json)
        { }

        #endregion Constructors        
    }
    #endregion PC Get Sell Order

    #region PC Get Buy Order Count

    /// \brief
    /// Статистика по заказам, принятым с ксш
    /// Отчеты 12.3.1
    [JsonObject(Id = "report::pc-get-buy-order-count", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetBuyOrderCount : BaseCommand
    {
        #region Members

        /// <summary>
        /// Declares the same three fields as _JSON_PCGetSellOrderCount and is serialized under the
        /// same keys.
        /// </summary>
        private DateTime dtBeginDate = DateTime.MaxValue;
        private DateTime dtEndDate = DateTime.MaxValue;
        string sOrganizationId = null;

        #endregion Members

        #region Properties

        public DateTime BeginDate
        {
            get { return dtBeginDate; }
            set { dtBeginDate = value; }
        }

        [JsonProperty("begin-dt")]
        public string BeginDateString
        {
            get { return BaseCommand.datetime_to_string(dtBeginDate); }
            set { dtBeginDate = BaseCommand.string_to_datetime(value); }
        }

        public DateTime EndDate
        {
            get { return dtEndDate; }
            set { dtEndDate = value; }
        }

        [JsonProperty("end-dt")]
        public string EndDateString
        {
            get { return BaseCommand.datetime_to_string(dtEndDate); }
            set { dtEndDate = BaseCommand.string_to_datetime(value); }
        }

        [JsonProperty("organization-id")]
        public string OrganizationId
        {
            get { return sOrganizationId; }
            set { sOrganizationId = value; }
        }

        #endregion Properties

        #region Constructors
        
        /// <summary>
        /// Leaves the dates at DateTime.MaxValue and the organization null.
        /// </summary>
        public _JSON_PCGetBuyOrderCount() 
            : base() 
        { }
        
        public _JSON_PCGetBuyOrderCount(string json) 
            : base(json) 
        { }

        #endregion Constructors
    }

    #endregion PC Get Buy Order Count

    #region PC Get Buy Order

    /// \brief
    /// Статистика по заказам, принятым с ксш
    /// Отчеты 12.3.2
    [JsonObject(Id = "report::pc-get-buy-order", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetBuyOrder : BaseCommand
    {
        #region Members

        /// <summary>
        /// _JSON_PCGetBuyOrderUnsetDriver, _JSON_PCGetBuyCancelOrder and _JSON_PCGetDriverCar
        /// inherit these private fields. The derived classes reach them only through the public
        /// properties below.
        /// </summary>
        private DateTime dtBeginDate = DateTime.MaxValue;
        private DateTime dtEndDate = DateTime.MaxValue;
        /// <summary>
        /// Seller organization filter, the counterpart of organization-buyer-id in
        /// _JSON_PCGetSellOrder.
        /// </summary>
        private string sOrganizationSellerId = null;
        private string sServiceId = null;
        private string sOrganizationId = null;       

        #endregion Members

        #region Properties

        public DateTime BeginDate
        {
            get { return dtBeginDate; }
            set { dtBeginDate = value; }
        }

        [JsonProperty("begin-dt")]
        public string BeginDateString
        {
            get { return BaseCommand.datetime_to_string(dtBeginDate); }
            set { dtBeginDate = BaseCommand.string_to_datetime(value); }
        }

        public DateTime EndDate
        {
            get { return dtEndDate; }
            set { dtEndDate = value; }
        }

        [JsonProperty("end-dt")]
        public string EndDateString
        {
            get { return BaseCommand.datetime_to_string(dtEndDate); }
            set { dtEndDate = BaseCommand.string_to_datetime(value); }
        }

        /// <summary>
        /// Serialized as organization-seller-id. The derived buy-order requests send this key too.
        /// </summary>
        [JsonProperty("organization-seller-id")]
        public string OrganizationSellerId
        {
            get { return sOrganizationSellerId; }
            set { sOrganizationSellerId = value; }
        }

        [JsonProperty("service-id")]
        public string ServiceId
        {
            get { return sServiceId; }
            set { sServiceId = value; }
        }

        /// <summary>
        /// Serialized as organization-id. This is the last of the five keys every request in this
        /// class family carries.
        /// </summary>
        [JsonProperty("organization-id")]
        public string OrganizationId
        {
            get { return sOrganizationId; }
            set { sOrganizationId = value; }
        }        

        #endregion Properties

        #region Constructors

        /// <summary>
        /// The derived requests chain to this constructor, so the defaults here apply to them as
        /// well.
        /// </summary>
        public _JSON_PCGetBuyOrder() : base() { }

        /// <summary>
        /// Reached from each derived class's JSON constructor before BaseCommand receives the
        /// string.
        /// </summary>
        public _JSON_PCGetBuyOrder(string json)
            : base(json)
        { }

        #endregion Constructors        
    }

    #endregion PC Get Buy Order

    #region PC Get Buy Order Unset Driver

    /// \brief
    /// Статистика по заказам, принятым с ксш
    /// Отчеты 12.3.3
    [JsonObject(Id = "report::pc-get-buy-order-unset-driver", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetBuyOrderUnsetDriver : _JSON_PCGetBuyOrder
    {
        #region Members

        /// <summary>
        /// Each derived class declares its own driver field. This one and the DriverId of
        /// _JSON_PCGetBuyCancelOrder are unrelated, and neither exists on _JSON_PCGetBuyOrder.
        /// </summary>
        private string sDriverId = null;       

        #endregion Members

        #region Properties

        /// <summary>
        /// Added to the inherited opt-in members. A serialized request therefore has begin-dt,
        /// end-dt, organization-seller-id, service-id, organization-id and driver-id.
        /// </summary>
        [JsonProperty("driver-id")]
        public string DriverId
        {
            get { return sDriverId; }
            set { sDriverId = value; }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Runs _JSON_PCGetBuyOrder's constructor first, which in turn reaches BaseCommand. Its own
        /// JsonObject attribute gives it a different identifier from the base.
        /// </summary>
        public _JSON_PCGetBuyOrderUnsetDriver() : base() { }

        public _JSON_PCGetBuyOrderUnsetDriver(string json)
            : base(json)
        { }

        #endregion Constructors        
    }

    #endregion PC Get Buy Order Unset Driver

    #region PC Get Buy Cancel Order

    /// \brief
    /// Статистика по заказам, принятым с ксш
    /// Отчеты 12.3.4
    [JsonObject(Id = "report::pc-get-buy-cancel-order", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetBuyCancelOrder : _JSON_PCGetBuyOrder
    {
        #region Members

        /// <summary>
        /// Has the same shape as the driver field of _JSON_PCGetBuyOrderUnsetDriver but is a
        /// separate member, so neither class can be used in place of the other for this filter.
        /// </summary>
        private string sDriverId = null;       

        #endregion Members

        #region Properties

        /// <summary>
        /// Serialized as driver-id alongside the five inherited keys.
        /// </summary>
        [JsonProperty("driver-id")]
        public string DriverId
        {
            get { return sDriverId; }
            set { sDriverId = value; }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Starts with DriverId null and every inherited filter at its _JSON_PCGetBuyOrder default.
        /// </summary>
        public _JSON_PCGetBuyCancelOrder() : base() { }

        public _JSON_PCGetBuyCancelOrder(string json)
            : base(json)
        { }

        #endregion Constructors        
    }

    #endregion PC Get Buy Cancel Order

    #region PC Get Driver Car

    /// \brief
    /// Статистика по времени работы с машиной
    /// Отчеты 12.3.5
    [JsonObject(Id = "report::pc-get-driver-car", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetDriverCar : _JSON_PCGetBuyOrder
    {

        #region Constructors

        /// <summary>
        /// Adds no members. The request is the buy-order filter set (dates, seller, service,
        /// organization) sent under its own identifier.
        /// </summary>
        public _JSON_PCGetDriverCar() : base() { }

        public _JSON_PCGetDriverCar(string json)
            : base(json)
        { }

        #endregion Constructors        
    }

    #endregion PC Get Driver Car

    #region PC Get Drivers

    /// \brief
    /// Получает список водителей. Для водителей указывается информация только о статистике их смены.
    [JsonObject(Id = "report::pc-get-drivers", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetDrivers : BaseCommand
    {
        #region Members

        /// <summary>
        /// The only filter of this request, and there is no date range. Null is the unset state.
        /// </summary>
        private string sOfficeId = null;

        #endregion Members

        #region Properties

        [JsonProperty("office-id")]
        public string OfficeId
        {
            get { return sOfficeId; }
            set { sOfficeId = value; }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Leaves OfficeId null.
        /// </summary>
        public _JSON_PCGetDrivers() : base() { }

        public _JSON_PCGetDrivers(string json)
            : base(json)
        { }

        #endregion Constructors        
    }

    #endregion PC Get Drivers

    #region PC Get Multicash Pay Staff

    /// \brief
    /// Статистика по выплатам в заказах, оплаченных безналичным расчетом
    [JsonObject(Id = "report::pc-get-multicash-pay-staff", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetMulticashPayStaff : BaseCommand
    {
        #region Members

        /// <summary>
        /// Declares the organization filter before the dates, but field order here does not fix the
        /// order of JSON keys.
        /// </summary>
        private string sOrganizationId = null;
        private DateTime dtBeginDate = DateTime.MaxValue;
        private DateTime dtEndDate = DateTime.MaxValue;
        /// <summary>
        /// A plain bool, so it cannot be left unset: every request carries true or false. JSON that
        /// omits dt-is-time-of-pay leaves it false.
        /// </summary>
        private bool bDateIsTimeOfPay = false;
        /// <summary>
        /// Serialized as multicash-org-id, independently of organization-id.
        /// </summary>
        private string sMulticashOrgId = null;

        #endregion Members

        #region Properties

        [JsonProperty("organization-id")]
        public string OrganizationId
        {
            get { return sOrganizationId; }
            set { sOrganizationId = value; }
        }

        public DateTime BeginDate
        {
            get { return dtBeginDate; }
            set { dtBeginDate = value; }
        }

        [JsonProperty("begin-dt")]
        public string BeginDateString
        {
            get { return BaseCommand.datetime_to_string(dtBeginDate); }
            set { dtBeginDate = BaseCommand.string_to_datetime(value); }
        }


        public DateTime EndDate
        {
            get { return dtEndDate; }
            set { dtEndDate = value; }
        }

        [JsonProperty("end-dt")]
        public string EndDateString
        {
            get { return BaseCommand.datetime_to_string(dtEndDate); }
            set { dtEndDate = BaseCommand.string_to_datetime(value); }
        }
        
        /// <summary>
        /// Assigning this flag does not alter BeginDate or EndDate. It travels beside them as a
        /// separate field.
        /// </summary>
        [JsonProperty("dt-is-time-of-pay")]
        public bool DateIsTimeOfPay
        {
            get { return bDateIsTimeOfPay; }
            set { bDateIsTimeOfPay = value; }
        }

        [JsonProperty("multicash-org-id")]
        public string MulticashOrgId
        {
            get { return sMulticashOrgId; }
            set { sMulticashOrgId = value; }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Starts with both ids null, the flag false and the dates at DateTime.MaxValue.
        /// </summary>
        public _JSON_PCGetMulticashPayStaff() 
            : base() 
        { }

        public _JSON_PCGetMulticashPayStaff(string json)
            : base(json)
        { }

        #endregion Constructors                
    }

    #endregion PC Get Multicash Pay Staff

    #region PC Get Multicash Pay

    /// \brief
    /// Статистика по выплатам в заказах, оплаченных безналичным расчетом
    [JsonObject(Id = "report::pc-get-multicash-pay", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetMulticashPay : _JSON_PCGetMulticashPayStaff
    {
        #region Members

        /// <summary>
        /// Extends the staff request with one filter. It inherits every field of
        /// _JSON_PCGetMulticashPayStaff, including the pay-time flag.
        /// </summary>
        private string sAccountId = null;

        #endregion Members

        #region Properties        

        /// <summary>
        /// Serialized as account-id, in addition to the five keys inherited from the base class.
        /// </summary>
        [JsonProperty("account-id")]
        public string AccountId
        {
            get { return sAccountId; }
            set { sAccountId = value; }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Runs the base constructor first, so AccountId starts null on top of the inherited
        /// defaults.
        /// </summary>
        public _JSON_PCGetMulticashPay() 
            : base() 
        { }

        public _JSON_PCGetMulticashPay(string json)
            : base(json)
        { }

        #endregion Constructors                
    }

    #endregion PC Get Multicash Pay

    #region PCGetAutoassignOffers

    /// \brief 
    /// Функционал просмотра таблицы автоматизации
    [JsonObject(Id = "report::pc-get-autoassign-offers", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetAutoassignOffers: BaseCommand
    {
        /// Дата начала
        public DateTime BeginDate { get; set; }

        /// <summary>
        /// Uses begin-date rather than the begin-dt key of the older requests, so a client must
        /// send the key that matches each command. The auto-property behind it has no initializer,
        /// so an unset BeginDate is DateTime.MinValue here, not DateTime.MaxValue.
        /// </summary>
        [JsonProperty("begin-date")]
        public string BeginDateString
        {
            // Reads the auto-property on each call, so the string and the DateTime always agree.
            get { return BaseCommand.datetime_to_string(BeginDate); }
            set { BeginDate = BaseCommand.string_to_datetime(value); }
        }
        /// Дата окончания
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Uses end-date, and the same MinValue default applies to EndDate when it is never
        /// assigned.
        /// </summary>
        [JsonProperty("end-date")]
        public string EndDateString
        {
            get { return BaseCommand.datetime_to_string(EndDate); }
            set { EndDate = BaseCommand.string_to_datetime(value); }
        }

        /// Интервал
        [JsonProperty("interval")]
        public int PeriodBinWidth { get; set; }

        /// ИД организации
        [JsonProperty("org-id")]
        public string OrganizationId { get; set; }

        #region Constructors

        /// <summary>
        /// None of the auto-properties has an initializer. The dates stay at default(DateTime),
        /// PeriodBinWidth at 0 and OrganizationId null, unlike the bin width of 1 in
        /// _JSON_PCGetInexPayCount.
        /// </summary>
        public PCGetAutoassignOffers() : base() { }

        /// <summary>
        /// There are no field initializers here, so the unset defaults are the CLR zero values when
        /// BaseCommand receives the JSON.
        /// </summary>
        public PCGetAutoassignOffers(string json)
            : base(json)
        { }

        #endregion Constructors        
    }
    #endregion PCGetAutoassignOffers

    #region PCGetAutoassignOffersByOrganization

    /// \brief 
    /// Функционал просмотра таблицы автоматизации
    [JsonObject(Id = "report::pc-get-autoassign-offers-by-organization", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetAutoassignOffersByOrganization: BaseCommand
    {
        /// Дата начала
        public DateTime BeginDate { get; set; }

        /// <summary>
        /// Same begin-date, end-date and org-id keys as PCGetAutoassignOffers, but there is no
        /// interval key.
        /// </summary>
        [JsonProperty("begin-date")]
        public string BeginDateString
        {
            get { return BaseCommand.datetime_to_string(BeginDate); }
            set { BeginDate = BaseCommand.string_to_datetime(value); }
        }
        /// Дата окончания
        public DateTime EndDate { get; set; }

        [JsonProperty("end-date")]
        public string EndDateString
        {
            get { return BaseCommand.datetime_to_string(EndDate); }
            set { EndDate = BaseCommand.string_to_datetime(value); }
        }

        /// ИД организации
        [JsonProperty("org-id")]
        public string OrganizationId { get; set; }

        #region Constructors

        /// <summary>
        /// Dates stay at default(DateTime) and OrganizationId stays null until assigned.
        /// </summary>
        public PCGetAutoassignOffersByOrganization() : base() { }

        /// <summary>
        /// Passes the JSON to BaseCommand. There are no field initializers, so the unset defaults
        /// are the CLR zero values.
        /// </summary>
        public PCGetAutoassignOffersByOrganization(string json)
            : base(json)
        { }

        #endregion Constructors        
    }
    #endregion PCGetAutoassignOffersByOrganization
}

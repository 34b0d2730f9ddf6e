/*
 * Defines JSON command payloads that all derive from BaseCommand, each naming its command through
 * the Id of its JsonObject attribute and mapping hyphenated JSON keys to properties. Every class
 * uses MemberSerialization.OptIn, so Newtonsoft reads and writes only members marked with
 * JsonProperty. Backing fields, and the DateTime properties without the attribute, never appear in
 * the JSON themselves. Each class has a parameterless constructor for building a command in code
 * and a string constructor that passes the JSON to BaseCommand. PCStructuredChangeOrder nests
 * several of the other command types, so one change-order message can carry any mix of them, and
 * each is null when its key is absent.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

using cyvadex.core.Data;
using cyvadex.core.Enums;


namespace cyvadex.core.Commands
{
    #region Json command
    /// <summary>
    /// Pairs full DriverTariff objects with a separate array of plain string ids, so one message
    /// can carry both. Either property stays null when its key is missing from the JSON.
    /// </summary>
    [Newtonsoft.Json.JsonObjectAttribute(Id = "pc-set-driver-tariff", MemberSerialization = MemberSerialization.OptIn)]
    public class PCSetDriverTariff : cyvadex.core.Data.BaseCommand
    {
        public PCSetDriverTariff() { }
        /// <summary>
        /// The json string goes to BaseCommand unchanged; this class does nothing after the base
        /// constructor returns.
        /// </summary>
        public PCSetDriverTariff(string json) : base(json) { }

        /// <summary>
        /// Declared only as IEnumerable, so callers should treat it as a sequence and enumerate it
        /// or copy it before indexing or counting.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("driver-tariff-array")]
        public IEnumerable<DriverTariff> DriverTariff { get; set; }

        /// <summary>
        /// Ids are kept as raw strings with no parsing or de-duplication, so duplicates and empty
        /// entries pass through as sent.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("unset-id-driver-tariff-array")]
        public string[] UnsetIdDriverTariff { get; set; }
    }//class PCSetDriverTariff
    #endregion

    #region Json command
    /// <summary>
    /// Carries an order id and a free-text description, both as strings, under the
    /// "pc-set-for-sale" identifier.
    /// </summary>
    [Newtonsoft.Json.JsonObjectAttribute(Id = "pc-set-for-sale", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCSetForSale : BaseCommand
    {
        // Constructor
        public _JSON_PCSetForSale() { }
        /// <summary>
        /// Passes the json to BaseCommand; no extra setup follows.
        /// </summary>
        public _JSON_PCSetForSale(String json) : base(json) { }

        // Fields
        private string sOrderId;
        /// <summary>
        /// The private fields have no JsonProperty, so under OptIn only the OrderId and Description
        /// properties reach the JSON.
        /// </summary>
        private string sDescription;

        // Prop
        [Newtonsoft.Json.JsonPropertyAttribute("order-id")]
        public string OrderId
        { get { return sOrderId; } set { sOrderId = value; } }

        /// <summary>
        /// Description is stored as given, with no length or null check in this class.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("description")]
        public string Description
        { get { return sDescription; } set { sDescription = value; } }

    }//class _JSON_PCSetForSale
    #endregion

    #region Json command
    /// <summary>
    /// Links a car model, identified by a string, to a car class, identified by a long.
    /// </summary>
    [JsonObjectAttribute(Id = "pc-set-local-car-class",
                       MemberSerialization = MemberSerialization.OptIn)]
    public class PCSetLocalCarClass : BaseCommand
    {
        // Constructor
        public PCSetLocalCarClass() { }
        public PCSetLocalCarClass(string json) : base(json) { }

        // Fields
        private string sCarModelId = "";
        /// <summary>
        /// A non-nullable long, so a message without "car-class-id" deserializes to 0 and cannot be
        /// told apart from an explicit 0.
        /// </summary>
        private long iCarClassId;

        // Prop
        [JsonProperty("car-model-id")]
        public string CarModelId { get { return sCarModelId; } set { sCarModelId = value; } }

        [JsonProperty("car-class-id")]
        public long CarClassId { get { return iCarClassId; } set { iCarClassId = value; } }
    }//class PCSetLocalCarClass
    #endregion

    #region basic classes
    /// <summary>
    /// Sender and receiver each have separate driver and user id slots, so either side can be a
    /// driver or a user. Nothing here requires that exactly one slot of each pair is filled.
    /// </summary>
    [Newtonsoft.Json.JsonObjectAttribute(Id = "pc-set-message", MemberSerialization = MemberSerialization.OptIn)]
    public class PCSetMessage : cyvadex.core.Data.BaseCommand
    {
        public PCSetMessage() { }
        public PCSetMessage(string json) : base(json) { }

        // Fields
        private string sDriverFromId;
        /// <summary>
        /// Each of these fields backs exactly one attributed property below; the fields themselves
        /// are not serialized.
        /// </summary>
        private string sUserFromId;
        private string sDriverToId;
        private string sUserToId;
        private string sMessageTxt;
        /// <summary>
        /// The order link is optional; it is a plain string, and null when the key is absent.
        /// </summary>
        private string sOrderId;

        // Props
        [Newtonsoft.Json.JsonPropertyAttribute("driver-from-id")]
        public string DriverFromId { get { return sDriverFromId; } set { sDriverFromId = value; } }

        [Newtonsoft.Json.JsonPropertyAttribute("user-from-id")]
        public string UserFromId { get { return sUserFromId; } set { sUserFromId = value; } }

        [Newtonsoft.Json.JsonPropertyAttribute("driver-to-id")]
        public string DriverToId { get { return sDriverToId; } set { sDriverToId = value; } }

        [Newtonsoft.Json.JsonPropertyAttribute("user-to-id")]
        public string UserToId { get { return sUserToId; } set { sUserToId = value; } }

        /// <summary>
        /// The message text is stored as-is, with no trimming or length limit in this class.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("message-txt")]
        public string MessageTxt { get { return sMessageTxt; } set { sMessageTxt = value; } }

        [Newtonsoft.Json.JsonPropertyAttribute("order-id")]
        public string OrderId { get { return sOrderId; } set { sOrderId = value; } }

    }
    #endregion

    #region Json command
    /// <summary>
    /// Both the message id and the status id are strings here, unlike the user shift status
    /// command, which uses an enum for its status.
    /// </summary>
    [Newtonsoft.Json.JsonObjectAttribute(Id = "pc-set-message-status", MemberSerialization = MemberSerialization.OptIn)]
    public class PCSetMessageStatus : cyvadex.core.Data.BaseCommand
    {
        // Constructor
        public PCSetMessageStatus() { }
        public PCSetMessageStatus(string json) : base(json) { }

        // Fields
        private string sMessageId;
        private string sMessageStatusId;

        // Prop
        [Newtonsoft.Json.JsonPropertyAttribute("message-id")]
        public string MessageId { get { return sMessageId; } set { sMessageId = value; } }

        [Newtonsoft.Json.JsonPropertyAttribute("message-status-id")]
        public string MessageStatusId { get { return sMessageStatusId; } set { sMessageStatusId = value; } }
    }
    #endregion

    #region Json command
    /// <summary>
    /// Also used as a nested part of PCStructuredChangeOrder under the "set-order-idle-time" key,
    /// as well as on its own.
    /// </summary>
    [Newtonsoft.Json.JsonObjectAttribute(Id = "pc-set-order-idle-time", MemberSerialization = MemberSerialization.OptIn)]
    public class PCSetOrderIdleTime : cyvadex.core.Data.BaseCommand
    {
        // Constructor
        public PCSetOrderIdleTime() { }
        /// <summary>
        /// The body is empty, so any value IdleTimeString receives during construction comes
        /// through the base constructor.
        /// </summary>
        public PCSetOrderIdleTime(string json) : base(json) { }

        //Prop
        public Nullable<DateTime> IdleTime { get; set; }

        /// <summary>
        /// This string property is the only serialized view of the idle time. IdleTime has no
        /// JsonProperty and, under OptIn, is skipped by Newtonsoft.
        /// </summary>
        [JsonProperty("idle-time")]
        public string IdleTimeString
        {
            // Formatting is delegated to the inherited datetime_to_string, so the wire format is
            // whatever BaseCommand defines. The same helper serves PCChangeOrderTimeType.
            get { return datetime_to_string(this.IdleTime); }
            // Parsing goes through the inherited string_to_datetime_nullable. There is no separate
            // storage for the string, so writing IdleTimeString replaces IdleTime and reading it
            // reformats IdleTime.
            set { this.IdleTime = string_to_datetime_nullable(value); }
        }
    }
    #endregion

    #region Json command
    /// <summary>
    /// Links an organization to a tariff item and a level, all three kept as strings. The class
    /// name and the JSON identifier differ, so search by both when tracing its use.
    /// </summary>
    [Newtonsoft.Json.JsonObjectAttribute(Id = "pc-set-organization-tariff-item", MemberSerialization = MemberSerialization.OptIn)]
    public class PCSetOrganizationTariff2Item : cyvadex.core.Data.BaseCommand
    {
        //Constructor
        public PCSetOrganizationTariff2Item() { ResultType = EnumCommandResultType.String; }
        /// <summary>
        /// ResultType is assigned after base(json) returns, so String replaces any value the base
        /// constructor set.
        /// </summary>
        public PCSetOrganizationTariff2Item(string json) : base(json) { ResultType = EnumCommandResultType.String; }

        //Prop
        [JsonProperty("id-org")]
        public string OrganizationId { get; set; }

        [JsonProperty("id-org-tariff-item")]
        public string TariffItemId { get; set; }

        /// <summary>
        /// The level is a string, so no numeric range check happens here.
        /// </summary>
        [JsonProperty("org-tariff-item-lvl")]
        public string TariffItemLevel { get; set; }
    }//class PCSetOrganizationTariff2Item
    #endregion

    #region Json command
    /// <summary>
    /// Three independent arrays for creating, updating and deleting service levels. The class does
    /// not relate them, check for overlap, or stop the same id from appearing in more than one.
    /// </summary>
    [Newtonsoft.Json.JsonObjectAttribute(Id = "pc-set-service-level", MemberSerialization = MemberSerialization.OptIn)]
    public class PCSetServiceLevel : cyvadex.core.Data.BaseCommand
    {
        public PCSetServiceLevel() { }
        public PCSetServiceLevel(string json) : base(json) { }

        [Newtonsoft.Json.JsonPropertyAttribute("create-service-level-array")]
        public ServiceLevel[] CreateServiceLevelArray { get; set; }

        /// <summary>
        /// The update array holds whole ServiceLevel objects, like the create array, rather than
        /// partial changes.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("update-service-level-array")]
        public ServiceLevel[] UpdateServiceLevelArray { get; set; }

        /// <summary>
        /// Deletion carries ids only, not objects; the array is null when the key is missing.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("delete-id-service-level-array")]
        public string[] DeleteIdServiceLevelArray { get; set; }

    }//class PCSetServiceLevel
    #endregion

    #region Json command
    /// <summary>
    /// Same shape as PCSetDriverTariff: element objects under one key and a string id array under
    /// another.
    /// </summary>
    [Newtonsoft.Json.JsonObjectAttribute(Id = "pc-set-service-level-element", MemberSerialization = MemberSerialization.OptIn)]
    public class PCSetServiceLevelElement : cyvadex.core.Data.BaseCommand
    {
        public PCSetServiceLevelElement() { }
        public PCSetServiceLevelElement(string json) : base(json) { }

        /// <summary>
        /// Holds whole ServiceLevelElement objects; null when "set-elements" is absent.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("set-elements")]
        public ServiceLevelElement[] SetElements { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("unset-id-element-array")]
        public string[] UnsetIdElementArray { get; set; }
    }//class PCSetServiceLevelElement
    #endregion

    /// <summary>
    /// Устанавливает статус смены пользователя
    /// </summary>
    #region Json command
    [Newtonsoft.Json.JsonObjectAttribute(Id = "pc-set-user-shift-status", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCSetUserShiftStatus : cyvadex.core.Data.BaseCommand
    {
        // Constructor
        public _JSON_PCSetUserShiftStatus() { }
        /// <summary>
        /// Passes the json to BaseCommand; no extra setup follows.
        /// </summary>
        public _JSON_PCSetUserShiftStatus(String json) : base(json) { }

        // Fields
        private string sUserShiftId;
        /// <summary>
        /// A nullable enum, so a missing key leaves null rather than the enum's zero value.
        /// </summary>
        private _ET_UserShiftStatus? etUserShiftStatus;

        // Props
        [Newtonsoft.Json.JsonPropertyAttribute("user-shift-id")]
        public string UserShiftId { get { return sUserShiftId; } set { sUserShiftId = value; } }

        /// <summary>
        /// The key ends in "-id" but maps straight onto the enum type, so the JSON value must
        /// convert to a _ET_UserShiftStatus.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("user-shift-status-id")]
        public _ET_UserShiftStatus? UserShiftStatus { get { return etUserShiftStatus; } set { etUserShiftStatus = value; } }
    }//class _JSON_PCSetUserShiftStatus
    #endregion

    /// <summary>
    /// Команда на изменения заказа (структурированная, т.е. от приложение к серверу)
    /// </summary>
    #region Json command
    [JsonObjectAttribute(Id = "pc-structured-change-order", MemberSerialization = MemberSerialization.OptIn)]
    public class PCStructuredChangeOrder : BaseCommand
    {
        // Constructor
        public PCStructuredChangeOrder() { }
        /// <summary>
        /// Passes the json to BaseCommand. Nested parts are filled only if their keys are present;
        /// otherwise they stay null.
        /// </summary>
        public PCStructuredChangeOrder(string json) : base(json) { }

        /// <summary>
        /// The nested change types PCChangeOrder, PCChangeOrderAddress, PCChangeOrderPhone,
        /// PCChangeOrderService, PCChangeOrderTariff, PCChangeOrderTimeType and PCSetOrderIdleTime
        /// have no order id property of their own, so this is the only order id they travel with.
        /// PCSetNoSellFlag carries a separate one.
        /// </summary>
        [JsonProperty("id-order")]
        public string OrderId { get; set; }

        /// <summary>
        /// Nullable, so a missing flag stays null and is distinct from 0.
        /// </summary>
        [JsonProperty("change-order-flag")]
        public Nullable<long> ChangeOrderFlag { get; set; }

        /// <summary>
        /// A non-nullable decimal, so a missing "pay-sum-orig" reads as 0.
        /// </summary>
        [JsonProperty("pay-sum-orig")]
        public Decimal PaySumOrig { get; set; }

        /// <summary>
        /// Carried as a whole object alongside the change parts; this class does not compute or
        /// check it.
        /// </summary>
        [JsonProperty("trip-cost-calculation-result")]
        public TripCostCalculationResult TripCostCalculationResult { get; set; }

        /// <summary>
        /// The phone and the reply phone are separate PhoneNumber objects; either may be null.
        /// </summary>
        [JsonProperty("set-phone")]
        public PhoneNumber SetPhone { get; set; }

        [JsonProperty("set-phone-reply")]
        public PhoneNumber SetPhoneReply { get; set; }

        /// <summary>
        /// The from and to address settings use the same type under different keys.
        /// </summary>
        [JsonProperty("set-phone-address-from")]
        public PCSetPhoneAddress SetPhoneAddressFrom { get; set; }

        [JsonProperty("set-phone-address-to")]
        public PCSetPhoneAddress SetPhoneAddressTo { get; set; }

        /// <summary>
        /// Each part from here down is a full command object, with its own JSON identifier, nested
        /// under its own key.
        /// </summary>
        [JsonProperty("change-order-address")]
        public PCChangeOrderAddress ChangeOrderAddress { get; set; }

        [JsonProperty("change-order-phone")]
        public PCChangeOrderPhone ChangeOrderPhone { get; set; }

        /// <summary>
        /// General order attributes; see PCChangeOrder for how unset values are kept null.
        /// </summary>
        [JsonProperty("change-order")]
        public PCChangeOrder ChangeOrder { get; set; }

        [JsonProperty("change-order-service")]
        public PCChangeOrderService ChangeOrderService { get; set; }

        [JsonProperty("change-order-tariff")]
        public PCChangeOrderTariff ChangeOrderTariff { get; set; }

        [JsonProperty("change-order-time-type")]
        public PCChangeOrderTimeType ChangeOrderTimeType { get; set; }

        /// <summary>
        /// Reuses PCSetOrderIdleTime, so the idle time goes through that class's string conversion
        /// even when nested.
        /// </summary>
        [JsonProperty("set-order-idle-time")]
        public PCSetOrderIdleTime SetIdleTime { get; set; }

        [JsonProperty("set-no-sell-flag")]
        public PCSetNoSellFlag SetNoSellFlag { get; set; }

        /// <summary>
        /// The set and unset transfer-sum parts are separate properties, and this class does not
        /// stop both from being present in one message.
        /// </summary>
        [JsonProperty("set-client-transfer-sum")]
        public PCSetClientTransferSum SetClientTransferSum { get; set; }

        [JsonProperty("unset-client-transfer-sum")]
        public PCUnsetClientTransferSum UnsetClientTransferSum { get; set; }

    }///<class PCStructuredChangeOrder>
    #endregion

    #region subclass PCStructuredChangeOrder
    #region Json command
    /// <summary>
    /// Every flag is a nullable bool, so null means "not given" and stays distinct from false. A
    /// partial change can therefore leave fields untouched.
    /// </summary>
    [Newtonsoft.Json.JsonObjectAttribute(Id = "pc-change-order", MemberSerialization = MemberSerialization.OptIn)]
    public class PCChangeOrder : cyvadex.core.Data.BaseCommand
    {
        //Constructor
        public PCChangeOrder() { }
        /// <summary>
        /// Passes the json to BaseCommand; no extra setup follows.
        /// </summary>
        public PCChangeOrder(string json) : base(json) { }

        [JsonProperty("order-info")]
        public string OrderInfo { get; set; }

        [JsonProperty("only-woman")]
        public Nullable<bool> OnlyWoman { get; set; }

        [JsonProperty("is-spam")]
        public Nullable<bool> IsSpam { get; set; }

        [JsonProperty("is-inter-city")]
        public Nullable<bool> IsInterCity { get; set; }

        [JsonProperty("id-car-kind")]
        public string CarKindId { get; set; }

        /// <summary>
        /// Nullable long here, whereas PCSetLocalCarClass uses a non-nullable long for the same
        /// kind of id.
        /// </summary>
        [JsonProperty("id-car-class")]
        public Nullable<long> CarClassId { get; set; }
    }//class PCChangeOrder
    #endregion

    #region Json command
    /// <summary>
    /// Gathers the inputs for a trip cost calculation: organization, office, city, tariff and owner
    /// ids, measured totals, the address list, the service level and additional services.
    /// </summary>
    [Newtonsoft.Json.JsonObjectAttribute(Id = "pc-calculate-trip-cost", MemberSerialization = MemberSerialization.OptIn)]
    public class PCCalculateTripCost : cyvadex.core.Data.BaseCommand
    {
        /// <summary>
        /// Starts with an empty list so callers can add addresses right away without a null check.
        /// </summary>
        public PCCalculateTripCost() { AllAddresses = new List<PhoneAddress>(); }
        /// <summary>
        /// The coalescing runs after the base constructor. If AllAddresses is still null at that
        /// point, for example when the JSON lacked "all-addresses", it becomes an empty list, so
        /// both constructors return with a non-null list.
        /// </summary>
        public PCCalculateTripCost(string json) : base(json) { AllAddresses = AllAddresses ?? new List<PhoneAddress>(); }
        //Fields
        private string idClientTariff;
        /// <summary>
        /// Backs IdOrgOrderOwner, whose JSON key is "id-org-order-owner".
        /// </summary>
        private string idOrgOwner;

        // Props
        [JsonProperty("id-org")]
        public string IdOrganization { get; set; }

        /// <summary>
        /// The organization, office and city ids are plain auto-properties, and null when absent.
        /// </summary>
        [JsonProperty("office-id")]
        public string OfficeId { get; set; }

        [JsonProperty("city-id")]
        public string CityId { get; set; }

        [JsonProperty("id-client-tariff")]
        public string IdClientTariff { get { return idClientTariff; } set { idClientTariff = value; } }

        [JsonProperty("id-org-order-owner")]
        public string IdOrgOrderOwner { get { return idOrgOwner; } set { idOrgOwner = value; } }

        /// <summary>
        /// Waytime, Distance, Downtime, DistanceTotal and TimeTotal are all non-nullable decimals,
        /// so any missing key becomes 0. Their units are not defined in this class.
        /// </summary>
        [JsonProperty("waytime")]
        public Decimal Waytime { get; set; }

        [JsonProperty("distance")]
        public Decimal Distance { get; set; }

        [JsonProperty("downtime")]
        public Decimal Downtime { get; set; }

        [JsonProperty("distance-total")]
        public Decimal DistanceTotal { get; set; }

        [JsonProperty("time-total")]
        public Decimal TimeTotal { get; set; }

        /// <summary>
        /// The setter is public, so null can still be assigned after construction despite the
        /// constructors' guarantee.
        /// </summary>
        [JsonProperty("all-addresses")]
        public List<PhoneAddress> AllAddresses { get; set; }

        [JsonProperty("id-service-level")]
        public string IdServiceLevel { get; set; }

        /// <summary>
        /// The same key and element type as PCChangeOrderTariff's additional services; null when
        /// absent.
        /// </summary>
        [JsonProperty("add-services")]
        public AdditionalServiceWithNumber[] AdditionalServiceWithNumbers { get; set; }

    }//class PCCalculateTripCost
    #endregion

    #region Json command
    /// <summary>
    /// Describes a change of route: the city, an ordered address array, the from and to phone
    /// address ids, the original distance and a destination string.
    /// </summary>
    [Newtonsoft.Json.JsonObjectAttribute(Id = "pc-change-order-address", MemberSerialization = MemberSerialization.OptIn)]
    public class PCChangeOrderAddress : cyvadex.core.Data.BaseCommand
    {
        public PCChangeOrderAddress() { }
        public PCChangeOrderAddress(string json) : base(json) { }

        [JsonProperty("id-city")]
        public string IdCity { get; set; }

        /// <summary>
        /// Newtonsoft keeps JSON array order, so addresses arrive in the order the sender listed
        /// them.
        /// </summary>
        [JsonProperty("order-address-array")]
        public OrderAddress[] OrderAddressArray { get; set; }

        [JsonProperty("id-phone-address-to")]
        public string PhoneAddressToId { get; set; }

        [JsonProperty("id-phone-address-from")]
        public string PhoneAddressFromId { get; set; }

        /// <summary>
        /// Nullable, so a missing original distance stays null instead of 0, unlike the decimals in
        /// PCCalculateTripCost.
        /// </summary>
        [JsonProperty("distance-orig")]
        public Decimal? DistanceOrig { get; set; }

        [JsonProperty("address-to")]
        public string AddressTo { get; set; }

    }//clss PCChangeOrderAddress
    #endregion

    #region Json command
    /// <summary>
    /// Shares the city, address array, from and to phone address and destination keys with
    /// PCChangeOrderAddress, and adds the phone, reply phone and phone name ids.
    /// </summary>
    [Newtonsoft.Json.JsonObjectAttribute(Id = "pc-change-order-phone", MemberSerialization = MemberSerialization.OptIn)]
    public class PCChangeOrderPhone : cyvadex.core.Data.BaseCommand
    {
        public PCChangeOrderPhone() { }
        public PCChangeOrderPhone(string json) : base(json) { }

        [JsonProperty("id-city")]
        public string IdCity { get; set; }

        [JsonProperty("order-address-array")]
        public OrderAddress[] OrderAddressArray { get; set; }

        /// <summary>
        /// All three phone ids are strings; none is checked against the others here.
        /// </summary>
        [JsonProperty("id-phone-reply")]
        public string PhoneReplyId { get; set; }

        [JsonProperty("id-phone-name")]
        public string PhoneNameId { get; set; }

        [JsonProperty("id-phone-address-to")]
        public string PhoneAddressToId { get; set; }

        [JsonProperty("id-phone-address-from")]
        public string PhoneAddressFromId { get; set; }

        [JsonProperty("id-phone")]
        public string PhoneId { get; set; }

        [JsonProperty("address-to")]
        public string AddressTo { get; set; }
    }//class PCChangeOrderPhone
    #endregion

    #region Json command
    /// <summary>
    /// Holds a single nullable int service id; null when the key is missing.
    /// </summary>
    [Newtonsoft.Json.JsonObjectAttribute(Id = "pc-change-order-service", MemberSerialization = MemberSerialization.OptIn)]
    public class PCChangeOrderService : cyvadex.core.Data.BaseCommand
    {
        public PCChangeOrderService() { }
        /// <summary>
        /// Passes the json to BaseCommand; no extra setup follows.
        /// </summary>
        public PCChangeOrderService(string json) : base(json) { }

        [JsonProperty("id-service")]
        public Nullable<int> IdService { get; set; }
    }//class PCChangeOrderService
    #endregion

    #region Json command
    /// <summary>
    /// Tariff change: client and contractor tariff ids, the contractor, the service level,
    /// additional services and a contractor card id, all optional strings or arrays.
    /// </summary>
    [Newtonsoft.Json.JsonObjectAttribute(Id = "pc-change-order-tariff", MemberSerialization = MemberSerialization.OptIn)]
    public class PCChangeOrderTariff : cyvadex.core.Data.BaseCommand
    {
        public PCChangeOrderTariff() { }
        public PCChangeOrderTariff(string json) : base(json) { }

        [JsonProperty("id-tariff")]
        public string TariffId { get; set; }

        [JsonProperty("id-contractor-tariff")]
        public string ContractorTariffId { get; set; }

        [JsonProperty("id-client-tariff")]
        public string IdClientTariff { get; set; }

        [JsonProperty("id-contractor-client-tariff")]
        public string IdContractorClientTariff { get; set; }

        [JsonProperty("id-service-level")]
        public string IdServiceLevel { get; set; }

        [JsonProperty("id-contractor")]
        public string IdContractor { get; set; }

        /// <summary>
        /// Uses the same "add-services" key and element type as PCCalculateTripCost, so one array
        /// shape serves both.
        /// </summary>
        [JsonProperty("add-services")]
        public AdditionalServiceWithNumber[] AdditionalServicesWithNumber { get; set; }

        // поле для списаний с карты
        [JsonProperty("contractor-card-id")]
        public string ContractorCardId { get; set; }
    }//class PCChangeOrderTariff
    #endregion

    #region Json command
    /// <summary>
    /// Changes the order time type and, through OrderTimeString, the order time.
    /// </summary>
    [Newtonsoft.Json.JsonObjectAttribute(Id = "pc-change-order-time-type", MemberSerialization = MemberSerialization.OptIn)]
    public class PCChangeOrderTimeType : cyvadex.core.Data.BaseCommand
    {
        // Conctructor
        public PCChangeOrderTimeType() { }
        public PCChangeOrderTimeType(string json) : base(json) { }

        /// <summary>
        /// A nullable enum, so a missing "id-order-time-type" leaves null rather than the enum's
        /// zero value.
        /// </summary>
        [JsonProperty("id-order-time-type")]
        public Nullable<EnumOrderTimeType> OrderTimeTypeId { get; set; }

        /// <summary>
        /// Has no JsonProperty, so under OptIn it is not serialized directly; OrderTimeString below
        /// carries it.
        /// </summary>
        public Nullable<DateTime> OrderTime { get; set; }

        [JsonProperty("order-time")]
        public string OrderTimeString
        {
            // Formats OrderTime through the inherited helper, the same one PCSetOrderIdleTime
            // uses.
            get { return datetime_to_string(this.OrderTime); }
            // Parses the JSON string back into OrderTime; the two properties share one value.
            set { this.OrderTime = string_to_datetime_nullable(value); }
        }
    }//class PCChangeOrderTimeType
    #endregion
    #endregion

    #region Json command
    /// <summary>
    /// Creates an office from an Office object plus an array of allowed services, with the result
    /// type fixed to String.
    /// </summary>
    [Newtonsoft.Json.JsonObjectAttribute(Id = "pc-create-office", MemberSerialization = MemberSerialization.OptIn)]
    public class PCCreateOffice : cyvadex.core.Data.BaseCommand
    {
        #region Constructors

        public PCCreateOffice() { ResultType = EnumCommandResultType.String; }
        /// <summary>
        /// ResultType is set after base(json), so String replaces whatever the base constructor
        /// assigned.
        /// </summary>
        public PCCreateOffice(string json) : base(json) { ResultType = EnumCommandResultType.String;}

        #endregion

        #region Fields

        /// <summary>
        /// The only field in this class; it backs AllowableService, while Office is an
        /// auto-property.
        /// </summary>
        private OfficeService[] listAllowableService;

        #endregion

        #region Props

        [Newtonsoft.Json.JsonPropertyAttribute("office")]
        public Office Office { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("allowable-service-array")]
        public OfficeService[] AllowableService { get { return listAllowableService; } set { listAllowableService = value; } }

        #endregion
    }//class PCCreateOffice
    #endregion

    #region Json command
    /// <summary>
    /// Organization creation data: names, callsign, city, owner, legal details, trade parameters
    /// and tax settings, with the result type fixed to String.
    /// </summary>
    [Newtonsoft.Json.JsonObjectAttribute(Id = "pc-create-organization", MemberSerialization = MemberSerialization.OptIn)]
    public class PCCreateOrganization : cyvadex.core.Data.BaseCommand
    {
        // Constructors
        public PCCreateOrganization() { ResultType = EnumCommandResultType.String; }
        public PCCreateOrganization(string json) : base(json) { ResultType = EnumCommandResultType.String; }

        // Props
        [Newtonsoft.Json.JsonPropertyAttribute("organization-name")]
        public string OrganizationName { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("is-pay")]
        public Nullable<bool> IsPay { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("city-id")]
        public string CityId { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("organization-callsign")]
        public string OrganizationCallsign { get; set; }

        /// <summary>
        /// Trade parameters come as an array of OrgTradeParameter objects; null when absent.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("org-trade-param-array")]
        public OrgTradeParameter[] OrgTradeParamArray { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("organization-owner-id")]
        public string OrganizationOwnerId { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("organization-full-name")]
        public string OrganizationFullName { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("address-de-jure")]
        public string AddressDeJure { get; set; }


        [Newtonsoft.Json.JsonPropertyAttribute("director")]
        public string Director { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("bookkeeper")]
        public string Bookkeeper { get; set; }

        /// <summary>
        /// Nullable bool, so a missing key stays null instead of false.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("is-IP")]
        public Nullable<bool> IsIP { get; set; }

        /// <summary>
        /// NDSUseType is nullable, but NDSRate below is a non-nullable decimal, so a missing rate
        /// reads as 0 while a missing use type reads as null.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("NDS-use-type")]
        public Nullable<int> NDSUseType { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("NDS-rate")]
        public Decimal NDSRate { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("IP-details")]
        public string IPDetails { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("default-job-name")]
        public string DefaultJobName { get; set; }
    }//class PCCreateOrganization
    #endregion

    #region JSON command
    /// <summary>
    /// Identifies the office to delete by a single string id.
    /// </summary>
    [Newtonsoft.Json.JsonObjectAttribute(Id = "pc-delete-office", MemberSerialization = MemberSerialization.OptIn)]
    public class PCDeleteOffice : cyvadex.core.Data.BaseCommand
    {
        #region Constructors

        public PCDeleteOffice() { }
        public PCDeleteOffice(string json) : base(json) { }

        #endregion

        #region Fields

        private string sOfficeId;

        #endregion

        #region Props

        [Newtonsoft.Json.JsonPropertyAttribute("office-id")]
        public string OfficeId { get { return sOfficeId; } set { sOfficeId = value; } }

        #endregion
    }//class PCDeleteOffice
    #endregion

    #region JSON command
    /// <summary>
    /// Identifies the organization to delete by a single string id.
    /// </summary>
    [Newtonsoft.Json.JsonObjectAttribute(Id = "pc-delete-organization", MemberSerialization = MemberSerialization.OptIn)]
    public class PCDeleteOrganization : cyvadex.core.Data.BaseCommand
    {
        #region Constructors
        public PCDeleteOrganization() { }
        public PCDeleteOrganization(string json) : base(json) { }
        #endregion

        #region Fields
        private string sOrganizationId;
        #endregion

        #region Props
        [Newtonsoft.Json.JsonPropertyAttribute("organization-id")]
        public string OrganizationId { get { return sOrganizationId; } set { sOrganizationId = value; } }
        #endregion

    }//class PCDeleteOrganization
    #endregion

    #region JSON command
    /// <summary>
    /// Four optional string filters over areas: the area, its type, its parent and its city. Any of
    /// them may be null.
    /// </summary>
    [Newtonsoft.Json.JsonObjectAttribute(Id = "pc-get-areas-with-parents", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetAreasWithParents : cyvadex.core.Data.BaseCommand
    {
        public PCGetAreasWithParents() { }
        public PCGetAreasWithParents(string json) : base(json) { }

        private string sAreaId;
        private string sAreaTypeId;
        private string sParentAreaId;
        private string sCityId;

        [Newtonsoft.Json.JsonPropertyAttribute("area-id")]
        public string AreaId { get { return sAreaId; } set { sAreaId = value; } }

        [Newtonsoft.Json.JsonPropertyAttribute("area-type-id")]
        public string AreaTypeId { get { return sAreaTypeId; } set { sAreaTypeId = value; } }

        [Newtonsoft.Json.JsonPropertyAttribute("parent-area-id")]
        public string ParentAreaId { get { return sParentAreaId; } set { sParentAreaId = value; } }

        [Newtonsoft.Json.JsonPropertyAttribute("city-id")]
        public string CityId { get { return sCityId; } set { sCityId = value; } }

    }//class PCGetAreasWithParents
    #endregion

    #region Command Json
    /// <summary>
    /// Looks up one office by its string id.
    /// </summary>
    [Newtonsoft.Json.JsonObjectAttribute(Id = "pc-get-office-by-id", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetOfficeById : cyvadex.core.Data.BaseCommand
    {
        #region Constructors
        public PCGetOfficeById() { }
        public PCGetOfficeById(string json) : base(json) { }
        #endregion

        #region Fields
        private string sOfficeId;
        #endregion

        #region Props
        [Newtonsoft.Json.JsonPropertyAttribute("office-id")]
        public string OfficeId { get { return sOfficeId; } set { sOfficeId = value; } }
        #endregion
    }//class PCGetOfficeById
    #endregion

    #region Json command
    /// <summary>
    /// Declares no properties of its own, so its JSON holds only what BaseCommand serializes.
    /// </summary>
    [Newtonsoft.Json.JsonObjectAttribute(Id = "pc-get-organization-relation", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetOrganizationRelation : cyvadex.core.Data.BaseCommand
    {
        public PCGetOrganizationRelation() { }
        public PCGetOrganizationRelation(string json) : base(json) { }
    }//class PCGetOrganizationRelation
    #endregion

    #region Json command
    /// <summary>
    /// Requests a reference list by name.
    /// </summary>
    [Newtonsoft.Json.JsonObjectAttribute(Id = "get-reference", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetReference : cyvadex.core.Data.BaseCommand
    {
        #region Constructors
        public PCGetReference() { }
        public PCGetReference(string json) : base(json) { }
        /// <summary>
        /// This constructor does not take JSON and runs the parameterless base constructor. It
        /// copies only the Name of the given ReferenceType, and a null argument throws
        /// NullReferenceException.
        /// </summary>
        public PCGetReference(ReferenceType _refType)
        {
            RefName = _refType.Name;
        }
        #endregion

        #region Props
        [JsonProperty("ref-name")]
        public string RefName { get; set; }
        #endregion
    }//class PCGetReference
    #endregion

    #region Json command
    /// <summary>
    /// Declares no properties of its own and fixes the result type to String.
    /// </summary>
    [Newtonsoft.Json.JsonObjectAttribute(Id = "pc-get-service", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetService : cyvadex.core.Data.BaseCommand
    {
        //Constructor
        public PCGetService() { ResultType = EnumCommandResultType.String; }
        public PCGetService(string json) : base(json) { ResultType = EnumCommandResultType.String; }

    }//class PCGetService
    #endregion

    #region Json command
    /// <summary>
    /// Requests tariffs, optionally filtered by a nullable tariff class id, with the result type
    /// fixed to String.
    /// </summary>
    [Newtonsoft.Json.JsonObjectAttribute(Id = "pc-get-tariff", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetTariff : cyvadex.core.Data.BaseCommand
    {
        #region Constructors
        public PCGetTariff() { ResultType = EnumCommandResultType.String; }
        public PCGetTariff(string json) : base(json) { ResultType = EnumCommandResultType.String; }
        #endregion

        #region Fields
        /// <summary>
        /// Nullable, so omitting "tariff-class-id" leaves it null instead of 0.
        /// </summary>
        private Nullable<int> iTariffClassId;
        #endregion

        #region Props
        [Newtonsoft.Json.JsonPropertyAttribute("tariff-class-id")]
        public Nullable<int> TariffClassId { get { return iTariffClassId; } set { iTariffClassId = value; } }
        #endregion
    }//class PCGetTariff
    #endregion

    /// <summary>
    /// Команда получает все права, заданные конкретному пользователю
    /// </summary>
    #region Json command
    [Newtonsoft.Json.JsonObjectAttribute(Id = "pc-get-user-action", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetUserAction : cyvadex.core.Data.BaseCommand
    {
        // Constructor
        public PCGetUserAction() { }
        /// <summary>
        /// Passes the json to BaseCommand; no extra setup follows.
        /// </summary>
        public PCGetUserAction(string json) : base(json) { }

        #region Fields
        // Fields
        private string sUserId;
        #endregion

        // Props
        [Newtonsoft.Json.JsonPropertyAttribute("user-id")]
        public string UserId { get { return sUserId; } set { sUserId = value; } }
    }//class PCGetUserAction
    #endregion

    #region Subclass PCStructuredChangeOrder
    #region Json command
    /// <summary>
    /// Nested in PCStructuredChangeOrder under "set-client-transfer-sum", beside a separate unset
    /// part.
    /// </summary>
    [Newtonsoft.Json.JsonObjectAttribute(Id = "pc-set-client-transfer-sum", MemberSerialization = MemberSerialization.OptIn)]
    public class PCSetClientTransferSum : cyvadex.core.Data.BaseCommand
    {
        //Constructor
        public PCSetClientTransferSum() { }
        /// <summary>
        /// Passes the json to BaseCommand; no extra setup follows.
        /// </summary>
        public PCSetClientTransferSum(string json) : base(json) { }

        //Prop
        [JsonProperty("client-transfer-sum")]
        public Nullable<double> ClientTransferSum { get; set;}

    }///JsonClass PCSetClientTransferSum
    #endregion
    #endregion

    #region Json command
    /// <summary>
    /// Carries only an order id; when nested in PCStructuredChangeOrder, this id sits beside the
    /// parent's own OrderId.
    /// </summary>
    [Newtonsoft.Json.JsonObjectAttribute(Id = "pc-set-no-sell-flag", MemberSerialization = MemberSerialization.OptIn)]
    public class PCSetNoSellFlag : cyvadex.core.Data.BaseCommand
    {
        //Constructor
        public PCSetNoSellFlag() { }
        /// <summary>
        /// Passes the json to BaseCommand; no extra setup follows.
        /// </summary>
        public PCSetNoSellFlag(string json) : base(json) { }

        //JsonProp
        [JsonProperty("order-id")]
        public string OrderId { get; set; }

    }//class JsonClass PCSetNoSellFlag
    #endregion
}

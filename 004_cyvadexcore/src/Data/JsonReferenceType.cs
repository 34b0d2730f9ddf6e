/*
 * Central set of reference kinds, each a public static ReferenceType built from a string key. Code
 * elsewhere can name a kind through a field instead of repeating the literal. The fields are not
 * readonly, so assigning one replaces that kind for every later reader in the process. Field names
 * and keys often differ, so a search by key text has to use the literal shown here.
 */
namespace cyvadex.core.Data
{
  public class JsonReferenceType
  {
    /// <summary>
    /// None holds the empty key, the only entry here whose key is empty.
    /// </summary>
    public static ReferenceType None = new ReferenceType("");
    public static ReferenceType DriverShift = new ReferenceType("driver-shift");
    public static ReferenceType QuickAddress = new ReferenceType("quick-address");
    public static ReferenceType Staff = new ReferenceType("staff");
    public static ReferenceType CarBrand = new ReferenceType("car-brand");
    public static ReferenceType QuickAddressType = new ReferenceType("quick-address-type");
    public static ReferenceType Car = new ReferenceType("car");
    public static ReferenceType Order = new ReferenceType("order");
    public static ReferenceType OrderSale = new ReferenceType("order-sale");
    public static ReferenceType AllowableCity = new ReferenceType("allowable-city");
    public static ReferenceType CarClass = new ReferenceType("car-class");
    public static ReferenceType CarModel = new ReferenceType("car-model");
    public static ReferenceType CarRegnumMask = new ReferenceType("car-regnum-mask");
    public static ReferenceType UserRole = new ReferenceType("user-role");
    public static ReferenceType AllowableService = new ReferenceType("allowable-service");
    public static ReferenceType Organization = new ReferenceType("organization");
    public static ReferenceType AllowableOrganization = new ReferenceType("allowable-organization");
    public static ReferenceType OrderAction = new ReferenceType("order-action");
    public static ReferenceType StaffBalance = new ReferenceType("staff-balance");
    public static ReferenceType DriverTotalRate = new ReferenceType("driver-total-rate");
    /// <summary>
    /// The key is abbreviated to "org-…", as it is for OrganizationSaleDelay, OrgTradeParams and
    /// OrganizationConfigParameter below.
    /// </summary>
    public static ReferenceType OrganizationStatus = new ReferenceType("org-status");
    public static ReferenceType Office = new ReferenceType("office");
    public static ReferenceType DriverLocation = new ReferenceType("driver-location");
    public static ReferenceType UserShift = new ReferenceType("user-shift");
    public static ReferenceType ContractorPhone = new ReferenceType("contractor-phone");
    public static ReferenceType Contractor = new ReferenceType("contractor");
    /// <summary>
    /// Contractor and Contractor2 are separate entries with separate keys; the second key carries a
    /// "-2.0" suffix.
    /// </summary>
    public static ReferenceType Contractor2 = new ReferenceType("contractor-2.0");
    public static ReferenceType Weather = new ReferenceType("weather");
    public static ReferenceType OfficePhone = new ReferenceType("office-phone");
    public static ReferenceType OfficeDelay = new ReferenceType("office-delay");
    public static ReferenceType DriverCar = new ReferenceType("driver-car");
    public static ReferenceType PDASession = new ReferenceType("pda-session");
    public static ReferenceType OrganizationSaleDelay = new ReferenceType("org-sale-delay");
    public static ReferenceType OrgTradeParams = new ReferenceType("org-trade-params");
    public static ReferenceType RateItem = new ReferenceType("rate-item");
    public static ReferenceType DisabledShifts = new ReferenceType("disabled-shifts");
    public static ReferenceType QuickAddressBan = new ReferenceType("quick-address-ban");
    public static ReferenceType Country = new ReferenceType("country");
    public static ReferenceType Town = new ReferenceType("town");
    public static ReferenceType Settlement = new ReferenceType("settlement");
    public static ReferenceType TradeZone = new ReferenceType("trade-zone");
    /// <summary>
    /// The field name has no version, but its key does ("client-tariff-2.0"); this class has no
    /// unsuffixed client-tariff entry.
    /// </summary>
    public static ReferenceType ClientTariff = new ReferenceType("client-tariff-2.0");
    public static ReferenceType ServiceLevel = new ReferenceType("service-level");
    public static ReferenceType OfficeServiceLevel = new ReferenceType("office-service-level");
    public static ReferenceType DriverTariff = new ReferenceType("driver-tariff");
    public static ReferenceType OrganizationCurrency = new ReferenceType("organization-currency");
    /// <summary>
    /// Word order is reversed between the name (SmsDisabled) and the key ("disabled-sms").
    /// </summary>
    public static ReferenceType SmsDisabled = new ReferenceType("disabled-sms");
    public static ReferenceType Shift = new ReferenceType("shift");
    public static ReferenceType AreasWithParents = new ReferenceType("areas-with-parents");
    public static ReferenceType PayConfigValue = new ReferenceType("pay-config-value");
    public static ReferenceType OrganizationConfigParameter = new ReferenceType("org-conf-param");
    public static ReferenceType ConfigParametersList = new ReferenceType("config-parameters-list");
    public static ReferenceType AdditionalService = new ReferenceType("additional-service");
    public static ReferenceType ServiceLevelElement = new ReferenceType("service-level-element");
    public static ReferenceType MainOffice = new ReferenceType("main-office");
    public static ReferenceType OrgBuyOrderParam = new ReferenceType("org-buy-order-param");
    public static ReferenceType OrgCity = new ReferenceType("org-city");
    /// <summary>
    /// Keep the field name exactly as written; its key is the plural "restricted-organizations".
    /// </summary>
    public static ReferenceType RestrictedOrgamization = new ReferenceType("restricted-organizations");
    public static ReferenceType AreaTariff = new ReferenceType("area-tariff");
    public static ReferenceType DriverAddService = new ReferenceType("driver-add-service");
    public static ReferenceType DriverQueueForOrder = new ReferenceType("driver-queue-for-order");
    /// <summary>
    /// CallType and CallStatus keys both end in "-reference", unlike the other keys.
    /// </summary>
    public static ReferenceType CallType = new ReferenceType("call-type-reference");
    public static ReferenceType CallStatus = new ReferenceType("call-status-reference");
    public static ReferenceType GlobalParameters = new ReferenceType("global-params");
    public static ReferenceType DriverInvite = new ReferenceType("driver-invite");
    public static ReferenceType StaffAccount = new ReferenceType("staff-account");
    public static ReferenceType DriverAccount = new ReferenceType("driver-account");
    public static ReferenceType Currency = new ReferenceType("currency");
    /// <summary>
    /// These two field names end in ReferenceType, while their keys ("config-class",
    /// "config-level") do not.
    /// </summary>
    public static ReferenceType ConfigClassReferenceType = new ReferenceType("config-class");
    public static ReferenceType ConfigLevelReferenceType = new ReferenceType("config-level");
  }
}

/*
 * Holds one instance of every reference list in the core and lets callers reach a list through its
 * property, a string acronym, or the type of its items. The constructor creates each list and
 * registers it in two concurrent dictionaries. Instance builds the object lazily, at most once per
 * process, and registers it with Utils.Global. Get returns whatever Utils.Global holds for
 * ListCollection. Lookups by acronym return null for an unknown key, while lookup by item type
 * throws.
 */
using System;
using System.Collections.Concurrent;
using cyvadex.core.Data;

namespace cyvadex.core.Storages
{
    public class ListCollection
    {
        /// <summary>
        /// Lock object taken only while the first instance is being created.
        /// </summary>
        private static readonly object Synclock = new object();
        /// <summary>
        /// Declared volatile so that a thread reading instance outside the lock sees the reference
        /// only after another thread has fully assigned it.
        /// </summary>
        private static volatile ListCollection instance;
        public static ListCollection Instance
        {
            get
            {
                // Double-checked locking: once the instance exists, the outer check avoids taking
                // the lock on every access. The inner check stops two threads that both passed the
                // outer check from each creating and registering their own instance.
                if (instance == null)
                {
                    lock (Synclock)
                    {
                        if (instance == null)
                        {
                            instance = new ListCollection();
                            // Registering with Utils.Global is what makes the instance reachable
                            // through Get; without this call, Get would find nothing and throw.
                            Utils.Global.RegisterInstance(instance);
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// An instance method that ignores its own object and returns the ListCollection stored in
        /// Utils.Global. ListClientTariff2.Get calls it through Instance, so the lists used there
        /// are those of the registered object. Any failure of the lookup is replaced by an
        /// exception with a fixed message, and the original exception is not attached.
        /// </summary>
        public ListCollection Get()
        {
            try
            {
                return Utils.Global.GetInstance<ListCollection>();
            }
            catch
            {
                throw new Exception("Not find instance from Global");
            }
        }


        /// <summary>
        /// Maps acronym strings such as "client-tariff-2.0" to list objects. It is filled only by
        /// Register in the constructor, and the public methods only read from it.
        /// </summary>
        readonly ConcurrentDictionary<string, object> dictionaryByAcronym = new ConcurrentDictionary<string, object>();
        /// <summary>
        /// Maps an item type to its list, so code holding only an item type, for example
        /// typeof(ClientTariff2), can reach the list that stores such items.
        /// </summary>
        readonly ConcurrentDictionary<Type, object> dictionaryByElement = new ConcurrentDictionary<Type, object>();


        public ListDriverAddServices DriverAddServicesList { get; private set; }
        public ListAllowableCity AllowableCityList { get; private set; }
        public ListOrganization OrganizationList { get; private set; }
        public ListContractor109 ContractorList { get; private set; }
        public ListContractor110 Contractor2List { get; private set; }
        public ListContractor ContractorMergedList { get; private set; }
        public ListShift ShiftList { get; private set; }
        public ListServiceLevel ServiceLevelList { get; private set; }
        public ListOfficeServiceLevel OfficeServiceLevelList { get; private set; }
        public ListClientTariff2 ClientTariff2List { get; private set; }
        public ListDriverTariff DriverTariffList { get; private set; }
        public ListBaseEmpty<SmsPackage> SmsPackageList { get; private set; }
        public ListDriverShift DriverShiftList { get; private set; }
        public ListCarModel CarModelList { get; private set; }
        public ListCountry CountryList { get; private set; }
        public ListTown TownList { get; private set; }
        public ListCar CarList { get; private set; }
        public ListOffice OfficeList { get; private set; }
        public ListQuickAddress QuickAddressList { get; private set; }
        public ListPeriodPayment PeriodPaymentList { get; private set; }
        public ListPeriodPaymentFunction PeriodPaymentFunctionList { get; private set; }
        public ListPeriodPaymentInstance PeriodPaymentInstanceList { get; private set; }
        public ListCarHistory CarHistoryList { get; private set; }
        public ListPayConfigValue PayConfigValueList { get; private set; }
        public ListCallStatus CallStatusList { get; private set; }
        public ListCallType CallTypeList { get; private set; }
        public ListCarBrand CarBrandList { get; private set; }
        public ListStaff StaffList { get; private set; }
        public ListOrgConfParam OrgConfParamList { get; private set; }
        public ListOrgBuyOrderParam OrgBuyOrderParamList { get; private set; }
        public ListConfigParametersList ConfigParametersListCollection { get; private set; }
        public ListAdditionalService AdditionalServiceCollection { get; private set; }
        public ListServiceLevelElement ServiceLevelElementCollection { get; private set; }
        public ListOrganizationCity OrganizationCity { get; private set; }
        public ListRestrictedOrganizations RestrictedOrganizations { get; private set; }
        public ListAreaTariff ListAreaTariff { get; private set; }
        public ListDriverQueueForOrders ListDriverQueueForOrders { get; private set; }
        public ListGlobalParams ListGlobalParams { get; private set; }
        public ListDriverInvite DriverInviteCollection { get; private set; }
        public ListDriverAccount DriverAccountList { get; private set; }
        public ListStaffAccount StaffAccountList { get; private set; }
        public ListCurrency CurrencyList { get; private set; }
        public ListConfigClass ListConfigClass { get; private set; }
        public ListConfigLevel ListConfigLevel { get; private set; }
        /// <summary>
        /// Every list is created before any is registered. The Register calls must come after these
        /// assignments, because they store whatever the properties hold at that moment; registering
        /// earlier would store null.
        /// </summary>
        public ListCollection()
        {
            DriverAddServicesList = new ListDriverAddServices();
            AllowableCityList = new ListAllowableCity();
            OrganizationList = new ListOrganization();
            ContractorList = new ListContractor109();
            Contractor2List = new ListContractor110();
            ContractorMergedList = new ListContractor();
            ShiftList = new ListShift();
            ServiceLevelList = new ListServiceLevel();
            OfficeServiceLevelList = new ListOfficeServiceLevel();
            ClientTariff2List = new ListClientTariff2();
            DriverTariffList = new ListDriverTariff();
            SmsPackageList = new ListBaseEmpty<SmsPackage>();
            DriverShiftList = new ListDriverShift();
            CarModelList = new ListCarModel();
            CountryList = new ListCountry();
            TownList = new ListTown();
            CarList = new ListCar();
            OfficeList = new ListOffice();
            QuickAddressList = new ListQuickAddress();
            PeriodPaymentList = new ListPeriodPayment();
            PeriodPaymentFunctionList = new ListPeriodPaymentFunction();
            PeriodPaymentInstanceList = new ListPeriodPaymentInstance();
            CarHistoryList = new ListCarHistory();
            PayConfigValueList = new ListPayConfigValue();
            CarBrandList = new ListCarBrand();
            StaffList = new ListStaff();
            CallTypeList = new ListCallType();
            CallStatusList = new ListCallStatus();
            OrgConfParamList = new ListOrgConfParam();
            OrgBuyOrderParamList = new ListOrgBuyOrderParam();
            ConfigParametersListCollection = new ListConfigParametersList();
            AdditionalServiceCollection = new ListAdditionalService();
            ServiceLevelElementCollection = new ListServiceLevelElement();
            OrganizationCity = new ListOrganizationCity();
            RestrictedOrganizations = new ListRestrictedOrganizations();
            ListAreaTariff = new ListAreaTariff();
            ListDriverQueueForOrders = new ListDriverQueueForOrders();
            ListGlobalParams = new ListGlobalParams();
            DriverInviteCollection = new ListDriverInvite();
            DriverAccountList = new ListDriverAccount();
            StaffAccountList = new ListStaffAccount();
            CurrencyList = new ListCurrency();

            ListConfigClass = new ListConfigClass();
            ListConfigLevel = new ListConfigLevel();

            // Acronyms and item types act as unique keys. TryAdd on a key that already exists
            // returns false, and the result is ignored, so a repeated key would silently keep the
            // first list registered under it.
            Register("driver-add-service", DriverAddServicesList, typeof(DriverAddService));
            Register("allowable-city", AllowableCityList, typeof(City));
            Register("organization", OrganizationList, typeof(Organization));
            Register("contractor", ContractorList, typeof(Contractor109));
            Register("contractor-2.0", Contractor2List, typeof(Contractor110));
            Register("contractor-merged", ContractorMergedList, typeof(Contractor));
            Register("shift", ShiftList, typeof(Shift));
            Register("service-level", ServiceLevelList, typeof(ServiceLevel));
            Register("office-service-level", OfficeServiceLevelList, typeof(OfficeServiceLevel));
            Register("client-tariff-2.0", ClientTariff2List, typeof(ClientTariff2));
            Register("driver-tariff", DriverTariffList, typeof(DriverTariff));
            Register("sms-package", SmsPackageList, typeof(SmsPackage));
            Register("driver-shift", DriverShiftList, typeof(DriverShift));
            Register("car-model", CarModelList, typeof(CarModel));
            Register("country", CountryList, typeof(Country));
            Register("town", TownList, typeof(Town));
            Register("car", CarList, typeof(Car));
            Register("office", OfficeList, typeof(Office));
            Register("quick-address", QuickAddressList, typeof(QuickAddress));
            Register("period-payment", PeriodPaymentList, typeof(PeriodPayment));
            Register("period-payment-function", PeriodPaymentFunctionList, typeof(PeriodPaymentFunction));
            Register("period-payment-instance", PeriodPaymentInstanceList, typeof(PeriodPaymentInstance));
            Register("car-history", CarHistoryList, typeof(CarHistory));
            Register("pay-config-value", PayConfigValueList, typeof(PayConfigValue));
            Register("car-brand", CarBrandList, typeof(CarBrand));
            Register("staff", StaffList, typeof(Staff));
            Register("org-conf-param", OrgConfParamList, typeof(OrgConfParam));
            Register("org-buy-order-param", OrgBuyOrderParamList, typeof(OrgBuyOrderParam));
            Register("config-parameters-list", ConfigParametersListCollection, typeof(ConfigParametersList));
            Register("additional-service", AdditionalServiceCollection, typeof(AdditionalService));
            Register("service-level-element", ServiceLevelElementCollection, typeof(ServiceLevelElement));
            Register("org-city", OrganizationCity, typeof(ListOrganizationCity));
            Register("restricted-organizations", RestrictedOrganizations, typeof(RestrictedOrganization));
            Register("area-tariff", ListAreaTariff, typeof(AreaTariff));
            Register("driver-queue", ListDriverQueueForOrders, typeof(DriverQueue));
            Register("call-type-reference", CallTypeList, typeof(CallType));
            Register("call-status-reference", CallStatusList, typeof(CallStatus));
            Register("global-conf-param", ListGlobalParams, typeof(GlobalParam));
            Register("driver-invite", DriverInviteCollection, typeof(DriverInvite));
            Register("driver-account", DriverAccountList, typeof(DriverAccount));
            Register("staff-account", StaffAccountList, typeof(StaffAccount));
            Register("currency", CurrencyList, typeof(Currency));
            Register("config-class", ListConfigClass, typeof(ConfigClass));
            Register("config-level", ListConfigLevel, typeof(ConfigLevel));

        }

        /// <summary>
        /// T is inferred from the list argument, and the constraint only requires _instance to be a
        /// ListBaseEmpty of a BaseObject type. _itemType is a separate argument and is not compared
        /// with T. The same list object is stored under both keys.
        /// </summary>
        void Register<T>(string _acronym, ListBaseEmpty<T> _instance, Type _itemType) where T : BaseObject, new()
        {
            dictionaryByAcronym.TryAdd(_acronym, _instance);
            dictionaryByElement.TryAdd(_itemType, _instance);
        }

        public object GetList(Type _itemType)
        {
            object list;
            // An unknown type throws instead of returning null, unlike the two acronym lookups
            // below; the message includes the type name.
            if(!dictionaryByElement.TryGetValue(_itemType, out list)) throw new Exception(string.Format("Not find list in ListCollection " + _itemType));

            return list;
        }

        /// <summary>
        /// Returns null for an unknown acronym. For a known one the stored object is cast to
        /// ListBaseSuperb, and that cast throws InvalidCastException if the registered list does
        /// not derive from ListBaseSuperb.
        /// </summary>
        public ListBaseSuperb GetList(string _acronym)
        {
            object list;
            if (!dictionaryByAcronym.TryGetValue(_acronym, out list)) return null;

            return (ListBaseSuperb)list;
        }

        /// <summary>
        /// Performs the same acronym lookup as GetList without the cast, for callers that need the
        /// list object whatever its type, and also returns null when the acronym is not registered.
        /// </summary>
        public object GetObject(string _acronym)
        {
            object list;
            if (!dictionaryByAcronym.TryGetValue(_acronym, out list)) return null;

            return list;
        }
    }
}

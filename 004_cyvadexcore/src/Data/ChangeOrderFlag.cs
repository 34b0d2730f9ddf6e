using System;

namespace cyvadex.core.Data
{
    /// <summary>
    /// A set of order change bits, as the server sends it in "change-order-flag" and as the order
    /// screens pass it to their handlers. ALERT_FLAG_* say what stops an order from being taken or
    /// what the server marks on it, numbered as the take screens' TrySetFocusToError read them (the
    /// phone 1 << 10, the pickup street 1 << 22); ADDRESS_FLAG_*, ORDER_FLAG_*, PHONE_FLAG_* and
    /// IS_CASHLESS_CHANGED say what an order change alters; the named flags after them are the
    /// properties the order screens report as changed, numbered as the cases of the screens'
    /// notify_ChangeOrder read them (UCTopInfo's numbered cases).
    /// </summary>
    public class ChangeOrderFlag
    {
        public const long ALERT_FLAG_ACTIVE = 1L << 0;
        public const long ALERT_FLAG_ACTIVE_FOR_CLIENT = 1L << 1;
        public const long ALERT_FLAG_ADDITIONAL_SERVICES = 1L << 2;
        public const long ALERT_FLAG_ADDRESS_FROM = 1L << 3;
        public const long ALERT_FLAG_ADDRESS_TO = 1L << 21;
        public const long ALERT_FLAG_BIRTHDAY = 1L << 51;
        public const long ALERT_FLAG_DATA_SOURCE_ERROR = 1L << 6;
        public const long ALERT_FLAG_DATE_TIME = 1L << 15;
        public const long ALERT_FLAG_DISPATCHER_MANDATORY_CLOSE = 1L << 8;
        public const long ALERT_FLAG_DISPATCHER_SET_OUT = 1L << 9;
        public const long ALERT_FLAG_DRIVER_SET_OUT = 1L << 11;
        public const long ALERT_FLAG_IDLE_TIME = 1L << 17;
        public const long ALERT_FLAG_IDTARIFF_NUMBER = 1L << 12;
        public const long ALERT_FLAG_IS_CASHLESS = 1L << 13;
        public const long ALERT_FLAG_METER = 1L << 16;
        public const long ALERT_FLAG_METER_NAME_ORG = 1L << 19;
        public const long ALERT_FLAG_OFFICE = 1L << 24;
        public const long ALERT_FLAG_PHONE = 1L << 10;
        public const long ALERT_FLAG_PHONE_ADDRESS_FROM = 1L << 20;
        public const long ALERT_FLAG_PHONE_FAMILLY = 1L << 53;
        public const long ALERT_FLAG_PHONE_NAME = 1L << 55;
        public const long ALERT_FLAG_PHONE_NAME_FAMILLY = 1L << 48;
        public const long ALERT_FLAG_PHONE_NAME_NAME = 1L << 50;
        public const long ALERT_FLAG_PHONE_NAME_SECOND = 1L << 49;
        public const long ALERT_FLAG_PHONE_SECOND = 1L << 54;
        public const long ALERT_FLAG_SERVICE = 1L << 18;
        public const long ALERT_FLAG_SERVICE_LEVEL = 1L << 44;
        public const long ALERT_FLAG_STREET_FROM = 1L << 22;
        public const long ALERT_FLAG_STREET_TO = 1L << 7;
        public const long ALERT_FLAG_TARIFF = 1L << 14;
        public const long ALERT_FLAG_TIME_EXPIRED = 1L << 30;
        public const long ALERT_FLAG_TIME_TO = 1L << 31;
        public const long ALERT_FLAG_TRANSFER = 1L << 27;

        public const long ADDRESS_FLAG_MAIN_STREET = 1L << 0;
        public const long ADDRESS_FLAG_STREET = 1L << 1;
        public const long ADDRESS_FLAG_HOUSE = 1L << 2;
        public const long ADDRESS_FLAG_FLAT = 1L << 3;
        public const long ADDRESS_FLAG_PORCH = 1L << 4;
        public const long ADDRESS_FLAG_OFFICE = 1L << 5;
        public const long ADDRESS_FLAG_INFO = 1L << 6;
        public const long ADDRESS_FLAG_BUILDING_TYPE = 1L << 7;
        public const long ADDRESS_FLAG_AREA_ID = 1L << 8;
        public const long ADDRESS_FLAG_STREET_TO = 1L << 9;
        public const long ADDRESS_FLAG_HOUSE_TO = 1L << 10;
        public const long ADDRESS_FLAG_DISTANCE = 1L << 11;
        public const long ADDRESS_FLAG_PAY_SUM = 1L << 12;
        public const long IS_CASHLESS_CHANGED = 1L << 13;
        public const long ORDER_FLAG_CARCLASS = 1L << 14;
        public const long ORDER_FLAG_CARKIND = 1L << 15;
        public const long ORDER_FLAG_CLIENTTRANSFER = 1L << 16;
        public const long ORDER_FLAG_DONT_USE_LIMITED_TARIFF = 1L << 17;
        public const long ORDER_FLAG_IDLETIME = 1L << 18;
        public const long ORDER_FLAG_INFO = 1L << 19;
        public const long ORDER_FLAG_INTERCITYORDER = 1L << 20;
        public const long ORDER_FLAG_NOSELL = 1L << 21;
        public const long ORDER_FLAG_ONLYWOMAN = 1L << 22;
        public const long ORDER_FLAG_PHONE_NAME = 1L << 23;
        public const long ORDER_FLAG_PHONE_NAME_FLAG = 1L << 24;
        public const long ORDER_FLAG_SERVICE = 1L << 25;
        public const long ORDER_FLAG_SPAM = 1L << 26;
        public const long ORDER_FLAG_TARIFF = 1L << 27;
        public const long ORDER_FLAG_TIMETO = 1L << 28;
        public const long ORDER_FLAG_TIMETYPE = 1L << 29;
        public const long PHONE_FLAG_CLIENT = 1L << 30;
        public const long PHONE_FLAG_CLIENT_BIRTH_DATE = 1L << 31;
        public const long PHONE_FLAG_CLIENT_GENDER = 1L << 32;
        public const long PHONE_FLAG_CLIENT_NAME = 1L << 33;
        public const long PHONE_FLAG_CLIENT_REPLY = 1L << 34;
        public const long PHONE_FLAG_ORGANIZATION_NAME = 1L << 35;

        public const long FlagPropertyStreetFrom = 1L << 0;
        public const long FlagPropertyHouseFrom = 1L << 1;
        public const long FlagPropertyHouse_NotExistFrom = 1L << 2;
        public const long FlagPropertyFlatFrom = 1L << 3;
        public const long FlagPropertyFlatNotExistFrom = 1L << 4;
        public const long FlagPropertyPorchFrom = 1L << 5;
        public const long FlagPropertyPlaceFrom = 1L << 6;
        public const long FlagPropertyStreetTo = 1L << 7;
        public const long FlagPropertyHouseTo = 1L << 8;
        public const long FlagPropertyInfo = 1L << 9;
        public const long FlagPropertyAdditionalPhone = 1L << 11;
        public const long FlagPropertyCost = 1L << 21;
        public const long FlagPropertyDistance = 1L << 19;
        public const long AddressAnalize = 1L << 25;
        public const long AddressFrom = 1L << 12;
        public const long AddressTo = 1L << 15;
        public const long CallType = 1L << 16;
        public const long CallsignList = 1L << 17;
        public const long CarClass = 1L << 61;
        public const long CarClassId = 1L << 20;
        public const long CarType = 1L << 58;
        public const long CityId = 1L << 59;
        public const long OfficeCall = 1L << 22;
        public const long OfficeCallId = 1L << 24;
        public const long OrderClientType = 1L << 37;
        public const long OrderGroup = 1L << 23;
        public const long OrderSource = 1L << 26;
        public const long Organization = 1L << 27;
        public const long PaymentType = 1L << 28;
        public const long PeriodPaymentId = 1L << 29;
        public const long Program = 1L << 30;
        public const long ServiceList = 1L << 36;
        public const long SmsPhone = 1L << 32;
        public const long SmsTemplateSet = 1L << 33;
        public const long SmsTemplateUpdate = 1L << 34;
        public const long SwitchAdvanceFlaff = 1L << 35;
        public const long SwitchOrderTimeType = 1L << 31;
        public const long Tariff = 1L << 38;
        public const long TariffId = 1L << 14;
        public const long TariffList = 1L << 39;
        public const long TariffPayType = 1L << 18;
        public const long UnknownCity = 1L << 41;
        public const long FinalizeOrder = 1L << 42;
        public const long OrderWereCancelled = 1L << 43;
        public const long OrderWereTakeSomeone = 1L << 44;
        public const long TakeOtherError = 1L << 45;
        public const long ContractorArmRequestInvalid = 1L << 46;
        public const long NotСreateTaxiorderhistory = 1L << 47;
        // 002's order entry: the phone changed (its balance at the idle time is asked again),
        // the client's transfer sum changed
        public const long IdleTime = 1L << 10;
        public const long Transfer_Summ = 1L << 49;

        private long lValue;

        public ChangeOrderFlag() { }

        public ChangeOrderFlag(long _lValue)
        {
            lValue = _lValue;
        }

        public ChangeOrderFlag(ChangeOrderFlag _stFlag)
        {
            lValue = _stFlag == null ? 0 : _stFlag.lValue;
        }

        /// <summary>
        /// A new empty set each time, so appending to it changes no other set.
        /// </summary>
        public static ChangeOrderFlag Empty => new ChangeOrderFlag();

        public static ChangeOrderFlag FromInt64(long _lValue)
        {
            return new ChangeOrderFlag(_lValue);
        }

        public long Value => lValue;

        public bool IsSet => lValue != 0;

        public bool IsEmpty => lValue == 0;

        public void Append(long _lFlag)
        {
            lValue |= _lFlag;
        }

        public void Append(ChangeOrderFlag _stFlag)
        {
            if (_stFlag != null) lValue |= _stFlag.lValue;
        }

        public void Remove(long _lFlag)
        {
            lValue &= ~_lFlag;
        }

        /// <summary>
        /// True when any bit of the given flag is set.
        /// </summary>
        public bool IsSetFlag(long _lFlag)
        {
            return (lValue & _lFlag) != 0;
        }

        public void CopyOf(ChangeOrderFlag _stFlag)
        {
            lValue = _stFlag == null ? 0 : _stFlag.lValue;
        }

        public static implicit operator long(ChangeOrderFlag _stFlag)
        {
            return _stFlag == null ? 0 : _stFlag.lValue;
        }

        public static implicit operator ChangeOrderFlag(long _lValue)
        {
            return new ChangeOrderFlag(_lValue);
        }

        public override string ToString()
        {
            return lValue.ToString();
        }
    }
}

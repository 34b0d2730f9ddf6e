/*
 * Enumerations shared by the core: the type and state of a server command's result, the kinds of
 * data a grid cell can hold, and the numbered database actions. Most EnumDBAction members carry
 * explicit numbers with gaps between them. A member without a number takes the previous value plus
 * one, so where it sits in the list is part of its code. Codes from 1001 up are actions handled on
 * the client side.
 */
using System;

namespace cyvadex.core.Enums
{
    /// <summary>
    /// Тип значения команды сервера
    /// </summary>
    public enum EnumCommandResultType
    {
        /// <summary>
        /// None is 0, Int 1, Long 2, Decimal 3, Bool 4 and String 5. Inserting a member in the
        /// middle renumbers everything after it.
        /// </summary>
        None,
        Int,
        Long,
        // кучка особенных типов
        Decimal,
        Bool,
        String
    };

    /// <summary>
    /// State of a command's result ("cmd-result" "state"); 2 is an error (as Commander reads it).
    /// </summary>
    public enum EnumCommandResultState
    {
        /// <summary>
        /// sError is the only named state. A cast from any other number, including the default 0,
        /// gives an unnamed value.
        /// </summary>
        sError = 2
    }

    /// <summary>
    /// The values run from None = 0 to the last member at 10, all implicit, so the order alone sets
    /// each number.
    /// </summary>
    public enum EnumCellDataType
    {
        None,
        Image,
        Text,
        ImageText,
        // Text with the images of the order (spam, source) after it
        TEXT_WITH_IMAGES,
        // Text, with the tooltip shown
        TEXT_WITH_TOOLTIP,
        // Image, with the tooltip shown
        IMAGE_WITH_TOOLTIP,
        // An address, drawn with its parts
        Address,
        // The order's from-address
        Order_Address_From,
        // A driver's state in the staff panel
        StaffPanel_State,
        // Drawn by the grid that holds it
        Сustom
    };

    /// <summary>
    /// An explicit number restarts the count from that value. Gaps such as 3, 8 to 10 and 14 to 19
    /// have no member.
    /// </summary>
    public enum EnumDBAction
    {
        None,
        /// <summary>
        /// DRIVER_SHIFT_BEGIN is 1 and DRIVER_SHIFT_END is 2; 3 is skipped because ORDER_TAKE is
        /// pinned to 4.
        /// </summary>
        DRIVER_SHIFT_BEGIN,
        DRIVER_SHIFT_END,
        ORDER_TAKE = 4,

        /// <summary>
        /// Counts on from ORDER_TAKE: CONTRACTOR_UPDATE is 5, CONTRACTOR_GET 6 and
        /// PHONE_ADDRESS_ADD 7.
        /// </summary>
        CONTRACTOR_UPDATE,

        CONTRACTOR_GET,        

        PHONE_ADDRESS_ADD,

        USER_GET_LIST = 11,
        USER_SET,
        ACCESS_EDIT,

        STAFF_UPDATE = 20,

        /// <summary>
        /// ORDER_GET_LIST is 21, and the next three run to ORDER_EXECUTE at 24. 25 is left empty by
        /// ORDER_CANCEL = 26.
        /// </summary>
        ORDER_GET_LIST,
        ORDER_SET_DRIVER,

        ORDER_DRIVER_ARRIVE,
        ORDER_EXECUTE,

        ORDER_CANCEL = 26,
        ORDER_UNSET_DRIVER,

        /// <summary>
        /// From ORDER_UNSET_DRIVER at 27, the count runs to ORDER_DRIVER_WAITING at 32.
        /// </summary>
        ORDER_CALL_DRIVER_ASSIGN,
        ORDER_CALL_DRIVER_ARRIVE,
        ORDER_CLOSE,
        ORDER_WAIT_DRIVER_CALL,
        ORDER_DRIVER_WAITING,

        DRIVER_SHIFT_GET_LIST = 35,

        STAFF_GET_LIST = 37,

        OFFICE_UPDATE = 40,

        /// <summary>
        /// CAR_UPDATE is 41, and the user-shift and car-property members take 42 to 45. That lines
        /// up with OFFICE_GET_LIST, pinned at 46.
        /// </summary>
        CAR_UPDATE,

        BEGIN_USER_SHIFT,
        END_USER_SHIFT,

        CAR_PROPERTY_UPDATE,
        CAR_PROPERTY_READ,

        OFFICE_GET_LIST = 46,

        CAR_GET_LIST = 48,

        TARIFF_SET = 50,
        TARIFF_GET_LIST = 51,

        ORDER_GET_DICT = 52,
        PHONE_SET = 56,

        USER_ROLE_READ_OWN = 57,
        /// <summary>
        /// USER_ROLE_GET_LIST is 58, just below ADDRESS_UPDATE = 59.
        /// </summary>
        USER_ROLE_GET_LIST,
        ADDRESS_UPDATE = 59,

        REFERENCE_GET = 60,
        ADDRESS_GET_LIST = 61,

        ORDER_PAYMENT_READ = 62,
        ORDER_PAYMENT_EDIT = 63,

        QUICK_ADDRESS_SET = 64,

        ORDER_SET_IDLE_TIME = 65,

        PARAMETER_READ = 66,
        PARAMETER_EDIT = 67,
        PARAMETER_USER_READ = 68,
        CONFIG_USER_PARAMETER_EDIT = 69,

        ORDER_CHANGE_ORDER = 70,
        ORDER_CLEAR_CHANGE_FLAG = 83,

        ORDER_LOCK_ORDER = 84,
        /// <summary>
        /// ORDER_UNLOCK_ORDER is 85; 86 has no member.
        /// </summary>
        ORDER_UNLOCK_ORDER,

        ORDER_FIND = 87,
        /// <summary>
        /// ORDER_FIND_BY_DISPATCHER is 88 and ORDER_HISTORY is 89; 90 and 91 are unused.
        /// </summary>
        ORDER_FIND_BY_DISPATCHER,
        ORDER_HISTORY,

        ORDER_SELL = 92,
        ORDER_UNSELL = 93,

        /// <summary>
        /// These three take 94, 95 and 96, so the explicit 97 on the next member follows without a
        /// gap.
        /// </summary>
        ORGANIZATION_GET_LIST,
        ORGANIZATION_UPDATE,
        ORGANIZATION_CALLSIGN_UPDATE,

        REPORT_GET_DRIVER_ORDER_COUNT = 97,
        REPORT_GET_DISPATCHER_ACTION,
        REPORT_GET_CONTRACTOR_ORDER,
        REPORT_GET_SELL_ORDER_COUNT,

        CONFIG_ORG_PARAMETER_EDIT = 101,

        ORDER_BUY = 102,
        /// <summary>
        /// ORDER_SET_FOR_SALE (103), ORDER_SET_NO_SELL_FLAG (104) and ORDER_GET_SALE_LIST (105)
        /// fill the run up to the pinned 106.
        /// </summary>
        ORDER_SET_FOR_SALE,
        ORDER_SET_NO_SELL_FLAG,
        ORDER_GET_SALE_LIST,

        REPORT_GET_BUY_ORDER_COUNT = 106,
        REPORT_GET_DRIVER_CAR,
        REPORT_GET_DRIVER_ORDER,

        REPORT_GET_SELL_ORDER = 109,
        REPORT_GET_BUY_ORDER,

        REPORT_GET_DRIVER_BARTER_ORDER_COUNT = 111,
        REPORT_GET_CONTRACTOR_ORDER_COUNT,

        /// <summary>
        /// REPORT_GET_DRIVER_BARTER_ORDER is 113; 114 and 115 are unused before ORDER_GET_SALE_INFO
        /// = 116.
        /// </summary>
        REPORT_GET_DRIVER_BARTER_ORDER,

        ORDER_GET_SALE_INFO = 116,

        ORDER_CURRENT_PHONE_ORDERS = 117,

        STAFF_ACTION_COST_SET = 118,
        STAFF_ACTION_COST_GET,

        /// <summary>
        /// PAY_DRIVER_CASH is 120 and PAY_STAFF_CASH is 121; 122 and 123 are unused.
        /// </summary>
        PAY_DRIVER_CASH,
        PAY_STAFF_CASH,

        ACCOUNT_DRIVER_READ = 124,
        ACCOUNT_DRIVER_PAY,

        INTER_PARAM_SET = 127,
        INTER_PARAM_GET = 128,

        /// <summary>
        /// REPORT_GET_SMS_COUNT counts on to 129, matching the explicit 130 after it.
        /// </summary>
        REPORT_GET_SMS_COUNT,
        ORDER_CANCEL_BOUGHT = 130,
        ORDER_CANCEL_SOLD = 131,

        /// <summary>
        /// The period-payment and GPS members take 132 to 136, so ORDER_CLEAR_CANCEL_DESCRIPTION =
        /// 137 follows without a clash.
        /// </summary>
        PERIOD_PAYMENT_GET,
        PERIOD_PAYMENT_SET,

        STAFF_PERIOD_PAYMENT_GET,
        STAFF_PERIOD_PAYMENT_SET,

        GPS_AREA_GET,

        ORDER_CLEAR_CANCEL_DESCRIPTION = 137,

        PDA_PROFILE_SET = 139,
        PDA_PROFILE_GET = 140,
        PDA_PROFILE_CHANGE_PIN = 141,

        CONFIG_VALUE_GET = 144,
        CONFIG_VALUE_SET = 145,

        ORGANIZATION_CONFIG_VALUE_GET = 146,
        ORGANIZATION_CONFIG_VALUE_SET = 147,

        PAY_CONFIG = 148,

        REPORT_GET_DRIVER = 149,
        ORGANIZATION_STATUS_GET_LIST = 150,

        REPORT_GET_MULTICASH_PAY_COUNT = 151,

        ACCOUNT_PAY_STORNO = 152,

        ORDER_RESET_FOR_SALE = 153,

        /// <summary>
        /// TARIFF_CALCULATION is 154, and the members after it run to DRIVER_PARKING_SET_PARKING at
        /// 158; 159 is unused.
        /// </summary>
        TARIFF_CALCULATION,
        ORDER_CANCEL_SIGNAL,

        TARIFF_ORGANIZATION_TARIFF_CHANGE,

        DRIVER_PARKING_GET_LIST,
        DRIVER_PARKING_SET_PARKING,

        ORDER_DRIVER_PARKING = 160,
        REPORT_GET_INEX_PAY_COUNT = 161,

        ACCOUNT_CLIENT_ACCOUNT = 162,
        /// <summary>
        /// PAY_CLIENT_STIMUL is 163; 164 is unused.
        /// </summary>
        PAY_CLIENT_STIMUL,

        ACCOUNT_ORG_ACCOUNT_GET = 165,
        PAY_STAFF_STIMUL = 166,
        PAY_DRIVER_STIMUL = 167,

        PDA_SESSION_EDIT = 168,
        RENT_GET = 169,
        RENT_SET = 170,
        DRIVER_UNSET_PARKING = 171,
        DRIVER_SHIFT_SET_STATUS = 172,
        STAFF_RENT_SET = 173,
        STAFF_RENT_GET = 174,
        OFFICE_SERVICE_SET = 175,
        OFFICE_SERVICE_GET = 176,
        ACCOUNT_CLIENT_BONUS_ORDER_HANDS = 180,
        CONFIG_ORG_OWN_PARAMETER_GET = 181,
        CONFIG_ORG_OWN_PARAMETER_SET = 182,
        REPORT_GET_ORDER_COUNT = 183,
        PDA_LOCK_PROFILE = 184,

        MESSAGE_SET = 185,
        MESSAGE_GET = 186,
        SERVICE_TARIFF_UPDATE = 187,
        ORG_RATE_ITEM_GET = 188,
        ORG_RATE_ITEM_SET = 189,
        RATE_ITEM_SET = 190,
        USER_SHIFT_SLEEP_SET = 191,
        ACCESS_LOG_GET = 192,

        CONTRACTOR_PAY = 193,

        BAD_STORY_GET = 194,
        BAD_STORY_SET = 195,
        REPORT_DRIVER_FLUCTUATION = 196,

        CONFIG_ORG_PDA_PARAMETER_GET = 198,
        CONFIG_ORG_PDA_PARAMETER_SET = 199,

        CONTRACTOR_CORRECT_BALANCE = 233,

		CORRECT_CASHLESS_ORDER = 236,
        
        REPORT_WORK_DRIVER_SHIFT = 239,

        SHIFT_SET = 250,
        SHIFT_GET = 251,

        DRIVER_SHIFT_SCHEDULE_GET = 252,
        DRIVER_SHIFT_SCHEDULE_SET = 253,
        DRIVER_SHIFT_SELL = 254,
        DRIVER_SHIFT_GET = 255,

        REPORT_CLIENT_PAY_COUNT = 273,

        DOC_READ = 278,
        DOC_EDIT = 279,

        DEMAND_GET = 280,
        DEMAND_SET = 281,
        DEMAND_CONFIRM = 282,

        SMS_SEND = 285,
        REPORT_GET_CANCELED_ORDER_COUNT = 286,
        OFFICE_DELAY_SET = 291,
        STOP_LIST_GET = 292,
        STOP_LIST_SET = 293,
        OFFICE_DELAY_GET = 298,
        REPORT_GET_SMS_REACTION = 299,

        ACCOUNT_STAFF_READ = 305,
        ACCOUNT_STAFF_PAY = 306,
        SMS_SEND_INVITE = 316,
        REPORT_GET_STAFF_PAYING = 328,
        ORGANIZATION_PERIOD_PAYMENT_GET = 335,
        ORGANIZATION_PERIOD_PAYMENT_SET = 336,
        SMS_SET_DISTRIBUTION = 340,
        REPORT_AGENT_RERWARD = 351, // отчет для агентов по вознагрождениям
        REPORT_DEPARTMENT_RERWARD = 352, // отчет для агентов по вознагрождениям расходов по департаментам/офисам
        SMS_DISABLED_SET = 353,
        REPORT_TOP_ACTIVITY_CLIENTS = 364, // отчет какие клиенты  создают больше всего заказов
        REPORT_SENT_SMS_STATS_BY_TYPES = 365, // отчет отправленные сммски по типам
        REPORT_REGS_ORDERS_MOBILE_APP = 366,
        ACCOUNT_CONTRACTOR_READ = 369,
        ACCOUNT_ORG_PAY = 370,
        PAY_READ = 371,
        ACCOUNT_CLIENT_PAY = 372,
        ACCOUNT_ORG_CASH_READ = 373,
        ACCOUNT_CONTRACTOR_PAY = 374,

        DRIVER_ADD_SERVICE_READ = 378,
        /// <summary>
        /// DRIVER_ADD_SERVICE_EDIT counts on to 379.
        /// </summary>
        DRIVER_ADD_SERVICE_EDIT,

        ORDER_CORRECTION_READ = 385,
        /// <summary>
        /// ORDER_CORRECTION_EDIT counts on to 386.
        /// </summary>
        ORDER_CORRECTION_EDIT,

        DRIVER_QUEUE_DEBUG = 391,
        STAFF_HISTORY_READ, // 392: the staff card's history of the staff

        REPORT_PARTNER_PRORGRAM = 395, // отчет для партнерской программы

        PAY_DRIVER = 396,
        PAY_STAFF = 397,

        //ACTION ON THE CLIENT SIDE
        ORDER_OWN_OFFICE = 1001,
        /// <summary>
        /// Client-side codes count on from ORDER_OWN_OFFICE = 1001: DRIVER_OWN_OFFICE is 1002, and
        /// REPORT_DIAL_PREFIX reaches 1012. That is well above the highest server code, 397.
        /// </summary>
        DRIVER_OWN_OFFICE,
        PERIOD_PAYMENT_CREATE,
        PERIOD_PAYMENT_DELETE,
        DRIVER_SHIFT_UNSET_STATUS,
        EXPORT_EXCEL,
        ORDER_LIST_CLOSE,
        ORDER_LIST_MUTE,
        DRIVER_SHIFT_ONLINE,
        OPEN_OFFICE_EXPORT,
        QuickAddressLock,
        REPORT_DIAL_PREFIX,
        // 002's order list: its toolbar and menu actions
        ORDER_ACCEPT, ORDER_NOACCEPT, ORDER_CHANGE_SERVISE, OPERATOR_LOGIN, ORDER_MOVE_SELECT, ORDER_MOVE_AUTO_SELECT,
        /// <summary>
        /// The list actions continue the count: ORDER_ACCEPT is 1013, ORDER_MOVE_AUTO_SELECT 1018,
        /// and ORDER_PRIHV opens this line at 1019.
        /// </summary>
        ORDER_PRIHV, ORDER_EXPECTED_BY_COORDINATION, ORDER_MOVE_TO_OTHER_OFFICES, ORDER_ACCEPT_CHANGE_EXEC_TIME,
        CHANGE_EXEC_TIME, ORDER_COMPLETE, ORDER_COMPLETE_CLOSED, ORDER_MOVE_TO_CONFIRM, ORDER_MOVE_TO_DISTRIBUTION,
        /// <summary>
        /// ORDER_UPLIST is 1028 and dbOrderSetForSaleAuction is 1030.
        /// Creaate_Print_check_or_packing comes last, at 1031.
        /// </summary>
        ORDER_UPLIST, dbOrderRecallDriver, dbOrderSetForSaleAuction
        // 002's order entry and top panel
        , Creaate_Print_check_or_packing
    };
}

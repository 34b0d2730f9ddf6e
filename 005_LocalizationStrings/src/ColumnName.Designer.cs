namespace LocalizationStrings {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ColumnName {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ColumnName() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, используемый этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("cyvadex.localize.Resources.ColumnName", typeof(ColumnName).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Переопределяет свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string CN_ACCOUNT_PAY_CONTRACTOR_NAME {
            get {
                return ResourceManager.GetString("CN_ACCOUNT_PAY_CONTRACTOR_NAME", resourceCulture);
            }
        }
        
        public static string CN_ACCOUNT_PAY_COUNT {
            get {
                return ResourceManager.GetString("CN_ACCOUNT_PAY_COUNT", resourceCulture);
            }
        }
        
        public static string CN_ACCOUNT_PAY_COUNT_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_ACCOUNT_PAY_COUNT_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_ACCOUNT_PAY_DT {
            get {
                return ResourceManager.GetString("CN_ACCOUNT_PAY_DT", resourceCulture);
            }
        }
        
        public static string CN_ACCOUNT_PAY_ORGANIZATION {
            get {
                return ResourceManager.GetString("CN_ACCOUNT_PAY_ORGANIZATION", resourceCulture);
            }
        }
        
        public static string CN_ACCOUNT_PAY_PAY_SUM_CR {
            get {
                return ResourceManager.GetString("CN_ACCOUNT_PAY_PAY_SUM_CR", resourceCulture);
            }
        }
        
        public static string CN_ACCOUNT_PAY_PAY_SUM_CR_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_ACCOUNT_PAY_PAY_SUM_CR_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_ACCOUNT_PAY_PAY_SUM_DB {
            get {
                return ResourceManager.GetString("CN_ACCOUNT_PAY_PAY_SUM_DB", resourceCulture);
            }
        }
        
        public static string CN_ACCOUNT_PAY_PAY_SUM_DB_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_ACCOUNT_PAY_PAY_SUM_DB_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_ACCOUNT_PAY_PAY_SUM_DIF {
            get {
                return ResourceManager.GetString("CN_ACCOUNT_PAY_PAY_SUM_DIF", resourceCulture);
            }
        }
        
        public static string CN_ACCOUNT_PAY_PAY_SUM_DIF_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_ACCOUNT_PAY_PAY_SUM_DIF_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_ACCOUNT_PAY_PAY_TEXT {
            get {
                return ResourceManager.GetString("CN_ACCOUNT_PAY_PAY_TEXT", resourceCulture);
            }
        }
        
        public static string CN_ACCOUNT_PAY_PAY_TYPE {
            get {
                return ResourceManager.GetString("CN_ACCOUNT_PAY_PAY_TYPE", resourceCulture);
            }
        }
        
        public static string CN_ACCOUNT_PAY_SALDO_BEGIN {
            get {
                return ResourceManager.GetString("CN_ACCOUNT_PAY_SALDO_BEGIN", resourceCulture);
            }
        }
        
        public static string CN_ACCOUNT_PAY_SALDO_BEGIN_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_ACCOUNT_PAY_SALDO_BEGIN_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_ACCOUNT_PAY_SALDO_END {
            get {
                return ResourceManager.GetString("CN_ACCOUNT_PAY_SALDO_END", resourceCulture);
            }
        }
        
        public static string CN_ACCOUNT_PAY_SALDO_END_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_ACCOUNT_PAY_SALDO_END_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_ACCOUNT_PAY_USER {
            get {
                return ResourceManager.GetString("CN_ACCOUNT_PAY_USER", resourceCulture);
            }
        }
        
        public static string CN_ACCOUNT_PAY_USER_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_ACCOUNT_PAY_USER_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_ADDITIONALSERVICES_COUNT {
            get {
                return ResourceManager.GetString("CN_ADDITIONALSERVICES_COUNT", resourceCulture);
            }
        }
        
        public static string CN_ADDITIONALSERVICES_NAME {
            get {
                return ResourceManager.GetString("CN_ADDITIONALSERVICES_NAME", resourceCulture);
            }
        }
        
        public static string CN_BAD_STORY_ADDRESS_NAME {
            get {
                return ResourceManager.GetString("CN_BAD_STORY_ADDRESS_NAME", resourceCulture);
            }
        }
        
        public static string CN_BAD_STORY_ADDRESS_NAME_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_BAD_STORY_ADDRESS_NAME_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_BAD_STORY_BEGIN_DT {
            get {
                return ResourceManager.GetString("CN_BAD_STORY_BEGIN_DT", resourceCulture);
            }
        }
        
        public static string CN_BAD_STORY_BEGIN_DT_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_BAD_STORY_BEGIN_DT_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_BAD_STORY_DELETE_DT {
            get {
                return ResourceManager.GetString("CN_BAD_STORY_DELETE_DT", resourceCulture);
            }
        }
        
        public static string CN_BAD_STORY_DELETE_DT_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_BAD_STORY_DELETE_DT_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_BAD_STORY_EXPIATION_DT {
            get {
                return ResourceManager.GetString("CN_BAD_STORY_EXPIATION_DT", resourceCulture);
            }
        }
        
        public static string CN_BAD_STORY_EXPIATION_DT_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_BAD_STORY_EXPIATION_DT_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_BAD_STORY_OFFICE_CALL {
            get {
                return ResourceManager.GetString("CN_BAD_STORY_OFFICE_CALL", resourceCulture);
            }
        }
        
        public static string CN_BAD_STORY_OFFICE_CALL_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_BAD_STORY_OFFICE_CALL_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_BAD_STORY_ORG_EXPIATION_DT {
            get {
                return ResourceManager.GetString("CN_BAD_STORY_ORG_EXPIATION_DT", resourceCulture);
            }
        }
        
        public static string CN_BAD_STORY_ORG_EXPIATION_DT_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_BAD_STORY_ORG_EXPIATION_DT_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_BAD_STORY_ORGANIZATION {
            get {
                return ResourceManager.GetString("CN_BAD_STORY_ORGANIZATION", resourceCulture);
            }
        }
        
        public static string CN_BAD_STORY_ORGANIZATION_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_BAD_STORY_ORGANIZATION_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_BAD_STORY_PHONE_NUMBER {
            get {
                return ResourceManager.GetString("CN_BAD_STORY_PHONE_NUMBER", resourceCulture);
            }
        }
        
        public static string CN_BAD_STORY_PHONE_NUMBER_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_BAD_STORY_PHONE_NUMBER_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_BAD_STORY_REASON {
            get {
                return ResourceManager.GetString("CN_BAD_STORY_REASON", resourceCulture);
            }
        }
        
        public static string CN_BAD_STORY_REASON_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_BAD_STORY_REASON_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_CAR_HISTORY_BODY_NUMBER_EQUAL {
            get {
                return ResourceManager.GetString("CN_CAR_HISTORY_BODY_NUMBER_EQUAL", resourceCulture);
            }
        }
        
        public static string CN_CAR_HISTORY_CAR_MODEL_EQUAL {
            get {
                return ResourceManager.GetString("CN_CAR_HISTORY_CAR_MODEL_EQUAL", resourceCulture);
            }
        }
        
        public static string CN_CAR_HISTORY_CHASSIS_NUMBER_EQUAL {
            get {
                return ResourceManager.GetString("CN_CAR_HISTORY_CHASSIS_NUMBER_EQUAL", resourceCulture);
            }
        }
        
        public static string CN_CAR_HISTORY_COLOR {
            get {
                return ResourceManager.GetString("CN_CAR_HISTORY_COLOR", resourceCulture);
            }
        }
        
        public static string CN_CAR_HISTORY_CREATE_DT {
            get {
                return ResourceManager.GetString("CN_CAR_HISTORY_CREATE_DT", resourceCulture);
            }
        }
        
        public static string CN_CAR_HISTORY_DELETE_DT {
            get {
                return ResourceManager.GetString("CN_CAR_HISTORY_DELETE_DT", resourceCulture);
            }
        }
        
        public static string CN_CAR_HISTORY_ENGINE_NUMBER_EQUAL {
            get {
                return ResourceManager.GetString("CN_CAR_HISTORY_ENGINE_NUMBER_EQUAL", resourceCulture);
            }
        }
        
        public static string CN_CAR_HISTORY_MODEL {
            get {
                return ResourceManager.GetString("CN_CAR_HISTORY_MODEL", resourceCulture);
            }
        }
        
        public static string CN_CAR_HISTORY_ORGANIZATION {
            get {
                return ResourceManager.GetString("CN_CAR_HISTORY_ORGANIZATION", resourceCulture);
            }
        }
        
        public static string CN_CAR_HISTORY_ORGANIZATION_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_CAR_HISTORY_ORGANIZATION_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_CAR_HISTORY_REGNUM {
            get {
                return ResourceManager.GetString("CN_CAR_HISTORY_REGNUM", resourceCulture);
            }
        }
        
        public static string CN_CAR_HISTORY_REGNUM_EQUAL {
            get {
                return ResourceManager.GetString("CN_CAR_HISTORY_REGNUM_EQUAL", resourceCulture);
            }
        }
        
        public static string CN_CAR_HISTORY_REGNUM_EQUAL_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_CAR_HISTORY_REGNUM_EQUAL_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_CAR_HISTORY_REGNUM_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_CAR_HISTORY_REGNUM_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_CAR_HISTORY_VIN_EQUAL {
            get {
                return ResourceManager.GetString("CN_CAR_HISTORY_VIN_EQUAL", resourceCulture);
            }
        }
        
        public static string CN_CAR_HISTORY_YEAR {
            get {
                return ResourceManager.GetString("CN_CAR_HISTORY_YEAR", resourceCulture);
            }
        }
        
        public static string CN_CAR_HISTORY_YEAR_EQUAL {
            get {
                return ResourceManager.GetString("CN_CAR_HISTORY_YEAR_EQUAL", resourceCulture);
            }
        }
        
        public static string CN_CAR_HISTORY_YEAR_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_CAR_HISTORY_YEAR_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_CONFIG_VALUE_AGENT {
            get {
                return ResourceManager.GetString("CN_CONFIG_VALUE_AGENT", resourceCulture);
            }
        }
        
        public static string CN_CONFIG_VALUE_BEGIN_DT {
            get {
                return ResourceManager.GetString("CN_CONFIG_VALUE_BEGIN_DT", resourceCulture);
            }
        }
        
        public static string CN_CONFIG_VALUE_CITY {
            get {
                return ResourceManager.GetString("CN_CONFIG_VALUE_CITY", resourceCulture);
            }
        }
        
        public static string CN_CONFIG_VALUE_CONFIG {
            get {
                return ResourceManager.GetString("CN_CONFIG_VALUE_CONFIG", resourceCulture);
            }
        }
        
        public static string CN_CONFIG_VALUE_CONFIG_VALUE {
            get {
                return ResourceManager.GetString("CN_CONFIG_VALUE_CONFIG_VALUE", resourceCulture);
            }
        }
        
        public static string CN_CONFIG_VALUE_COUNTRY {
            get {
                return ResourceManager.GetString("CN_CONFIG_VALUE_COUNTRY", resourceCulture);
            }
        }
        
        public static string CN_CONFIG_VALUE_END_DT {
            get {
                return ResourceManager.GetString("CN_CONFIG_VALUE_END_DT", resourceCulture);
            }
        }
        
        public static string CN_CONTRACTOR_ADDRESS_ADDRESS_FROM {
            get {
                return ResourceManager.GetString("CN_CONTRACTOR_ADDRESS_ADDRESS_FROM", resourceCulture);
            }
        }
        
        public static string CN_CONTRACTOR_ADDRESS_ADDRESS_TO {
            get {
                return ResourceManager.GetString("CN_CONTRACTOR_ADDRESS_ADDRESS_TO", resourceCulture);
            }
        }
        
        public static string CN_CONTRACTOR_ADDRESS_PHONE_NUMBER {
            get {
                return ResourceManager.GetString("CN_CONTRACTOR_ADDRESS_PHONE_NUMBER", resourceCulture);
            }
        }
        
        public static string CN_CONTRACTOR_ADDRESS_PHONE_NUMBER_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_CONTRACTOR_ADDRESS_PHONE_NUMBER_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_CONTRACTOR_CARD_NUMBER {
            get {
                return ResourceManager.GetString("CN_CONTRACTOR_CARD_NUMBER", resourceCulture);
            }
        }
        
        public static string CN_DEMAND_CREATE_DT {
            get {
                return ResourceManager.GetString("CN_DEMAND_CREATE_DT", resourceCulture);
            }
        }
        
        public static string CN_DEMAND_HISTORY_BEGIN_DT {
            get {
                return ResourceManager.GetString("CN_DEMAND_HISTORY_BEGIN_DT", resourceCulture);
            }
        }
        
        public static string CN_DEMAND_HISTORY_BEGIN_DT_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_DEMAND_HISTORY_BEGIN_DT_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_DEMAND_HISTORY_COMMENTS {
            get {
                return ResourceManager.GetString("CN_DEMAND_HISTORY_COMMENTS", resourceCulture);
            }
        }
        
        public static string CN_DEMAND_HISTORY_ORGANIZATION {
            get {
                return ResourceManager.GetString("CN_DEMAND_HISTORY_ORGANIZATION", resourceCulture);
            }
        }
        
        public static string CN_DEMAND_HISTORY_STATE {
            get {
                return ResourceManager.GetString("CN_DEMAND_HISTORY_STATE", resourceCulture);
            }
        }
        
        public static string CN_DEMAND_HISTORY_STATE_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_DEMAND_HISTORY_STATE_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_DEMAND_HISTORY_USER_INFO {
            get {
                return ResourceManager.GetString("CN_DEMAND_HISTORY_USER_INFO", resourceCulture);
            }
        }
        
        public static string CN_DEMAND_HISTORY_USER_INFO_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_DEMAND_HISTORY_USER_INFO_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_DEMAND_ID_DEMAND {
            get {
                return ResourceManager.GetString("CN_DEMAND_ID_DEMAND", resourceCulture);
            }
        }
        
        public static string CN_DEMAND_ID_DEMAND_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_DEMAND_ID_DEMAND_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_DEMAND_INFO_BEGIN_DT {
            get {
                return ResourceManager.GetString("CN_DEMAND_INFO_BEGIN_DT", resourceCulture);
            }
        }
        
        public static string CN_DEMAND_INFO_BEGIN_DT_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_DEMAND_INFO_BEGIN_DT_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_DEMAND_INFO_CREATE_DT {
            get {
                return ResourceManager.GetString("CN_DEMAND_INFO_CREATE_DT", resourceCulture);
            }
        }
        
        public static string CN_DEMAND_INFO_ID_DEMAND {
            get {
                return ResourceManager.GetString("CN_DEMAND_INFO_ID_DEMAND", resourceCulture);
            }
        }
        
        public static string CN_DEMAND_INFO_ID_DEMAND_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_DEMAND_INFO_ID_DEMAND_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_DEMAND_INFO_ORDER_INFO {
            get {
                return ResourceManager.GetString("CN_DEMAND_INFO_ORDER_INFO", resourceCulture);
            }
        }
        
        public static string CN_DEMAND_INFO_ORDER_INFO_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_DEMAND_INFO_ORDER_INFO_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_DEMAND_INFO_PAY_DIRECTION {
            get {
                return ResourceManager.GetString("CN_DEMAND_INFO_PAY_DIRECTION", resourceCulture);
            }
        }
        
        public static string CN_DEMAND_INFO_PAY_DIRECTION_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_DEMAND_INFO_PAY_DIRECTION_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_DEMAND_INFO_PAY_SUM {
            get {
                return ResourceManager.GetString("CN_DEMAND_INFO_PAY_SUM", resourceCulture);
            }
        }
        
        public static string CN_DEMAND_INFO_STATE {
            get {
                return ResourceManager.GetString("CN_DEMAND_INFO_STATE", resourceCulture);
            }
        }
        
        public static string CN_DEMAND_INFO_STATE_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_DEMAND_INFO_STATE_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_DEMAND_INFO_USER_INFO {
            get {
                return ResourceManager.GetString("CN_DEMAND_INFO_USER_INFO", resourceCulture);
            }
        }
        
        public static string CN_DEMAND_INFO_USER_INFO_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_DEMAND_INFO_USER_INFO_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_DEMAND_ORDER_INFO {
            get {
                return ResourceManager.GetString("CN_DEMAND_ORDER_INFO", resourceCulture);
            }
        }
        
        public static string CN_DEMAND_ORDER_INFO_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_DEMAND_ORDER_INFO_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_DEMAND_ORGANIZATION_DST {
            get {
                return ResourceManager.GetString("CN_DEMAND_ORGANIZATION_DST", resourceCulture);
            }
        }
        
        public static string CN_DEMAND_ORGANIZATION_DST_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_DEMAND_ORGANIZATION_DST_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_DEMAND_ORGANIZATION_SRC {
            get {
                return ResourceManager.GetString("CN_DEMAND_ORGANIZATION_SRC", resourceCulture);
            }
        }
        
        public static string CN_DEMAND_ORGANIZATION_SRC_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_DEMAND_ORGANIZATION_SRC_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_DEMAND_PAY_DIRECTION {
            get {
                return ResourceManager.GetString("CN_DEMAND_PAY_DIRECTION", resourceCulture);
            }
        }
        
        public static string CN_DEMAND_PAY_DIRECTION_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_DEMAND_PAY_DIRECTION_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_DEMAND_PAY_SUM {
            get {
                return ResourceManager.GetString("CN_DEMAND_PAY_SUM", resourceCulture);
            }
        }
        
        public static string CN_DEMAND_STATE {
            get {
                return ResourceManager.GetString("CN_DEMAND_STATE", resourceCulture);
            }
        }
        
        public static string CN_DEMAND_STATE_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_DEMAND_STATE_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_DISABLED_SHIFT_DATE {
            get {
                return ResourceManager.GetString("CN_DISABLED_SHIFT_DATE", resourceCulture);
            }
        }
        
        public static string CN_DISABLED_SHIFT_OFFICE {
            get {
                return ResourceManager.GetString("CN_DISABLED_SHIFT_OFFICE", resourceCulture);
            }
        }
        
        public static string CN_DISABLED_SHIFT_SHIFT {
            get {
                return ResourceManager.GetString("CN_DISABLED_SHIFT_SHIFT", resourceCulture);
            }
        }
        
        public static string CN_DISTRIBUTION_BEGIN_DT {
            get {
                return ResourceManager.GetString("CN_DISTRIBUTION_BEGIN_DT", resourceCulture);
            }
        }
        
        public static string CN_DISTRIBUTION_CANCEL_DT {
            get {
                return ResourceManager.GetString("CN_DISTRIBUTION_CANCEL_DT", resourceCulture);
            }
        }
        
        public static string CN_DISTRIBUTION_CNT_ALL {
            get {
                return ResourceManager.GetString("CN_DISTRIBUTION_CNT_ALL", resourceCulture);
            }
        }
        
        public static string CN_DISTRIBUTION_CNT_SUCCESSFUL {
            get {
                return ResourceManager.GetString("CN_DISTRIBUTION_CNT_SUCCESSFUL", resourceCulture);
            }
        }
        
        public static string CN_DISTRIBUTION_DELAY_DT {
            get {
                return ResourceManager.GetString("CN_DISTRIBUTION_DELAY_DT", resourceCulture);
            }
        }
        
        public static string CN_DISTRIBUTION_DISTRIBUTION_TYPE {
            get {
                return ResourceManager.GetString("CN_DISTRIBUTION_DISTRIBUTION_TYPE", resourceCulture);
            }
        }
        
        public static string CN_DISTRIBUTION_END_DT {
            get {
                return ResourceManager.GetString("CN_DISTRIBUTION_END_DT", resourceCulture);
            }
        }
        
        public static string CN_DISTRIBUTION_SMS_SIGNATURE {
            get {
                return ResourceManager.GetString("CN_DISTRIBUTION_SMS_SIGNATURE", resourceCulture);
            }
        }
        
        public static string CN_DISTRIBUTION_TEXT {
            get {
                return ResourceManager.GetString("CN_DISTRIBUTION_TEXT", resourceCulture);
            }
        }
        
        public static string CN_DRIVER_CALLSIGN {
            get {
                return ResourceManager.GetString("CN_DRIVER_CALLSIGN", resourceCulture);
            }
        }
        
        public static string CN_DRIVER_LOCK_DRIVER_LOCK_TYPE_NAME {
            get {
                return ResourceManager.GetString("CN_DRIVER_LOCK_DRIVER_LOCK_TYPE_NAME", resourceCulture);
            }
        }
        
        public static string CN_DRIVER_LOCK_DRIVER_LOCK_TYPE_NAME_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_DRIVER_LOCK_DRIVER_LOCK_TYPE_NAME_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_DRIVER_LOCK_LOCK_DT {
            get {
                return ResourceManager.GetString("CN_DRIVER_LOCK_LOCK_DT", resourceCulture);
            }
        }
        
        public static string CN_DRIVER_LOCK_LOCK_DT_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_DRIVER_LOCK_LOCK_DT_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_DRIVER_LOCK_LOCK_USER_NAME {
            get {
                return ResourceManager.GetString("CN_DRIVER_LOCK_LOCK_USER_NAME", resourceCulture);
            }
        }
        
        public static string CN_DRIVER_LOCK_LOCK_USER_NAME_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_DRIVER_LOCK_LOCK_USER_NAME_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_DRIVER_LOCK_UNLOCK_DT {
            get {
                return ResourceManager.GetString("CN_DRIVER_LOCK_UNLOCK_DT", resourceCulture);
            }
        }
        
        public static string CN_DRIVER_LOCK_UNLOCK_DT_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_DRIVER_LOCK_UNLOCK_DT_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_DRIVER_LOCK_UNLOCK_USER_NAME {
            get {
                return ResourceManager.GetString("CN_DRIVER_LOCK_UNLOCK_USER_NAME", resourceCulture);
            }
        }
        
        public static string CN_DRIVER_LOCK_UNLOCK_USER_NAME_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_DRIVER_LOCK_UNLOCK_USER_NAME_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_DRIVER_SHIFT_SCHEDULE_SHIFT_DRIVER {
            get {
                return ResourceManager.GetString("CN_DRIVER_SHIFT_SCHEDULE_SHIFT_DRIVER", resourceCulture);
            }
        }
        
        public static string CN_DRIVER_SHIFT_SCHEDULE_SHIFT_NAME {
            get {
                return ResourceManager.GetString("CN_DRIVER_SHIFT_SCHEDULE_SHIFT_NAME", resourceCulture);
            }
        }
        
        public static string CN_GLOBAL_CLIENT_TARIFF_AVERAGE_ORDER_SUM {
            get {
                return ResourceManager.GetString("CN_GLOBAL_CLIENT_TARIFF_AVERAGE_ORDER_SUM", resourceCulture);
            }
        }
        
        public static string CN_GLOBAL_CLIENT_TARIFF_AVERAGE_ORDER_SUM_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_GLOBAL_CLIENT_TARIFF_AVERAGE_ORDER_SUM_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_GLOBAL_CLIENT_TARIFF_COST_ADDITIONAL_ADDRESS {
            get {
                return ResourceManager.GetString("CN_GLOBAL_CLIENT_TARIFF_COST_ADDITIONAL_ADDRESS", resourceCulture);
            }
        }
        
        public static string CN_GLOBAL_CLIENT_TARIFF_COST_ADDITIONAL_ADDRESS_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_GLOBAL_CLIENT_TARIFF_COST_ADDITIONAL_ADDRESS_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_GLOBAL_CLIENT_TARIFF_COST_KM {
            get {
                return ResourceManager.GetString("CN_GLOBAL_CLIENT_TARIFF_COST_KM", resourceCulture);
            }
        }
        
        public static string CN_GLOBAL_CLIENT_TARIFF_COST_KM_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_GLOBAL_CLIENT_TARIFF_COST_KM_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_GLOBAL_CLIENT_TARIFF_COST_MIN {
            get {
                return ResourceManager.GetString("CN_GLOBAL_CLIENT_TARIFF_COST_MIN", resourceCulture);
            }
        }
        
        public static string CN_GLOBAL_CLIENT_TARIFF_COST_MIN_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_GLOBAL_CLIENT_TARIFF_COST_MIN_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_GLOBAL_CLIENT_TARIFF_MIN_ORDER_CLOSE_SUM_PRIORITY {
            get {
                return ResourceManager.GetString("CN_GLOBAL_CLIENT_TARIFF_MIN_ORDER_CLOSE_SUM_PRIORITY", resourceCulture);
            }
        }
        
        public static string CN_GLOBAL_CLIENT_TARIFF_MIN_ORDER_CLOSE_SUM_PRIORITY_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_GLOBAL_CLIENT_TARIFF_MIN_ORDER_CLOSE_SUM_PRIORITY_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_GLOBAL_CLIENT_TARIFF_MINIMUM_KM {
            get {
                return ResourceManager.GetString("CN_GLOBAL_CLIENT_TARIFF_MINIMUM_KM", resourceCulture);
            }
        }
        
        public static string CN_GLOBAL_CLIENT_TARIFF_MINIMUM_KM_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_GLOBAL_CLIENT_TARIFF_MINIMUM_KM_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_GLOBAL_CLIENT_TARIFF_MINIMUM_MIN {
            get {
                return ResourceManager.GetString("CN_GLOBAL_CLIENT_TARIFF_MINIMUM_MIN", resourceCulture);
            }
        }
        
        public static string CN_GLOBAL_CLIENT_TARIFF_MINIMUM_MIN_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_GLOBAL_CLIENT_TARIFF_MINIMUM_MIN_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_GLOBAL_CLIENT_TARIFF_MINIMUM_SUM {
            get {
                return ResourceManager.GetString("CN_GLOBAL_CLIENT_TARIFF_MINIMUM_SUM", resourceCulture);
            }
        }
        
        public static string CN_GLOBAL_CLIENT_TARIFF_MINIMUM_SUM_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_GLOBAL_CLIENT_TARIFF_MINIMUM_SUM_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT {
            get {
                return ResourceManager.GetString("CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT", resourceCulture);
            }
        }
        
        public static string CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT_PERCENT {
            get {
                return ResourceManager.GetString("CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT_PERCENT", resourceCulture);
            }
        }
        
        public static string CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT_PERCENT_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT_PERCENT_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_GLOBAL_CLIENT_TARIFF_ORGANIZATION {
            get {
                return ResourceManager.GetString("CN_GLOBAL_CLIENT_TARIFF_ORGANIZATION", resourceCulture);
            }
        }
        
        public static string CN_GLOBAL_CLIENT_TARIFF_SERVICE {
            get {
                return ResourceManager.GetString("CN_GLOBAL_CLIENT_TARIFF_SERVICE", resourceCulture);
            }
        }
        
        public static string CN_GLOBAL_CLIENT_TARIFF_USE_DOWN_TIME_BY_WAY {
            get {
                return ResourceManager.GetString("CN_GLOBAL_CLIENT_TARIFF_USE_DOWN_TIME_BY_WAY", resourceCulture);
            }
        }
        
        public static string CN_GLOBAL_CLIENT_TARIFF_USE_DOWN_TIME_BY_WAY_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_GLOBAL_CLIENT_TARIFF_USE_DOWN_TIME_BY_WAY_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_MESSAGE_CREATE_DT {
            get {
                return ResourceManager.GetString("CN_MESSAGE_CREATE_DT", resourceCulture);
            }
        }
        
        public static string CN_MESSAGE_FROM {
            get {
                return ResourceManager.GetString("CN_MESSAGE_FROM", resourceCulture);
            }
        }
        
        public static string CN_MESSAGE_FROM_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_MESSAGE_FROM_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_MESSAGE_STATUS {
            get {
                return ResourceManager.GetString("CN_MESSAGE_STATUS", resourceCulture);
            }
        }
        
        public static string CN_MESSAGE_STATUS_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_MESSAGE_STATUS_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_MESSAGE_TEXT {
            get {
                return ResourceManager.GetString("CN_MESSAGE_TEXT", resourceCulture);
            }
        }
        
        public static string CN_MESSAGE_TEXT_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_MESSAGE_TEXT_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_MESSAGE_TO {
            get {
                return ResourceManager.GetString("CN_MESSAGE_TO", resourceCulture);
            }
        }
        
        public static string CN_MESSAGE_TO_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_MESSAGE_TO_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_ORDER_ADDRESS_FROM {
            get {
                return ResourceManager.GetString("CN_ORDER_ADDRESS_FROM", resourceCulture);
            }
        }
        
        public static string CN_ORDER_ADDRESS_TO {
            get {
                return ResourceManager.GetString("CN_ORDER_ADDRESS_TO", resourceCulture);
            }
        }
        
        public static string CN_ORDER_CANCEL_DESCRIPTION {
            get {
                return ResourceManager.GetString("CN_ORDER_CANCEL_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string CN_ORDER_CANCEL_DESCRIPTION_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_ORDER_CANCEL_DESCRIPTION_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_ORDER_CAR {
            get {
                return ResourceManager.GetString("CN_ORDER_CAR", resourceCulture);
            }
        }
        
        public static string CN_ORDER_HISTORY_ACTION_NAME {
            get {
                return ResourceManager.GetString("CN_ORDER_HISTORY_ACTION_NAME", resourceCulture);
            }
        }
        
        public static string CN_ORDER_HISTORY_DATE_TIME {
            get {
                return ResourceManager.GetString("CN_ORDER_HISTORY_DATE_TIME", resourceCulture);
            }
        }
        
        public static string CN_ORDER_HISTORY_INFO {
            get {
                return ResourceManager.GetString("CN_ORDER_HISTORY_INFO", resourceCulture);
            }
        }
        
        public static string CN_ORDER_HISTORY_ORGANIZATION {
            get {
                return ResourceManager.GetString("CN_ORDER_HISTORY_ORGANIZATION", resourceCulture);
            }
        }
        
        public static string CN_ORDER_HISTORY_STATE_BEGIN {
            get {
                return ResourceManager.GetString("CN_ORDER_HISTORY_STATE_BEGIN", resourceCulture);
            }
        }
        
        public static string CN_ORDER_HISTORY_STATE_END {
            get {
                return ResourceManager.GetString("CN_ORDER_HISTORY_STATE_END", resourceCulture);
            }
        }
        
        public static string CN_ORDER_HISTORY_USER_NAME {
            get {
                return ResourceManager.GetString("CN_ORDER_HISTORY_USER_NAME", resourceCulture);
            }
        }
        
        public static string CN_ORDER_LAST_CHANGE_STATUS_DT {
            get {
                return ResourceManager.GetString("CN_ORDER_LAST_CHANGE_STATUS_DT", resourceCulture);
            }
        }
        
        public static string CN_ORDER_OFFICE {
            get {
                return ResourceManager.GetString("CN_ORDER_OFFICE", resourceCulture);
            }
        }
        
        public static string CN_ORDER_ORGANIZATION {
            get {
                return ResourceManager.GetString("CN_ORDER_ORGANIZATION", resourceCulture);
            }
        }
        
        public static string CN_ORDER_ORGANIZATION_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_ORDER_ORGANIZATION_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_ORDER_PAY_CONTRACTOR_NAME {
            get {
                return ResourceManager.GetString("CN_ORDER_PAY_CONTRACTOR_NAME", resourceCulture);
            }
        }
        
        public static string CN_ORDER_PAY_DT {
            get {
                return ResourceManager.GetString("CN_ORDER_PAY_DT", resourceCulture);
            }
        }
        
        public static string CN_ORDER_PAY_ORGANIZATION_NAME {
            get {
                return ResourceManager.GetString("CN_ORDER_PAY_ORGANIZATION_NAME", resourceCulture);
            }
        }
        
        public static string CN_ORDER_PAY_PAY_SUM {
            get {
                return ResourceManager.GetString("CN_ORDER_PAY_PAY_SUM", resourceCulture);
            }
        }
        
        public static string CN_ORDER_PAY_PAY_TEXT {
            get {
                return ResourceManager.GetString("CN_ORDER_PAY_PAY_TEXT", resourceCulture);
            }
        }
        
        public static string CN_ORDER_PAY_PAY_TYPE {
            get {
                return ResourceManager.GetString("CN_ORDER_PAY_PAY_TYPE", resourceCulture);
            }
        }
        
        public static string CN_ORDER_PAY_SUM {
            get {
                return ResourceManager.GetString("CN_ORDER_PAY_SUM", resourceCulture);
            }
        }
        
        public static string CN_ORDER_PAY_USER {
            get {
                return ResourceManager.GetString("CN_ORDER_PAY_USER", resourceCulture);
            }
        }
        
        public static string CN_ORDER_SERVICE {
            get {
                return ResourceManager.GetString("CN_ORDER_SERVICE", resourceCulture);
            }
        }
        
        public static string CN_ORDER_SERVICE_LEVEL {
            get {
                return ResourceManager.GetString("CN_ORDER_SERVICE_LEVEL", resourceCulture);
            }
        }
        
        public static string CN_ORDER_STATE_1 {
            get {
                return ResourceManager.GetString("CN_ORDER_STATE_1", resourceCulture);
            }
        }
        
        public static string CN_ORDER_STATE_1_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_ORDER_STATE_1_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_ORDER_STATE_2 {
            get {
                return ResourceManager.GetString("CN_ORDER_STATE_2", resourceCulture);
            }
        }
        
        public static string CN_ORDER_STATUS {
            get {
                return ResourceManager.GetString("CN_ORDER_STATUS", resourceCulture);
            }
        }
        
        public static string CN_ORDER_STATUS_SMS {
            get {
                return ResourceManager.GetString("CN_ORDER_STATUS_SMS", resourceCulture);
            }
        }
        
        public static string CN_ORDER_TIME_COUNTDOWN {
            get {
                return ResourceManager.GetString("CN_ORDER_TIME_COUNTDOWN", resourceCulture);
            }
        }
        
        public static string CN_ORDER_TIME_TO {
            get {
                return ResourceManager.GetString("CN_ORDER_TIME_TO", resourceCulture);
            }
        }
        
        public static string CN_ORDER_TIME_TO_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_ORDER_TIME_TO_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_ORGANIZATION_CALLSIGN {
            get {
                return ResourceManager.GetString("CN_ORGANIZATION_CALLSIGN", resourceCulture);
            }
        }
        
        public static string CN_ORGANIZATION_TARIFF_BEGIN_DT {
            get {
                return ResourceManager.GetString("CN_ORGANIZATION_TARIFF_BEGIN_DT", resourceCulture);
            }
        }
        
        public static string CN_ORGANIZATION_TARIFF_END_DT {
            get {
                return ResourceManager.GetString("CN_ORGANIZATION_TARIFF_END_DT", resourceCulture);
            }
        }
        
        public static string CN_ORGANIZATION_TARIFF_ITEM_BEGIN_DT {
            get {
                return ResourceManager.GetString("CN_ORGANIZATION_TARIFF_ITEM_BEGIN_DT", resourceCulture);
            }
        }
        
        public static string CN_ORGANIZATION_TARIFF_ITEM_END_DT {
            get {
                return ResourceManager.GetString("CN_ORGANIZATION_TARIFF_ITEM_END_DT", resourceCulture);
            }
        }
        
        public static string CN_ORGANIZATION_TARIFF_ITEM_TARIFF_PATTERN_NAME {
            get {
                return ResourceManager.GetString("CN_ORGANIZATION_TARIFF_ITEM_TARIFF_PATTERN_NAME", resourceCulture);
            }
        }
        
        public static string CN_ORGANIZATION_TARIFF_ITEM_VALUE {
            get {
                return ResourceManager.GetString("CN_ORGANIZATION_TARIFF_ITEM_VALUE", resourceCulture);
            }
        }
        
        public static string CN_ORGANIZATION_TARIFF_ITEM_VALUE_UNIT {
            get {
                return ResourceManager.GetString("CN_ORGANIZATION_TARIFF_ITEM_VALUE_UNIT", resourceCulture);
            }
        }
        
        public static string CN_ORGANIZATION_TARIFF_ITEM_VALUE_UNIT_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_ORGANIZATION_TARIFF_ITEM_VALUE_UNIT_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_ORGANIZATION_TARIFF_ORGANIZATION_NAME {
            get {
                return ResourceManager.GetString("CN_ORGANIZATION_TARIFF_ORGANIZATION_NAME", resourceCulture);
            }
        }
        
        public static string CN_ORGANIZATION_TARIFF_TARIFF_NAME {
            get {
                return ResourceManager.GetString("CN_ORGANIZATION_TARIFF_TARIFF_NAME", resourceCulture);
            }
        }
        
        public static string CN_PDA_PROFILE_CREATE_DT {
            get {
                return ResourceManager.GetString("CN_PDA_PROFILE_CREATE_DT", resourceCulture);
            }
        }
        
        public static string CN_PDA_PROFILE_CREATE_DT_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_PDA_PROFILE_CREATE_DT_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_PDA_PROFILE_DEVICE_ID {
            get {
                return ResourceManager.GetString("CN_PDA_PROFILE_DEVICE_ID", resourceCulture);
            }
        }
        
        public static string CN_PDA_PROFILE_DEVICE_ID_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_PDA_PROFILE_DEVICE_ID_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_PDA_PROFILE_IMEI {
            get {
                return ResourceManager.GetString("CN_PDA_PROFILE_IMEI", resourceCulture);
            }
        }
        
        public static string CN_PDA_PROFILE_IMEI_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_PDA_PROFILE_IMEI_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_PDA_PROFILE_MODEL {
            get {
                return ResourceManager.GetString("CN_PDA_PROFILE_MODEL", resourceCulture);
            }
        }
        
        public static string CN_PDA_PROFILE_MODEL_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_PDA_PROFILE_MODEL_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_PDA_PROFILE_OWNER_CREATE_DT {
            get {
                return ResourceManager.GetString("CN_PDA_PROFILE_OWNER_CREATE_DT", resourceCulture);
            }
        }
        
        public static string CN_PDA_PROFILE_OWNER_CREATE_DT_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_PDA_PROFILE_OWNER_CREATE_DT_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_PDA_PROFILE_OWNER_DRIVER_CAR {
            get {
                return ResourceManager.GetString("CN_PDA_PROFILE_OWNER_DRIVER_CAR", resourceCulture);
            }
        }
        
        public static string CN_PDA_PROFILE_OWNER_DRIVER_CAR_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_PDA_PROFILE_OWNER_DRIVER_CAR_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_PDA_PROFILE_PDA_PHONE_TYPE {
            get {
                return ResourceManager.GetString("CN_PDA_PROFILE_PDA_PHONE_TYPE", resourceCulture);
            }
        }
        
        public static string CN_PDA_PROFILE_PDA_PHONE_TYPE_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_PDA_PROFILE_PDA_PHONE_TYPE_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_PDA_PROFILE_PDA_PROFILE_ALIAS {
            get {
                return ResourceManager.GetString("CN_PDA_PROFILE_PDA_PROFILE_ALIAS", resourceCulture);
            }
        }
        
        public static string CN_PDA_PROFILE_PHONE_NUMBER {
            get {
                return ResourceManager.GetString("CN_PDA_PROFILE_PHONE_NUMBER", resourceCulture);
            }
        }
        
        public static string CN_PDA_PROFILE_PHONE_NUMBER_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_PDA_PROFILE_PHONE_NUMBER_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_PHONE_NUMBER {
            get {
                return ResourceManager.GetString("CN_PHONE_NUMBER", resourceCulture);
            }
        }
        
        public static string CN_RENT_COST_BEGIN_DT {
            get {
                return ResourceManager.GetString("CN_RENT_COST_BEGIN_DT", resourceCulture);
            }
        }
        
        public static string CN_RENT_COST_BEGIN_DT_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_RENT_COST_BEGIN_DT_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_RENT_COST_CAR {
            get {
                return ResourceManager.GetString("CN_RENT_COST_CAR", resourceCulture);
            }
        }
        
        public static string CN_RENT_COST_COST_GROUP {
            get {
                return ResourceManager.GetString("CN_RENT_COST_COST_GROUP", resourceCulture);
            }
        }
        
        public static string CN_RENT_COST_COST_GROUP_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_RENT_COST_COST_GROUP_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_RENT_COST_END_DT {
            get {
                return ResourceManager.GetString("CN_RENT_COST_END_DT", resourceCulture);
            }
        }
        
        public static string CN_RENT_COST_END_DT_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_RENT_COST_END_DT_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_RENT_COST_UNIT {
            get {
                return ResourceManager.GetString("CN_RENT_COST_UNIT", resourceCulture);
            }
        }
        
        public static string CN_RENT_COST_UNIT_COUNT {
            get {
                return ResourceManager.GetString("CN_RENT_COST_UNIT_COUNT", resourceCulture);
            }
        }
        
        public static string CN_RENT_COST_UNIT_COUNT_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_RENT_COST_UNIT_COUNT_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_RENT_COST_UNIT_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_RENT_COST_UNIT_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_RENT_COST_VALUE {
            get {
                return ResourceManager.GetString("CN_RENT_COST_VALUE", resourceCulture);
            }
        }
        
        public static string CN_RENT_COST_VALUE_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_RENT_COST_VALUE_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_SELL_SHIFT_DRIVER {
            get {
                return ResourceManager.GetString("CN_SELL_SHIFT_DRIVER", resourceCulture);
            }
        }
        
        public static string CN_SELL_SHIFT_SELL_DATE {
            get {
                return ResourceManager.GetString("CN_SELL_SHIFT_SELL_DATE", resourceCulture);
            }
        }
        
        public static string CN_SELL_SHIFT_SELL_DATE_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_SELL_SHIFT_SELL_DATE_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_SELL_SHIFT_SHIFT_DATE {
            get {
                return ResourceManager.GetString("CN_SELL_SHIFT_SHIFT_DATE", resourceCulture);
            }
        }
        
        public static string CN_SELL_SHIFT_SHIFT_NAME {
            get {
                return ResourceManager.GetString("CN_SELL_SHIFT_SHIFT_NAME", resourceCulture);
            }
        }
        
        public static string CN_SELL_SHIFT_SHIFT_STATUS {
            get {
                return ResourceManager.GetString("CN_SELL_SHIFT_SHIFT_STATUS", resourceCulture);
            }
        }
        
        public static string CN_SELL_SHIFT_USER_NAME {
            get {
                return ResourceManager.GetString("CN_SELL_SHIFT_USER_NAME", resourceCulture);
            }
        }
        
        public static string CN_SELL_SHIFT_USER_NAME_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_SELL_SHIFT_USER_NAME_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_SHIFT_ADVANCE_ORDER_DELAY {
            get {
                return ResourceManager.GetString("CN_SHIFT_ADVANCE_ORDER_DELAY", resourceCulture);
            }
        }
        
        public static string CN_SHIFT_ADVANCE_ORDER_DELAY_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_SHIFT_ADVANCE_ORDER_DELAY_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_SHIFT_BARTER_ORDER_DELAY {
            get {
                return ResourceManager.GetString("CN_SHIFT_BARTER_ORDER_DELAY", resourceCulture);
            }
        }
        
        public static string CN_SHIFT_BARTER_ORDER_DELAY_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_SHIFT_BARTER_ORDER_DELAY_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_SHIFT_FINISH_DATE {
            get {
                return ResourceManager.GetString("CN_SHIFT_FINISH_DATE", resourceCulture);
            }
        }
        
        public static string CN_SHIFT_FINISH_DATE_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_SHIFT_FINISH_DATE_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_SHIFT_ORDER_DELAY {
            get {
                return ResourceManager.GetString("CN_SHIFT_ORDER_DELAY", resourceCulture);
            }
        }
        
        public static string CN_SHIFT_ORDER_DELAY_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_SHIFT_ORDER_DELAY_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_SHIFT_PERIOD {
            get {
                return ResourceManager.GetString("CN_SHIFT_PERIOD", resourceCulture);
            }
        }
        
        public static string CN_SHIFT_SERVICE_COST {
            get {
                return ResourceManager.GetString("CN_SHIFT_SERVICE_COST", resourceCulture);
            }
        }
        
        public static string CN_SHIFT_SHIFT_COST {
            get {
                return ResourceManager.GetString("CN_SHIFT_SHIFT_COST", resourceCulture);
            }
        }
        
        public static string CN_SHIFT_SHIFT_COST_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_SHIFT_SHIFT_COST_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_SHIFT_SHIFT_DURATION {
            get {
                return ResourceManager.GetString("CN_SHIFT_SHIFT_DURATION", resourceCulture);
            }
        }
        
        public static string CN_SHIFT_SHIFT_DURATION_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_SHIFT_SHIFT_DURATION_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_SHIFT_SHIFT_FLAG_1 {
            get {
                return ResourceManager.GetString("CN_SHIFT_SHIFT_FLAG_1", resourceCulture);
            }
        }
        
        public static string CN_SHIFT_SHIFT_FLAG_1_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_SHIFT_SHIFT_FLAG_1_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_SHIFT_SHIFT_FLAG_2 {
            get {
                return ResourceManager.GetString("CN_SHIFT_SHIFT_FLAG_2", resourceCulture);
            }
        }
        
        public static string CN_SHIFT_SHIFT_FLAG_2_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_SHIFT_SHIFT_FLAG_2_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_SHIFT_SHIFT_FLAG_4 {
            get {
                return ResourceManager.GetString("CN_SHIFT_SHIFT_FLAG_4", resourceCulture);
            }
        }
        
        public static string CN_SHIFT_SHIFT_FLAG_4_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_SHIFT_SHIFT_FLAG_4_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_SHIFT_SHIFT_NAME {
            get {
                return ResourceManager.GetString("CN_SHIFT_SHIFT_NAME", resourceCulture);
            }
        }
        
        public static string CN_SHIFT_SHIFT_NAME_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_SHIFT_SHIFT_NAME_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_SHIFT_SHIFT_TIME {
            get {
                return ResourceManager.GetString("CN_SHIFT_SHIFT_TIME", resourceCulture);
            }
        }
        
        public static string CN_SHIFT_SHIFT_TIME_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_SHIFT_SHIFT_TIME_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_SHIFT_START_DATE {
            get {
                return ResourceManager.GetString("CN_SHIFT_START_DATE", resourceCulture);
            }
        }
        
        public static string CN_SHIFT_START_DATE_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_SHIFT_START_DATE_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_SHIFT_TRADE_ORDER_DELAY {
            get {
                return ResourceManager.GetString("CN_SHIFT_TRADE_ORDER_DELAY", resourceCulture);
            }
        }
        
        public static string CN_SHIFT_TRADE_ORDER_DELAY_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_SHIFT_TRADE_ORDER_DELAY_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_SHIFT_WEEK_DAYS {
            get {
                return ResourceManager.GetString("CN_SHIFT_WEEK_DAYS", resourceCulture);
            }
        }
        
        public static string CN_STAFF_HISTORY_ACCEPT_DT {
            get {
                return ResourceManager.GetString("CN_STAFF_HISTORY_ACCEPT_DT", resourceCulture);
            }
        }
        
        public static string CN_STAFF_HISTORY_BIRTH_DATE_EQUAL {
            get {
                return ResourceManager.GetString("CN_STAFF_HISTORY_BIRTH_DATE_EQUAL", resourceCulture);
            }
        }
        
        public static string CN_STAFF_HISTORY_DISMISS_DT {
            get {
                return ResourceManager.GetString("CN_STAFF_HISTORY_DISMISS_DT", resourceCulture);
            }
        }
        
        public static string CN_STAFF_HISTORY_DISMISS_INFO {
            get {
                return ResourceManager.GetString("CN_STAFF_HISTORY_DISMISS_INFO", resourceCulture);
            }
        }
        
        public static string CN_STAFF_HISTORY_DISMISS_TYPE {
            get {
                return ResourceManager.GetString("CN_STAFF_HISTORY_DISMISS_TYPE", resourceCulture);
            }
        }
        
        public static string CN_STAFF_HISTORY_DOC_DATE_EQUAL {
            get {
                return ResourceManager.GetString("CN_STAFF_HISTORY_DOC_DATE_EQUAL", resourceCulture);
            }
        }
        
        public static string CN_STAFF_HISTORY_DOC_NUM_EQUAL {
            get {
                return ResourceManager.GetString("CN_STAFF_HISTORY_DOC_NUM_EQUAL", resourceCulture);
            }
        }
        
        public static string CN_STAFF_HISTORY_DOC_SER_EQUAL {
            get {
                return ResourceManager.GetString("CN_STAFF_HISTORY_DOC_SER_EQUAL", resourceCulture);
            }
        }
        
        public static string CN_STAFF_HISTORY_FIRST_NAME_EQUAL {
            get {
                return ResourceManager.GetString("CN_STAFF_HISTORY_FIRST_NAME_EQUAL", resourceCulture);
            }
        }
        
        public static string CN_STAFF_HISTORY_LAST_NAME_EQUAL {
            get {
                return ResourceManager.GetString("CN_STAFF_HISTORY_LAST_NAME_EQUAL", resourceCulture);
            }
        }
        
        public static string CN_STAFF_HISTORY_MIDDLE_NAME_EQUAL {
            get {
                return ResourceManager.GetString("CN_STAFF_HISTORY_MIDDLE_NAME_EQUAL", resourceCulture);
            }
        }
        
        public static string CN_STAFF_HISTORY_ORGANIZATION {
            get {
                return ResourceManager.GetString("CN_STAFF_HISTORY_ORGANIZATION", resourceCulture);
            }
        }
        
        public static string CN_STAFF_HISTORY_ORGANIZATION_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_STAFF_HISTORY_ORGANIZATION_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_STAFF_HISTORY_PENSION_INSURANCE_EQUAL {
            get {
                return ResourceManager.GetString("CN_STAFF_HISTORY_PENSION_INSURANCE_EQUAL", resourceCulture);
            }
        }
        
        public static string CN_STAFF_HISTORY_TAX_NUM_EQUAL {
            get {
                return ResourceManager.GetString("CN_STAFF_HISTORY_TAX_NUM_EQUAL", resourceCulture);
            }
        }
        
        public static string CN_STAFF_PAY_DT {
            get {
                return ResourceManager.GetString("CN_STAFF_PAY_DT", resourceCulture);
            }
        }
        
        public static string CN_STAFF_PAY_PAY_SUM_CR {
            get {
                return ResourceManager.GetString("CN_STAFF_PAY_PAY_SUM_CR", resourceCulture);
            }
        }
        
        public static string CN_STAFF_PAY_PAY_SUM_CR_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_STAFF_PAY_PAY_SUM_CR_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_STAFF_PAY_PAY_SUM_DB {
            get {
                return ResourceManager.GetString("CN_STAFF_PAY_PAY_SUM_DB", resourceCulture);
            }
        }
        
        public static string CN_STAFF_PAY_PAY_SUM_DB_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_STAFF_PAY_PAY_SUM_DB_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_STAFF_PAY_PAY_TEXT {
            get {
                return ResourceManager.GetString("CN_STAFF_PAY_PAY_TEXT", resourceCulture);
            }
        }
        
        public static string CN_STAFF_PAY_PAY_TYPE {
            get {
                return ResourceManager.GetString("CN_STAFF_PAY_PAY_TYPE", resourceCulture);
            }
        }
        
        public static string CN_STAFF_PAY_SALDO_BEGIN {
            get {
                return ResourceManager.GetString("CN_STAFF_PAY_SALDO_BEGIN", resourceCulture);
            }
        }
        
        public static string CN_STAFF_PAY_SALDO_BEGIN_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_STAFF_PAY_SALDO_BEGIN_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_STAFF_PAY_SALDO_END {
            get {
                return ResourceManager.GetString("CN_STAFF_PAY_SALDO_END", resourceCulture);
            }
        }
        
        public static string CN_STAFF_PAY_SALDO_END_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_STAFF_PAY_SALDO_END_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_STAFF_PAY_USER {
            get {
                return ResourceManager.GetString("CN_STAFF_PAY_USER", resourceCulture);
            }
        }
        
        public static string CN_STAFF_RENT_BEGIN_DT {
            get {
                return ResourceManager.GetString("CN_STAFF_RENT_BEGIN_DT", resourceCulture);
            }
        }
        
        public static string CN_STAFF_RENT_BEGIN_DT_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_STAFF_RENT_BEGIN_DT_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_STAFF_RENT_CAR {
            get {
                return ResourceManager.GetString("CN_STAFF_RENT_CAR", resourceCulture);
            }
        }
        
        public static string CN_STAFF_RENT_CAR_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_STAFF_RENT_CAR_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_STAFF_RENT_END_DT {
            get {
                return ResourceManager.GetString("CN_STAFF_RENT_END_DT", resourceCulture);
            }
        }
        
        public static string CN_STAFF_RENT_END_DT_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_STAFF_RENT_END_DT_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_STAFF_RENT_STAFF {
            get {
                return ResourceManager.GetString("CN_STAFF_RENT_STAFF", resourceCulture);
            }
        }
        
        public static string CN_STAFF_RENT_STAFF_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_STAFF_RENT_STAFF_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_TARIFF_QUICK_ADDRESS_COST_2 {
            get {
                return ResourceManager.GetString("CN_TARIFF_QUICK_ADDRESS_COST_2", resourceCulture);
            }
        }
        
        public static string CN_TARIFF_QUICK_ADDRESS_COST_2_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_TARIFF_QUICK_ADDRESS_COST_2_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_TARIFF_QUICK_ADDRESS_COST_PROVIDING {
            get {
                return ResourceManager.GetString("CN_TARIFF_QUICK_ADDRESS_COST_PROVIDING", resourceCulture);
            }
        }
        
        public static string CN_TARIFF_QUICK_ADDRESS_COST_PROVIDING_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_TARIFF_QUICK_ADDRESS_COST_PROVIDING_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_TARIFF_QUICK_ADDRESS_COST_RELEASE {
            get {
                return ResourceManager.GetString("CN_TARIFF_QUICK_ADDRESS_COST_RELEASE", resourceCulture);
            }
        }
        
        public static string CN_TARIFF_QUICK_ADDRESS_COST_RELEASE_TOOLTIP {
            get {
                return ResourceManager.GetString("CN_TARIFF_QUICK_ADDRESS_COST_RELEASE_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CN_TARIFF_QUICK_ADDRESS_QUICK_ADDRESS_NAME {
            get {
                return ResourceManager.GetString("CN_TARIFF_QUICK_ADDRESS_QUICK_ADDRESS_NAME", resourceCulture);
            }
        }
        
        public static string PR_CN_ADDRESS_QUICK_ADDRESS {
            get {
                return ResourceManager.GetString("PR_CN_ADDRESS_QUICK_ADDRESS", resourceCulture);
            }
        }
        
        public static string PR_CN_ADDRESS_QUICK_CAPTION {
            get {
                return ResourceManager.GetString("PR_CN_ADDRESS_QUICK_CAPTION", resourceCulture);
            }
        }
        
        public static string PR_CN_ADDRESS_QUICK_DELETE_STRING {
            get {
                return ResourceManager.GetString("PR_CN_ADDRESS_QUICK_DELETE_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_ADDRESS_QUICK_LOCK_STRING {
            get {
                return ResourceManager.GetString("PR_CN_ADDRESS_QUICK_LOCK_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_ADDRESS_QUICK_NEW_STRING {
            get {
                return ResourceManager.GetString("PR_CN_ADDRESS_QUICK_NEW_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_ADDRESS_QUICK_STRING {
            get {
                return ResourceManager.GetString("PR_CN_ADDRESS_QUICK_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_ADDRESS_QUICK_UNLOCK_STRING {
            get {
                return ResourceManager.GetString("PR_CN_ADDRESS_QUICK_UNLOCK_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_CALL_OFFICE_CAPTION {
            get {
                return ResourceManager.GetString("PR_CN_CALL_OFFICE_CAPTION", resourceCulture);
            }
        }
        
        public static string PR_CN_CALL_OFFICE_DELETE_STRING {
            get {
                return ResourceManager.GetString("PR_CN_CALL_OFFICE_DELETE_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_CALL_OFFICE_NEW_STRING {
            get {
                return ResourceManager.GetString("PR_CN_CALL_OFFICE_NEW_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_CALL_OFFICE_PRIORITY_STRING {
            get {
                return ResourceManager.GetString("PR_CN_CALL_OFFICE_PRIORITY_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_CALL_OFFICE_STRING {
            get {
                return ResourceManager.GetString("PR_CN_CALL_OFFICE_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_CALLSIGN_CAPTION {
            get {
                return ResourceManager.GetString("PR_CN_CALLSIGN_CAPTION", resourceCulture);
            }
        }
        
        public static string PR_CN_CALLSIGN_NEW_STRING {
            get {
                return ResourceManager.GetString("PR_CN_CALLSIGN_NEW_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_CALLSIGN_STRING {
            get {
                return ResourceManager.GetString("PR_CN_CALLSIGN_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_CAR_BRAND_STRING {
            get {
                return ResourceManager.GetString("PR_CN_CAR_BRAND_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_CAR_CAPTION {
            get {
                return ResourceManager.GetString("PR_CN_CAR_CAPTION", resourceCulture);
            }
        }
        
        public static string PR_CN_CAR_COLOR_STRING {
            get {
                return ResourceManager.GetString("PR_CN_CAR_COLOR_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_CAR_DELETE_STRING {
            get {
                return ResourceManager.GetString("PR_CN_CAR_DELETE_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_CAR_IS_DEFAULT_STRING {
            get {
                return ResourceManager.GetString("PR_CN_CAR_IS_DEFAULT_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_CAR_MODEL_CAPTION {
            get {
                return ResourceManager.GetString("PR_CN_CAR_MODEL_CAPTION", resourceCulture);
            }
        }
        
        public static string PR_CN_CAR_MODEL_CAR_CLASS {
            get {
                return ResourceManager.GetString("PR_CN_CAR_MODEL_CAR_CLASS", resourceCulture);
            }
        }
        
        public static string PR_CN_CAR_MODEL_STRING {
            get {
                return ResourceManager.GetString("PR_CN_CAR_MODEL_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_CAR_NEW_STRING {
            get {
                return ResourceManager.GetString("PR_CN_CAR_NEW_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_CAR_REF_CAPTION {
            get {
                return ResourceManager.GetString("PR_CN_CAR_REF_CAPTION", resourceCulture);
            }
        }
        
        public static string PR_CN_CAR_STRING {
            get {
                return ResourceManager.GetString("PR_CN_CAR_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_CONTRACTOR_CAPTION {
            get {
                return ResourceManager.GetString("PR_CN_CONTRACTOR_CAPTION", resourceCulture);
            }
        }
        
        public static string PR_CN_CONTRACTOR_DELETE_STRING {
            get {
                return ResourceManager.GetString("PR_CN_CONTRACTOR_DELETE_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_CONTRACTOR_LOCK_STRING {
            get {
                return ResourceManager.GetString("PR_CN_CONTRACTOR_LOCK_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_CONTRACTOR_NEW_STRING {
            get {
                return ResourceManager.GetString("PR_CN_CONTRACTOR_NEW_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_CONTRACTOR_SERVICE {
            get {
                return ResourceManager.GetString("PR_CN_CONTRACTOR_SERVICE", resourceCulture);
            }
        }
        
        public static string PR_CN_CONTRACTOR_STRING {
            get {
                return ResourceManager.GetString("PR_CN_CONTRACTOR_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_CONTRACTOR_UNLOCK_STRING {
            get {
                return ResourceManager.GetString("PR_CN_CONTRACTOR_UNLOCK_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_COST_GROUP_CAPTION {
            get {
                return ResourceManager.GetString("PR_CN_COST_GROUP_CAPTION", resourceCulture);
            }
        }
        
        public static string PR_CN_COST_GROUP_DELETE_STRING {
            get {
                return ResourceManager.GetString("PR_CN_COST_GROUP_DELETE_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_COST_GROUP_NAME {
            get {
                return ResourceManager.GetString("PR_CN_COST_GROUP_NAME", resourceCulture);
            }
        }
        
        public static string PR_CN_COST_GROUP_NEW_STRING {
            get {
                return ResourceManager.GetString("PR_CN_COST_GROUP_NEW_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_DRIVER_CALLSIGN_STRING {
            get {
                return ResourceManager.GetString("PR_CN_DRIVER_CALLSIGN_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_DRIVER_CAPTION {
            get {
                return ResourceManager.GetString("PR_CN_DRIVER_CAPTION", resourceCulture);
            }
        }
        
        public static string PR_CN_DRIVER_NEW_STRING {
            get {
                return ResourceManager.GetString("PR_CN_DRIVER_NEW_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_DRIVER_SHIFT_CAPTION {
            get {
                return ResourceManager.GetString("PR_CN_DRIVER_SHIFT_CAPTION", resourceCulture);
            }
        }
        
        public static string PR_CN_DRIVER_STRING {
            get {
                return ResourceManager.GetString("PR_CN_DRIVER_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_EXPORT_EXCEL {
            get {
                return ResourceManager.GetString("PR_CN_EXPORT_EXCEL", resourceCulture);
            }
        }
        
        public static string PR_CN_FILTER_RESET {
            get {
                return ResourceManager.GetString("PR_CN_FILTER_RESET", resourceCulture);
            }
        }
        
        public static string PR_CN_FILTER_RESET_CAPTION {
            get {
                return ResourceManager.GetString("PR_CN_FILTER_RESET_CAPTION", resourceCulture);
            }
        }
        
        public static string PR_CN_OFFICE_CAPTION {
            get {
                return ResourceManager.GetString("PR_CN_OFFICE_CAPTION", resourceCulture);
            }
        }
        
        public static string PR_CN_OFFICE_DELETE_STRING {
            get {
                return ResourceManager.GetString("PR_CN_OFFICE_DELETE_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_OFFICE_NEW_STRING {
            get {
                return ResourceManager.GetString("PR_CN_OFFICE_NEW_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_OFFICE_PHONE_CAPTION {
            get {
                return ResourceManager.GetString("PR_CN_OFFICE_PHONE_CAPTION", resourceCulture);
            }
        }
        
        public static string PR_CN_OFFICE_PHONE_NEW_STRING {
            get {
                return ResourceManager.GetString("PR_CN_OFFICE_PHONE_NEW_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_OFFICE_PHONE_STRING {
            get {
                return ResourceManager.GetString("PR_CN_OFFICE_PHONE_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_OFFICE_PRIORITY_STRING {
            get {
                return ResourceManager.GetString("PR_CN_OFFICE_PRIORITY_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_OFFICE_PRIORITY_TOOLTIP_STRING {
            get {
                return ResourceManager.GetString("PR_CN_OFFICE_PRIORITY_TOOLTIP_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_OFFICE_SERVICE_ALLOWABLE {
            get {
                return ResourceManager.GetString("PR_CN_OFFICE_SERVICE_ALLOWABLE", resourceCulture);
            }
        }
        
        public static string PR_CN_OFFICE_SERVICE_ALLOWABLE_TOOLTIP {
            get {
                return ResourceManager.GetString("PR_CN_OFFICE_SERVICE_ALLOWABLE_TOOLTIP", resourceCulture);
            }
        }
        
        public static string PR_CN_OFFICE_SERVICE_CAR_CLASS {
            get {
                return ResourceManager.GetString("PR_CN_OFFICE_SERVICE_CAR_CLASS", resourceCulture);
            }
        }
        
        public static string PR_CN_OFFICE_SERVICE_CAR_CLASS_TOOLTIP {
            get {
                return ResourceManager.GetString("PR_CN_OFFICE_SERVICE_CAR_CLASS_TOOLTIP", resourceCulture);
            }
        }
        
        public static string PR_CN_OFFICE_STRING {
            get {
                return ResourceManager.GetString("PR_CN_OFFICE_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_ORGANIZATION_CALLSIGN {
            get {
                return ResourceManager.GetString("PR_CN_ORGANIZATION_CALLSIGN", resourceCulture);
            }
        }
        
        public static string PR_CN_ORGANIZATION_CAPTION {
            get {
                return ResourceManager.GetString("PR_CN_ORGANIZATION_CAPTION", resourceCulture);
            }
        }
        
        public static string PR_CN_ORGANIZATION_CITY {
            get {
                return ResourceManager.GetString("PR_CN_ORGANIZATION_CITY", resourceCulture);
            }
        }
        
        public static string PR_CN_ORGANIZATION_DELETE_STRING {
            get {
                return ResourceManager.GetString("PR_CN_ORGANIZATION_DELETE_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_ORGANIZATION_NEW_STRING {
            get {
                return ResourceManager.GetString("PR_CN_ORGANIZATION_NEW_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_ORGANIZATION_ONLY_IS_AUTO {
            get {
                return ResourceManager.GetString("PR_CN_ORGANIZATION_ONLY_IS_AUTO", resourceCulture);
            }
        }
        
        public static string PR_CN_ORGANIZATION_ORDER_BUY_COST {
            get {
                return ResourceManager.GetString("PR_CN_ORGANIZATION_ORDER_BUY_COST", resourceCulture);
            }
        }
        
        public static string PR_CN_ORGANIZATION_PHONE_CAPTION {
            get {
                return ResourceManager.GetString("PR_CN_ORGANIZATION_PHONE_CAPTION", resourceCulture);
            }
        }
        
        public static string PR_CN_ORGANIZATION_PHONE_DELETE_STRING {
            get {
                return ResourceManager.GetString("PR_CN_ORGANIZATION_PHONE_DELETE_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_ORGANIZATION_PHONE_NEW_STRING {
            get {
                return ResourceManager.GetString("PR_CN_ORGANIZATION_PHONE_NEW_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_ORGANIZATION_PHONE_STRING {
            get {
                return ResourceManager.GetString("PR_CN_ORGANIZATION_PHONE_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_ORGANIZATION_SETTLEMENT {
            get {
                return ResourceManager.GetString("PR_CN_ORGANIZATION_SETTLEMENT", resourceCulture);
            }
        }
        
        public static string PR_CN_ORGANIZATION_STATUS {
            get {
                return ResourceManager.GetString("PR_CN_ORGANIZATION_STATUS", resourceCulture);
            }
        }
        
        public static string PR_CN_ORGANIZATION_STRING {
            get {
                return ResourceManager.GetString("PR_CN_ORGANIZATION_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_ORGANIZATION_TARIFF {
            get {
                return ResourceManager.GetString("PR_CN_ORGANIZATION_TARIFF", resourceCulture);
            }
        }
        
        public static string PR_CN_ORGANIZATION_TARIFF_DELAY {
            get {
                return ResourceManager.GetString("PR_CN_ORGANIZATION_TARIFF_DELAY", resourceCulture);
            }
        }
        
        public static string PR_CN_PERIOD_PAYMENT_CAPTION {
            get {
                return ResourceManager.GetString("PR_CN_PERIOD_PAYMENT_CAPTION", resourceCulture);
            }
        }
        
        public static string PR_CN_PERIOD_PAYMENT_DELETE_STRING {
            get {
                return ResourceManager.GetString("PR_CN_PERIOD_PAYMENT_DELETE_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_PERIOD_PAYMENT_IS_FIXEDSUM {
            get {
                return ResourceManager.GetString("PR_CN_PERIOD_PAYMENT_IS_FIXEDSUM", resourceCulture);
            }
        }
        
        public static string PR_CN_PERIOD_PAYMENT_IS_PREPAYMENT {
            get {
                return ResourceManager.GetString("PR_CN_PERIOD_PAYMENT_IS_PREPAYMENT", resourceCulture);
            }
        }
        
        public static string PR_CN_PERIOD_PAYMENT_NAME {
            get {
                return ResourceManager.GetString("PR_CN_PERIOD_PAYMENT_NAME", resourceCulture);
            }
        }
        
        public static string PR_CN_PERIOD_PAYMENT_NEW_STRING {
            get {
                return ResourceManager.GetString("PR_CN_PERIOD_PAYMENT_NEW_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_PERIOD_PAYMENT_PAY_SUM {
            get {
                return ResourceManager.GetString("PR_CN_PERIOD_PAYMENT_PAY_SUM", resourceCulture);
            }
        }
        
        public static string PR_CN_PERIOD_PAYMENT_PERIOD_UNIT {
            get {
                return ResourceManager.GetString("PR_CN_PERIOD_PAYMENT_PERIOD_UNIT", resourceCulture);
            }
        }
        
        public static string PR_CN_PERIOD_PAYMENT_START_DATE {
            get {
                return ResourceManager.GetString("PR_CN_PERIOD_PAYMENT_START_DATE", resourceCulture);
            }
        }
        
        public static string PR_CN_PHONE_CAPTION {
            get {
                return ResourceManager.GetString("PR_CN_PHONE_CAPTION", resourceCulture);
            }
        }
        
        public static string PR_CN_PHONE_CUSTOMER_BIRTH_DATE {
            get {
                return ResourceManager.GetString("PR_CN_PHONE_CUSTOMER_BIRTH_DATE", resourceCulture);
            }
        }
        
        public static string PR_CN_PHONE_CUSTOMER_NAME {
            get {
                return ResourceManager.GetString("PR_CN_PHONE_CUSTOMER_NAME", resourceCulture);
            }
        }
        
        public static string PR_CN_PHONE_NEW_STRING {
            get {
                return ResourceManager.GetString("PR_CN_PHONE_NEW_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_PHONE_STRING {
            get {
                return ResourceManager.GetString("PR_CN_PHONE_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_REFERRER {
            get {
                return ResourceManager.GetString("PR_CN_REFERRER", resourceCulture);
            }
        }
        
        public static string PR_CN_REFERRER_CODE {
            get {
                return ResourceManager.GetString("PR_CN_REFERRER_CODE", resourceCulture);
            }
        }
        
        public static string PR_CN_REFERRER_LINK {
            get {
                return ResourceManager.GetString("PR_CN_REFERRER_LINK", resourceCulture);
            }
        }
        
        public static string PR_CN_REFERRER_LINK_COPY {
            get {
                return ResourceManager.GetString("PR_CN_REFERRER_LINK_COPY", resourceCulture);
            }
        }
        
        public static string PR_CN_ROW_COUNT {
            get {
                return ResourceManager.GetString("PR_CN_ROW_COUNT", resourceCulture);
            }
        }
        
        public static string PR_CN_STAFF_ACCESS_SHIFT_STRING {
            get {
                return ResourceManager.GetString("PR_CN_STAFF_ACCESS_SHIFT_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_STAFF_CAPTION {
            get {
                return ResourceManager.GetString("PR_CN_STAFF_CAPTION", resourceCulture);
            }
        }
        
        public static string PR_CN_STAFF_CAPTION_LOCKS {
            get {
                return ResourceManager.GetString("PR_CN_STAFF_CAPTION_LOCKS", resourceCulture);
            }
        }
        
        public static string PR_CN_STAFF_CAPTION_PDA {
            get {
                return ResourceManager.GetString("PR_CN_STAFF_CAPTION_PDA", resourceCulture);
            }
        }
        
        public static string PR_CN_STAFF_DENIED_SHIFT_STRING {
            get {
                return ResourceManager.GetString("PR_CN_STAFF_DENIED_SHIFT_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_STAFF_DISMISS_STRING {
            get {
                return ResourceManager.GetString("PR_CN_STAFF_DISMISS_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_STAFF_IS_OWNER_STRING {
            get {
                return ResourceManager.GetString("PR_CN_STAFF_IS_OWNER_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_STAFF_LOCK_STRING {
            get {
                return ResourceManager.GetString("PR_CN_STAFF_LOCK_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_STAFF_NEW_DRIVER_STRING {
            get {
                return ResourceManager.GetString("PR_CN_STAFF_NEW_DRIVER_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_STAFF_NEW_STRING {
            get {
                return ResourceManager.GetString("PR_CN_STAFF_NEW_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_STAFF_PERIOD_PAYMENT_BEGIN_DATE {
            get {
                return ResourceManager.GetString("PR_CN_STAFF_PERIOD_PAYMENT_BEGIN_DATE", resourceCulture);
            }
        }
        
        public static string PR_CN_STAFF_PERIOD_PAYMENT_DELETE_STRING {
            get {
                return ResourceManager.GetString("PR_CN_STAFF_PERIOD_PAYMENT_DELETE_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_STAFF_PERIOD_PAYMENT_END_DATE {
            get {
                return ResourceManager.GetString("PR_CN_STAFF_PERIOD_PAYMENT_END_DATE", resourceCulture);
            }
        }
        
        public static string PR_CN_STAFF_PERIOD_PAYMENT_NEW_STRING {
            get {
                return ResourceManager.GetString("PR_CN_STAFF_PERIOD_PAYMENT_NEW_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_STAFF_PERIOD_PAYMENT_PERIOD_PAYMENT_NAME {
            get {
                return ResourceManager.GetString("PR_CN_STAFF_PERIOD_PAYMENT_PERIOD_PAYMENT_NAME", resourceCulture);
            }
        }
        
        public static string PR_CN_STAFF_STRING {
            get {
                return ResourceManager.GetString("PR_CN_STAFF_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_STAFF_UNDISMISS_STRING {
            get {
                return ResourceManager.GetString("PR_CN_STAFF_UNDISMISS_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_STAFF_UNLOCK_STRING {
            get {
                return ResourceManager.GetString("PR_CN_STAFF_UNLOCK_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_STAFF_USER_PHONE_STRING {
            get {
                return ResourceManager.GetString("PR_CN_STAFF_USER_PHONE_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_STAFF_USER_ROLE_NAME_STRING {
            get {
                return ResourceManager.GetString("PR_CN_STAFF_USER_ROLE_NAME_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_USER_SHIFT_CAPTION {
            get {
                return ResourceManager.GetString("PR_CN_USER_SHIFT_CAPTION", resourceCulture);
            }
        }
        
        public static string PR_CN_USER_SHIFT_CITY_STRING {
            get {
                return ResourceManager.GetString("PR_CN_USER_SHIFT_CITY_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_USER_SHIFT_IP_ADDRESS_STRING {
            get {
                return ResourceManager.GetString("PR_CN_USER_SHIFT_IP_ADDRESS_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_USER_SHIFT_ORGANIZATION_STRING {
            get {
                return ResourceManager.GetString("PR_CN_USER_SHIFT_ORGANIZATION_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_USER_SHIFT_PHONE_STRING {
            get {
                return ResourceManager.GetString("PR_CN_USER_SHIFT_PHONE_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_USER_SHIFT_SOFTWARE_VERSION_STRING {
            get {
                return ResourceManager.GetString("PR_CN_USER_SHIFT_SOFTWARE_VERSION_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_USER_SHIFT_STATUS_STRING {
            get {
                return ResourceManager.GetString("PR_CN_USER_SHIFT_STATUS_STRING", resourceCulture);
            }
        }
        
        public static string PR_CN_USER_SHIFT_STRING {
            get {
                return ResourceManager.GetString("PR_CN_USER_SHIFT_STRING", resourceCulture);
            }
        }
        
        public static string PW_DRIVER_CALLSIGN_STRING {
            get {
                return ResourceManager.GetString("PW_DRIVER_CALLSIGN_STRING", resourceCulture);
            }
        }
        
        public static string PW_DRIVER_CAPTION_STRING {
            get {
                return ResourceManager.GetString("PW_DRIVER_CAPTION_STRING", resourceCulture);
            }
        }
        
        public static string PW_DRIVER_CAR_STRING {
            get {
                return ResourceManager.GetString("PW_DRIVER_CAR_STRING", resourceCulture);
            }
        }
        
        public static string PW_DRIVER_CITY_STRING {
            get {
                return ResourceManager.GetString("PW_DRIVER_CITY_STRING", resourceCulture);
            }
        }
        
        public static string PW_DRIVER_NON_SHIFT_CAPTION_STRING {
            get {
                return ResourceManager.GetString("PW_DRIVER_NON_SHIFT_CAPTION_STRING", resourceCulture);
            }
        }
        
        public static string PW_DRIVER_OFFICE_STRING {
            get {
                return ResourceManager.GetString("PW_DRIVER_OFFICE_STRING", resourceCulture);
            }
        }
        
        public static string PW_DRIVER_ORDER_STATE_STRING {
            get {
                return ResourceManager.GetString("PW_DRIVER_ORDER_STATE_STRING", resourceCulture);
            }
        }
        
        public static string PW_DRIVER_PLACE_STRING {
            get {
                return ResourceManager.GetString("PW_DRIVER_PLACE_STRING", resourceCulture);
            }
        }
        
        public static string PW_DRIVER_SHIFT_CAPTION_STRING {
            get {
                return ResourceManager.GetString("PW_DRIVER_SHIFT_CAPTION_STRING", resourceCulture);
            }
        }
        
        public static string PW_DRIVER_SHIFT_ORDER_COUNT_STRING {
            get {
                return ResourceManager.GetString("PW_DRIVER_SHIFT_ORDER_COUNT_STRING", resourceCulture);
            }
        }
        
        public static string PW_DRIVER_SHIFT_ORDER_SUM_STRING {
            get {
                return ResourceManager.GetString("PW_DRIVER_SHIFT_ORDER_SUM_STRING", resourceCulture);
            }
        }
        
        public static string PW_MESSAGE_CAPTION_STRING {
            get {
                return ResourceManager.GetString("PW_MESSAGE_CAPTION_STRING", resourceCulture);
            }
        }
        
        public static string PW_MESSAGE_CN_COUNTER_STRING {
            get {
                return ResourceManager.GetString("PW_MESSAGE_CN_COUNTER_STRING", resourceCulture);
            }
        }
        
        public static string PW_MESSAGE_CN_DATETIME_STRING {
            get {
                return ResourceManager.GetString("PW_MESSAGE_CN_DATETIME_STRING", resourceCulture);
            }
        }
        
        public static string PW_MESSAGE_CN_TEXT_STRING {
            get {
                return ResourceManager.GetString("PW_MESSAGE_CN_TEXT_STRING", resourceCulture);
            }
        }
        
        public static string PW_MESSAGE_CN_TYPE_STRING {
            get {
                return ResourceManager.GetString("PW_MESSAGE_CN_TYPE_STRING", resourceCulture);
            }
        }
        
        public static string PW_ORDER_LIST_BY_DRIVER_SHIFT_CAPTION_STRING {
            get {
                return ResourceManager.GetString("PW_ORDER_LIST_BY_DRIVER_SHIFT_CAPTION_STRING", resourceCulture);
            }
        }
        
        public static string PW_ORDERS_SOLD_CAPTION_STRING {
            get {
                return ResourceManager.GetString("PW_ORDERS_SOLD_CAPTION_STRING", resourceCulture);
            }
        }
        
        public static string PW_ORGANIZATION_STATUS_CAPTION_STRING {
            get {
                return ResourceManager.GetString("PW_ORGANIZATION_STATUS_CAPTION_STRING", resourceCulture);
            }
        }
        
        public static string PW_STAFF_SHIFT_CAPTION_STRING {
            get {
                return ResourceManager.GetString("PW_STAFF_SHIFT_CAPTION_STRING", resourceCulture);
            }
        }
        
        public static string PW_STAFF_SHIFT_CN_FIO_STRING {
            get {
                return ResourceManager.GetString("PW_STAFF_SHIFT_CN_FIO_STRING", resourceCulture);
            }
        }
    }
}

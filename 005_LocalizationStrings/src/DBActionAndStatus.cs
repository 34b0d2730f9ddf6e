/*
 * Exposes a fixed set of localized strings, each read by key from one embedded resource set
 * through a lazily created static ResourceManager. Every string property goes through the
 * ResourceManager property, which builds the manager on first use, and passes the shared Culture
 * value, so setting Culture once changes the language of every later read. The class keeps no copy
 * of any string: each access calls GetString again, so a Culture change applies from the next read
 * on. Most keys fall into three prefixed families: DB_ACTION_, ORDER_STATE_ and ORDER_STATUS_SMS_.
 */
namespace LocalizationStrings {
    using System.Diagnostics;
    
    
    /// <summary>
    /// The debugger treats these members as non-user code, so stepping into a string property
    /// passes over the getter and back to the caller.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    public class DBActionAndStatus {
        
        /// <summary>
        /// Stays null until the first read of ResourceManager; from then on it holds the one
        /// manager that every string property uses.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Starts as null and stays null until Culture is assigned; a null culture passed to
        /// GetString makes each lookup use the calling thread's current UI culture, so until then
        /// the language follows the thread.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// The constructor is internal and empty because every member is static and no instance is
        /// ever needed; the suppression stops code analysis from reporting the constructor as
        /// uncalled.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DBActionAndStatus() {
        }
        
        /// <summary>
        /// Marked as an advanced member, so editors may hide it from code completion, though it
        /// remains public and callable.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // ReferenceEquals compares against null without going through any overloaded
                // equality operator; once the field is set, the check skips construction and later
                // reads reuse the same manager.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the manifest name of the embedded resources in this
                    // class's own assembly, and satellite assemblies for other cultures are
                    // located from that same assembly. The name is a literal and does not come
                    // from the LocalizationStrings namespace, so moving or renaming the class
                    // leaves lookups unchanged, while renaming the resource file requires editing
                    // this string.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("cyvadex.localize.Resources.DBActionAndStatus", typeof(DBActionAndStatus).Assembly);
                    // The field is assigned only after the constructor has returned, so a reader
                    // of resourceMan never sees a partly built manager.
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Every property below follows this pattern: it passes a literal key and the shared
        /// culture to GetString. When the key exists in no culture along the fallback chain,
        /// GetString returns null rather than throwing, so callers may receive null.
        /// </summary>
        public static string DB_ACTION_ACCOUNT_CLIENT_BONUS_ORDER_HANDS {
            get {
                return ResourceManager.GetString("DB_ACTION_ACCOUNT_CLIENT_BONUS_ORDER_HANDS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The contractor, office and organization groups each expose the same add, delete and edit
        /// phone triple, each with its own key, so each culture's resources need all nine entries
        /// for full coverage.
        /// </summary>
        public static string DB_ACTION_CONTRACTOR_ADD_PHONE {
            get {
                return ResourceManager.GetString("DB_ACTION_CONTRACTOR_ADD_PHONE", resourceCulture);
            }
        }
        
        public static string DB_ACTION_CONTRACTOR_DELETE_PHONE {
            get {
                return ResourceManager.GetString("DB_ACTION_CONTRACTOR_DELETE_PHONE", resourceCulture);
            }
        }
        
        public static string DB_ACTION_CONTRACTOR_EDIT_PHONE {
            get {
                return ResourceManager.GetString("DB_ACTION_CONTRACTOR_EDIT_PHONE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Key and property name are the same string here, as in most properties, so renaming the
        /// property alone does not change the lookup.
        /// </summary>
        public static string DB_ACTION_CORRECT_CASHLESS_ORDER {
            get {
                return ResourceManager.GetString("DB_ACTION_CORRECT_CASHLESS_ORDER", resourceCulture);
            }
        }
        
        public static string DB_ACTION_DEMAND_BY_ORDER {
            get {
                return ResourceManager.GetString("DB_ACTION_DEMAND_BY_ORDER", resourceCulture);
            }
        }
        
        /// <summary>
        /// Driver entries start here; each key is looked up independently, so a missing translation
        /// for one of them falls back on its own without affecting the others.
        /// </summary>
        public static string DB_ACTION_DRIVER_OWN_OFFICE {
            get {
                return ResourceManager.GetString("DB_ACTION_DRIVER_OWN_OFFICE", resourceCulture);
            }
        }
        
        public static string DB_ACTION_DRIVER_SET_PARKING {
            get {
                return ResourceManager.GetString("DB_ACTION_DRIVER_SET_PARKING", resourceCulture);
            }
        }
        
        /// <summary>
        /// The shift keys differ only in their suffixes, so a typo in any one of these literals
        /// would silently return null instead of failing at build time.
        /// </summary>
        public static string DB_ACTION_DRIVER_SHIFT_BEGIN {
            get {
                return ResourceManager.GetString("DB_ACTION_DRIVER_SHIFT_BEGIN", resourceCulture);
            }
        }
        
        public static string DB_ACTION_DRIVER_SHIFT_END {
            get {
                return ResourceManager.GetString("DB_ACTION_DRIVER_SHIFT_END", resourceCulture);
            }
        }
        
        /// <summary>
        /// Shares the DB_ACTION_DRIVER_SHIFT_END prefix but is a separate key with its own entry.
        /// </summary>
        public static string DB_ACTION_DRIVER_SHIFT_END_ALL {
            get {
                return ResourceManager.GetString("DB_ACTION_DRIVER_SHIFT_END_ALL", resourceCulture);
            }
        }
        
        public static string DB_ACTION_DRIVER_SHIFT_ONLINE {
            get {
                return ResourceManager.GetString("DB_ACTION_DRIVER_SHIFT_ONLINE", resourceCulture);
            }
        }
        
        public static string DB_ACTION_DRIVER_SHIFT_SET_STATUS {
            get {
                return ResourceManager.GetString("DB_ACTION_DRIVER_SHIFT_SET_STATUS", resourceCulture);
            }
        }
        
        public static string DB_ACTION_DRIVER_SHIFT_UNSET_STATUS {
            get {
                return ResourceManager.GetString("DB_ACTION_DRIVER_SHIFT_UNSET_STATUS", resourceCulture);
            }
        }
        
        /// <summary>
        /// Pairs with DB_ACTION_DRIVER_SET_PARKING by name only; the two are unrelated lookups.
        /// </summary>
        public static string DB_ACTION_DRIVER_UNSET_PARKING {
            get {
                return ResourceManager.GetString("DB_ACTION_DRIVER_UNSET_PARKING", resourceCulture);
            }
        }
        
        /// <summary>
        /// Export entries sit between the driver and office groups because properties are ordered
        /// alphabetically by name.
        /// </summary>
        public static string DB_ACTION_EXPORT_EXCEL {
            get {
                return ResourceManager.GetString("DB_ACTION_EXPORT_EXCEL", resourceCulture);
            }
        }
        
        public static string DB_ACTION_OFFICE_ADD_PHONE {
            get {
                return ResourceManager.GetString("DB_ACTION_OFFICE_ADD_PHONE", resourceCulture);
            }
        }
        
        public static string DB_ACTION_OFFICE_DELETE_PHONE {
            get {
                return ResourceManager.GetString("DB_ACTION_OFFICE_DELETE_PHONE", resourceCulture);
            }
        }
        
        public static string DB_ACTION_OFFICE_EDIT_PHONE {
            get {
                return ResourceManager.GetString("DB_ACTION_OFFICE_EDIT_PHONE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is spelled exactly as the property, with three letter F's, so the resource entry
        /// must carry that same spelling or the lookup returns null.
        /// </summary>
        public static string DB_ACTION_OPEN_OFFFICE_EXPORT {
            get {
                return ResourceManager.GetString("DB_ACTION_OPEN_OFFFICE_EXPORT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The DB_ACTION_ORDER_ group is the largest family; all of its members use the same
        /// manager and culture as every other property.
        /// </summary>
        public static string DB_ACTION_ORDER_CALL_DRIVER_ARRIVE {
            get {
                return ResourceManager.GetString("DB_ACTION_ORDER_CALL_DRIVER_ARRIVE", resourceCulture);
            }
        }
        
        public static string DB_ACTION_ORDER_CALL_DRIVER_ASSIGN {
            get {
                return ResourceManager.GetString("DB_ACTION_ORDER_CALL_DRIVER_ASSIGN", resourceCulture);
            }
        }
        
        public static string DB_ACTION_ORDER_CANCEL {
            get {
                return ResourceManager.GetString("DB_ACTION_ORDER_CANCEL", resourceCulture);
            }
        }
        
        public static string DB_ACTION_ORDER_CHANGE_ORDER {
            get {
                return ResourceManager.GetString("DB_ACTION_ORDER_CHANGE_ORDER", resourceCulture);
            }
        }
        
        public static string DB_ACTION_ORDER_CLEAR_CANCEL_DESCRIPTION {
            get {
                return ResourceManager.GetString("DB_ACTION_ORDER_CLEAR_CANCEL_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string DB_ACTION_ORDER_CLEAR_CHANGE_FLAG {
            get {
                return ResourceManager.GetString("DB_ACTION_ORDER_CLEAR_CHANGE_FLAG", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every other property, this one only reads text; nothing here changes or checks any
        /// flag.
        /// </summary>
        public static string DB_ACTION_ORDER_CLEAR_DOUBLE_PENETRATION_FLAG {
            get {
                return ResourceManager.GetString("DB_ACTION_ORDER_CLEAR_DOUBLE_PENETRATION_FLAG", resourceCulture);
            }
        }
        
        public static string DB_ACTION_ORDER_CLOSE {
            get {
                return ResourceManager.GetString("DB_ACTION_ORDER_CLOSE", resourceCulture);
            }
        }
        
        public static string DB_ACTION_ORDER_DRIVER_ARRIVE {
            get {
                return ResourceManager.GetString("DB_ACTION_ORDER_DRIVER_ARRIVE", resourceCulture);
            }
        }
        
        public static string DB_ACTION_ORDER_EXECUTE {
            get {
                return ResourceManager.GetString("DB_ACTION_ORDER_EXECUTE", resourceCulture);
            }
        }
        
        public static string DB_ACTION_ORDER_GET_CURRENT_PHONE_ORDERS {
            get {
                return ResourceManager.GetString("DB_ACTION_ORDER_GET_CURRENT_PHONE_ORDERS", resourceCulture);
            }
        }
        
        /// <summary>
        /// Both list keys share the DB_ACTION_ORDER_LIST_ prefix and resolve independently.
        /// </summary>
        public static string DB_ACTION_ORDER_LIST_CLOSE {
            get {
                return ResourceManager.GetString("DB_ACTION_ORDER_LIST_CLOSE", resourceCulture);
            }
        }
        
        public static string DB_ACTION_ORDER_LIST_MUTE {
            get {
                return ResourceManager.GetString("DB_ACTION_ORDER_LIST_MUTE", resourceCulture);
            }
        }
        
        public static string DB_ACTION_ORDER_OWN_OFFICE {
            get {
                return ResourceManager.GetString("DB_ACTION_ORDER_OWN_OFFICE", resourceCulture);
            }
        }
        
        public static string DB_ACTION_ORDER_RESET_DRIVER {
            get {
                return ResourceManager.GetString("DB_ACTION_ORDER_RESET_DRIVER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The sale-related keys (reset for sale, sell, set for sale, unsell) are separate entries;
        /// none derives its text from another.
        /// </summary>
        public static string DB_ACTION_ORDER_RESET_FOR_SALE {
            get {
                return ResourceManager.GetString("DB_ACTION_ORDER_RESET_FOR_SALE", resourceCulture);
            }
        }
        
        public static string DB_ACTION_ORDER_SELL {
            get {
                return ResourceManager.GetString("DB_ACTION_ORDER_SELL", resourceCulture);
            }
        }
        
        public static string DB_ACTION_ORDER_SET_DRIVER {
            get {
                return ResourceManager.GetString("DB_ACTION_ORDER_SET_DRIVER", resourceCulture);
            }
        }
        
        public static string DB_ACTION_ORDER_SET_DRIVER_BUY {
            get {
                return ResourceManager.GetString("DB_ACTION_ORDER_SET_DRIVER_BUY", resourceCulture);
            }
        }
        
        public static string DB_ACTION_ORDER_SET_FOR_SALE {
            get {
                return ResourceManager.GetString("DB_ACTION_ORDER_SET_FOR_SALE", resourceCulture);
            }
        }
        
        public static string DB_ACTION_ORDER_SET_IDLE_TIME {
            get {
                return ResourceManager.GetString("DB_ACTION_ORDER_SET_IDLE_TIME", resourceCulture);
            }
        }
        
        public static string DB_ACTION_ORDER_SET_NO_SELL_FLAG {
            get {
                return ResourceManager.GetString("DB_ACTION_ORDER_SET_NO_SELL_FLAG", resourceCulture);
            }
        }
        
        public static string DB_ACTION_ORDER_TAKE {
            get {
                return ResourceManager.GetString("DB_ACTION_ORDER_TAKE", resourceCulture);
            }
        }
        
        public static string DB_ACTION_ORDER_UNSELL {
            get {
                return ResourceManager.GetString("DB_ACTION_ORDER_UNSELL", resourceCulture);
            }
        }
        
        public static string DB_ACTION_ORDER_UNSET_DRIVER {
            get {
                return ResourceManager.GetString("DB_ACTION_ORDER_UNSET_DRIVER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The organization phone triple mirrors the contractor and office ones but reads its own
        /// keys.
        /// </summary>
        public static string DB_ACTION_ORGANIZATION_ADD_PHONE {
            get {
                return ResourceManager.GetString("DB_ACTION_ORGANIZATION_ADD_PHONE", resourceCulture);
            }
        }
        
        public static string DB_ACTION_ORGANIZATION_DELETE_PHONE {
            get {
                return ResourceManager.GetString("DB_ACTION_ORGANIZATION_DELETE_PHONE", resourceCulture);
            }
        }
        
        public static string DB_ACTION_ORGANIZATION_EDIT_PHONE {
            get {
                return ResourceManager.GetString("DB_ACTION_ORGANIZATION_EDIT_PHONE", resourceCulture);
            }
        }
        
        public static string DB_ACTION_SET_MESSAGE {
            get {
                return ResourceManager.GetString("DB_ACTION_SET_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The staff car keys close the DB_ACTION_ family; the next properties begin the
        /// ORDER_STATE_ family.
        /// </summary>
        public static string DB_ACTION_STAFF_ADD_CAR {
            get {
                return ResourceManager.GetString("DB_ACTION_STAFF_ADD_CAR", resourceCulture);
            }
        }
        
        public static string DB_ACTION_STAFF_DELETE_CAR {
            get {
                return ResourceManager.GetString("DB_ACTION_STAFF_DELETE_CAR", resourceCulture);
            }
        }
        
        public static string DB_ACTION_STAFF_SET_DEFAULT_CAR {
            get {
                return ResourceManager.GetString("DB_ACTION_STAFF_SET_DEFAULT_CAR", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ORDER_STATE_ properties return display text only; nothing in this class maps any
        /// state value to a key, so that mapping happens in the calling code.
        /// </summary>
        public static string ORDER_STATE_ACCEPTED {
            get {
                return ResourceManager.GetString("ORDER_STATE_ACCEPTED", resourceCulture);
            }
        }
        
        public static string ORDER_STATE_ACCEPTED_ADVANCE {
            get {
                return ResourceManager.GetString("ORDER_STATE_ACCEPTED_ADVANCE", resourceCulture);
            }
        }
        
        public static string ORDER_STATE_ACCEPTED_TO_BUY {
            get {
                return ResourceManager.GetString("ORDER_STATE_ACCEPTED_TO_BUY", resourceCulture);
            }
        }
        
        public static string ORDER_STATE_ACCEPTED_TO_SALE {
            get {
                return ResourceManager.GetString("ORDER_STATE_ACCEPTED_TO_SALE", resourceCulture);
            }
        }
        
        public static string ORDER_STATE_CANCEL {
            get {
                return ResourceManager.GetString("ORDER_STATE_CANCEL", resourceCulture);
            }
        }
        
        public static string ORDER_STATE_CLOSE {
            get {
                return ResourceManager.GetString("ORDER_STATE_CLOSE", resourceCulture);
            }
        }
        
        public static string ORDER_STATE_DRIVER_ARRIVE {
            get {
                return ResourceManager.GetString("ORDER_STATE_DRIVER_ARRIVE", resourceCulture);
            }
        }
        
        public static string ORDER_STATE_EXECUTE {
            get {
                return ResourceManager.GetString("ORDER_STATE_EXECUTE", resourceCulture);
            }
        }
        
        /// <summary>
        /// A separate key from ORDER_STATE_UNKNOWN, so each can be translated differently.
        /// </summary>
        public static string ORDER_STATE_NONE {
            get {
                return ResourceManager.GetString("ORDER_STATE_NONE", resourceCulture);
            }
        }
        
        public static string ORDER_STATE_NOTICE_SET_DRIVER {
            get {
                return ResourceManager.GetString("ORDER_STATE_NOTICE_SET_DRIVER", resourceCulture);
            }
        }
        
        public static string ORDER_STATE_SET_CALLSIGN {
            get {
                return ResourceManager.GetString("ORDER_STATE_SET_CALLSIGN", resourceCulture);
            }
        }
        
        public static string ORDER_STATE_SET_DRIVER {
            get {
                return ResourceManager.GetString("ORDER_STATE_SET_DRIVER", resourceCulture);
            }
        }
        
        public static string ORDER_STATE_SOLD {
            get {
                return ResourceManager.GetString("ORDER_STATE_SOLD", resourceCulture);
            }
        }
        
        public static string ORDER_STATE_SOLD_CANCEL {
            get {
                return ResourceManager.GetString("ORDER_STATE_SOLD_CANCEL", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like the others, this returns null when its key is missing, so it cannot serve as a
        /// fallback for other missing keys.
        /// </summary>
        public static string ORDER_STATE_UNKNOWN {
            get {
                return ResourceManager.GetString("ORDER_STATE_UNKNOWN", resourceCulture);
            }
        }
        
        public static string ORDER_STATE_WAITING {
            get {
                return ResourceManager.GetString("ORDER_STATE_WAITING", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ORDER_STATUS_SMS_ family starts here; its keys use STATUS rather than STATE in the
        /// prefix, which matters when matching them against the resource file.
        /// </summary>
        public static string ORDER_STATUS_SMS_DELIVERED {
            get {
                return ResourceManager.GetString("ORDER_STATUS_SMS_DELIVERED", resourceCulture);
            }
        }
        
        public static string ORDER_STATUS_SMS_DISABLED {
            get {
                return ResourceManager.GetString("ORDER_STATUS_SMS_DISABLED", resourceCulture);
            }
        }
        
        public static string ORDER_STATUS_SMS_MUST_SENT {
            get {
                return ResourceManager.GetString("ORDER_STATUS_SMS_MUST_SENT", resourceCulture);
            }
        }
        
        public static string ORDER_STATUS_SMS_NONE {
            get {
                return ResourceManager.GetString("ORDER_STATUS_SMS_NONE", resourceCulture);
            }
        }
        
        public static string ORDER_STATUS_SMS_NOT_DELIVERED {
            get {
                return ResourceManager.GetString("ORDER_STATUS_SMS_NOT_DELIVERED", resourceCulture);
            }
        }
        
        public static string ORDER_STATUS_SMS_NOT_SENT {
            get {
                return ResourceManager.GetString("ORDER_STATUS_SMS_NOT_SENT", resourceCulture);
            }
        }
        
        public static string ORDER_STATUS_SMS_QUEUED {
            get {
                return ResourceManager.GetString("ORDER_STATUS_SMS_QUEUED", resourceCulture);
            }
        }
        
        public static string ORDER_STATUS_SMS_SENT {
            get {
                return ResourceManager.GetString("ORDER_STATUS_SMS_SENT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The SENT, SENT_ERROR and SENT_LOCAL keys share a prefix but are distinct entries.
        /// </summary>
        public static string ORDER_STATUS_SMS_SENT_ERROR {
            get {
                return ResourceManager.GetString("ORDER_STATUS_SMS_SENT_ERROR", resourceCulture);
            }
        }
        
        public static string ORDER_STATUS_SMS_SENT_LOCAL {
            get {
                return ResourceManager.GetString("ORDER_STATUS_SMS_SENT_LOCAL", resourceCulture);
            }
        }
        
        /// <summary>
        /// Unlike every other property, the key passed here differs from the property name: it
        /// reads START_CORRECT_ORDER. Renaming the property leaves the lookup intact, but the
        /// resource entry must keep the START_CORRECT_ORDER key.
        /// </summary>
        public static string ORDER_START_CORRECT {
            get {
                return ResourceManager.GetString("START_CORRECT_ORDER", resourceCulture);
            }
        }
    }
}

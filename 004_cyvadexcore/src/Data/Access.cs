/*
 * Keeps a cached set of action ids that the current user may perform, and answers yes/no checks
 * against it. The static constructor fills it on first use by calling Refresh. Refresh sends a
 * PCGetUserAction command through Global.Commander, whose callback collects UserAction objects
 * into listUserAction; those ids are then rebuilt into the sorted list. Errors are written to the
 * logger and are not thrown to the caller. The same file also declares two JSON data classes, one
 * for user roles and one for additional services.
 */
using cyvadex.core.Enums;
using System;
using Newtonsoft.Json;
using System.Collections.Generic;
using cyvadex.core.Commands;
using cyvadex.core.Interfaces;
using cyvadex.core.Utils;
using System.Collections;

namespace cyvadex.core.Data
{
    public static class Access
    {
        /// <summary>
        /// Keyed by action id; each stored DBAction carries the same id as its key.
        /// </summary>
        private readonly static SortedList<string, DBAction> list;
        /// <summary>
        /// Working buffer filled only by the command callback during Refresh.
        /// </summary>
        private readonly static List<UserAction> listUserAction;
        static Access()
        {
            list = new SortedList<string, DBAction>();
            listUserAction = new List<UserAction>();
            Refresh();
        }

        /// <summary>
        /// Converts the enum to its numeric value in invariant culture, so a member with value 12
        /// is looked up as "12".
        /// </summary>
        public static bool CheckAction(EnumDBAction _enumDBAction)
        {
            return CheckAction(((int)_enumDBAction).ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// True only when the key is present and the stored action's Id is equal to the key.
        /// </summary>
        public static bool CheckAction(string _etDBAction)
        {
            DBAction dbAction;
            return list.TryGetValue(_etDBAction, out dbAction) && dbAction.Id == _etDBAction;
        }

        public static void Refresh()
        {
            try
            {
                PCGetUserAction pcGetUserAction = new PCGetUserAction();
                JsonCommandResult jsonCommandResult;
                // The buffer is emptied before the command runs, so the loop below reads only what
                // the callback adds during this call.
                listUserAction.Clear();
                int result = Global.Commander.action(pcGetUserAction, true, new delegate_JSON_ActionResult(_json_PCGetUserAction_CallBack), out jsonCommandResult);
                // A non-zero result is negated into the exception code, and the catch block below
                // logs it.
                if (result != 0)
                    throw new InternalException(-result, jsonCommandResult);
                // The old list is cleared only after the command succeeds, so a failed refresh
                // leaves the previous actions in place.
                list.Clear();
                // listUserAction is cleared before each command, so only current actions are kept;
                // duplicates are skipped by the check below.
                foreach (UserAction acc in listUserAction)
                {
                    DBAction dbAction = new DBAction() { Id = acc.Id };
                    // SortedList.Add throws on a duplicate key, so this check keeps a repeated id
                    // from aborting the refresh.
                    if (!CheckAction(dbAction.Id))
                        list.Add(dbAction.Id, dbAction);
                }
            }
            catch (InternalException excpServer)
            {
                Global.Logger.SetLastAction(EnumLogType.InternalError,
                    "_T_Access::RefreshList::[" + Global.get_OracleErrorText(excpServer) + "]::<Server error>");
            }
            catch (Exception ex)
            {
                Global.Logger.SetLastAction(EnumLogType.InternalError,
                    "_T_Access::RefreshList::[" + ex.Message + "]::<Internal program error>");
            }
        }

        /// <summary>
        /// Accepts only an object whose runtime type is exactly List&lt;Object&gt;; any other type
        /// is ignored. Inside that list, elements that are null or not exactly UserAction are
        /// skipped.
        /// </summary>
        private static void _json_PCGetUserAction_CallBack(Object _obj)
        {
            if (_obj == null || _obj.GetType() != typeof(List<Object>))
                return;
            List<Object> objects = (List<Object>)_obj;
            foreach (Object obj in objects)
            {
                if (obj == null || obj.GetType() != typeof(UserAction))
                    continue;
                listUserAction.Add((UserAction)obj);
            }
        }
    }

    /// <summary>
    /// Opt-in serialization, so only role-id and role-name are read from or written to JSON.
    /// </summary>
    [JsonObject("access-user-role", MemberSerialization = MemberSerialization.OptIn)]
    public class AccessUserRole : BaseObject
    {
        private string sRoleId;
        private string sRoleName;
        [JsonProperty("role-id")]
        public string RoleId { get { return sRoleId; } set { sRoleId = value; } }
        [JsonProperty("role-name")]
        public string RoleName { get { return sRoleName; } set { sRoleName = value; } }
        #region CONSTRUCTORS --------------------------------
        public AccessUserRole() : base() { }

        public AccessUserRole(string json) : base(json) { }
        #endregion
    }

    [JsonObject("additional-service", MemberSerialization = MemberSerialization.OptIn)]
    public class AdditionalService : BaseObject
    {
        //============ PROPERTY =============
        [JsonProperty("service-acronym")]
        public override string Id { get { return base.Id; } set { base.Id = value; } }
        public string ServiceAcronym { get { return Id; } set { Id = value; } }
        [JsonProperty("service-name")]
        public string ServiceName { get; set; }
        [JsonProperty("service-description")]
        public string ServiceDescription { get; set; }
        [JsonProperty("is-multiple")]
        public bool IsMultiple { get; set; }
        [JsonProperty("is-auto")]
        public bool IsAuto { get; set; }

        #region КОНСТРУКТОРЫ
        public AdditionalService() : base() { }
        public AdditionalService(string json) : base(json) { }
        #endregion

        #region КОПИРОВАНИЕ ОБЪЕКТОВ
        /// <summary>
        /// The cast throws InvalidCastException if the argument is not an AdditionalService. Base
        /// fields are copied first, then the four service fields.
        /// </summary>
        public override void CopyOf(BaseObject _object)
        {
            AdditionalService _s = (AdditionalService)_object;
            base.CopyOf(_s);
            ServiceName = _s.ServiceName;
            ServiceDescription = _s.ServiceDescription;
            IsMultiple = _s.IsMultiple;
            IsAuto = _s.IsAuto;
        }

        /// <summary>
        /// Builds a new instance and fills it through CopyOf(BaseObject).
        /// </summary>
        public override BaseObject CopyOf()
        {
            AdditionalService _s = new AdditionalService();
            _s.CopyOf(this);
            return _s;
        }
        #endregion


    }
}

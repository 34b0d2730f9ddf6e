/*
 * Keeps a static, process-wide cache of ConfigValue objects in step with the server through JSON
 * commands run by Global.Commander. Refresh clears and refills the cache from the reply callback.
 * Delete, Update and _SetEndDate each check write access, send their command and, once it
 * succeeds, mirror the change into the cache, logging the outcome and rethrowing failures. Update
 * falls back to Create for items without an Id and sends nothing when IsModifyProperty sees no
 * difference from the cached copy. Find, the indexer and the filtering FindAll read only the
 * cache, so they reflect the last Refresh plus any local changes made since.
 */
using System;
using System.Collections.Generic;
using cyvadex.core.Data;
using cyvadex.core.Utils;
using cyvadex.core.Commands;
using cyvadex.core.Enums;
using static cyvadex.core.Utils.VersionControl;

namespace cyvadex.core.Storages
{
    public class ListConfigValue : ListBaseOld
    {
        /// <summary>
        /// Set once from CYVADEX_6171.IsValid() when the type is initialized; while it is false,
        /// _Refresh drops any cityId it is given.
        /// </summary>
        private static bool IsEnabledCityFiltering;

        // Внутренний список объектов   

        protected static List<EST_BASE> list;

        // Конструктор   
        static ListConfigValue()
        {
            IsEnabledCityFiltering = CYVADEX_6171.IsValid();

            // The list is static, so every instance, including the short-lived ones the static
            // wrappers create, reads and writes this one cache.
            list = new List<EST_BASE>();
        }

        /// <summary>
        /// Hands out the live list's enumerator; adding or removing entries while it is in use
        /// makes List&lt;T&gt; throw InvalidOperationException on the next step.
        /// </summary>
        public override IEnumerator<EST_BASE> _GetEnumerator()
        {
            return list.GetEnumerator();
        }

        // Список всех объектов   
        public List<EST_BASE> GetList()   // 06.12.2013
        {
            // Returns a fresh copy of the cache via the static FindAll, not the cache itself.
            return FindAll();
        }


        /// <summary>
        /// Appends without checking the Id; with duplicate Ids, IndexOf, Find, the indexer and
        /// _Remove all see only the first match.
        /// </summary>
        public override void _Add(EST_BASE _stBase)
        {
            list.Add(_stBase);
        }


        // Удалить элемент из списка   
        public override void _Remove(EST_BASE _stBase)
        {
            // Matches by Id, not by reference, and removes only the first entry with that Id; an
            // Id not in the cache does nothing.
            int nPos = IndexOf(_stBase.Id);
            if (nPos != -1)
                list.RemoveAt(nPos);
        }

        // Поиск объекта по ключу   
        protected int IndexOf(string _sId)
        {
            // Linear scan with string equality, so each lookup costs O(n), and an Id of null
            // matches an entry whose Id is null.
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Id == _sId)
                    return i;
            }

            return -1;
        }


        // Индексатор   
        public ConfigValue this[string _sId]
        {
            // Unlike Find, a missing Id throws here, and the cast throws if the matching entry is
            // not a ConfigValue.
            get
            {
                int i = IndexOf(_sId);
                if (i == -1)
                {
                    throw new Exception("_ST_ConfigValue this[string _sId] get");
                }

                return (ConfigValue)list[i];
            }

            // Acts as an upsert: an existing Id is replaced in place, keeping its position, and an
            // unknown Id is appended at the end.
            set
            {
                int i = IndexOf(_sId);

                if (i == -1)
                {
                    list.Add(value);
                }
                else
                    list[i] = value;
            }
        }

        // Поиск объекта по ключу   
        public static ConfigValue Find(string _sId)
        {
            // Static counterpart of the indexer getter that returns null for a missing Id instead
            // of throwing.
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Id == _sId)
                    return (ConfigValue)list[i];
            }
            return null;
        }

        /// <summary>
        /// Keeps an entry only if its level type matches and it passes every filter whose argument
        /// is non-zero or non-empty. _sConfigId and _sAgentId must not be null, since their Length
        /// is read; an agent id of "-1" means any agent, just like an empty one.
        /// </summary>
        public static List<cyvadex.core.Data.EST_BASE> FindAll(int _iPayClassFlag, ConfigLevelType configLevelType, string _sConfigId, string _sAgentId, int _iLevelFlag = 0)
        {
            List<cyvadex.core.Data.EST_BASE> list1 = new List<cyvadex.core.Data.EST_BASE>();
            // None matches nothing, so the scan is skipped and an empty list comes back.
            if (configLevelType == ConfigLevelType.None) return list1;

            // Requests for CallOffice are looked up as Office and requests for Driver as Staff, so
            // those callers receive the values stored under Office or Staff.
            if (configLevelType == ConfigLevelType.CallOffice) configLevelType = ConfigLevelType.Office;
            if (configLevelType == ConfigLevelType.Driver) configLevelType = ConfigLevelType.Staff;

            // A pay-class flag of exactly 256 overrides the requested level type with
            // OrganizationInteraction; the same 256 is still tested against ClassFlag below.
            if (_iPayClassFlag == 256)
            {
                configLevelType = ConfigLevelType.OrganizationInteraction;
            }

            foreach (cyvadex.core.Data.EST_BASE st_obj in list)
            {
                ConfigValue st = st_obj as ConfigValue;
                if (st == null) continue;

                if (configLevelType != st.ConfigLevelType) continue;

                // CYVADEX_3870.IsValid() chooses whether the flags come from PayConfigByOrg or
                // from PayConfig; when a flag is requested and the chosen object is null, the
                // entry is skipped.
                if (CYVADEX_3870.IsValid())
                {
                    // A flag test keeps the entry only if every requested bit is set: ClassFlag 6
                    // with flag 2 gives 6 & 2 = 2, kept; with flag 3 it gives 6 & 3 = 2, not 3, so
                    // skipped. Each else binds to the inner if.
                    if (_iPayClassFlag != 0) 
                        if (st.PayConfigByOrg == null) 
                            continue;
                        else if (!((st.PayConfigByOrg.ClassFlag & _iPayClassFlag) == _iPayClassFlag)) 
                            continue;
                    if (_iLevelFlag != 0)
                        if (st.PayConfigByOrg == null)
                            continue;
                        else if (!((st.PayConfigByOrg.ConfigLevelFlag & _iLevelFlag) == _iLevelFlag))
                            continue;
                }
                else
                {
                    if (_iPayClassFlag != 0) 
                        if (st.PayConfig == null) 
                            continue;
                        else if (!((st.PayConfig.ClassFlag & _iPayClassFlag) == _iPayClassFlag)) 
                            continue;
                    if (_iLevelFlag != 0)
                        if (st.PayConfig == null)
                            continue;
                        else if (!((st.PayConfig.ConfigLevelFlag & _iLevelFlag) == _iLevelFlag))
                            continue;
                }

                // An empty config or agent id turns that filter off; otherwise the comparison is
                // an exact, case-sensitive string match.
                if (_sConfigId.Length != 0) if (_sConfigId != st.ConfigId) continue;

                if (_sAgentId.Length != 0) if (_sAgentId != "-1") if (_sAgentId != st.AgentId) continue;
                    
                list1.Add(st_obj);

            }

            return list1;
        }


        // Список всех объектов   
        public static List<EST_BASE> FindAll()
        {
            // Returns a shallow copy, so callers can change the list freely while the ConfigValue
            // objects stay shared with the cache.
            return new List<EST_BASE>(list);
        }



        /// <summary>
        /// Static entry point; the new instance only gives access to _Refresh, since the cache it
        /// fills is static.
        /// </summary>
        public static void Refresh(string _sOfficeId, string _sRoleId, string _sStaffId, string _sConfigValueId, DateTime? dt
            , string _sOrganizationId, string _sOrganizationInteractionId, string countryId = null, string cityId = null)
        {
            new ListConfigValue()._Refresh(_sOfficeId, _sRoleId, _sStaffId, _sConfigValueId, dt
                , _sOrganizationId, _sOrganizationInteractionId, countryId, cityId);
        }


        /// <summary>
        /// Clears the cache before looking at the reply, so a reply that is null or not a
        /// List&lt;object&gt; leaves it empty. Only elements whose runtime type is exactly
        /// ConfigValue are kept; nulls, other types and subclasses are skipped.
        /// </summary>
        private static void _json_PCGetConfigValue_Callback(object _obj)
        {
            list.Clear();

            if (_obj == null || _obj.GetType() != typeof(List<object>)) return;
            List<object> json_list = (List<object>)_obj;

            foreach (object json_object in json_list)
            {
                if (json_object == null || json_object.GetType() != typeof(ConfigValue))
                {
                    continue;
                }
                list.Add((ConfigValue)json_object);
            }
        }



        /// <summary>
        /// Without CONFIG_VALUE_GET access this returns silently and the cache is left as it was.
        /// Null or empty arguments leave the matching command field unset, a staff id of "-1" is
        /// treated the same way, and the date is always passed, even when null.
        /// </summary>
        public void _Refresh(string _sOfficeId, string _sRoleId, string _sStaffId, string _sConfigId, DateTime? dt    
            , string _sOrganizationId, string _sOrganizationInteractionId, string countryId = null, string cityId = null)
        {
            if (!Access.CheckAction(EnumDBAction.CONFIG_VALUE_GET))
            {
                return;
            }

            try
            {
                JsonCommandResult jsonCommandResult;
                _JSON_PCGetConfigValue jsonCommand = new _JSON_PCGetConfigValue();
                if (!string.IsNullOrEmpty(_sOfficeId))
                    jsonCommand.OfficeId = _sOfficeId;
                if (!string.IsNullOrEmpty(_sRoleId))
                    jsonCommand.RoleId = _sRoleId;
                if (!string.IsNullOrEmpty(_sStaffId) && _sStaffId != "-1")
                    jsonCommand.StaffId = _sStaffId;
                if (!string.IsNullOrEmpty(_sConfigId))
                    jsonCommand.ConfigId = _sConfigId;

                jsonCommand.Date = dt;

                if (!string.IsNullOrEmpty(_sOrganizationId))
                    jsonCommand.OrganizationId = _sOrganizationId;
                if (!string.IsNullOrEmpty(_sOrganizationInteractionId))
                    jsonCommand.OrganizationInteractionId = _sOrganizationInteractionId; // 08.08.2013
                if (!string.IsNullOrEmpty(countryId))
                    jsonCommand.CountryId = countryId;
                // The city id is sent only when IsEnabledCityFiltering was true at type
                // initialization.
                if (IsEnabledCityFiltering && !string.IsNullOrEmpty(cityId))
                    jsonCommand.CityId = cityId;

                // A non-zero result becomes an InternalException carrying its negation, so a
                // result of -3 gives number 3. Any exception inside the try is logged and
                // swallowed, so failures here never reach the caller.
                var i = Global.Commander.action(jsonCommand, true, _json_PCGetConfigValue_Callback, out jsonCommandResult);
                if (i != 0)
                    throw new InternalException(-i, jsonCommandResult);
            }
            catch (InternalException ex)
            {
                Global.Logger.SetLastAction(EnumLogType.InternalError, "_List_ConfigValue::RefreshList::[" + ex.Message + "]::<Server error>");
                Global.Logger.MessageError("_List_ConfigValue::RefreshList::[" + ex.Message + "]::<Server error>");
            }
            catch (Exception ex)
            {
                Global.Logger.SetLastAction(EnumLogType.InternalError, "_List_ConfigValue::RefreshList::[" + ex.Message + "]::<Internal program error>");
                Global.Logger.MessageError("_List_ConfigValue::RefreshList::[" + ex.Message + "]::<Internal program error>");
            }
            finally
            {
            }
        }

        public static void Delete(EST_BASE _stBase)
        {
            new ListConfigValue()._Delete(_stBase);
        }

        /// <summary>
        /// Returns silently without CONFIG_VALUE_SET access or when the item has no Id. The cast to
        /// ConfigValue sits outside the try, so a wrong type throws InvalidCastException without
        /// being logged.
        /// </summary>
        public override void _Delete(EST_BASE _stBase)
        {
            if (!Access.CheckAction(EnumDBAction.CONFIG_VALUE_SET))
            {
                return;
            }

            ConfigValue st = (ConfigValue)_stBase;

            if (string.IsNullOrEmpty(st.Id))
            {
                return;
            }

            try
            {
                JsonCommandResult jsonCommandResult;
                _JSON_PCDeleteConfigValue jsonCommand = new _JSON_PCDeleteConfigValue();
                jsonCommand.ConfigValueId = st.Id;

                var i = Global.Commander.action(jsonCommand, true, out jsonCommandResult);
                if (i != 0)
                    throw new InternalException(-i, jsonCommandResult);

                // The cached entry is removed only after the server accepted the delete, so a
                // failed command leaves the cache unchanged while the error is logged and
                // rethrown.
                int nPos = IndexOf(st.Id);
                if (nPos != -1)
                    list.RemoveAt(nPos);

                Global.Logger.SetLastAction(EnumLogType.Info, LocalizationStrings.CommonStrings.CONFIG_PARAMETER_ONE + " " + LocalizationStrings.CommonStrings.DELETED_HE
                    + " (" + st.PayConfigName + " - " + st.Agent + ")");
            }
            catch (InternalException ex)
            {
                Global.Logger.SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.CONFIG_PARAMETER_ONE + " " + LocalizationStrings.CommonStrings.NOT_DELETED_HE
                    + " (" + st.PayConfigName + " - " + st.Agent + ") <" + Global.get_OracleErrorText(ex) + ">");
                throw ex;
            }
            catch (Exception ex)
            {
                Global.Logger.SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.CONFIG_PARAMETER_ONE + " " + LocalizationStrings.CommonStrings.NOT_DELETED_HE
                    + " (" + st.PayConfigName + " - " + st.Agent + ") <" + ex.Message + ">");
                throw ex;
            }
        }


        public static void Update(ConfigValue configValue)
        {
            new ListConfigValue()._Update(configValue);
        }


        /// <summary>
        /// An item with a null or empty Id is created instead of updated. Otherwise the command is
        /// sent only when IsNeedUpdate finds a difference from the cached copy, or finds no
        /// separate cached copy.
        /// </summary>
        private void _Update(ConfigValue configValue)
        {
            if (!Access.CheckAction(EnumDBAction.CONFIG_VALUE_SET))
            {
                return;
            }

            if (string.IsNullOrEmpty(configValue.Id))
            {
                Create(configValue);
                return;
            }

            try
            {
                if (IsNeedUpdate(configValue))
                {
                    JsonCommandResult jsonCommandResult;
                    _JSON_PCUpdateConfigValue jsonCommand = new _JSON_PCUpdateConfigValue();
                    jsonCommand.ConfigValue = configValue;

                    var i = Global.Commander.action(jsonCommand, true, out jsonCommandResult);
                    if (i != 0)
                        throw new InternalException(-i, jsonCommandResult);
                }

                // Runs even when no command was sent, so the cached entry is always replaced by
                // the caller's object, or that object is appended if its Id was not cached.
                this[configValue.Id] = configValue;

                Global.Logger.SetLastAction(EnumLogType.Info, LocalizationStrings.CommonStrings.CONFIG_PARAMETER_ONE + " " 
                    + LocalizationStrings.CommonStrings.UPDATED_HE + " (" + configValue.PayConfigName + " - " + configValue.Agent + ")");
            }
            catch (InternalException ex)
            {
                Global.Logger.SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.CONFIG_PARAMETER_ONE + " " + LocalizationStrings.CommonStrings.NOT_UPDATED_HE
                    + " (" + configValue.PayConfigName + " - " + configValue.Agent + ") <" + Global.get_OracleErrorText(ex) + ">");
                throw ex;
            }
            catch (Exception ex)
            {
                Global.Logger.SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.CONFIG_PARAMETER_ONE + " " + LocalizationStrings.CommonStrings.NOT_UPDATED_HE 
                    + " (" + configValue.PayConfigName + " - " + configValue.Agent + ") <" + ex.Message + ">");
                throw ex;
            }
        }


        /// <summary>
        /// Carries the server-assigned Id out of _json_PCSetConfigValue_Callback into Create; it
        /// lives on the instance, and each static Update call uses a new instance.
        /// </summary>
        private string sConfigValueId = "";

        /// <summary>
        /// Takes the first non-null string in the reply list; any other reply leaves sConfigValueId
        /// at the value Create stored before sending.
        /// </summary>
        private void _json_PCSetConfigValue_Callback(object _obj)
        {
            if (_obj == null) return;
            if (_obj.GetType() != typeof(List<object>)) return;
            List<object> json_list = (List<object>)_obj;

            foreach (object json_object in json_list)
            {
                if (json_object == null)
                {
                    continue;
                }
                if (json_object.GetType() != typeof(string))
                {
                    continue;
                }
                sConfigValueId = (string)json_object;
                break;
            }
        }

        /// <summary>
        /// Reached only with a null or empty Id. The Id is cleared for the command and then set to
        /// whatever the callback left in sConfigValueId; if no id string came back it stays empty
        /// and EMPTY_ID is thrown. On any failure the Id is reset to "", so a null Id going in
        /// comes out as "".
        /// </summary>
        private void Create(ConfigValue configValue)
        {
            try
            {
                sConfigValueId = configValue.Id;
                configValue.Id = null;
                JsonCommandResult jsonCommandResult;
                _JSON_PCSetConfigValue jsonCommand = new _JSON_PCSetConfigValue();
                jsonCommand.ConfigValue = configValue;

                var i = Global.Commander.action(jsonCommand, true, _json_PCSetConfigValue_Callback, out jsonCommandResult);

                // Assigned before the result code is checked; the catch blocks overwrite it with
                // "" when the call failed.
                configValue.Id = sConfigValueId;

                if (i != 0)
                    throw new InternalException(-i, jsonCommandResult);

                if (string.IsNullOrEmpty(sConfigValueId))
                    throw new Exception(LocalizationStrings.CommonStrings.EMPTY_ID);

                // The new item joins the cache only after the server returned a non-empty id.
                list.Add(configValue);

                Global.Logger.SetLastAction(EnumLogType.Info, LocalizationStrings.CommonStrings.CONFIG_PARAMETER_ONE + " " + LocalizationStrings.CommonStrings.ADDED_HE
                    + " (" + configValue.PayConfigName + " - " + configValue.Agent + ")");
            }
            catch (InternalException ex)
            {
                configValue.Id = "";

                Global.Logger.SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.CONFIG_PARAMETER_ONE + " " + LocalizationStrings.CommonStrings.NOT_ADDED_HE
                    + " (" + configValue.PayConfigName + " - " + configValue.Agent + ") <" + Global.get_OracleErrorText(ex) + ">");
                throw ex;
            }
            catch (Exception ex)
            {
                configValue.Id = "";

                Global.Logger.SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.CONFIG_PARAMETER_ONE + " " + LocalizationStrings.CommonStrings.NOT_ADDED_HE
                    + " (" + configValue.PayConfigName + " - " + configValue.Agent + ") <" + ex.Message + ">");
                throw ex;
            }
        }

        /// <summary>
        /// True when the cached copy with the same Id differs in one of the fields
        /// IsModifyProperty(ConfigValue) compares, or when no separate cached copy exists.
        /// </summary>
        public static bool IsNeedUpdate(ConfigValue configValue)
        {
            return new ListConfigValue()._IsNeedUpdate(configValue);
        }

        public bool _IsNeedUpdate(ConfigValue configValue)
        {
            return IsModifyProperty(configValue);
        }

        public static bool IsCorrectProperty(ConfigValue configValue)
        {
            throw new Exception("The method or operation is not implemented.");
        }


        public static void _SetEndDate(EST_BASE _stBase, DateTime? _dtEndDate)
        {
            new ListConfigValue().SetEndDate(_stBase, _dtEndDate);
        }


        /// <summary>
        /// Same guards as _Delete: no access or no Id returns silently, and the cast sits outside
        /// the try.
        /// </summary>
        private void SetEndDate(EST_BASE _stBase, DateTime? _dtEndDate)
        {
            if (!Access.CheckAction(EnumDBAction.CONFIG_VALUE_SET))
            {
                return;
            }

            ConfigValue st = (ConfigValue)_stBase;
            if (string.IsNullOrEmpty(st.Id))
            {
                return;
            }

            try
            {
                JsonCommandResult jsonCommandResult;
                _JSON_PCEndConfigValue jsonCommand = new _JSON_PCEndConfigValue();
                jsonCommand.ConfigValueId = st.Id;
                jsonCommand.EndDate = _dtEndDate;

                var i = Global.Commander.action(jsonCommand, true, out jsonCommandResult);
                if (i != 0)
                    throw new InternalException(-i, jsonCommandResult);

                // After the server accepts, only the cached entry with the same Id gets the new
                // end date; st itself changes only if it is that cached object.
                int nPos = IndexOf(st.Id);
                if (nPos != -1)
                    ((ConfigValue)list[nPos]).EndDate = _dtEndDate;

                Global.Logger.SetLastAction(EnumLogType.Info, LocalizationStrings.CommonStrings.CONFIG_PARAMETER_ONE + " " + LocalizationStrings.CommonStrings.COMPLETED_HE 
                    + " (" + st.PayConfigName + " - " + st.Agent + ")");
            }
            catch (InternalException ex)
            {
                Global.Logger.SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.CONFIG_PARAMETER_ONE + " " + LocalizationStrings.CommonStrings.NOT_COMPLETED_HE 
                    + " (" + st.PayConfigName + " - " + st.Agent + ") <" + Global.get_OracleErrorText(ex) + ">");
                Global.Logger.MessageError("<dbclasspay::SetEndDate> Ora-" + ex.Number + ": " + Global.get_OracleErrorText(ex));
                throw ex;
            }
            catch (Exception ex)
            {
                Global.Logger.SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.CONFIG_PARAMETER_ONE + " " + LocalizationStrings.CommonStrings.NOT_COMPLETED_HE 
                    + " (" + st.PayConfigName + " - " + st.Agent + ") <" + ex.Message + ">");
                string sex = "<dbclasspay::SetEndDate> " + ex.Message;
                Global.Logger.MessageError(sex);
                throw ex;
            }
        }


        public static bool IsCorrectProperty(ConfigValue configValue, ConfigValueProperties configValueProperties)
        {
            throw new Exception("The method or operation is not implemented.");
        }



        /// <summary>
        /// With a null original, _IsModifyProperty compares against the cached entry with the same
        /// Id, which throws if that Id is not cached.
        /// </summary>
        internal static bool IsModifyProperty(ConfigValue configValue, ConfigValueProperties prop)
        {
            return new ListConfigValue()._IsModifyProperty(null, configValue, prop);
        }


        // 25.05.2014
        internal static bool IsModifyProperty(ConfigValue configValueOrig, ConfigValue configValue, ConfigValueProperties prop)
        {
            return new ListConfigValue()._IsModifyProperty(configValueOrig, configValue, prop);
        }


        /// <summary>
        /// Compares one field with operator !=. The ConfigValueType case compares ConfigLevelType
        /// and the Agent case compares AgentId; None and any value not listed give false.
        /// </summary>
        public bool _IsModifyProperty(ConfigValue configValue, ConfigValue _configValue, ConfigValueProperties prop)
        {
            if (configValue == null) configValue = this[_configValue.Id];

            bool modif = false;
            switch (prop)
            {
                case ConfigValueProperties.None:
                    {
                        break;
                    }
                case ConfigValueProperties.ConfigValueType:
                    {
                        modif = configValue.ConfigLevelType != _configValue.ConfigLevelType;
                        break;
                    }
                case ConfigValueProperties.Agent:
                    {
                        modif = configValue.AgentId != _configValue.AgentId;
                        break;
                    }
                case ConfigValueProperties.Config:
                    {
                        modif = configValue.ConfigId != _configValue.ConfigId;
                        break;
                    }
                case ConfigValueProperties.ConfigValue:
                    {
                        modif = configValue.Value != _configValue.Value;
                        break;
                    }
                case ConfigValueProperties.BeginDate:
                    {
                        modif = configValue.BeginDate != _configValue.BeginDate;
                        break;
                    }
                case ConfigValueProperties.EndDate:
                    {
                        modif = configValue.EndDate != _configValue.EndDate;
                        break;
                    }
            }

            return modif;
        }

        internal static bool IsModifyProperty(ConfigValue configValue)
        {
            // An uncached Id, or the cached object itself, has nothing separate to compare with,
            // so it counts as modified.
            ConfigValue sourceConfigValue = Find(configValue.Id);
            if (sourceConfigValue == null || ReferenceEquals(sourceConfigValue, configValue))
                return true;

            // Stops at the first differing field. Only these six fields are compared, so a change
            // elsewhere, such as in PayConfigName, returns false and _Update skips the server
            // command.
            if (IsModifyProperty(configValue, sourceConfigValue, ConfigValueProperties.ConfigValue))
                return true;
            if (IsModifyProperty(configValue, sourceConfigValue, ConfigValueProperties.ConfigValueType))
                return true;
            if (IsModifyProperty(configValue, sourceConfigValue, ConfigValueProperties.Agent))
                return true;
            if (IsModifyProperty(configValue, sourceConfigValue, ConfigValueProperties.Config))
                return true;
            if (IsModifyProperty(configValue, sourceConfigValue, ConfigValueProperties.BeginDate))
                return true;
            if (IsModifyProperty(configValue, sourceConfigValue, ConfigValueProperties.EndDate))
                return true;

            return false;
        }
    }
}

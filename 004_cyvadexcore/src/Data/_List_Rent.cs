/*
 * Keeps a process-wide cache of car rental records and mirrors changes to it through JSON commands
 * sent with Global.Commander. The list is static, so every instance, including the throwaway ones
 * created by the static wrappers, reads and writes the same data; the static constructor fills it
 * once on first use. Reloads clear the list and let a callback repopulate it from the command
 * result, while Create, SetEndDate and _Delete send a command first and touch the cache only after
 * it succeeds. Loads and writes are gated by an Access check on the matching action; write
 * failures are logged and rethrown, whereas load failures are only logged.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

using cyvadex.core.Enums;
using cyvadex.core.Utils;
using cyvadex.core.Interfaces;
using cyvadex.core.Commands;
using cyvadex.core.Storages;

namespace cyvadex.core.Data {
    /// <summary>
    /// Коллекция записей об аренде автомобилей сотрудников
    /// </summary>
    public class _List_Rent : ListBaseOld, IRefreshObject {
        protected static string sSCN;
        private static List<EST_BASE> list;

        /// <summary>
        /// Runs once before the class is first used, so the first access to _List_Rent triggers a
        /// server load under the access rights in force at that moment.
        /// </summary>
        static _List_Rent() {
            list = new List<EST_BASE>();
            sSCN = "";
            RefreshList();
        }

        public override IEnumerator<EST_BASE> _GetEnumerator() {
            return list.GetEnumerator();
        }

        public List<EST_BASE> GetList() {
            return FindAll();
        }

        // язык C# не поддерживает статические методы в интерфейсах

        public static List<EST_BASE> FindAll() {
            // Returns a new list holding the same element references, so callers can add or remove
            // items without changing the cache, though edits to the records themselves are shared.
            return new List<EST_BASE>(list);
        }

        public override void _Add(EST_BASE _stBase) {
            list.Add(_stBase);
        }

        /// <summary>
        /// Removes by Id rather than by reference, so a different object with the same Id is
        /// removed; only the first match goes, and an unknown Id is ignored.
        /// </summary>
        public override void _Remove(EST_BASE _stBase) {
            int iIdx = IndexOf(_stBase.Id);
            if (iIdx != -1)
                list.RemoveAt(iIdx);
        }

        /// <summary>
        /// Unlike Find, a missing Id yields null on read; on write an existing entry with that Id
        /// is replaced in place, otherwise the value is appended.
        /// </summary>
        public _ST_StaffRent this[string _sId] {
            get {
                int iIdx = IndexOf(_sId);
                if (iIdx == -1) {
                    return null;
                } else
                    return (_ST_StaffRent)list[iIdx];
            }
            set {
                int iIdx = IndexOf(_sId);
                if (iIdx == -1)
                    list.Add(value);
                else
                    list[iIdx] = value;
            }
        }

        /// <summary>
        /// Linear scan returning the position of the first record whose Id equals the given one, or
        /// -1.
        /// </summary>
        protected int IndexOf(string _sId) {
            for (int i = 0; i < list.Count; i++) {
                if (list[i].Id == _sId)
                    return i;
            }
            return -1;
        }
        
        /// <summary>
        /// Поиск по идентификатору
        /// </summary>
        /// <param name="_sId">Идентификатор, по которому выполняется поиск</param>
        /// <returns>Если поиск успешен, объект; в противном случае - новый пустой объект</returns>
        public static _ST_StaffRent Find(string _sId) {
            // Returns the cached object itself when found, so changes made to it show in the
            // cache.
            for (int i = 0; i < list.Count; i++) {
                if (list[i].Id == _sId)
                    return (_ST_StaffRent)list[i];
            }
            return new _ST_StaffRent();
        }

        /// <summary>
        /// Поиск по сотруднику и указанному автомобилю.
        /// </summary>
        /// <param name="_sStaffId">Идентификатор сотрудника</param>
        /// <param name="_sCarId">Идентификатор автомобиля</param>
        public static List<_ST_StaffRent> FindAll(string _sStaffId, string _sCarId) {
            // An empty string for either argument matches any value; for example ("", "C1")
            // returns every cached rental of car C1. Neither argument may be null, since its
            // Length is read, and every cached element must be a _ST_StaffRent because each is
            // cast.
            List<_ST_StaffRent> liFound = new List<_ST_StaffRent>();

            for (int i = 0; i < list.Count; i++) {
                if ((_sStaffId.Length == 0 || ((_ST_StaffRent)list[i]).StaffId == _sStaffId) &&
                        (_sCarId.Length == 0 || ((_ST_StaffRent)list[i]).CarId == _sCarId) )
                    liFound.Add((_ST_StaffRent)list[i]);
            }
                
            return liFound;
        }

        /// <summary>
        /// Запись сообщения в журнал
        /// </summary>
        /// <param name="_iDebugLevel">Уровень отладки</param>
        /// <param name="_sText">Текст сообщения</param>
        private void Debug(int _iDebugLevel, string _sText) {
            Global.Logger.MessageDebug(_iDebugLevel, "class _List_Rent: " + _sText);
        }

        /// <summary>
        /// Обновление списка (только в пределах класса)
        /// </summary>
        public void _Refresh() {
            // Sets the thread culture through CultureManager before loading, then requests the
            // rentals with no staff, car or date filter.
            CultureManager.SetCurrentThreadCulture();
            _Refresh("", "", null);
        }

        /// <summary>
        /// Обновление списка
        /// </summary>
        public static void RefreshList() {
            new _List_Rent()._Refresh();
        }

        /// <summary>
        /// Обновление списка по конкретному работнику и авто и дате
        /// </summary>
        /// <param name="_sStaffId">Идентификатор сотрудника</param>
        /// <param name="_sCarId">Идентификатор автомобиля</param>
        /// <param name="dt">Дата актуальности</param>
        public static void RefreshList(string _sStaffId, string _sCarId, DateTime? dt) {
            // Each call uses a fresh instance, but the loaded data lands in the shared static
            // list.
            new _List_Rent()._Refresh(_sStaffId, _sCarId, dt);
        }

        /// <summary>
        /// Called by the commander with the result of the load command; it empties the cache again,
        /// ignores a result that is not exactly List&lt;object&gt;, and keeps only elements whose
        /// runtime type is exactly _ST_StaffRent, so nulls and other types are skipped.
        /// </summary>
        private void _json_PCGetStaffRent_CallBack(object _obj) {
            list.Clear();
            
            if (_obj == null || _obj.GetType() != typeof(List<object>))
                return;
            
            foreach (object _element in (List<object>)_obj) {
                if (_element == null || _element.GetType() != typeof(_ST_StaffRent))
                    continue;

                list.Add((_ST_StaffRent)_element);
            }
        }

        /// <summary>
        /// Обновление списка
        /// </summary>
        public void _Refresh(string _sStaffId, string _sCarId, DateTime? dt) {
            // Without the read permission the method returns before clearing, so the cached list
            // is left as it was.
            if (!Access.CheckAction(EnumDBAction.STAFF_RENT_GET))
                return;

            try {
                // Clearing before the request means that, unless the callback fills it, the cache
                // ends up empty rather than stale; errors below are logged and not rethrown.
                list.Clear();

                _JSON_PCGetStaffRent command = new _JSON_PCGetStaffRent();
                // Filters are set only for non-empty ids; the date is passed even when null.
                if (_sStaffId.Length != 0)
                    command.StaffId = _sStaffId;
                if (_sCarId.Length != 0)
                    command.CarId = _sCarId;
                command.Date = dt;
                JsonCommandResult forError;
                int iReturn = Global.Commander.action(command, true, new delegate_JSON_ActionResult(_json_PCGetStaffRent_CallBack), out forError);
                // A non-zero return code counts as failure and is wrapped with its sign flipped,
                // together with the error details from forError.
                if (iReturn != 0)
                    throw new InternalException(-iReturn, forError);

            } catch (InternalException _e) {
                Global.Logger.SetLastAction(EnumLogType.InternalError,
                        "_List_Rent::RefreshList::[" + _e.Message + "]::<Server error>");

            } catch (Exception _e) {
                Global.Logger.SetLastAction(EnumLogType.InternalError,
                        "_List_Rent::RefreshList::[" + _e.Message + "]::<Internal program error>");

            } finally {
            }

            // Runs on every path past the permission check, releasing spare capacity after the
            // list was refilled or left empty.
            list.TrimExcess();
        }

        /// <summary>
        /// Создание или изменение записи о сотруднике, сдавшем авто в аренду
        /// </summary>
        /// <param name="_stStaffRent">Запись о сотруднике, сдавшем авто в аренду</param>
        public static void Update(_ST_StaffRent _stStaffRent) {
            new _List_Rent()._Update(_stStaffRent);
        }

        /// <summary>
        /// A record without an Id is sent as a new rental through Create; for a saved record only
        /// an end date it has is sent (none would end the rental at once).
        /// </summary>
        private void _Update(_ST_StaffRent _stStaffRent) {
            Debug(5, "exec: Update");

            if (!Access.CheckAction(EnumDBAction.STAFF_RENT_SET))
                return;

            if (!string.IsNullOrEmpty(_stStaffRent.Id)) {
                if (_stStaffRent.EndDate != null)
                    SetEndDate(_stStaffRent, _stStaffRent.EndDate);
                return;
            }

            Create(_stStaffRent);
        }

        /// <summary>
        /// Resets the field first so that Create can tell when no Id came back; the first string
        /// element in the result list is taken as the new rental Id.
        /// </summary>
        private void _json_PCBeginStaffRent_CallBack(object _obj) {
            sStaffRentId = "";
            
            if (_obj == null || _obj.GetType() != typeof(List<object>))
                return;
            
            foreach (object _element in (List<object>)_obj) {
                if (_element == null || _element.GetType() != typeof(string))
                    continue;
                
                sStaffRentId = (string)_element;
                break;
            }
        }

        /// <summary>
        /// Per-instance slot that carries the Id from the begin callback to Create; each static
        /// call works on its own instance.
        /// </summary>
        private string sStaffRentId = "";

        /// <summary>
        /// Создание новой записи о сотруднике, сдавшем авто в аренду
        /// </summary>
        private void Create(_ST_StaffRent _stStaffRent) {
            Debug(1, "exec: Create");

            try {
                // Cleared before the command so an Id left from an earlier call on this instance
                // cannot be mistaken for a new one.
                sStaffRentId = "";

                _JSON_PCBeginStaffRent command = new _JSON_PCBeginStaffRent();
                // Staff and car ids are sent only when non-empty, while both dates are always
                // passed, including null ones.
                if (_stStaffRent.StaffId.Length != 0)
                    command.StaffId = _stStaffRent.StaffId;
                command.BeginDate = _stStaffRent.BeginDate;
                command.EndDate = _stStaffRent.EndDate;
                if (_stStaffRent.CarId.Length != 0)
                    command.CarId = _stStaffRent.CarId;
                JsonCommandResult forError;
                int iReturn = Global.Commander.action(
                        command, true,
                        new delegate_JSON_ActionResult(_json_PCBeginStaffRent_CallBack), out forError);
                if (iReturn != 0)
                    throw new InternalException(-iReturn, forError);

                // A successful command that returned no Id still counts as failure; this Exception
                // is handled by the general catch below, which resets the Id and rethrows.
                if (string.IsNullOrEmpty(sStaffRentId))
                    throw new Exception(LocalizationStrings.CommonStrings.EMPTY_ID);
                _stStaffRent.Id = sStaffRentId;
                // The record is added to the cache only after the server has returned its Id.
                list.Add(_stStaffRent);

                Global.Logger.SetLastAction(EnumLogType.Info,
                    LocalizationStrings.CommonStrings.RENT_STAFF + " " + LocalizationStrings.CommonStrings.ADDED_SHE);

            } catch (InternalException _ie) {
                // Resetting Id keeps the record marked as unsaved, so a later _Update sends it
                // through Create again.
                _stStaffRent.Id = "";

                Global.Logger.SetLastAction(EnumLogType.Error,
                    LocalizationStrings.CommonStrings.RENT_STAFF + " " + LocalizationStrings.CommonStrings.NOT_ADDED_SHE +
                        " <" + Global.get_OracleErrorText(_ie) + ">");
                
                Debug(5, "Create :" + _ie.Message);
                throw _ie;

            } catch (Exception _e) {
                _stStaffRent.Id = "";

                Global.Logger.SetLastAction(EnumLogType.Error,
                    LocalizationStrings.CommonStrings.RENT_STAFF + " " + LocalizationStrings.CommonStrings.NOT_ADDED_SHE +
                        "   <" + _e.Message + ">");

                Debug(5, "Create :" + _e.Message);
                throw _e;
            }
        }

        /// <summary>
        /// Установка значения даты окончания аренды при возврате автомобиля
        /// </summary>
        /// <param name="_dtEndDate">Дата окончания аренды</param>
        public static void _SetEndDate(EST_BASE _stBase, DateTime? _dtEndDate) {
            new _List_Rent().SetEndDate(_stBase, _dtEndDate);
        }

        /// <summary>
        /// Установка значения даты окончания аренды
        /// </summary>
        /// <param name="_dtEndDate">Дата окончания аренды</param>
        private void SetEndDate(EST_BASE _stBase, DateTime? _dtEndDate) {
            if (!Access.CheckAction(EnumDBAction.STAFF_RENT_SET))
                return;

            // Requires a saved record: one with an empty Id returns silently without any command.
            // The cast assumes the argument is a _ST_StaffRent.
            _ST_StaffRent _stStaffRent = (_ST_StaffRent)_stBase;
            if (string.IsNullOrEmpty(_stStaffRent.Id)) {
                return;
            }
            
            Debug(1, "exec: SetEndDate");

            try {
                _JSON_PCEndStaffRent command = new _JSON_PCEndStaffRent();
                command.RentId = _stStaffRent.Id;
                command.EndDate = _dtEndDate;
                JsonCommandResult forError;
                int iReturn = Global.Commander.action(command, true, out forError);
                if (iReturn != 0)
                    throw new InternalException(-iReturn, forError);

                // Updates the cached entry with the same Id, which need not be the object passed
                // in; if the record is not cached, only the server is changed.
                int iIdx = IndexOf(_stStaffRent.Id);
                if (iIdx != -1)
                    ((_ST_StaffRent)list[iIdx]).EndDate = _dtEndDate;

                Global.Logger.SetLastAction(EnumLogType.Info,
                    LocalizationStrings.CommonStrings.RENT_TERM + " " + LocalizationStrings.CommonStrings.COMPLETED);
        
            } catch (InternalException _ie) {
                Global.Logger.SetLastAction(EnumLogType.Error,
                    LocalizationStrings.CommonStrings.RENT_TERM + " " + LocalizationStrings.CommonStrings.NOT_COMPLETED +
                        " <" + Global.get_OracleErrorText(_ie) + ">");
                
                Debug(5, "SetEndDate :" + _ie.Message);
                throw _ie;

            } catch (Exception _e) {
                Global.Logger.SetLastAction(EnumLogType.Error,
                    LocalizationStrings.CommonStrings.RENT_TERM + " " + LocalizationStrings.CommonStrings.NOT_COMPLETED +
                        " <" + _e.Message + ">");
                
                Debug(5, "SetEndDate :" + _e.Message);
                throw _e;
            }
        }

        /// <summary>
        /// Удаление записи о сотруднике, сдавшем авто в аренду
        /// </summary>
        /// <param name="_stBase">Запись о сотруднике, сдавшем авто в аренду</param>
        public static void Delete(EST_BASE _stBase) {
            new _List_Rent()._Delete(_stBase);
        }

        /// <summary>
        /// A record with no Id exists only locally, so it is dropped from the cache with no
        /// command; otherwise the cache entry is removed only after the server confirms the delete.
        /// </summary>
        public override void _Delete(EST_BASE _stBase) {
            if (!Access.CheckAction(EnumDBAction.STAFF_RENT_SET))
                return;

            _ST_StaffRent _stStaffRent = (_ST_StaffRent)_stBase;
            if (string.IsNullOrEmpty(_stStaffRent.Id)) {
                _Remove(_stBase);
                return;
            }
            
            Debug(1, "exec: Remove");

            try {
                _JSON_PCDeleteStaffRent command = new _JSON_PCDeleteStaffRent();
                command.RentId = _stStaffRent.Id;
                JsonCommandResult forError;
                int iReturn = Global.Commander.action(command, true, out forError);
                if (iReturn != 0)
                    throw new InternalException(-iReturn, forError);

                _Remove(_stBase);

                Global.Logger.SetLastAction(EnumLogType.Info,
                    LocalizationStrings.CommonStrings.RENT + " " + LocalizationStrings.CommonStrings.DELETED_SHE);
        
            } catch (InternalException _ie) {
                Global.Logger.SetLastAction(EnumLogType.Error,
                    LocalizationStrings.CommonStrings.RENT + " " + LocalizationStrings.CommonStrings.NOT_DELETED_SHE +
                        " <" + Global.get_OracleErrorText(_ie) + ">");
                
                Debug(5, "Remove :" + _ie.Message);
                throw _ie;

            } catch (Exception _e) {
                Global.Logger.SetLastAction(EnumLogType.Error,
                    LocalizationStrings.CommonStrings.RENT + " " + LocalizationStrings.CommonStrings.NOT_DELETED_SHE +
                        " <" + _e.Message + ">");
                
                Debug(5, "Remove :" + _e.Message);
                throw _e;
            }
        }

    }
}

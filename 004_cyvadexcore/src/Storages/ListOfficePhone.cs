/*
 * Keeps one static list of office phones that every instance shares, so the static wrappers each
 * create a throwaway instance and call its instance method on that same list. Lookups scan the
 * list in order and return the first entry whose id matches. Changes go to the backend through
 * Commander.action, guarded by an access check, and the local list is changed only after the call
 * succeeds, or is restored when an update fails. Validation and change detection compare a
 * candidate phone against the stored entry with the same id, and _Update calls the backend only
 * when that comparison finds a difference.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Commands;
using cyvadex.core.Utils;
using static cyvadex.core.Utils.Global;
using cyvadex.core.Interfaces;

namespace cyvadex.core.Storages
{
    public class ListOfficePhone : ListBaseOld, IRefreshObject
    {
        /// <summary>
        /// Shared by all instances and loaded by the static constructor; Find, FindPhoneId and
        /// GetOfficePhoneByOfficeId cast every entry to OfficePhone while iterating, so each entry
        /// must be one.
        /// </summary>
        protected static List<EST_BASE> list = new List<EST_BASE>();
        protected static string sSCN = "";

        /// <summary>
        /// Runs once, before the type is first used, and fills the list through Init, RefreshList
        /// and _Refresh.
        /// </summary>
        static ListOfficePhone()
        {
            Init();
        }

        /// <summary>
        /// Scratch id for one Update or Create call: it holds the phone's id during the call and is
        /// overwritten by _json_PCBeginOfficePhone_Callback with the id returned by the backend.
        /// </summary>
        private string sOfficePhoneId = "";


        #region «вено блока отладки

        private void Debug(Int32 _iDebugLevel, String _sText)
        {
            Logger.MessageDebug(_iDebugLevel, "class _List_OfficePhone: " + _sText);
        }
        /// <summary>
        /// Logs at level 1 and then always throws, so the return statements after Error calls are
        /// never reached.
        /// </summary>
        private void Error(String _sText)
        {
            Debug(1, _sText);

            throw new Exception(_sText);
        }

        #endregion

        #region —лужебные дл¤ списка


        /// <summary>
        /// Linear scan; gives the index of the first entry with this id, or -1 when there is none.
        /// </summary>
        protected int IndexOf(String _sId)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Id == _sId) return i;
            }
            return -1;
        }

        #endregion

        #region  абота со списком

        public static OfficePhone Find(String _sId)
        {
            foreach (OfficePhone item in list)
            {
                if (item.Id == _sId)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Skips entries whose Number is null and uses string.Equals, an exact ordinal match, so
        /// "123" and " 123" are different numbers; returns null when no entry matches.
        /// </summary>
        public static string FindPhoneId(string phone)
        {
            foreach (OfficePhone item in list)
            {
                if (item.Number != null && item.Number.Equals(phone))
                    return item.Id;
            }
            return null;
        }

        /// <summary>
        /// Appends without checking for an existing entry with the same id.
        /// </summary>
        public override void _Add(EST_BASE _stBase)
        {
            list.Add(_stBase);
        }
        /// <summary>
        /// добавить элемент в список..
        /// </summary>
        /// <param name="_stBase"></param>
        public static void Add(EST_BASE _stBase)
        {
            new ListOfficePhone()._Add(_stBase);
        }

        public static void RemoveAll()
        {
            new ListOfficePhone()._RemoveAll();
        }

        public void _RemoveAll()
        {
            // Walks backwards so that RemoveAt never shifts an entry that has not been checked
            // yet; entries with an empty Id stay in the list.
            for (int i = list.Count - 1; i >= 0; i--)
            {
                if (list[i].Id.Length != 0)
                    list.RemoveAt(i);
            }
        }

        public static void Remove(EST_BASE _stBase)
        {
            new ListOfficePhone()._Remove(_stBase);
        }

        /// <summary>
        /// Only changes the local list: removes the first entry with the same id, and does nothing
        /// when the id is absent.
        /// </summary>
        public override void _Remove(EST_BASE _stBase)
        {
            int index = IndexOf(_stBase.Id);
            if (index != -1)
                list.RemoveAt(index);
        }



        /// <summary>
        /// Unlike Remove, this goes through _Delete, which ends the phone on the backend before
        /// dropping it locally.
        /// </summary>
        public static void Delete(EST_BASE _stBase)
        {
            new ListOfficePhone()._Delete(_stBase);
        }



        public override IEnumerator<EST_BASE> _GetEnumerator()
        {
            return list.GetEnumerator();
        }


        /// <summary>
        /// Returns a copy, so callers can add to it or remove from it without touching the shared
        /// list; the phone objects themselves are shared.
        /// </summary>
        public List<EST_BASE> GetList()
        {
            return FindAll();
        }


        /// <summary>
        /// Get returns null for an unknown id; set replaces the entry with that id or appends when
        /// none exists, so Create's this[""] replaces an entry whose Id is empty, if one exists.
        /// </summary>
        public OfficePhone this[String _sId]
        {
            get
            {
                int index = IndexOf(_sId);
                return ((index == -1) ? null : (OfficePhone)list[index]);
            }
            set
            {
                int index = IndexOf(_sId);
                if (index == -1)
                {
                    list.Add(value);
                }
                else
                {
                    list[index] = value;
                }
            }
        }

        #endregion

        private static void Init()
        {
            RefreshList();
        }

        public static List<EST_BASE> FindAll()
        {
            return new List<EST_BASE>(list);
        }

        /// <summary>
        /// An empty office id matches every entry; otherwise OfficeId must be equal, so "" returns
        /// all phones and "5" returns only those of office "5".
        /// </summary>
        public static List<OfficePhone> GetOfficePhoneByOfficeId(String _sOfficeId)
        {
            List<OfficePhone> res = new List<OfficePhone>();
            foreach (OfficePhone q in list)
            {
                if (_sOfficeId.Length != 0 && _sOfficeId != q.OfficeId)
                    continue;
                res.Add(q);
            }
            return res;
        }


        public static void RefreshList()
        {
            new ListOfficePhone()._Refresh();
        }


        /// <summary>
        /// Sets the thread culture before the refresh runs.
        /// </summary>
        public void _Refresh()
        {
            CultureManager.SetCurrentThreadCulture();

            RefreshList("");
        }

        public static void _Refresh(String _sOfficeId)
        {
            new ListOfficePhone().RefreshList(_sOfficeId);
        }


        public void RefreshList(String _sOfficeId)
        {
        }

        /// <param name="_stOfficePhone"> обновл¤емый телефон </param>
        /// <param name="type"> Isну обновл¤емый телефон из своего списка </param>
        public static void Update(OfficePhone _stOfficePhone, UpdateListOfficePhoneType type)
        {
            new ListOfficePhone()._Update(_stOfficePhone, type);
        }
        /// <summary>
        /// callback-функци¤ обрабатывает результат дл¤ id телефона входного(при создании)
        /// </summary>
        /// <param name="_obj">входной параметр result</param>
        private void _json_PCBeginOfficePhone_Callback(object _obj)
        {
            if (_obj == null || _obj.GetType() != typeof(System.Collections.Generic.List<object>)) return;
            System.Collections.Generic.List<object> s = (System.Collections.Generic.List<object>)_obj;
            foreach (object q in s)
            {
                if (q == null || q.GetType() != typeof(String))
                    continue;

                sOfficePhoneId = (String)q;
                break;
            }
        }

        /// <summary>
        /// Referrer account id written by json_PCSetClientAccount_Callback; it starts as null on
        /// each new instance, so a call without that callback leaves it null.
        /// </summary>
        private string idOrderRefferer;
        /// <summary>
        /// callback функци¤ обрабатывает результат выполнени¤ команды _JSON_PCSetClientAccount
        /// </summary>
        /// <param name="_obj">входной параметр result</param>
        private void json_PCSetClientAccount_Callback(object _obj)
        {
            // Same pattern as the begin callback: the first string in the list wins, and other
            // results are ignored.
            if (_obj == null || _obj.GetType() != typeof(System.Collections.Generic.List<object>)) return;
            System.Collections.Generic.List<object> s = (System.Collections.Generic.List<object>)_obj;
            foreach (object q in s)
            {
                if (q == null || q.GetType() != typeof(System.String))
                    continue;
                idOrderRefferer = (System.String)q;
                break;
            }
        }

        /// <summary>
        /// A null phone returns without action, and an empty Id sends the phone to Create.
        /// Otherwise the backend is called only when IsNeedUpdate finds a changed property; when
        /// nothing has changed, only the last action is logged.
        /// </summary>
        private void _Update(OfficePhone _stOfficePhone, UpdateListOfficePhoneType type)
        {
            int count = list.Count;
            Debug(5, "exec: Update");
            if (!Access.CheckAction(EnumDBAction.OFFICE_UPDATE))
            {
                Error("Office phone " + LocalizationStrings.CommonStrings.ACCESS_DENIED);
                return;
            }

            int isRefferrer = FindAll().Count;
            // нета обновл¤емого телефона дл¤ текущего клиента
            if (_stOfficePhone == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(_stOfficePhone.Id))
            {
                Create(_stOfficePhone);
                return;
            }

            // Kept because the phone's Id is reassigned further down, and the office's phone list
            // must drop the id it held before.
            string tmpId = _stOfficePhone.Id;
            EST_BASE removedPhone = null;
            int removedIndex = -1;

            try
            {
                // The comparison reads the stored entry with the same id, so it must run before
                // that entry is removed; it throws when no stored entry has this id, and it finds
                // no change when the caller passes the stored object itself.
                if (IsNeedUpdate(_stOfficePhone))
                {
                    int index = IndexOf(_stOfficePhone.Id);
                    if (index != -1)
                    {
                        // The old entry is taken out before the backend call; when the call
                        // throws, it is put back in the catch below.
                        removedPhone = list[index];
                        removedIndex = index;
                        list.RemoveAt(index);
                    }
                    else
                    {
                        count++;
                    }

                    sOfficePhoneId = _stOfficePhone.Id;
                    JsonCommandResult commandResult;

                    // The referrer command is sent only for a Refferer update that has a referrer
                    // number and when the version check holds; any other update type clears both
                    // referrer fields to "".
                    if (type == UpdateListOfficePhoneType.Refferer && _stOfficePhone.ReferrerPhoneNumber != null)
                    {
                        if (Utils.VersionControl.CYVADEX_3870.IsNotValid())
                        {
                            _JSON_PCSetClientAccount setClientAccount = new _JSON_PCSetClientAccount()
                            {
                                IdOfficeCall = _stOfficePhone.OfficeId,
                                PhoneNumber = _stOfficePhone.ReferrerPhoneNumber,
                                IdReferalAccount = _stOfficePhone.IdReferrerAccount
                            };

                            string strJson = setClientAccount.Serialize();

                            // On success the callback has set idOrderRefferer, and a non-empty
                            // value becomes the phone's referrer account id.
                            int result1 = Commander.action(setClientAccount, true, new delegate_JSON_ActionResult(json_PCSetClientAccount_Callback), out commandResult);
                            if (result1 != 0)
                                throw new InternalException(-result1, commandResult);
                            else if (!string.IsNullOrEmpty(idOrderRefferer))
                            {
                                _stOfficePhone.IdReferrerAccount = idOrderRefferer;
                            }
                        }
                    }
                    else
                    {
                        _stOfficePhone.IdReferrerAccount = "";
                        _stOfficePhone.ReferrerPhoneNumber = ""; 
                    }

                    PCUpdateOfficePhone pcUpdateOfficePhone = new PCUpdateOfficePhone();
                    pcUpdateOfficePhone.OfficePhone = _stOfficePhone;
                    // Zero requests a synchronous run, so commandResult already holds the outcome
                    // when Commander.action returns.
                    pcUpdateOfficePhone.async = 0;
                    

                    string str = pcUpdateOfficePhone.Serialize();
                    int result = Commander.action(pcUpdateOfficePhone, true, out commandResult);
                    System.Threading.Thread.Sleep(250);
                    if (result != 0)
                    {
                        // Placeholder numbers follow the array order: {0} is the error number made
                        // positive, so a result of -5 prints as "№5", and {8} is the serialized
                        // command.
                        string str2 = string.Format("Update : oracle error №{0} (ErrOraCode= {2})\nCommand: {8}\nCommandName: {1}\nState: {7}\nErrOraQuery: {3}\nErrOraText: {4}\nError: {6}\nErrStack: \n{5}", new object[] { -result, commandResult.CommandName, commandResult.ErrOraCode, commandResult.ErrOraQuery, commandResult.ErrOraText, commandResult.ErrStack, commandResult.Error, commandResult.State, str });
                        Logger.MessageError(str2);
                        throw new InternalException(-result, commandResult);
                    }

                    // Replaces the referrer account id with the command's Result, including any
                    // value set by the referrer command above.
                    _stOfficePhone.IdReferrerAccount = commandResult.Result;

                    // No callback is passed on update, so sOfficePhoneId still holds the id set
                    // before the call and the Id does not change.
                    _stOfficePhone.Id = sOfficePhoneId;

                    Office tmpOffice = ListOffice.Get().Find(_stOfficePhone.OfficeId);
                    // The office's phone list drops the old id and takes the current one, so it
                    // follows any change of id.
                    tmpOffice.ListPhone.Remove(tmpId);
                    tmpOffice.ListPhone.Add(_stOfficePhone.Id);
                    Debug(1, "pcUpdateOfficePhone before update :" + pcUpdateOfficePhone.Serialize());
                    Debug(1, "cmdResult after update :" + commandResult.Serialize());

                    // The updated phone goes back at the end of the list, not at the index the old
                    // entry had.
                    list.Add(_stOfficePhone);
                }
     
                Logger.SetLastAction(EnumLogType.Info, LocalizationStrings.CommonStrings.OFFICE_PHONE + " " + LocalizationStrings.CommonStrings.UPDATED_HE + " (" + _stOfficePhone.NumberFrendly + ")");
            }
            catch (Exception e)
            {
                Debug(5, "Update :" + e.Message);
                // Restores the old entry only if one was removed and no entry with its id is
                // present; Math.Min clamps the index, so an entry removed at 4 from a list that
                // now holds 3 entries goes back at 3, the end.
                if (removedPhone != null && IndexOf(removedPhone.Id) == -1)
                    list.Insert(Math.Min(removedIndex, list.Count), removedPhone);
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }


        /// <summary>
        /// The cast throws if the item is not an OfficePhone. A phone with no Id has never been
        /// created on the backend, so it returns without any call, and the local list changes only
        /// after PCEndOfficePhone succeeds.
        /// </summary>
        public override void _Delete(EST_BASE _stBase)
        {
            OfficePhone _stOfficePhone = (OfficePhone)_stBase;

            Debug(5, "exec: Delete");
            if (!Access.CheckAction(EnumDBAction.OFFICE_UPDATE))
            {
                Error("Office phone " + LocalizationStrings.CommonStrings.ACCESS_DENIED);
                return;
            }

            if (_stOfficePhone.Id == null ||
                _stOfficePhone.Id.Length == 0)
            {
                return;
            }

            try
            {
                PCEndOfficePhone pcEndOfficePhone = new PCEndOfficePhone();
                pcEndOfficePhone.OfficeId = _stOfficePhone.OfficeId;
                pcEndOfficePhone.PhoneId = _stOfficePhone.Id;
                JsonCommandResult result;
                int res = Commander.action(pcEndOfficePhone, true, out result);
                if (res != 0) throw new InternalException(-res, result);

                _Remove(_stBase);
            }
            catch (Exception e)
            {
                Debug(5, "Delete :" + e.Message);
                throw e;
            }
        }
        /// <summary>
        /// ƒобавл¤ет телефон в базу
        /// </summary>
        /// <param name="_stOfficePhone"></param>
        private void Create(OfficePhone _stOfficePhone)
        {
            Debug(1, "exec: Create");
            try
            {
                sOfficePhoneId = _stOfficePhone.Id;
                _stOfficePhone.Id = null;

                JsonCommandResult result;
                int res;
                // The referrer command runs only when no referrer account id is set yet but a
                // referrer number is present and the version check holds; otherwise both referrer
                // fields are cleared to "".
                if (string.IsNullOrEmpty(_stOfficePhone.IdReferrerAccount) && _stOfficePhone.ReferrerPhoneNumber != null) // referrer
                {
                    if (Utils.VersionControl.CYVADEX_3870.IsNotValid())
                    {
                        _JSON_PCSetClientAccount setClientAccount = new _JSON_PCSetClientAccount();
                        setClientAccount.IdOfficeCall = _stOfficePhone.OfficeId;
                        setClientAccount.PhoneNumber = _stOfficePhone.ReferrerPhoneNumber;
                        setClientAccount.IdReferalAccount = _stOfficePhone.IdReferrerAccount;

                        res = Commander.action(setClientAccount, true, new delegate_JSON_ActionResult(json_PCSetClientAccount_Callback), out result);
                        if (res != 0) throw new InternalException(-res, result);
                        else if (!string.IsNullOrEmpty(idOrderRefferer))
                        {
                            _stOfficePhone.IdReferrerAccount = idOrderRefferer;
                        }
                    }
                }
                else
                {
                    _stOfficePhone.IdReferrerAccount = "";
                    _stOfficePhone.ReferrerPhoneNumber = ""; 
                }

                PCBeginOfficePhone pcBeginOfficePhone = new PCBeginOfficePhone();
                pcBeginOfficePhone.OfficePhone = _stOfficePhone;
                res = Commander.action(pcBeginOfficePhone, true, _json_PCBeginOfficePhone_Callback, out result);

                _stOfficePhone.Id = sOfficePhoneId;
                System.Threading.Thread.Sleep(250);

                if (res != 0) throw new InternalException(-res, result);

                // Stores through the indexer under key "", which replaces an entry with an empty
                // Id or appends, so the new phone appears in the list only after the backend has
                // accepted it.
                this[""] = _stOfficePhone;

                Logger.SetLastAction(EnumLogType.Info, LocalizationStrings.CommonStrings.OFFICE_PHONE + " " + LocalizationStrings.CommonStrings.ADDED_HE + " (" + _stOfficePhone.NumberFrendly + ")");
            }
            catch (Exception e)
            {
                Debug(5, "Create :" + e.Message);
                throw e;
            }
        }



        /// <summary>
        ///  ороткий вызов дл¤ любого свойства
        /// </summary>
        public static bool IsCorrectProperty(OfficePhone _stOfficePhone, EnumOfficePhoneProperties _etOfficePhoneProp)
        {
            return new ListOfficePhone()._IsCorrectProperty(_stOfficePhone, _etOfficePhoneProp);
        }

        /// <summary>
        /// ѕроверка корректности любого свойства
        /// </summary>
        public bool _IsCorrectProperty(OfficePhone _stOfficePhone, EnumOfficePhoneProperties _etOfficePhoneProp)
        {
            bool res = true;
            PhoneNumberPattern _newPhone;

            switch (_etOfficePhoneProp)
            {
                case EnumOfficePhoneProperties.Number:
                    // строка (the number is kept in its database form, so its pattern is found as that form is read back)
                    ListPhoneNumberPattern.convert_DBToPattern(_stOfficePhone.Number, _stOfficePhone.Office.CityId, _stOfficePhone.Office.Organization, out _newPhone);
                    res = (_newPhone != null) && ((_newPhone.PhoneType == EnumPhoneType.Cell) || (_newPhone.PhoneType == EnumPhoneType.City));
                    if (res)
                    {
                        foreach (OfficePhone item in list)
                        {
                            // Two phones in office "7" that both hold "123" under ids "a" and "b"
                            // fail this test for either one, while the same number in office "8"
                            // passes.
                            if (_stOfficePhone.Number == item.Number 
                                && _stOfficePhone.Id != item.Id
                                && _stOfficePhone.OfficeId == item.OfficeId)
                            {
                                res = false;
                                break;
                            }
                        }
                    }
                    break;
                case EnumOfficePhoneProperties.Office:
                    // строка
                    res = _stOfficePhone.OfficeId.Length != 0;
                    break;
                case EnumOfficePhoneProperties.ReferrerAccount:
                    // Ѕудет сохран¤тьс¤ ли учетка к аккаунту на форме добавлени¤ заказа.
                    if (string.IsNullOrEmpty(_stOfficePhone.ReferrerPhoneNumber))
                    {
                        _stOfficePhone.ReferrerPhoneNumber = null;
                        return true;
                    }
                    ListPhoneNumberPattern.convert_DBToPattern(_stOfficePhone.ReferrerPhoneNumber, _stOfficePhone.Office.CityId, _stOfficePhone.Office.Organization, out _newPhone);
                    res = (_newPhone != null) && ((_newPhone.PhoneType == EnumPhoneType.Cell) || (_newPhone.PhoneType == EnumPhoneType.City));
                    break;
            }

            return res;
        }
        /// <summary>
        ///  ороткий вызов дл¤ всех свойств сразу
        /// </summary>
        public static bool IsCorrectProperty(OfficePhone _stOfficePhone)
        {
            if (!IsCorrectProperty(_stOfficePhone, EnumOfficePhoneProperties.Office)) return false;
            if (!IsCorrectProperty(_stOfficePhone, EnumOfficePhoneProperties.Number)) return false;
            if (_stOfficePhone.ReferrerPhoneNumber != null)
            {
                if (!IsCorrectProperty(_stOfficePhone, EnumOfficePhoneProperties.ReferrerAccount)) return false;
            }

            return true;
        }

        /// <summary>
        ///  ороткий вызов дл¤ любого свойства
        /// </summary>
        public static bool IsModifyProperty(OfficePhone _stOfficePhone, EnumOfficePhoneProperties _etOfficePhoneProp)
        {
            return new ListOfficePhone()._IsModifyProperty(_stOfficePhone, _etOfficePhoneProp);
        }

        /// <summary>
        ///  ороткий вызов дл¤ всех свойств сразу
        /// </summary>
        public static bool IsModifyProperty(OfficePhone _stOfficePhone)
        {
            // Returns true as soon as office, number, city or referrer number differs from the
            // stored copy, and false when all four match.
            if (IsModifyProperty(_stOfficePhone, EnumOfficePhoneProperties.Office)) return true;
            if (IsModifyProperty(_stOfficePhone, EnumOfficePhoneProperties.Number)) return true;
            if (IsModifyProperty(_stOfficePhone, EnumOfficePhoneProperties.City)) return true;
            if (IsModifyProperty(_stOfficePhone, EnumOfficePhoneProperties.ReferrerAccount)) return true;

            return false;
        }

        /// <summary>
        /// ѕровертить было ли что-то модифицировано
        /// </summary>
        public bool _IsModifyProperty(OfficePhone _stOfficePhone, EnumOfficePhoneProperties _etOfficePhoneProp)
        {
            bool res = false;

            // The stored copy with the same id is the baseline; a phone whose id is not in the
            // list throws here.
            OfficePhone _nowIndex = this[_stOfficePhone.Id];
            if (_nowIndex == null)
            {
                throw new NullReferenceException("Отсутвует элемент в списке ListOfficePhone под индексом" + _stOfficePhone.Id + "\nИсключение выдано в this[_stOfficePhone.Id]");
            }
            switch (_etOfficePhoneProp)
            {
                case EnumOfficePhoneProperties.Number:
                    // A candidate that is the stored object itself always compares equal, so only
                    // a separate edited copy can show a change.
                    res = (_stOfficePhone.Number != _nowIndex.Number);
                    break;
                case EnumOfficePhoneProperties.Office:
                    res = (_stOfficePhone.OfficeId != _nowIndex.OfficeId);
                    break;
                case EnumOfficePhoneProperties.City:
                    res = (_stOfficePhone.IdCity != _nowIndex.IdCity);
                    break;
                case EnumOfficePhoneProperties.ReferrerAccount:
                    res = _stOfficePhone.ReferrerPhoneNumber != _nowIndex.ReferrerPhoneNumber;
                    break;
                default:
                    break;
            }

            return res;
        }
        /// <summary>
        /// короткий вызов дл¤ проврки
        /// </summary>
        public static bool IsNeedUpdate(OfficePhone _stOfficePhone)
        {
            return new ListOfficePhone()._IsNeedUpdate(_stOfficePhone);
        }

        public bool _IsNeedUpdate(OfficePhone _stOfficePhone)
        {
            bool res = false;
            // Goes through the static all-properties check, which creates another instance; since
            // the list is static, it compares against the same stored entries.
            res = IsModifyProperty(_stOfficePhone);
            return res;
        }
    }
}

/*
 * Defines a driver lock type record and a process-wide cache of every such record fetched from the
 * server. The list class keeps the records in one static list, which its static constructor fills
 * on first use. Refresh sends a PCGetDriverLockType command, and that command's callback rebuilds
 * the list; Sort then orders it by Name. List instances are throwaway handles: the static helpers
 * create one only to reach the instance methods, and every instance reads and writes the same
 * static list. A record's own Refresh reloads its fields from that cache by Id. The
 * IsModifyProperty checks compare an edited record against the cached entry.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;
using cyvadex.core.Commands;
using cyvadex.core.Utils;

namespace cyvadex.core.Data
{
    /// <summary>
    /// Характеристика блокировки воділя
    /// </summary>
    [JsonObject(Id = "driver-lock-type", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_DriverLockType : EST_BASE
    {
        // Фери имя
        string sName = "";

        /// <summary>
        /// With opt-in member serialization only members marked JsonProperty are written and read,
        /// so JSON carries the id as driver-lock-type-id and the name as driver-lock-type-name; the
        /// json constructor hands its text to the base class.
        /// </summary>
        public _ST_DriverLockType() : base() { }
        public _ST_DriverLockType(string json) : base(json) { }
        /// <summary>
        /// Copies the base state first and then the name into this instance, and returns this so
        /// the call can be chained, as the parameterless CopyOf does.
        /// </summary>
        public _ST_DriverLockType CopyOf(_ST_DriverLockType _stDriverLockType)
        {
            base.CopyOf(_stDriverLockType);
            sName = _stDriverLockType.sName;
            return this;
        }
        public override BaseObject CopyOf()
        {
            // Fills a new instance from this one, so the result is a separate object whose fields
            // match this record's.
            _ST_DriverLockType stDriverLockType = new _ST_DriverLockType();
            return stDriverLockType.CopyOf(this);
        }
        public override void Refresh()
        {
            // With an empty Id there is no cache entry to look up, so the record is left
            // untouched.
            if (Id.Length == 0) return;
            base.Refresh();
            // Creating the list class runs its static constructor on first use, which loads the
            // cache from the server. The indexer then throws if no cached record has this Id, and
            // by that point base.Refresh has already run.
            CopyOf(new _List_DriverLockType()[Id]);
        }

        /// <summary>
        /// Ключ - идентификатор - guid -его гененирирует сервер, используется для ссылки на него
        /// </summary>
        [JsonProperty("driver-lock-type-id")]
        public new string Id
        {
            // The getter and setter go straight to base.Id, so this property only hides the base
            // one to give it a JSON name; both read and write the same value.
            get
            {
                return base.Id;
            }
            set
            {
                base.Id = value;
            }
        }
        /// <summary>
        /// Фери имя
        /// </summary>
        [JsonProperty("driver-lock-type-name")]
        public string Name
        {
            get
            {
                return sName;
            }
            set
            {
                sName = value;
            }
        }
        public override EnumDBObjectType Type
        {
            get { return EnumDBObjectType.DriverLockType; }
        }
    }
    //--------------------------------------------------------------------------------
    public class _List_DriverLockType : ListBaseOld
    {
        /// <summary>
        /// Shared by every instance and static helper of this class, so it is the whole cache; the
        /// refresh callback clears and refills it.
        /// </summary>
        static protected List<EST_BASE> list = new List<EST_BASE>();
        /// <summary>
        /// Runs once, before the class is first used, so the first Find, indexer access or static
        /// helper call triggers a server fetch and a sort by name.
        /// </summary>
        static _List_DriverLockType()
        {
            Init();
        }
        /// <summary>
        /// Linear scan with ordinal string equality that returns the first match, or -1 if none
        /// matches. If _Add has put two records with the same Id in the list, only the first can be
        /// found or removed.
        /// </summary>
        protected int IndexOf(string _sId)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Id == _sId) return i;
            }
            return -1;
        }
        public override void _Add(EST_BASE _stBase)
        {
            // Appends without checking for an existing record with the same Id and without
            // re-sorting.
            list.Add(_stBase);
        }
        public override void _Remove(EST_BASE _stBase)
        {
            // Removes by Id, not by reference, so a different object carrying the same Id removes
            // the cached one; an unknown Id is ignored.
            int iIndex = IndexOf(_stBase.Id);
            if (iIndex == -1) return;
            list.RemoveAt(iIndex);
        }
        public override void _Delete(EST_BASE _stBase)
        {
            _Remove(_stBase);
        }
        static public void Delete(EST_BASE _stBase)
        {
            // The new instance only gives access to _Delete; the removal happens in the shared
            // static list.
            new _List_DriverLockType()._Delete(_stBase);
        }
        /// <summary>
        /// Получить перечислитель элементов
        /// </summary>
        /// <returns></returns>
        public override IEnumerator<EST_BASE> _GetEnumerator()
        {
            return list.GetEnumerator();
        }


        /// <summary>
        /// Получить список
        /// </summary>
        /// <returns></returns>
        public List<EST_BASE> GetList()
        {
            // Delegates to FindAll, so the caller gets a copy of the list, not the cache itself.
            return FindAll();
        }


        /// <summary>
        /// Элемент по идентификатору
        /// </summary>
        /// <param name="_sId"></param>
        /// <returns></returns>
        public _ST_DriverLockType this[string _sId]
        {
            get
            {
                // Throws a plain Exception instead of returning null when the Id is absent, so
                // Find, a record's Refresh and the modify checks all throw for unknown ids.
                int iIndex = IndexOf(_sId);
                if (iIndex == -1)
                {
                    throw (new Exception("_ST_DriverLockType this[string _sId] get"));
                }
                return (_ST_DriverLockType)list[iIndex];
            }
            set
            {
                // Works as an upsert: replaces the record at the Id's position, or appends it at
                // the end when the Id is absent. An appended record is not put in name order.
                int iIndex = IndexOf(_sId);
                if (iIndex == -1)
                {
                    // в случае если не нашли, то добавляем
                    list.Add(value);
                }
                else list[iIndex] = value;
            }
        }

        /// <summary>
        /// Поиск по идентификатору
        /// </summary>
        /// <param name="_sId"></param>
        /// <returns></returns>
        static public _ST_DriverLockType Find(string _sId)
        {
            // Reaches the indexer, so an Id that is not cached raises an exception rather than
            // returning null.
            return new _List_DriverLockType()[_sId];
        }

        /// <summary>
        /// Данные перед первым использованием
        /// </summary>
        static void Init()
        {
            // Refresh runs before Sort so the ordering covers the freshly loaded records; calling
            // Refresh directly later does not sort again.
            Refresh();
            Sort();
        }

        /// <summary>
        /// Поиск-все
        /// </summary>
        /// <returns></returns>
        static public List<EST_BASE> FindAll()
        {
            // Returns a new list holding the same record objects. Adding or removing entries in
            // the result leaves the cache alone, but editing a record in it edits the cached one.
            return new List<EST_BASE>(list);
        }
        static void Sort()
        {
            list.Sort(new Comparison<EST_BASE>(CompareDriverLockType));
        }
        /// <summary>
        /// Null entries sort first. Two non-null entries are cast to _ST_DriverLockType and ordered
        /// by the culture-sensitive string.CompareTo on Name, so names "Soft" and "Hard" end up as
        /// Hard, Soft.
        /// </summary>
        static private int CompareDriverLockType(EST_BASE stDriverLockType1, EST_BASE stDriverLockType2)
        {
            if (stDriverLockType1 == null)
            {
                if (stDriverLockType2 == null) return 0;
                else return -1;
            }
            else
            {
                if (stDriverLockType2 == null) return 1;
                else return ((_ST_DriverLockType)stDriverLockType1).Name.CompareTo(((_ST_DriverLockType)stDriverLockType2).Name);
            }
        }
        private static void _json_PCGetDriverLockType_CallBack(object _obj)
        {
            // The list is emptied before the payload is checked, so a null or unexpected payload
            // leaves the cache empty.
            list.Clear();

            // The payload must be exactly List<object>, and each element exactly
            // _ST_DriverLockType; a derived type, a null or any other object is skipped. For
            // example, a payload of [record, null, "x"] leaves one record in the cache.
            if (_obj == null || _obj.GetType() != typeof(List<object>)) return;
            List<object> objects = (List<object>)_obj;
            foreach (object o in objects)
            {
                if (o == null || o.GetType() != typeof(_ST_DriverLockType))
                {
                    continue;
                }
                list.Add((_ST_DriverLockType)o);
            }
        }
        static public void Refresh()
        {
            try
            {
                PCGetDriverLockType cmd = new PCGetDriverLockType();
                cmd.DriverLockTypeId = null;
                JsonCommandResult stResult;
                // A non-zero result code becomes an InternalException carrying the negated code
                // together with the command result, so a code of 3 is reported as -3.
                int iResult = Global.Commander.action(cmd, true, _json_PCGetDriverLockType_CallBack, out stResult);
                if (iResult !=0) throw new InternalException(-iResult, stResult);
            }
            catch (Exception exception)
            {
                // Every exception, including the InternalException thrown above, is caught here
                // and only logged, so Refresh never throws. This method does not clear the list,
                // so after a failure it holds whatever the callback put there, or its previous
                // contents if the callback did not run.
                Global.Logger.MessageError("_List_DriverLockType.RefreshList() <" + exception.Message + ">");
            }
        }

        /// <summary>
        /// Корректные ли параметры метода
        /// </summary>
        /// <param name="_stDriverLockType"></param>
        /// <param name="_etDriverLockTypeProp"></param>
        /// <returns></returns>
        static public bool IsCorrectProperty(_ST_DriverLockType _stDriverLockType, _ET_DriverLockTypeProperties _etDriverLockTypeProp)
        {
            return new _List_DriverLockType()._IsCorrectProperty(_stDriverLockType, _etDriverLockTypeProp);
        }
        public bool _IsCorrectProperty(_ST_DriverLockType _stDriverLockType, _ET_DriverLockTypeProperties _etDriverLockTypeProp)
        {
            bool bResult = true;
            // Only Name has a rule, which is that it must be non-empty; any other property value
            // falls through the switch and counts as correct.
            switch (_etDriverLockTypeProp)
            {
                case _ET_DriverLockTypeProperties.Name: bResult = _stDriverLockType.Name.Length != 0; break;
            }
            return bResult;
        }
        /// <summary>
        /// Корректны ли все параметры метода
        /// </summary>
        /// <param name="_stDriverLockType"></param>
        /// <returns></returns>
        static public bool IsCorrectProperty(_ST_DriverLockType _stDriverLockType)
        {
            // Checks Name alone, because it is the only property with a validation rule.
            if (!IsCorrectProperty(_stDriverLockType, _ET_DriverLockTypeProperties.Name)) return false;
            return true;
        }

        /// <summary>
        /// Проверяет изменен ли данный заданный параметр
        /// </summary>
        /// <param name="_stDriverLockType"></param>
        /// <param name="_etDriverLockTypeProp"></param>
        /// <returns></returns>
        static public bool IsModifyProperty(_ST_DriverLockType _stDriverLockType, _ET_DriverLockTypeProperties _etDriverLockTypeProp)
        {
            return new _List_DriverLockType()._IsModifyProperty(_stDriverLockType, _etDriverLockTypeProp);
        }
        public bool _IsModifyProperty(_ST_DriverLockType _stDriverLockType, _ET_DriverLockTypeProperties _etDriverLockTypeProp)
        {
            bool bResult = false;
            switch (_etDriverLockTypeProp)
            {
                // Both cases find the cached record through the indexer by the object's own Id, so
                // an object whose Id is not cached makes the check throw instead of returning a
                // result.
                case _ET_DriverLockTypeProperties.Id: bResult = _stDriverLockType.Id != this[_stDriverLockType.Id].Id; break;
                // Uses ordinal string inequality, so a change of case alone, such as "Red" against
                // "red", counts as a modification.
                case _ET_DriverLockTypeProperties.Name: bResult = _stDriverLockType.Name != this[_stDriverLockType.Id].Name; break;
            }
            return bResult;
        }
        /// <summary>
        /// Проверяет изменен ли данный объект
        /// </summary>
        /// <param name="_stDriverLockType"></param>
        /// <returns></returns>
        static public bool IsModifyProperty(_ST_DriverLockType _stDriverLockType)
        {
            // Stops at the first modified property it finds; Id is tested before Name.
            if (IsModifyProperty(_stDriverLockType, _ET_DriverLockTypeProperties.Id)) return true;
            else if (IsModifyProperty(_stDriverLockType, _ET_DriverLockTypeProperties.Name)) return true;
            return false;
        }

        /// <summary>
        /// Надо ли обновлять
        /// </summary>
        /// <param name="_stDriverLockType"></param>
        /// <returns></returns>
        static public bool IsNeedUpdate(_ST_DriverLockType _stDriverLockType)
        {
            return new _List_DriverLockType()._IsNeedUpdate(_stDriverLockType);
        }
        public bool _IsNeedUpdate(_ST_DriverLockType _stDriverLockType)
        {
            // Adds no rule of its own: an update is needed exactly when IsModifyProperty reports
            // any changed property.
            return IsModifyProperty(_stDriverLockType);
        }
    }
}

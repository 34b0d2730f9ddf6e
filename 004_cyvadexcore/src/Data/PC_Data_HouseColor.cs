/*
 * Defines a house color record and a process-wide cache of every color fetched from the server.
 * All cached records live in one static list, which the static constructor fills on first use:
 * Refresh sends a _JSON_PCGetHouseColor command whose callback rebuilds the list, then Sort orders
 * it by Name. List instances are throwaway handles, because every instance shares the static list.
 * A record's own Refresh reloads its fields from the cache by Id, and the modify checks compare an
 * edited record against the cached entry. Failures are reported through Logger.SetLastAction as
 * either a server error or an internal program error.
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
    /// Цвет
    /// </summary>
    [JsonObject(Id = "house-color", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_HouseColor : EST_BASE
    {
        // Фери имя
        string sName = "";

        /// <summary>
        /// Opt-in serialization means only the id (house-color-id) and the name (house-color-name)
        /// appear in JSON; the json constructor passes its text to the base class.
        /// </summary>
        public _ST_HouseColor() : base() { }
        public _ST_HouseColor(string json) : base(json) { }
        /// <summary>
        /// Copies the base state, then the name, and returns this, which lets the parameterless
        /// CopyOf fill and return a new instance in one expression.
        /// </summary>
        public _ST_HouseColor CopyOf(_ST_HouseColor _stHouseColor)
        {
            base.CopyOf(_stHouseColor);
            sName = _stHouseColor.sName;
            return this;
        }
        public override BaseObject CopyOf()
        {
            // The copy is a new object, so later changes to either instance do not affect the
            // other's own fields.
            _ST_HouseColor stHouseColor = new _ST_HouseColor();
            return stHouseColor.CopyOf(this);
        }
        public override void Refresh()
        {
            // An empty Id returns early, because no cached color could match it.
            if (Id.Length == 0) return;
            base.Refresh();
            // Creating the list class may trigger the first server load. If no cached color has
            // this Id the indexer throws, after base.Refresh has already run.
            CopyOf(new _List_HouseColor()[Id]);
        }

        /// <summary>
        /// Ключ - идентификатор - guid -его гененирирует сервер, используется для ссылки на него
        /// </summary>
        [JsonProperty("house-color-id")]
        public new string Id
        {
            // Reads and writes base.Id directly; the property exists only to attach the JSON name.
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
        [JsonProperty("house-color-name")]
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
            get { return EnumDBObjectType.HouseColor; }
        }
    }
    //--------------------------------------------------------------------------------
    public class _List_HouseColor : ListBaseOld
    {
        /// <summary>
        /// The single cache shared by all instances and static helpers of this class.
        /// </summary>
        static protected List<EST_BASE> list = new List<EST_BASE>();
        /// <summary>
        /// Runs before the first use of the class, so the first lookup or helper call performs the
        /// server fetch and the name sort.
        /// </summary>
        static _List_HouseColor()
        {
            Init();
        }
        /// <summary>
        /// Linear scan with ordinal string equality that returns the first matching index, or -1 if
        /// there is none. When records share an Id, the later ones are never found.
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
            // Appends as is, with no duplicate check and no re-sort.
            list.Add(_stBase);
        }
        public override void _Remove(EST_BASE _stBase)
        {
            // Looks the record up by Id, so any object with a cached Id removes that cached entry;
            // an unknown Id does nothing.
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
            // The temporary instance only gives access to _Delete; the removal happens in the
            // shared list.
            new _List_HouseColor()._Delete(_stBase);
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
            // Returns the copy made by FindAll.
            return FindAll();
        }


        /// <summary>
        /// Цвет по идентификатору
        /// </summary>
        /// <param name="_sId"></param>
        /// <returns></returns>
        public _ST_HouseColor this[string _sId]
        {
            get
            {
                // An absent Id throws a plain Exception rather than returning null, which Find and
                // the modify checks pass on to their callers.
                int iIndex = IndexOf(_sId);
                if (iIndex == -1)
                {
                    throw (new Exception("_ST_HouseColor this[string _sId] get"));
                }
                return (_ST_HouseColor)list[iIndex];
            }
            set
            {
                // Replaces the record with this Id, or appends the value when the Id is absent,
                // leaving it out of name order.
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
        static public _ST_HouseColor Find(string _sId)
        {
            // Throws through the indexer when no color has this Id.
            return new _List_HouseColor()[_sId];
        }

        /// <summary>
        /// Данные перед первым использованием
        /// </summary>
        static void Init()
        {
            // Loading comes before sorting so the sort covers the fetched records; a later call to
            // Refresh does not sort again.
            Refresh();
            Sort();
        }

        /// <summary>
        /// Поиск-все
        /// </summary>
        /// <returns></returns>
        static public List<EST_BASE> FindAll()
        {
            // A new list holding the same color objects: changes to the returned list's membership
            // do not reach the cache, but edits to its records do.
            return new List<EST_BASE>(list);
        }
        static void Sort()
        {
            list.Sort(new Comparison<EST_BASE>(CompareHouseColor));
        }
        /// <summary>
        /// Null entries sort first. Two non-null entries are cast to _ST_HouseColor and compared by
        /// Name with the culture-sensitive CompareTo, so "Red", "Blue" becomes "Blue", "Red".
        /// </summary>
        static private int CompareHouseColor(EST_BASE stHouseColor1, EST_BASE stHouseColor2)
        {
            if (stHouseColor1 == null)
            {
                if (stHouseColor2 == null) return 0;
                else return -1;
            }
            else
            {
                if (stHouseColor2 == null) return 1;
                else return ((_ST_HouseColor)stHouseColor1).Name.CompareTo(((_ST_HouseColor)stHouseColor2).Name);
            }
        }
        private static void _json_PCGetHouseColor_CallBack(object _obj)
        {
            // Emptied before the payload is checked, so a null or wrongly typed payload leaves the
            // cache empty.
            list.Clear();

            // Exact type checks: only a List<object> payload is read, and only elements whose type
            // is exactly _ST_HouseColor are kept; nulls and other objects are skipped.
            if (_obj == null || _obj.GetType() != typeof(List<object>)) return;
            List<object> objects = (List<object>)_obj;
            foreach (object o in objects)
            {
                if (o == null || o.GetType() != typeof(_ST_HouseColor))
                {
                    continue;
                }
                list.Add((_ST_HouseColor)o);
            }
        }
        static public void Refresh()
        {
            try
            {
                // Clearing first means entries from before the refresh never survive it, even when
                // the command fails.
                list.Clear();

                _JSON_PCGetHouseColor cmd = new _JSON_PCGetHouseColor();
                JsonCommandResult stResult;
                int iResult = Global.Commander.action(cmd, true, _json_PCGetHouseColor_CallBack, out stResult);
                // A non-zero code is turned into an InternalException with the negated code, so a
                // code of 2 is reported as -2.
                if (iResult !=0) throw new InternalException(-iResult, stResult);
            }
            catch (InternalException exception)
            {
                // Both catch blocks log and return, so Refresh never throws. A failed command is
                // reported as a server error; any other exception is reported as an internal
                // program error.
                Global.Logger.SetLastAction(EnumLogType.InternalError, "_List_HouseColor::RefreshList::[" + exception.Message + "]::<Server error>");
            }
            catch (Exception exception)
            {
                Global.Logger.SetLastAction(EnumLogType.InternalError, "_List_HouseColor::RefreshList::[" + exception.Message + "]::<Internal program error>");
            }
        }

        /// <summary>
        /// Корректные ли параметры метода
        /// </summary>
        /// <param name="_stHouseColor"></param>
        /// <param name="_etHouseColorProp"></param>
        /// <returns></returns>
        static public bool IsCorrectProperty(_ST_HouseColor _stHouseColor, _ET_HouseColorProperties _etHouseColorProp)
        {
            return new _List_HouseColor()._IsCorrectProperty(_stHouseColor, _etHouseColorProp);
        }
        public bool _IsCorrectProperty(_ST_HouseColor _stHouseColor, _ET_HouseColorProperties _etHouseColorProp)
        {
            bool bResult = true;
            switch (_etHouseColorProp)
            {
                // Name must be non-empty; properties without a case fall through the switch and
                // count as correct.
                case _ET_HouseColorProperties.Name: bResult = _stHouseColor.Name.Length != 0; break;
            }
            return bResult;
        }
        /// <summary>
        /// Корректны ли все параметры метода
        /// </summary>
        /// <param name="_stHouseColor"></param>
        /// <returns></returns>
        static public bool IsCorrectProperty(_ST_HouseColor _stHouseColor)
        {
            // Name is the only property checked, since it is the only one with a rule.
            if (!IsCorrectProperty(_stHouseColor, _ET_HouseColorProperties.Name)) return false;
            return true;
        }

        /// <summary>
        /// Проверяет изменен ли данный заданный параметр
        /// </summary>
        /// <param name="_stHouseColor"></param>
        /// <param name="_etHouseColorProp"></param>
        /// <returns></returns>
        static public bool IsModifyProperty(_ST_HouseColor _stHouseColor, _ET_HouseColorProperties _etHouseColorProp)
        {
            return new _List_HouseColor()._IsModifyProperty(_stHouseColor, _etHouseColorProp);
        }
        public bool _IsModifyProperty(_ST_HouseColor _stHouseColor, _ET_HouseColorProperties _etHouseColorProp)
        {
            bool bResult = false;
            switch (_etHouseColorProp)
            {
                // Each case fetches the cached color by the object's own Id through the indexer,
                // so an Id that is not cached makes the check throw.
                case _ET_HouseColorProperties.Id: bResult = _stHouseColor.Id != this[_stHouseColor.Id].Id; break;
                // Ordinal string inequality, so "Red" against "red" counts as a modification.
                case _ET_HouseColorProperties.Name: bResult = _stHouseColor.Name != this[_stHouseColor.Id].Name; break;
            }
            return bResult;
        }
        /// <summary>
        /// Проверяет изменен ли данный объект
        /// </summary>
        /// <param name="_stHouseColor"></param>
        /// <returns></returns>
        static public bool IsModifyProperty(_ST_HouseColor _stHouseColor)
        {
            // Id is tested before Name, and the method returns true at the first modified
            // property.
            if (IsModifyProperty(_stHouseColor, _ET_HouseColorProperties.Id)) return true;
            else if (IsModifyProperty(_stHouseColor, _ET_HouseColorProperties.Name)) return true;
            return false;
        }

        /// <summary>
        /// Надо ли обновлять
        /// </summary>
        /// <param name="_stHouseColor"></param>
        /// <returns></returns>
        static public bool IsNeedUpdate(_ST_HouseColor _stHouseColor)
        {
            return new _List_HouseColor()._IsNeedUpdate(_stHouseColor);
        }
        public bool _IsNeedUpdate(_ST_HouseColor _stHouseColor)
        {
            // An update is needed exactly when IsModifyProperty finds a changed property.
            return IsModifyProperty(_stHouseColor);
        }
    }
}

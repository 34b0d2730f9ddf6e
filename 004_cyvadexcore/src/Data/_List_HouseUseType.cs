/*
 * Keeps one process-wide list of house-use types, filled from the server and sorted by name when
 * the class is first used. Every instance is a throwaway wrapper over that shared static list, and
 * the static helpers create one just to call instance members. Refresh sends the fetch command,
 * and its callback clears the list and keeps only elements of exact type _ST_HouseUseType. Lookups
 * scan by Id, and the validity and modification checks compare an edited object with the stored
 * entry of the same Id.
 */
using System;
using System.Collections.Generic;

using cyvadex.core.Storages;
using cyvadex.core.Commands;
using cyvadex.core.Interfaces;
using cyvadex.core.Utils;

namespace cyvadex.core.Data
{
    public class _List_HouseUseType : ListBaseOld
    {
        /// <summary>
        /// Shared by all instances and static members. It is in name order only right after class
        /// initialization, because later adds, indexer sets and Refresh calls do not re-sort it.
        /// </summary>
        protected static List<EST_BASE> list;

        static _List_HouseUseType()
        {
            list = new List<EST_BASE>();

            Init();
        }

        /// <summary>
        /// Linear scan that returns the first match, or -1 if there is none.
        /// </summary>
        protected int IndexOf(string _sId)
        {
            for (int t = 0; t < list.Count; t++)
            {
                if (list[t].Id == _sId)
                    return t;
            }

            return -1;
        }

        // Реализации методов ListBase
        public override void _Add(EST_BASE _stBase)
        {
            list.Add(_stBase);
        }
        // перегрузка для необходимости
        public override void _Remove(EST_BASE _stBase)
        {
            // Removes only the first entry with that Id; an absent Id does nothing.
            int index = IndexOf(_stBase.Id);
            if (index != -1)
                list.RemoveAt(index);
        }
        public override void _Delete(EST_BASE _stBase)
        {
            _Remove(_stBase);
        }
        public static void Delete(EST_BASE _stBase) { new _List_HouseUseType()._Delete(_stBase); }

        public override IEnumerator<EST_BASE> _GetEnumerator()
        {
            // Enumerates the live list, so changing the list during iteration makes the enumerator
            // throw.
            return (IEnumerator<EST_BASE>)list.GetEnumerator();
        }
        public List<EST_BASE> GetList()
        {
            return FindAll();
        }

        // Индексатор
        public _ST_HouseUseType this[string _sId]
        {
            get
            {
                int index = IndexOf(_sId);
                if (index == -1)
                {
                    throw new Exception("_ST_HouseUseType this[string _sId] get");
                }
                return (_ST_HouseUseType)list[index];
            }
            set
            {
                int index = IndexOf(_sId);
                if (index == -1)
                {
                    list.Add(value);
                }
                else
                    list[index] = value;
            }
        }

        public static _ST_HouseUseType Find(string _sId)
        {
            return new _List_HouseUseType()[_sId];
        }

        private static void Init()
        {
            Refresh();
            Sort();
        }

        /// <summary>
        /// Возвращает список всех типов использования домов
        /// </summary>
        /// <returns></returns>
        public static List<EST_BASE> FindAll()
        {
            // Copies the references into a new list, so callers can change the result without
            // touching the store, but the elements themselves stay shared.
            return new List<EST_BASE>(list);
        }

        private static void Sort()
        {
            list.Sort(CompareHouseUseType);
        }

        private static int CompareHouseUseType(EST_BASE stHouseUseType1, EST_BASE stHouseUseType2)
        {
            // Nulls sort first; otherwise sName is compared with string.CompareTo, which is
            // culture-sensitive. Every non-null element must be a _ST_HouseUseType or the cast
            // throws.
            if (stHouseUseType1 == null)
            {
                if (stHouseUseType2 == null)
                    return 0;
                else
                    return -1;
            }
            else
            {
                if (stHouseUseType2 == null)
                    return 1;
                else
                {
                    return ((_ST_HouseUseType)stHouseUseType1).sName.CompareTo(((_ST_HouseUseType)stHouseUseType2).sName);
                }
            }
        }

        private static void _json_PCGetHouseUseType_CallBack(object _obj)
        {
            list.Clear();
            // A null result, or any result other than exactly List<object>, leaves the list empty.
            if (_obj == null || _obj.GetType() != typeof(List<object>))
                return;

            List<object> objects = (List<object>)_obj;

            foreach (Object o in objects)
            {
                // Exact type check: nulls and subclasses are dropped as well.
                if (o == null || o.GetType() != typeof(_ST_HouseUseType))
                {
                    continue;
                }

                list.Add((_ST_HouseUseType)o);
            }
        }

        /// <summary>
        /// Очищает список типов использования домов и загружает его заново с сервера
        /// </summary>
        public static void Refresh()
        {
            try
            {
                // The list is cleared before the request so that a failed call leaves no stale
                // entries.
                list.Clear();

                _JSON_PCGetHouseUseType commandGet = new _JSON_PCGetHouseUseType();
                JsonCommandResult resGet;
                int iRes = Global.Commander.action(commandGet,
                    true, new delegate_JSON_ActionResult(_json_PCGetHouseUseType_CallBack),
                    out resGet);

                // A nonzero status is negated into the exception: iRes 5 becomes code -5.
                if (iRes != 0)
                    throw new InternalException(-iRes, resGet);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static bool IsCorrectProperty(_ST_HouseUseType _stHouseUseType, _ET_HouseUseTypeProperties _etHouseUseTypeProp)
        {
            return new _List_HouseUseType()._IsCorrectProperty(_stHouseUseType, _etHouseUseTypeProp);
        }

        /// <summary>
        /// Проверяет правильность(корректность) свойства типа использования дома
        /// </summary>
        /// <param name="_stHouseUseType"></param>
        /// <param name="_etHouseUseTypeProp"></param>
        /// <returns></returns>
        public bool _IsCorrectProperty(_ST_HouseUseType _stHouseUseType, _ET_HouseUseTypeProperties _etHouseUseTypeProp)
        {
            bool bRes = true;
            switch (_etHouseUseTypeProp)
            {
                case _ET_HouseUseTypeProperties.Name:
                    // Only Name has a rule, that it is non-empty; every other property counts as
                    // correct.
                    bRes = _stHouseUseType.sName.Length != 0;
                    break;
            }

            return bRes;
        }

        public static bool IsCorrectProperty(_ST_HouseUseType _stHouseUseType)
        {
            if (!IsCorrectProperty(_stHouseUseType, _ET_HouseUseTypeProperties.Name))
                return false;

            return true;
        }

        public static bool IsModifyProperty(_ST_HouseUseType _stHouseUseType, _ET_HouseUseTypeProperties _etHouseUseTypeProp)
        {
            return new _List_HouseUseType()._IsModifyProperty(_stHouseUseType, _etHouseUseTypeProp);
        }

        public bool _IsModifyProperty(_ST_HouseUseType _stHouseUseType, _ET_HouseUseTypeProperties _etHouseUseTypeProp)
        {
            bool bRes = false;
            switch (_etHouseUseTypeProp)
            {
                case _ET_HouseUseTypeProperties.Id:
                    // Looks up the stored entry by the same Id; the indexer throws if the object
                    // is not in the list.
                    bRes = _stHouseUseType.Id != this[_stHouseUseType.Id].Id;
                    break;
                case _ET_HouseUseTypeProperties.Name:
                    bRes = _stHouseUseType.sName != this[_stHouseUseType.Id].sName;
                    break;
            }

            return bRes;
        }

        public static bool IsModifyProperty(_ST_HouseUseType _stHouseUseType)
        {
            // Returns true as soon as any checked property differs, in the order Id then Name.
            if (IsModifyProperty(_stHouseUseType, _ET_HouseUseTypeProperties.Id))
                return true;
            if (IsModifyProperty(_stHouseUseType, _ET_HouseUseTypeProperties.Name))
                return true;

            return false;
        }

        public static bool IsNeedUpdate(_ST_HouseUseType _stHouseUseType)
        {
            return new _List_HouseUseType()._IsNeedUpdate(_stHouseUseType);
        }

        public bool _IsNeedUpdate(_ST_HouseUseType _stHouseUseType)
        {
            return IsModifyProperty(_stHouseUseType);
        }
    }
}

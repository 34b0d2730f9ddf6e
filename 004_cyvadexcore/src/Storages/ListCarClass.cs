/*
 * Holds car classes in one static list that every instance shares. Each static method creates a
 * throwaway instance and calls its instance counterpart. The list changes only through Add,
 * Remove, RemoveAll and the indexer setter, because Refresh, _Update and _Delete have no
 * statements. Besides lookups by Id and by name, the class turns a bit-mask id into class names
 * and checks a CarClass against the stored entry with the same Id, for validity and for changes.
 */
using System;
using System.Collections.Generic;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Utils;


namespace cyvadex.core.Storages
{
    /// <summary>

    /// </summary>
    public class ListCarClass : ListBaseOld
    {
        /// <summary>
        /// Entries are stored as EST_BASE and cast to CarClass when read, so every entry must be a
        /// CarClass or the lookups throw InvalidCastException.
        /// </summary>
        protected static List<EST_BASE> list;

        #region static constructor

        /// <summary>
        /// 
        /// </summary>
        static ListCarClass()
        {
            // The list is created before Init, because Init calls Refresh and IndexOf reads the
            // list.
            list = new List<EST_BASE>();

            Init();
        }

        #endregion static constructor


        /// <summary>
        /// 
        /// </summary>
        /// <param name="_iDebugLevel"></param>
        /// <param name="_sText"></param>
        private void Debug(int _iDebugLevel, string _sText)
        {
            // Prefixes the class name so this class's messages can be told apart in the debug log.
            // The level is passed through unchanged.
            Global.Logger.MessageDebug(_iDebugLevel, "class ListCarClass: " + _sText);
        }


        #region List<T>

        /// <summary>
        /// 
        /// </summary>
        /// <param name="_sId"></param>
        /// <returns></returns>
        protected int IndexOf(string _sId)
        {
            // The first pass matches Id exactly with string ==.
            for (int i = 0; i < list.Count; i++)
                if (list[i].Id == _sId)
                    return i;

            // On a miss with a non-empty id, Refresh is called and the search is repeated. An
            // empty id returns -1 at once, and a null id throws NullReferenceException here.
            if (_sId.Length > 0)
            {
                Refresh();
                for (int i = 0; i < list.Count; i++)
                    if (list[i].Id == _sId)
                        return i;
            }
            return -1;
        }


        #region others
        /// <summary>
        /// 
        /// </summary>
        /// <param name="_stBase"></param>
        public override void _Add(EST_BASE _stBase)
        {
            // No duplicate check is made, so an Id can appear twice; IndexOf and Find then see
            // only the first entry.
            list.Add(_stBase);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="_stBase"></param>
        public static void Add(EST_BASE _stBase)
        {
            new ListCarClass()._Add(_stBase);
        }



        /// <summary>
        /// 
        /// </summary>
        public static void RemoveAll()
        {
            new ListCarClass()._RemoveAll();
        }


        /// <summary>
        /// 
        /// </summary>
        public void _RemoveAll()
        {
            // This clears the shared list for every user of the class.
            list.Clear();
        }



        /// <summary>
        /// 
        /// </summary>
        /// <param name="_stBase"></param>
        public override void _Remove(EST_BASE _stBase)
        {
            // Only the first entry with a matching Id is removed. A missing Id leaves the list
            // unchanged.
            int iIndex = IndexOf(_stBase.Id);
            if (iIndex != -1)
                list.RemoveAt(iIndex);
        }



        /// <summary>
        /// 
        /// </summary>
        /// <param name="_stBase"></param>
        public static void Remove(EST_BASE _stBase)
        {
            new ListCarClass()._Remove(_stBase);
        }

        #endregion others

        #endregion List<T>



        #region Commands

        /// <summary>
        /// 
        /// </summary>
        /// <param name="_stBase"></param>
        public override void _Delete(EST_BASE _stBase)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="_stBase"></param>
        public static void Delete(EST_BASE _stBase)
        {
            // _Delete leaves the list untouched, so Delete does not remove the entry; Remove does
            // that.
            new ListCarClass()._Delete(_stBase);

            return;
        }


        public override IEnumerator<EST_BASE> _GetEnumerator()
        {
            // The enumerator runs over the live list, so adding or removing entries while it runs
            // makes List throw InvalidOperationException.
            return list.GetEnumerator();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public List<EST_BASE> GetList()
        {
            return FindAll();
        }
        #endregion Commands

        #region DataBase storage methods

        /// <summary>
        /// 
        /// </summary>
        public CarClass this[string _sId]
        {
            get
            {
                // The getter throws a plain Exception when the id is missing, even after the retry
                // in IndexOf.
                int iIndex = IndexOf(_sId);
                if (iIndex == -1)
                {
                    throw new Exception("ListCarClass::this[string _sId] get");
                }
                return (CarClass)list[iIndex];
            }
            set
            {
                // The setter works as an upsert: it replaces the first entry with that Id or
                // appends the value.
                int iIndex = IndexOf(_sId);
                if (iIndex == -1)
                {
                    list.Add(value);
                }
                else
                    list[iIndex] = value;
            }
        }
        #endregion DataBase storage methods

        /// <summary>
        /// 
        /// </summary>
        private static void Init()
        {
            Refresh();
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="_sId"></param>
        /// <returns></returns>
        public static CarClass Find(string _sId)
        {
            // Unlike IndexOf, this makes no second attempt and returns null on a miss.
            for (int i = 0; i < list.Count; i++)
            {
                if (((CarClass)list[i]).Id == _sId)
                    return (CarClass)list[i];
            }
            return null;
        }


        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public static List<EST_BASE> FindAll()
        {
            // The copy is shallow: the list is new but the objects are shared.
            return new List<EST_BASE>(list);
        }



        /// <summary>
        /// 
        /// </summary>
        /// <param name="_sName"></param>
        /// <returns></returns>
        public static CarClass getCarClassByName(string _sName)
        {   
            for (int i = 0; i < list.Count; i++)
            {
                // Names are compared exactly and ordinally, and the first match wins.
                if (((CarClass)list[i]).Name == _sName)
                    return (CarClass)list[i];
            }
            return null;
        }



        /// <summary>
        /// 
        /// </summary>
        /// <param name="iCarClassId"></param>
        /// <returns></returns>
        public static string CarClassToString(long? iCarClassId)
        {
            string sCarClass = "";

            if (iCarClassId.HasValue)
            {
                foreach (CarClass st in FindAll())
                {
                    // The id is a bit mask. With classes A=1, B=2 and C=4 and an id of 5, the
                    // tests are 5&1=1 (kept), 5&2=0 (skipped) and 5&4=4 (kept), giving "A, C". A
                    // class whose id is 0 always passes, since x&0 is 0.
                    if ((iCarClassId.Value & st.CarClassId_()) == st.CarClassId_())
                        sCarClass = sCarClass + st.Name + ", ";
                }
                // This strips the trailing ", ". A null id or no matches gives "".
                if (sCarClass.Length > 0)
                    sCarClass = sCarClass.Substring(0, sCarClass.Length - 2);
            }

            return sCarClass;
        }


        /// <summary>
        /// 
        /// </summary>
        public static void Refresh()
        {
        }



        /// <summary>
        /// 
        /// </summary>
        /// <param name="_stCarClass"></param>
        public static void Update(CarClass _stCarClass)
        {
            new ListCarClass()._Update(_stCarClass);
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="_stCarClass"></param>
        private void _Update(CarClass _stCarClass)
        {
        }


        #region Property

        #region IsCorrectProperty

        /// <summary>
        /// 
        /// </summary>
        /// <param name="_stCarClass"></param>
        /// <param name="_etCarClassProp"></param>
        /// <returns></returns>
        public static bool IsCorrectProperty(CarClass _stCarClass, EnumCarClassProperties _etCarClassProp)
        {
            return new ListCarClass()._IsCorrectProperty(_stCarClass, _etCarClassProp);
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="_stCarClass"></param>
        /// <param name="_etCarClassProp"></param>
        /// <returns></returns>
        public bool _IsCorrectProperty(CarClass _stCarClass, EnumCarClassProperties _etCarClassProp)
        {
            bool bReturn = true;

            switch (_etCarClassProp)
            {
                case EnumCarClassProperties.Name:
                    // A name counts as valid only when it is non-empty; a null Name throws here.
                    // IsHidden and any other property always count as valid.
                    bReturn = _stCarClass.Name.Length > 0;
                    break;

                case EnumCarClassProperties.IsHidden:
                    break;
            }

            return bReturn;
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="_stCarClass"></param>
        /// <returns></returns>
        public static bool IsCorrectProperty(CarClass _stCarClass)
        {
            // The checks run in order and stop at the first invalid property.
            if (!IsCorrectProperty(_stCarClass, EnumCarClassProperties.Name))
                return false;
            if (!IsCorrectProperty(_stCarClass, EnumCarClassProperties.IsHidden))
                return false;
            return true;
        }

        #endregion IsCorrectProperty


        #region IsModifyProperty

        /// <summary>
        /// 
        /// </summary>
        /// <param name="_stCarClass"></param>
        /// <param name="_etCarClassProp"></param>
        /// <returns></returns>
        public static bool IsModifyProperty(CarClass _stCarClass, EnumCarClassProperties _etCarClassProp)
        {
            return new ListCarClass()._IsModifyProperty(_stCarClass, _etCarClassProp);
        }



        /// <summary>
        /// 
        /// </summary>
        /// <param name="_stCarClass"></param>
        /// <param name="_etCarClassProp"></param>
        /// <returns></returns>
        public bool _IsModifyProperty(CarClass _stCarClass, EnumCarClassProperties _etCarClassProp)
        {
            bool bReturn = false;
            switch (_etCarClassProp)
            {
                case EnumCarClassProperties.Id:
                    // The stored entry is looked up by this same Id, so this comparison is false
                    // whenever it returns. Every case here throws if the Id is not in the list.
                    bReturn = _stCarClass.Id != this[_stCarClass.Id].Id;
                    break;

                case EnumCarClassProperties.Name:
                    bReturn = _stCarClass.Name != this[_stCarClass.Id].Name;
                    break;

                case EnumCarClassProperties.IsHidden:
                    bReturn = _stCarClass.IsHidden != this[_stCarClass.Id].IsHidden;
                    break;
            }
            return bReturn;
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="_stCarClass"></param>
        /// <returns></returns>
        public static bool IsModifyProperty(CarClass _stCarClass)
        {
            // Returns true at the first differing property, checked in the order Id, Name,
            // IsHidden.
            if (IsModifyProperty(_stCarClass, EnumCarClassProperties.Id))
                return true;
            if (IsModifyProperty(_stCarClass, EnumCarClassProperties.Name))
                return true;
            if (IsModifyProperty(_stCarClass, EnumCarClassProperties.IsHidden))
                return true;
            return false;
        }

        #endregion IsModifyProperty


        #region IsNeedUpdate

        /// <summary>
        /// 
        /// </summary>
        /// <param name="_stCarClass"></param>
        /// <returns></returns>
        public static bool IsNeedUpdate(CarClass _stCarClass)
        {
            return new ListCarClass()._IsNeedUpdate(_stCarClass);
        }



        /// <summary>
        /// 
        /// </summary>
        /// <param name="_stCarClass"></param>
        /// <returns></returns>
        public bool _IsNeedUpdate(CarClass _stCarClass)
        {
            // An update is needed exactly when some tracked property differs from the stored copy.
            return IsModifyProperty(_stCarClass);
        }


        #endregion IsNeedUpdate

        #endregion Property
    }
}

/*
 * Holds quick address types in a static SortedList keyed by Id, with helpers that validate them
 * and detect changes. The static methods create a throwaway instance and forward to its instance
 * method, so every path shares the one list; nothing here takes a lock. Find returns the stored
 * object itself. FindAll copies the stored objects into a new list sorted by name. The property
 * checks test a candidate object either against fixed rules or against the copy stored under its
 * Id.
 */
using System;
using System.Collections.Generic;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Storages
{
    public class ListQuickAddressType : ListBaseOld
    {
        protected static SortedList<string, EST_BASE> list;

        static ListQuickAddressType()
        {
            list = new SortedList<string, EST_BASE>();
            Init();
        }

        public static void Add(EST_BASE _stBase)
        {
            new ListQuickAddressType()._Add(_stBase);
        }

        public override void _Add(EST_BASE _stBase)
        {
            // The cast means only QuickAddressType values can be added; any other EST_BASE throws
            // InvalidCastException. Assigning through the indexer replaces an existing entry with
            // the same Id.
            list[((QuickAddressType)_stBase).Id] = _stBase;
        }

        public static void RemoveAll()
        {
            new ListQuickAddressType()._RemoveAll();
        }

        public void _RemoveAll()
        {
            list.Clear();
        }

        public static void Remove(EST_BASE _stBase)
        {
            new ListQuickAddressType()._Remove(_stBase);
        }

        public override void _Remove(EST_BASE _stBase)
        {
            list.Remove(_stBase.Id);
        }

        public override void _Delete(EST_BASE _stBase)
        {
            _Remove(_stBase);
        }

        public static void Delete(EST_BASE _stBase)
        {
            new ListQuickAddressType()._Delete(_stBase);
        }

        public override IEnumerator<EST_BASE> _GetEnumerator()
        {
            return list.Values.GetEnumerator();
        }

        public List<EST_BASE> GetList()
        {
            return FindAll();
        }

        public static QuickAddressType Find(string _sId)
        {
            // This guard is needed because SortedList.TryGetValue throws on a null key; here a
            // null Id simply yields null.
            if (_sId == null)
                return null;
            EST_BASE val;
            if (list.TryGetValue(_sId, out val))
                return (QuickAddressType)val;
            else return null;
        }

        private static void Init()
        {
            Refresh();
        }

        public static List<EST_BASE> FindAll()
        {
            List<EST_BASE> list = new List<EST_BASE>((IEnumerable<EST_BASE>)ListQuickAddressType.list.Values);
            // The sort runs on the copy, so the stored list stays ordered by Id.
            list.Sort(new Comparison<EST_BASE>(CompareQuickAddressType));
            return list;
        }

        /// <summary>
        /// Null entries sort first. Otherwise names compare by ordinal character codes with no case
        /// folding, so "Banana" (B = 66) sorts before "apple" (a = 97).
        /// </summary>
        private static int CompareQuickAddressType(EST_BASE stQuickAddressType1, EST_BASE stQuickAddressType2)
        {
            if (stQuickAddressType1 == null)
            {
                if (stQuickAddressType2 == null)
                    return 0;
                else return -1;
            }
            else if (stQuickAddressType2 == null)
                return 1;
            else return string.Compare(((QuickAddressType)stQuickAddressType1).Name, ((QuickAddressType)stQuickAddressType2).Name, StringComparison.Ordinal);
        }

        public static void Refresh()
        {
        }

        public static bool IsCorrectProperty(QuickAddressType _stQuickAddressType, EnumQuickAddressTypeProperties _etQuickAddressTypeProp)
        {
            return new ListQuickAddressType()._IsCorrectProperty(_stQuickAddressType, _etQuickAddressTypeProp);
        }

        public bool _IsCorrectProperty(QuickAddressType _stQuickAddressType, EnumQuickAddressTypeProperties _etQuickAddressTypeProp)
        {
            bool flag = true;
            // Properties without a case keep flag true, so only Name and Class can ever be
            // rejected. A null Name would throw on Length.
            switch (_etQuickAddressTypeProp)
            {
                case EnumQuickAddressTypeProperties.Name:
                    flag = _stQuickAddressType.Name.Length != 0;
                    break;
                case EnumQuickAddressTypeProperties.Class:
                    flag = _stQuickAddressType.Class != 0;
                    break;
            }
            return flag;
        }

        public static bool IsCorrectProperty(QuickAddressType _stQuickAddressType)
        {
            if (!IsCorrectProperty(_stQuickAddressType, EnumQuickAddressTypeProperties.Name))
                return false;
            else if (!IsCorrectProperty(_stQuickAddressType, EnumQuickAddressTypeProperties.Class))
                return false;
            else return true;
        }

        public static bool IsModifyProperty(QuickAddressType _stQuickAddressType, EnumQuickAddressTypeProperties _etQuickAddressTypeProp)
        {
            return new ListQuickAddressType()._IsModifyProperty(_stQuickAddressType, _etQuickAddressTypeProp);
        }

        public bool _IsModifyProperty(QuickAddressType _stQuickAddressType, EnumQuickAddressTypeProperties _etQuickAddressTypeProp)
        {
            bool flag = false;
            // The object must already be stored under its Id. Find returns null otherwise, and the
            // property reads below would then throw NullReferenceException.
            QuickAddressType quickAddressType = ListQuickAddressType.Find(_stQuickAddressType.Id);
            switch (_etQuickAddressTypeProp)
            {
                case EnumQuickAddressTypeProperties.Name:
                    // String != compares contents, so setting a name to the same text counts as
                    // unchanged.
                    flag = _stQuickAddressType.Name != quickAddressType.Name;
                    break;
                case EnumQuickAddressTypeProperties.Class:
                    flag = _stQuickAddressType.Class != quickAddressType.Class;
                    break;
            }
            return flag;
        }

        public static bool IsModifyProperty(QuickAddressType _stQuickAddressType)
        {
            // This check short-circuits: Class is compared only when Name is unchanged.
            if (IsModifyProperty(_stQuickAddressType, EnumQuickAddressTypeProperties.Name))
                return true;
            else if (IsModifyProperty(_stQuickAddressType, EnumQuickAddressTypeProperties.Class))
                return true;
            else return false;
        }

        public static bool IsNeedUpdate(QuickAddressType _stQuickAddressType)
        {
            return new ListQuickAddressType()._IsNeedUpdate(_stQuickAddressType);
        }

        public bool _IsNeedUpdate(QuickAddressType _stQuickAddressType)
        {
            return IsModifyProperty(_stQuickAddressType);
        }
    }
}

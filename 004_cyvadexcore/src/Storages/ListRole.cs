/*
 * Stores user roles in a static List and offers lookup, sorting and change-detection helpers. The
 * static methods forward to a throwaway instance, so every path shares the one list. The static
 * constructor calls Refresh and then sorts the list by name; entries added later are appended
 * without re-sorting. Delete and Update log a debug message and then throw an exception carrying
 * the access-denied text, so callers must expect both to fail.
 */
using System;
using System.Collections.Generic;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Utils;
using LocalizationStrings;

namespace cyvadex.core.Storages
{
    public class ListRole : ListBaseOld
    {
        protected static List<EST_BASE> list;
        static ListRole()
        {
            list = new List<EST_BASE>();
            Init();
        }
        private void Debug(int _iDebugLevel, string _sText)
        {
            Global.Logger.MessageDebug(_iDebugLevel, "class _List_Role: " + _sText);
        }
        /// <summary>
        /// Logs at debug level 1 before throwing, so every refusal leaves a trace even if the
        /// exception is caught.
        /// </summary>
        private void Error(string _sText)
        {
            Debug(1, _sText);
            throw new Exception(_sText);
        }
        protected int IndexOf(string _sId)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Id == _sId)
                    return i;
            }
            return -1;
        }
        public override void _Add(EST_BASE _stBase)
        {
            // Appends without checking for an existing Id, so duplicates are possible. IndexOf,
            // the indexer and Find all stop at the first match.
            list.Add(_stBase);
        }
        public static void Add(EST_BASE _stBase)
        {
            new ListRole()._Add(_stBase);
        }
        public static void RemoveAll()
        {
            new ListRole()._RemoveAll();
        }
        public void _RemoveAll()
        {
            list.Clear();
        }
        public override void _Remove(EST_BASE _stBase)
        {
            int index = IndexOf(_stBase.Id);
            if (index == -1) return;
            // Removes only the first entry with this Id; an absent Id is ignored.
            list.RemoveAt(index);
        }
        public static void Remove(EST_BASE _stBase)
        {
            new ListRole()._Remove(_stBase);
        }
        public override void _Delete(EST_BASE _stBase)
        {
            Error("Role " + CommonStrings.ACCESS_DENIED);
        }
        public static void Delete(EST_BASE _stBase)
        {
            new ListRole()._Delete(_stBase);
        }
        public override IEnumerator<EST_BASE> _GetEnumerator()
        {
            return list.GetEnumerator();
        }
        public List<EST_BASE> GetList()
        {
            return FindAll();
        }
        /// <summary>
        /// Unlike Find, the getter throws when the Id is missing. The setter appends when the Id is
        /// missing and otherwise replaces the first match.
        /// </summary>
        public UserRole this[string _sId]
        {
            get
            {
                int index = IndexOf(_sId);
                if (index == -1)
                {
                    throw new Exception("_ST_Role::this[string _sId] get< " + _sId + ">");
                }
                return (UserRole)list[index];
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
        public static UserRole Find(string _sId)
        {
            // The foreach cast requires every stored entry to be a UserRole; any other EST_BASE
            // throws InvalidCastException.
            foreach (UserRole stRole in list)
            {
                if (_sId == stRole.Id)
                    return stRole;
            }
            return null;
        }
        private static void Init()
        {
            ListRole.Refresh();
            // Sorting happens only here, once, after Refresh. Add and the indexer setter put later
            // entries at the end.
            ListRole.Sort();
        }
        public static List<EST_BASE> FindAll()
        {
            return new List<EST_BASE>(list);
        }
        private static void Sort()
        {
            list.Sort(new Comparison<EST_BASE>(CompareRole));
        }
        /// <summary>
        /// Nulls sort first. Otherwise names are compared with string.CompareTo, which is
        /// culture-sensitive, unlike the ordinal comparison used for quick address types.
        /// </summary>
        private static int CompareRole(EST_BASE stRole1, EST_BASE stRole2)
        {
            if (stRole1 == null)
            {
                if (stRole2 == null)
                    return 0;
                else
                    return -1;
            }
            else
            {
                if (stRole2 == null)
                    return 1;
                else
                    return ((UserRole)stRole1).Name.CompareTo(((UserRole)stRole2).Name);
            }
        }
        public static void Refresh()
        {
        }
        public static void Update(UserRole _stRole)
        {
            new ListRole()._Update(_stRole);
        }
        private void _Update(UserRole _stRole)
        {
            Error("Role " + CommonStrings.ACCESS_DENIED);
        }

        public static bool IsCorrectProperty(UserRole _stRole, EnumRoleProperties _etRoleProp)
        {
            return new ListRole()._IsCorrectProperty(_stRole, _etRoleProp);
        }
        public bool _IsCorrectProperty(UserRole _stRole, EnumRoleProperties _etRoleProp)
        {
            bool ret = true;
            // Only Name is validated; every other property is accepted. A null Name would throw.
            switch (_etRoleProp)
            {
                case EnumRoleProperties.Name:
                    ret = _stRole.Name.Length > 0;
                    break;
                default:
                    break;
            }
            return ret;
        }

        public static bool IsCorrectProperty(UserRole _stRole)
        {
            if (!IsCorrectProperty(_stRole, EnumRoleProperties.Name))
                return false;

            return true;
        }

        public static bool IsModifyProperty(UserRole _stRole, EnumRoleProperties _etRoleProp)
        {
            return new ListRole()._IsModifyProperty(_stRole, _etRoleProp);
        }
        public bool _IsModifyProperty(UserRole _stRole, EnumRoleProperties _etRoleProp)
        {
            bool ret = false;
            // Both cases read the stored copy through the indexer, which throws when the role's Id
            // is not stored.
            switch (_etRoleProp)
            {
                case EnumRoleProperties.Id:
                    ret = _stRole.Id != this[_stRole.Id].Id;
                    break;
                case EnumRoleProperties.Name:
                    ret = _stRole.Name != this[_stRole.Id].Name;
                    break;
                default:
                    break;
            }
            return ret;
        }

        public static bool IsModifyProperty(UserRole _stRole)
        {
            if (IsModifyProperty(_stRole, EnumRoleProperties.Id))
                return true;
            if (IsModifyProperty(_stRole, EnumRoleProperties.Name))
                return true;

            return false;
        }
        public static bool IsNeedUpdate(UserRole _stRole)
        {
            return new ListRole()._IsNeedUpdate(_stRole);
        }
        public bool _IsNeedUpdate(UserRole _stRole)
        {
            return IsModifyProperty(_stRole);
        }
    }
}

/*
 * Keeps an in-memory list of _ST_User records in a plain List, where every lookup is a linear scan
 * by Id that stops at the first match. The static constructor fills the list through Init and
 * sorts it by Name; items added later are appended and are not re-sorted. Besides storing users,
 * the class validates an edited user (name present, password confirmed) and compares an edited
 * user against the stored copy with the same Id to decide whether anything changed. The static
 * helpers create a throwaway instance, because all data lives in the static list.
 */
using System;
using System.Collections.Generic;

using cyvadex.core.Commands;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;

namespace cyvadex.core.Data
{
    public class _List_User: ListBaseOld
    {
        /// <summary>
        /// A List rather than a keyed collection, so duplicate Ids are possible and order comes
        /// from Sort or from insertion.
        /// </summary>
        protected static List<EST_BASE> list;


        

        static _List_User()
        {
            _List_User.list = new List<EST_BASE>();

            _List_User.Init();
        }


        /// <summary>
        /// Returns the index of the first entry with this Id, or -1. The cost grows with the list
        /// size.
        /// </summary>
        protected int IndexOf(string _sId)
        {
            for (int i = 0; i < _List_User.list.Count; i++)
            {
                if (_List_User.list[i].Id == _sId)
                    return i;
            }
            return -1;
        }


        // ===============================
        //  Add
        // ===============================
        public override void _Add(EST_BASE _stBase)
        {
            // Appends without checking for an existing Id. A second user with the same Id is then
            // shadowed by the first in IndexOf, Find and the indexer.
            _List_User.list.Add(_stBase);
        }


        public static void Add(EST_BASE _stBase)
        {
            _List_User cWork = new _List_User();
            cWork._Add(_stBase);
        }



        
        // ===============================
        //  Remove
        // ===============================

        public static void RemoveAll()
        {
            _List_User cWork = new _List_User();
            cWork._RemoveAll();
        }



        public void _RemoveAll()
        {
            list.Clear();
        }



        public override void _Remove(EST_BASE _stBase)
        {
            // Only the first entry with the Id is removed. A missing Id returns quietly.
            int iIndex = IndexOf(_stBase.Id);
            if (iIndex == -1)
                return;

            list.RemoveAt(iIndex);
        }


        public static void Remove(EST_BASE _stBase)
        {
            _List_User cWork = new _List_User();
            cWork._Remove(_stBase);
        }



        public override void _Delete(EST_BASE _stBase)
        {
            return;
        }

        public static void Delete(EST_BASE _stBase)
        {
            _List_User cWork = new _List_User();
            cWork._Delete(_stBase);
        }

        
        // ===============================
        //  IEnumerator
        // ===============================
        public override IEnumerator<EST_BASE> _GetEnumerator()
        {
            return list.GetEnumerator();
        }


        public List<EST_BASE> GetList()
        {
            return FindAll();
        }


        /// <summary>
        /// The getter throws when the Id is absent. The setter replaces the first match or appends
        /// the value, so setting an unknown Id adds a user.
        /// </summary>
        public _ST_User this[string _sId]
        {
            get
            {
                int iIndex = IndexOf(_sId);
                if (iIndex == -1)
                {
                    throw new Exception("_ST_User::this[string _sId] get<not found " + _sId + ">"); 
                }

                return (_ST_User)list[iIndex];
            }
            set
            {
                int iIndex = IndexOf(_sId);
                if (iIndex == -1)
                {
                    list.Add(value);
                    return;
                }

                list[iIndex] = value;
            }
        }




        // ===============================
        //  Find
        // ===============================
        public static _ST_User Find(string _sId)
        {
            // The foreach cast means any non-_ST_User entry throws. Returns the first match or
            // null, unlike the indexer, which throws.
            foreach (_ST_User stUser in list)
            {
                if (_sId == stUser.Id)
                    return stUser;
            }
            return null;
        }




        // ===============================
        //  Init
        // ===============================       
        private static void Init()
        {
            // Refresh runs before Sort so that the sort covers whatever the refresh loaded.
            Refresh();
            Sort();
        }



        // ===============================
        //  FindAll
        // ===============================
        public static List<EST_BASE> FindAll()
        {
            // A shallow copy: the list is new, but the user objects are the same ones held here.
            return new List<EST_BASE>(list);
        }




        // ===============================
        //  Sort
        // ===============================
        private static void Sort()
        {
            list.Sort(_List_User.CompareUser);
        }


        /// <summary>
        /// Nulls sort before any user. Two users are ordered by String.CompareTo on Name, which is
        /// culture-sensitive, so "anna" and "Bob" are ordered alphabetically rather than by
        /// character code.
        /// </summary>
        private static int CompareUser(EST_BASE stUser1, EST_BASE stUser2)
        {
            if (stUser1 == null)
            {
                if (stUser2 == null)
                    return 0;
                return -1;
            }

            if (stUser2 == null)
                return 1;

            return ((_ST_User)stUser1).Name.CompareTo(((_ST_User)stUser2).Name);
        }




        // ==============================
        //  Refresh
        // ==============================
        public static void Refresh()
        {
            return;
        }



        // ==============================
        //  Update
        // ==============================
        public static void Update(_ST_User _stUser)
        {
            _List_User cWork = new _List_User();
            cWork._Update(_stUser);
        }


        private void _Update(_ST_User _stUser)
        {
            return;
        }




        public static bool IsCorrectProperty(_ST_User _stUser, _ET_UserProperties _etUserProp)
        {
            _List_User cWork = new _List_User();
            return cWork._IsCorrectProperty(_stUser, _etUserProp);
        }

        public bool _IsCorrectProperty(_ST_User _stUser, _ET_UserProperties _etUserProp)
        {
            // Properties with no case in the switch, such as AgentId, count as correct.
            bool iReturn = true;
            switch (_etUserProp)
            {
            	case _ET_UserProperties.UserName:
                    {
                        iReturn = _stUser.Name.Length > 0;
                        break;
                    }
                case _ET_UserProperties.Password:
                case _ET_UserProperties.PasswordReply:
                    {
                        // The password must be non-empty, differ from the six-asterisk literal,
                        // and equal its confirmation. For example, "abc"/"abc" passes, while
                        // "abc"/"abd" and "******"/"******" fail.
                        iReturn = _stUser.Password.Length > 0 && _stUser.Password != "******" && _stUser.Password == _stUser.PasswordReply;
                        break;
                    }
            }
            return iReturn;
        }


        /// <summary>
        /// Checks the name first, then the password. Password and PasswordReply share one case in
        /// the switch, so the third check gives the same answer as the second.
        /// </summary>
        public static bool IsCorrectProperty(_ST_User _stUser)
        {
            if (!_List_User.IsCorrectProperty(_stUser, _ET_UserProperties.UserName))
                return false;

            if (!_List_User.IsCorrectProperty(_stUser, _ET_UserProperties.Password))
                return false;
			
            if (!_List_User.IsCorrectProperty(_stUser, _ET_UserProperties.PasswordReply))
                return false;
			
            return true;
        }




        public static bool IsModifyProperty(_ST_User _stUser, _ET_UserProperties _etUserProp)
        {
            _List_User cWork = new _List_User();
            return cWork._IsModifyProperty(_stUser, _etUserProp);
        }

        public bool _IsModifyProperty(_ST_User _stUser, _ET_UserProperties _etUserProp)
        {
            // Properties with no case in the switch count as unmodified.
            bool iReturn = false;
            switch (_etUserProp)
            {
            	case _ET_UserProperties.UserName:
                    {
                        // Each comparison reads the stored user through the indexer, so a user
                        // whose Id is not in the list makes this throw instead of returning true.
                        iReturn = _stUser.Name != this[_stUser.Id].Name;
                        break;
                    }
				case _ET_UserProperties.AgentId:
                    {
                        iReturn = _stUser.AgentId != this[_stUser.Id].AgentId;
                        break;
                    }
                case _ET_UserProperties.Password:
                    {
                        iReturn = _stUser.Password != this[_stUser.Id].Password;
                        break;
                    }
                case _ET_UserProperties.PasswordReply:
                    {
                        iReturn = _stUser.PasswordReply != this[_stUser.Id].PasswordReply;
                        break;
                    }
            }
            return iReturn;
        }


        /// <summary>
        /// Stops at the first property that differs. A new user not yet in the list reaches the
        /// indexer and throws.
        /// </summary>
        public static bool IsModifyProperty(_ST_User _stUser)
        {
            if (_List_User.IsModifyProperty(_stUser, _ET_UserProperties.UserName))
                return true;

            if (_List_User.IsModifyProperty(_stUser, _ET_UserProperties.AgentId))
                return true;

            if (_List_User.IsModifyProperty(_stUser, _ET_UserProperties.Password))
                return true;
            
            if (_List_User.IsModifyProperty(_stUser, _ET_UserProperties.PasswordReply))
                return true;

            return false;
        }




        public static bool IsNeedUpdate(_ST_User _stUser)
        {
            _List_User cWork = new _List_User();
            return cWork._IsNeedUpdate(_stUser);
        }


        public bool _IsNeedUpdate(_ST_User _stUser)
        {
            // A user needs an update exactly when one of the four compared properties differs from
            // the stored copy.
            return _List_User.IsModifyProperty(_stUser);
        }
    }
}

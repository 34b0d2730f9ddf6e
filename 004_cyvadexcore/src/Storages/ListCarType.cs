/*
 * Keeps the car type reference list in a static List filled from the server by PCGetCarType, with
 * static helpers to find, validate and compare car types. The static constructor fills the list on
 * first use. Refresh checks REFERENCE_GET access, clears the list and lets the command callback
 * add each returned CarType. Lookups through IndexOf and the indexer reload once on a miss, while
 * Find scans only what is already loaded. Instance methods are reached through throwaway
 * ListCarType objects that all share the static list.
 */
using System;
using System.Collections.Generic;
using cyvadex.core.Data;
using cyvadex.core.Commands;
using cyvadex.core.Utils;
using localize = LocalizationStrings;
using cyvadex.core.Enums;

namespace cyvadex.core.Storages
{
    public class ListCarType : ListBaseOld
    {
        /// <summary>
        /// Unlike the mask list, this one is unordered and not keyed, so lookups scan linearly and
        /// duplicate Ids are possible.
        /// </summary>
        protected static List<EST_BASE> list;

        static ListCarType()
        {
            list = new List<EST_BASE>();
            Init();
        }

        private void Debug(int _iDebugLevel, string _sText)
        {
            Global.Logger.MessageDebug(_iDebugLevel, "class ListCarType: " + _sText);
        }

        private void Error(string _sText)
        {
            Debug(1, _sText);
            throw new Exception(_sText);
        }

        //------------------------------------

        protected int IndexOf(string _sId)
        {
            // A linear scan where the first item with the Id wins. If the Id is absent, _sId must
            // not be null, because its Length is read next.
            for (int iIdx = 0; iIdx < list.Count; iIdx++)
            {
                if (list[iIdx].Id == _sId)
                    return iIdx;
            }

            // if not found
            if (_sId.Length > 0)
            {
                // Reached only on a miss with a non-empty Id: the list is reloaded from the server
                // and scanned again, so every such miss costs a round trip.
                Refresh();

                for (int iIdx = 0; iIdx < list.Count; iIdx++)
                {
                    if (list[iIdx].Id == _sId)
                        return iIdx;
                }
            }

            // -1 means the Id is absent even after a reload.
            return -1;
        }

        //--------------------------------

        public override void _Add(EST_BASE _stBase) // base
        {
            // Appends without checking for an existing Id, so adding the same type twice leaves
            // two entries.
            list.Add(_stBase);
        }

        public override void _Remove(EST_BASE _stBase) // base
        {
            // Removal goes through IndexOf, so a missing Id can trigger a reload before nothing is
            // removed; only the first matching entry is removed.
            int idx = IndexOf(_stBase.Id);
            if (idx != -1)
                list.RemoveAt(idx);
        }

        public override void _Delete(EST_BASE _stBase) // base
        {
        }

        public static void Delete(EST_BASE _stBase) // base
        {
            new ListCarType()._Delete(_stBase);
        }

        public override IEnumerator<EST_BASE> _GetEnumerator() // base
        {
            return list.GetEnumerator();
        }

        public List<EST_BASE> GetList() // convert
        {
            return FindAll();
        }

        public CarType this[string _sId]
        {
            get
            {
                // Reading a missing Id throws once IndexOf has tried a reload.
                int iIdx = IndexOf(_sId);
                if (iIdx == -1)
                {
                    throw new Exception("CarType this[string _sId] get");
                }
                else
                    return (CarType)list[iIdx];
            }
            set
            {
                // Setting replaces the first item with that Id, or appends when none exists.
                int iIdx = IndexOf(_sId);
                if (iIdx == -1)
                {
                    list.Add(value);
                }
                else
                    list[iIdx] = value;
            }// set
        }

        //--------------------------------

        private static void Init()
        {
            Refresh();
        }

        //--------------------------------

        public static CarType Find(string _sId)
        {
            // No reload here: an Id not yet loaded gives null. Every element is cast, so the list
            // must hold only CarType items.
            for (int iIdx = 0; iIdx < list.Count; iIdx++)
            {
                if (((CarType)list[iIdx]).Id == _sId)
                    return (CarType)list[iIdx];
            }
            return null;
        }

        //--------------------------------

        public static List<EST_BASE> FindAll() // base
        {
            List<EST_BASE> lisRet;
            // Returns a copy, so callers can change the result without changing the storage.
            lisRet = new List<EST_BASE>(list);
            return lisRet;
        }

        //--------------------------------
        private static void _json_PCGetCarType_CallBack(object _obj)
        {
            // The list is emptied first, so a null or unexpected reply leaves it empty. Only an
            // object whose runtime type is exactly List<object> is accepted, and within it only
            // items whose type is exactly CarType; nulls and other types are skipped.
            list.Clear();
            if (_obj == null || (_obj.GetType() != typeof(List<object>)))
                return;

            List<object> lis = (List<object>)_obj;

            foreach (object o in lis)
            {
                if (o == null || o.GetType() != typeof(CarType)) continue;
                list.Add((CarType)o);
            }
        }


        public static void Refresh()
        {
            // Without REFERENCE_GET access the list is left as it is.
            if (!Access.CheckAction(EnumDBAction.REFERENCE_GET)) return;
            try
            {
                list.Clear();
                PCGetCarType cmd = new PCGetCarType();
                JsonCommandResult stR;
                // The callback fills the list during this call. A non-zero code is raised as an
                // InternalException with its sign flipped, so 2 becomes -2.
                int iRetCode = Global.Commander.action(cmd, true, _json_PCGetCarType_CallBack, out stR);
                if (iRetCode != 0)
                    throw new InternalException(-iRetCode, stR);
            }
            catch (InternalException ex)
            {
                // Errors are logged and not rethrown, so Refresh does not fail for the caller; the
                // list keeps whatever the callback added.
                Global.Logger.MessageError(Global.get_OracleErrorText(ex)); ;
            }
            catch (Exception ex)
            {
                Global.Logger.MessageExceptionToRemoteServer(ex, "<ListCarType::RefreshList> ");
                Global.Logger.MessageError(ex.Message); ;
            }
        }

        //------------------------------------

        public static void Update(CarType _stCarType)
        {
            new ListCarType()._Update(_stCarType);
        }

        private void _Update(CarType _stCarType)
        {
            Debug(5, "exec: Update");

            // Error logs and throws when the CAR_PROPERTY_UPDATE right is missing.
            if (!Access.CheckAction(EnumDBAction.CAR_PROPERTY_UPDATE))
            {
                Error("Car type" + localize.CommonStrings.ACCESS_DENIED);
                return;
            }
        }


        public static bool IsCorrectProperty(CarType _stCarType, EnumCarTypeProperties _etCarTypeProp)
        {
            return new ListCarType()._IsCorrectProperty(_stCarType, _etCarTypeProp);
        }

        public bool _IsCorrectProperty(CarType _stCarType, EnumCarTypeProperties _etCarTypeProp)
        {
            bool bRet = true;
            switch (_etCarTypeProp)
            {
                case EnumCarTypeProperties.Name:
                    // Only Name is checked; a null Name throws instead of giving false.
                    bRet = _stCarType.Name.Length > 0;
                    break;
                default:
                    break;
            }// switch
            return bRet;
        }

        public static bool IsCorrectProperty(CarType _stCarType)
        {
            if (!IsCorrectProperty(_stCarType, EnumCarTypeProperties.Name)) return false;
            return true;
        }

        //-------------------------------------------

        public static bool IsModifyProperty(CarType _stCarType, EnumCarTypeProperties _etCarTypeProp)
        {
            return new ListCarType()._IsModifyProperty(_stCarType, _etCarTypeProp);
        }

        public bool _IsModifyProperty(CarType _stCarType, EnumCarTypeProperties _etCarTypeProp)
        {
            bool bRet = false;
            switch (_etCarTypeProp)
            {
                case EnumCarTypeProperties.Id:
                    // The stored copy comes from the indexer, which reloads on a miss and throws
                    // if the Id is still unknown.
                    bRet = _stCarType.Id != this[_stCarType.Id].Id;
                    break;
                case EnumCarTypeProperties.Name:
                    bRet = _stCarType.Name != this[_stCarType.Id].Name;
                    break;
                default:
                    break;
            }// switch
            return bRet;
        }

        public static bool IsModifyProperty(CarType _stCarType)
        {
            // Only Name takes part in the whole-item check.
            if (IsModifyProperty(_stCarType, EnumCarTypeProperties.Name)) return true;
            return false;
        }

        public static bool IsNeedUpdate(CarType _stCarType)
        {
            return new ListCarType()._IsNeedUpdate(_stCarType);
        }

        public bool _IsNeedUpdate(CarType _stCarType)
        {
            return IsModifyProperty(_stCarType);
        }

    }//class
}

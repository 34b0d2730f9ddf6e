/*
 * Keeps a process-wide cache of cost groups in a static list and passes edits to the server as
 * commands through Global.Commander. The static constructor loads the cache once through Refresh,
 * whose callback rebuilds the list from the response. Each static wrapper creates a short-lived
 * instance only to reach the ListBaseOld overrides, so every instance reads and writes the same
 * list. Update sends a create for an object with no id; otherwise it sends an update only when the
 * object differs from its cached copy, then stores the object in the cache. Delete drops an
 * unsaved entry locally and drops a saved one only after the server accepts the delete.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using cyvadex.core.Data;
using cyvadex.core.Utils;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;

using cyvadex.core.Commands;

namespace cyvadex.core.Storages
{
    public class ListCostGroup : ListBaseOld
    {
        /// <summary>
        /// Static, so the throwaway instances made by the static wrappers all share this one cache;
        /// its order is the order the load callback added entries in.
        /// </summary>
        protected static List<EST_BASE> list;
        /// <summary>
        /// Per-instance slot that carries the new id from the create callback back to Create; every
        /// static call makes a new instance, so calls never see each other's value.
        /// </summary>
        private   string sCostGroupId = "";


        public static int Count { get { return list.Count ; } }

        /// <summary>
        /// Runs before the first use of the class; if Refresh lacks access or fails, the cache
        /// simply starts empty.
        /// </summary>
        static ListCostGroup()
        {
            list = new List<EST_BASE>();
            Init();
        }

        /// <summary>
        /// Диагностическое сообщение
        /// </summary>
        /// <param name="_iDebugLevel"> уровень детализации 
        /// не выводится, если сообщение отключено или уровень
        /// детализации выше, чем текущий</param>
        /// <param name="_sText">текст сообщения</param>
        ///
        private void Debug(int _iDebugLevel, string _sText)
        {
            Global.Logger.MessageDebug(_iDebugLevel, "class ListCostGroup: " + _sText);
        }

        /// <summary>
        /// Logs at level 1 and then throws, so a caller never continues past this call.
        /// </summary>
        private void Error(string _sText)
        {
            Debug(1, _sText);
            throw new Exception(_sText);
        }

        /// <summary>
        /// Linear search by exact string equality; returns the first matching position, or -1 when
        /// no entry has that id.
        /// </summary>
        protected int IndexOf(string _sId)
        {
            for (int i = 0; i < list.Count; i++)
                if (list[i].Id == _sId) return i;
            return -1;
        }

        /// <summary>
        /// An empty id throws, and a null id throws on the Length check; every entry is cast to
        /// CostGroup, so an entry of another type would throw InvalidCastException.
        /// </summary>
        public static CostGroup Find(string _sId)
        {
            if (_sId.Length == 0)
                throw new Exception("ListCostGroup::FindCostGroup::Bad argument");
            foreach (CostGroup obj in list)
                if (obj.Id == _sId) return obj;
            return null;
        }
        
        /// <summary>
        /// Without RENT_SET access this returns silently and changes nothing.
        /// </summary>
        public override void _Delete(EST_BASE _stBase)
        {
            if (!Access.CheckAction(EnumDBAction.RENT_SET)) return;
            CostGroup st = (CostGroup)_stBase;
            // An entry with no id was never saved, so it is removed from the cache only and no
            // command is sent.
            if (string.IsNullOrEmpty(st.Id))
            {
                int ind = IndexOf("");
                if (ind != -1)
                    list.RemoveAt(ind);
            }
            else
            {
                Debug(1, "exec: Remove");
                try
                {
                    PCDeleteCostGroup cmd = new PCDeleteCostGroup();
                    cmd.CostGroupId = st.Id;
                    JsonCommandResult ret;
                    int ret_code = Global.Commander.action(cmd, true, out ret);                    
                    // Any nonzero code counts as failure; its negated value goes into the
                    // exception, and the cache entry stays in place.
                    if (ret_code != 0) throw new InternalException(-ret_code,ret);
                    int ind = IndexOf(st.Id);
                    if (ind != -1)
                        list.RemoveAt(ind);
                    Global.Logger.SetLastAction(EnumLogType.Info, LocalizationStrings.CommonStrings.COST_GROUP + " " + LocalizationStrings.CommonStrings.DELETED_SHE + " (" + st.Name + ")");
                }
                catch (InternalException ex)
                {
                    Global.Logger.SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.COST_GROUP + " " + LocalizationStrings.CommonStrings.NOT_DELETED_SHE + " (" + st.Name + ") <" + Global.get_OracleErrorText(ex) + ">");
                    
                    Debug(5, "Remove :" + ex.Message);
                    throw ;
                }
                catch(Exception ex)
                {
                    Global.Logger.SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.COST_GROUP + " " + LocalizationStrings.CommonStrings.NOT_DELETED_SHE + " (" + st.Name + ") <" + ex.Message + ">");
                    
                    Debug(5, "Remove :" + ex.Message);
                    throw;
                }
                
            }
        }

        public static   void Delete(EST_BASE _stBase)
        {
            new ListCostGroup()._Delete(_stBase);
        }

        /// <summary>
        /// Appends with no duplicate check; if the same id is added twice, IndexOf and Find return
        /// the first copy.
        /// </summary>
        public override void _Add(EST_BASE _stBase)
        {
             list.Add(_stBase);
        }
        
        public static   void Add(EST_BASE _stBase)
        {
            new ListCostGroup()._Add(_stBase);
        }
        public override void _Remove(EST_BASE _stBase)
        {
            int ind = IndexOf(_stBase.Id);
            if (ind != -1)
                list.RemoveAt(ind);
        }
        
        public static   void Remove(EST_BASE _stBase)
        {
            new ListCostGroup()._Remove(_stBase);    
        }


        /// <summary>
        /// Enumerates the live shared list, so adding or removing entries during enumeration makes
        /// the enumerator throw.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<EST_BASE> _GetEnumerator()
        {
            return (IEnumerator<EST_BASE>)list.GetEnumerator();
        }

        public List<EST_BASE> GetList()
        {
            return FindAll();
        }

        /// <summary>
        /// The setter is an upsert: an existing id is replaced in place and keeps its position, and
        /// a new id is appended. The getter returns null for an unknown id.
        /// </summary>
        public CostGroup this[string _sId]
        {
            set
            {
                int ind = IndexOf(_sId);
                if (ind == -1)
                {
                    list.Add(value);
                }
                else
                    list[ind] = value;
            }
            get
            {
                int ind = IndexOf(_sId);
                return ind == -1 ? null : (CostGroup)list[ind];
            }
        }

        private static void Init()
        {
            Refresh();
        }

        /// <summary>
        /// Returns a new list, so callers can change it without touching the cache, but the
        /// CostGroup objects inside are the same instances.
        /// </summary>
        public static List<EST_BASE> FindAll()
        {
            return new List<EST_BASE>(list);
        }

        private static void Sort()
        {
            list.Sort(CompareCostGroup);
        }

        /// <summary>
        /// Nulls sort first; two non-null entries are ordered by Name with culture-sensitive
        /// CompareTo. For example, an entry named "A" compared with null returns 1.
        /// </summary>
        private static int CompareCostGroup(EST_BASE estObj1, EST_BASE estObj2)
        {
            if (estObj1 == null)
            {
                if (estObj2 == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else // estObj1 != null
            {
                if (estObj2 == null)
                {
                    return 1;
                }
                else
                {
                    return ((CostGroup)estObj1).Name.CompareTo(((CostGroup)estObj2).Name);
                }
            }
        }
        
        public static void Clear()
        {
            list.Clear();
        }

        /// <summary>
        /// Clears first, so a null or unexpected response leaves the cache empty rather than stale.
        /// Only an object whose exact type is List&lt;Object&gt; is read, and only elements whose
        /// exact type is CostGroup are kept.
        /// </summary>
        private static void _json_PCGetCostGroup_Callback(Object _obj)
        {
            list.Clear();
            if (_obj == null || _obj.GetType() != typeof(List<Object>)) return;
            
            List<Object> tmp = (List<Object>)_obj;

            foreach (Object obj in tmp)
            {
                if (obj == null || obj.GetType() != typeof(CostGroup)) continue;
                list.Add((CostGroup)obj);
            }                   
        }

        public static void Refresh()
        {
            // Without RENT_GET access this returns before any clear, so the current cache stays as
            // it is.
            if (!Access.CheckAction(EnumDBAction.RENT_GET)) return;
    
            try
            {
                PCGetCostGroup cmd = new PCGetCostGroup();

                JsonCommandResult ret;
                int ret_code = Global.Commander.action(cmd, true, _json_PCGetCostGroup_Callback, out ret);

                if (ret_code != 0)
                {                    
                    // Clears again on failure, so entries from a partial load are not left behind.
                    list.Clear();
                    throw new InternalException(-ret_code,ret);
                }                    
            }
            catch (Exception _cEx)
            {
                // Every exception is logged and swallowed here, so a caller cannot tell a failed
                // load from an empty result.
                Global.Logger.MessageError("ListCostGroup " + _cEx.Message);
            }
        }

        public static void Update(CostGroup _stCostGroup)
        {
            new ListCostGroup()._Update(_stCostGroup);
        }

        /// <summary>
        /// Unlike _Delete, missing access throws here through Error.
        /// </summary>
        private void _Update(CostGroup _stCostGroup)
        {
            Debug(5, "exec: Update");

            if (!Access.CheckAction(EnumDBAction.RENT_SET))
            {
                Error("Cost group " + LocalizationStrings.CommonStrings.ACCESS_DENIED);
            }

            // An object with no id is created on the server instead; the cache is not written on
            // that path.
            if (string.IsNullOrEmpty(_stCostGroup.Id))
            {
                Create(_stCostGroup);
                return;
            }
            
            try
            {
                
                // Example: cached {Id "7", Name "Rent"} and incoming {Id "7", Name "Rent"} give
                // false, so no command is sent, but the incoming object still replaces the cached
                // one below.
                if (IsNeedUpdate(_stCostGroup))
                {
                    PCUpdateCostGroup cmd = new PCUpdateCostGroup(){CostGroup = _stCostGroup};
                    JsonCommandResult ret;
                    int ret_code = Global.Commander.action(cmd,true,out ret);
                    if (ret_code != 0)                    
                        throw new InternalException(-ret_code, ret);                    
                }
                this[_stCostGroup.Id] = _stCostGroup;
                Global.Logger.SetLastAction(EnumLogType.Info, LocalizationStrings.CommonStrings.COST_GROUP + " " + LocalizationStrings.CommonStrings.UPDATED_SHE + " (" + _stCostGroup.Name + ")");
            }
            catch (Exception _cEx)
            {
                Debug(5, "Update :" + _cEx.Message);
                throw;
            }
        }

        /// <summary>
        /// Takes the first string in the response list as the new id; if there is no string,
        /// sCostGroupId keeps the value Create put there.
        /// </summary>
        private void _json_PCCreateCostGroup_Callback(Object _obj)
        {
            if (_obj == null || _obj.GetType() != typeof(List<Object>)) return;

            List<Object> tmp = (List<Object>)_obj;

            foreach (Object obj in tmp)
            {
                if (obj == null || obj.GetType() != typeof(string)) continue;
                sCostGroupId = (string)obj;
                break;
            }
        }
        
        private void Create(CostGroup _stCostGroup)
        {
            Debug(1, "exec: Create");
            try
            {
                sCostGroupId = _stCostGroup.Id;
                _stCostGroup.Id = null;
 
                PCCreateCostGroup cmd = new PCCreateCostGroup();
                cmd.CostGroup = _stCostGroup;
                JsonCommandResult ret;
                int ret_code = Global.Commander.action(cmd, true, _json_PCCreateCostGroup_Callback, out ret);
                
                _stCostGroup.Id = sCostGroupId;
                
                if (ret_code != 0) 
                    throw new InternalException(-ret_code, ret);
                // Even with a zero return code, a response without an id counts as a failed
                // create.
                if (String.IsNullOrEmpty(sCostGroupId)) throw new Exception(LocalizationStrings.CommonStrings.EMPTY_ID);
                Global.Logger.SetLastAction(EnumLogType.Info, LocalizationStrings.CommonStrings.COST_GROUP + " " + LocalizationStrings.CommonStrings.ADDED_SHE+ " (" + _stCostGroup.Name + ")");
            }
            catch (Exception _cEx)
            {
                Debug(5, "Create :" + _cEx.Message);
                throw;
            }
        }

        public static bool IsCorrectProperty(CostGroup _stCostGroup, EnumCostGroupProperties _etCostGroupProp)
        {
            return new ListCostGroup()._IsCorrectProperty(_stCostGroup, _etCostGroupProp);
        }

       
        /// <summary>
        /// Only Name is checked; any other property counts as correct. Example: with {Id "3", Name
        /// "Fuel"} cached, {Id "", Name "Fuel"} fails but {Id "3", Name "Fuel"} passes. The name
        /// comparison is exact and case-sensitive, and a null Name throws.
        /// </summary>
        public bool _IsCorrectProperty(CostGroup _stCostGroup, EnumCostGroupProperties _etCostGroupProp)
        {
            bool bRet = true;

            switch (_etCostGroupProp)
            {
                case EnumCostGroupProperties.Name:
                {
                    bRet = _stCostGroup.Name.Length != 0;
                    if (bRet)
                    {
                        foreach (EST_BASE obj in list)
                        {
                            if (_stCostGroup.Name == ((CostGroup)obj).Name)
                            {
                                if (_stCostGroup.Id != obj.Id) {bRet = false; break;}
                            }
                        }
                    }
                }
                    break;
            }
            return bRet;
        }
        
        public static bool IsCorrectProperty(CostGroup _stCostGroup)
        {
            if (!IsCorrectProperty(_stCostGroup, EnumCostGroupProperties.Name)) return false;
            return true;
        }


        public static bool IsModifyProperty(CostGroup _stCostGroup, EnumCostGroupProperties _etCostGroupProp)
        {
            return new ListCostGroup()._IsModifyProperty(_stCostGroup, _etCostGroupProp);
        }

        
        /// <summary>
        /// Compares against the cached entry with the same id; an id that is not cached counts as
        /// modified.
        /// </summary>
        public bool _IsModifyProperty(CostGroup _stCostGroup, EnumCostGroupProperties _etCostGroupProp)
        {
            bool bRet = false;
            switch (_etCostGroupProp)
            {
                // The lookup uses the object's own Id, so a found entry always has that same Id;
                // this case is therefore true only when the id is not cached.
                case EnumCostGroupProperties.Id:
                {
                    bRet = this[_stCostGroup.Id] == null || _stCostGroup.Id != this[_stCostGroup.Id].Id;
                    break;
                }
                case EnumCostGroupProperties.Name:
                {
                    // An exact string comparison against the cached copy with the same id.
                    bRet = this[_stCostGroup.Id] == null || _stCostGroup.Name != this[_stCostGroup.Id].Name;
                    break;
                }
            }
            return bRet;
        }

        public static bool IsModifyProperty(CostGroup _stCostGroup)
        {
            // Short-circuits: the Name check runs only when the Id check reports no change.
            if (IsModifyProperty(_stCostGroup, EnumCostGroupProperties.Id)) return true;
            if (IsModifyProperty(_stCostGroup, EnumCostGroupProperties.Name)) return true;
            return false;
        }

        public static bool IsNeedUpdate(CostGroup _stCostGroup)
        {
            return new ListCostGroup()._IsNeedUpdate(_stCostGroup);
        }
        /// <summary>
        /// _Update relies on this to skip the update command when nothing differs from the cache.
        /// </summary>
        public bool _IsNeedUpdate(CostGroup _stCostGroup)
        {
            return IsModifyProperty(_stCostGroup);
        }

        
    }
}

/*
 * Keeps organization-country links in two static stores. ListOrgCountry_ receives the raw server
 * reply, while list, keyed by record Id, serves enumeration and lookups. Refresh sends
 * PCGetOrgCountry, the callback refills ListOrgCountry_, and the entries are sorted and copied
 * into list through Add. The static constructor calls Refresh once; both of its branches do the
 * same. Refresh logs errors instead of throwing, so either store can end up empty or partly
 * filled. The instance overrides from ListBaseOld forward to the static members.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using cyvadex.core.Utils;
using static cyvadex.core.Utils.VersionControl;

namespace cyvadex.core.Storages
{
	public class ListOrgCountry : ListBaseOld
	{
	    /// <summary>
	    /// Keyed by EST_BASE.Id, so there is at most one entry per Id.
	    /// </summary>
	    protected static SortedList<string, EST_BASE> list;
		/// <summary>
		/// Filled only by the callback. GetCountryOrg reads this raw list, not list.
		/// </summary>
		static readonly List<OrgCountry> ListOrgCountry_;
		/// <summary>
		/// Set to true for the duration of Refresh and reset in finally.
		/// </summary>
		private static bool bRefresh;

		static ListOrgCountry()
		{
		    list = new SortedList<string, EST_BASE>();
			ListOrgCountry_ = new List<OrgCountry>();
		    if (string.IsNullOrEmpty(Global.CurrentOrganizationId))
		    {
		        Refresh();
		    }
		    else
		    {
		        Refresh();
		    }
		}

		public override IEnumerator<EST_BASE> _GetEnumerator()
		{
			return list.Values.GetEnumerator();
		}

		public List<EST_BASE> GetList()
		{
			return FindAll();
		}

		public static void Add(EST_BASE _stBase)
		{
            // The indexer overwrites an entry with the same Id instead of throwing on a duplicate.
            list[_stBase.Id] = _stBase;
		}

		public override void _Add(EST_BASE _stBase)
		{
            Add(_stBase);
		}

		public static void Remove(EST_BASE _stBase)
		{
			list.Remove(_stBase.Id);
		}

		public override void _Remove(EST_BASE _stBase)
		{
			Remove(_stBase);
		}

        public override void _Delete(EST_BASE _stBase)
		{
			_Remove(_stBase);
		}

		public static void RemoveAll()
		{
			list.Clear();
		}

		public static List<EST_BASE> FindAll()
		{
			List<EST_BASE> ret = new List<EST_BASE>();
			// Entries come out in key order, and entries marked deleted by IsDeleted_ are left
			// out.
			foreach (var stBase in list.Values)
			{
				if (stBase.IsDeleted_())
					continue;

				ret.Add(stBase);
			}
			return ret;
		}

		/// <summary>
		/// Поиск по id
		/// </summary>
		public static List<EST_BASE> FindAll(string orgId)
		{
			List<EST_BASE> ret = new List<EST_BASE>();
			
            foreach (var stBase in list.Values)
			{
				if (stBase.IsDeleted_()) continue;
                // Entries that are not OrgCountry are skipped, and the rest are filtered by OrgId.
                if (stBase is OrgCountry == false) continue;
				if (((OrgCountry)stBase).OrgId != orgId) continue;
				
				ret.Add(stBase);
			}
			
            return ret;
		}

		public static OrgCountry Find(string _orgId)
		{
			EST_BASE stBase;
			// The lookup uses the list key, which is the record Id stored by Add.
			if (list.TryGetValue(_orgId, out stBase))
				return (OrgCountry) stBase;
			return null;
		}

        public static List<Country> GetCountryOrg(string orgId)
        {
            var ret = new List<Country>();
            // Each link's CountryId is resolved through ListCountry, and links whose country is
            // not found are dropped. Duplicate links are not merged, so the same country can
            // appear twice.
            foreach(var orgCountry in ListOrgCountry_)
            {
                if (orgCountry == null) continue;
                if (orgCountry.OrgId.Equals(orgId) == false) continue;

                var country = ListCountry.Get().Find(orgCountry.CountryId);
                if (country == null) continue;
                
                ret.Add(country);
            }
            return ret;
        }

        private static void PCGetOrgCountry_CallBack(object _obj)
        {
            // Cleared before the reply is checked, so an invalid reply leaves it empty.
            ListOrgCountry_.Clear();
            if (_obj == null || _obj.GetType() != typeof(List<object>)) return;
            
            var countryList = (List<object>)_obj;

            foreach(var obj in countryList)
            {
                if (obj == null) continue;
                if (obj.GetType() != typeof(OrgCountry)) continue;
                ListOrgCountry_.Add((OrgCountry)obj);
            }
        }
        
		public static void Refresh()
		{
            Refresh("");
		}

        public static void Refresh(string _orgId)
        {
            try
            {
                if (CYVADEX_3870.IsNotValid()) return;

                bRefresh = true;

                // A full refresh clears list. A refresh for one organization keeps list and
                // overwrites entries by Id.
                if (string.IsNullOrEmpty(_orgId))
                    list.Clear();

                var cmdGet = new PCGetOrgCountry();
                // An empty id is sent as null.
                cmdGet.OrgId = string.IsNullOrEmpty(_orgId) ? null : _orgId;
                
                JsonCommandResult cmdResult;
                int result = Global.Commander.action(cmdGet, true, PCGetOrgCountry_CallBack, out cmdResult);

                if (result != 0)
                    throw new InternalException(-result, cmdResult);
                
                // Sorted with OrgCountry.CompareBy before copying. Because list is keyed by Id,
                // the order only decides which of two records with the same Id wins (the last
                // one).
                ListOrgCountry_.Sort(OrgCountry.CompareBy);
                
                foreach(var orgCountry in ListOrgCountry_)
                {
                    Add(orgCountry);
                }
            }
            catch (InternalException iex)
            {
                Global.Logger.MessageError("ListOrgCountry::RefreshList::" + iex.Message ?? "");
            }
            catch(Exception ex)
            {
                Global.Logger.SetLastAction(EnumLogType.InternalError, "ListOrgCountry::RefreshList::" + ex.Message);
            }
            finally
            {
                bRefresh = false;
            }

			// Runs even after a failed or skipped refresh.
			list.TrimExcess();
		}
    
	}
}

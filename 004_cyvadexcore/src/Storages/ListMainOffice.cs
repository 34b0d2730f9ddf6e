/*
 * Keeps main offices in a static SortedList keyed by Id. Refresh asks the server for MainOffice
 * objects, collects them into listJSON through a callback, and rebuilds the list from them. It
 * then overlays every call office from ListOffice, copying that office's fields onto a matching
 * entry or adding a new one. Refresh(id) repeats that copy for one office. FindAll returns a copy
 * sorted by name.
 */
using System;
using System.Collections.Generic;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Utils;

namespace cyvadex.core.Storages
{
	/// <summary>
	///     
	/// </summary>
	public class ListMainOffice : ListBaseOld
	{
		/// <summary>
		/// Keying by Id means there is at most one entry per Id.
		/// </summary>
		protected static SortedList<string, EST_BASE> list;

		#region static constructor
		
		/// <summary>
		/// 
		/// </summary>
		static ListMainOffice()
		{
			// Both collections are created before Init, because the Refresh it calls uses both.
			list = new SortedList<string, EST_BASE>();
            listJSON = new List<EST_BASE>();

            Init();
		}

		#endregion static constructor

		#region List<T>

		/// <summary>
		/// 
		/// </summary>
		/// <param name="_sId"></param>
		/// <returns></returns>
        public static MainOffice Find(string _sId)
		{
			EST_BASE objectOut;
			// SortedList throws on a null key, so a null id throws here rather than returning
			// null.
			if (list.TryGetValue(_sId, out objectOut))
				return (MainOffice)objectOut;
			return null;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="_stBase"></param>
		public static void Add(EST_BASE _stBase)
		{
			new ListMainOffice()._Add(_stBase);
		}


		#region others

        public override IEnumerator<EST_BASE> _GetEnumerator()
		{
			return list.Values.GetEnumerator();
		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="_stBase"></param>
		public override void _Add(EST_BASE _stBase)
		{
			// Index assignment replaces an existing entry with the same Id instead of adding a
			// second one.
			list[_stBase.Id] = _stBase;
		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="_stBase"></param>
		public override void _Remove(EST_BASE _stBase)
		{
			// Removing an Id that is not present does nothing.
			list.Remove(_stBase.Id);
		}


		#endregion others

		#endregion List<T>

		/// <summary>
		/// 
		/// </summary>
		/// <param name="_stBase"></param>
		public override void _Delete(EST_BASE _stBase)
		{
			_Remove(_stBase);
		}


		private static void Init()
		{
			Refresh();
		}



		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public static List<EST_BASE> FindAll()
		{
			List<EST_BASE> list1 = new List<EST_BASE>(list.Values);
			// The copy is re-sorted by Name, because the list itself is ordered by Id.
			list1.Sort(CompareMainOffice);
			return list1;
		}


        private static int CompareMainOffice(EST_BASE stMainOffice1, EST_BASE stMainOffice2)
        {
            // Nulls sort first. Names are compared ordinally, so "Zeta" comes before "alpha".
            if (stMainOffice1 == null)
            {
                if (stMainOffice2 == null)
                    return 0;
                return -1;
            }

            if (stMainOffice2 == null)
                return 1;

            MainOffice smo1 = (MainOffice)stMainOffice1;
            MainOffice smo2 = (MainOffice)stMainOffice2;

            return String.Compare(smo1.Name, smo2.Name, StringComparison.Ordinal);
        }




		/// <summary>
		/// 
		/// </summary>
		public static void Clear()
		{
			list.Clear();
		}



		/// <summary>
		/// 
		/// </summary>
		/// <param name="_sOfficeId"></param>
		public static void Refresh(string _sOfficeId)
		{
			new ListMainOffice()._Refresh(_sOfficeId);
		}

		/// <summary>
		/// 
		/// </summary>
		public void _Refresh(string _sOfficeId)
		{
            MainOffice mo = Find(_sOfficeId);
			Office office = ListOffice.Get().Find(_sOfficeId);
			// Fields are copied in place only when the office exists, is a call office and already
			// has a main office. Otherwise nothing changes.
			if (office != null && office.IsCallOffice && mo != null)
			{
				mo.Name = office.Name;
                mo.ShortName = office.ShortName;
				mo.OrganizationId = office.OrganizationId;
				mo.MandatoryDistance = office.MandatoryDistance;
				mo.MandatorySum = office.MandatorySum;
				mo.CityId = office.CityId;
				mo.OrganizationReceiverId = office.OrganizationReceiverId;
                mo.PhonePrefix = office.PhonePrefix_();
			}
		}



		/// <summary>
		/// 
		/// </summary>
		public static void Refresh()
		{
			new ListMainOffice()._Refresh();
		}

		#region new style


        private void pcGetMainOffice_CallBack(object _obj)
        {
            // Clearing first keeps an earlier answer from being merged into this one.
            listJSON.Clear();

            if (_obj == null)
                return;

            // The type checks are exact, so subclasses of List<object> or of MainOffice are
            // ignored.
            if (_obj.GetType() != typeof(List<object>))
                return;

            var list = (List<object>)_obj;
            foreach (var x in list)
            {
                if (x == null)
                    continue;
                if (x.GetType() != typeof(MainOffice))
                    continue;

                listJSON.Add((MainOffice)x);
            }
        }

        private static readonly List<EST_BASE> listJSON;

        /// <summary>
        /// 
        /// </summary>
        public void _Refresh()
        {
            // Without this access right the list is left as it is.
            if (!Access.CheckAction(EnumDBAction.ORGANIZATION_GET_LIST))
                return;
            try
            {
                JsonCommandResult commanderResult;
                int res = Global.Commander.action(new PCGetReference(JsonReferenceType.MainOffice), true,
                              pcGetMainOffice_CallBack, out commanderResult);

                // A non-zero result throws before the swap below, so the current list survives and
                // the error is only logged.
                if (res != 0)
                    throw new InternalException(-res, commanderResult);


                // A fresh list is assigned before the old one is cleared. Despite its name,
                // newList holds the old list.
                var newList = list;
                list = new SortedList<string, EST_BASE>();

                foreach (var mo in listJSON)
                    list[mo.Id] = mo;

                newList.Clear();
                listJSON.Clear();


                foreach (Office o in ListOffice.Get())
                {
                    if (!o.IsCallOffice)
                        continue;

                    MainOffice newMainOffice = new MainOffice
                    {
                        Id = o.Id,
                        Name = o.Name,
                        ShortName = o.ShortName,
                        OrganizationId = o.OrganizationId,
                        MandatoryDistance = o.MandatoryDistance,
                        MandatorySum = o.MandatorySum,
                        CityId = o.CityId,
                        OrganizationReceiverId = o.OrganizationReceiverId,
                        PhonePrefix = o.PhonePrefix_()
                    };

                    // Server entries that share an Id with a call office receive its fields
                    // through CopyOf. Call offices without an entry are added as new.
                    MainOffice mo = Find(o.Id);
                    if (mo == null)
                        list[o.Id] = newMainOffice;
                    else
                        mo.CopyOf(newMainOffice);

                }
            }
            catch (InternalException ex)
            {
                Global.Logger.MessageError("_List_MainOffice " + Global.get_OracleErrorText(ex));
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so callers cannot tell a failed refresh from
                // a successful one.
                Global.Logger.MessageExceptionToRemoteServer(ex, "<ListMainOffice::RefreshList> ");
                Global.Logger.MessageError("_List_MainOffice " + ex.Message);
            }
        }





		#endregion new style
	}
}

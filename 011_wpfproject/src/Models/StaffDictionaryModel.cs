/*
 * Keeps an observable list of staff view models in step with the store's staff list. Construction
 * loads every staff record, then subscribes to add, delete, modify and clear events that edit
 * StaffCollection in place. LoadData builds a separate snapshot with no subscriptions. UpdateStaff
 * only drops a view model's history.
 */
using System;
using System.Collections.ObjectModel;

namespace wpf_project.Models
{
	public class StaffDictionaryModel
	{
		private cyvadex.core.Storages.ListBase<cyvadex.core.Data.Staff> _listStaff;
		private static object synclock = new object();
		private static volatile StaffDictionaryModel _instance;
		public ObservableCollection<ViewModels.StaffPropertiesViewModel> StaffCollection { get; private set; }
		public static StaffDictionaryModel Instance
		{
			get
			{
				if (_instance == null)
				{
					lock (synclock)
					{
						if (_instance == null)
						{
							_instance = new StaffDictionaryModel();
						}
					}
				}
				return _instance;
			}
		}

		public StaffDictionaryModel()
		{
			// The store's staff list is taken first; construction stops with this exception only
			// while the store holds none.
			_listStaff = cyvadex.core.Storages.ListStaff.Get();
			if (_listStaff == null) throw new Exception("Источник данных не инициализирован");
			StaffCollection = new ObservableCollection<ViewModels.StaffPropertiesViewModel>();
			foreach (cyvadex.core.Data.Staff staff in cyvadex.core.Storages.ListStaff.FindAll())
			{
				ViewModels.StaffPropertiesViewModel m = new ViewModels.StaffPropertiesViewModel(staff);
				StaffCollection.Add(m);
			}
			// From here on, the collection follows store events instead of reloading.
			_listStaff.OnReceiveAdd += _listStaff_OnReceiveAdd;
			_listStaff.OnReceiveDelete += _listStaff_OnReceiveDelete;
			_listStaff.OnReceiveModify += _listStaff_OnReceiveModify;
			_listStaff.OnClear += _listStaff_OnClear;
		}

		private void _listStaff_OnReceiveAdd(object sender, cyvadex.core.Storages.ListBaseUpdatedEventArgs e)
		{
			// A payload that is not Staff reaches the view model constructor as null.
			StaffCollection.Add(new ViewModels.StaffPropertiesViewModel(e.Object as cyvadex.core.Data.Staff));
		}

		private void _listStaff_OnReceiveDelete(object sender, cyvadex.core.Storages.ListBaseUpdatedEventArgs e)
		{
			foreach (ViewModels.StaffPropertiesViewModel o in this.StaffCollection)
			{
				if (o.Id == e.ObjectId)
				{
					StaffCollection.Remove(o);
					// break leaves the foreach right after Remove, so the changed collection is
					// not enumerated further.
					break;
				}
			}
		}

		private void _listStaff_OnReceiveModify(object sender, cyvadex.core.Storages.ListBaseUpdatedEventArgs e)
		{
			foreach (ViewModels.StaffPropertiesViewModel o in this.StaffCollection)
			{
				if (o.Id == e.ObjectId)
				{
					// No break: every entry with the Id gets the new state, and the collection
					// itself is not changed, so the loop may continue.
					o.CurrentState = e.Object as cyvadex.core.Data.Staff;
				}
			}
		}

		private void _listStaff_OnClear(object sender, cyvadex.core.Storages.ListBaseUpdatedEventArgs e)
		{
			StaffCollection.Clear();
		}

		/// <summary>
		/// Returns a new collection on each call; unlike StaffCollection, it is not linked to store
		/// events.
		/// </summary>
		public ObservableCollection<ViewModels.StaffPropertiesViewModel> LoadData()
		{
			ObservableCollection<ViewModels.StaffPropertiesViewModel> collection = new ObservableCollection<ViewModels.StaffPropertiesViewModel>();
			foreach (cyvadex.core.Data.Staff staff in cyvadex.core.Storages.ListStaff.FindAll())
			{
				collection.Add(new ViewModels.StaffPropertiesViewModel(staff));
			}
			return collection;
		}

		public int UpdateStaff(ViewModels.StaffPropertiesViewModel objStaff)
		{
			// Returns 0 for null and 1 after DropHistory; nothing is written to the store here.
			if (objStaff == null) return 0;
			objStaff.DropHistory();
			return 1;
		}
	}
}

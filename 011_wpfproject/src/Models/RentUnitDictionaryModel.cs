/*
 * Lazily builds one shared list of rental units from the store's FindAll on the first Instance
 * read; this code does not update the list later.
 */
using System.Collections.ObjectModel;

namespace wpf_project.Models
{
	public class RentUnitDictionaryModel
	{
		private cyvadex.core.Storages.ListRentUnit _list;
		private static object synclock = new object();
		private static volatile RentUnitDictionaryModel _instance;
		public ObservableCollection<ViewModels.RentUnitPropertiesViewModel> Collection { get; private set; }
		public static RentUnitDictionaryModel Instance
		{
			get
			{
				if (_instance == null)
				{
					lock (synclock)
					{
						// Rechecked under the lock so only one instance is built.
						if (_instance == null)
						{
							_instance = new RentUnitDictionaryModel();
						}
					}
				}
				return _instance;
			}
		}

		private RentUnitDictionaryModel()
		{
			Collection = new ObservableCollection<ViewModels.RentUnitPropertiesViewModel>();
			// The foreach casts each returned item to RentUnit, throwing InvalidCastException for
			// any other type.
			foreach (cyvadex.core.Data.RentUnit unit in cyvadex.core.Storages.ListRentUnit.FindAll())
			{
				ViewModels.RentUnitPropertiesViewModel m = new ViewModels.RentUnitPropertiesViewModel();
				m.InitialState = unit;
				Collection.Add(m);
			}
		}
	}
}

/*
 * Lazily builds one shared car-category list: the first Instance read copies every stored category
 * into view models, and later store changes are not picked up.
 */
using System.Collections.ObjectModel;

namespace wpf_project.Models
{
	public class CarCategoryDictionaryModel
	{
		private cyvadex.core.Storages.ListCarCategory _list;
		private static object synclock = new object();
		private static volatile CarCategoryDictionaryModel _instance;
		public ObservableCollection<ViewModels.CarCategoryPropertiesViewModel> Collection { get; private set; }
		public static CarCategoryDictionaryModel Instance
		{
			get
			{
				if (_instance == null)
				{
					lock (synclock)
					{
						// Rechecked under the lock so two threads that both saw null build only
						// one instance.
						if (_instance == null)
						{
							_instance = new CarCategoryDictionaryModel();
						}
					}
				}
				return _instance;
			}
		}

		private CarCategoryDictionaryModel()
		{
			Collection = new ObservableCollection<ViewModels.CarCategoryPropertiesViewModel>();
			foreach (cyvadex.core.Data.EST_BASE obj in cyvadex.core.Storages.ListCarCategory.FindAll())
			{
				// A stored item that is not a CarCategory throws InvalidCastException here.
				cyvadex.core.Data.CarCategory category = (cyvadex.core.Data.CarCategory)obj;
				Collection.Add(new ViewModels.CarCategoryPropertiesViewModel { InitialState = category });
			}
		}
	}
}

/*
 * Lazily builds one shared list of car types: the first Instance read copies all stored types into
 * view models, after which store changes are not reflected.
 */
using System.Collections.ObjectModel;

namespace wpf_project.Models
{
	public class CarTypeDictionaryModel
	{
		private cyvadex.core.Storages.ListCarType _list;
		private static object synclock = new object();
		private static volatile CarTypeDictionaryModel _instance;
		public ObservableCollection<ViewModels.CarTypePropertiesViewModel> Collection { get; private set; }
		public static CarTypeDictionaryModel Instance
		{
			get
			{
				if (_instance == null)
				{
					// Only the thread that takes the lock while the instance is still null
					// constructs it.
					lock (synclock)
					{
						if (_instance == null)
						{
							_instance = new CarTypeDictionaryModel();
						}
					}
				}
				return _instance;
			}
		}

		private CarTypeDictionaryModel()
		{
			Collection = new ObservableCollection<ViewModels.CarTypePropertiesViewModel>();
			foreach (cyvadex.core.Data.EST_BASE obj in cyvadex.core.Storages.ListCarType.FindAll())
			{
				// Items must be CarType or the cast throws.
				cyvadex.core.Data.CarType type = (cyvadex.core.Data.CarType)obj;
				Collection.Add(new ViewModels.CarTypePropertiesViewModel { InitialState = type});
			}
		}
	}
}

/*
 * Lazily builds one shared car-colour list: the first Instance read runs the constructor, which
 * wraps each stored colour in a view model; the list is not refreshed afterwards.
 */
using System.Collections.ObjectModel;

namespace wpf_project.Models
{
	public class CarColorDictionaryModel
	{
		private cyvadex.core.Storages.ListCarColor _list;
		private static object synclock = new object();
		private static volatile CarColorDictionaryModel _instance;
		public ObservableCollection<ViewModels.CarColorPropertiesViewModel> Collection { get; private set; }
		public static CarColorDictionaryModel Instance
		{
			get
			{
				if (_instance == null)
				{
					lock (synclock)
					{
						// A second check inside the lock keeps concurrent first readers from
						// creating two instances.
						if (_instance == null)
						{
							_instance = new CarColorDictionaryModel();
						}
					}
				}
				return _instance;
			}
		}

		private CarColorDictionaryModel()
		{
			Collection = new ObservableCollection<ViewModels.CarColorPropertiesViewModel>();
			foreach (cyvadex.core.Data.EST_BASE obj in cyvadex.core.Storages.ListCarColor.FindAll())
			{
				// Throws InvalidCastException if the store returns an item that is not a colour.
				cyvadex.core.Data.CarColor color = (cyvadex.core.Data.CarColor)obj;
				Collection.Add(new ViewModels.CarColorPropertiesViewModel { InitialState = color });
			}
		}
	}
}

/*
 * Lazily builds one shared list of car kinds, filled once from the store's FindAll when Instance
 * is first read and never resynchronised.
 */
using System.Collections.ObjectModel;

namespace wpf_project.Models
{
	public class CarKindDictionaryModel
	{
		private cyvadex.core.Storages.ListCarKind _list;
		private static object synclock = new object();
		private static volatile CarKindDictionaryModel _instance;
		public ObservableCollection<ViewModels.CarKindPropertiesViewModel> Collection { get; private set; }
		public static CarKindDictionaryModel Instance
		{
			get
			{
				if (_instance == null)
				{
					lock (synclock)
					{
						// Checked again inside the lock because another thread may have created it
						// in the meantime.
						if (_instance == null)
						{
							_instance = new CarKindDictionaryModel();
						}
					}
				}
				return _instance;
			}
		}

		private CarKindDictionaryModel()
		{
			Collection = new ObservableCollection<ViewModels.CarKindPropertiesViewModel>();
			foreach (cyvadex.core.Data.EST_BASE obj in cyvadex.core.Storages.ListCarKind.FindAll())
			{
				cyvadex.core.Data.CarKind kind = (cyvadex.core.Data.CarKind)obj;
				// Each view model starts with InitialState set to the stored kind.
				Collection.Add(new ViewModels.CarKindPropertiesViewModel { InitialState = kind });
			}
		}
	}
}

/*
 * Lazily builds one shared list of cost groups, loaded once from the store on the first Instance
 * read and then left unchanged by this code.
 */
using System.Collections.ObjectModel;


namespace wpf_project.Models
{
	public class CostGroupDictionaryModel
	{
		private cyvadex.core.Storages.ListCostGroup _list;
		private static object synclock = new object();
		/// <summary>
		/// volatile makes the fully built instance visible to threads that read it outside the
		/// lock.
		/// </summary>
		private static volatile CostGroupDictionaryModel _instance;
		public ObservableCollection<ViewModels.CostGroupPropertiesViewModel> Collection { get; private set; }
		public static CostGroupDictionaryModel Instance
		{
			get
			{
				if (_instance == null)
				{
					lock (synclock)
					{
						if (_instance == null)
						{
							_instance = new CostGroupDictionaryModel();
						}
					}
				}
				return _instance;
			}
		}

		private CostGroupDictionaryModel()
		{
			Collection = new ObservableCollection<ViewModels.CostGroupPropertiesViewModel>();
			foreach (cyvadex.core.Data.EST_BASE obj in cyvadex.core.Storages.ListCostGroup.FindAll())
			{
				// Throws InvalidCastException for a stored item that is not a CostGroup.
				cyvadex.core.Data.CostGroup group = (cyvadex.core.Data.CostGroup)obj;
				Collection.Add(new ViewModels.CostGroupPropertiesViewModel { InitialState = group });
			}
		}
	}
}

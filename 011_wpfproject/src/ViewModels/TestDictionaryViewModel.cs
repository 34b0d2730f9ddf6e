/*
 * Loads the country dictionary's collection once, in the constructor, and exposes it with country
 * and city selection slots for binding.
 */
#region

using System.Collections.ObjectModel;
using cyvadex.core.Data;
using wpf_project.Models;

#endregion

namespace wpf_project.ViewModels
{
	public class TestDictionaryViewModel
	{
		#region Свойства и поля ViewModel

		public ObservableCollection<CountryPropertiesViewModel> Countries { get; set; }

		#endregion //Свойства и поля ViewModel

		#region Публичные методы

		/// <summary>
		/// SelectedCity and SelectedCountry are plain auto-properties and raise no change
		/// notification.
		/// </summary>
		public CityPropertiesViewModel SelectedCity { get; set; }

		public CountryPropertiesViewModel SelectedCountry { get; set; }

		/// <summary>
		/// Конструктор.
		/// </summary>
		public TestDictionaryViewModel()
		{
			// Получение информации из справочника Стран.
			Countries = DictionaryFactory.Instance.GetReadonlyDictionary<Country, CountryPropertiesViewModel>(false).Collection;
		}

		#endregion //Публичные методы
	}
}

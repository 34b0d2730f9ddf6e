/*
 * Read-only country view model that exposes the country's codes and gathers its cities from the
 * shared city dictionary, pointing each city back here.
 */
using System;
using System.Collections.ObjectModel;

namespace wpf_project.Models
{
	public class CountryPropertiesViewModel : ViewModels.ReadonlyPropertiesViewModel<cyvadex.core.Data.Country>
	{
		public CountryPropertiesViewModel(cyvadex.core.Data.Country dataobject)
		{
			// Rejecting null ensures FillLists can read CurrentState.Id.
			if (dataobject == null) throw new InvalidOperationException("Аргумент не может быть null.");
			_CurrentState = dataobject;
			FillLists();
		}

		/// <summary>
		/// Leaves the state unset and does not fill Cities.
		/// </summary>
		public CountryPropertiesViewModel() { }

		protected override void FillLists()
		{
			Cities = new ObservableCollection<ViewModels.CityPropertiesViewModel>();
			// Passing true makes the factory build and cache the city dictionary if it is absent.
			ReadonlyDictionaryModel<cyvadex.core.Data.City, ViewModels.CityPropertiesViewModel> dict_model = DictionaryFactory.Instance.GetReadonlyDictionary<cyvadex.core.Data.City, ViewModels.CityPropertiesViewModel>(true);
			if (dict_model == null) throw new Exception("Справочник городов пуст");
			foreach (ViewModels.CityPropertiesViewModel item in dict_model.Collection)
			{
				// Cities are shared dictionary instances, so a later view model for the same
				// country reassigns their Country.
				if (item.CurrentState.CountryId == this.CurrentState.Id)
				{
					Cities.Add(item);
					item.Country = this;
				}
			}
		}

		public string Id
		{
			get { return CurrentState.Id; }
		}

		public string CountryName
		{
			get { return CurrentState.CountryName; }
		}

		public string TrunkCode
		{
			get { return CurrentState.TrunkCode; }
		}

		public string CountryCode
		{
			get { return CurrentState.CountryCode; }
		}

		public ObservableCollection<ViewModels.CityPropertiesViewModel> Cities { get; private set; }

	}
}

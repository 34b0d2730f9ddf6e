using System;
using cyvadex.core.Data;

namespace wpf_project.ViewModels
{
    /// <summary>
    /// Read-only view of a city; Country is set by the country that lists it.
    /// </summary>
    public class CityPropertiesViewModel : ReadonlyPropertiesViewModel<City>
    {
        protected override void FillLists()
        {
        }

        public String CityName
        {
            get { return CurrentState.CityName; }
        }

        public Models.CountryPropertiesViewModel Country { get; set; }
    }
}

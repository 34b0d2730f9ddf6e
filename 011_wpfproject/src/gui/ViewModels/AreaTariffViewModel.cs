using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using wpf_project.core.mvvm.model;
using wpf_project.core.utils;
using wpf_project.Forms;

namespace wpf_project.gui.ViewModels
{
    /// <summary>
    /// One pair of districts of the area tariffs: ticked when the office has a tariff from one
    /// district to the other.
    /// </summary>
    public class AreaTariffItemModel : NotifyPropertyChangedImpl
    {
        private bool _isSet;

        public Area AreaFrom { get; set; }
        public Area AreaTo { get; set; }
        public AreaTariff Tariff { get; set; }
        public bool IsEditable { get; set; }

        public string AreaFromName { get { return AreaFrom.Name; } }
        public string AreaToName { get { return AreaTo.Name; } }

        public bool IsSet
        {
            get { return _isSet; }
            set { _isSet = value; RaisePropertyChanged("IsSet"); RaisePropertyChanged("IsChanged"); }
        }

        public bool IsChanged
        {
            get { return IsSet != (Tariff != null); }
        }
    }

    /// <summary>
    /// Area tariffs of an office: the city, organization and office are chosen (the last choice is
    /// restored from the user's settings), then the district pairs served are ticked and saved.
    /// </summary>
    public class AreaTariffViewModel : NotifyPropertyChangedImpl
    {
        private CityModel _city;
        private OrganizationModel _organization;
        private OfficeModel _office;
        private RelayCommand _saveCommand;
        private RelayCommand _cancelCommand;

        public ObservableCollection<CityModel> Cities { get; private set; }
        public ObservableCollection<OrganizationModel> Organizations { get; private set; }
        public ObservableCollection<OfficeModel> Offices { get; private set; }
        public ObservableCollection<AreaTariffItemModel> Tariffs { get; private set; }

        public AreaTariffViewModel(UserSettingsParameters userSettingsParameters)
        {
            Cities = new ObservableCollection<CityModel>();
            Organizations = new ObservableCollection<OrganizationModel>();
            Offices = new ObservableCollection<OfficeModel>();
            Tariffs = new ObservableCollection<AreaTariffItemModel>();

            string cityId = Saved(userSettingsParameters, "City") ?? Global.CurrentCityId;
            string organizationId = Saved(userSettingsParameters, "Organization") ?? Global.CurrentOrganizationId;
            string officeId = Saved(userSettingsParameters, "Office");

            foreach (string id in ListOrganization.GetAllowableModels().Select(o => o.CityId).Distinct())
            {
                City city = ListAllowableCity.Get().Find(id);
                if (city != null) Cities.Add(new CityModel(city));
            }
            City = Cities.FirstOrDefault(c => c.Id == cityId) ?? Cities.FirstOrDefault();
            Organization = Organizations.FirstOrDefault(o => o.Id == organizationId) ?? Organization;
            Office = Offices.FirstOrDefault(o => o.Id == officeId) ?? Office;

            // the pair of a tariff the server pushes (a Save is answered so, another desktop's save too)
            // follows it, on the thread the view was made on; the other pairs keep their unsaved ticks
            SynchronizationContext context = SynchronizationContext.Current;
            ListBaseUpdated refresh = (s, e) =>
            {
                if (context == null || context == SynchronizationContext.Current) RefreshPair((AreaTariff)e.Object);
                else context.Post(_ => RefreshPair((AreaTariff)e.Object), null);
            };
            ListAreaTariff.Get().OnReceiveAdd += refresh;
            ListAreaTariff.Get().OnReceiveModify += refresh;
            ListAreaTariff.Get().OnReceiveDelete += refresh;
        }

        private static string Saved(UserSettingsParameters parameters, string key)
        {
            if (parameters == null || !parameters.IsUse) return null;
            string value = parameters.GetParameter(key) as string;
            return string.IsNullOrEmpty(value) ? null : value;
        }

        public CityModel City
        {
            get { return _city; }
            set
            {
                _city = value;
                RaisePropertyChanged("City");
                Organizations.Clear();
                if (value != null)
                    foreach (OrganizationModel organization in ListOrganization.GetAllowableModels().Where(o => o.CityId == value.Id))
                        Organizations.Add(organization);
                Organization = Organizations.FirstOrDefault();
            }
        }

        public OrganizationModel Organization
        {
            get { return _organization; }
            set
            {
                _organization = value;
                RaisePropertyChanged("Organization");
                Offices.Clear();
                if (value != null)
                    foreach (Office office in ListOffice.Get().Where(o => o.OrganizationId == value.Id))
                        Offices.Add(new OfficeModel(office));
                Office = Offices.FirstOrDefault();
            }
        }

        public OfficeModel Office
        {
            get { return _office; }
            set
            {
                _office = value;
                RaisePropertyChanged("Office");
                RefreshTariffs();
            }
        }

        /// <summary>Every ordered pair of the city's districts, ticked where the office has a tariff.</summary>
        private void RefreshTariffs()
        {
            Tariffs.Clear();
            if (_office == null || _city == null) return;
            List<Area> districts = ListArea.FindAll(EnumAreaType.District, "", _city.Id);
            foreach (Area from in districts)
                foreach (Area to in districts)
                    Tariffs.Add(Pair(from, to));
        }

        private AreaTariffItemModel Pair(Area from, Area to)
        {
            AreaTariff tariff = ListAreaTariff.Find(_office.Id, _city.Id, from.Id, to.Id);
            return new AreaTariffItemModel
            {
                AreaFrom = from,
                AreaTo = to,
                Tariff = tariff,
                IsSet = tariff != null,
                IsEditable = tariff == null || tariff.IsEditable != false
            };
        }

        private void RefreshPair(AreaTariff pushed)
        {
            int i = Tariffs.ToList().FindIndex(t => t.AreaFrom.Id == pushed.AreaFromId && t.AreaTo.Id == pushed.AreaToId);
            if (i >= 0 && pushed.OfficeId == _office.Id && pushed.CityId == _city.Id)
                Tariffs[i] = Pair(Tariffs[i].AreaFrom, Tariffs[i].AreaTo);
        }

        public bool IsChanged
        {
            get { return Tariffs.Any(t => t.IsChanged); }
        }

        public ICommand SaveCommand
        {
            get { return _saveCommand ?? (_saveCommand = new RelayCommand(p => Save(), p => IsChanged)); }
        }

        public ICommand CancelCommand
        {
            get { return _cancelCommand ?? (_cancelCommand = new RelayCommand(p => RefreshTariffs(), p => IsChanged)); }
        }

        /// <summary>Sends the newly ticked pairs and the ids of the unticked ones; the list's pushes then refresh the pairs.</summary>
        public void Save()
        {
            AreaTariff[] set = Tariffs.Where(t => t.IsChanged && t.IsSet)
                .Select(t => new AreaTariff { OfficeId = _office.Id, CityId = _city.Id, AreaFromId = t.AreaFrom.Id, AreaToId = t.AreaTo.Id })
                .ToArray();
            string[] unset = Tariffs.Where(t => t.IsChanged && !t.IsSet).Select(t => t.Tariff.Id).ToArray();
            try
            {
                ListAreaTariff.Set(set, unset);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Тарифы для районов", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
        }

        /// <summary>
        /// Closing with unsaved changes asks first: yes closes (the changes are dropped), no keeps
        /// the form open. Without changes it closes at once.
        /// </summary>
        public void ShowConfirmationDialogClose(Action yes, Action no)
        {
            if (!IsChanged)
            {
                yes();
                return;
            }
            var dialog = new StyledConfirmationDialog("Изменения не сохранены. Закрыть без сохранения?", "Закрыть", "Отмена");
            if (dialog.ShowDialog() == true) yes();
            else no();
        }
    }
}

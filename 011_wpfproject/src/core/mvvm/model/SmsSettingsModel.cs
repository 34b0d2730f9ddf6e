/*
 * A view model for choosing a city, then an organization in that city, then an SMS package, so the
 * user can switch that organization's SMS services between enabled and disabled and save only the
 * differences through SmsDisabledHelper. The constructor loads the packages and the cities.
 * Picking a city reloads the organizations. Picking an organization takes a snapshot of every
 * service's IsDisabled flag and rebuilds the list for the current package. Each service in that
 * list is watched for IsDisabled changes, which are compared against the snapshot to set
 * bIsChanged, and bIsChanged drives both commands. Save sends the changed ids and, when the helper
 * returns zero, takes the saved state as the new snapshot; Cancel puts the snapshot's flags back.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using cyvadex.core.Data;
using cyvadex.core.Helpers;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using wpf_project.core.utils;

namespace wpf_project.core.mvvm.model
{
    /// <summary>
    /// Модель для управлением настройками СМС сообщений для организаций.
    /// </summary>
    public class SmsSettingsModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Команда сохранения выбора
        /// </summary>
        private RelayCommand saveCommand;

        /// <summary>
        /// Команда отменяет выбор
        /// </summary>
        private RelayCommand cancelCommand;

        /// <summary>
        /// Признак, что производится обработка.
        /// </summary>
        private bool bHandling;

        /// <summary>
        /// Выбранный пакет сообщений
        /// </summary>
        private SmsPackageModel smsPackage;

        /// <summary>
        /// Выбранная услуга в пакете
        /// </summary>
        private SmsGroupModel smsGroup;

        /// <summary>
        /// Город, для которого выбирается Организация
        /// </summary>
        private CityModel selectedCity;

        /// <summary>
        /// Организация
        /// </summary>
        private OrganizationModel organization;
        
        /// <summary>
        /// Есть ли изменения
        /// </summary>
        private bool bIsChanged;

        /// <summary>
        /// При True обновлять услуги не над чем.
        /// </summary>
        private bool bIsCorrect;

        /// <summary>
        /// Перечень услуг СМС до редактирования.
        /// </summary>
        private SortedList<string, bool> smsGroupItemsOriginal;

        /// <summary>
        /// Конструктор.
        /// </summary>
        public SmsSettingsModel() 
        {
            // Packages must be loaded first. Loading cities selects an organization, which runs
            // RefreshSmsGroupItemsOriginal, and that method loops over SmsPackageItems; with the
            // order swapped it would loop over null. At this point Organization is still null, so
            // selecting a package here only creates an empty per-package list.
            RefreshSmsPackageItems();
            RefreshCityItems();
        }

        /// <summary>
        /// Команда сохранения выбора
        /// </summary>
        public ICommand SaveCommand
        {
            get
            {
                // The command is created on first read and the same instance is returned
                // afterwards; its can-execute test reads bIsChanged, bIsCorrect and Organization
                // at the moment it is evaluated.
                return saveCommand ??
                       (saveCommand =
                           new RelayCommand(param => Save(),
                                            param => CanSave()));
            }
         }

        /// <summary>
        /// Команда отменяет выбор.
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                // Created once, like SaveCommand; it can run only while bIsChanged is true.
                return cancelCommand ??
                       (cancelCommand =
                           new RelayCommand(param => Cancel(),
                                            param => CanCancel()));
            }

        }

        /// <summary>
        /// Пакеты сообщений.
        /// </summary>
        public ObservableCollection<SmsPackageModel> SmsPackageItems
        {
            get;
            set;
        }
    
        /// <summary>
        /// Услуги СМС, которые может предостовить платная система оповещения.
        /// </summary>
        public ObservableCollection<SmsGroupModel> SmsGroupItems 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Услуги СМС, для указанного пакета.
        /// </summary>
        public ObservableCollection<SmsGroupModel> SmsGroupItemsByPackage
        {
            get;
            set;
        }

        /// <summary>
        /// Свойство списка городов.
        /// </summary>
        public ObservableCollection<CityModel> CityItems
        {
            get;
            set;
        }

        /// <summary>
        /// Свойство списка организаций.
        /// </summary>
        public ObservableCollection<OrganizationModel> OrganizationItems
        {
            get;
            set;
        }
      
        /// <summary>
        /// Выбранный пакет сообщений
        /// </summary>
        public SmsPackageModel SmsPackage
        {
            get
            {
                return smsPackage;
            }

            set
            {
                // Assigning the package that is already selected does nothing, so the per-package
                // service list is not rebuilt or resubscribed.
                if (smsPackage != value)
                {
                    smsPackage = value;
                    OnPropertyChanged("SmsPackage");
                    // The list is rebuilt only when an organization is also selected; otherwise it
                    // is left empty.
                    RefreshSmsGroupItems();
                }
            }
        }

        /// <summary>
        /// Выбранная услуга в пакете
        /// </summary>
        public SmsGroupModel SmsGroup
        {
            get
            {
                return smsGroup;
            }

            set
            {
                if (smsGroup != value)
                {
                    smsGroup = value;
                    OnPropertyChanged("SmsGroup");
                }
            }
        }

        /// <summary>
        /// Свойство - выбранный город.
        /// </summary>
        public CityModel City
        {
            get
            {
                return selectedCity;
            }

            set
            {
                try
                {
                    // The field is set before the organization list is refreshed, because
                    // RefreshOrganizationItems filters by City.
                    selectedCity = value;
                    if (!this.bHandling)
                    {
                        // Может скинуть Выбранную Организацию в не определенное состояние.
                        if (value != null)
                        {
                            // With bHandling true, the Organization setter stores null but skips
                            // both refreshes, and its finally block resets bHandling to false. The
                            // organization assignments made inside RefreshOrganizationItems
                            // therefore take effect normally. Clearing the organization lets the
                            // first-item fallback in that method apply to the new city.
                            this.bHandling = true;
                            this.Organization = null;
                        }

                        // For a null city the current organization is kept and every allowable
                        // organization is listed, because the city filter is skipped.
                        RefreshOrganizationItems();
                    }

                    OnPropertyChanged("City");
                }
                finally
                {
                    // The flag is reset even if a refresh throws, so a failure cannot block later
                    // city changes.
                    this.bHandling = false;
                }
            }
        }
        
        /// <summary>
        /// Выбранная организация.
        /// </summary>  
        public OrganizationModel Organization
        {
            get
            {
                return organization;
            }

            set
            {
                try
                {
                    // No equality check here: assigning the same organization again still rebuilds
                    // the snapshot and the per-package list.
                    organization = value;
                    if (!this.bHandling)
                    {
                        // The snapshot is rebuilt before the per-package list. It first restores
                        // the previous organization's unsaved flags, then recomputes every
                        // package's enabled and disabled counts for the new organization.
                        RefreshSmsGroupItemsOriginal();
                        RefreshSmsGroupItems();
                    }

                    OnPropertyChanged("Organization");
                }
                finally
                {
                    this.bHandling = false;
                }
            }
        }

        /// <summary>
        /// Обновление списка городов.
        /// </summary>
        private void RefreshCityItems()
        {
            if (CityItems != null)
            {
                CityItems.Clear();
            }
            else
            {
                CityItems = new ObservableCollection<CityModel>();
            }

            // Cities are listed in name order. Each city matching Global.CurrentCityId is assigned
            // through the City setter as soon as it is found, which reloads the organizations at
            // once. If no city matches, the first city by name is used. With no cities at all,
            // City stays null and no organization list is built.
            var cityItems = Global.Storage.Get<List<CityModel>>("CityModels").OrderBy(cityModel => cityModel.CityName);
            foreach (var cityModel in cityItems)
            {
                CityItems.Add(cityModel);
                if (cityModel.Id == Global.CurrentCityId)
                {
                    City = cityModel;
                }
            }

            if (City == null && CityItems.Count > 0)
            {
                City = CityItems[0];
            }

            OnPropertyChanged("CityItems");
        }

        /// <summary>
        /// Обновление списка пакетов.
        /// </summary>
        private void RefreshSmsPackageItems()
        {
            // Keeps the previous selection so the reloaded package with the same Id can be
            // reselected. On the first call from the constructor this is null, so the first
            // package by name is chosen.
            var smsPackage = this.SmsPackage;
            if (SmsPackageItems != null)
            {
                SmsPackageItems.Clear();
            }
            else
            {
                SmsPackageItems = new ObservableCollection<SmsPackageModel>();
            }

            var smsPackageItems = Global.Storage.Get<List<SmsPackageModel>>("SmsPackageModels").OrderBy(smsPackageModels => smsPackageModels.Name);
            foreach (var smsPackageModel in smsPackageItems)
            {
                SmsPackageItems.Add(smsPackageModel);
                if (smsPackage != null && smsPackage.Id == smsPackageModel.Id)
                {
                    this.SmsPackage = smsPackageModel;
                }
            }

            if (SmsPackage == null && SmsPackageItems.Count > 0)
            {
                SmsPackage = SmsPackageItems[0];
            }
        }

        /// <summary>
        /// Обновление диапазона организаций для выбранного города.
        /// </summary>
        private void RefreshOrganizationItems() 
        {
            if (OrganizationItems != null)
            {
                OrganizationItems.Clear();
            }
            else 
            { 
                OrganizationItems = new ObservableCollection<OrganizationModel>();
            }

            // Example: if Global.CurrentOrganizationId belongs to another city, that organization
            // is skipped. Organization then stays null, and the first organization of the chosen
            // city is selected below.
            List<OrganizationModel> organizations = ListOrganization.GetAllowableModels();
            foreach (OrganizationModel organizationModel in organizations)
            {
                if (City != null && City.Id != organizationModel.CityId)
                {
                    continue;
                }

                OrganizationItems.Add(organizationModel);
                if (organizationModel.Id == Global.CurrentOrganizationId)
                {
                    // Each assignment goes through the Organization setter, so the snapshot and
                    // the per-package list are rebuilt for this organization.
                    Organization = organizationModel;
                }
            }

            if (Organization == null && OrganizationItems.Count > 0)
            {
                Organization = OrganizationItems[0];
            }

            OnPropertyChanged("OrganizationItems");
        }

        /// <summary>
        /// Обновление диапазона услуг СМС, которые разрешены или нет со см модуля біллинга.
        /// </summary>
        private void RefreshSmsGroupItems()
        {
            if (this.SmsGroupItemsByPackage != null)
            {
                // Это надо, т.к. события на изменения IsDisabled могут возникнуть как при отметке, так и по коду.
                foreach (var smsGropModel in SmsGroupItemsByPackage)
                {
                    smsGropModel.PropertyChanged -= SMSGroupModelOnPropertyChanged;
                }

                SmsGroupItemsByPackage.Clear();
            }
            else 
            { 
                SmsGroupItemsByPackage = new ObservableCollection<SmsGroupModel>(); 
            }

            if (Organization != null &&
                SmsPackage != null)
            {
                // Only services of both the selected organization and the selected package are
                // kept. Since the package id is the same for all of them, the result is in effect
                // ordered by name.
                var smsGroupByPackage = Global.Storage.Get<List<SmsGroupModel>>("SmsGroupModels")
                    .Where(smsGroupModel => smsGroupModel.OrganizationId == Organization.Id
                                          && smsGroupModel.SmsPackageId == SmsPackage.Id)
                    .OrderBy(smsGroupModel => smsGroupModel.SmsPackageId).ThenBy(smsGroupModel => smsGroupModel.Name); 
                foreach (var smsGroupModel in smsGroupByPackage)
                {
                    SmsGroupItemsByPackage.Add(smsGroupModel);
                    // Subscribing lets each checkbox edit recompute bIsChanged and the current
                    // package's counts.
                    smsGroupModel.PropertyChanged += SMSGroupModelOnPropertyChanged;
                }
            }

            OnPropertyChanged("SmsGroupItems");
        }

        /// <summary>
        /// Обновление диапазона услуг СМС, которые разрешены или нет до изменений.
        /// </summary>
        private void RefreshSmsGroupItemsOriginal()
        {
            // The snapshot maps each service Id to its IsDisabled flag as it was when the
            // organization was chosen or last saved.
            if (this.SmsGroupItems != null)
            {
                // Unsaved edits on the shared storage models are undone before the snapshot is
                // rebuilt.
                if (smsGroupItemsOriginal != null)
                {
                    foreach (var item in this.SmsGroupItems)
                    {
                        bool bValue;
                        if (smsGroupItemsOriginal.TryGetValue(item.Id, out bValue))
                            item.IsDisabled = bValue;
                    }
                }

                this.SmsGroupItems.Clear();
            }
            else 
            { 
                this.SmsGroupItems = new ObservableCollection<SmsGroupModel>(); 
            }

            if (smsGroupItemsOriginal != null)
            {
                smsGroupItemsOriginal.Clear();
            }
            else
            {
                // A SortedList keyed by service Id. The indexer assignment below overwrites a
                // repeated Id instead of throwing, as Add would.
                smsGroupItemsOriginal = new SortedList<string, bool>();
            }

            if (Organization != null)
            {
                var smsGroupItems = Global.Storage.Get<List<SmsGroupModel>>("SmsGroupModels")
                    .Where(smsGroupModel => smsGroupModel.OrganizationId == Organization.Id)
                    .OrderBy(smsGroupModel => smsGroupModel.SmsPackageId).ThenBy(smsGroupModel => smsGroupModel.Name); 
                foreach (var smsGroupModel in smsGroupItems)
                {
                    SmsGroupItems.Add(smsGroupModel);
                    smsGroupItemsOriginal[smsGroupModel.Id] = smsGroupModel.IsDisabled;
                }
                // Example: if package P has three services for this organization and one of them
                // is disabled, P gets EnabledCount 2 and DisabledCount 1. Packages with no
                // services for the organization get 0 and 0.
                foreach (var smsPackageModel in SmsPackageItems)
                {
                    smsPackageModel.EnabledCount =
                        SmsGroupItems.Count(
                            smsGroupModel => smsGroupModel.SmsPackageId == (smsPackageModel.Id)
                                             && smsGroupModel.IsDisabled == false
                                             && smsGroupModel.OrganizationId == Organization.Id);
                    smsPackageModel.DisabledCount =
                        SmsGroupItems.Count(
                            smsGroupModel => smsGroupModel.SmsPackageId == (smsPackageModel.Id)
                                             && smsGroupModel.IsDisabled
                                             && smsGroupModel.OrganizationId == Organization.Id);
                }
            }

            // A freshly loaded organization counts as unchanged, so neither Save nor Cancel can
            // run until a flag is edited.
            bIsChanged = false;
            this.OnPropertyChanged("CancelCommand");
            this.OnPropertyChanged("SaveCommand");
        }

        /// <summary>
        /// Событие - если изменяется свойств и его значение, то формируются команды Save и Cancel.
        /// </summary>
        /// <param name="_sender">SmsGroupModel</param>
        /// <param name="_propertyChangedEventArgs">Свойство, которое изменилось</param>
        private void SMSGroupModelOnPropertyChanged(object _sender, PropertyChangedEventArgs _propertyChangedEventArgs)
        {
            if (_propertyChangedEventArgs.PropertyName == "IsDisabled")
            {
                // The old values are kept so that the command properties are re-announced only
                // when either flag actually flips, not on every checkbox click.
                bool bIsChangedLocal = bIsChanged;
                bool bIsCorrectLocal = bIsCorrect;
                // IsSmsGroupItemsChanged also writes bIsChanged itself; the assignment here stores
                // the same value.
                bIsChanged = IsSmsGroupItemsChanged();
                bIsCorrect = IsSmsGroupItemsCorrect();
                if (bIsChangedLocal != bIsChanged ||
                    bIsCorrectLocal != bIsCorrect)
                {
                    this.OnPropertyChanged("CancelCommand");
                    this.OnPropertyChanged("SaveCommand");
                }

                // При первоначальном выборе организации: получается такое, что сначал организация,
                // потом пакет. Второе вместо обозначения событием, не помогло, т.к. получается
                // первоначально пакет 1, потом выбор организации, которая вызывает обновление пакета.
                SmsPackage.EnabledCount =
                    SmsGroupItemsByPackage.Count(
                        smsGroupModel => smsGroupModel.SmsPackageId == (SmsPackage.Id)
                                         && smsGroupModel.IsDisabled == false);
                SmsPackage.DisabledCount =
                    SmsGroupItemsByPackage.Count(
                        smsGroupModel => smsGroupModel.SmsPackageId == (SmsPackage.Id)
                                         && smsGroupModel.IsDisabled);
            }
        }

        /// <summary>
        /// Проверка на корректность услуг СМС.
        /// </summary>
        /// <returns></returns>
        private bool IsSmsGroupItemsCorrect()
        {
            // Always true, so bIsCorrect stays false only until the first IsDisabled change
            // reaches the handler. Since bIsChanged can only become true through that handler,
            // Save is not held back by this flag.
            return true;
        }

        /// <summary>
        /// Проверка на изменения услуг СМС.
        /// </summary>
        /// <returns></returns>
        private bool IsSmsGroupItemsChanged()
        {
            // при первом попадании устанавливаем False, чтобы потом в foreach не надо было переустанавливать 
            bIsChanged = false;
            // Scans all of the organization's services, not just the current package, and stops at
            // the first difference. Example: with snapshot {A:false, B:true}, disabling A returns
            // true at A. Re-enabling A makes the scan find no difference, and the result goes back
            // to false.
            foreach (SmsGroupModel smsGroupModel in SmsGroupItems)
            {
                bool bValue;
                // A service whose Id is missing from the snapshot also counts as changed.
                if (!smsGroupItemsOriginal.TryGetValue(smsGroupModel.Id, out bValue)
                    || bValue != smsGroupModel.IsDisabled)
                {
                    bIsChanged = true;
                    break;
                }
            }

            return bIsChanged;
        }

        /// <summary>
        /// Может ли кнопка сохранить выполняться.
        /// </summary>
        /// <returns></returns>
        private bool CanSave()
        {
            // An organization with a null or empty Id cannot be saved, even with pending changes.
            return bIsChanged && bIsCorrect && Organization != null && !string.IsNullOrEmpty(Organization.Id); 
        }

        /// <summary>
        /// Сохранение выбора организаций по пакату услуг СМС.
        /// </summary>
        private void Save()
        {
            List<string> enabledByIdGroupService = new List<string>();
            List<string> disabledByIdGroupService = new List<string>();
            // Builds the changes relative to the snapshot. Example: with snapshot {A:false,
            // B:true} and current {A:true, B:false}, the disabled list is [A] and the enabled list
            // is [B]. An unchanged service is skipped.
            foreach (SmsGroupModel smsGroupModel in SmsGroupItems)
            {
                bool bValue;
                if (smsGroupItemsOriginal.TryGetValue(smsGroupModel.Id, out bValue)
                    && bValue == smsGroupModel.IsDisabled)
                {
                    continue;
                }

                if (smsGroupModel.IsDisabled)
                {
                    disabledByIdGroupService.Add(smsGroupModel.Id);
                }
                else
                {
                    enabledByIdGroupService.Add(smsGroupModel.Id);
                }
            }

            // An empty list is passed as null, not as an empty array.
            int iResult = SmsDisabledHelper.Save(
                Organization.Id,
                enabledByIdGroupService.Count > 0 ? enabledByIdGroupService.ToArray() : null,
                disabledByIdGroupService.Count > 0 ? disabledByIdGroupService.ToArray() : null);
            // A non-zero result leaves the flags, the snapshot and bIsChanged untouched, so the
            // edits stay pending and can be saved again or cancelled.
            if (iResult != 0)
            {
                return;
            }

            // В связи с тем, что статус организации (доступен/не доступен) изменил
            // п.с. Требуется для перепрыгивания на те услуги, что разрешены.
            var smsGroupItems = Global.Storage.Get<List<SmsGroupModel>>("SmsGroupModels")
                .Where(smsGroupModel => smsGroupModel.OrganizationId == Organization.Id)
                .OrderBy(smsGroupModel => smsGroupModel.SmsPackageId).ThenBy(smsGroupModel => smsGroupModel.Name); 
            // The saved ids are applied to the storage models, and each model's flag is written
            // into the snapshot. Later comparisons then treat the saved state as the original, and
            // Save and Cancel become disabled.
            foreach (var item in smsGroupItems)
            {
                if (disabledByIdGroupService.Contains(item.Id))
                {
                    item.IsDisabled = true;
                }
                if (enabledByIdGroupService.Contains(item.Id))
                {
                    item.IsDisabled = false;
                }

                smsGroupItemsOriginal[item.Id] = item.IsDisabled;
            }

            this.OnPropertyChanged("SmsGroupItems");
            bIsChanged = false;
            this.OnPropertyChanged("CancelCommand");
            this.OnPropertyChanged("SaveCommand");
        }

        /// <summary>
        /// Может ли кнопка отмена клика выполняться.
        /// </summary>
        /// <returns></returns>
        private bool CanCancel() 
        {
            return bIsChanged; 
        }

        /// <summary>
        /// Отмена клика для выбранных пакетов услуг СМС.
        /// </summary>
        private void Cancel()
        {
            // Only services with a snapshot entry are restored; any other service keeps its
            // current flag.
            foreach (SmsGroupModel item in SmsGroupItems)
            {
                bool bValue;
                if (smsGroupItemsOriginal.TryGetValue(item.Id, out bValue))
                    item.IsDisabled = bValue;
            }

            bIsChanged = false;
            this.OnPropertyChanged("SmsGroupItems");
            this.OnPropertyChanged("CancelCommand");
            this.OnPropertyChanged("SaveCommand");
            // The counts are recomputed for every package, because the IsDisabled handler updates
            // only the selected package.
            foreach (var smsPackageModel in SmsPackageItems)
            {
                smsPackageModel.EnabledCount =
                    SmsGroupItems.Count(
                        smsGroupModel => smsGroupModel.SmsPackageId == (smsPackageModel.Id)
                                         && smsGroupModel.IsDisabled == false
                                         && smsGroupModel.OrganizationId == Organization.Id);
                smsPackageModel.DisabledCount =
                    SmsGroupItems.Count(
                        smsGroupModel => smsGroupModel.SmsPackageId == (smsPackageModel.Id)
                                         && smsGroupModel.IsDisabled
                                         && smsGroupModel.OrganizationId == Organization.Id);
            }
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Событие изменения свойство модели
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Событие изменения свойство модели
        /// </summary>
        /// <param name="_propertyName"> Name of <see cref="PropertyChanged"/> </param>
        protected virtual void OnPropertyChanged(string _propertyName)
        {
            // The handler is copied to a local first, so a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) 
            { 
                handler(this, new PropertyChangedEventArgs(_propertyName)); 
            }
        }

        #endregion
    }
}

/*
 * View model for a screen where the user picks a city, then an organization working there, then
 * new levels for that organization's tariffs, and pays for the changes. Refresh fills the city
 * list and selects the saved or first city. The City setter then reloads organizations, and the
 * Organization setter reloads tariffs through a preview command and ListOrganizationTariff2. Each
 * tariff model's PropertyChanged recomputes TotalCost and _bIsChanged, which gate BuyCommand and
 * CancelCommand. While changes are pending, switching city or organization only sets
 * NeedConfirmation, and the view must answer with a Confirmed or Unset method.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using cyvadex.core;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using wpf_project.core.utils;

namespace wpf_project.core.mvvm.model
{
	/// <summary>
	/// Some names passed to OnPropertyChanged, such as ChangingCityWithoutBuying and
	/// DisableOrganizationTariff, are not properties; they act as signals the view listens for.
	/// </summary>
	public class TariffOrganizationModel : INotifyPropertyChanged
	{
		#region Fields
		private CityModel _city;
		/// <summary>
		/// Value held before the latest City assignment; UnsetCity restores it.
		/// </summary>
		private CityModel _oldCity;
		private OrganizationModel _organization;
		private OrganizationModel _oldOrganization;
		private double _totalCost;
	    private ICommand _buyCommand;
	    private ICommand _cancelCommand;

		private string _idCity;
		private string _idOrganization;
		/// <summary>
		/// True while at least one tariff's selected level differs from its current level;
		/// OrganizationTariff2ModelOnChanged recomputes it, and a successful Buy clears it.
		/// </summary>
		private bool _bIsChanged;
		/// <summary>
		/// Set only during the rollback in UnsetCity and UnsetOrganization, so the setters neither
		/// ask for confirmation nor reload lists.
		/// </summary>
		private bool _isNeedRefresh;
		private bool _needConfirmation;
		private bool _isPreview;

		/// <summary>
		/// True inside Refresh, so nested City and Organization assignments skip
		/// RefreshOrganizationTariff until _orgIds and the tariff cache are ready.
		/// </summary>
		private bool _bHandling;
		private bool _isTariffEmpty;

		/// <summary>
		/// Supervised organizations working in the city selected at the last Refresh; Buy reloads
		/// the tariff cache for these ids.
		/// </summary>
		private List<string> _orgIds;

		/// <summary>
		/// Filled by PCGetOrganizationTariffPreview_Callback and read by RefreshOrganizationTariff
		/// to match tariff ids to server levels.
		/// </summary>
		private List<OrgTariffComponent> OrgTariffComponenPreviewtList;
		#endregion

		#region Properties
		public ObservableCollection<CityModel> CityItems { get; set; }

		public ObservableCollection<OrganizationModel> OrganizationItems { get; set; }
		public ObservableCollection<OrganizationTariff2Model> OrganizationTariff2Items { get; set; }

		public bool IsTariffOrganizationEnable
		{
			get
			{
				if (Organization == null)
					return false;
				//СУО - ОргПфф-Подключение сервиса Динамические тарифы
				var param = ListOrgConfParam.Get().Find(string.Format("{0}:{1}", 1152, Organization.Id));
				// Any ConfigValue other than "1" counts as disabled.
				return param.ConfigValue.Equals("1");
			}
		}

		public bool IsPreview
		{
			get { return _isPreview; }
			set { _isPreview = value; OnPropertyChanged("IsPreview"); }
		}

		public CityModel City
		{
			get { return _city; }
			set
			{
				// Captured even when the same city is assigned again.
				_oldCity = City;
				// Pending changes and a different city: the new city is stored, but organizations
				// are not reloaded until the view confirms or rolls back.
				if (_city != value && !_isNeedRefresh && _bIsChanged)
				{
					_city = value;
					OnPropertyChanged("ChangingCityWithoutBuying");
					NeedConfirmation = true;
				}
				else
				{
					_city = value;
					// During rollback the organization list is not rebuilt, because the
					// confirmation branch never replaced it.
					if (!_isNeedRefresh)
						RefreshOrganizationItems();
				}
				OnPropertyChanged("City");
			}
		}

		public OrganizationModel Organization
		{
			get { return _organization; }
			set
			{
				_oldOrganization = _organization;
				// Same confirmation rule as City: the organization is stored, but tariffs stay
				// loaded for the previous one.
				if (_organization != value && !_isNeedRefresh && _bIsChanged)
				{
					_organization = value;
					OnPropertyChanged("ChangingOrganizationWithoutBuying");
					NeedConfirmation = true;
				}
				else
				{
					_organization = value;
					// Tariffs still load in this case, from the preview list instead of the
					// current one.
					if (!IsTariffOrganizationEnable)
						OnPropertyChanged("DisableOrganizationTariff");
					if (!_isNeedRefresh)
						RefreshOrganizationTariff();
				}
				// Raised in both branches so balance, enablement and Buy bindings re-read their
				// values.
				OnPropertyChanged("Organization");
				OnPropertyChanged("OrganizationBalance");
				OnPropertyChanged("OrganizationBalanceWithTargetScore");
				OnPropertyChanged("IsTariffOrganizationEnable");
				OnPropertyChanged("BuyCommand");
			}
		}

		public double TotalCost
		{
			get { return _totalCost; }
			private set { _totalCost = value; OnPropertyChanged("TotalCost"); }
		}

		public string Currency
		{
			get
			{
				if (Organization == null)
					return string.Empty;
				var orgCur = ListOrganizationCurrency.Find(Organization.Id);
				// Falls through null names in order: short name, then minimal name, then sign.
				return orgCur != null ? (orgCur.CurrencyShortName ?? orgCur.CurrencyMinName ?? orgCur.CurrencySign) : string.Empty;
			}
		}

		//Возвращает баланс выбранной организации
		public decimal? OrganizationBalance
		{
			get
			{
				try
				{
					// With no organization, reading Organization.Id throws; the catch logs it and
					// the property yields null.
					return _List_PayClass.get_BalanceWithWithTargetScore(2, Organization.Id);

				}
				catch (Exception ex)
				{
					string message = "<TariffOrganizationModel::OrganizationBalance> " + ex.Message;
					message += "\n" + ex.StackTrace;
					Global.Logger.MessageError(message);
					return default(decimal?);
				}
			}
		}

		//Необходимо ли оповединие для пользователя
		public bool NeedConfirmation
		{
			get { return _needConfirmation; }
			set { _needConfirmation = value; OnPropertyChanged("NeedConfirmation"); }
		}

		//Если нет тарифов, то грузить их не нужно
		public bool IsTariffEmpty
		{
			get { return _isTariffEmpty; }
			private set { _isTariffEmpty = value; OnPropertyChanged("IsTariffEmpty"); }
		}
		#endregion
        #region Commands

		//Отменяем изменения требующие подтверждение и грузим организаций
		public void UnsetCity()
		{
			// The flag makes the City setter take its plain branch and skip reloading.
			_isNeedRefresh = true;
			City = _oldCity;
			_isNeedRefresh = false;
			if (NeedConfirmation) NeedConfirmation = false;
		}

		//Подтверждение о смене города
		public void ChangeCityConfirmed()
		{
			// Resets every tariff's selection to its current level before reloading organizations.
			// RefreshOrganizationItems keeps the current organization if the new city lists it;
			// otherwise it picks the first one, and that setter loads its tariffs.
			Cancel();
			RefreshOrganizationItems();
			if (NeedConfirmation)
				NeedConfirmation = false;
		}

		//Отменяем изменения требующие подтверждение и грузим тарифы
		public void UnsetOrganization()
		{
			_isNeedRefresh = true;
			Organization = _oldOrganization;
			_isNeedRefresh = false;
			if (NeedConfirmation)
				NeedConfirmation = false;
		}

		//Подтверждение о смене организации
		public void ChangeOrgConfirmed()
		{
			// Selections are reset and NeedConfirmation cleared before the reload, so CanBuy and
			// CanCancel see no pending confirmation.
			Cancel();
			if (NeedConfirmation) NeedConfirmation = false;
			RefreshOrganizationTariff();
			if (!IsTariffOrganizationEnable)
				OnPropertyChanged("DisableOrganizationTariff");
		}

		//Кнопка купить
		public ICommand BuyCommand
		{
			get
			{
				// Created once and reused on every read.
				return _buyCommand ?? (_buyCommand = new RelayCommand((param) => Buy(), (param) => CanBuy()));
			}
		}

		//Можно ли купить?
		private bool CanBuy()
		{
			try
			{
				// A null balance counts as zero.
				var balance = OrganizationBalance == null ? (double)0.0D : (double)OrganizationBalance;
				// Example: with changes pending, balance 500 and TotalCost 300, this is true; with
				// balance 300 the strict comparison gives false. A preview with TotalCost 0 passes
				// even with no changes.
				return (_bIsChanged && balance > TotalCost && !NeedConfirmation) || (TotalCost == 0 && IsPreview);
			}
			catch (Exception ex)
			{
				string message = "<TariffOrganizationModel::Method> " + ex.Message + "\n" + ex.StackTrace;
				Global.Logger.MessageError(message);
				return false;
			}
		}

		//Покупаем, сохраняем информацию
		private void Buy()
		{
			Mouse.OverrideCursor = Cursors.Wait;
			try
			{
				var orgTariffList = new List<OrganizationTariff2>();
				foreach (var tariff in OrganizationTariff2Items)
				{
					// Only tariffs whose selected level differs from the current one are sent. For
					// example, a tariff at level 1 with level 2 selected produces a record with
					// Level 2.
					if (tariff.Level != tariff.SelectedTariff.Level)
					{
						//Если текущий индекс отличается от того, что сейчас
						orgTariffList.Add(new OrganizationTariff2
							{
								OrganizationId = tariff.OrganizationId,
								Level = tariff.SelectedTariff.Level,
								TariffId = tariff.TariffId
							});
					}
				}
				// An empty list throws; the generic catch below shows the message.
				if (orgTariffList.Count < 1)
					throw new Exception("Нечего сохранять");
				// Save, reload the cache, rebuild the list, then reset the cost. _bIsChanged is
				// cleared last, so a failure at any step leaves it true.
				ListOrganizationTariff2.Set(orgTariffList);
				ListOrganizationTariff2.Refresh(_orgIds);
				RefreshOrganizationTariff();
				TotalCost = 0;
				OnPropertyChanged("OrganizationBalance");
				_bIsChanged = false;
			}
			catch (InternalException ex)
			{
				Mouse.OverrideCursor = null;
				MessageBox.Show(Global.get_OracleErrorText(ex));
			}
			catch (Exception ex)
			{
				Mouse.OverrideCursor = null;
				MessageBox.Show(ex.Message);
			}
			finally
			{
				Mouse.OverrideCursor = null;
			}
		}
		
		// Кнопка отмены
		public ICommand CancelCommand
		{
			get
			{
				return _cancelCommand ?? (_cancelCommand = new RelayCommand((param) => Cancel(), (param) => CanCancel()));
			}
		}

		// Можно ли отменить?
		private bool CanCancel()
		{
			return _bIsChanged && !NeedConfirmation;
		}

		// Отменяем
		private void Cancel()
		{
			// Making SelectedTariff equal to Tariff means no level differs, so Buy would have
			// nothing to send.
			foreach (var organizationTariff2 in OrganizationTariff2Items)
			{
				organizationTariff2.SelectedTariff = organizationTariff2.Tariff;
			}
		}

		//Переводит организацию на тарифы 2.0
		public void SetEnableOrganizationTariff()
		{
			try
			{
				//Переводим на тарифы 2.0
				var cmd = new PCEnableOrganizationTariff2 { OrganizationId = Organization.Id };
				JsonCommandResult callResult;
				int code = Global.Commander.action(cmd, true, out callResult);
				if (code != 0)
					throw new InternalException(-code, callResult);
				//Заново перечитываем параметр организации
				var cmd2 = new PCGetOrganizationConfigParamValue { OrganizationId = Organization.Id, ConfigId = 1152.ToString() };
				code = Global.Commander.action(cmd2, true, out callResult);
				if (code != 0)
					throw new InternalException(-code, callResult);
				// In preview mode with a nonzero cost, the pending levels are bought right after
				// the switch.
				if (IsPreview && TotalCost > 0)
					Buy();
				OnPropertyChanged("IsTariffOrganizationEnable");
				OnPropertyChanged("BuyCommand");
			}
			catch (InternalException ex)
			{
				throw new Exception(ex.Message);
			}
		}

		private void PCGetOrganizationTariffPreview_Callback(object _obj)
		{
			OrgTariffComponenPreviewtList = new List<OrgTariffComponent>();
			// The list is reset first, so a null or differently typed result leaves it empty
			// rather than stale.
			if (_obj == null || _obj.GetType() != typeof(List<object>)) return;
			List<object> objList = (List<object>)_obj;
			foreach (object obj in objList)
			{
				if (obj == null || obj.GetType() != typeof(OrgTariffComponent))
					continue;
				OrgTariffComponenPreviewtList.Add((OrgTariffComponent)obj);
			}
		}
		#endregion

		#region Init
		/// <summary>
		/// Обновить
		/// </summary>
		/// <param name="idCity">Сохраненный город</param>
		/// <param name="idOrganization">Сохраненная организация</param>
		public void Refresh(string idCity, string idOrganization)
		{
			// These saved ids are used by RefreshCityItems and RefreshOrganizationItems to restore
			// the previous selection.
			_idCity = idCity;
			_idOrganization = idOrganization;
			_bHandling = true;
			RefreshCityItems();
			_orgIds = new List<string>();
			// Uses the same filter as RefreshOrganizationItems, applied to the city
			// RefreshCityItems selected.
			foreach (var org in ListOrganization.GetAllowableOrganization())
			{
				if (!ListOrganization.IsSupervised(org.Id))
					continue;
				if (org.Organization.IsWorkingInThisCity(City.Id))
					_orgIds.Add(org.Organization.Id);
			}
			ListOrganizationTariff2.Refresh(_orgIds);
			_bHandling = false;
			// Runs after _bHandling is cleared, so the nested setter calls skipped it and tariffs
			// load exactly once here.
			RefreshOrganizationTariff();
		}

		//Обновляет список городов
		private void RefreshCityItems()
		{
			if (CityItems != null)
				CityItems.Clear();
			else
				CityItems = new ObservableCollection<CityModel>();
			var allowableCity = new List<City>();
			foreach (var city in ListAllowableCity.Get())
			{
				// Drops duplicates by City equality before sorting by name.
				if (!allowableCity.Contains(city))
					allowableCity.Add(city);
			}
			allowableCity.Sort(cyvadex.core.Data.City.CompareByName);
			foreach (var city in allowableCity)
			{
				// Each sorted city is looked up again by id, and cities not found are skipped.
				var c = ListAllowableCity.Get().Find(city.Id);
				if (c == null)
					continue;
				var cityModel = new CityModel(c);
				CityItems.Add(cityModel);
				if (!string.IsNullOrEmpty(_idCity) && cityModel.Id == _idCity)
					City = cityModel;
			}
			// Falls back to the first city; First throws if the list is empty.
			if (City == null)
				City = CityItems.First();
			OnPropertyChanged("CityItems");
		}

		//Обновляет список организаций
		private void RefreshOrganizationItems()
		{
			if (City == null)
				return;
			if (OrganizationItems == null)
				OrganizationItems = new ObservableCollection<OrganizationModel>();
			else
				OrganizationItems.Clear();
			var allowableOrg = new List<Organization>();
			foreach (var org in ListOrganization.GetAllowableOrganization())
			{
				if (!ListOrganization.IsSupervised(org.Id))
					continue;
				if (org.Organization.IsWorkingInThisCity(City.Id))
					allowableOrg.Add(org.Organization);
			}
			allowableOrg.Sort(ListOrganization.CompareOrganization);
			foreach (var org in allowableOrg)
			{
				var orgModel = new OrganizationModel(org);
				// The saved id applies only while no organization is selected yet. A selection
				// that already exists is kept while the city's list contains it.
				if (!string.IsNullOrEmpty(_idOrganization) && orgModel.Id == _idOrganization && Organization == null)
					Organization = orgModel;
				OrganizationItems.Add(orgModel);
			}
			// Also replaces a selection that the new city does not list.
			if (Organization == null || OrganizationItems.All(o => o.Id != Organization.Id))
				Organization = OrganizationItems.First();
			OnPropertyChanged("OrganizationItems");
		}

		//Обновляет тарифы организации
		private void RefreshOrganizationTariff()
		{
			JsonCommandResult callResult = default(JsonCommandResult);
			try
			{
				// On early return the existing tariff items are left untouched.
				if (_bHandling || Organization == null) return;
				//Сначала очищаем
				if (OrganizationTariff2Items == null)
					OrganizationTariff2Items = new ObservableCollection<OrganizationTariff2Model>();
				else
					OrganizationTariff2Items.Clear();
				// The callback fills OrgTariffComponenPreviewtList, which the matching loop below
				// reads.
				int code = Global.Commander.action(new PCGetOrganizationTariffPreview { OrganizationId = Organization.Id }, true,
				                                   PCGetOrganizationTariffPreview_Callback, ref callResult);
				if (code != 0)
					throw new InternalException(-code, callResult);
				//Грузим данные
				var list = IsTariffOrganizationEnable ?
					ListOrganizationTariff2.GetCurrentListByOrg(Organization.Id) :
					ListOrganizationTariff2.GetPreviewTariffs(Organization.Id);

				foreach (var tariff in list)
				{
					var isOrgToMove = false;
					// Finds the preview component with the same tariff id. For example, a tariff
					// at level 1 whose component reports ItemLevel "3" gets Level 3 and is marked
					// moved; a null entry aborts the whole load.
					for (int index = 0; index < OrgTariffComponenPreviewtList.Count; index++)
					{
						var org = OrgTariffComponenPreviewtList[index];
						if (org == null)
						{
							throw new Exception("OrgTariffComponenPreviewtList[" + index +
								"] == null. Значит не удалось определить уровень и переход на тарифы организаций 2.0 будет не возможен");
						};
						if (org.IdItem != tariff.TariffId) continue;
						// A non-numeric ItemLevel throws, which ends up in the catch below.
						var level = Convert.ToInt32(org.ItemLevel);
						if (tariff.Level != level)
						{
							tariff.Level = level;
							isOrgToMove = true;
						}
						break;
					}
					var tariffModel = new OrganizationTariff2Model(tariff);
					tariffModel.PropertyChanged += OrganizationTariff2ModelOnChanged;
					if (isOrgToMove)
					{
						// Setting both SelectedTariff and Tariff to the matching level makes a
						// moved tariff show no pending change.
						foreach (var allowableLevel in tariff.AllowableLevels)
						{
							if (allowableLevel.Level == tariff.Level)
							{
								tariffModel.SelectedTariff = allowableLevel;
								tariffModel.Tariff = allowableLevel;
							}
						}
					}
					OrganizationTariff2Items.Add(tariffModel);
				}
				OnPropertyChanged("OrganizationTariff2Items");
				OnPropertyChanged("TotalCost");
				OnPropertyChanged("OrganizationBalance");
				if (IsTariffEmpty) IsTariffEmpty = false;
			}
			catch (Exception ex)
			{
				// Any failure marks the tariffs as empty and logs the error. Items added before
				// the failure stay in the collection.
				IsTariffEmpty = true;
				Global.Logger.MessageError(" <TariffOrganizationModel::RefreshOrganizationTariff> " + ex.GetType() + " " + ex.Message + "\n" + ex.StackTrace);
			}

		}

		#endregion

		#region Events
		//ПОДСЧЕТ СТОИМОСТИ/////////////////////////////////////////////
		private void OrganizationTariff2ModelOnChanged(object sender, PropertyChangedEventArgs e)
		{
			if (!(sender is OrganizationTariff2Model))
				return;
			double sum = 0;
			// Recomputed from scratch on every event. For example, two changed tariffs costing 100
			// and 250 give TotalCost 350 and _bIsChanged true; reverting both gives 0 and false.
			_bIsChanged = false;
			foreach (var tariff2Model in OrganizationTariff2Items)
			{
				if (tariff2Model.Level == tariff2Model.SelectedTariff.Level)
					continue;
				_bIsChanged = true;
				//Добавляем стоиомсть
				sum += tariff2Model.Cost;
			}
			TotalCost = sum;
		}

		//ИЗМЕНЯЕМ СВОЙСТВА
		#region Other
		//Событие изменения
		public event PropertyChangedEventHandler PropertyChanged;
		//Вызов события
		protected virtual void OnPropertyChanged(string propertyName)
		{
			// With no subscribers, nothing is raised.
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion


		#endregion
	}
}

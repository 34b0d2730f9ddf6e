/*
 * Edits one organization for a bound property form. Each settable property reads from
 * CurrentState, writes through the base ChangeProperty by property-name string, and then raises
 * PropertyChanged under the same name. FillLists runs when the base receives the initial state; it
 * takes city and country lists from shared read-only dictionaries and selects the entries whose Id
 * matches the organization's CityId and CountryId. Save passes the edited copy to
 * ListOrganization.Update, and Clear restores the snapshot taken before the first edit. Several
 * properties have no setter, so the form can neither change nor track them.
 */
using cyvadex.core.Data;
using cyvadex.core.Storages;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using wpf_project.core.utils;
using wpf_project.Enums;
using wpf_project.Models;

namespace wpf_project.ViewModels
{
    /// <summary>
    /// View model for one organization's property sheet; every setter
    /// goes through ChangeProperty, so the first edit snapshots the original and enables Save and
    /// Clear.
    /// </summary>
    public class OrganizationPropertiesViewModel : PropertiesViewModel<Organization>
    {
        /// <summary>
        /// Leaves the state empty. The organization must be assigned through InitialState before
        /// any property is read, and that assignment is what runs FillLists.
        /// </summary>
        public OrganizationPropertiesViewModel()
            : base()
        { }

        protected override void FillLists()
        {
            // A list is filled only when its dictionary already exists. Otherwise Cities stays as
            // it was (null on a fresh instance) and no city is selected.
            if ( DictionaryFactory.Instance.ReadonlyDictionaryCreated<City, CityPropertiesViewModel>() )
            {
                Cities = DictionaryFactory.Instance.GetReadonlyDictionary<City, CityPropertiesViewModel>( false ).Collection;
                // Every matching entry overwrites City, so with duplicate Ids the last match wins.
                // With no match, City keeps its previous value. CurrentState must already be set,
                // because its CityId is read here.
                foreach ( CityPropertiesViewModel city in DictionaryFactory.Instance.GetReadonlyDictionary<City, CityPropertiesViewModel>( false ).Collection )
                {
                    if ( city.Id == CurrentState.CityId )
                    {
                        City = city;
                    }
                }
            }

            if ( DictionaryFactory.Instance.ReadonlyDictionaryCreated<Country, CountryPropertiesViewModel>() )
            {
                // Countries follow the same pattern: the match is on CountryId, the last match
                // wins, and Country is assigned without raising PropertyChanged.
                Countries = DictionaryFactory.Instance.GetReadonlyDictionary<Country, CountryPropertiesViewModel>( false ).Collection;
                foreach ( CountryPropertiesViewModel country in DictionaryFactory.Instance.GetReadonlyDictionary<Country, CountryPropertiesViewModel>( false ).Collection )
                {
                    if ( country.Id == CurrentState.CountryId )
                    {
                        Country = country;
                    }
                }
            }
        }

        protected override void Save()
        {
            // The snapshot is not dropped here. IsChanged therefore stays true after Save, both
            // commands remain enabled, and a later Clear still returns to the state from before
            // the first edit.
            ListOrganization.Update( _CurrentState );
        }

        protected override void Clear()
        {
            // Rollback puts the pre-edit object back and notifies every public property, so the
            // whole form rereads its values.
            Rollback();
        }

        #region Загружаемые свойства

        #region Категория 1

        public String Name
        {
            get { return CurrentState.Name; }
            set
            {
                // The string must match an Organization property name exactly. With a misspelt
                // name, ChangeProperty takes no snapshot and writes nothing, but the notification
                // on the next line still fires.
                ChangeProperty( "Name", value );
                NotifyPropertyChanged( "Name" );
            }
        }

        public String Callsign
        {
            get { return CurrentState.Callsign; }
            set
            {
                ChangeProperty( "Callsign", value );
                NotifyPropertyChanged( "Callsign" );
            }
        }

        public Boolean IsPay
        {
            get { return CurrentState.IsPay; }
            set
            {
                ChangeProperty( "IsPay", value );
                NotifyPropertyChanged( "IsPay" );
            }
        }

        public Boolean IsAuto
        {
            get { return CurrentState.IsAuto; }
            set
            {
                ChangeProperty( "IsAuto", value );
                NotifyPropertyChanged( "IsAuto" );
            }
        }

        public String TariffId
        {
            get { return CurrentState.TariffId; }
            set
            {
                ChangeProperty( "TariffId", value );
                NotifyPropertyChanged( "TariffId" );
            }
        }

        public Int64 TariffDelay
        {
            // The nullable model value is unwrapped with .Value, so the model must hold a value
            // whenever the form reads this property.
            get { return CurrentState.TariffDelay.Value; }
            set
            {
                // The value is boxed as Int64 and written by reflection into the nullable model
                // property, which accepts it as a present value.
                ChangeProperty( "TariffDelay", value );
                NotifyPropertyChanged( "TariffDelay" );
            }
        }

        /// <summary>
        /// City and Cities live only on this view model and not in CurrentState. Selecting a city
        /// therefore changes neither CityId nor IsChanged, and setting City raises no
        /// PropertyChanged.
        /// </summary>
        public CityPropertiesViewModel City { get; set; }

        public ObservableCollection<CityPropertiesViewModel> Cities { get; set; }

        #endregion Категория 1

        #region Категория 2

        public String OrganizationOwnerId
        {
            get { return CurrentState.OrganizationOwnerId; }
            set
            {
                // Goes through ChangeProperty like the other setters, so the first edit takes a
                // backup and turns on IsChanged and Save.
                ChangeProperty( "OrganizationOwnerId", value );
                NotifyPropertyChanged( "OrganizationOwnerId" );
            }
        }

        public String OrganizationFullName
        {
            get { return CurrentState.OrganizationFullName; }
            set
            {
                ChangeProperty( "OrganizationFullName", value );
                NotifyPropertyChanged( "OrganizationFullName" );
            }
        }

        public String AddressDeJure
        {
            get { return CurrentState.AddressDeJure; }
            set
            {
                ChangeProperty( "AddressDeJure", value );
                NotifyPropertyChanged( "AddressDeJure" );
            }
        }

        public String Director
        {
            get { return CurrentState.Director; }
            set
            {
                ChangeProperty( "Director", value );
                NotifyPropertyChanged( "Director" );
            }
        }

        public String Bookkeeper
        {
            get { return CurrentState.Bookkeeper; }
            set
            {
                ChangeProperty( "Bookkeeper", value );
                NotifyPropertyChanged( "Bookkeeper" );
            }
        }

        public Boolean IsIP
        {
            get { return CurrentState.IsIP; }
            set
            {
                ChangeProperty( "IsIP", value );
                NotifyPropertyChanged( "IsIP" );
            }
        }

        public Int32 NDSUseType
        {
            // Int32.MinValue marks an absent NDSUseType. For example, null reads as -2147483648
            // and a stored 2 reads as 2.
            get
            {
                // Если возвращать null, список перестаёт обновляться! Приховодится явно возвражать число :-(
                return CurrentState.NDSUseType.HasValue ? (Int32)CurrentState.NDSUseType : Int32.MinValue;
            }
            set
            {
                // A boxed Int32 goes into the model. If the form writes Int32.MinValue back, that
                // number is stored rather than null.
                ChangeProperty( "NDSUseType", value );
                NotifyPropertyChanged( "NDSUseType" );
            }
        }

        public Decimal NDSRate
        {
            get { return CurrentState.NDSRate; }
            set
            {
                ChangeProperty( "NDSRate", value );
                NotifyPropertyChanged( "NDSRate" );
            }
        }

        #endregion Категория 2

        #region Категория 3

        public String IPDetails
        {
            get { return CurrentState.IPDetails; }
            set
            {
                ChangeProperty( "IPDetails", value );
                NotifyPropertyChanged( "IPDetails" );
            }
        }

        public String DefaultJobName
        {
            get { return CurrentState.DefaultJobName; }
            set
            {
                ChangeProperty( "DefaultJobName", value );
                NotifyPropertyChanged( "DefaultJobName" );
            }
        }

        public String SettlementId
        {
            get { return CurrentState.SettlementId; }
            set
            {
                ChangeProperty( "SettlementId", value );
                NotifyPropertyChanged( "SettlementId" );
            }
        }

        public String SettlementSocr
        {
            get { return CurrentState.SettlementSocr; }
            set
            {
                ChangeProperty( "SettlementSocr", value );
                NotifyPropertyChanged( "SettlementSocr" );
            }
        }

        public String SettlementName
        {
            get { return CurrentState.SettlementName; }
            set
            {
                ChangeProperty( "SettlementName", value );
                NotifyPropertyChanged( "SettlementName" );
            }
        }

        public String SMSSignature
        {
            get { return CurrentState.SMSSignature; }
            set
            {
                ChangeProperty( "SMSSignature", value );
                NotifyPropertyChanged( "SMSSignature" );
            }
        }

        public String AccountId
        {
            get { return CurrentState.AccountId; }
            set
            {
                ChangeProperty( "AccountId", value );
                NotifyPropertyChanged( "AccountId" );
            }
        }

        public String BankName
        {
            get { return CurrentState.BankName; }
            set
            {
                ChangeProperty( "BankName", value );
                NotifyPropertyChanged( "BankName" );
            }
        }

        public String SchemaName
        {
            get { return CurrentState.SchemaName; }
            set
            {
                ChangeProperty( "SchemaName", value );
                NotifyPropertyChanged( "SchemaName" );
            }
        }

        public String TownId
        {
            get { return CurrentState.TownId; }
            set
            {
                ChangeProperty( "TownId", value );
                NotifyPropertyChanged( "TownId" );
            }
        }

        /// <summary>
        /// Like City, Country is held only here and is outside change tracking.
        /// </summary>
        public CountryPropertiesViewModel Country { get; set; }

        public ObservableCollection<CountryPropertiesViewModel> Countries { get; set; }

        public String TownPhoneCode
        {
            get { return CurrentState.TownPhoneCode; }
            set
            {
                ChangeProperty( "TownPhoneCode", value );
                NotifyPropertyChanged( "TownPhoneCode" );
            }
        }

        private OrganizationTariff Tariff { get; set; }

        public Boolean TariffTwoZeroEnabled
        {
            get { return CurrentState.TariffTwoZeroEnabled; }
            set
            {
                ChangeProperty( "TariffTwoZeroEnabled", value );
                NotifyPropertyChanged( "TariffTwoZeroEnabled" );
            }
        }

        public Boolean RateEnabled
        {
            get { return CurrentState.RateEnabled; }
            set
            {
                ChangeProperty( "RateEnabled", value );
                NotifyPropertyChanged( "RateEnabled" );
            }
        }

        /// <summary>
        /// This property has no setter. It is refreshed only when CurrentState is replaced or
        /// rolled back, because those are the paths that notify every public property.
        /// </summary>
        public Boolean HideClientPhoneNumber
        {
            get { return CurrentState.HideClientPhoneNumber; }
        }

        public int RatePeriod
        {
            get { return CurrentState.RatePeriod; }
        }

        public Boolean ShowTradeContractorOrder
        {
            get { return CurrentState.ShowTradeContractorOrder; }
        }

        public Boolean ShowTradeYandexOrder
        {
            get { return CurrentState.ShowTradeYandexOrder; }
        }

        public Boolean GPSGroupEnabled
        {
            get { return CurrentState.GPSGroupEnabled; }
            set
            {
                ChangeProperty( "GPSGroupEnabled", value );
                NotifyPropertyChanged( "GPSGroupEnabled" );
            }
        }

        /// <summary>
        /// Settlement is read-only, like the flags around it. Only GPSGroupEnabled and
        /// AllowSwitchRoboBaba in this group go through ChangeProperty.
        /// </summary>
        public String Settlement
        {
            get { return CurrentState.Settlement; }
        }

        public Boolean AllowChangePrefix
        {
            get { return CurrentState.AllowChangePrefix; }
        }

        public Boolean AllowChangeSmsDisabled
        {
            get { return CurrentState.AllowChangeSmsDisabled; }
        }

        public Boolean AllowSwitchRoboBaba
        {
            get { return CurrentState.AllowSwitchRoboBaba; }
            set
            {
                // As with the other setters, the first edit moves the current object into the
                // snapshot, and the write lands on the copy.
                ChangeProperty( "AllowSwitchRoboBaba", value );
                NotifyPropertyChanged( "AllowSwitchRoboBaba" );
            }
        }

        #endregion Категория 3

        #endregion Загружаемые свойства
    }
}

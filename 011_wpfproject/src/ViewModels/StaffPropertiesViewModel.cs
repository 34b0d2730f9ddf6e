/*
 * Exposes a Staff entity to WPF bindings. Most scalar properties read from CurrentState, record
 * edits through ChangeProperty under the same name, and then raise NotifyPropertyChanged.
 * FillLists builds Cars from the shared DriverCarDictionaryModel rows that belong to this staff
 * member. AddCar, SetCarDefault and DeleteCar keep three things in step: the entity's listCar and
 * DefaultCarId, the Cars collection, and the IsDefault flags on its rows. Nullable entity fields
 * are shown as non-nullable values, with a fallback when the stored value is null.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.XDIServices;
using Phone = cyvadex.core.PhoneServices.Phone;
using wpf_project.Models;

#endregion

namespace wpf_project.ViewModels
{
	public class StaffPropertiesViewModel : PropertiesViewModel<Staff>
	{
		/// <summary>
		/// Wraps an existing Staff; the parameterless constructor leaves setup to the base class's
		/// default constructor.
		/// </summary>
		public StaffPropertiesViewModel(Staff dataobject) : base(dataobject) { }
		public StaffPropertiesViewModel() { }

		#region Базовые методы

		/// <summary>
		/// Clearing calls Rollback instead of blanking fields, so what Clear restores is whatever
		/// the base class's Rollback restores.
		/// </summary>
		protected override void Clear()
		{
			Rollback();
		}

		protected override void Save()
		{
		}

		/// <summary>
		/// Cars is replaced with a new collection on each call. The rows added are the same view
		/// model objects held by DriverCarDictionaryModel, so setting Staff on them changes the
		/// shared instances.
		/// </summary>
		protected override void FillLists()
		{
			var orgDict = DictionaryFactory.Instance.GetEditableDictionary<Organization, OrganizationPropertiesViewModel>(false);
            foreach (var vm in orgDict.Collection) { }

			Cars = new ObservableCollection<DriverCarPropertiesViewModel>();
			foreach (var vm in DriverCarDictionaryModel.Instance.Collection)
			{
				// Only rows whose DriverId equals this Id are taken: with Id 7, rows with DriverId
				// 7 are attached and all others are skipped.
				if (vm.CurrentState.DriverId == Id)
				{
					vm.Staff = this;
					Cars.Add(vm);

					// A row is flagged as the default when its CarId equals the entity's
					// DefaultCarId, so CarDefault can find it after loading.
					if (vm.CurrentState.CarId == CurrentState.DefaultCarId)
					{
						vm.IsDefault = true;
					}
				}
			}

			// If the PDAProfile dictionary comes back null, FillLists throws, but only after Cars
			// has already been rebuilt.
			var pdaProfileDict = DictionaryFactory.Instance.GetEditableDictionary<PDAProfile, PDAProfilePropertiesViewModel>(true);
			if (pdaProfileDict == null)
				throw new Exception("Справочник PDAProfile пуст.");
		}
		#endregion

		#region Cars

		/// <summary>
		/// Null until FillLists assigns it; CarDefault, AddCar and DeleteCar use it directly, so
		/// FillLists must run before them.
		/// </summary>
		public ObservableCollection<DriverCarPropertiesViewModel> Cars { get; set; }

		private DriverCarPropertiesViewModel _selectedCar;
		/// <summary>
		/// The row that SetCarDefault and DeleteCar act on; both do nothing while it is null.
		/// </summary>
		public DriverCarPropertiesViewModel SelectedCar
		{
			get { return _selectedCar; }
			set
			{
				_selectedCar = value;
				NotifyPropertyChanged("SelectedCar");
			}
		}

		/// <summary>
		/// Computed on each read as the first row with IsDefault set, or null if there is none. It
		/// has no backing field, so code that changes the flags must raise the CarDefault
		/// notification itself.
		/// </summary>
		public DriverCarPropertiesViewModel CarDefault
		{
			get
			{
				foreach (var x in Cars)
				{
					if (x.IsDefault)
						return x;
				}
				return null;
			}
		}

		/// <summary>
		/// A null car is ignored. Otherwise its Id is added to CurrentState.listCar in place,
		/// without ChangeProperty, and a new row wrapping it is appended to Cars. Nothing here
		/// checks for repeats, so adding the same car twice gives Cars two rows for it.
		/// </summary>
		public void AddCar(CarPropertiesViewModel car)
		{
			if (car == null)
				return;

			CurrentState.listCar.Add(car.Id);
			Cars.Add(new DriverCarPropertiesViewModel(this, car, false, true));
		}

		/// <summary>
		/// Example: rows A (default) and B, with B selected. DefaultCarId becomes B's car Id, both
		/// flags are cleared, B is flagged, and CarDefault then returns B.
		/// </summary>
		public void SetCarDefault()
		{
			if (!IsCarSelected)
				return;

			// The new default is written to the entity first, and the row is flagged after that.
			// Flags on the other rows are cleared before the new row is flagged.
			ChangeProperty("DefaultCarId", SelectedCar.Car.Id);
			foreach (var x in Cars)
				x.IsDefault = false;
			SelectedCar.IsDefault = true;
			NotifyPropertyChanged("SelectedCar");
			// CarDefault is derived from the flags, so it has to be announced explicitly once they
			// change.
			NotifyPropertyChanged("CarDefault");
		}

		/// <summary>
		/// Guard shared by SetCarDefault and DeleteCar.
		/// </summary>
		public bool IsCarSelected { get { return SelectedCar != null; } }

		public void BrowseCar()
		{
			
		}

		/// <summary>
		/// Backup runs before the entity or Cars are touched, so it captures the state as it was
		/// before the removal.
		/// </summary>
		public void DeleteCar()
		{
			if (!IsCarSelected)
				return;

			Backup();

			// Removing the default car also sets DefaultCarId to null directly on CurrentState,
			// bypassing ChangeProperty, and announces CarDefault.
			if (SelectedCar.IsDefault)
			{
				CurrentState.DefaultCarId = null;
				NotifyPropertyChanged("CarDefault");
			}
			CurrentState.listCar.Remove(SelectedCar.Car.Id);
			// Removal goes by object reference, so SelectedCar must be the same instance that Cars
			// holds.
			Cars.Remove(SelectedCar);

			// Cleared last because the steps above still read SelectedCar. This also turns
			// SetCarDefault and DeleteCar into no-ops until a new row is selected.
			SelectedCar = null;
		}

		#endregion //Driver Car

		#region Organization

		public OrganizationPropertiesViewModel Organization
		{
			get;
			private set;
		}

		public OfficePropertiesViewModel _selectedOffice;
		/// <summary>
		/// Returns the cached selection, not a value read back from OfficeId. The setter reads
		/// value.Id, so it expects a non-null office.
		/// </summary>
		public OfficePropertiesViewModel Office
		{
			get { return _selectedOffice; }
			set
			{
				_selectedOffice = value;
				ChangeProperty("OfficeId", value.Id);
				NotifyPropertyChanged("Office");
			}
		}

		#endregion

		#region Properties
		public EnumStaffGender Gender
		{
			get { return CurrentState.Gender; }
			set
			{
				ChangeProperty("Gender", value);
				NotifyPropertyChanged("Gender");
			}
		}

		/// <summary>
		/// Built on each read as last, first and middle name joined by single spaces. A null part
		/// concatenates as empty, so a missing middle name leaves a trailing space, for example "A
		/// B ".
		/// </summary>
		public string FullName
		{
			get { return LastName + " " + FirstName + " " + MiddleName; }
		}

		public string LastName
		{
			get { return CurrentState.LastName; }
			set
			{
				ChangeProperty("LastName", value);
				NotifyPropertyChanged("LastName");
			}
		}

		public string FirstName
		{
			get { return CurrentState.FirstName; }
			set
			{
				ChangeProperty("FirstName", value);
				NotifyPropertyChanged("FirstName");
			}
		}

		public string MiddleName
		{
			get { return CurrentState.MiddleName; }
			set
			{
				ChangeProperty("MiddleName", value);
				NotifyPropertyChanged("MiddleName");
			}
		}

		public string Email
		{
			get { return CurrentState.Email; }
			set
			{
				ChangeProperty("Email", value);
				NotifyPropertyChanged("Email");
			}
		}

		public string PensionInsurance
		{
			get { return CurrentState.PensionInsurance; }
			set
			{
				ChangeProperty("PensionInsurance", value);
				NotifyPropertyChanged("PensionInsurance");
			}
		}

		public string TaxNum
		{
			get { return CurrentState.TaxNum; }
			set
			{
				ChangeProperty("TaxNum", value);
				NotifyPropertyChanged("TaxNum");
			}
		}

		public string PassportSer
		{
			get { return CurrentState.PassportSer; }
			set
			{
				ChangeProperty("PassportSer", value);
				NotifyPropertyChanged("PassportSer");
			}
		}

		public DateTime DocDate
		{
			// A null DocDate reads as DateTime.MinValue. The setter always stores the given
			// non-null value, so this property cannot put null back.
			get { return CurrentState.DocDate == null ? DateTime.MinValue : (DateTime)CurrentState.DocDate; }
			set
			{
				ChangeProperty("DocDate", value);
				NotifyPropertyChanged("DocDate");
			}
		}

		public string DocPlaceCode
		{
			get { return CurrentState.DocPlaceCode; }
			set
			{
				ChangeProperty("DocPlaceCode", value);
				NotifyPropertyChanged("DocPlaceCode");
			}
		}

		public string DocPlace
		{
			get { return CurrentState.DocPlace; }
			set
			{
				ChangeProperty("DocPlace", value);
				NotifyPropertyChanged("DocPlace");
			}
		}

		/// <summary>
		/// Same MinValue fallback for a null BirthDate as DocDate uses.
		/// </summary>
		public DateTime BirthDate
		{
			get { return CurrentState.BirthDate == null ? DateTime.MinValue : (DateTime)CurrentState.BirthDate; }
			set
			{
				ChangeProperty("BirthDate", value);
				NotifyPropertyChanged("BirthDate");
			}
		}

		public string BirthPlace
		{
			get { return CurrentState.BirthPlace; }
			set
			{
				ChangeProperty("BirthPlace", value);
				NotifyPropertyChanged("BirthPlace");
			}
		}

		public string AddrRegCity
		{
			get { return CurrentState.AddrRegCity; }
			set
			{
				ChangeProperty("AddrRegCity", value);
				NotifyPropertyChanged("AddrRegCity");
			}
		}

		public string AddrRegStreet
		{
			get { return CurrentState.AddrRegStreet; }
			set
			{
				ChangeProperty("AddrRegStreet", value);
				NotifyPropertyChanged("AddrRegStreet");
			}
		}

		public string AddrRegHouse
		{
			get { return CurrentState.AddrRegHouse; }
			set
			{
				ChangeProperty("AddrRegHouse", value);
				NotifyPropertyChanged("AddrRegHouse");
			}
		}

		public string AddrRegBuilding
		{
			get { return CurrentState.AddrRegBuilding; }
			set
			{
				ChangeProperty("AddrRegBuilding", value);
				NotifyPropertyChanged("AddrRegBuilding");
			}
		}

		public string AddrRegFlat
		{
			get { return CurrentState.AddrRegFlat; }
			set
			{
				ChangeProperty("AddrRegFlat", value);
				NotifyPropertyChanged("AddrRegFlat");
			}
		}

		public string AddrFactCity
		{
			get { return CurrentState.AddrFactCity; }
			set
			{
				ChangeProperty("AddrFactCity", value);
				NotifyPropertyChanged("AddrFactCity");
			}
		}

		public string AddrFactStreet
		{
			get { return CurrentState.AddrFactStreet; }
			set
			{
				ChangeProperty("AddrFactStreet", value);
				NotifyPropertyChanged("AddrFactStreet");
			}
		}

		public string AddrFactHouse
		{
			get { return CurrentState.AddrFactHouse; }
			set
			{
				ChangeProperty("AddrFactHouse", value);
				NotifyPropertyChanged("AddrFactHouse");
			}
		}

		public string AddrFactBuilding
		{
			get { return CurrentState.AddrFactBuilding; }
			set
			{
				ChangeProperty("AddrFactBuilding", value);
				NotifyPropertyChanged("AddrFactBuilding");
			}
		}

		public string AddrFactFlat
		{
			get { return CurrentState.AddrFactFlat; }
			set
			{
				ChangeProperty("AddrFactFlat", value);
				NotifyPropertyChanged("AddrFactFlat");
			}
		}
		public string PhoneHome
		{
			get { return CurrentState.PhoneHome; }
			set
			{
				ChangeProperty("PhoneHome", value);
				NotifyPropertyChanged("PhoneHome");
			}
		}

		public string PhoneMobile
		{
			get { return CurrentState.PhoneMobile; }
			set
			{
				ChangeProperty("PhoneMobile", value);
				NotifyPropertyChanged("PhoneMobile");
			}
		}

		public string PhoneMobileAlternative
		{
			get { return CurrentState.PhoneMobileAlternative; }
			set
			{
				ChangeProperty("PhoneMobileAlternative", value);
				NotifyPropertyChanged("PhoneMobileAlternative");
			}
		}

		/// <summary>
		/// IsDriver, IsDriverLocked and IsPDALocked are read straight from CurrentState with no
		/// null fallback.
		/// </summary>
		public bool IsDriver
		{
			get { return CurrentState.IsDriver; }
			set
			{
				ChangeProperty("IsDriver", value);
				NotifyPropertyChanged("IsDriver");
			}
		}

		public bool IsDriverLocked
		{
			get { return CurrentState.IsDriverLocked; }
			set
			{
				ChangeProperty("IsDriverLocked", value);
				NotifyPropertyChanged("IsDriverLocked");
			}
		}
		public bool IsPDALocked
		{
			get { return CurrentState.IsPDALocked; }
			set
			{
				ChangeProperty("IsPDALocked", value);
				NotifyPropertyChanged("IsPDALocked");
			}
		}

		/// <summary>
		/// AcceptDate, DismissDate, the license dates, OGRNDate and MedicalCertificateDate all map
		/// null to DateTime.MinValue, the same way DocDate does.
		/// </summary>
		public DateTime AcceptDate
		{
			get { return CurrentState.AcceptDate == null ? DateTime.MinValue : (DateTime)CurrentState.AcceptDate; }
			set
			{
				ChangeProperty("AcceptDate", value);
				NotifyPropertyChanged("AcceptDate");
			}
		}

		public DateTime DismissDate
		{
			get { return CurrentState.DismissDate == null ? DateTime.MinValue : (DateTime)CurrentState.DismissDate; }
			set
			{
				ChangeProperty("DismissDate", value);
				NotifyPropertyChanged("DismissDate");
			}
		}

		/// <summary>
		/// The getter reads CurrentState.DismissType, while the setter neither records the value
		/// nor raises a notification.
		/// </summary>
		public string DismissType
		{
			get { return CurrentState.DismissType; }
			set
			{
			}
		}

		public string DismissInfo
		{
			get { return CurrentState.DismissInfo; }
			set
			{
				ChangeProperty("DismissInfo", value);
				NotifyPropertyChanged("DismissInfo");
			}
		}

		public string CallsignName
		{
			get { return CurrentState.CallsignName; }
			set
			{
				ChangeProperty("CallsignName", value);
				NotifyPropertyChanged("CallsignName");
			}
		}

		public bool IsWithoutCar
		{
			// A null IsWithoutCar reads as false. Setting it stores an explicit true or false, so
			// the field no longer reads null afterwards.
			get { return CurrentState.IsWithoutCar == null ? false : (bool)CurrentState.IsWithoutCar; }
			set
			{
				ChangeProperty("IsWithoutCar", value);
				NotifyPropertyChanged("IsWithoutCar");
			}
		}

		public bool HasRadio
		{
			// Same null-as-false mapping as IsWithoutCar.
			get { return CurrentState.HasRadio == null ? false : (bool)CurrentState.HasRadio; }
			set
			{
				ChangeProperty("HasRadio", value);
				NotifyPropertyChanged("HasRadio");
			}
		}

		public string LicenseSer
		{
			get { return CurrentState.LicenseSer; }
			set
			{
				ChangeProperty("LicenseSer", value);
				NotifyPropertyChanged("LicenseSer");
			}
		}

		public string LicenseNum
		{
			get { return CurrentState.LicenseNum; }
			set
			{
				ChangeProperty("LicenseNum", value);
				NotifyPropertyChanged("LicenseNum");
			}
		}

		public DateTime LicenseBegin
		{
			get { return CurrentState.LicenseBegin == null ? DateTime.MinValue : (DateTime)CurrentState.LicenseBegin; }
			set
			{
				ChangeProperty("LicenseBegin", value);
				NotifyPropertyChanged("LicenseBegin");
			}
		}

		public DateTime LicenseEnd
		{
			get { return CurrentState.LicenseEnd == null ? DateTime.MinValue : (DateTime)CurrentState.LicenseEnd; }
			set
			{
				ChangeProperty("LicenseEnd", value);
				NotifyPropertyChanged("LicenseEnd");
			}
		}

		public string LicensePlace
		{
			get { return CurrentState.LicensePlace; }
			set
			{
				ChangeProperty("LicensePlace", value);
				NotifyPropertyChanged("LicensePlace");
			}
		}

		public string LicenseCategory
		{
			get { return CurrentState.LicenseCategory; }
			set
			{
				ChangeProperty("LicenseCategory", value);
				NotifyPropertyChanged("LicenseCategory");
			}
		}

		public string OGRN
		{
			get { return CurrentState.OGRN; }
			set
			{
				ChangeProperty("OGRN", value);
				NotifyPropertyChanged("OGRN");
			}
		}

		public DateTime OGRNDate
		{
			get { return CurrentState.OGRNDate == null ? DateTime.MinValue : (DateTime)CurrentState.OGRNDate; }
			set
			{
				ChangeProperty("OGRNDate", value);
				NotifyPropertyChanged("OGRNDate");
			}
		}

		public string MedicalCertificateSerNum
		{
			get { return CurrentState.MedicalCertificateSerNum; }
			set
			{
				ChangeProperty("MedicalCertificateSerNum", value);
				NotifyPropertyChanged("MedicalCertificateSerNum");
			}
		}

		public DateTime MedicalCertificateDate
		{
			get { return CurrentState.MedicalCertificateDate == null ? DateTime.MinValue : (DateTime)CurrentState.MedicalCertificateDate; }
			set
			{
				ChangeProperty("MedicalCertificateDate", value);
				NotifyPropertyChanged("MedicalCertificateDate");
			}
		}

		public int MedicalCertificateYear
		{
			// A null year reads as int.MinValue, which is -2147483648, not zero.
			get { return CurrentState.MedicalCertificateYear == null ? int.MinValue : (int)CurrentState.MedicalCertificateYear; }
			set
			{
				ChangeProperty("MedicalCertificateYear", value);
				NotifyPropertyChanged("MedicalCertificateYear");
			}
		}

		public bool IsVirtual
		{
			get { return CurrentState.IsVirtual; }
			set
			{
				ChangeProperty("IsVirtual", value);
				NotifyPropertyChanged("IsVirtual");
			}
		}

		public bool ExistPhoto
		{
			get { return CurrentState.ExistPhoto; }
			set
			{
				ChangeProperty("ExistPhoto", value);
				NotifyPropertyChanged("ExistPhoto");
			}
		}

		public string UserName
		{
			get { return CurrentState.UserName; }
			set
			{
				ChangeProperty("UserName", value);
				NotifyPropertyChanged("UserName");
			}
		}

		public string UserPhoneNumber
		{
			get { return CurrentState.UserPhoneNumber; }
			set
			{
				ChangeProperty("UserPhoneNumber", value);
				NotifyPropertyChanged("UserPhoneNumber");
			}
		}

		public bool UserLocked
		{
			get { return CurrentState.UserLocked; }
			set
			{
				ChangeProperty("UserLocked", value);
				NotifyPropertyChanged("UserLocked");
			}
		}

		public string PIN
		{
			get { return CurrentState.PIN; }
			set
			{
				ChangeProperty("PIN", value);
				NotifyPropertyChanged("PIN");
			}
		}

		public bool HideYandexOrder
		{
			// Same null-as-false mapping as IsWithoutCar.
			get { return CurrentState.HideYandexOrder == null ? false : (bool)CurrentState.HideYandexOrder; }
			set
			{
				ChangeProperty("HideYandexOrder", value);
				NotifyPropertyChanged("HideYandexOrder");
			}
		}
		
		#endregion //Properties
	}
}

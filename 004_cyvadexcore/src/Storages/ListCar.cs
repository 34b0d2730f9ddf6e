using System;
using System.Collections.Generic;
using System.Linq;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using cyvadex.core.Utils;
using LocalizationStrings;

namespace cyvadex.core.Storages
{
    public class ListCar : ListBase<Car>, IReference
    {
        public static ListCar Get()
        {
            return ListCollection.Instance.Get().CarList;
        }

        #region IReference:

        public void Subscribe()
        {
            Get().RemoveAll();
            var resultCommand = new PCGetReference(JsonReferenceType.Car).Send();
            if (resultCommand.ResultStatusCode != 0)
                throw new Exception(CommonStrings.ERROR_CONNECTION);
        }

        #endregion IReference:

        private static readonly System.Collections.Concurrent.ConcurrentDictionary<string, bool> _cacheUnconfirmedChanges = new System.Collections.Concurrent.ConcurrentDictionary<string, bool>();

        /// <summary>
        /// Whether a supervised car of the country, city and organization (each optional) waits for
        /// its changes to be confirmed; the answer is kept until RefreshCacheUnconfirmedChanges.
        /// </summary>
        public static bool IsHasUnconfirmedCar(string countryId = null, string cityId = null, string orgId = null)
        {
            return _cacheUnconfirmedChanges.GetOrAdd(countryId + ":" + cityId + ":" + orgId, k => CheckUnconfirmedChanges(countryId, cityId, orgId));
        }

        public static void RefreshCacheUnconfirmedChanges(string countryId = null, string cityId = null, string orgId = null)
        {
            _cacheUnconfirmedChanges[countryId + ":" + cityId + ":" + orgId] = CheckUnconfirmedChanges(countryId, cityId, orgId);
        }

        private static bool CheckUnconfirmedChanges(string countryId, string cityId, string orgId)
        {
            List<string> citiesIds = string.IsNullOrEmpty(countryId) ? null : ListAllowableCity.GetCountrysCities(countryId).Select(x => x.Id).ToList();
            return Get().Any(car => car.IsHasUnconfirmedChanges && ListOrganization.IsSupervised(car.OrganizationId)
                                    && (string.IsNullOrEmpty(orgId) || car.OrganizationId == orgId)
                                    && (citiesIds == null || (car.Organization != null && citiesIds.Contains(car.Organization.CityId)))
                                    && (string.IsNullOrEmpty(cityId) || (car.Organization != null && car.Organization.CityId == cityId)));
        }

        /// <summary>
        /// Builds every car's list of driver ids again from the driver-car links; with a car id,
        /// that car's only.
        /// </summary>
        public void RefreshListDriver(string _sCarId)
        {
            foreach (var car in this)
            {
                if (!string.IsNullOrEmpty(_sCarId) && car.Id != _sCarId) continue;
                FillListDriver(car);
            }
        }

        private static void FillListDriver(Car _car)
        {
            _car.listDriver.Clear();
            foreach (DriverCar dc in ListDriverCar.getDriverCar("", _car.Id ?? ""))
                _car.listDriver.Add(dc.DriverId);
        }

        /// <summary>
        /// A car the server sends carries no drivers: it lists them from the driver-car links.
        /// </summary>
        public override Car Add(Car _item)
        {
            if (_item != null) FillListDriver(_item);
            return base.Add(_item);
        }

        /// <summary>
        /// Deletes the car on the server (obj-del then takes it out of the list); without
        /// _bConfirm nobody is asked first.
        /// </summary>
        public static void Delete(Car _stCar, bool _bConfirm)
        {
            if (_stCar == null) return;
            if (_bConfirm && System.Windows.Forms.MessageBox.Show(_stCar.ToString(), "", System.Windows.Forms.MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes)
                return;
            Get().Delete(_stCar.Id);
        }

        public static bool IsCorrectProperty(Car _st, EnumCarProperties _etProp, bool _bShowMessage = false)
        {
            return ObjectProperties.IsCorrect(_st, _etProp);
        }

        public static bool IsCorrectProperty(Car _st)
        {
            return ObjectProperties.IsCorrect(_st, typeof(EnumCarProperties));
        }

        public static bool IsModifyProperty(Car _st, EnumCarProperties _etProp)
        {
            return ObjectProperties.IsModify(_st, Get().Find(_st.Id), _etProp);
        }

        public static bool IsModifyProperty(Car _st)
        {
            return ObjectProperties.IsModify(_st, Get().Find(_st.Id), typeof(EnumCarProperties));
        }

        public static bool IsNeedUpdate(Car _st)
        {
            return IsModifyProperty(_st);
        }

        /// <summary>
        /// Sends the object to the server, as a new one when it has no id yet; the server pushes
        /// it back into the list. A changed object that is not correct is not sent.
        /// </summary>
        public static void Update(Car _st, bool _bShowMessage = true)
        {
            if (_st == null || !IsCorrectProperty(_st) || !IsNeedUpdate(_st)) return;
            BaseCommand cmd = string.IsNullOrEmpty(_st.Id) ? (BaseCommand)new PCCreateCar { Car = _st } : new PCUpdateCar { Car = _st };
            var res = cmd.Send();
            if (res.ResultStatusCode != 0)
                throw new Exception(CommonStrings.ERROR_CONNECTION);
            TakeSaved(_st, res);
        }

        /// <summary>
        /// The cars whose flag named by the property (IsPublic, IsOnShift...) is as given; a
        /// property that is no flag gives every car.
        /// </summary>
        public static List<Car> FindAll(EnumCarProperties _etProp, bool _bValue)
        {
            return Get().Where(c => { var v = ObjectProperties.Value(c, _etProp); return !(v is bool) || (bool)v == _bValue; }).ToList();
        }

        /// <summary>
        /// Fills the car's photos from the server when it has none yet (or always with _bForce).
        /// </summary>
        public static void LoadPhoto(Car _stCar, bool _bForce)
        {
            if (_stCar == null || string.IsNullOrEmpty(_stCar.Id) || (_stCar.Photos.Count > 0 && !_bForce)) return;
            Global.Commander.action(new PCGetCarPhoto { CarId = _stCar.Id }, true, _obj =>
            {
                var l = _obj as List<object>;
                if (l == null) return;
                _stCar.Photos = l.OfType<CarPhoto>().ToList();
            });
        }

        /// <summary>
        /// LoadPhoto on a worker thread; the photos are on the car once it is done.
        /// </summary>
        public static System.Threading.Tasks.Task LoadPhotoAsync(Car _stCar, bool _bForce)
        {
            return System.Threading.Tasks.Task.Run(() => LoadPhoto(_stCar, _bForce));
        }

        public static Car GetCar(string _sId)
        {
            return Get().Find(_sId);
        }

        public static int CompareCarByFleetNumber(Car _c1, Car _c2)
        {
            return string.Compare(_c1 == null ? "" : _c1.FleetNumber, _c2 == null ? "" : _c2.FleetNumber, StringComparison.Ordinal);
        }
    }
}

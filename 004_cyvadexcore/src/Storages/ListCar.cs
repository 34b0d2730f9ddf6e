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

        /// <summary>
        /// Builds every car's driver list again from the driver-car links; with a car id, that car's only.
        /// </summary>
        public void RefreshListDriver(string _sCarId)
        {
            foreach (var car in this)
            {
                if (!string.IsNullOrEmpty(_sCarId) && car.Id != _sCarId) continue;
                car.listDriver.Clear();
                foreach (DriverCar dc in ListDriverCar.getDriverCar("", car.Id))
                {
                    var staff = ListStaff.Get().Find(dc.DriverId);
                    if (staff != null) car.listDriver.Add(staff);
                }
            }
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
    }
}

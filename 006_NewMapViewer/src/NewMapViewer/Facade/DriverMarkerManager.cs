/*
 * Translates a driver's status into the marker type used to draw that driver, using a lookup table
 * filled once per instance by the constructor; each of the eight registered statuses maps to its
 * own marker type.
 */
using System;
using System.Collections.Generic;
using NewMapViewer.MapWraps.Entities;

namespace NewMapViewer.Facade
{
    class DriverMarkerManager
    {
        private Dictionary<DriverStatus, MarkerType> statusType = new Dictionary<DriverStatus, MarkerType>();

        public DriverMarkerManager()
        {
            Register();
        }

        public MarkerType GetMarkerType(DriverStatus driverStatus)
        {
            // Any status not added in Register raises ArgumentException rather than falling back
            // to a default marker, so a new status needs a matching line in Register.
            if (!statusType.ContainsKey(driverStatus))
                throw new ArgumentException("Незарегистрированный статус водителя..");
            return statusType[driverStatus];
        }

        private void Register()
        {
            statusType.Add(DriverStatus.Arrive, MarkerType.DriverArrive);
            statusType.Add(DriverStatus.Busy, MarkerType.DriverBusy);
            statusType.Add(DriverStatus.Free, MarkerType.DriverFree);
            statusType.Add(DriverStatus.Lost, MarkerType.DriverLost);
            statusType.Add(DriverStatus.Lunch, MarkerType.DriverLunch);
            statusType.Add(DriverStatus.Onwheels, MarkerType.DriverOnwheels);
            statusType.Add(DriverStatus.Repair, MarkerType.DriverRepair);
            statusType.Add(DriverStatus.Run, MarkerType.DriverRun);
        }
    }
}

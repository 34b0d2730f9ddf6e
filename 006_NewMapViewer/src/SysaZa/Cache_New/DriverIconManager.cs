/*
 * Chooses a map marker color for a driver by checking three statuses in priority order: first the
 * driver's own status, then the order status, then whether the GPS coordinates are current.
 */
using SmartMap.WindowsForms.Markers;

namespace SysaZa.Cache_New
{
    class DriverIconManager
    {
        public static CacheMapMarkerGoogleType GetMarker(SelneRio.ObjectImplementation.CGPSDriver driver)
        {
            // Order of checks matters: a driver at Dinner with an order in Execute gets blue, not
            // green, because driver status is tested first. A driver matching no earlier case and
            // without Actual coordinates falls through to purple.
            if (driver.StatusDriver == SelneRio.ObjectImplementation._e_StatusDriver.Dinner)
                    return CacheMapMarkerGoogleType.blue;
                else if (driver.StatusDriver == SelneRio.ObjectImplementation._e_StatusDriver.Repair)
                    return CacheMapMarkerGoogleType.orange;
                else if (driver.StatusDriver == SelneRio.ObjectImplementation._e_StatusDriver.Wheel)
                    return CacheMapMarkerGoogleType.gray;

                else if (driver.OrderStatus == SysaZa.Orders._e_OrderStatus.DriverArrive ||
                    driver.OrderStatus == SysaZa.Orders._e_OrderStatus.Waiting)
                    return CacheMapMarkerGoogleType.brown;
                else if(driver.OrderStatus == SysaZa.Orders._e_OrderStatus.Notice_SetDriver ||
                    driver.OrderStatus == SysaZa.Orders._e_OrderStatus.SetCallsign ||
                    driver.OrderStatus == SysaZa.Orders._e_OrderStatus.SetDriver)
                    return CacheMapMarkerGoogleType.pink;
                else if(driver.OrderStatus == SysaZa.Orders._e_OrderStatus.Execute)
                    return CacheMapMarkerGoogleType.green;

                else if (driver.StatusGPSCoords == SelneRio.ObjectImplementation._e_StatusGPSCoords.Actual)
                    return CacheMapMarkerGoogleType.lightblue;
                else
                    return CacheMapMarkerGoogleType.purple;
        }
    }
}

/*
 * Lists marker kinds. The eight driver values follow DriverStatus order, so both use the numbers 0
 * to 7.
 */
namespace NewMapViewer.MapWraps.Entities
{
    public enum MarkerType
    {
        DriverArrive,
        DriverBusy,
        DriverFree,
        DriverLost,
        DriverLunch,
        DriverOnwheels,
        DriverRepair,
        DriverRun,

        /// <summary>
        /// RouteStart comes right after the driver values, so its number is 8.
        /// </summary>
        RouteStart,
        RouteFinish,
        RouteCheckpoint
    }
}

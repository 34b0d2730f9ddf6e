/*
 * Describes a tracked driver with a fixed Id and a position, status and text that callers may
 * update. DriverStatus lists the eight states a driver can have.
 */
using NewMapViewer.Abstract;

namespace NewMapViewer.Facade
{
    public enum DriverStatus
    {
        Arrive,
        Busy,
        Free,
        Lost,
        Lunch,
        Onwheels,
        Repair,
        Run
    }

    public interface IDriver
    {
        string Id { get; }

        GeoPoint Position { get; set; }

        DriverStatus Status { get; set; }

        string Text { get; set; }
    }
}

/*
 * Supplies the image and hot point for each marker type through a process-wide singleton. The
 * first access to Instance runs the private constructor, which fills two static tables keyed by
 * marker type from embedded resources. CreateMarkerIcon then wraps an image and its hot point in a
 * MarkerIcon and caches it, so repeated calls for one type return the same object.
 */
using System.Collections.Generic;
using System.Drawing;
using SysaZa.Properties;
using NewMapViewer.MapWraps.Abstract;

namespace NewMapViewer.MapWraps.Entities
{
    /// <summary>
    /// Immutable pairing of an image with its hot point; both are set once in the constructor.
    /// </summary>
    internal class MarkerIcon : IMarkerIcon
    {
        public MarkerIcon(Image image, Point hotPoint)
        {
            Image = image;
            HotPoint = hotPoint;
        }

        public Image Image { get; private set; }

        public Point HotPoint { get; private set; }
    }

    public class MarkerIconFactory
    {
        private MarkerIconFactory()
        {
            RegisterIcons();
        }

        private static Dictionary<MarkerType, Image> icons = new Dictionary<MarkerType, Image>();
        private static Dictionary<MarkerType, Point> iconHotPoints = new Dictionary<MarkerType, Point>();

        private static Dictionary<MarkerType, IMarkerIcon> iconCache = new Dictionary<MarkerType, IMarkerIcon>();

        private static MarkerIconFactory instance;
        public static MarkerIconFactory Instance
        {
            get
            {
                // The private constructor is reached only here and only while instance is null, so
                // RegisterIcons runs once; a second run would throw, because Dictionary.Add
                // rejects keys already present.
                instance = instance ?? new MarkerIconFactory();
                return instance;
            }
        }


        public IMarkerIcon CreateMarkerIcon(MarkerType markerType)
        {
            IMarkerIcon icon;
            // A type with no registered image returns null and is not cached, so every call for it
            // repeats the lookup.
            if (!iconCache.TryGetValue(markerType, out icon))
            {
                Image markerImage = GetIcon(markerType);
                if (markerImage == null)
                    return null;
                icon = new MarkerIcon(markerImage, GetHotPoint(markerType));
                iconCache.Add(markerType, icon);
            }
            return icon;
        }

        private Image GetIcon(MarkerType markerType)
        {
            if (!icons.ContainsKey(markerType))
                return null;
            return icons[markerType];
        }

        private Point GetHotPoint(MarkerType markerType)
        {
            // Presence is checked in icons rather than iconHotPoints; the two tables stay in step
            // because RegisterIcons adds every type to both.
            if (!icons.ContainsKey(markerType))
                return Point.Empty;
            return iconHotPoints[markerType];
        }

        private void RegisterIcons()
        {
            // Driver pins all share hot point (22, 39), and the start, finish and checkpoint route
            // pins share (21, 40); each is stored per type next to its image.
            Point driverHotPoint = new Point(22, 39);
            Point routeHotPoint = new Point(21, 40);

            icons.Add(MarkerType.DriverArrive, Resources.ic_map_pin_arrive);
            iconHotPoints.Add(MarkerType.DriverArrive, driverHotPoint);

            icons.Add(MarkerType.DriverBusy, Resources.ic_map_pin_busy);
            iconHotPoints.Add(MarkerType.DriverBusy, driverHotPoint);

            icons.Add(MarkerType.DriverFree, Resources.ic_map_pin_free);
            iconHotPoints.Add(MarkerType.DriverFree, driverHotPoint);

            icons.Add(MarkerType.DriverLost, Resources.ic_map_pin_lost);
            iconHotPoints.Add(MarkerType.DriverLost, driverHotPoint);

            icons.Add(MarkerType.DriverLunch, Resources.ic_map_pin_lunch);
            iconHotPoints.Add(MarkerType.DriverLunch, driverHotPoint);

            icons.Add(MarkerType.DriverOnwheels, Resources.ic_map_pin_onwheels);
            iconHotPoints.Add(MarkerType.DriverOnwheels, driverHotPoint);

            icons.Add(MarkerType.DriverRepair, Resources.ic_map_pin_repair);
            iconHotPoints.Add(MarkerType.DriverRepair, driverHotPoint);

            icons.Add(MarkerType.DriverRun, Resources.ic_map_pin_run);
            iconHotPoints.Add(MarkerType.DriverRun, driverHotPoint);

            icons.Add(MarkerType.RouteStart, Resources.ic_map_pin_start);
            iconHotPoints.Add(MarkerType.RouteStart, routeHotPoint);

            icons.Add(MarkerType.RouteFinish, Resources.ic_map_pin_finish);
            iconHotPoints.Add(MarkerType.RouteFinish, routeHotPoint);

            icons.Add(MarkerType.RouteCheckpoint, Resources.ic_map_pin_checkpoint);
            iconHotPoints.Add(MarkerType.RouteCheckpoint, routeHotPoint);
        }
    }
}

/*
 * Describes one point of a route, given either by a geographic location or by an object ID, plus
 * an entry number, a position in the route and an optional azimuth. Constructors that take a
 * coordinate read its fields, so it must not be null, and they store a new CGeoCoordinate built
 * from its latitude and longitude. Location's setter keeps the reference it is given.
 */
using SelneRio.CoordinateScale;

namespace SelneRio.TransportNet
{
    public class CGeoPointRoute
    {
        private CGeoCoordinate pLocation;
        private string sIDObject;
        /// <summary>
        /// -1 means no entry number; constructors without one leave it there.
        /// </summary>
        private int iNumberEnter = -1;
        /// <summary>
        /// -1 means no position in the route has been assigned.
        /// </summary>
        private int iPositionInRoute = -1;
        /// <summary>
        /// null means no azimuth has been set.
        /// </summary>
        private double? azimuth;
        public int NumberEnter { get { return iNumberEnter; } set { iNumberEnter = value; } }
        public int PositionInRoute { get { return iPositionInRoute; } set { iPositionInRoute = value; } }
        public double? Azimuth { get { return azimuth; } set { azimuth = value; } }
        public CGeoCoordinate Location { get { return pLocation; } set { pLocation = value; } }
        public string IDObject { get { return sIDObject; } set { sIDObject = value; } }
        public CGeoPointRoute(CGeoCoordinate _pLocation)
        {
            pLocation = new CGeoCoordinate(_pLocation.LatitudeDec, _pLocation.LongitudeDec);
        }
        public CGeoPointRoute(string _sIDObject)
        {
            // An ID-only point starts without a location.
            pLocation = null;
            sIDObject = _sIDObject;
        }
        public CGeoPointRoute(int _iNumberEnter, CGeoCoordinate _pLocation)
        {
            iNumberEnter = _iNumberEnter;
            pLocation = new CGeoCoordinate(_pLocation.LatitudeDec, _pLocation.LongitudeDec);
        }
        public CGeoPointRoute(int _iNumberEnter, string _sIDObject)
        {
            iNumberEnter = _iNumberEnter;
            pLocation = null;
            sIDObject = _sIDObject;
        }
        public CGeoPointRoute(int _iNumberEnter, CGeoCoordinate _pLocation, int _iPositionInRoute)
        {
            iNumberEnter = _iNumberEnter;
            pLocation = new CGeoCoordinate(_pLocation.LatitudeDec, _pLocation.LongitudeDec);
            iPositionInRoute = _iPositionInRoute;
        }
    }
}

/*
 * Same route-point record as CGeoPointRoute, but over local coordinates. Constructors that take a
 * location call its CreateCopy, so it must not be null, and store the result instead of the
 * argument. Entry number and position default to -1. A null azimuth means none was set, and
 * ID-only points have no location.
 */
using SelneRio.CoordinateScale;

namespace SelneRio.TransportNet
{
    public class CPointRoute
    {
        private CLocalCoordinate pLocation;
        private string sIDObject;
        private int iNumberEnter = -1;
        private int iPositionInRoute = -1;
        private double? azimuth;
        public int NumberEnter { get { return iNumberEnter; } set { iNumberEnter = value; } }
        public int PositionInRoute { get { return iPositionInRoute; } set { iPositionInRoute = value; } }
        public double? Azimuth { get { return azimuth; } set { azimuth = value; } }
        public CLocalCoordinate Location { get { return pLocation; } set { pLocation = value; } }
        public string IDObject { get { return sIDObject; } set { sIDObject = value; } }
        public CPointRoute(CLocalCoordinate _pLocation)
        {
            // Stores CreateCopy's result, not the caller's object.
            pLocation = _pLocation.CreateCopy();
        }
        public CPointRoute(string _sIDObject)
        {
            pLocation = null;
            sIDObject = _sIDObject;
        }
        public CPointRoute(int _iNumberEnter, CLocalCoordinate _pLocation)
        {
            iNumberEnter = _iNumberEnter;
            pLocation = _pLocation.CreateCopy();
        }
        public CPointRoute(int _iNumberEnter, string _sIDObject)
        {
            iNumberEnter = _iNumberEnter;
            pLocation = null;
            sIDObject = _sIDObject;
        }
        public CPointRoute(int _iNumberEnter, CLocalCoordinate _pLocation, int _iPositionInRoute)
        {
            iNumberEnter = _iNumberEnter;
            pLocation = _pLocation.CreateCopy();
            iPositionInRoute = _iPositionInRoute;
        }
    }
}

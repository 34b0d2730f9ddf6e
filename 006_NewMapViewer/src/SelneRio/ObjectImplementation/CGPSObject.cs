/*
 * Base map object for a tracked point. It draws a single 16-unit rectangle whose centre follows
 * the last known GeoPoint and whose fill colour shows how fresh the fix is. SetPosition classifies
 * a fix as Actual or NoActual by comparing its time with a caller-supplied clock against a
 * two-minute window, then moves and recolours the rectangle. GetStatusGPSCoords repeats that
 * classification against the local clock without changing any state. GetLastOperation returns the
 * pending operation flag once and then resets it.
 */
using System;
using NewMapViewer.Abstract;
using SelneRio;
using SelneRio.GraphicImplementation;
using SelneRio.CoordinateScale;
using System.Drawing;

namespace SelneRio.ObjectImplementation
{
    public class CGPSObject : CObjectMap
    {
        #region Fields (8) 

        /// <summary>
        /// The freshness window. A fix older than two minutes counts as NoActual.
        /// </summary>
        private TimeSpan TIME_ACTUAL_COORDS = new TimeSpan(0, 2, 0);
        protected bool bScalable = true;

        protected GeoPoint pPosition;
        /// <summary>
        /// MinValue means no fix time is known. GetStatusGPSCoords treats it as None.
        /// </summary>
        protected DateTime dtTimeLastCoord = DateTime.MinValue;

        protected _e_LastOperationGPSObject eLastOperation;
        protected bool bIsInList;
        protected bool bIsFirstSetTime = true;
        protected _e_StatusGPSCoords eStatusGPSCoords = _e_StatusGPSCoords.None;

        #endregion Fields 

        #region Properties (5) 

        public bool Scalable
        {
            get { return bScalable; }
        }
        public DateTime TimeLastCoord
        {
            get { return dtTimeLastCoord; }
            set { dtTimeLastCoord = value; }
        }
        public bool IsInList
        {
            get { return bIsInList; }
            set { bIsInList = value; }
        }
        public GeoPoint Position
        {
            get { return pPosition; }
        }
        public _e_StatusGPSCoords StatusGPSCoords
        {
            get { return eStatusGPSCoords; }
        }
        #endregion Properties 

        #region Constructors (1) 

        public CGPSObject(long _lID, bool _bScalable)
            : base(_lID, _e_TypesObjectsMap.GPSObject)
        {
            bScalable = _bScalable;

            // The rectangle added here becomes element 0 of ListObjectsDrawImpl. Both SetPosition
            // implementations cast that element and change its centre and default brush, so it has
            // to stay first.
            CObjectDrawPrimitiveRectangle a = new CObjectDrawPrimitiveRectangle(1, new CLocalCoordinate(0, 0), new CLocalCoordinate(16, 0), 16, new SolidBrush(Color.Gray), new SolidBrush(Color.DarkGreen), bScalable);
            pDrawImplementation = new CDrawImplementation();
            pDrawImplementation.AddObjectDrawImpl(a);

        }

        #endregion Constructors 

        #region Methods (3) 

        /// <summary>
        /// For example, a fix at 12:02 with _DBTimeNow at 12:05 is 3 minutes old, which exceeds the
        /// window, so the result is NoActual and the marker turns gray. A point with no time is
        /// also NoActual and clears the stored time.
        /// </summary>
        public virtual _e_StatusGPSCoords SetPosition(GeoPoint _pPosition, DateTime? _dtTime, DateTime _DBTimeNow)
        {
            if (_pPosition == null)
                eStatusGPSCoords = _e_StatusGPSCoords.None;
            else if (_pPosition == null)
                eStatusGPSCoords = _e_StatusGPSCoords.None;
            else if (_dtTime == null)
            {
                eStatusGPSCoords = _e_StatusGPSCoords.NoActual;
                dtTimeLastCoord = DateTime.MinValue;
            }
            else
            {
                dtTimeLastCoord = _dtTime.Value;
                if (_DBTimeNow - dtTimeLastCoord > TIME_ACTUAL_COORDS)
                    eStatusGPSCoords = _e_StatusGPSCoords.NoActual;
                else eStatusGPSCoords = _e_StatusGPSCoords.Actual;
            }

            switch (eStatusGPSCoords)
            {
                case _e_StatusGPSCoords.NoActual:
                    // The rectangle is moved only when the point changes, but the colour is set on
                    // every call.
                    if (pPosition != _pPosition)
                    {
                        pPosition = _pPosition;
                        (pDrawImplementation.ListObjectsDrawImpl[0] as CObjectDrawPrimitiveRectangle).SetCenter(pPosition);
                    }
                    (pDrawImplementation.ListObjectsDrawImpl[0].BrushDefault as SolidBrush).Color = Color.Gray;
                    break;
                case _e_StatusGPSCoords.Actual:
                    if (pPosition != _pPosition)
                    {
                        pPosition = _pPosition;
                        (pDrawImplementation.ListObjectsDrawImpl[0] as CObjectDrawPrimitiveRectangle).SetCenter(pPosition);
                    }
                    (pDrawImplementation.ListObjectsDrawImpl[0].BrushDefault as SolidBrush).Color = Color.Red;
                    break;
                // For None, both the point and the time are cleared, so Position returns null
                // afterwards.
                default:
                    pPosition = null;
                    dtTimeLastCoord = DateTime.MinValue;
                    break;
            }
            return eStatusGPSCoords;
        }


        /// <summary>
        /// A read-and-clear: a second call without a new operation returns None.
        /// </summary>
        public _e_LastOperationGPSObject GetLastOperation()
        {
            _e_LastOperationGPSObject _eRetLastOperation = eLastOperation;
            eLastOperation = _e_LastOperationGPSObject.None;
            return _eRetLastOperation;
        }

        public _e_StatusGPSCoords GetStatusGPSCoords()
        {
            try
            {
                if (pPosition == null)
                    return _e_StatusGPSCoords.None;
                if (pPosition == null)
                    return _e_StatusGPSCoords.None;

                if (dtTimeLastCoord == DateTime.MinValue)
                    return _e_StatusGPSCoords.None;
                // Measures age against the local DateTime.Now, not the database time that
                // SetPosition receives.
                if (DateTime.Now - dtTimeLastCoord > TIME_ACTUAL_COORDS)
                    return _e_StatusGPSCoords.NoActual;

                return _e_StatusGPSCoords.Actual;
            }
            catch
            {
                // Any exception while evaluating is reported as Unknown instead of being thrown.
                return _e_StatusGPSCoords.Unknown;
            }
        }
        #endregion Methods 
    }
}

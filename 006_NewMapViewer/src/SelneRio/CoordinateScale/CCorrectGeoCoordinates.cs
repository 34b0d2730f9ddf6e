/*
 * Holds a private list of CCorrectGeoCoordinates instances, which the constructor creates empty so
 * the field is not null afterwards.
 */
using System.Collections.Generic;

using SelneRio.CoordinateScale;
using SelneRio.MathLibrary;

namespace SelneRio.CoordinateScale
{
    class CCorrectGeoCoordinates
    {
        private List<CCorrectGeoCoordinates> pOriginalCoords;
        public CCorrectGeoCoordinates()
        {
            pOriginalCoords = new List<CCorrectGeoCoordinates>();
        }
    }
}

/*
 * Declares a compass direction enum and a value struct that pairs a latitude and a longitude in
 * degrees.
 */
namespace SelneRio.CoordinateScale
{
    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Направление
    /// </summary>
    public enum _e_Direction : int
    {
        /// <summary>
        /// Unknown (0) is the default, and the named directions run clockwise from North (1) to
        /// NorthWest (8), so adding 1 moves to the next point, except from 8, which has no next
        /// member.
        /// </summary>
        Unknown = 0,
        North = 1,
        NorthOst = 2,
        Ost = 3,
        SouthOst = 4,
        South = 5,
        SouthWest = 6,
        West = 7,
        NorthWest = 8
    }
    //---------------------------------------------------------------------------------------------------

    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Географическая координата в градусах
    /// </summary>
    public struct _s_GeoCoordinateDegree
    {
        /// <summary>
        /// Широта
        /// </summary>
        public _s_LatitudeDegree LatDegree;

        /// <summary>
        /// Долгота
        /// </summary>
        public _s_LongitudeDegree LonDegree;
    }
    //---------------------------------------------------------------------------------------------------
}

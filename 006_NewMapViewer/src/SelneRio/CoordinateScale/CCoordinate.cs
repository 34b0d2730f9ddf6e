/*
 * Finds the compass sector from StartCoord to FinishCoord as an _e_Direction value, and returns
 * the angle in degrees through dAngle.
 */
using System;

namespace SelneRio.CoordinateScale
{
    public class CCoordinate
    {
        /// <summary>
        /// Tolerance in decimal degrees below which a coordinate difference counts as zero.
        /// </summary>
        private static double dNull = 1e-08;

        static public _e_Direction GetDirection(CGeoCoordinate StartCoord, CGeoCoordinate FinishCoord, out double dAngle)
        {
            // Найдем дельты координат
            double dDeltaLat = FinishCoord.LatitudeDec - StartCoord.LatitudeDec;
            double dDeltaLon = FinishCoord.LongitudeDec - StartCoord.LongitudeDec;

            dAngle = 0;

            // Если разность долготы равна нулю, то точки лежат на одном медиане
            if (Math.Abs(dDeltaLon) < dNull)
            {
                // Плохая ситуация
                if (Math.Abs(dDeltaLat) < dNull)
                {
                    return _e_Direction.Unknown;
                }

                // Север или юг?
                if (dDeltaLat < 0)
                {
                    return _e_Direction.South;
                }

                return _e_Direction.North;
            }

            // Начинаем высчитывать
            double dAngleAlpha = 0.0;
            // The angle is measured counterclockwise from the positive longitude axis. Atan of
            // dLat/dLon lies in (-90°, 90°), and the branches below move it into [0°, 360°).
            double dCorner = dDeltaLat / dDeltaLon;
            try
            {
                dAngleAlpha = Math.Atan(dCorner);

                if (dDeltaLon > 0.0)
                {
                    if (dDeltaLat < 0.0)
                    {
                        // East half with a falling latitude, e.g. dLat -1 and dLon 1 give -45°,
                        // which becomes 315°.
                        dAngleAlpha = 2.0 * Math.PI + dAngleAlpha;
                    }
                }
                else
                {
                    // West half: adding 180° covers both remaining quadrants, e.g. dLat 0 and dLon
                    // -1 give 180°.
                    dAngleAlpha = Math.PI + dAngleAlpha;
                }
            }
            catch
            {
                return _e_Direction.Unknown;
            }

            // Перевод в градусы
            dAngleAlpha = dAngleAlpha * 57.2958;

            dAngle = dAngleAlpha;

            // Начинаем делить углы
            int iDirection = Convert.ToInt32(dAngleAlpha / 45.0);

            // Увеличения на единицу
            iDirection++;

            // Convert.ToInt32 rounds to the nearest value, so each sector spans 45° around a
            // multiple of 45°. For example 45° gives 1+1 = 2, and 350° gives 8+1 = 9, which folds
            // back to 1 like 0°.
            if (iDirection == 9)
            {
                iDirection = 1;  // кольцевой переход
            }

            return (_e_Direction)iDirection;
        }
    }
}

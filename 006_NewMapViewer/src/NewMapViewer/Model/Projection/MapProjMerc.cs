/*
 * Converts between geographic degrees and integer local map coordinates with a Transverse Mercator
 * (UTM-style) projection on the WGS 84 ellipsoid. Project series-expands around the zone's central
 * meridian to scaled metres, then shifts by the origin in oX, oY and scales to integers. Deproject
 * reverses the shift and scale and runs the inverse series from the footpoint latitude. With the
 * parameterless constructor the first projected point sets the origin, so call order matters.
 */
#region

using System;
using System.Drawing;
using NewMapViewer.Abstract;
using NewMapViewer.Model.VectorMap.CYVADEX.Projection;

#endregion

namespace NewMapViewer.Model.Projection
{
    public class MapProjMerc : IMapProjection
    {
        /// <summary>
        /// Zone 37 is the default below; its central meridian is -183 + 37*6 = 39 degrees.
        /// </summary>
        private const byte utmZoneOmsk = 43;
        private const byte utmZoneMoskow = 37;

        /// <summary>
        /// With oIsSet true, Project keeps this origin and never overwrites it.
        /// </summary>
        public MapProjMerc(int utmZone, int centerX, int centerY)
        {
            this.utmZone = utmZone;
            oX = centerX;
            oY = centerY;
            oIsSet = true;
        }

        /// <summary>
        /// Zone 37 with the origin unset: the first Project call sets it, and Deproject before that
        /// uses 0, 0.
        /// </summary>
        public MapProjMerc()
        {
        }

        #region IMapProjection Members

        public Point Project(GeoPoint geoPoint)
        {
            // WGS 84 semi-major and rounded semi-minor axes, in metres.
            var semimajor = 6378137.0f;
            var semiminor = 6356752.3f;

            var latRadians = (float) (((double) geoPoint.Lat*Math.PI)/180.0);
            var lonRadians = (float) (((double) geoPoint.Lng*Math.PI)/180.0);
            var originLat = UTMCentralMeridian(utmZone);

            // esq is (a²−b²)/b² times cos² of the latitude; W is the prime-vertical radius of
            // curvature a²/(b√(1+esq)).
            var esq = (float) ((float) Math.Pow(semimajor, 2) - (float) Math.Pow(semiminor, 2))/
                      (float) Math.Pow(semiminor, 2)*
                      (float) Math.Pow(Math.Cos(latRadians), 2);
            var W = (float) Math.Pow(semimajor, 2)/(semiminor*(float) Math.Sqrt(1 + esq));
            var tann = (float) Math.Tan(latRadians);
            var tan2 = tann*tann;

            var lonMinusOrigin = lonRadians - originLat;

            // Series factors in tan² and esq: numA, numC and numE feed the easting, numB, numD and
            // numF the northing.
            var numA = 1 - tan2 + esq;
            var numB = 5.0f - tan2 + 9*esq + 4.0f*(esq*esq);
            var numC = 5.0f - 18*tan2 + tan2*tan2 + 14.0f*esq - 58.0f*tan2*esq;
            var numD = 61 - 58*tan2 + tan2*tan2 + 270*esq - 330*tan2*esq;
            var numE = 61.0f - 479*tan2 + 179.0f*(tan2*tan2) - tan2*tan2*tan2;
            var numF = 1385 - 3111*tan2 + 543*(tan2*tan2) - tan2*tan2*tan2;

            var xW =
                W*(float) Math.Cos(latRadians)*lonMinusOrigin +
                ((W/6.0f)*((float) Math.Pow(Math.Cos(latRadians), 3))*numA*
                 (float) Math.Pow(lonMinusOrigin, 3.0)) +
                ((W/120.0f)*(float) Math.Pow(Math.Cos(latRadians), 5)*numC*
                 (float) Math.Pow(lonMinusOrigin, 5.0)) +
                ((W/5040.0f)*((float) Math.Pow(Math.Cos(latRadians), 7))*numE*
                 (float) Math.Pow(lonMinusOrigin, 7.0));

            // Northing is the meridian arc plus even-power terms, so before scaling a point on the
            // central meridian gets exactly ArcLengthOfMeridian of its latitude.
            var yW =
                ArcLengthOfMeridian(latRadians) +
                ((tann/2.0f)*W*(float) Math.Pow(Math.Cos(latRadians), 2)*
                 (float) Math.Pow(lonMinusOrigin, 2.0)) +
                ((tann/24.0f)*W*((float) Math.Pow(Math.Cos(latRadians), 4))*numB*
                 (float) Math.Pow(lonMinusOrigin, 4.0)) +
                ((tann/720.0f)*W*((float) Math.Pow(Math.Cos(latRadians), 6))*numD*
                 (float) Math.Pow(lonMinusOrigin, 6.0)) +
                ((tann/40320.0f)*W*((float) Math.Pow(Math.Cos(latRadians), 8))*numF*
                 (float) Math.Pow(lonMinusOrigin, 8.0));

            // UTM central scale factor.
            xW *= 0.9996f;
            yW *= 0.9996f;

            try
            {
                // The first point projected becomes the origin in centimetres and so lands at X =
                // 0.
                if (!oIsSet)
                {
                    oX = Convert.ToInt32(xW*100.0f);
                    oY = Convert.ToInt32(yW*100.0f);
                    oIsSet = true;
                }
                // A point too far from the origin for the local units overflows into the catch below.
                var resultX = checked((Convert.ToInt32(xW*100.0f) - oX)*10);
                var resultY = checked((Convert.ToInt32(yW*100.0f) + oY)*10);
                return new Point(resultX, resultY);
            }
            catch
            {
                // Any exception yields (0, 0), which callers cannot tell apart from a real point
                // there.
                return Point.Empty;
            }
        }

        /// <summary>
        /// Meridian arc in metres from the equator to phi (radians), a series in n = (a−b)/(a+b)
        /// weighting sin 2phi to sin 8phi; phi = 0 gives 0.
        /// </summary>
        private float ArcLengthOfMeridian(float phi)
        {
            const float a = 6378137.0f;
            const float b = 6356752.3f;
            float alpha, beta, gamma, delta;
            float n = (a - b)/(a + b);
            var tretii = (a + b)/2*(1 + (float) Math.Pow(n, 2.0)/4.0f + (float) (Math.Pow(n, 4)/64.0f));
            alpha = -3.0f*n/2.0f + 9.0f*(float) Math.Pow(n, 3)/16.0f - 3.0f*(float) Math.Pow(n, 5)/32.0f;
            beta = 15.0f*(float) Math.Pow(n, 2)/16.0f - 15.0f*(float) Math.Pow(n, 4)/32.0f;
            gamma = -35.0f*(float) Math.Pow(n, 3)/48.0f + 105.0f*(float) Math.Pow(n, 5)/256.0f;
            delta = 315.0f*(float) Math.Pow(n, 4)/512.0f;

            return (tretii*(phi + alpha*(float) Math.Sin(2*phi) + beta*(float) Math.Sin(4*phi) +
                            gamma*(float) Math.Sin(6*phi) + delta*(float) Math.Sin(8*phi)));
        }

        public GeoPoint Deproject(Point local)
        {
            /*IMPORTANT! lat и lon — градусы*/
            float semimajor = 6378137.0f;
            float semiminor = 6356752.3f;

            // Integer division drops the last digit, and local Y is negated; e.g. local (1230,
            // −4560) with oX = 100, oY = 50 gives x = 223, y = 406.
            float x = local.X/10 + oX;
            float y = -local.Y/10 - oY;

            // Dividing by 99.96 converts centimetres to metres and removes the 0.9996 factor: 223
            // becomes about 2.231.
            x /= 99.96f;
            y /= 99.96f;

            var originLat = UTMCentralMeridian(utmZone);

            var latRadians = FootpointLatitude(y);

            var esq = (float)
                      ((Math.Pow(semimajor, 2) - Math.Pow(semiminor, 2))/Math.Pow(semiminor, 2));
            // n here is the cosine of the footpoint latitude.
            float n = (float) Math.Cos(latRadians);
            var dopEsq = esq*(n*n);

            var W = (float) Math.Pow(semimajor, 2)/(semiminor*(float) Math.Sqrt(1.0f + dopEsq));

            // temp gains a factor W after each coefficient, so hat divides by W, hatA by 2W², and
            // so on up to hatG by 40320W⁸; moving any temp *= W shifts every later power.
            var temp = W;

            var tann = (float)Math.Tan(latRadians);
            var tan2 = tann * tann;
            var tan4 = tan2 * tan2;

            var hat = 1/(temp*n);
            temp *= W;

            var hatA = tann/(2*temp);
            temp *= W;

            var hatB = 1/(6*temp*n);
            temp *= W;

            var hatC = tann/(24*temp);
            temp *= W;

            var hatD = 1/(120*temp*n);
            temp *= W;

            var hatE = tann/(720*temp);
            temp *= W;

            var hatF = 1/(5040*temp*n);
            temp *= W;

            var hatG = tann/(40320*temp);

            // NAmpl, NAmpl2, NAmpl4 and NAmpl6 feed the latitude; the odd-numbered ones feed the
            // longitude.
            var NAmpl = -1-dopEsq;
            var NAmpl1 = -1-2*tan2-dopEsq;
            var NAmpl2 = 5+3*tan2+6*dopEsq-6*tan2*dopEsq-3*(dopEsq*dopEsq)-9*tan2*(dopEsq*dopEsq);
            var NAmpl3 = 5+28*tan2+24*tan4+6*dopEsq+8*tan2*dopEsq;
            var NAmpl4 = -61-90*tan2-45*tan4-107*dopEsq+162*tan2*dopEsq;
            var NAmpl5 = -61-662*tan2-1320*tan4-720*(tan4*tan2);
            var NAmpl6 = 1385+3633*tan2+4095*tan4+1575*(tan4*tan2);

            // Even powers of x correct the footpoint latitude; odd powers, added to the central
            // meridian, give the longitude, both in radians.
            var lat = latRadians + hatA*NAmpl*(x*x) + hatC*NAmpl2*Math.Pow(x,4) + hatE*NAmpl4*Math.Pow(x,6) + hatG*NAmpl6*Math.Pow(x,8);
            var lon = originLat + hat*x + hatB*NAmpl1*Math.Pow(x,3) + hatD*NAmpl3*Math.Pow(x,5) + hatF*NAmpl5*Math.Pow(x,7);

            var resLat = lat*180/Math.PI;
            lon = lon*180/Math.PI;

            return new GeoPoint(resLat, lon);
        }

        #endregion

        /// <summary>
        /// Zone 43 gives -183 + 258 = 75 degrees, returned in radians.
        /// </summary>
        private float UTMCentralMeridian(int _iZone)
        {
            return DegToRad(-183 + _iZone*6);
        }

        private float DegToRad(float deg)
        {
            return deg/180.0f*(float) Math.PI;
        }

        /// <summary>
        /// Inverts ArcLengthOfMeridian: y divided by the same arc factor gives y1, then sine
        /// corrections give the latitude in radians; y = 0 gives 0.
        /// </summary>
        private float FootpointLatitude(float y)
        {
            float alpha, beta, gamma, delta, epsilon, n;
            var semimajor = 6378137.0f;
            var semiminor = 6356752.3f;

            n = (semimajor - semiminor)/(semimajor + semiminor);
            alpha = (semimajor + semiminor)/2.0f*(1.0f + (float) Math.Pow(n, 2.0)/4 + (float) Math.Pow(n, 4.0)/64);
            var y1 = y/alpha;

            beta = 3.0f*n/2.0f + -27.0f*(float) Math.Pow(n, 3.0)/32.0f + 269.0f*(float) Math.Pow(n, 5.0)/512.0f;
            gamma = 21.0f*(float) Math.Pow(n, 2.0)/16.0f + -55.0f*(float) Math.Pow(n, 4.0)/32.0f;
            delta = 151.0f*(float) Math.Pow(n, 3.0)/96.0f + -417.0f*(float) Math.Pow(n, 5.0)/128.0f;
            epsilon = 1097.0f*(float) Math.Pow(n, 4.0)/512.0f;

            return y1 + (beta*(float) Math.Sin(2.0f*y1) + gamma*(float) Math.Sin(4.0f*y1) +
                         delta*(float) Math.Sin(6.0f*y1) + epsilon*(float) Math.Sin(8.0f*y1));
        }

        /// <summary>
        /// Origin in centimetres of scaled easting and northing.
        /// </summary>
        private int oX;
        private int oY;
        private bool oIsSet;

        private int utmZone = utmZoneMoskow;
    }
}

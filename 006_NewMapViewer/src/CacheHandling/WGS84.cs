/*
 * Converts between longitude/latitude in degrees and fractional tile positions at a zoom level,
 * for a grid of 256-pixel tiles. The forward y formula is ellipsoidal. The inverse method reverses
 * that y mapping with the same constants and then recovers latitude through a sine series.
 */
using System;
using System.Drawing;

namespace CacheHandling
{
    class WGS84
    {
        public static PointF ConvertGeoCoordToTilePos(float longitude, float latitude, int level)
        {
            double b = latitude * Math.PI / 180.0;
            double a = 6378137.0;
            double e = 0.0818191908426;

            double nomx = Math.Tan(Math.PI/4.0 + b/2.0);
            double denx = Math.Pow(Math.Tan(Math.PI/4.0 + Math.Asin(e*Math.Sin(b))/2.0), e);
            double x =  nomx / denx;
            // The 256 factors cancel, leaving (longitude + 180) / 360 * 2^level; longitude 0 at
            // level 1 gives tile x 1.0.
            double resx = (longitude + 180.0) / 360.0 * (256 * Math.Pow(2, level)) / 256.0;

            // At latitude 0 both tangents equal 1, so the log term is zero and resy is just the
            // constant term divided by 2^(23 - level) and by 256.
            double resy = (20037508.342789 - a * Math.Log(x)) * 53.5865938 / Math.Pow(2, 23 - level) / 256;
            return new PointF((float)resx, (float)resy);
        }

        public static PointF ConvertTilePosToGeoCoord(int tileCoordX, int tileCoordY, int level)
        {
            double a = 6378137.0;
            double k1 = 0.00335655146887969;
            double k2 = 0.00000657187271079536;
            double k3 = 0.00000001764564338702;
            double k4 = 0.00000000005328478445;

            // Uses the tile's top-left pixel, so the result is the tile's north-west corner.
            int x = tileCoordX * 256;
            int y = tileCoordY * 256;
            double mercY = 20037508.342789 - y * Math.Pow(2, 23 - level) / 53.5865938;
            // mercPhi is a first latitude estimate in radians; the sine series below corrects it
            // and converts it to degrees.
            double mercPhi = Math.PI / 2 - 2 * Math.Atan(1 / Math.Exp(mercY / a));
            
            var wgsPoint_Lat = (mercPhi +
                                k1*Math.Sin(2*mercPhi) +
                                k2*Math.Sin(4*mercPhi) +
                                k3*Math.Sin(6*mercPhi) +
                                k4*Math.Sin(8*mercPhi))*180/Math.PI;

            var wgsPoint_Lon = (360.0*x/(256*Math.Pow(2, level)) - 180);
            // Wraps x beyond the grid: tile 3 at level 1 gives 540 - 180 = 360, which becomes 0.
            if (wgsPoint_Lon > 180)
            {
                wgsPoint_Lon -= 360;
            }
            
            return new PointF((float)wgsPoint_Lon, (float)wgsPoint_Lat);
        }
    }
}

/*
 * Holds one polygon ring as a PointD array; the constructor stores the array reference exactly as
 * given.
 */
namespace WellKnow
{
    public class LinearRing
    {
        public PointD[] Points { get; private set; }//x: latitude y:longitude

        public LinearRing(PointD[] points)
        {
            this.Points = points;
        }
    }
}

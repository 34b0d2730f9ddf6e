namespace WellKnow
{
    /// <summary>
    /// A coordinate pair in double precision, as read from or written to WKT/WKB.
    /// </summary>
    public struct PointD
    {
        public double X { get; set; }

        public double Y { get; set; }

        public PointD(double x, double y)
        {
            X = x;
            Y = y;
        }
    }
}

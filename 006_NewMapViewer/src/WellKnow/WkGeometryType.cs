namespace WellKnow
{
    /// <summary>
    /// Identifies well-known geometry type encodings.
    /// </summary>
    public enum WkGeometryType : uint
    {
        POINT = 1,
        LINESTRING = 2,
        POLYGON = 3,
        MULTIPOINT = 4,
        MULTILINESTRING = 5,
        MULTIPOLYGON = 6,
        GEOMETRYCOLLECTION = 7
    }
}

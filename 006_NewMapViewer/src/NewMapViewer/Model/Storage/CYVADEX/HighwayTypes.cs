namespace NewMapViewer.Model.Storage.CYVADEX
{
    /// <summary>
    /// Stored as a byte; values are fixed, and Street is 15.
    /// </summary>
    public enum HighwayTypes : byte
    {
        Taurus = 0,
        Pegas = 1,
        Undefined = 2,
        UndefinedRiver = 3,
        Jupiter = 4,
        SubTaurus = 5,
        SaturnSunPlus = 6,
        SubPegas = 7,
        SaturnSun = 8,
        SubUpper = 9,
        CategoryNotDefined = 10,
        Lane = 11,
        ForestRoad = 12,
        StreetSpecial = 13,
        StreetGlobal = 14,
        Street = 15
    }
}

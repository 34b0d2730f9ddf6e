namespace NewMapViewer.Model.Storage.CYVADEX
{
    /// <summary>
    /// Stored as a byte; values are fixed, and Null is 15.
    /// </summary>
    public enum HighwayTypes : byte
    {
        Motorway = 0,
        Motorway_link = 1,
        Trunk = 2,
        Trunk_link = 3,
        Primary = 4,
        Primary_link = 5,
        Secondary = 6,
        Secondary_link = 7,
        Tertiary = 8,
        Tertiary_link = 9,
        Living_street = 10,
        Residential = 11,
        Unclassified = 12,
        Service = 13,
        Track = 14,
        Null = 15
    }
}

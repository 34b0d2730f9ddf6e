namespace cyvadex.core.Enums
{
    public enum EnumBuildingType 
    {
        /// <summary>
        /// None = 0 is the default when no building type is set.
        /// </summary>
        None = 0,

        Panel = 1,

        Brick = 2,

        Private = 3,

        Kotedzh = 4,

        Wooden = 5,

        Hostel = 6
        // 002's order entry and top panel
        , Apartment, STATE_HOUSE
    }

    public enum EnumAddressBuildingTitleType
    {
        /// <summary>
        /// None = 0 means a building with no title type.
        /// </summary>
        None = 0,

        Korpus = 1,

        Stroenie = 2
    }

    public enum EnumAreaType
    {
        /// <summary>
        /// None = 0 is the default area type.
        /// </summary>
        None = 0,

        Stand = 1,

        District = 2,

        /// <summary>
        /// A part of a district (its ParentAreaId is the district).
        /// </summary>
        Region = 3
        // 002's order entry and top panel
        , CITY
    }
}

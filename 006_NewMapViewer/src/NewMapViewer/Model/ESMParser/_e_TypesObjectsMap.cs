/*
 * Map object categories with explicit values 0 to 7, and Unknown set to -1.
 */
namespace NewMapViewer.Model.ESMParser
{
    public enum _e_TypesObjectsMap
    {
        Unknown = -1,
        Building = 0,
        Area = 1,    //Полигон
        Street = 2,
        Building2GIS = 3,
        TextLabel = 4,
        GPSObject = 5,
        GPSDriver = 6,
        RoadPiece = 7
    }
}

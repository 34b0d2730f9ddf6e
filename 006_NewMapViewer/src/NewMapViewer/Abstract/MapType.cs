/*
 * Names the map source kinds: one vector format and three tile sources.
 */
namespace NewMapViewer.Abstract
{
    public enum MapType
    {
        VectorESM,
        TileYandex,
        TileGoogle,
        TileOpenstreet
    }
}

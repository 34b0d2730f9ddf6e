/*
 * Pairs a tile's image bytes with its quadkey id and map id; instances come from Create because
 * the constructor is protected.
 */
namespace CacheHandling
{
    public class Tile
    {
        protected Tile(byte[] tileBytes, string tileId, string mapId)
        {
            TileBytes = tileBytes;
            TileId = tileId;
            MapId = mapId;
        }

        public static Tile Create(byte[] tileBytes, string tileId, string mapId)
        {
            return new Tile(tileBytes, tileId, mapId);
        }

        public byte[] TileBytes { get; private set; }
        public string TileId { get; private set; }
        public string MapId { get; private set; }
    }
}

using System.Drawing;

namespace CacheHandling
{
    ///<summary>
    /// Basic interface to work with know anything.
    /// Provides paths (URLs), sizes, identifications
    ///</summary>
    public interface IMapProvider
    {
        /// <summary>
        /// Max level available for current map
        /// </summary>
        int MaxLevel { get; }

        /// <summary>
        /// Maximum latitude available for this map
        /// </summary>
        float MaxLatitude { get; }

        /// <summary>
        /// Maximum longitude available for this map
        /// </summary>
        float MaxLongitude { get; }

        /// <summary>
        /// Minimum latitude available for this map
        /// </summary>
        float MinLatitude { get; }

        /// <summary>
        /// Gets a tile from Internet and returns its bytes
        /// </summary>
        ///<returns>
        /// if everything is ok returns tile bytes
        /// otherwise returns null.
        ///</returns>
        byte [] GetTileBytes(int tileCoordX, int tileCoordY, int level);

        /// <summary>
        /// Minimum longitude available for this map
        /// </summary>
        float MinLongitude { get; }

        /// <summary>
        /// Converts map coordinates (logical) to pixel locations within the tile
        /// at the given zoom level.
        /// <see cref="Projections.IPlace.GetGeoCoordinatesAtPixel "/>.
        /// </summary>
        /// <param name="longitude">longitude value of geocoordinate</param>
        /// <param name="latitude">latitude value of geocoordinate</param>
        /// <param name="level">
        ///  level width must be filled by values from 0 to <see cref="MaxLevel"/>
        /// </param>
        ///<returns>
        ///if everything is ok returns pixel,
        ///otherwise exception is thrown.
        ///</returns>
        PointF ConvertGeoCoordToTilePos(
                   float longitude,
                   float latitude,
                   int level
               );


        /// <summary>
        /// Converts pixel locations within the tile to map coordinates (physical).
        /// <see cref="Projections.TileXYPlace.Origin(int)"/>.
        /// </summary>
        /// <param name="tileCoordX">tile coord value of tilePos X-coordinate</param>
        /// <param name="tileCoordY">tile coord value of tilePos Y-coordinate</param>
        /// <param name="level">
        ///  level width must be filled by values from 0 to <see cref="MaxLevel"/>
        /// </param>
        ///<returns>
        ///if everything is ok returns point,
        ///otherwise exception is thrown.
        ///</returns>
        PointF ConvertTilePosToGeoCoord(
                      int tileCoordX,
                      int tileCoordY,
                      int level
                  );

        /// <summary>
        /// identification key of map
        /// </summary>
        string MapId { get; }
    }
}

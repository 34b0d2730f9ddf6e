/*
 * Holds a mutable rectangle as four floats; CacheFunctions fills it with whole tile indices,
 * top-left inclusive and bottom-right exclusive.
 */
namespace CacheHandling
{
    /// <summary>
    /// Refers to pixel coordinates for tiles
    /// </summary>
    internal class Coordinates
    {
        public float TopLeftX { get; set; }
        public float TopLeftY { get; set; }
        public float BottomRightX { get; set; }
        public float BottomRightY { get; set; }

        public Coordinates(float topLeftX, float topLeftY, float bottomRightX, float bottomRightY)
        {
            TopLeftX = topLeftX;
            TopLeftY = topLeftY;
            BottomRightX = bottomRightX;
            BottomRightY = bottomRightY;
        }
    }
}

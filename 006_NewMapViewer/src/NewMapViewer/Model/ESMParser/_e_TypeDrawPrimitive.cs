/*
 * Kinds of drawing primitive. Unknown is -1, so Line starts at 0.
 */
namespace NewMapViewer.Model.ESMParser
{
    public enum _e_TypeDrawPrimitive
    {
        Unknown = -1,
        Line,
        Polyline,
        Polygon,
        Rectangle,
        RectangleAngle,
        TextLabel,
        Ellipse
    }
}

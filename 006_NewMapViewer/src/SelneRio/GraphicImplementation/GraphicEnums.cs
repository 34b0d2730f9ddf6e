/*
 * Declares the state of a line-drawing operation and the kinds of graphic primitive, each backed
 * by explicit int values.
 */
namespace SelneRio.GraphicImplementation
{
    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Текущая операция рисования линии
    /// </summary>
    public enum _e_TypeCurOperationDrawPrimitiveLine : int
    {
        /// <summary>
        /// None (0) is what a zero-initialized field holds, meaning no line is being drawn.
        /// </summary>
        None = 0,
        DrawLine = 1
    }
    //---------------------------------------------------------------------------------------------------

    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Тип графического примитива
    /// </summary>
    public enum _e_TypeDrawPrimitive : int
    {
        /// <summary>
        /// Unknown is -1, so a zero-initialized value reads as Line, not Unknown.
        /// </summary>
        Unknown = -1,
        Line = 0,
        Polyline = 1,
        Polygon = 2,
        Rectangle = 3,
        RectangleAngle = 4,
        TextLabel = 5,
        Ellipse = 6
    }
    //---------------------------------------------------------------------------------------------------
}

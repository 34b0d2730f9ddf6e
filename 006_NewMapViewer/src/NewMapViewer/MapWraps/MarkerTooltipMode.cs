/*
 * Chooses when a marker tooltip shows: on mouse over, never, or always.
 */
namespace NewMapViewer.MapWraps
{
    public enum MarkerTooltipMode
    {
        OnMouseOver,
        Never,
        Always
    }
}

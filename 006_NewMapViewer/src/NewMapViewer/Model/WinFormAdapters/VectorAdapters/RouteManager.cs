/*
 * Declares an internal RouteManager class that has no members yet.
 */
namespace NewMapViewer.Model.WinFormAdapters.VectorAdapters
{
    internal class RouteManager
    {
    }
}

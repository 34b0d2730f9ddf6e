/*
 * Holds the two Dijkstra labels CalculateRoute keeps per vertex: priority summed along the chosen
 * path and length from the start.
 */
namespace SelneRio.TransportNet
{
    public struct _s_LabelsDiekstre
    {
        public int Priority;
        public int Length;
        public _s_LabelsDiekstre(int _iPriority, int _iLength)
        {
            Priority = _iPriority;
            Length = _iLength;
        }
        public _s_LabelsDiekstre CreateCopy()
        {
            return new _s_LabelsDiekstre(Priority, Length);
        }
    }
}

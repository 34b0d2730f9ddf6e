/*
 * Implements the event interface with no callbacks of its own and keeps only a cookie field that
 * starts at 0.
 */
namespace CysaVel
{
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IGrymEvents_SinkHelper : _IGrymEvents
    {
        public int m_dwCookie;

        internal _IGrymEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }
}

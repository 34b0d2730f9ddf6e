/*
 * Declares a COM interface for a tool that exposes a string tag, a radius given as a double, and a
 * center map point, all as read-only properties. It inherits IToolBase, and only its own three
 * getters are declared here.
 */
namespace CysaVel
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [ComImport]
    [Guid("CD682230-8E2D-43BA-90F9-A00260AF9E78")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible)]
    public interface IGrymToolRadius : IToolBase
    {
        
        [DispId(0x60010000)]
        string Tag
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// The radius is a double, matching the double map coordinates of IMapPoint rather than the
        /// integer device coordinates.
        /// </summary>
        [DispId(0x60020000)]
        double Radius
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The center is returned as a map point interface pointer.
        /// </summary>
        [DispId(0x60020001)]
        CysaVel.IMapPoint CenterPoint
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}

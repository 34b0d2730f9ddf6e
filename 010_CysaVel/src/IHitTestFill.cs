/*
 * Declares a COM interface with four setters that fill in hit-test output. They take an image as a
 * raw IUnknown, a caption and a description as BSTR strings, and a device rectangle.
 */
namespace CysaVel
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [ComImport]
    [Guid("8CE46871-64F4-4B1D-B767-F635FC84EF92")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHitTestFill
    {
        
        /// <summary>
        /// The image is accepted as a plain IUnknown, so any COM object can be passed without a
        /// typed interface check in the marshaller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetImage([In] [MarshalAs(UnmanagedType.IUnknown)] object pIcon);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetCaption([In] [MarshalAs(UnmanagedType.BStr)] string bsCaption);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetDescription([In] [MarshalAs(UnmanagedType.BStr)] string bsDescription);
        
        /// <summary>
        /// Takes an integer device rectangle, such as one from CreateDevRect.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetRect([In] [MarshalAs(UnmanagedType.Interface)] CysaVel.IDevRect pRect);
    }
}

/*
 * Declares a COM plugin contract with two members. Initialize receives the root Grym object and a
 * base-view thread interface; Terminate takes no arguments.
 */
namespace CysaVel
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [ComImport]
    [Guid("1FA777FF-10EF-434B-A735-99C6BFEB06D1")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible)]
    public interface IGrymPlugin
    {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Initialize([In] [MarshalAs(UnmanagedType.Interface)] CysaVel.Grym pRoot, [In] [MarshalAs(UnmanagedType.Interface)] CysaVel.IBaseViewThread pBaseView);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Terminate();
    }
}

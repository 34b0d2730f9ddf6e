/*
 * Declares a COM interface for a layer with a readable and writable VisibleState flag and a
 * CheckVisible query. CheckVisible takes an integer scale and a device type.
 */
namespace CysaVel
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [ComImport]
    [Guid("8F09FECA-F4EB-47EE-9EC1-23092F13025C")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILayer
    {
        
        [DispId(0x60010000)]
        bool VisibleState
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The setter takes its own vtable slot right after the getter, so the two must stay in
            // this order.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CheckVisible([In] int nScale, [In] CysaVel.DeviceType nType);
    }
}

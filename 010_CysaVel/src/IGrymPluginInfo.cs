/*
 * Declares a COM interface with one read-only string property, XMLInfo, that yields information as
 * XML text.
 */
namespace CysaVel
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [ComImport]
    [Guid("ABFDF706-F8B1-4145-BC75-528F232321B3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible)]
    public interface IGrymPluginInfo
    {
        
        [DispId(0x60010000)]
        string XMLInfo
        {
            // The getter returns a BSTR, which the marshaller converts to a managed string.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
}

/*
 * Declares a COM interface with one method, OptionDialog, that returns a bool.
 */
namespace CysaVel
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [ComImport]
    [Guid("A8098FA0-A4BD-433E-93A6-BD05A1C6F288")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible)]
    public interface IGrymPluginOptions
    {
        
        /// <summary>
        /// In COM interop a bool return is marshalled as VARIANT_BOOL by default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool OptionDialog();
    }
}

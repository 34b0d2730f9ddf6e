/*
 * Declares the dispatch event interface of a callout tab, which reports an action named by a
 * string and the tab's destruction, with a delegate for each.
 */
#pragma warning disable 1591

namespace CysaVel
{
    using System;
    using System.Runtime.InteropServices;
    
    [ComImport()]
    [Guid("5FB3D6E9-48DD-4A7B-B049-5E9C5FA51CF8")]
    [TypeLibType(((short)4096))]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _ICalloutTabEvents
    {
        
        /// <summary>
        /// The action id arrives as a BSTR and is marshalled to a .NET string before handlers run.
        /// </summary>
        [PreserveSig()]
        [DispId(1)]
        void OnAction([In()] [MarshalAs(UnmanagedType.BStr)] string bsActionID);
        
        [PreserveSig()]
        [DispId(2)]
        void OnDestroyed();
    }

    [ComVisible(false)]
    public delegate void _ICalloutTabEvents_OnActionEventHandler([In()] [MarshalAs(UnmanagedType.BStr)] string bsActionID);

    [ComVisible(false)]
    public delegate void _ICalloutTabEvents_OnDestroyedEventHandler();
}
// END OF FILE

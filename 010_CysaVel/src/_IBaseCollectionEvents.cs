/*
 * Declares the dispatch event interface raised when a collection changes, plus a matching delegate
 * type for handlers of that single event with no arguments.
 */
#pragma warning disable 1591

namespace CysaVel
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport()]
    [Guid("98E734EB-E693-402E-807B-FBDC6FE183BA")]
    [TypeLibType(((short)4096))]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IBaseCollectionEvents
    {
        
        [PreserveSig()]
        [DispId(1)]
        void OnCollectionChanged();
    }

    [ComVisible(false)]
    public delegate void _IBaseCollectionEvents_OnCollectionChangedEventHandler();
}
// END OF FILE

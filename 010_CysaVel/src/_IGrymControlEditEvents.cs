/*
 * Declares the dispatch event interface of an edit control, which signals text changes and key
 * presses, and the delegate types that .NET handlers use for each.
 */
#pragma warning disable 1591

namespace CysaVel
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport()]
    [Guid("5CE773A6-9501-4ECB-B98E-66E9D70E0085")]
    [TypeLibType(((short)4096))]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IGrymControlEditEvents
    {
        
        [PreserveSig()]
        [DispId(1)]
        void OnEditChanged();
        
        /// <summary>
        /// This key-down event has the same shape as in the combo box interfaces: a character code
        /// and an IStatusFeedback pointer.
        /// </summary>
        [PreserveSig()]
        [DispId(2)]
        void OnKeyDown([In()] int nChar, [In()] [MarshalAs(UnmanagedType.Interface)] IStatusFeedback pHandled);
    }

    [ComVisible(false)]
    public delegate void _IGrymControlEditEvents_OnEditChangedEventHandler();

    [ComVisible(false)]
    public delegate void _IGrymControlEditEvents_OnKeyDownEventHandler([In()] int nChar, [In()] [MarshalAs(UnmanagedType.Interface)] IStatusFeedback pHandled);
}
// END OF FILE

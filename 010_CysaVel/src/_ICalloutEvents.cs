/*
 * Declares the dispatch event interface of a callout, which fires when the callout closes and when
 * a button action occurs, with a delegate type for each event.
 */
#pragma warning disable 1591

namespace CysaVel
{
    using System;
    using System.Runtime.InteropServices;
    
    [ComImport()]
    [Guid("5F45AD9C-B2F8-4DC8-8F66-A064E900FFDB")]
    [TypeLibType(((short)4096))]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _ICalloutEvents
    {
        
        [PreserveSig()]
        [DispId(1)]
        void OnClose();
        
        /// <summary>
        /// The button is reported only by an integer index, under DispId 2, which must match the
        /// source.
        /// </summary>
        [PreserveSig()]
        [DispId(2)]
        void OnButtonAction([In()] int nIndex);
    }

    [ComVisible(false)]
    public delegate void _ICalloutEvents_OnButtonActionEventHandler([In()] int nIndex);

    [ComVisible(false)]
    public delegate void _ICalloutEvents_OnCloseEventHandler();
}
// END OF FILE

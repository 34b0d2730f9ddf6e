/*
 * Declares the dispatch event interface of a view frame. It reports activation, deactivation and
 * view-mode changes before and after they happen, with one delegate type per event for .NET
 * handlers.
 */
#pragma warning disable 1591

namespace CysaVel
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The interface is dispatch-based: the source calls these methods by DispId, so the ids, not
    /// the order of declaration, must match the native event interface.
    /// </summary>
    [ComImport()]
    [Guid("7C158590-5DAF-48D6-BC86-B267F5E8935B")]
    [TypeLibType(((short)4096))]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IBaseViewFrameEvents
    {
        
        [PreserveSig()]
        [DispId(1)]
        void OnActivate();
        
        [PreserveSig()]
        [DispId(2)]
        void OnDeactivate();
        
        /// <summary>
        /// Both view-mode events pass the new mode, not the previous one.
        /// </summary>
        [PreserveSig()]
        [DispId(3)]
        void OnBeforeViewModeChange([In()] CysaVel.BaseFrameViewMode nNewViewMode);
        
        [PreserveSig()]
        [DispId(4)]
        void OnAfterViewModeChange([In()] CysaVel.BaseFrameViewMode nNewViewMode);
    }

    [ComVisible(false)]
    public delegate void _IBaseViewFrameEvents_OnActivateEventHandler();

    /// <summary>
    /// Each delegate's parameters match those of its event method, so a handler can be attached to
    /// the event of the same name.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IBaseViewFrameEvents_OnAfterViewModeChangeEventHandler([In()] CysaVel.BaseFrameViewMode nNewViewMode);

    [ComVisible(false)]
    public delegate void _IBaseViewFrameEvents_OnBeforeViewModeChangeEventHandler([In()] CysaVel.BaseFrameViewMode nNewViewMode);

    [ComVisible(false)]
    public delegate void _IBaseViewFrameEvents_OnDeactivateEventHandler();
}
// END OF FILE

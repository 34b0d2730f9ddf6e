/*
 * Declares the dispatch event interface of a combo box control. It covers text edits, selection
 * changes, the dropdown opening and closing, and key presses, with one delegate type per event.
 */
#pragma warning disable 1591

namespace CysaVel
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport()]
    [Guid("B80D4D83-8141-43A6-9DEC-9D0AC0777583")]
    [TypeLibType(((short)4096))]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IGrymControlComboBoxEvents
    {
        
        /// <summary>
        /// Unlike the auto-suggest combo box, OnSelChanged here carries no item data, and the
        /// DispIds are numbered in a different order.
        /// </summary>
        [PreserveSig()]
        [DispId(1)]
        void OnEditChanged();
        
        [PreserveSig()]
        [DispId(2)]
        void OnSelChanged();
        
        [PreserveSig()]
        [DispId(3)]
        void OnDropDown();
        
        [PreserveSig()]
        [DispId(4)]
        void OnCloseUp();
        
        /// <summary>
        /// OnKeyDown has the same signature as in the other control event interfaces, so one
        /// handler method can serve them all, though each interface needs its own delegate type.
        /// </summary>
        [PreserveSig()]
        [DispId(5)]
        void OnKeyDown([In()] int nChar, [In()] [MarshalAs(UnmanagedType.Interface)] IStatusFeedback pHandled);
    }

    [ComVisible(false)]
    public delegate void _IGrymControlComboBoxEvents_OnCloseUpEventHandler();

    [ComVisible(false)]
    public delegate void _IGrymControlComboBoxEvents_OnDropDownEventHandler();

    [ComVisible(false)]
    public delegate void _IGrymControlComboBoxEvents_OnEditChangedEventHandler();

    [ComVisible(false)]
    public delegate void _IGrymControlComboBoxEvents_OnKeyDownEventHandler([In()] int nChar, [In()] [MarshalAs(UnmanagedType.Interface)] IStatusFeedback pHandled);

    [ComVisible(false)]
    public delegate void _IGrymControlComboBoxEvents_OnSelChangedEventHandler();
}
// END OF FILE

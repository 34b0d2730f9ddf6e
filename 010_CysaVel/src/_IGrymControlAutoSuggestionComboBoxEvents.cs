/*
 * Declares the dispatch event interface of an auto-suggest combo box control. Selection changes
 * deliver item data as a VARIANT, key presses come with a feedback object, and text edits are
 * signalled with no data.
 */
#pragma warning disable 1591

namespace CysaVel
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport()]
    [Guid("44B559CF-9019-42D9-BD8C-7F163CD0A4B5")]
    [TypeLibType(((short)4096))]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IGrymControlAutoSuggestionComboBoxEvents
    {
        
        /// <summary>
        /// varItemData is a VARIANT, so handlers receive it as object and must cast it to the type
        /// the control stored.
        /// </summary>
        [PreserveSig()]
        [DispId(1)]
        void OnSelChanged([In()] [MarshalAs(UnmanagedType.Struct)] object varItemData);
        
        /// <summary>
        /// The method returns void, so pHandled, an IStatusFeedback interface pointer, is the
        /// handler's only way to pass something back to the control.
        /// </summary>
        [PreserveSig()]
        [DispId(2)]
        void OnKeyDown([In()] int nChar, [In()] [MarshalAs(UnmanagedType.Interface)] IStatusFeedback pHandled);
        
        [PreserveSig()]
        [DispId(3)]
        void OnEditChanged();
    }

    [ComVisible(false)]
    public delegate void _IGrymControlAutoSuggestionComboBoxEvents_OnEditChangedEventHandler();

    [ComVisible(false)]
    public delegate void _IGrymControlAutoSuggestionComboBoxEvents_OnKeyDownEventHandler([In()] int nChar, [In()] [MarshalAs(UnmanagedType.Interface)] IStatusFeedback pHandled);

    [ComVisible(false)]
    public delegate void _IGrymControlAutoSuggestionComboBoxEvents_OnSelChangedEventHandler([In()] [MarshalAs(UnmanagedType.Struct)] object varItemData);
}
// END OF FILE

/*
 * Declares the COM interface of a text symbol that extends ISymbol with a font, a color and a call
 * that draws a string at device coordinates.
 */
#pragma warning disable 1591

namespace CysaVel
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM interop does not carry inherited members into this vtable, so the four ISymbol members
    /// are declared again with new, first and in ISymbol's order, to fill the base slots;
    /// reordering them shifts every later slot.
    /// </summary>
    [ComImport()]
    [Guid("37D82F27-E9A0-4FFD-BA9B-C843BCD8E7F0")]
    [TypeLibType(((short)384))]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITextSymbol : ISymbol
    {
        
        new void Draw([In()] [MarshalAs(UnmanagedType.Interface)] IMapDevice pDevice, [In()] [MarshalAs(UnmanagedType.Struct)] object vtPoints, [Optional()] [In()] [MarshalAs(UnmanagedType.Struct)] object vtParts, [Optional()] [In()] [MarshalAs(UnmanagedType.Struct)] object vtAdditionalData);
        
        new void DrawSample([In()] [ComAliasName("stdole.OLE_HANDLE")] int hDC, [In()] [MarshalAs(UnmanagedType.Interface)] IDevRect pDevRect);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        new ISymbol CloneHighlighted([In()] [ComAliasName("stdole.OLE_COLOR")] uint clrHightlight);
        
        new bool IsPointInside([In()] [MarshalAs(UnmanagedType.Interface)] IMapDevice pDevice, [In()] [MarshalAs(UnmanagedType.Interface)] IMapPoint pPos, [In()] [MarshalAs(UnmanagedType.Struct)] object vtPoints, [Optional()] [In()] [MarshalAs(UnmanagedType.Struct)] object vtParts, [Optional()] [In()] [MarshalAs(UnmanagedType.Struct)] object vtAdditionalData);

        /// <summary>
        /// The font is a stdole IFont COM object, passed in both directions as an interface
        /// pointer.
        /// </summary>
        [DispId(0x60020000)]
        stdole.IFont Font
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// The color is an OLE_COLOR held in a uint; the ComAliasName attributes only record that
        /// alias.
        /// </summary>
        [DispId(0x60020002)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint Color
        {
            [return: ComAliasName("stdole.OLE_COLOR")]
            get;
            [param: In()]
            [param: ComAliasName("stdole.OLE_COLOR")]
            set;
        }
        
        /// <summary>
        /// nX and nY are plain ints, while Draw takes its points as a VARIANT.
        /// </summary>
        void DrawTextSymbol([In()] [MarshalAs(UnmanagedType.Interface)] IMapDevice pDevice, [In()] int nX, [In()] int nY, [In()] [MarshalAs(UnmanagedType.BStr)] string bsText);
    }
}
// END OF FILE

/*
 * Declares the COM interface of a drawable map symbol. It renders geometry passed as VARIANTs onto
 * a map device, draws a sample into a device context, makes a highlighted copy and hit-tests a
 * point.
 */
#pragma warning disable 1591

namespace CysaVel
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport()]
    [Guid("9C07FB84-A123-437D-9023-CB592E495550")]
    [TypeLibType(((short)384))]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISymbol
    {
        
        /// <summary>
        /// vtPoints, vtParts and vtAdditionalData are marshalled as VARIANTs; the last two are
        /// marked Optional, so C# callers may leave them out.
        /// </summary>
        void Draw([In()] [MarshalAs(UnmanagedType.Interface)] IMapDevice pDevice, [In()] [MarshalAs(UnmanagedType.Struct)] object vtPoints, [Optional()] [In()] [MarshalAs(UnmanagedType.Struct)] object vtParts, [Optional()] [In()] [MarshalAs(UnmanagedType.Struct)] object vtAdditionalData);
        
        void DrawSample([In()] [ComAliasName("stdole.OLE_HANDLE")] int hDC, [In()] [MarshalAs(UnmanagedType.Interface)] IDevRect pDevRect);
        
        /// <summary>
        /// Returns a separate ISymbol instead of changing this one; the color travels as an
        /// OLE_COLOR held in a uint.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISymbol CloneHighlighted([In()] [ComAliasName("stdole.OLE_COLOR")] uint clrHightlight);
        
        /// <summary>
        /// Takes the same geometry VARIANTs as Draw, plus the device and the point to test.
        /// </summary>
        bool IsPointInside([In()] [MarshalAs(UnmanagedType.Interface)] IMapDevice pDevice, [In()] [MarshalAs(UnmanagedType.Interface)] IMapPoint pPos, [In()] [MarshalAs(UnmanagedType.Struct)] object vtPoints, [Optional()] [In()] [MarshalAs(UnmanagedType.Struct)] object vtParts, [Optional()] [In()] [MarshalAs(UnmanagedType.Struct)] object vtAdditionalData);
    }
}

// END OF FILE

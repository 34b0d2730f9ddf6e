/*
 * Lists symbol kinds as integers shared with native code; the raster marker is 0, so
 * default(SymbolType) selects it.
 */
#pragma warning disable 1591

namespace CysaVel
{
    using System;
    using System.Runtime.InteropServices;
    
    [Guid("8F64E292-C958-4D44-A5A2-676AA5A3F838")]
    public enum SymbolType
    {
        
        SymbolTypeRasterMarker = 0,
        
        SymbolTypeSimpleLine = 1,
        
        SymbolTypeSimpleFill = 2,
        
        SymbolTypeSimpleText = 3,
    }
}
// END OF FILE

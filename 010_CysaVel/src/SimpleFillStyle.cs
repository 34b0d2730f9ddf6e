/*
 * Lists fill styles as integers shared with native code. Null is 0 and is the default value, and
 * the six hatched styles take 3 through 8.
 */
#pragma warning disable 1591

namespace CysaVel
{
    using System;
    using System.Runtime.InteropServices;
    
    [Guid("460A92FD-2A2F-41F0-B111-D1E966F6AC29")]
    public enum SimpleFillStyle
    {
        
        Null = 0,
        
        Solid = 1,
        
        Pattern = 2,
        
        HatchedCross = 3,
        
        HatchedDiagCross = 4,
        
        HatchedHorizontal = 5,
        
        HatchedVertical = 6,
        
        HatchedBDiagonal = 7,
        
        HatchedFDiagonal = 8,
    }
}
// END OF FILE

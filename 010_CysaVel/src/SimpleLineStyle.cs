/*
 * Lists line dash styles as integers shared with native code; Null is 0 and is the default value.
 */
#pragma warning disable 1591

namespace CysaVel
{
    using System;
    using System.Runtime.InteropServices;
    
    [Guid("5C277C33-806B-48D3-A501-499FA5F38EB0")]
    public enum SimpleLineStyle
    {
        
        Null = 0,
        
        Solid = 1,
        
        Dot = 2,
        
        Dash = 3,
        
        DashDot = 4,
        
        DashDotDot = 5,
    }
}
// END OF FILE

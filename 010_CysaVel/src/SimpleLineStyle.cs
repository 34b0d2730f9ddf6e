#pragma warning disable 1591

namespace CysaVel
{
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Native values; zero means no line is drawn.
    /// </summary>
    [Guid("5C277C33-806B-48D3-A501-499FA5F38EB0")]
    public enum SimpleLineStyle
    {
        
        SimpleLineStyleNull = 0,
        
        SimpleLineStyleSolid = 1,
        
        SimpleLineStyleDot = 2,
        
        SimpleLineStyleDash = 3,
        
        SimpleLineStyleDashDot = 4,
        
        SimpleLineStyleDashDotDot = 5,
    }
}
// END OF FILE

/*
 * Numbers the mouse buttons passed to ITool handlers; None is 0, so default(MouseButton) means no
 * button.
 */
#pragma warning disable 1591

namespace CysaVel
{
    using System;
    using System.Runtime.InteropServices;
    
    [Guid("2DD7826D-1A23-4F64-AB69-D89F1C1FC307")]
    public enum MouseButton
    {
        
        MouseButtonNone = 0,
        
        MouseButtonLeft = 1,
        
        MouseButtonRight = 2,
        
        MouseButtonMiddle = 3,
    }
}
// END OF FILE

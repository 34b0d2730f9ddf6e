#pragma warning disable 1591

namespace CysaVel
{
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Numbers are fixed by the native library; do not reorder or renumber.
    /// </summary>
    [Guid("460A92FD-2A2F-41F0-B111-D1E966F6AC29")]
    public enum SimpleFillStyle
    {
        
        /// <summary>
        /// Zero means no fill, which is also the default value of the enum.
        /// </summary>
        SimpleFillStyleNull = 0,
        
        SimpleFillStyleSolid = 1,
        
        SimpleFillStylePattern = 2,
        
        SimpleFillStyleHatchedCross = 3,
        
        SimpleFillStyleHatchedDiagCross = 4,
        
        SimpleFillStyleHatchedHorizontal = 5,
        
        SimpleFillStyleHatchedVertical = 6,
        
        SimpleFillStyleHatchedBDiagonal = 7,
        
        SimpleFillStyleHatchedFDiagonal = 8,
    }
}
// END OF FILE

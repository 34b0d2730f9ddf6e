/*
 * Lists ribbon group kinds starting at 1, so a zero value, including default(RibbonGroupType),
 * matches no named member.
 */
#pragma warning disable 1591

namespace CysaVel
{
    using System;
    using System.Runtime.InteropServices;
    
    [Guid("6187D270-9488-4E5B-AF1A-FB00CAC34820")]
    public enum RibbonGroupType
    {
        
        RibbonGroupTypeSimple = 1,
        
        RibbonGroupTypeEx = 2,
        
        RibbonGroupTypeSearch = 3,
    }
}
// END OF FILE

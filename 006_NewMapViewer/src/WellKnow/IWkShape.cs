/*
 * A shape that reports its well-known geometry type through Type.
 */
using System;

namespace WellKnow
{
    public interface IWkShape
    {
        WkGeometryType Type { get; }
    }
}

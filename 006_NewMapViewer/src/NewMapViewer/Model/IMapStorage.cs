/*
 * Internal source for one vector map. It supplies an id, a name and a string version, an integer
 * BoundingRect, the vector overlays to render, and the projection.
 */
using System.Collections.Generic;
using NewMapViewer.Model.VectorMap.CYVADEX;
using System.Drawing;
using NewMapViewer.Model.VectorMap.CYVADEX.Projection;

namespace NewMapViewer.Model
{
    internal interface IMapStorage
    {
        string Id { get; }

        string MapName { get; }

        string MapVersion { get; }

        Rectangle BoundingRect { get; }

        List<IVectorOverlay> Overlays { get; }

        IMapProjection Projection { get; }

    }
}

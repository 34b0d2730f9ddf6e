/*
 * Internal read-only access to one loaded map's data. It provides the identity fields, a Version,
 * the main city and an Int32 UTMZone, along with road segments, building and river primitives,
 * text labels and the MapRect bounds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using NewMapViewer.Model.Storage.CYVADEX;

namespace NewMapViewer.Model
{
    internal interface IDataManager
    {
        string MapId { get; }

        string MapName { get; }

        Version MapVersion { get; }

        string MainCity { get; }

        Int32 UTMZone { get; }

        List<RoadSegment> RoadSegments { get; }

        List<Primitive> Buildings { get; }

        List<Primitive> Rivers { get; }

        List<TextLabel> TextLabels { get; }

        Rectangle MapRect { get; }
    }
}

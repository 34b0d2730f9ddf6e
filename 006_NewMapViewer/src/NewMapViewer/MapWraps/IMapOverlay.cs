/*
 * Groups markers, routes and polygons into one drawable layer that has an int Id and a visibility
 * flag. Items can be added or cleared one kind at a time, or all at once with Clear. OnRender
 * draws the layer onto a Graphics, and OverlayChanged is a parameterless change event.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace NewMapViewer.MapWraps
{
    public interface IMapOverlay 
    {
        void AddMarker(IMarker marker);
        void AddRoute(IRoute route);
        void AddPolygon(IPolygon polygon);

        IEnumerable<IMarker> Markers { get; }
        IEnumerable<IRoute> Routes { get; }
        IEnumerable<IPolygon> Polygons { get; }

        void ClearMarkers();
        void ClearRoutes();
        void ClearPolygons();
		
        bool IsVisible { get; set; }
        int Id { get; }
		
        void Clear();
        void OnRender(Graphics g);
		
        event Action OverlayChanged; 
    }
}

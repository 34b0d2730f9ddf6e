/*
 * Wraps a map marker that draws an icon at a geographic position and tells listeners when it
 * changes. The position is projected into local map coordinates when it is set. Each render turns
 * that point into a screen pixel, draws the icon with its hot point on that pixel, and stores the
 * icon's footprint back in local coordinates so Contains can hit-test later geo points. Changes to
 * visibility, position, icon and the attached tooltip are raised through ItemChanged, and a render
 * must happen before Contains can return true.
 */
namespace NewMapViewer.MapWraps.Entities {
    using NewMapViewer.Abstract;
    using NewMapViewer.MapWraps.Abstract;
    using NewMapViewer.Model.VectorMap.CYVADEX.Projection;
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    
    
    public class ImageMarker : IMarker, NewMapViewer.MapWraps.Abstract.INotifyItemChanged {
        
        /// <summary>
        /// Projection of geoPos, refreshed only through SetPosition; OnRender reads it with Y
        /// negated.
        /// </summary>
        private Point localPos = Point.Empty;
        
        /// <summary>
        /// Pixel position found in the most recent OnRender call.
        /// </summary>
        private Point screenPos = Point.Empty;
        
        /// <summary>
        /// Icon footprint in local coordinates from the most recent OnRender; it stays
        /// Rectangle.Empty, which contains no point, until the first render.
        /// </summary>
        private Rectangle localArea = Rectangle.Empty;
        
        private GeoPoint geoPos;
        
        private bool isVisible = true;
        
        private ITooltip tooltip;
        
        private IMarkerIcon markerIcon;
        
        private IMapProjection projection;
        
        /// <summary>
        /// The projection must be non-null, because SetPosition projects the starting position
        /// straight away; no ItemChanged is raised during construction.
        /// </summary>
        public ImageMarker(string id, IMapProjection projection, GeoPoint position, IMarkerIcon img) {
            this.projection = projection;
            this.Id = id;
            this.markerIcon = img;
            this.SetPosition(position);
        }
        
        public event System.Action ItemChanged;
        
        public string Id { get; private set; }
        
        public bool IsVisible {
            get {
                return this.isVisible;
            }
            set {
                // Only a real change does anything, so assigning the current value raises no
                // event.
                if ((this.isVisible != value)) {
                    this.isVisible = value;
                    // Hiding a marker whose tooltip is showing hides the tooltip too; in that
                    // branch this setter does not raise ItemChanged itself, and any notification
                    // comes through the tooltip's ItemChanged, which OnTooltipChanged forwards.
                    if (((value == false) 
                                && (this.tooltip != null) && this.tooltip.IsVisible)) {
                        this.tooltip.IsVisible = false;
                    }
                    else {
                        if ((this.ItemChanged != null)) {
                            this.ItemChanged();
                        }
                    }
                }
            }
        }
        
        public GeoPoint Position {
            get {
                return this.geoPos;
            }
            // Raises ItemChanged on every assignment, even when the new position equals the old
            // one.
            set {
                this.SetPosition(value);
                if ((this.ItemChanged != null)) {
                    this.ItemChanged();
                }
            }
        }
        
        public ITooltip Tooltip {
            get {
                return this.tooltip;
            }
            set {
                // Detaching from the previous tooltip first stops its changes from still reaching
                // this marker; assigning a tooltip raises no ItemChanged of its own.
                if ((this.tooltip != null)) {
                    this.tooltip.ItemChanged -= new System.Action(this.OnTooltipChanged);
                }
                this.tooltip = value;
                // The handler is attached only when a tooltip is assigned.
                if ((this.tooltip != null)) {
                    this.tooltip.ItemChanged += new System.Action(this.OnTooltipChanged);
                }
            }
        }
        
        public IMarkerIcon MarkerImage {
            get {
                return this.markerIcon;
            }
            set {
                this.markerIcon = value;
                if ((this.ItemChanged != null)) {
                    this.ItemChanged();
                }
            }
        }
        
        /// <summary>
        /// Projects the geo point into the same local coordinates as localArea, so the answer
        /// reflects the footprint from the most recent render.
        /// </summary>
        public bool Contains(GeoPoint geoPoint) {
            return this.localArea.Contains(this.projection.Project(geoPoint));
        }
        
        /// <summary>
        /// Example with an identity transform: localPos (100,50) gives screenPos (100,-50); a hot
        /// point (8,16) and a 16×16 icon give corners (92,-66) and (108,-50), and localArea becomes
        /// X 92, Y 66 - 16 = 50, width 16, height 16, which contains the marker's own local point.
        /// </summary>
        public void OnRender(System.Drawing.Graphics g) {
            Point[] markerPos = new Point[] {
                    new Point(this.localPos.X, -this.localPos.Y)};
            using (Matrix savedTransform = g.Transform.Clone()) {
                savedTransform.TransformPoints(markerPos);
                this.screenPos = markerPos[0];
                // Icon corners in pixels: the hot point is subtracted so that point of the image
                // sits on screenPos.
                Point[] localRectangle = new Point[] {
                        new Point((this.screenPos.X - this.markerIcon.HotPoint.X), (this.screenPos.Y - this.markerIcon.HotPoint.Y)),
                        new Point(((this.screenPos.X - this.markerIcon.HotPoint.X) 
                                        + this.markerIcon.Image.Width), ((this.screenPos.Y - this.markerIcon.HotPoint.Y) 
                                        + this.markerIcon.Image.Height))};
                // The corners are mapped back through the inverse transform to express the icon's
                // pixel box in local units for hit-testing.
                using (Matrix invertedTransform = g.Transform.Clone()) {
                    invertedTransform.Invert();
                    invertedTransform.TransformPoints(localRectangle);
                    // Y is negated back, and the rectangle's top comes from the second corner
                    // because after negation it has the smaller value (-y0 - (y1 - y0) = -y1).
                    this.localArea = new Rectangle(localRectangle[0].X, (-localRectangle[0].Y 
                                    - (localRectangle[1].Y - localRectangle[0].Y)), (localRectangle[1].X - localRectangle[0].X), (localRectangle[1].Y - localRectangle[0].Y));
                    // Resetting to identity makes the tooltip and icon draw in plain pixels, so
                    // the icon keeps its size at any map zoom.
                    invertedTransform.Reset();
                    g.Transform = invertedTransform;
                    if (((this.Tooltip != null) 
                                && this.Tooltip.IsVisible)) {
                        // The tooltip is drawn before the icon, so the icon paints over any
                        // overlap.
                        this.Tooltip.OnRender(g, this.screenPos);
                    }
                    g.DrawImage(this.markerIcon.Image, (this.screenPos.X - this.markerIcon.HotPoint.X), (this.screenPos.Y - this.markerIcon.HotPoint.Y));
                }
                // Restores the caller's transform so later drawing on g is unaffected.
                g.Transform = savedTransform;
            }
        }
        
        /// <summary>
        /// Maps the clip's bottom-right corner through the transform and tests the marker's box
        /// against the rectangle from the origin to that point.
        /// </summary>
        private bool IsVisibleOnScreen(System.Drawing.Graphics g, Rectangle markerScreenRect) {
            Point[] ptrt = new Point[] {
                    new Point(((int)(g.VisibleClipBounds.Right)), ((int)(g.VisibleClipBounds.Bottom)))};
            g.Transform.TransformPoints(ptrt);
            return this.Overlap(new Rectangle(0, 0, ptrt[0].X, ptrt[0].Y), markerScreenRect);
        }
        
        /// <summary>
        /// Edges use strict comparisons, so rectangles that only touch along a side do not count as
        /// overlapping.
        /// </summary>
        private bool Overlap(Rectangle rect1, Rectangle rect2) {
            return (((rect1.Y < rect2.Bottom) 
                        && (rect1.Bottom > rect2.Y)) 
                        && ((rect1.X < rect2.Right) 
                        && (rect1.Right > rect2.X)));
        }
        
        private void SetPosition(GeoPoint position) {
            this.geoPos = position;
            this.localPos = this.projection.Project(position);
        }
        
        /// <summary>
        /// Forwards any tooltip change as a change of this marker.
        /// </summary>
        private void OnTooltipChanged() {
            if ((this.ItemChanged != null)) {
                this.ItemChanged();
            }
        }
    }
}

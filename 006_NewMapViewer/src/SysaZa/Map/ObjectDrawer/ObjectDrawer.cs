/*
 * Renders the map into a new bitmap the size of the control. Create wraps a CMap, and Draw clears
 * a white canvas, turns on high-quality smoothing, lets the map draw the given rectangle from its
 * tree and prints how long that took.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using SelneRio;
using SelneRio.CoordinateScale;
using SelneRio.MathLibrary;
using SysaZa.Map.QuadTree;

namespace SysaZa.Map.ObjectDrawer
{
    using System;

    // ReSharper disable once InconsistentNaming
    internal class ObjectDrawer
    {
        private CMap map;

        public static ObjectDrawer Create(CMap map)
        {
            return new ObjectDrawer(map);
        }

        public Image Draw(Size controlSize, CMapRect fullImageLocalRect)
        {
            // A new Bitmap is made on each call; the caller owns it and has to dispose it.
            var image = new Bitmap(controlSize.Width, controlSize.Height);
            
            using (Graphics graphics = Graphics.FromImage(image))
            {
                graphics.Clear(Color.White);
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                

                DateTime dtA = DateTime.Now;
                this.map.DrawFromTree(graphics, fullImageLocalRect, true);
                

                // Start minus now, so the logged TimeSpan is the render time with a negative sign.
                Console.WriteLine(dtA.Subtract(DateTime.Now));
            }

            return image;
        }
        private ObjectDrawer(CMap map)
        {
            this.map = map;
        }
    }
}

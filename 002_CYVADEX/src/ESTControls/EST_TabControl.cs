/*
 * Owner-drawn tab control that paints the pane and each tab header with the system visual-style
 * renderer. OnPaint lets the base paint first, then DrawControl draws the pane background and
 * calls DrawTab for each page in index order. DrawTab draws the selected header taller and moves
 * the others one pixel down. When a page has an image, DrawTab puts it at the left of the header
 * and narrows the text area by the space it uses, then centers the page text. The text color comes
 * from the page's Tag when it holds a Color, and from its ForeColor otherwise.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing;

namespace CYVADEX.ESTControls
{
    public class EST_TabControl : System.Windows.Forms.TabControl
    {
        #region Constructor
        public EST_TabControl()
        {
            this.DrawMode = TabDrawMode.OwnerDrawFixed;
            // User painting sends all drawing through OnPaint; double buffering and ResizeRedraw
            // make the whole control repaint into a buffer when its size changes.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }
        #endregion

        #region Paint

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawControl(e.Graphics);
        }

        private void DrawControl(Graphics g)
        {
            // Nothing is drawn while the control is hidden.
            if (!Visible)
                return;

            VisualStyleRenderer vsr = new VisualStyleRenderer(VisualStyleElement.Tab.Pane.Normal);
            // The pane is the display area moved one pixel down and one pixel wider, then inflated
            // by the 3D border width on every side. Example: with a 2-pixel border, a 100x80 area
            // becomes 105x84.
            Rectangle contentRect = DisplayRectangle;
            contentRect.Y += 1;
            contentRect.Width += 1;
            int width = SystemInformation.Border3DSize.Width;
            contentRect.Inflate(width, width);
            vsr.DrawBackground(g, contentRect);

            // Headers are drawn after the pane, so they paint over its edge.
            for (int i = 0; i < TabCount; i++)
                DrawTab(g, TabPages[i], i);
        }

        private void DrawTab(Graphics g, TabPage tabPage, int nIndex)
        {
            Rectangle recBounds = this.GetTabRect(nIndex);

            // recBounds is changed below for the background, while tabTextArea keeps the original
            // header bounds for the image offset and text.
            RectangleF tabTextArea = (RectangleF)this.GetTabRect(nIndex);

            if (this.SelectedIndex == nIndex)
            {
                // The selected header's background extends 10 pixels further down than its tab
                // rectangle.
                recBounds.Height = recBounds.Height + 10;
                VisualStyleRenderer vsr = new VisualStyleRenderer(VisualStyleElement.Tab.TabItem.Pressed);
                vsr.DrawBackground(g, recBounds);
                vsr.DrawEdge(g, recBounds, Edges.Diagonal, EdgeStyle.Sunken, EdgeEffects.Flat);
            }
            else
            {
                recBounds.Y += 1;
                VisualStyleRenderer vsr = new VisualStyleRenderer(VisualStyleElement.Tab.TabItem.Normal);
                vsr.DrawBackground(g, recBounds);
                vsr.DrawEdge(g, recBounds, Edges.Diagonal, EdgeStyle.Sunken, EdgeEffects.Flat);
            }

            //Math the tab has an assigned image index and the image list is not null and the image list has an image with that index then
            if (((tabPage.ImageIndex >= 0) && (this.ImageList != null)) && (this.ImageList.Images[tabPage.ImageIndex] != null))
            {
                // The image sits _left pixels in from the header's left edge, followed by a gap of
                // _width. The text area shifts right by their sum plus the image width; for
                // example, a 16-pixel image moves it 26 pixels.
                int _left = 8;
                int _width = 2;

                Image _image = this.ImageList.Images[tabPage.ImageIndex];
                Rectangle _rectangle = new Rectangle((recBounds.X + _left), (recBounds.Y + 1), _image.Width, _image.Height);//+1 for 1 pixel down just because my image had useless duplicated pixel there

                int _int = _left + _image.Width + _width;

                // Centers the image vertically in the adjusted header, on top of the one-pixel
                // offset above.
                _rectangle.Y += ((recBounds.Height - _image.Height) / 2);
                tabTextArea.X += _int;
                tabTextArea.Width -= _int;
                g.DrawImage(_image, _rectangle);
            }

            //So the text of tabBage has any color
            StringFormat _stringFormat = new StringFormat();
            _stringFormat.Alignment = StringAlignment.Center;
            _stringFormat.LineAlignment = StringAlignment.Center;
            _stringFormat.FormatFlags = StringFormatFlags.NoWrap;

            // Only a Tag whose exact type is Color changes the text color.
            Brush _brush = new SolidBrush(tabPage.Tag != null && tabPage.Tag.GetType() == typeof(Color) ? (Color)tabPage.Tag : tabPage.ForeColor);

            g.DrawString(tabPage.Text, this.Font, _brush, tabTextArea, _stringFormat);
        }

        #endregion
    }
}

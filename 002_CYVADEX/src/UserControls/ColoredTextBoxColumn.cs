/*
 * Lets the column's owner pick each cell's background at paint time. Paint wraps the row number
 * and a default brush in NeedBackgroundEventArgs and raises NeedBackground so a subscriber can
 * swap the brush. It then passes whatever brush remains to the base painter instead of the
 * backBrush it received.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CYVADEX.UserControls
{
    internal class ColoredTextBoxColumn : DataGridTextBoxColumn
    {
        public class NeedBackgroundEventArgs : System.EventArgs
        {
            private readonly int rowNum;
            private System.Drawing.Brush brush;

            public int RowNum
            {
                get { return rowNum; }
            }

            public NeedBackgroundEventArgs(int rowNum, Brush brush)
            {
                this.rowNum = rowNum;
                this.brush = brush;
            }

            public System.Drawing.Brush Brush
            {
                get { return brush; }
                set { brush = value; }
            }
        }
        public delegate void NeedBackgroundEventHandler(object sender, NeedBackgroundEventArgs e);

        public event NeedBackgroundEventHandler NeedBackground;

        protected override void Paint(System.Drawing.Graphics g,
            System.Drawing.Rectangle bounds, System.Windows.Forms.CurrencyManager source,
            int rowNum, System.Drawing.Brush backBrush,
            System.Drawing.Brush foreBrush, bool alignToRight)
        {
            // The shared stock white brush is the starting background for every painted cell.
            NeedBackgroundEventArgs e = new NeedBackgroundEventArgs(rowNum, Brushes.White);

            // With no subscriber the white brush is used, so the grid's own backBrush never
            // reaches the base painter in either case.
            if (NeedBackground != null)
            {
                NeedBackground(this, e);
            }

            base.Paint(g, bounds, source, rowNum, e.Brush, foreBrush, alignToRight);
        }
    }
}

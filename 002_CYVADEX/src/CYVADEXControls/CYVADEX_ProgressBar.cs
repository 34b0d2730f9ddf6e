using System;
using System.Drawing;
using System.Windows.Forms;

namespace CYVADEX.CYVADEXControls
{
    /// <summary>
    /// Level bar with a volume slider (the phone's microphone and speaker): Procent (0-100) is
    /// the level shown as the filled part; Value (0-100) is the slider, drawn as TrackImage and
    /// moved with the mouse, which raises evTrackValueChanged.
    /// </summary>
    public class CYVADEX_ProgressBar : Control
    {
        private uint uProcent;
        private int iValue;

        public event EventHandler evTrackValueChanged;

        public CYVADEX_ProgressBar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        public Image TrackImage { get; set; }

        public uint Procent
        {
            get { return uProcent; }
            set { uProcent = Math.Min(value, 100u); Invalidate(); }
        }

        public int Value
        {
            get { return iValue; }
            set { iValue = Math.Max(0, Math.Min(value, 100)); Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var rect = ClientRectangle;
            rect.Width -= 1; rect.Height -= 1;
            e.Graphics.FillRectangle(Brushes.LimeGreen, 0, 0, (int)(rect.Width * uProcent / 100), rect.Height);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, rect);
            int x = rect.Width * iValue / 100;
            if (TrackImage != null)
                e.Graphics.DrawImage(TrackImage, x - rect.Height / 2, 0, rect.Height, rect.Height);
            else
                e.Graphics.FillRectangle(SystemBrushes.ControlText, x - 1, 0, 3, rect.Height);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Track(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left)
                Track(e);
        }

        private void Track(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || Width <= 1)
                return;
            int iNew = Math.Max(0, Math.Min(100, e.X * 100 / (Width - 1)));
            if (iNew == iValue)
                return;
            Value = iNew;
            evTrackValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}

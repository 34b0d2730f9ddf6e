/*
 * Borderless, topmost layered splash window whose whole look is a bitmap rebuilt from a resource
 * image, with status, warning or version text drawn on it. Setting StatusInfo or WarningInfo
 * stores the text and redraws. The redraw methods marshal to the UI thread with Invoke when called
 * from another thread. Each rebuilt bitmap goes through clsBitmapTransparent.fSetBackground, and
 * the window carries the WS_EX_LAYERED style added in CreateParams. The mouse handlers share
 * mouseDown and mouseDownPt so the window can be dragged from any point.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Threading;
using System.Windows.Forms;

namespace CYVADEX.Forms
{
    public class FormSplash2 : Form
    {
        /// <summary>
        /// True between MouseDown and MouseUp, and MouseMove moves the window only while it is set.
        /// </summary>
        private bool mouseDown;
        /// <summary>
        /// Cursor position inside the window at MouseDown, used as the drag offset.
        /// </summary>
        private Point mouseDownPt;
        private System.ComponentModel.IContainer components;
        private string _StatusInfo = "";
        private string _WarningInfo = "";
        private Label label_Version;
        private static Bitmap _bm = LocalizationStrings.Images.splash_2_0;

        public FormSplash2()
        {
            InitializeComponent();

            Icon = Properties.Resources.est_taxi;
            // Appends the running product version in brackets to the designer title.
            Text += " [" + Application.ProductVersion + "]";

            Size = new Size(615, 289);
            // Centres the window vertically and shifts it 24 pixels right of horizontal centre. On
            // a 1920 by 1080 screen, x is (1920 - 615 + 48) / 2 = 676 and y is (1080 - 289) / 2 =
            // 395.
            Location = new Point((SystemInformation.PrimaryMonitorSize.Width - Width + 48) / 2, (SystemInformation.PrimaryMonitorSize.Height - Height) / 2);
        }

        private Bitmap bitmap()
        {
            // Starts from a fresh copy of the resource image on each call, so text from earlier
            // redraws never piles up. The caller receives the new bitmap.
            var bm = new Bitmap(LocalizationStrings.Images.splash_2_0);

            // create a graphics with the background bitmap 
            using (Graphics g = Graphics.FromImage(bm))
            {
                g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                g.SmoothingMode = SmoothingMode.HighQuality;

                using (var sf = new StringFormat(StringFormatFlags.NoClip)
                {
                    LineAlignment = StringAlignment.Near,
                    Alignment = StringAlignment.Near
                })
                {
                    using (var f = new Font("Tahoma", 12, GraphicsUnit.Pixel))
                    {
                        var r = new Rectangle(30, 243, Size.Width - 53, 16);
                        // The same text is drawn in black, then in orange one pixel lower, which
                        // leaves a dark edge above the orange glyphs. With the 615-pixel width,
                        // both boxes are 562 pixels wide.
                        var r2 = new Rectangle(30, 244, Size.Width - 53, 16);

                        using (var brush = new SolidBrush(Color.Black))
                        {
                            g.DrawString(_StatusInfo, f, brush, r, sf);
                        }
                        using (var brush = new SolidBrush(Color.FromArgb(185, 110, 0)))
                        {
                            g.DrawString(_StatusInfo, f, brush, r2, sf);
                        }
                    }

                    // Either the warning or the version fills the line above the status, and a
                    // non-empty warning replaces the version text.
                    if (!string.IsNullOrEmpty(_WarningInfo))
                    {
                        using (var f = new Font("Tahoma", 12, FontStyle.Bold, GraphicsUnit.Pixel))
                        {
                            var r = new Rectangle(30, 225, Size.Width - 53, 17);
                            var r2 = new Rectangle(30, 226, Size.Width - 53, 17);

                            using (var brush = new SolidBrush(Color.Black))
                            {
                                g.DrawString(_WarningInfo, f, brush, r, sf);
                            }
                            using (var brush = new SolidBrush(Color.FromArgb(185, 110, 0)))
                            {
                                g.DrawString(_WarningInfo, f, brush, r2, sf);
                            }
                        }
                    }
                    else
                    {
                        using (var f = new Font("Tahoma", 10.5f, GraphicsUnit.Pixel))
                        {
                            var r = new Rectangle(30, 226, 177, 15);

                            using (var brush = new SolidBrush(Color.FromArgb(106, 53, 0)))
                            {
                                // The label's localized text serves as the prefix before the
                                // version number.
                                g.DrawString(label_Version.Text + " " + Application.ProductVersion, f, brush, r, sf);
                            }
                        }
                    }
                }
            }

            return bm;
        }

        public string StatusInfo
        {
            get { return _StatusInfo; }
            set
            {
                _StatusInfo = value;
                // Redraws at once, so every assignment costs a full bitmap rebuild.
                ChangeStatusText();
            }
        }

        public void ChangeStatusText()
        {
            try
            {
                if (InvokeRequired)
                {
                    // Invoke blocks until the UI thread has run this same method. The calling
                    // thread then pauses 10 ms before returning.
                    Invoke(new MethodInvoker(ChangeStatusText));
                    Thread.Sleep(10);
                    return;
                }

                // Any exception from marshalling or redrawing is discarded, so the setter never
                // throws to its caller.
                clsBitmapTransparent.fSetBackground(this, bitmap());
            }
            catch
            {
            }
        }

        public string WarningInfo
        {
            get { return _WarningInfo; }
            set
            {
                _WarningInfo = value;
                ChangeWarningText();
            }
        }

        public void ChangeWarningText()
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(ChangeWarningText));
                    Thread.Sleep(10);
                    return;
                }

                // Builds the same composite as ChangeStatusText, so status and warning are always
                // drawn together.
                clsBitmapTransparent.fSetBackground(this, bitmap());
            }
            catch
            {
            }
        }

        private void FormSplash2_Load(object sender, EventArgs e)
        {
            // The designer creates the form minimized, and it is restored to normal only after its
            // first background is applied.
            clsBitmapTransparent.fSetBackground(this, bitmap());
            WindowState = FormWindowState.Normal;
        }

        private void FormSplash2_MouseMove(object sender, MouseEventArgs e)
        {
            if (mouseDown)
            {
                // Keeps the grabbed point under the cursor. If the window was grabbed at (100, 40)
                // and the cursor is at screen (700, 500), the window moves to left 600, top 460.
                Left = Cursor.Position.X - mouseDownPt.X;
                Top = Cursor.Position.Y - mouseDownPt.Y;
            }
        }

        private void FormSplash2_MouseDown(object sender, MouseEventArgs e)
        {
            mouseDown = true;
            mouseDownPt.X = e.X;
            mouseDownPt.Y = e.Y;
        }

        private void FormSplash2_MouseUp(object sender, MouseEventArgs e)
        {
            mouseDown = false;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                // The flag has to be present when the handle is created, which is why it is added
                // here.
                CreateParams c = base.CreateParams;
                // The window is created as a layered window.
                c.ExStyle = c.ExStyle | App.api.WS_EX_LAYERED;
                return c;
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
            }
            finally
            {
                // Base disposal runs even if disposing the component container throws.
                base.Dispose(disposing);
            }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSplash2));
            this.label_Version = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_Version
            // 
            resources.ApplyResources(this.label_Version, "label_Version");
            this.label_Version.Name = "label_Version";
            // 
            // FormSplash2
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ControlBox = false;
            this.Controls.Add(this.label_Version);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSplash2";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.FormSplash2_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormSplash2_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormSplash2_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormSplash2_MouseUp);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Shows a borderless, layered splash window that centres itself on the primary monitor, draws a
 * message over a background image and, after a one-second delay, cycles through six animation
 * frames on a 10 ms timer. Each frame change repaints the background bitmap with the message and
 * the current frame and passes it to clsBitmapTransparent.fSetBackground. A WH_MOUSE hook on the
 * current thread is installed by the constructor and removed in Dispose, and it raises
 * _OnMouseMove whenever the pointer position changes. MyClose stops the timer before closing so
 * that no tick runs against a closing form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYVADEX.App;
using System.Threading;
using System.Runtime.InteropServices;
using System.Drawing;
using cyvadex.core.Enums;

namespace CYVADEX.Forms
{
    public class FormSplashAction : Form
    {
        private const int WH_MOUSE = 7;

        /// <summary>
        /// Adds WS_EX_LAYERED to the extended style each time the window handle is created, so the
        /// window is layered before any frame is set as its background.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cParams = base.CreateParams;
                if ((cParams.ExStyle & api.WS_EX_LAYERED) != api.WS_EX_LAYERED)
                    cParams.ExStyle |= api.WS_EX_LAYERED;
                
                return cParams;
            }
        }

        /// <summary>
        /// The window the splash took the focus from when it showed (mono's WM_SETFOCUS names it).
        /// </summary>
        public IntPtr FocusTakenFrom { get; private set; }

        protected override void WndProc(ref Message m)
        {
            // For WM_SETFOCUS the WParam is the handle of the window that lost focus; a zero
            // handle is ignored, which keeps any value recorded earlier.
            if (m.Msg == 0x0007 && m.WParam != IntPtr.Zero) // WM_SETFOCUS
                FocusTakenFrom = m.WParam;
            base.WndProc(ref m);
        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Tick counter for the animation timer; it only grows, and timer_Tick works out the frame
        /// from it.
        /// </summary>
        private Int32 iCount = 0;
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Last pointer position seen by MouseHookProc, used to drop hook calls that report no
        /// movement.
        /// </summary>
        private POINT pMouse = new POINT();
        private Bitmap img1 = new Bitmap(Properties.Resources.server_animation1);
        private Bitmap img2 = new Bitmap(Properties.Resources.server_animation2);
        private Bitmap img3 = new Bitmap(Properties.Resources.server_animation3);
        private Bitmap img4 = new Bitmap(Properties.Resources.server_animation4);
        private Bitmap img5 = new Bitmap(Properties.Resources.server_animation5);
        private Bitmap img6 = new Bitmap(Properties.Resources.server_animation6);
        private Bitmap img_bg = new Bitmap(Properties.Resources.action_bg);
        public event MouseEventHandler _OnMouseMove;
        /// <summary>
        /// The form holds a reference to the hook delegate so the garbage collector does not
        /// reclaim it while the native hook can still call it.
        /// </summary>
        private HookProc MouseHookProcedure;
        /// <summary>
        /// Hook handle returned by SetWindowsHookEx; zero means no hook has been installed.
        /// </summary>
        private int hMouseHook = 0;
        /// <summary>
        /// Frame currently drawn by bitmap(); it stays null until the first frame is chosen, and
        /// while it is null only the text is drawn.
        /// </summary>
        private Bitmap img = null;
        private String sMsg = null;
        public FormSplashAction(String _sMsg)
        {
            // Reading Handle creates the native window now, with the layered style from
            // CreateParams, before InitializeComponent applies resources and before the timer
            // starts.
            IntPtr tmp = this.Handle;
            InitializeComponent();

            // A null or empty message falls back to the form's Text, which comes from the
            // resources applied in InitializeComponent.
            if (String.IsNullOrEmpty(_sMsg))
                sMsg = Text;
            else
                sMsg = _sMsg;
            // Centres on the primary monitor only, using the size set by the resources.
            Location = new Point(
                (SystemInformation.PrimaryMonitorSize.Width - Width) / 2,
                (SystemInformation.PrimaryMonitorSize.Height - Height) / 2);
            timer.Interval = 10;
            timer.Tick += new EventHandler(timer_Tick);
            timer.Start();
            this.BringToFront();
            setMouseHook();
        }

        void timer_Tick(object sender, EventArgs e)
        {
            Int32 _iCount = 0;
            Int32 _iCnt = 4;
            iCount++;
            // Nothing is drawn during the first second: with a 10 ms interval, ticks 1 to 99
            // return here and tick 100 is the first to go on.
            if ((iCount * timer.Interval) < 1000)
                return;
            // The remainder of iCount modulo 24 picks the frame. Remainders 0, 4, 8, 12, 16 and 20
            // map to frames one to six, and any other remainder leaves the current picture in
            // place, so each frame stays up for four ticks. For example, tick 100 gives 100 mod 24
            // = 4 and shows the second frame, and tick 120 gives 0 and shows the first.
            Math.DivRem(iCount, _iCnt * 6, out _iCount);
            if (_iCount == 0)
            {
                img = img1;
                clsBitmapTransparent.fSetBackground(this, bitmap());
                return;
            }
            if (_iCount == _iCnt)
            {
                img = img2;
                clsBitmapTransparent.fSetBackground(this, bitmap());
                return;
            }
            if (_iCount == _iCnt * 2)
            {
                img = img3;
                clsBitmapTransparent.fSetBackground(this, bitmap());
                return;
            }
            if (_iCount == _iCnt * 3)
            {
                img = img4;
                clsBitmapTransparent.fSetBackground(this, bitmap());
                return;
            }
            if (_iCount == _iCnt * 4)
            {
                img = img5;
                clsBitmapTransparent.fSetBackground(this, bitmap());
                return;
            }
            if (_iCount == _iCnt * 5)
            {
                img = img6;
                clsBitmapTransparent.fSetBackground(this, bitmap());
                return;
            }
        }
        /// <summary>
        /// Draws straight into img_bg and returns that same object, so each call paints on top of
        /// what earlier calls left there. Any exception, including one from drawing the frame,
        /// makes it return null instead of a bitmap.
        /// </summary>
        private Bitmap bitmap()
        {
            try
            {
                Bitmap bmp = img_bg;
                Graphics g = Graphics.FromImage(bmp);
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                StringFormat sf = new StringFormat(StringFormatFlags.NoClip);
                sf.LineAlignment = StringAlignment.Center;
                sf.Alignment = StringAlignment.Center;
                Font f = new Font("Tahoma", 16, GraphicsUnit.Pixel);
                // The text box starts 75 pixels from the left, which leaves room for the frame
                // drawn at x 33; the second rectangle sits one pixel lower.
                Rectangle rt = new Rectangle(75, 0, this.Size.Width - 75, this.Size.Height-1);
                Rectangle rt2 = new Rectangle(75, 1, this.Size.Width - 75, this.Size.Height-1);
                // The message is drawn in black and then in near-white one pixel lower, so the
                // light text has a dark edge above it.
                g.DrawString(sMsg, f, new SolidBrush(Color.Black), rt, sf);
                g.DrawString(sMsg, f, new SolidBrush(Color.FromArgb(247, 247, 247)), rt2, sf);
                if (img != null)
                {
                    try
                    {
                        g.DrawImage(img, 33, 5);
                    }
                    catch
                    {
                        return null;
                    }
                }
                return bmp;
            }
            catch { return null; }
        }
        /// <summary>
        /// Stops the timer first so no further tick repaints while the form closes. A
        /// ThreadAbortException is swallowed, and any other failure is logged rather than rethrown.
        /// </summary>
        public void MyClose()
        {
            try
            {
                timer.Stop();
                Close();
            }
            catch (ThreadAbortException){}
            catch (Exception e) { App._T_Log._SetLastAction(EnumLogType.Error, "FormSplashAction::MyClose::[<" + e.Message + ">]"); }
        }

        private void setMouseHook()
        {
            // The zero check stops a second call from installing another hook on top of the first.
            if (this.hMouseHook == 0)
            {
                this.MouseHookProcedure = new HookProc(MouseHookProc);
#pragma warning disable 618
                // Installs the hook for the calling thread only, with no module handle; warning
                // 618 is silenced because AppDomain.GetCurrentThreadId is marked obsolete.
                this.hMouseHook = api.SetWindowsHookEx(WH_MOUSE, this.MouseHookProcedure,
                                    IntPtr.Zero, AppDomain.GetCurrentThreadId());
#pragma warning restore 618
            }
        }
        private void unsetMouseHook()
        {
            if (this.hMouseHook != 0)
            {
                api.UnhookWindowsHookEx(this.hMouseHook);
            }
        }

        private int MouseHookProc(int nCode, int wParam, IntPtr lParam)
        {
            MouseHookStruct MyMouseHookStruct = (MouseHookStruct)Marshal.PtrToStructure(
                lParam, typeof(MouseHookStruct));
            // Negative codes must be passed to the next hook without processing, as the hook API
            // requires.
            if (nCode < 0)
            {
                return api.CallNextHookEx(this.hMouseHook, nCode, wParam, lParam);
            }
            else
            {
                if (wParam == api.WM_NCMOUSEMOVE || wParam == api.WM_MOUSEMOVE)
                {
                    // The event fires only when the reported point differs from the last one, so
                    // repeated messages at the same position are dropped; pMouse is updated after
                    // the handlers run.
                    if ((MyMouseHookStruct.pt.x != pMouse.x) || 
                        MyMouseHookStruct.pt.y != pMouse.y)
                    {
                        if (_OnMouseMove != null)
                            _OnMouseMove(this, new MouseEventArgs(
                                System.Windows.Forms.MouseButtons.None, 
                                0, MyMouseHookStruct.pt.x, 
                                MyMouseHookStruct.pt.y, 0));
                        pMouse.x = MyMouseHookStruct.pt.x;
                        pMouse.y = MyMouseHookStruct.pt.y;
                    }
                }
                    // Every non-negative call is also passed on, so other hooks and the target
                    // window still receive the message.
                    return api.CallNextHookEx(this.hMouseHook, nCode, wParam, lParam);
            }

        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose(); 
            }
            // The bitmaps and the hook are released only on an explicit dispose; each bitmap field
            // is set to null so a repeated dispose skips it.
            if (disposing)
            {
                if (img_bg != null)
                {
                    img_bg.Dispose();
                    img_bg = null;
                }
                if (img1 != null)
                {
                    img1.Dispose();
                    img1 = null;
                }
                if (img2 != null)
                {
                    img2.Dispose();
                    img2 = null;
                }
                if (img3 != null)
                {
                    img3.Dispose();
                    img3 = null;
                }
                if (img4 != null)
                {
                    img4.Dispose();
                    img4 = null;
                }
                if (img5 != null)
                {
                    img5.Dispose();
                    img5 = null;
                }
                if (img6 != null)
                {
                    img6.Dispose();
                    img6 = null;
                }

                unsetMouseHook();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSplashAction));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSplashAction";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.UseWaitCursor = true;
            this.Load += new System.EventHandler(this.FormSplashAction_Load);
            this.ResumeLayout(false);
        }

        #region event
        /// <summary>
        /// Sets the window state back to normal when the form loads, in case the applied resources
        /// set another state.
        /// </summary>
        private void FormSplashAction_Load(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Normal;
        }
        #endregion event
    }
}

/*
 * A borderless, always-on-top window with a custom outline shows one image picked at random from a
 * map's finish list, then closes itself after a progress-bar countdown or when Esc is pressed.
 * Each constructor starts a timer whose ticks post TickProgress back to the form; TickProgress
 * advances the bar one step and closes the form once the bar reaches iNumSlides. SetRegionForm
 * builds an outer path and an inner path inset by iBorderWidth. The outer path becomes the window
 * Region, and the Paint handler fills both shapes so that the band between them reads as a border.
 * SetRegionForm reads Width and Height, so it must run after InitializeComponent.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace SysaZa.Forms
{
    public partial class FFinishForm : Form
    {
        /// <summary>
        /// Source of the banner list; it stays null with the parameterless constructor, and then no
        /// image is shown.
        /// </summary>
        private SelneRio.CMap pMap;

        //Graphic
        private GraphicsPath pPathFormRegion = new GraphicsPath();
        /// <summary>
        /// Same outline as pPathFormRegion, pulled inward by iBorderWidth; it is only painted and
        /// never clips the window.
        /// </summary>
        private GraphicsPath pPathFormInsertRegion = new GraphicsPath();
        /// <summary>
        /// Serves both as the window shape and as the area filled with the border colour in the
        /// Paint handler.
        /// </summary>
        private Region pFormRegion;
        private Region pFormInsertRegion;
        /// <summary>
        /// Inset in pixels between the outer and inner outlines.
        /// </summary>
        int iBorderWidth = 5;

        //Timer for Close
        private System.Windows.Forms.Timer pTimerForClose;
        /// <summary>
        /// With 50 steps of 100 ms, the window stays open for about 50 × 100 = 5000 ms.
        /// </summary>
        int iTimeShowSlide = 100;//время одного шага панели прогресса закрытия окна
        int iNumSlides = 50;  //количество шагог на которое разбивается цикл закрытия окна

        /// <summary>
        /// Конструктор
        /// </summary>
        public FFinishForm()
        {
            // Must come first, because SetRegionForm sizes its arcs from the Width and Height that
            // InitializeComponent sets.
            InitializeComponent();

            //Timer For Close
            pB_Closing.Maximum = iNumSlides;
            pB_Closing.Value = 0;
            pTimerForClose = new Timer();
            pTimerForClose.Tick += new EventHandler(pTimerForClose_Tick);
            pTimerForClose.Interval = iTimeShowSlide;
            // The countdown begins here at construction, not when the form is first shown.
            pTimerForClose.Start();

            SetRegionForm();
        }

        /// <summary>
        /// Таймер
        /// </summary>
        void pTimerForClose_Tick(object sender, EventArgs e)
        {
            // BeginInvoke queues TickProgress on the form's message loop and returns at once. The
            // timer is therefore restarted here before the progress step actually runs.
            pTimerForClose.Stop();
            this.BeginInvoke(new OnTickProgressHandle(TickProgress));
            pTimerForClose.Start();
        }
        /// <summary>
        /// Делегат таймера
        /// </summary>
        delegate void OnTickProgressHandle();

        /// <summary>
        /// Такать прогрессом
        /// </summary>
        void TickProgress()
        {

            // On the 50th tick Value reaches 50, which equals Maximum, so the close branch below
            // is taken.
            pB_Closing.Increment(1);
            if (pB_Closing.Value >= iNumSlides)
            {
                pTimerForClose.Stop();
                pTimerForClose.Dispose();
                // Close leads to OnFormClosed, which stops and disposes the timer again.
                this.Close();
            }
        }

        /// <summary>
        /// Конструктор с параметром
        /// </summary>
        /// <param name="_pMap"></param>
        /// 
        public FFinishForm(SelneRio.CMap _pMap)
        {
            // Repeats the parameterless setup, then stores the map and picks a banner.
            InitializeComponent();

            pB_Closing.Maximum = iNumSlides;
            pB_Closing.Value = 0;
            pTimerForClose = new Timer();
            pTimerForClose.Tick += new EventHandler(pTimerForClose_Tick);
            pTimerForClose.Interval = iTimeShowSlide;
            pTimerForClose.Start();

            pMap = _pMap;
            SetRegionForm();
            // Must follow the assignment to pMap, because SetBaner reads it.
            SetBaner();
        }

        /// <summary>
        /// Выбор банера для биллборда
        /// </summary>
        private void SetBaner()
        {
            // With no map, the picture box is left without an image.
            if (pMap == null) return;

            if (pMap.ListFinishBaners != null && pMap.ListFinishBaners.Count > 0) 
            {
                // The seed is the number of milliseconds since midnight, at most 86,400,000, so it
                // always fits in an int.
                Random pRandom = new Random((int)(DateTime.Now.TimeOfDay.TotalMilliseconds));
                // Next(Count) returns 0 to Count - 1; for example, 3 banners give index 0, 1 or 2.
                int iSelectNum = pRandom.Next(pMap.ListFinishBaners.Count);
                pB_Baner.Image = pMap.ListFinishBaners[iSelectNum].ImageBaner;
            }
        }

        /// <summary>
        /// Установка региона формы
        /// </summary>
        private void SetRegionForm()
        {
            //Размеры углов
            int iAngleTopLeftWidth = 30;
            int iAngleTopLeftHeight = 30;

            int iAngleTopRightWidth = 20;
            int iAngleTopRightHeight = 20;

            int iAngleBottomRightSmallWidth = 15;
            int iAngleBottomRightSmallHeight = 15;

            int iAngleBottomRightBigWidth = 30;
            // Integer division: a width of 317 gives 634 / 3 = 211.
            int iAngleBottomRightBigHeight = 2 * this.Width / 3;

            //Внешняя область
            pPathFormRegion.AddArc(0, 0, iAngleTopLeftWidth, iAngleTopLeftHeight, 180, 90);
            pPathFormRegion.AddArc(this.Width - iAngleTopLeftWidth, 0, iAngleTopLeftWidth, iAngleTopLeftHeight, 270, 90);
            pPathFormRegion.AddArc(this.Width - iAngleTopRightWidth, this.Height - iAngleTopRightHeight, iAngleTopRightWidth, iAngleTopRightHeight, 0, 90);
            // Consecutive arcs in one figure are joined by straight lines. With a 317 × 269 form,
            // this arc starts the lower tab at x = 317 - 211 = 106, and the progress bar (x 127 to
            // 305, y 243 to 257) sits inside that tab.
            pPathFormRegion.AddArc(this.Width - iAngleBottomRightBigHeight, this.Height - iAngleTopRightHeight, iAngleTopRightWidth, iAngleTopRightHeight, 90, 90);
            // The negative sweep runs counter-clockwise, producing the concave corner where the
            // tab meets the shorter left part, at y = 269 - 30 = 239.
            pPathFormRegion.AddArc(this.Width - iAngleBottomRightBigHeight - iAngleBottomRightSmallWidth, this.Height - iAngleBottomRightBigWidth, iAngleBottomRightSmallWidth, iAngleBottomRightSmallHeight, 0, -90);
            // Ends the left edge at y = 269 - 30 - 30 = 209, so the area left of the tab and below
            // y = 239 lies outside the window.
            pPathFormRegion.AddArc(0, this.Height - iAngleBottomRightBigWidth - iAngleTopLeftHeight, iAngleTopLeftWidth, iAngleTopLeftHeight, 90, 90);
            pPathFormRegion.CloseFigure();
            //Внутрення область
            pPathFormInsertRegion.AddArc(iBorderWidth, iBorderWidth, iAngleTopLeftWidth - iBorderWidth, iAngleTopLeftHeight - iBorderWidth, 180, 90);
            pPathFormInsertRegion.AddArc(this.Width - iAngleTopLeftWidth + iBorderWidth, iBorderWidth, iAngleTopLeftWidth - iBorderWidth - iBorderWidth, iAngleTopLeftHeight - iBorderWidth - iBorderWidth, 270, 90);
            pPathFormInsertRegion.AddArc(this.Width - iAngleTopRightWidth + iBorderWidth, this.Height - iAngleTopRightHeight + iBorderWidth, iAngleTopRightWidth - iBorderWidth - iBorderWidth, iAngleTopRightHeight - iBorderWidth - iBorderWidth, 0, 90);
            pPathFormInsertRegion.AddArc(this.Width - iAngleBottomRightBigHeight + iBorderWidth, this.Height - iAngleTopRightHeight + iBorderWidth, iAngleTopRightWidth - iBorderWidth - iBorderWidth, iAngleTopRightHeight - iBorderWidth - iBorderWidth, 90, 90);
            // At the concave corner, the arc grows by iBorderWidth on each side instead of
            // shrinking, so the inner outline still stays inside the outer one.
            pPathFormInsertRegion.AddArc(this.Width - iAngleBottomRightBigHeight - iAngleBottomRightSmallWidth - iBorderWidth, this.Height - iAngleBottomRightBigWidth - iBorderWidth, iAngleBottomRightSmallWidth + iBorderWidth + iBorderWidth, iAngleBottomRightSmallHeight + iBorderWidth + iBorderWidth, 0, -90);
            pPathFormInsertRegion.AddArc(iBorderWidth, this.Height - iAngleBottomRightBigWidth - iAngleTopLeftHeight + iBorderWidth, iAngleTopLeftWidth - iBorderWidth - iBorderWidth, iAngleTopLeftHeight - iBorderWidth - iBorderWidth, 90, 90);
            pPathFormInsertRegion.CloseFigure();
            //Создание регионов
            pFormRegion = new Region(pPathFormRegion);
            pFormInsertRegion = new Region(pPathFormInsertRegion);

            // Pixels outside the outer outline are neither drawn nor clickable.
            this.Region = pFormRegion;
        }

        private void FFinishForm_Paint(object sender, PaintEventArgs e)
        {
            // Using the same colour at both ends gives a solid fill. After the inner fill below,
            // only the band between the two outlines keeps this colour.
            using (Brush brushKey = new LinearGradientBrush(e.ClipRectangle, Color.SandyBrown, Color.SandyBrown, LinearGradientMode.ForwardDiagonal))
            {
                e.Graphics.FillRegion(brushKey, pFormRegion);
            }
            // The gradient spans e.ClipRectangle, so a partial repaint stretches it over just the
            // invalidated area.
            using (Brush brushKey = new LinearGradientBrush(e.ClipRectangle, Color.PapayaWhip, Color.Bisque, LinearGradientMode.BackwardDiagonal))
            {
                e.Graphics.FillRegion(brushKey, pFormInsertRegion);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // This runs on every close path: the countdown, Esc, or a Close from outside.
            pTimerForClose.Stop();
            pTimerForClose.Dispose();
            base.OnFormClosed(e);
        }

        private void FFinishForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Other keys are ignored.
            if (e.KeyChar == 27) //esc
            {
                //TimerForClose
                pTimerForClose.Stop();
                pTimerForClose.Dispose();
                this.Close();
            }

        }
    }
}

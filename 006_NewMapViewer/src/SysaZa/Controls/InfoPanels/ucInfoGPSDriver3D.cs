/*
 * An info panel shown on a map that paints one GPS driver's office, callsign, driver name and
 * drive caption inside the rounded, bordered shape supplied by the base panel. SetInfo decides
 * which driver is shown: it moves the location subscription from the previous driver to the new
 * one and repaints. The driver's location changes are passed on through this panel's own
 * OnChangeLocation event. In short mode only the office and callsign line is drawn, and switching
 * mode runs SetInfo again on the current driver.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using SelneRio;
using SelneRio.CoordinateScale;
using SelneRio.ObjectImplementation;


namespace SysaZa.Controls.InfoPanels
{
    public class ucInfoGPSDriver3D : ucInfoTabOnMap
    {        
        // События
        public delegate void OnChangeLocationHandle(CLocalCoordinate _pLocation);
        /// <summary>
        /// Raised with the shown driver's new coordinates each time that driver reports a location
        /// change.
        /// </summary>
        public event OnChangeLocationHandle OnChangeLocation;

        private CGPSDriver pGPSDriver = null;
        public CGPSDriver GPSDriver
        {
            get { return pGPSDriver; }
        }

        System.Windows.Forms.Timer pTimerVisibleControl;

        private System.ComponentModel.IContainer components = null;

        private System.Drawing.Font pFontCaption = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.FontStyle.Underline);
        private System.Drawing.Color pColorCaption = System.Drawing.Color.Navy;
        private int iOpacityAlpha = 100;         // Прозрачность панели (в скольки процентах значаща прозрачность)


        public ucInfoGPSDriver3D(System.Windows.Forms.Control _pParent)
            : base(_pParent)
        {
            // Only this constructor attaches the paint, visibility, hover and short-mode handlers
            // and creates the timer.
            InitializeComponent();

            this.Paint += new PaintEventHandler(ucInfoGPSObject3D_Paint);
            this.VisibleChanged += new EventHandler(ucInfoGPSObject3D_VisibleChanged);

            this.MouseEnter += new EventHandler(ucInfoGPSObject3D_MouseEnter);
            this.MouseLeave += new EventHandler(ucInfoGPSObject3D_MouseLeave);

            this.OnShortInfoChanged += new OnShortInfoChangedHandle(ucInfoGPSDriver3D_OnShortInfoChanged);

            pTimerVisibleControl = new System.Windows.Forms.Timer();
            pTimerVisibleControl.Tick += new EventHandler(pTimerVisibleControl_Tick);
            // The timer fires 1500 ms after it is started, and its handler stops it at once, so it
            // ticks at most once per start.
            pTimerVisibleControl.Interval = 1500;
        }// ucInfoGPSObject3D

        void ucInfoGPSDriver3D_OnShortInfoChanged(bool _bShort)
        {
            // If no driver has been set yet, SetInfo returns at once. Otherwise it drops the
            // subscription on the current driver and adds it again, which leaves exactly one
            // handler, and the panel then repaints.
            SetInfo(pGPSDriver);

            this.Invalidate();
        }// ucInfoGPSObject3D_OnShortInfoChanged


        /// <summary>
        /// Для поддерки дизайнера
        /// </summary>
        public ucInfoGPSDriver3D()
        {
            // The designer constructor creates no timer and attaches no handlers, so the panel
            // built this way paints nothing of its own.
            InitializeComponent();
        }// ucInfoGPSObject3D



        private void ucInfoGPSObject3D_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                System.Drawing.Graphics pGraph = e.Graphics;

                using (System.Drawing.Brush GraphicsBrush = new System.Drawing.SolidBrush(System.Drawing.Color.LightGray))
                {
                    // The background is filled and the border drawn before the null check, so a
                    // panel with no driver still shows its empty frame.
                    pGraph.FillRegion(GraphicsBrush, this.Region);
                }


                using (System.Drawing.Pen GraphicsPen = new System.Drawing.Pen(System.Drawing.Color.Black, 2.0f))
                {
                    pGraph.DrawPath(GraphicsPen, pBorderPath);
                }



                if (pGPSDriver == null)
                {
                    return;
                }



                string sInfo = pGPSDriver.OfficeName + " - " + pGPSDriver.CallsignName + "\n" +
                               pGPSDriver.FIODriver + "\n" +
                               pGPSDriver.DriveCaption;


                if (IsShort)
                {
                    // Short mode replaces the three-line text with its first line only.
                    sInfo = pGPSDriver.OfficeName + " - " + pGPSDriver.CallsignName;
                }


                if (sInfo != null && sInfo.Trim().Length > 0)
                {
                    // Lines wrap to the control width minus both rounded corners and the arrow
                    // indent, plus 2 pixels.
                    string[] sLines = SysaZa.OtherLibraries.CStringFormat.GetLinesFromText(sInfo, pGraph, pFontCaption, this.Width - iRoundWidth - iRoundWidth - iIndentWidthArrow + 2);

                    // The line height is measured once from a single capital letter, and every
                    // wrapped line is then placed with that fixed step.
                    int iHeight = (int)pGraph.MeasureString("F", pFontCaption).Height;

                    // Text begins 18 pixels below the top of the rounded rectangle. Each later
                    // line moves down by the measured height plus 1 pixel.
                    int CurrentPosYText = pRectWithRound.Y + 18;
                    int CurrentPosXText = pRectWithRound.X + iRoundWidth;

                    using (System.Drawing.Brush TextBrush = new System.Drawing.SolidBrush(pColorCaption))
                    {
                        for (int i = 0; i < sLines.Length; i++)
                        {
                            pGraph.DrawString(sLines[i], pFontCaption, TextBrush, CurrentPosXText, CurrentPosYText);
                            CurrentPosYText = CurrentPosYText + iHeight + 1;
                        }
                    }
                }
            }
            catch (System.Exception e_)
            {
                // Drawing errors are written to the console, so one failed paint does not end the
                // message loop.
                System.Console.WriteLine("SysaZa.Controls.InfoPanels.ucInfoGPSDriver3D::ucInfoGPSObject3D_Paint[" + e_.Message + "]");
            }
        }// ucInfoGPSObject3D_Paint()

        void ucInfoGPSObject3D_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the panel starts the single-shot timer, and entering it again before 1500 ms
            // stops the timer.
            pTimerVisibleControl.Start();
        }

        void ucInfoGPSObject3D_MouseEnter(object sender, EventArgs e)
        {
            pTimerVisibleControl.Stop();
        }

        void pTimerVisibleControl_Tick(object sender, EventArgs e)
        {
            pTimerVisibleControl.Stop();


        }// pTimerVisibleControl_Tick

        void ucInfoGPSObject3D_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible == true)
            {
                pTimerVisibleControl.Start();
            }
            else
            {
                pTimerVisibleControl.Stop();
            }
        }// ucInfoGPSObject3D_VisibleChanged



        /// <summary>
        /// Marks the button as set only when a watch driver is given and its ID matches the shown
        /// driver's ID. A null watch driver, or a different one, shows the unset image.
        /// </summary>
        public void SetInfo(CGPSDriver _pGPSDriver, CGPSDriver _pWatchDriver)
        {
            // 1. Ошибка источника
            if (_pGPSDriver == null)
            {
                return;
            }


            if (_pWatchDriver == null)
            {
                bIsSet = false;
                ButtonSet.Image = SysaZa.Properties.Resources.UnSetMiniButton;
            }
            else
            {
                if (_pWatchDriver.ID == _pGPSDriver.ID)
                {
                    bIsSet = true;
                    ButtonSet.Image = SysaZa.Properties.Resources.SetMiniButton;
                }
                else
                {
                    bIsSet = false;
                    ButtonSet.Image = SysaZa.Properties.Resources.UnSetMiniButton;
                }
            }


            try
            {
                // On the first call pGPSDriver is still null, so this removal throws. The
                // exception is caught and logged, and the method carries on.
                pGPSDriver.OnChangeLocation -= new CGPSDriver.OnChangeLocationHandle(pGPSObject_OnChangeLocation);
            }
            catch (System.Exception e_)
            {
                System.Console.WriteLine("SysaZa.Controls.InfoPanels.ucInfoGPSDriver3D::SelfInfo[" + e_.Message + "]");
            }


            pGPSDriver = _pGPSDriver;

            // Because the old subscription was removed first, only the driver currently held
            // receives this handler.
            pGPSDriver.OnChangeLocation += new CGPSDriver.OnChangeLocationHandle(pGPSObject_OnChangeLocation);

            this.Invalidate();
        }// SetInfo()

        public void SetInfo(CGPSDriver _pGPSDriver)
        {
            // 1. Ошибка источника
            if (_pGPSDriver == null)
            {
                return;
            }


            try
            {
                // Same swap as the two-argument overload, but the button state is left as it is
                // and a failed removal is silently ignored.
                pGPSDriver.OnChangeLocation -= new CGPSDriver.OnChangeLocationHandle(pGPSObject_OnChangeLocation);
            }
            catch
            {
            }


            pGPSDriver = _pGPSDriver;

            pGPSDriver.OnChangeLocation += new CGPSDriver.OnChangeLocationHandle(pGPSObject_OnChangeLocation);


            this.Invalidate();
        }// SetInfo()


        private void pGPSObject_OnChangeLocation(SelneRio.CoordinateScale.CLocalCoordinate _pLocation)
        {
            // Вызываем событие
            if (OnChangeLocation != null)
            {
                // The coordinates are passed on unchanged, and nothing is raised when no one has
                // subscribed.
                OnChangeLocation(_pLocation);
            }// if
        }// pGPSObject_OnChangeLocation()


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }// Dispose()

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ucInfoGPSDriver3D
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ucInfoGPSDriver3D";
            this.Size = new System.Drawing.Size(335, 130);
            this.ResumeLayout(false);
        }// InitializeComponent()
    }// class
}// SysaZa.Controls.InfoPanels

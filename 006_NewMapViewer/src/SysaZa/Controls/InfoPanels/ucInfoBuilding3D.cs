/*
 * An info panel on the map that paints a building's address, purpose and name as wrapped text
 * inside the rounded frame supplied by its ucInfoTabOnMap base, or only a bare address string when
 * no building object is set. SetInfo stores both inputs, takes ownership of the building by
 * disposing the previous one, and repaints at once; the Paint event repaints the same way. A 1.5
 * second timer starts when the panel becomes visible or the pointer leaves it. It stops when the
 * pointer enters, when the panel is hidden, or on its first tick.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SysaZa.OtherLibraries;

namespace SysaZa.Controls.InfoPanels
{
    public partial class ucInfoBuilding3D : ucInfoTabOnMap
    {
        /// <summary>
        /// Held by this control: SetInfo disposes the previous object before storing a new one.
        /// </summary>
        private SelneRio.ObjectImplementation.CBuildingObject pBuilding = null;

        public SelneRio.ObjectImplementation.CBuildingObject Building
        {
            get { return pBuilding; }
        }

        private Font pFontAdressBuilding = new Font(FontFamily.GenericSansSerif, 8F, FontStyle.Underline);
        private Color pColorAdressBuilding = Color.Navy;

        private Font pFontPurposeBuilding = new Font(FontFamily.GenericSansSerif, 8F);
        private Color pColorPurposeBuilding = Color.RoyalBlue;

        private Font pFontNameBuilding = new Font(FontFamily.GenericSansSerif, 8F, FontStyle.Italic);
        private Color pColorNameBuilding = Color.Black;

        /// <summary>
        /// Only the constructor that takes a parent creates this timer. The parameterless
        /// constructor leaves it null and wires no handlers, so the timer handlers run only for
        /// panels built with a parent.
        /// </summary>
        private Timer pTimerVisibleControl = null;

        /// <summary>
        /// Address text passed to SetInfo; RepaintAll draws it only while no building is set.
        /// </summary>
        private string sSetAddressString = null;
        public string SetAddressString
        {
            get { return sSetAddressString; }
        }

        /// <summary>
        /// Hooks painting, visibility and hover events and creates the timer; the parent goes to
        /// the base constructor.
        /// </summary>
        public ucInfoBuilding3D(Control _pParent)
            : base(_pParent)
        {
            InitializeComponent();

            this.Paint += new PaintEventHandler(ucInfoBuilding3D_Paint);
            this.VisibleChanged += new EventHandler(ucInfoBuilding3D_VisibleChanged);
            this.MouseEnter += new EventHandler(ucInfoBuilding3D_MouseEnter);
            this.MouseLeave += new EventHandler(ucInfoBuilding3D_MouseLeave);

            pTimerVisibleControl = new Timer();
            pTimerVisibleControl.Tick += new EventHandler(pTimerVisibleControl_Tick);
            pTimerVisibleControl.Interval = 1500;
        }

        public ucInfoBuilding3D()
        {
            InitializeComponent();
        }

        private void ucInfoBuilding3D_Paint(object sender, PaintEventArgs e)
        {
            RepaintAll();
        }

        private void ucInfoBuilding3D_MouseLeave(object sender, EventArgs e)
        {
            pTimerVisibleControl.Start();
        }

        private void ucInfoBuilding3D_MouseEnter(object sender, EventArgs e)
        {
            pTimerVisibleControl.Stop();
        }

        private void pTimerVisibleControl_Tick(object sender, EventArgs e)
        {
            pTimerVisibleControl.Stop();
        }

        private void ucInfoBuilding3D_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible) pTimerVisibleControl.Start();
            else pTimerVisibleControl.Stop();
        }

        private void RepaintAll()
        {
            // Draws on a Graphics created from the control rather than on one from PaintEventArgs,
            // so the same method also serves SetInfo, which has no PaintEventArgs; it is disposed
            // at the end of the method.
            Graphics pGr = this.CreateGraphics();

            // Fills the control's region with light gray and outlines the base's border path with
            // a 2-pixel black pen before any text is drawn.
            pGr.FillRegion(Brushes.LightGray, this.Region);
            using (Pen pLine = new Pen(Color.Black, 2)) pGr.DrawPath(pLine, pBorderPath);
            if (pBuilding != null)
            {
                // Wraps to the width left after both rounded corners and the arrow indent, plus 2
                // pixels; e.g. a 220-pixel-wide panel with iRoundWidth 10 and iIndentWidthArrow 20
                // wraps at 220 - 20 - 20 + 2 = 182 pixels.
                string[] aszLines = CStringFormat.GetLinesFromString(pBuilding.FullAdressesString, pGr, pFontAdressBuilding, this.Width - 2 * iRoundWidth - iIndentWidthArrow + 2);
                // Line pitch is the measured height of "F" in the same font plus 1 pixel, so three
                // address lines of height 13 move iYPos down by 42.
                int iLineHeight = (int)pGr.MeasureString("F", pFontAdressBuilding).Height;
                // Text starts 18 pixels below the top of the rounded rectangle and one corner
                // width in from its left.
                int iYPos = pRectWithRound.Y + 18;
                int iXPos = pRectWithRound.X + iRoundWidth;
                using (Brush pTextBrush = new SolidBrush(pColorAdressBuilding))
                {
                    for (int i = 0; i < aszLines.Length; i++)
                    {
                        pGr.DrawString(aszLines[i], pFontAdressBuilding, pTextBrush, iXPos, iYPos);
                        iYPos += iLineHeight + 1;
                    }
                }

                // Purpose and name sections are skipped when null or only whitespace. Each section
                // that is shown starts 3 pixels below the previous one and continues from the same
                // iYPos.
                if (pBuilding.Purpose != null && pBuilding.Purpose.Trim().Length > 0)
                {
                    aszLines = CStringFormat.GetLinesFromString(pBuilding.Purpose, pGr, pFontPurposeBuilding, this.Width - 2 * iRoundWidth - iIndentWidthArrow + 2);
                    iLineHeight = (int)pGr.MeasureString("F", pFontPurposeBuilding).Height;
                    iYPos += 3; 
                    using (Brush pTextBrush = new SolidBrush(pColorPurposeBuilding))
                    {
                        for (int i = 0; i < aszLines.Length; i++)
                        {
                            pGr.DrawString(aszLines[i], pFontPurposeBuilding, pTextBrush, iXPos, iYPos);
                            iYPos += iLineHeight + 1;
                        }
                    }
                }

                if (pBuilding.Name != null && pBuilding.Name.Trim().Length > 0)
                {
                    aszLines = CStringFormat.GetLinesFromString(pBuilding.Name, pGr, pFontNameBuilding, this.Width - 2 * iRoundWidth - iIndentWidthArrow + 2);
                    iLineHeight = (int)pGr.MeasureString("F", pFontNameBuilding).Height;
                    iYPos += 3;
                    using (Brush pTextBrush = new SolidBrush(pColorNameBuilding))
                    {
                        for (int i = 0; i < aszLines.Length; i++)
                        {
                            pGr.DrawString(aszLines[i], pFontNameBuilding, pTextBrush, iXPos, iYPos);
                            iYPos += iLineHeight + 1;
                        }
                    }
                }
            }
            else
            {
                // Without a building object only the address string is drawn, at the same place
                // and in the same font as a building's address. A null or empty string leaves only
                // the background and border.
                if (!String.IsNullOrEmpty(sSetAddressString))
                {
                    string[] aszLines = CStringFormat.GetLinesFromString(sSetAddressString, pGr, pFontAdressBuilding, this.Width - 2 * iRoundWidth - iIndentWidthArrow + 2);
                    int iLineHeight = (int)pGr.MeasureString("F", pFontAdressBuilding).Height;
                    int iYPos = pRectWithRound.Y + 18;
                    int iXPos = pRectWithRound.X + iRoundWidth;
                    using (Brush pTextBrush = new SolidBrush(pColorAdressBuilding))
                    {
                        for (int i = 0; i < aszLines.Length; i++)
                        {
                            pGr.DrawString(aszLines[i], pFontAdressBuilding, pTextBrush, iXPos, iYPos);
                            iYPos += iLineHeight + 1;
                        }
                    }
                }
            }
            pGr.Dispose();
            pGr = null;
        }

        /// <summary>
        /// Stores the text first, disposes any building already held, then takes the new one, which
        /// may be null to show only the text, and repaints at once.
        /// </summary>
        public void SetInfo(SelneRio.ObjectImplementation.CBuildingObject _pBuilding, string _sText)
        {
            sSetAddressString = _sText;
            if (pBuilding != null)
            {
                pBuilding.Dispose();
                pBuilding = null;
            }
            pBuilding = _pBuilding;
            RepaintAll();
        }

        /// <summary>
        /// Releases the fonts, the timer and the held building together with the designer
        /// components, but only when components is non-null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                if (pBuilding != null) pBuilding.Dispose();

                pFontAdressBuilding.Dispose();
                pFontPurposeBuilding.Dispose();
                pFontNameBuilding.Dispose();
                pTimerVisibleControl.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

/*
 * Shows a vertically stacked list of organization cards on an inner panel `p_All`. Each card is
 * drawn by a `CElemDrawForOrganizations` element built in `RefreshOrganizations`. Painting stacks
 * the cards from y = 5 using the height each `Draw` returns, then resizes the panel to fit the
 * content. Mouse handlers find the card under the pointer by summing `HeightCard` values from the
 * same start, then ask the card which hit object is under the pointer. Clicks raise branch or
 * contact events, drill into a level heading by replacing the whole list, or toggle the card's
 * expanded state. Moving over clickable objects switches the cursor to a hand.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SysaZa.Controls.Containers
{
    public partial class ucPanelOrganizations : UserControl
    {
        public delegate void OnClickInBranchHandle(SelneRio.OrganizationList.CBranch _pBranch);
        /// <summary>
        /// Raised from `p_All_MouseUp` with the `CBranch` taken from the clicked object's `Tag`,
        /// only when that tag is not null.
        /// </summary>
        public event OnClickInBranchHandle OnClickInBranch;

        public delegate void OnClickInContactHandle(SelneRio.Contacts.CContact _pContact);
        public event OnClickInContactHandle OnClickInContact;

        public delegate void OnClickInLevelHeadingHandle(SelneRio.OrganizationList.CLevelHeading _pLevel);
        public event OnClickInLevelHeadingHandle OnClickInLevelHeading;

        public delegate void OnMouseEnterHandle();
        /// <summary>
        /// Raised when the pointer enters either the control itself or the inner panel.
        /// </summary>
        public event OnMouseEnterHandle OnMouseEnterInControl;

        private Color clBorderColor = Color.Black;
        /// <summary>
        /// Taken from the control's `Font` in both constructors and passed to every card as the
        /// organization-name font.
        /// </summary>
        private Font pFontNameOrg;
        private List<CElemDrawForOrganizations> pListOrganizations = new List<CElemDrawForOrganizations>();
        private Color pColorNameOrg = Color.DarkGreen;
        /// <summary>
        /// Holds the card under the pointer from the last mouse move, or null when there is none.
        /// It is cleared after a level-heading drill-down.
        /// </summary>
        private CElemDrawForOrganizations pPrevOrg = null;

        /// <summary>
        /// The actual drawing surface. Its height is set from the content during paint, while the
        /// outer control hosts it.
        /// </summary>
        private CPanel p_All = new CPanel();

        public ucPanelOrganizations(List<SelneRio.OrganizationList.COrganization> _pOrganizations)
        {
            InitializeComponent();
            this.DoubleBuffered = true;

            this.Controls.Add(p_All);
            p_All.Location = new Point(0, 0);
            p_All.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // The panel starts 40 px wider than the control and is anchored left and right, so its
            // width follows the control on resize. Paint wraps cards to `p_All.Width`.
            p_All.Size = new Size(this.Width + 40, this.Height);
            p_All.Paint += new PaintEventHandler(p_All_Paint);
            p_All.MouseMove += new MouseEventHandler(p_All_MouseMove);
            p_All.MouseUp += new MouseEventHandler(p_All_MouseUp);
            pFontNameOrg = this.Font;
            // Builds the cards right away, which also triggers the first synchronous paint.
            RefreshOrganizations(_pOrganizations);
        }

        public ucPanelOrganizations()
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            this.Controls.Add(p_All);
            p_All.Location = new Point(0, 0);
            p_All.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            p_All.Size = new Size(this.Width + 40, this.Height);
            p_All.Paint += new PaintEventHandler(p_All_Paint);
            p_All.MouseMove += new MouseEventHandler(p_All_MouseMove);
            p_All.MouseUp += new MouseEventHandler(p_All_MouseUp);
            pFontNameOrg = this.Font;
        }

        public void RefreshOrganizations(List<SelneRio.OrganizationList.COrganization> _pOrganizations)
        {
            // Every existing element is replaced. A null argument leaves the list empty, and the
            // empty list paints as a cleared background.
            if(pListOrganizations == null)
            {
                pListOrganizations = new List<CElemDrawForOrganizations>();
            }
            pListOrganizations.Clear();

            if (_pOrganizations != null)
            {
                for (int i = 0; i < _pOrganizations.Count; i++)
                {
                    // Each card gets its own freshly created detail fonts alongside the shared
                    // name font.
                    CElemDrawForOrganizations pElem = new CElemDrawForOrganizations(_pOrganizations[i], pFontNameOrg, pColorNameOrg,
                        new Font(FontFamily.GenericSansSerif, 8f), Color.Black, new Font(FontFamily.GenericSansSerif, 8f, FontStyle.Underline), Color.Blue);
                    pListOrganizations.Add(pElem);
                }
            }

            // `Refresh` repaints immediately, and the paint recalculates the panel height for the
            // new list.
            p_All.Refresh();
        }

        #region DrawPanel
        private void p_All_Paint(object sender, PaintEventArgs e)
        {
            // The background is cleared before the early returns, so an empty list still erases
            // the old cards.
            e.Graphics.Clear(this.BackColor);

            if (pListOrganizations == null)
            {
                return;
            }

            if (pListOrganizations.Count < 1)
            {
                return;
            }

            // This starting y of 5 must match the initial `iDelta` in `GetIndexCardUnderCursor`,
            // or clicks land on the wrong card.
            float fCurTop = 5;
            for (int i = 0; i < pListOrganizations.Count; i++)
            {
                float fH = pListOrganizations[i].Draw(e.Graphics, fCurTop, p_All.Width);
                // Records each card's top so the card knows where it was drawn.
                pListOrganizations[i].PosOffset = fCurTop;
                fCurTop += fH;
            }

            // The height is written only when it changes, so repeated paints of the same layout
            // leave the panel size alone. The extra 3 px is bottom padding.
            if (p_All.Height != (int)fCurTop + 3)
            {
                p_All.Height = (int)fCurTop + 3;
            }
        }
        #endregion

        private void ucPanelOrganizations_Resize(object sender, EventArgs e)
        {
            // A resize changes the panel width, so cards must be rewrapped and restacked.
            p_All.Refresh();
        }

        #region MouseOperations

        //Обработка события попадания курсора мышки в панель
        private void ucPanelOrganizations_MouseEnter(object sender, EventArgs e)
        {
            if (OnMouseEnterInControl != null)
            {
                OnMouseEnterInControl();
            }
        }

        private void p_All_MouseEnter(object sender, EventArgs e)
        {
            if (OnMouseEnterInControl != null)
            {
                OnMouseEnterInControl();
            }
        }

        /// <summary>
        /// Sums card heights from the same y=5 at which painting starts. The offset returned is
        /// measured from the card's bottom edge, not its top.
        /// </summary>
        private int GetIndexCardUnderCursor(int _iYPosCursor, out int _iOffsetInCard)
        {
            // Stays -1 whenever no card is found.
            _iOffsetInCard = -1;

            if (_iYPosCursor < 0)
            {
                return -1;
            }
            if (pListOrganizations == null)
            {
                return -1;
            }
            if (pListOrganizations.Count < 1)
            {
                return -1;
            }

            int iDelta = 5;
            for (int i = 0; i < pListOrganizations.Count; i++)
            {
                // Worked example: with card heights 40 and 60 and y = 70, `iDelta` goes 5 → 45 (no
                // match) → 105. This returns index 1 with offset 35. A y below 5 falls inside card
                // 0.
                iDelta += pListOrganizations[i].HeightCard;
                if (_iYPosCursor < iDelta)
                {
                    _iOffsetInCard = iDelta - _iYPosCursor;
                    return i;
                }
            }

            return -1;
        }

        private CElemDrawForOrganizations GetCardUnderPosition(int _iYPosCursor, out int _iOffsetInCard)
        {
            // Returns null for a negative y, an empty list, or a point below the last card.
            int iIndex = GetIndexCardUnderCursor(_iYPosCursor, out _iOffsetInCard);
            if (iIndex > -1)
            {
                return pListOrganizations[iIndex];
            }
            return null;
        }

        //Обработка события нажатия на панель
        private void p_All_MouseUp(object sender, MouseEventArgs e)
        {
            int iOffsetInCard = -1;
            CElemDrawForOrganizations pElemDraw = GetCardUnderPosition(e.Y, out iOffsetInCard);
            if (pElemDraw != null)
            {
                CObjectsBounds pObjectBounds = pElemDraw.GetObjectUnderCursor(e.Location);
                // A click on a card outside every hit object toggles that card's expanded state
                // and repaints.
                if (pObjectBounds == null)
                {
                    pElemDraw.Expand = !pElemDraw.Expand;
                    p_All.Refresh();
                    return;
                }
                switch (pObjectBounds.Type)
                {
                    case _e_TypeObjectsBounds.AdressBranch:
                        // The `Tag` is cast to the type that matches the hit-object kind; a null
                        // tag raises no event.
                        SelneRio.OrganizationList.CBranch pBranch = (SelneRio.OrganizationList.CBranch)pObjectBounds.Tag;
                        if (pBranch != null)
                        {
                            if (OnClickInBranch != null)
                            {
                                OnClickInBranch(pBranch);
                            }
                        }
                        break;

                    case _e_TypeObjectsBounds.Contact:
                        SelneRio.Contacts.CContact pContact = (SelneRio.Contacts.CContact)pObjectBounds.Tag;
                        if (pContact != null)
                        {
                            if (OnClickInContact != null)
                            {
                                OnClickInContact(pContact);
                            }
                        }
                        break;

                    case _e_TypeObjectsBounds.LevelHeading:
                        SelneRio.OrganizationList.CLevelHeading pLevel = (SelneRio.OrganizationList.CLevelHeading)pObjectBounds.Tag;
                        // Drill-down replaces the whole list with the heading's organizations
                        // before notifying subscribers. Cards from the previous list are no longer
                        // reachable here.
                        RefreshOrganizations(pLevel.Organizations);
                        pPrevOrg = null;
                        p_All.Refresh();

                        if (OnClickInLevelHeading != null)
                        {
                            OnClickInLevelHeading(pLevel);
                        }

                        break;

                    default:
                        // Any other hit kind also toggles the card's expanded state, the same as
                        // clicking empty card space.
                        pElemDraw.Expand = !pElemDraw.Expand;
                        p_All.Refresh();
                        break;
                }
            }
        }

        private void SetUnselectedAll()
        {
            if (pListOrganizations != null)
            {
                for (int i = 0; i < pListOrganizations.Count; i++)
                {
                    pListOrganizations[i].IsSelected = false;
                }
            }
        }

        /// <summary>
        /// Развернуть все
        /// </summary>
        public void ExpandAll(bool _bExpand)
        {
            // Repaints only when there is at least one card; an empty or null list does nothing.
            if ((pListOrganizations != null) && (pListOrganizations.Count > 0))
            {
                for (int i = 0; i < pListOrganizations.Count; i++)
                {
                    pListOrganizations[i].Expand = _bExpand;
                }
                p_All.Refresh();
            }
        }

        //Обработка события перемещения мышки по панели
        private void p_All_MouseMove(object sender, MouseEventArgs e)
        {
            int iOffsetInCard = -1;
            CElemDrawForOrganizations pElemDraw = GetCardUnderPosition(e.Y, out iOffsetInCard);
            if (pElemDraw != null)
            {
                CObjectsBounds pObjectBounds = pElemDraw.GetObjectUnderCursor(e.Location);
                if (pObjectBounds != null)
                {
                    switch (pObjectBounds.Type)
                    {
                        case _e_TypeObjectsBounds.AdressBranch:
                        case _e_TypeObjectsBounds.Contact:
                        case _e_TypeObjectsBounds.LevelHeading:
                            // The cursor changes only over an object; over a card's empty space or
                            // outside the cards, the previous cursor is left as it was.
                            Cursor.Current = Cursors.Hand;
                            break;

                        default:
                            Cursor.Current = Cursors.Default;
                            break;
                    }
                }
            }
            pPrevOrg = pElemDraw;
        }

        private void p_All_MouseLeave(object sender, EventArgs e)
        {
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Cards and the name font are disposed only when `disposing` is true and `components`
            // exists, and always before the base control is disposed.
            if (disposing && (components != null))
            {
                components.Dispose();

                if(pListOrganizations != null)
                {
                    foreach(CElemDrawForOrganizations pElem in pListOrganizations)
                    {
                        pElem.Dispose();
                    }
                }
                if(pFontNameOrg != null)
                {
                    pFontNameOrg.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}

/*
 * Lays out and paints one organization's card in a GDI+ list. The card shows the name wrapped to
 * the given width and an optional banner; when expanded it also shows advertising text, the chain
 * of parent headings, the organization's contacts and one sub-element per branch. Draw paints from
 * top to bottom, advancing a running vertical position, and returns the height it used;
 * GetHeightCard adds up the same parts so the background can be filled before any text is drawn.
 * Draw also rebuilds the clickable rectangles that GetObjectUnderCursor hit-tests, so hit-testing
 * follows the latest Draw call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using SysaZa.OtherLibraries;
using SelneRio.OrganizationList;

namespace SysaZa.Controls.Containers
{
    /// <summary>
    /// Disposing the card also disposes the organization and the name font handed to the
    /// constructor, together with every branch element it created.
    /// </summary>
    internal class CElemDrawForOrganizations : IDisposable
    {
        private COrganization pOrganization = null;
        private Font pFontNameOrg = null;
        private Color pColorNameOrg = Color.Empty;
        /// <summary>
        /// Colour of the one-pixel separator drawn under each card, inset 3 px from both sides.
        /// </summary>
        private Color pColorLineOrg = Color.DarkOrange;
        /// <summary>
        /// Both background colours are Bisque, so selected and unselected cards are filled with the
        /// same colour.
        /// </summary>
        private Color pBackColorDefault = Color.Bisque;
        private Color pBackColorSelected = Color.Bisque;
        private bool bExpand = false;
        private List<CElemDrawForBranch> pListBranches = null;
        /// <summary>
        /// Last height computed; both Draw and GetHeightCard overwrite it, and it stays 0 until one
        /// of them runs.
        /// </summary>
        private int iHeightCard = 0;
        private CElemDrawForContact pContacts = null;
        private bool bIsSelected = false;
        private float fPosOffset = 0;
        private Font pFontLevels = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Underline);
        private Font pFontSeparateLevels = new Font(FontFamily.GenericSansSerif, 8);
        private Color pColorLevels = Color.Brown;
        /// <summary>
        /// Left indent of the heading lines; it is also taken off the width when those lines are
        /// wrapped.
        /// </summary>
        private int iLevelsOffset = 0;
        private Font pFontAdvertisingText = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Bold);
        private Color pColorAdvertisingText = Color.Black;
        /// <summary>
        /// Rectangles of clickable headings and contacts from the last Draw, in the coordinate
        /// space Draw painted in.
        /// </summary>
        private List<CObjectsBounds> pObjectsBounds = new List<CObjectsBounds>();
        private bool bDisposed = false;
        #region Конструкторы
        /// <summary>
        /// The organization must be non-null because its branches and contacts are read here. Each
        /// branch gets its own element with fixed 8-point fonts, an indent of 10 and Navy/Red
        /// colours, while the contact fonts and colours pass straight through to both branches and
        /// contacts.
        /// </summary>
        public CElemDrawForOrganizations(COrganization _pOrganization, Font _pFontNameOrg, Color _pColorNameOrg, Font _pFontContacts, Color _pColorContacts, Font _pFontActiveContact, Color _pColorActiveContact)
        {
            pFontNameOrg = _pFontNameOrg;
            pOrganization = _pOrganization;
            pColorNameOrg = _pColorNameOrg;
            pListBranches = new List<CElemDrawForBranch>();
            for (int i = 0; i < pOrganization.CountBranches; i++)
            {
                CElemDrawForBranch pElemBranches = new CElemDrawForBranch(pOrganization.Branches[i], new Font(FontFamily.GenericSansSerif, 8, FontStyle.Underline), new Font(FontFamily.GenericSansSerif, 8), 10, Color.Navy, Color.Red
                    , _pFontContacts, _pColorContacts, _pFontActiveContact, _pColorActiveContact);
                pListBranches.Add(pElemBranches);
            }
            pContacts = new CElemDrawForContact(_pOrganization.Contacts, _pFontContacts, _pColorContacts, _pFontActiveContact, _pColorActiveContact);
        }
        #endregion

        /// <summary>
        /// Reports the stored height without measuring; it is 0 until Draw or GetHeightCard has
        /// run.
        /// </summary>
        public int HeightCard
        {
            get { return iHeightCard; }
        }
        /// <summary>
        /// When false, only the name and the banner are drawn and counted in the height.
        /// </summary>
        public bool Expand
        {
            get { return bExpand; }
            set { bExpand = value; }
        }
        public bool IsSelected
        {
            get { return bIsSelected; }
            set { bIsSelected = value; }
        }
        public float PosOffset
        {
            get { return fPosOffset; }
            set { fPosOffset = value; }
        }
        /// <summary>
        /// Returns the height painted from _fTop. Example: a collapsed card whose name wraps to 2
        /// lines of 15 px and has no banner ends at _fTop+30, then +3 gives _fTop+33, the line is
        /// drawn at _fTop+34, and the result is 33+6 = 39.
        /// </summary>
        public int Draw(Graphics _pG, float _fTop, int _iWidth)
        {
            string[] pStringsName = CStringFormat.GetLinesFromString(pOrganization.Name, _pG, pFontNameOrg, _iWidth);
            // The height of a single capital letter is used as the line height for every wrapped
            // name line.
            float fOneStringHeight = _pG.MeasureString("F", pFontNameOrg).Height;
            float fTopPos = _fTop;
            // Heading lines are computed even when collapsed, because GetHeightCard needs them for
            // the background height.
            List<_s_StringObject[]> pStringsLevels = CStringFormat.GetStringsForLevels(pOrganization.Parents, _pG, pFontLevels, _iWidth - iLevelsOffset);
            pObjectsBounds.Clear();
            // The background starts 3 px above _fTop. Its height comes from GetHeightCard, which
            // writes iHeightCard before Draw sets its own final value.
            Rectangle pRectBackColor = new Rectangle(0, (int)_fTop - 3, _iWidth, GetHeightCard(_pG, _iWidth, pStringsName, pStringsLevels));
            Brush pBrushBack = null;
            if (bIsSelected == true)
            {
                pBrushBack = new SolidBrush(pBackColorSelected);
            }
            else
            {
                pBrushBack = new SolidBrush(pBackColorDefault);
            }
            _pG.FillRectangle(pBrushBack, pRectBackColor);
            pBrushBack.Dispose();
            using (Brush pBrush = new SolidBrush(pColorNameOrg))
            {
                for (int i = 0; i < pStringsName.Length; i++)
                {
                    _pG.DrawString(pStringsName[i], pFontNameOrg, pBrush, 0, fTopPos);
                    fTopPos += fOneStringHeight;
                }
            }
            #region Вывод рекламной надписи и имиджевого баннера
            if (pOrganization.StaticAdrevtising != null && pOrganization.StaticAdrevtising.ListOrgBanner != null && pOrganization.StaticAdrevtising.ListOrgBanner.ImageBaner != null)
            {
                // The banner is centred with integer division: a 120 px banner in a 200 px card
                // lands at X = 40; a banner wider than the card gets a negative X.
                Point pLocation = new Point((_iWidth - pOrganization.StaticAdrevtising.ListOrgBanner.ImageBaner.Width) / 2, (int)fTopPos + 1);
                _pG.DrawImageUnscaled(pOrganization.StaticAdrevtising.ListOrgBanner.ImageBaner, pLocation);
                fTopPos += pOrganization.StaticAdrevtising.ListOrgBanner.ImageBaner.Height + 2;
            }
            // Advertising text is trimmed first, so text made only of whitespace is skipped.
            if (bExpand == true && pOrganization.StaticAdrevtising != null && pOrganization.StaticAdrevtising.ListOrgText != null && pOrganization.StaticAdrevtising.ListOrgText.Trim().Length > 0)
            {
                float fHeightOneString = _pG.MeasureString("F", pFontAdvertisingText).Height;
                string[] pStringAdvText = CStringFormat.GetLinesFromText(pOrganization.StaticAdrevtising.ListOrgText.Trim(), _pG, pFontAdvertisingText, _iWidth);
                using (Brush pBrush = new SolidBrush(pColorAdvertisingText))
                {
                    for (int i = 0; i < pStringAdvText.Length; i++)
                    {
                        _pG.DrawString(pStringAdvText[i], pFontAdvertisingText, pBrush, 0, fTopPos);
                        fTopPos += fHeightOneString;
                    }
                }
                fTopPos += 3;
            }
            #endregion
            #region Вывод вышестоящих рубрик
            // Each list entry is one wrapped line of heading pieces. The first piece starts at the
            // indent, later pieces follow to its right, and each piece is recorded as a
            // LevelHeading bound carrying its tag.
            if (bExpand == true && pStringsLevels != null)
            {
                using (Brush pBrush = new SolidBrush(pColorLevels))
                {
                    CLevelHeading pHeadingPrev = null;
                    for (int i = 0; i < pStringsLevels.Count; i++)
                    {
                        _s_StringObject[] pStringObjects = pStringsLevels[i];
                        float fSumPos = iLevelsOffset;
                        _pG.DrawString(pStringObjects[0].sString.Trim(), pFontLevels, pBrush, fSumPos, fTopPos);
                        SizeF pSz = _pG.MeasureString(pStringObjects[0].sString.Trim(), pFontLevels);
                        CObjectsBounds pCB = new CObjectsBounds(new Rectangle(new Point((int)fSumPos, (int)fTopPos), pSz.ToSize()), _e_TypeObjectsBounds.LevelHeading, pStringObjects[0].oTag);
                        pObjectsBounds.Add(pCB);
                        fSumPos += pSz.Width;
                        for (int j = 1; j < pStringObjects.Length; j++)
                        {
                            // The tags are compared by reference. A comma goes in only when a
                            // piece's heading differs from the last one separated, so pieces of
                            // the same heading join without a comma. pHeadingPrev is not reset
                            // between lines.
                            if ((CLevelHeading)pStringObjects[j].oTag != pHeadingPrev)
                            {
                                _pG.DrawString(", ", pFontSeparateLevels, pBrush, fSumPos, fTopPos);
                                fSumPos += _pG.MeasureString(", ", pFontSeparateLevels).Width;
                                pHeadingPrev = (CLevelHeading)pStringObjects[j].oTag;
                            }
                            _pG.DrawString(pStringObjects[j].sString.Trim(), pFontLevels, pBrush, fSumPos, fTopPos);
                            pSz = _pG.MeasureString(pStringObjects[j].sString.Trim(), pFontLevels);
                            pCB = new CObjectsBounds(new Rectangle(new Point((int)fSumPos, (int)fTopPos), pSz.ToSize()), _e_TypeObjectsBounds.LevelHeading, pStringObjects[j].oTag);
                            pObjectsBounds.Add(pCB);
                            fSumPos += pSz.Width;
                        }
                        fTopPos += _pG.MeasureString("F", pFontLevels).Height;
                    }                    
                }
            }
            #endregion
            #region Вывод служб и контактов определённых для организации
            if (bExpand == true)
            {
                // Contacts start 2 px below the current position and their returned height plus 3
                // is added. Their bounds are copied in afterwards, so hit-testing also finds
                // contacts.
                fTopPos += pContacts.Draw(_pG, fTopPos + 2, _iWidth) + 3;
                if (pContacts.ObjectsBounds != null && pContacts.ObjectsBounds.Count > 0)
                {
                    pObjectsBounds.AddRange(pContacts.ObjectsBounds.ToArray());
                }
            }
            #endregion
            // Fixed 3 px gap before the branches, matching the 3 px added in GetHeightCard.
            fTopPos += 3;
            int iHeightBranches = 0;
            if (bExpand == true)
            {
                // Branches stack one under another, and each one's Draw returns the height it
                // used.
                for (int i = 0; i < pListBranches.Count; i++)
                {
                    int iHightBranch = pListBranches[i].Draw(_pG, fTopPos, _iWidth);
                    iHeightBranches += iHightBranch;
                    fTopPos += iHightBranch;
                }
            }
            // The separator is drawn 1 px below the last content; the extra 6 px in the returned
            // height leaves room for it and a gap.
            using (Pen pPen = new Pen(pColorLineOrg, 1f))
            {
                _pG.DrawLine(pPen, 3, fTopPos + 1, _iWidth - 3, fTopPos + 1);
            }
            iHeightCard = (int)(fTopPos - _fTop) + 6;
            return iHeightCard;
        }
        /// <summary>
        /// Estimates the height from the same parts as Draw without painting and stores it in
        /// iHeightCard. Parts are rounded one by one, so the result can differ by a few pixels from
        /// what Draw returns.
        /// </summary>
        public int GetHeightCard(Graphics _pG, int _iWidth, string[] _pStringsName, List<_s_StringObject[]> _pStringsLevels)
        {
            float fOneStringHeight = _pG.MeasureString("F", pFontNameOrg).Height;
            int iHeight = 0;
            // Convert.ToInt32 rounds the name line height (14.6 becomes 15) before multiplying,
            // while the heading and advertising heights below are truncated.
            iHeight += Convert.ToInt32(fOneStringHeight) * _pStringsName.Length;
            if (_pStringsLevels != null && bExpand == true)
            {
                float fHeight = _pG.MeasureString("F", pFontLevels).Height;
                // Heading lines are counted only when expanded; a 12.8 px line height counts as 12
                // for each line.
                iHeight += (int)fHeight * _pStringsLevels.Count;
            }
            if (pOrganization.StaticAdrevtising != null && pOrganization.StaticAdrevtising.ListOrgBanner != null && pOrganization.StaticAdrevtising.ListOrgBanner.ImageBaner != null)
            {
                // The banner is counted whether or not the card is expanded, just as Draw always
                // paints it.
                iHeight += pOrganization.StaticAdrevtising.ListOrgBanner.ImageBaner.Height + 3;
            }
            if (bExpand == true && pOrganization.StaticAdrevtising != null && pOrganization.StaticAdrevtising.ListOrgText != null && pOrganization.StaticAdrevtising.ListOrgText.Trim().Length > 0)
            {
                float fHeightOneString = _pG.MeasureString("F", pFontAdvertisingText).Height;
                string[] pStringAdvText = CStringFormat.GetLinesFromText(pOrganization.StaticAdrevtising.ListOrgText.Trim(), _pG, pFontAdvertisingText, _iWidth);
                iHeight += (int)(pStringAdvText.Length * fHeightOneString) + 3;
            }
            if (bExpand == true)
            {
                // Contacts add their height plus 3, and a further 5 when they have any height at
                // all.
                int iHeightContactInfo = pContacts.GetHeight(_pG);
                iHeight += iHeightContactInfo + 3;
                if (iHeightContactInfo > 0)
                {
                    iHeight += 5;
                }
            }
            iHeight += 3;
            if (bExpand == true)
            {
                for (int i = 0; i < pListBranches.Count; i++)
                {
                    int iHightBranch = pListBranches[i].GetHeight(_pG, _iWidth);
                    iHeight += iHightBranch;
                }
            }
            // The 5 px here, together with the 3 px above, covers the closing gap and the
            // separator line.
            iHeightCard = iHeight + 5;
            return iHeightCard;
        }
        /// <summary>
        /// Checks the card's own heading and contact rectangles from the last Draw in the order
        /// they were added, and the first match wins. Only when expanded does it then ask each
        /// branch in order. It returns null when nothing is under the point or before Draw has run.
        /// </summary>
        public CObjectsBounds GetObjectUnderCursor(Point _pLocation)
        {
            if (pObjectsBounds != null)
            {
                for (int i = 0; i < pObjectsBounds.Count; i++)
                {
                    if (pObjectsBounds[i].Contains(_pLocation) == true)
                    {
                        return pObjectsBounds[i];
                    }
                }
            }
            if (bExpand == true)
            {
                for (int i = 0; i < pListBranches.Count; i++)
                {
                    CElemDrawForBranch pElem = pListBranches[i];
                    if (pElem != null)
                    {
                        CObjectsBounds pCB = pElem.GetObjectUnderCursor(_pLocation);
                        if (pCB != null)
                        {
                            return pCB;
                        }
                    }
                }
            }
            return null;
        }
        #region Реализация IDisposable   
        /// <summary>
        /// Освобождает все ресурсы методом вызова единого Dispose метода
        /// </summary>
        public void Dispose()
        {
            // Runs the shared cleanup in disposing mode and then stops the runtime from finalizing
            // this object.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Поддержка IDispose паттерна
        /// </summary>
        /// <param name="_bDisposing">Вызов через Dispose</param>
        private void Dispose(bool _bDisposing)
        {
            // The flag turns repeated Dispose calls into no-ops, so shared objects are not
            // disposed twice through this card.
            if (!this.bDisposed)
            {
                if (_bDisposing == true)
                {
                    if (pListBranches != null)
                    {
                        foreach (var pBranch in pListBranches)
                        {
                            pBranch.Dispose();
                        }
                    }
                    // Disposes the organization passed to the constructor, so it cannot be used
                    // elsewhere after the card is disposed.
                    if (pOrganization != null)
                    {
                        pOrganization.Dispose();
                    }
                    // The name font also came from the caller; the three fonts below were created
                    // by this class.
                    if (pFontNameOrg != null)
                    {
                        pFontNameOrg.Dispose();
                    }
                    if (pFontLevels != null)
                    {
                        pFontLevels.Dispose();
                    }
                    if (pFontSeparateLevels != null)
                    {
                        pFontSeparateLevels.Dispose();
                    }
                    if (pFontAdvertisingText != null)
                    {
                        pFontAdvertisingText.Dispose();
                    }
                }
                bDisposed = true;
            }
        }
        #endregion
    }
}

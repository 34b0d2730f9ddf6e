using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

using SysaZa.OtherLibraries;
using SelneRio.OrganizationList;

namespace SysaZa.Controls.Containers
{
    /// <summary>
    /// Класс для работы с графическим отображением филиала конкретной организации
    /// </summary>
    internal class CElemDrawForBranch : IDisposable
    {
        /// <summary>
        /// Объект филиала организации
        /// </summary>
        private CBranch pBranch;
        /// <summary>
        /// Объект филиала организации
        /// </summary>
        public CBranch Branch { get { return pBranch; } }

        /// <summary>
        /// Отступ указанного элемента
        /// </summary>
        private int iIndent = 5;

        /// <summary>
        /// Цвет адреса филиала организации
        /// </summary>
        private Color pColorAdressBranch = Color.Empty;
        /// <summary>
        /// Цвет дополнительной информации филиала организации
        /// </summary>
        private Color pColorExtInfo = Color.Empty;
        /// <summary>
        /// Цвет линии разделяющей филиал организации
        /// </summary>
        private Color pColorLineBranch = Color.White;

        /// <summary>
        /// Объекты, занимаемая зона филиала организации (линии, адреса, дополнительные и т.д.)
        /// </summary>
        private List<CObjectsBounds> pObjectsBounds = new List<CObjectsBounds>();

        /// <summary>
        /// Шрифт уровней событий
        /// </summary>
        private Font pFontLevels = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Underline);
        /// <summary>
        /// Шрифт разделителей уровней событий
        /// </summary>
        private Font pFontSeparateLevels = new Font(FontFamily.GenericSansSerif, 8);
        /// <summary>
        /// Шрифт адреса филиала организации
        /// </summary>
        private Font pFontAdressBranch;
        /// <summary>
        /// Шрифт дополнительной информации филиала организации
        /// </summary>
        private Font pFontExtInfo;

        /// Цвет уровней событий
        private Color pColorLevels = Color.Brown;
        /// <summary>
        /// Отступ уровней событий от левого края
        /// </summary>
        private int iLevelsOffset = 7;

        /// <summary>
        /// Класс для работы с графическим отображением филиала конкретной организации
        /// </summary>
        /// <param name="_pBranch">Объект филиала организации</param>
        /// <param name="_pFontAdressBranch">Шрифт адреса филиала организации</param>
        /// <param name="_pFontExtInfo">Шрифт дополнительной информации филиала организации</param>
        /// <param name="_iIndent">Отступ</param>
        /// <param name="_pColorAdressBranch">Цвет филиала организации</param>
        /// <param name="_pColorExtInfo">Цвет дополнительной информации филиала организации</param>
        /// <param name="_pFontContacts">Шрифт телефонов, электронной почты, контакт лиц и информации о схемах проезда филиала организации</param>
        /// <param name="_pColorContacts">Цвет телефонов, электронной почты, контакт лиц и информации о схемах проезда филиала организации</param>
        /// <param name="_pFontActiveContact">Шрифт "активных" телефонов и электронной почты</param>
        /// <param name="_pColorActiveContact">Цвет "активных" телефонов и электронной почты</param>
        public CElemDrawForBranch(CBranch _pBranch,
            Font _pFontAdressBranch,
            Font _pFontExtInfo,
            int _iIndent,
            Color _pColorAdressBranch,
            Color _pColorExtInfo,
            Font _pFontContacts,
            Color _pColorContacts,
            Font _pFontActiveContact,
            Color _pColorActiveContact)
        {
            pBranch = _pBranch;
            pFontAdressBranch = _pFontAdressBranch;
            pFontExtInfo = _pFontExtInfo;
            iIndent = _iIndent;
            pColorAdressBranch = _pColorAdressBranch;
            pColorExtInfo = _pColorExtInfo;
            // The contacts drawer is built once from the branch's contacts and reuses the given
            // fonts and colours.
            pContacts = new CElemDrawForContact(pBranch.Contacts, _pFontContacts, _pColorContacts, _pFontActiveContact, _pColorActiveContact);
        }

        /// <summary>
        /// Контактные телефоны, электронная почта, контакт лица и информация о схемах проезда филиала организации
        /// </summary>
        private CElemDrawForContact pContacts;

        /// <summary>
        /// Выполнить отрисовку филиала организации
        /// </summary>
        /// <param name="_pG">Объект Graphics, для работы с графикой</param>
        /// <param name="_fTop">Отступ сверху (по координате Y)</param>
        /// <param name="_iWidth">Доступная ширина (примерно)</param>
        /// <returns>Отрисованная высота филиала организации</returns>
        public int Draw(Graphics _pG, float _fTop, int _iWidth)
        {
            // Bounds are rebuilt on every draw, so hit-testing always reflects the latest layout.
            // Before the first Draw the list is empty and GetObjectUnderCursor returns null.
            pObjectsBounds.Clear();

            // Wrapping uses the width left after the indent, so the lines fit between iIndent and
            // _iWidth.
            string[] arrAdress = CStringFormat.GetLinesFromString(pBranch.GetAdressesLine().Trim(), _pG, pFontAdressBranch, _iWidth - iIndent);
            // The height of "F" serves as the line step for every address line, whatever the line
            // contains.
            float fHeightAdress = _pG.MeasureString("F", pFontAdressBranch).Height;
            float fY = _fTop;

            // Level rows wrap to the width after iLevelsOffset, which is separate from iIndent.
            List<_s_StringObject[]> arrLevels = CStringFormat.GetStringsForLevels(pBranch.ExtListLevels, _pG, pFontLevels, _iWidth - iLevelsOffset);

            //Разделительная линия между филиалами
            using(Pen pLine = new Pen(pColorLineBranch))
                _pG.DrawLine(pLine, 3 + iIndent, fY + 1, _iWidth - 3 - iIndent, fY + 1);

            // This leaves room below the separator drawn at fY + 1. GetHeight adds the same 6.
            fY += 6;

            Brush pBrushAdress = new SolidBrush(pColorAdressBranch);
            Rectangle[] arrAdressRectangle = new Rectangle[arrAdress.Length];
            for (int i = 0; i < arrAdress.Length; i++)
            {
                _pG.DrawString(arrAdress[i], pFontAdressBranch, pBrushAdress, iIndent, fY);

                // SizeF.ToSize truncates, so a line measuring 120.7 x 13.6 gets a 120 x 13 hit
                // area.
                arrAdressRectangle[i] = new Rectangle(new Point(iIndent, (int)fY), _pG.MeasureString(arrAdress[i], pFontAdressBranch).ToSize());
                fY += fHeightAdress;
            }

            // All address lines go into one bounds entry tagged with the branch, so any of them
            // returns the same object.
            CObjectsBounds pObjectsBoundsAdress = new CObjectsBounds(arrAdressRectangle, _e_TypeObjectsBounds.AdressBranch, pBranch);
            pObjectsBounds.Add(pObjectsBoundsAdress);

            pBrushAdress.Dispose();

            // Blank or whitespace-only information draws nothing and adds no height here.
            if (pBranch.Information != null && pBranch.Information.Trim().Length > 0)
            {
                string[] arrExtInfo = CStringFormat.GetLinesFromString(pBranch.Information.Trim(), _pG, pFontExtInfo, _iWidth - iIndent);
                float fHeightExtInfo = _pG.MeasureString("F", pFontExtInfo).Height;

                Brush pBrushExtInfo = new SolidBrush(pColorExtInfo);
                for (int i = 0; i < arrExtInfo.Length; i++)
                {
                    _pG.DrawString(arrExtInfo[i], pFontExtInfo, pBrushExtInfo, iIndent, fY);
                    fY += fHeightExtInfo;
                }
                pBrushExtInfo.Dispose();
            }

            // The 3-pixel gap above the levels appears only when there are rows. GetHeight adds
            // the same 3.
            if (arrLevels != null && arrLevels.Count > 0)
            {
                fY += 3;
                using (Brush pBrushLevels = new SolidBrush(pColorLevels))
                {
                    CLevelHeading pLevelHeadingCurrent = null;

                    for (int i = 0; i < arrLevels.Count; i++)
                    {
                        _s_StringObject[] arrStrings = arrLevels[i];
                        float x = iLevelsOffset;

                        // The first item of each row is drawn without a leading comma and is
                        // recorded as a clickable heading like the rest.
                        _pG.DrawString(arrStrings[0].sString.Trim(), pFontLevels, pBrushLevels, x, fY);
                        SizeF pSize = _pG.MeasureString(arrStrings[0].sString.Trim(), pFontLevels);
                        CObjectsBounds pObjectsBoundsLevelHeading = new CObjectsBounds(new Rectangle(new Point((int)x, (int)fY), pSize.ToSize()), _e_TypeObjectsBounds.LevelHeading, arrStrings[0].oTag);
                        pObjectsBounds.Add(pObjectsBoundsLevelHeading);

                        // MeasureString includes some padding, so items sit slightly apart without
                        // an explicit gap.
                        x += pSize.Width;

                        for (int j = 1; j < arrStrings.Length; j++)
                        {
                            // Tags of items after the first in a row are cast to CLevelHeading, so
                            // they must be that type or null. The comparison is by reference.
                            // pLevelHeadingCurrent carries over from row to row, and the first
                            // item of a row never updates it.
                            if ((CLevelHeading)arrStrings[j].oTag != pLevelHeadingCurrent)
                            {
                                // The comma uses the non-underlined font and gets no bounds entry,
                                // so pointing at it finds nothing.
                                _pG.DrawString(", ", pFontSeparateLevels, pBrushLevels, x, fY);
                                x += _pG.MeasureString(", ", pFontSeparateLevels).Width;

                                pLevelHeadingCurrent = (CLevelHeading)arrStrings[j].oTag;
                            }

                            _pG.DrawString(arrStrings[j].sString.Trim(), pFontLevels, pBrushLevels, x, fY);
                            pSize = _pG.MeasureString(arrStrings[j].sString.Trim(), pFontLevels);
                            CObjectsBounds pObjectsBoundsLevelHeading2 = new CObjectsBounds(new Rectangle(new Point((int)x, (int)fY), pSize.ToSize()), _e_TypeObjectsBounds.LevelHeading, arrStrings[j].oTag);
                            pObjectsBounds.Add(pObjectsBoundsLevelHeading2);

                            x += pSize.Width;
                        }

                        // Each row of levels advances by one "F" height of the levels font.
                        fY += _pG.MeasureString("F", pFontLevels).Height;
                    }
                }
            }

            // Contacts start 5 below the last drawn row, and fY then grows by the height they
            // report.
            fY += pContacts.Draw(_pG, fY + 5, _iWidth);
            if (pContacts.ObjectsBounds != null && pContacts.ObjectsBounds.Count > 0)
            {
                // ToArray copies the contact bounds as they are now. Contact items are appended
                // after the branch's own items.
                pObjectsBounds.AddRange(pContacts.ObjectsBounds.ToArray());
            }

            // With _fTop 100 and fY ending at 180, this returns 85. The extra 5 is trailing space.
            return (int)(fY - _fTop + 5);
        }

        /// <summary>
        /// Получить объект события (контактный телефон, электронная почта, веб-сайт и т.д.), который находится под курсором мыши
        /// </summary>
        /// <param name="_pLocation">Местоположение курсора</param>
        /// <returns>Найденный объект (контактный телефон, электронная почта и т.д.)</returns>
        public CObjectsBounds GetObjectUnderCursor(Point _pLocation)
        {
            if (pObjectsBounds != null)
            {
                for (int i = 0; i < pObjectsBounds.Count; i++)
                {
                    // The first match in insertion order wins: address, then level headings, then
                    // contacts. An overlapping contact area is therefore never returned over a
                    // branch item.
                    if (pObjectsBounds[i].Contains(_pLocation))
                    {
                        return pObjectsBounds[i];
                    }
                }
            }

            return null;
        }


        /// <summary>
        /// Получить высоту события, занимаемую филиалом организации
        /// </summary>
        /// <param name="_pG">Объект Graphics, для работы с графикой</param>
        /// <param name="_iWidth">Доступная ширина (примерно)</param>
        /// <returns>Высота события, занимаемая филиалом организации</returns>
        public int GetHeight(Graphics _pG, int _iWidth)
        {
            string[] arrAdress = CStringFormat.GetLinesFromString(pBranch.GetAdressesLine().Trim(), _pG, pFontAdressBranch, _iWidth - iIndent);
            // The line height is truncated before multiplying. With 13.6 and 3 lines this gives
            // 39, while Draw advances 40.8.
            int iHeightAdress = ((int)_pG.MeasureString("F", pFontAdressBranch).Height) * arrAdress.Length;
            iHeightAdress += 6;

            float fHeightExtInfo = _pG.MeasureString("F", pFontExtInfo).Height;
            if (pBranch.Information != null)
            {
                string[] arrExtInfo = CStringFormat.GetLinesFromString(pBranch.Information.Trim(), _pG, pFontExtInfo, _iWidth - iIndent);
                iHeightAdress += ((int)fHeightExtInfo) * arrExtInfo.Length;
            }
            iHeightAdress += 5;

            List<_s_StringObject[]> arrLevels = CStringFormat.GetStringsForLevels(pBranch.ExtListLevels, _pG, pFontLevels, _iWidth - iLevelsOffset);
            if (arrLevels != null && arrLevels.Count > 0)
            {
                float fLevelHeight = _pG.MeasureString("F", pFontLevels).Height;
                // Convert.ToInt32 rounds to nearest, with halves to even, instead of truncating as
                // the lines above do. For example, 13.6 becomes 14.
                iHeightAdress += Convert.ToInt32(fLevelHeight) * arrLevels.Count;
                iHeightAdress += 3;
            }

            int iHeightContacts = pContacts.GetHeight(_pG);
            iHeightAdress += iHeightContacts;
            // The 5-pixel gap before contacts is counted only when contacts take space.
            if (iHeightContacts > 0)
                iHeightAdress += 5;

            return iHeightAdress;
        }

        /// <summary>
        /// Флаг определяющий был уже освобождены ресурсы или нет
        /// </summary>
        private bool bDisposed = false;
        #region Члены IDisposable

        /// <summary>
        /// Освободить используемые ресурсы
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Освободить используемые ресурсы
        /// </summary>
        /// <param name="_bDisposing">Признак выполнения процедуры освобождения управляемых ресурсов</param>
        private void Dispose(bool _bDisposing)
        {
            // The flag makes repeated Dispose calls do nothing.
            if (!bDisposed)
            {
                if (_bDisposing)
                {
                    // Место для удаления управляемых ресурсов.
                    if (pBranch != null)
                        pBranch.Dispose();
                    // The address and extra-info fonts passed to the constructor are disposed here
                    // together with the branch. Callers must not use them after this object is
                    // disposed.
                    if (pFontAdressBranch != null)
                        pFontAdressBranch.Dispose();
                    if (pFontExtInfo != null)
                        pFontExtInfo.Dispose();
                    if (pFontLevels != null)
                        pFontLevels.Dispose();
                    if (pFontSeparateLevels != null)
                        pFontSeparateLevels.Dispose();
                }
                bDisposed = true;
            }
        }
        #endregion
    }
}

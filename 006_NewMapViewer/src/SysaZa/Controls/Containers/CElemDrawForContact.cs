/*
 * Draws a list of contacts as stacked text lines and records the screen rectangles of the
 * clickable ones. Draw walks the contacts top to bottom, and each DrawOneContact call returns how
 * far to move down. Draw refills ObjectsBounds with rectangles for EMail and HTTP contacts only,
 * for later point tests. Draw and GetHeight both store their result behind HeightCard.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using SelneRio.Contacts;


namespace SysaZa.Controls.Containers
{
    class CElemDrawForContact
    {
        #region ПОЛЯ ДАННЫХ

        /// <summary>
        /// Holds the result of whichever of Draw or GetHeight last computed a height; it is 0 until
        /// one of them does.
        /// </summary>
        public Int32 HeightCard { get { return iHeightCard; } }
        #endregion

       

        #region ПОЛЯ ДАННЫХ

        /// <summary>
        /// Высота блока отображения контактов на карте
        /// </summary>
        int iHeightCard = 0;

        /// <summary>
        /// Шрифт текста
        /// </summary>
        Font pFontTextContact = null;

        /// <summary>
        /// Шрифт текста, активного контакта
        /// </summary>
        Font pFontTextActiveContact = null;

        /// <summary>
        /// Текст контактов
        /// </summary>
        CContactList pContacts = null;

        /// <summary>
        /// Цвет текста
        /// </summary>
        Color pColorTextContact = Color.Empty;

        /// <summary>
        /// Цвет текста активного контакта
        /// </summary>
        Color pColorTextActiveContact = Color.Empty;

        /// <summary>
        /// Отступ
        /// </summary>
        int iIndent = 15;

        /// <summary>
        /// Границы объектов
        /// </summary>
        List<CObjectsBounds> pObjectsBounds = new List<CObjectsBounds>();
        /// <summary>
        /// The same list instance is cleared and refilled on each Draw, so a caller holding it sees
        /// the latest layout.
        /// </summary>
        public List<CObjectsBounds> ObjectsBounds { get { return pObjectsBounds; } }
        #endregion



        #region МЕТОДЫ

        /// <summary>
        /// Keeps references to the given fonts and contact list; nothing in this class disposes the
        /// fonts.
        /// </summary>
        public CElemDrawForContact(CContactList _pContacts, Font _pFontTextContact, Color _pColorTextContact, Font _pFontTextActiveContact, Color _pColorTextActiveContact)
        {
            pFontTextContact = _pFontTextContact;
            pColorTextContact = _pColorTextContact;
            pFontTextActiveContact = _pFontTextActiveContact;
            pColorTextActiveContact = _pColorTextActiveContact;
            pContacts = _pContacts;
        }

        /// <summary>
        /// Рисование контактов
        /// </summary>
        public Int32 Draw(Graphics _pG, Single _fTop, Int32 _iWidth)
        {
            // Cleared before the empty checks, so drawing a null or empty list leaves no stale hit
            // areas, while the stored height keeps its previous value.
            pObjectsBounds.Clear();

            if (pContacts == null)
                return 0;
            if (pContacts.Count < 1)
                return 0;

            Single fCurTop = _fTop;
            for (int i = 0; i < pContacts.Count;i++ )
            {
                CObjectsBounds objBounds = null;
                // Each step is the measured width of "F" in that contact's font plus 3 pixels,
                // added to the running float top.
                fCurTop += DrawOneContact(pContacts[i], _pG, fCurTop, _iWidth, out objBounds);

                if (objBounds != null)
                {
                    if (pContacts[i].TypeContact == _e_TypeContact.EMail || pContacts[i].TypeContact == _e_TypeContact.HTTP)
                    {
                        pObjectsBounds.Add(objBounds);
                    }
                }
            }
            // Example: three contacts whose "F" measures 9 pixels wide advance 12 each, so 36 plus
            // a 5-pixel margin gives 41.
            iHeightCard = (Int32)(fCurTop - _fTop) + 5;

            return iHeightCard;
        }

        /// <summary>
        /// Рисование одного контакта
        /// </summary>
        private Int32 DrawOneContact(CContact _pContact, Graphics _pG, Single _fTop, Int32 _iWidth, out CObjectsBounds _pBoundContact)
        {
            _pBoundContact = null;

            if (_pContact == null)
                return 0;

            //Текстовые переменные
            string sText;

            // A null type string drops the prefix and shows only the value.
            string sExt = _pContact.TypeContactString;
            if (sExt != null)
                sText = sExt + ": " + _pContact.Value;
            else
                sText = _pContact.Value;

            //Прямоугольник границ
            Rectangle[] pRects = new Rectangle[1];

            //Кисть, шрифт текста
            Brush pBrushText = null;
            Font pNowFont = pFontTextContact;

            // EMail and HTTP contacts use the active font and color; these are the same two types
            // that Draw keeps bounds for.
            if (_pContact.TypeContact == _e_TypeContact.EMail ||
                _pContact.TypeContact == _e_TypeContact.HTTP)
            {
                pBrushText = new SolidBrush(pColorTextActiveContact);
                pNowFont = pFontTextActiveContact;
            }
            else
            {
                pBrushText = new SolidBrush(pColorTextContact);
            }

            //Вывобд текста
            _pG.DrawString(sText, pNowFont, pBrushText, iIndent, _fTop);

            //Прямоугольник границ
            pRects[0] = new Rectangle(new Point(iIndent, (Int32)_fTop), _pG.MeasureString(sText, pNowFont).ToSize());

            //Освобождение кистей
            pBrushText.Dispose();

            //Создание объекта границ объектов
            _pBoundContact = new CObjectsBounds(pRects, _e_TypeObjectsBounds.Contact, _pContact);

            return (Int32)_pG.MeasureString("F", pNowFont).Width + 3;
        }



        /// <summary>
        /// Получение размера блока с контактами
        /// </summary>
        public Int32 GetHeight(Graphics _pG)
        {
            if (pContacts == null)
                return 0;
            if (pContacts.Count < 1)
                return 0;

            // Measures with the regular font only and adds no 5-pixel margin, so when the active
            // font differs this can differ from what Draw returns.
            Int32 iHeight = (Int32)_pG.MeasureString("F", pFontTextContact).Width + 3;
            iHeight *= pContacts.Count;

            iHeightCard = iHeight;
            return iHeight;
        }
        #endregion
    }
}

/*
 * Draws one order as a card on a caller-supplied Graphics and records where its clickable parts
 * are. The driver's office and callsign go in the left column and the order's info text, wrapped
 * to fit, in the right column. When the card is expanded, a row of navigation buttons is added
 * below. `Draw` lays everything out from the given top, fills `pObjectsBounds` with hit rectangles
 * in the same coordinates, and stores the height actually used. `GetObjectUnderCursor` then
 * resolves a point against those rectangles, so it reflects only the most recent `Draw`. The
 * expanded state is kept on the `COrder` itself rather than on this card.
 */
using SysaZa.Orders;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace SysaZa.Controls.Containers
{
    public class CElemDrawForOrder
    {
        /// <summary>
        /// Source of every value drawn. It also holds the expand flag through `Expand`, so the flag
        /// survives when card objects are rebuilt for the same order.
        /// </summary>
        private COrder pOrder;
        /// <summary>
        /// Used for both the callsign line and the wrapped info lines. The height of "F" in this
        /// font sets the row height everywhere on the card.
        /// </summary>
        private Font pFontCallsign = new Font(FontFamily.GenericSansSerif, 10f);
        /// <summary>
        /// Used only as the font for wrapping the status text in `Draw`.
        /// </summary>
        private Font pFontFIODriver = new Font(FontFamily.GenericSansSerif, 8f);
        private Color pColorCallsign = Color.Blue;
        private Color pColorFIODriver = Color.Purple;
        private Color pColorLine = Color.DarkOrange;
        private Color pBackColorDefault = Color.Bisque;
        private Color pBackColorSelected = Color.Bisque;
        /// <summary>
        /// Last height computed, either by `GetHeightCard` or by `Draw`. `Draw` calls
        /// `GetHeightCard` first and then overwrites the value with the height it actually used.
        /// </summary>
        private int iHeightCard;
        private bool bIsSelected;
        private float fPosOffset;

        //Контейнер обьктов на карточке
        private List<CObjectsBounds> pObjectsBounds = new List<CObjectsBounds>();

        public int HeightCard { get { return iHeightCard; } }
        /// <summary>
        /// Reads and writes `pOrder.ExpandCard`, so toggling here changes the order object shared
        /// with any other holder of it.
        /// </summary>
        public bool Expand { get { return pOrder.ExpandCard; } set { pOrder.ExpandCard = value; } }
        public bool IsSelected { get { return bIsSelected; } set { bIsSelected = value; } }
        /// <summary>
        /// Only stored here; the owning panel sets it to the card's top when painting.
        /// </summary>
        public float PosOffset { get { return fPosOffset; } set { fPosOffset = value; } }
        public COrder Order { get { return pOrder; } }

        public CElemDrawForOrder(COrder _pOrder)
        {
            pOrder = _pOrder;
        }

        /// <summary>
        /// Возвращает высоту карточки
        /// </summary>
        public int GetHeightCard(Graphics _pG, int _iWidth, string[] _pStringsCallsign, string[] _pStringsFIODriver, string[] _pStringsCaption)
        {
            // One text row is the measured height of a single capital letter in the callsign font.
            float fHeightText = _pG.MeasureString("F", pFontCallsign).Height;

            int iHeight = 0;
            // Rows are the larger of the two column line counts, since both columns start at the
            // same top. For example, 1 callsign line beside 3 info lines gives 3 rows.
            int iCountStrings = _pStringsCallsign.Length;
            if (_pStringsCaption.Length > iCountStrings)
            {
                iCountStrings = _pStringsCaption.Length;
            }

            //Высота всех строк
            iHeight += Convert.ToInt32(fHeightText) * iCountStrings;

            //Кнопки навигации
            if (Expand)
            {
                // An expanded card reserves one extra row for the navigation buttons, plus a 3 px
                // gap.
                iHeight += Properties.Resources.AdressFromButton.Height + 3;
            }

            // Worked example: with a 16 px row height, 3 rows and a 24 px button image while
            // expanded, the result is 48 + 27 + 7 = 82.
            iHeightCard = iHeight + 7;
            return iHeightCard;
        }

        public int Draw(Graphics _pG, float _fTop, int _iWidth)
        {
            // Hit rectangles are rebuilt on every draw, so clicks are matched against the current
            // layout only.
            pObjectsBounds.Clear();

            //Сформируем строку для отображения в карточке данными водителя
            string[] pStringsCallsign = new string[] { "" };
            if (pOrder.DriverForOrder != null)
            {
                pStringsCallsign[0] = pOrder.DriverForOrder.OfficeName + "  " + pOrder.DriverForOrder.CallsignName;
            }

            // Info text starts at x = 97 and must leave 15 px for the expand button. For a 300 px
            // card the wrap width is therefore 188.
            string[] pStringDataForOrder = SysaZa.OtherLibraries.CStringFormat.GetLinesFromText(pOrder.sInfoString, _pG, pFontCallsign, _iWidth - 15 - 97);

            float fHeightText = _pG.MeasureString("F", pFontCallsign).Height;
            float fCurTop = _fTop;

            // The wrapped status lines are passed to `GetHeightCard` only in the expanded branch.
            string[] pStringsFIOAndStatusDriver = SysaZa.OtherLibraries.CStringFormat.GetLinesFromText(COrder.GetStringStatusOrder(pOrder.OrderStatus), _pG, pFontFIODriver, _iWidth - 95);

            Rectangle rMainCard = Rectangle.Empty;
            if (!Expand)
            {
                // The background starts 3 px above `_fTop` so the text does not touch the card's
                // top edge. Its height comes from `GetHeightCard`, which also sets `iHeightCard`
                // before the final value is stored.
                rMainCard = new Rectangle(0, (int)_fTop - 3, _iWidth, GetHeightCard(_pG, _iWidth, pStringsCallsign, null, pStringDataForOrder));
            }
            else
            {
                rMainCard = new Rectangle(0, (int)_fTop - 3, _iWidth, GetHeightCard(_pG, _iWidth, pStringsCallsign, pStringsFIOAndStatusDriver, pStringDataForOrder));
            }

            Brush pBrushMain = null;
            //Закраска фона
            if (bIsSelected)
            {
                pBrushMain = new SolidBrush(pBackColorSelected);
            }
            else
            {
                pBrushMain = new SolidBrush(pBackColorDefault);
            }
            _pG.FillRectangle(pBrushMain, rMainCard);
            pBrushMain.Dispose();

            //Сначала обьекты которые по центру
            Image pImageTypeService = pOrder.GetImageServiceType();
            if (pImageTypeService != null)
            {
                _pG.DrawImage(pImageTypeService, 2, (int)_fTop - 2, 20, 20);
            }

            using (Brush pBrushFont = new SolidBrush(pColorCallsign))
            {
                // The left column starts at x = 24, to the right of the 20×20 service-type icon
                // drawn at x = 2. `fCurTop` advances one row per line.
                for (int i = 0; i < pStringsCallsign.Length; i++)
                {
                    _pG.DrawString(pStringsCallsign[i], pFontCallsign, pBrushFont, 24, fCurTop);
                    fCurTop += fHeightText;
                }
            }

            //Показываем статус из OrderList
            if (pOrder.DriverForOrder != null)
            {
                Image pImageStatusOrderList = pOrder.DriverForOrder.GetStatusImage();
                if (pImageStatusOrderList != null)
                {
                    // The driver status icon is placed at x = 72 on the first row, over the
                    // callsign column.
                    _pG.DrawImage(pImageStatusOrderList, 72, (int)_fTop - 2, 20, 20);
                }
            }

            //Правая сторона карточки
            float fNewCurTop = _fTop;
            using (Brush pBrushFont = new SolidBrush(pColorCallsign))
            {
                for (int i = 0; i < pStringDataForOrder.Length; i++)
                {
                    _pG.DrawString(pStringDataForOrder[i], pFontCallsign, pBrushFont, 97, fNewCurTop);
                    fNewCurTop += fHeightText;
                }
            }
            // The next element goes below whichever column is taller. For example, 1 callsign row
            // against 2 info rows leaves `fCurTop` at top + 2 rows.
            if (fNewCurTop > fCurTop)
            {
                fCurTop = fNewCurTop;
            }

            //Кнопка развернуть
            if (!Expand)
            {
                _pG.DrawImageUnscaled(SysaZa.Properties.Resources.ExpandCard10, _iWidth - 15, (int)_fTop + 4);
            }
            else
            {
                _pG.DrawImageUnscaled(SysaZa.Properties.Resources.CollapseCard10, _iWidth - 15, (int)_fTop + 4);
            }
            // The 10×10 expand hit area is tagged with this card and added before any other
            // bounds, so it wins the first-match search in `GetObjectUnderCursor`.
            CObjectsBounds pObjButtonExpand = new CObjectsBounds(new Rectangle(_iWidth - 15, (int)_fTop + 4, 10, 10), _e_TypeObjectsBounds.ExpandDriverCard, this);
            pObjectsBounds.Add(pObjButtonExpand);

            //Кнопки перейти по координатам
            if (Expand)
            {
                //Кнопки навигации
                float fHeightButtons = Properties.Resources.AdressFromButton.Height + 3;
                // Navigation buttons share one row at the current `fCurTop`, at fixed x positions
                // 25, 50, 75 and 120.
                SelneRio.CoordinateScale.CLocalCoordinate pPointFrom = pOrder.PointFrom;
                SelneRio.CoordinateScale.CLocalCoordinate pPointTo = pOrder.PointTo;
                //Адрес Откуда
                if (pPointFrom != null)
                {
                    _pG.DrawImage(Properties.Resources.AdressFromButton, 25, fCurTop);
                    // The "from" button's hit area is tagged with `pOrder.BuildingFrom`, so a
                    // click handler receives the building rather than the order.
                    CObjectsBounds pIU = new CObjectsBounds(new Rectangle(25, (int)fCurTop, Properties.Resources.AdressFromButton.Width, Properties.Resources.AdressFromButton.Height), _e_TypeObjectsBounds.OrderAdressFrom, pOrder.BuildingFrom);
                    pObjectsBounds.Add(pIU);
                }

                //Адрес Куда
                if (pPointTo != null)
                {
                    _pG.DrawImage(Properties.Resources.AdressToButton, 50, fCurTop);
                    CObjectsBounds pIU = new CObjectsBounds(new Rectangle(50, (int)fCurTop, Properties.Resources.AdressToButton.Width, Properties.Resources.AdressToButton.Height), _e_TypeObjectsBounds.OrderAdressTo, pOrder.BuildingTo);
                    pObjectsBounds.Add(pIU);

                    // The route button appears only when both endpoints exist. It is nested in the
                    // "to" branch and checks the "from" point again.
                    if (pPointFrom != null)
                    {
                        _pG.DrawImage(Properties.Resources.RouteButton, 75, fCurTop);
                        CObjectsBounds pIUR = new CObjectsBounds(new Rectangle(75, (int)fCurTop, Properties.Resources.RouteButton.Width, Properties.Resources.RouteButton.Height), _e_TypeObjectsBounds.OrderRoute, pOrder);
                        pObjectsBounds.Add(pIUR);
                    }
                }

                //Кнопка маршрута
                if (pOrder.DriverForOrder != null)
                {
                    // Driver-route buttons need GPS coordinates with the `Actual` status. The "to
                    // driver" and "from driver" cases use different order statuses, so at most one
                    // of them occupies x = 120.
                    if (pOrder.DriverForOrder.StatusGPSCoords == SelneRio.ObjectImplementation._e_StatusGPSCoords.Actual)
                    {
                        if ((pPointFrom != null) && ((pOrder.OrderStatus == _e_OrderStatus.Notice_SetDriver) || (pOrder.OrderStatus == _e_OrderStatus.SetCallsign) || (pOrder.OrderStatus == _e_OrderStatus.SetDriver) || (pOrder.OrderStatus == _e_OrderStatus.Waiting)))
                        {
                            _pG.DrawImage(Properties.Resources.RouteFromDriverAdressFrom, 120, fCurTop);
                            CObjectsBounds pIU = new CObjectsBounds(new Rectangle(120, (int)fCurTop, Properties.Resources.RouteFromDriverAdressFrom.Width, Properties.Resources.RouteFromDriverAdressFrom.Height), _e_TypeObjectsBounds.OrderRouteDriverFrom, pOrder);
                            pObjectsBounds.Add(pIU);
                        }

                        if ((pPointTo != null) && (pOrder.OrderStatus == _e_OrderStatus.Execute))
                        {
                            _pG.DrawImage(Properties.Resources.RouteFromDriverAdressTo, 120, fCurTop);
                            CObjectsBounds pIU = new CObjectsBounds(new Rectangle(120, (int)fCurTop, Properties.Resources.RouteFromDriverAdressFrom.Width, Properties.Resources.RouteFromDriverAdressFrom.Height), _e_TypeObjectsBounds.OrderRouteDriverTo, pOrder);
                            pObjectsBounds.Add(pIU);
                        }
                    }
                }

                // Advances past the button row by the same amount `GetHeightCard` reserved for it.
                fCurTop += fHeightButtons;
            }

            //Разделительная черта
            using (Pen pLinePen = new Pen(pColorLine, 1f))
            {
                // The divider is drawn 3 px below the content and inset 3 px from each side.
                _pG.DrawLine(pLinePen, 3, fCurTop + 3, _iWidth - 3, fCurTop + 3);
            }

            // The height used equals content span + 8. For example, a collapsed card with two 16
            // px rows gives 32 + 8 = 40, and the caller adds this to find the next card's top.
            iHeightCard = (int)(fCurTop - _fTop) + 8;
            return iHeightCard;
        }

        public CObjectsBounds GetObjectUnderCursor(Point _pLocation)
        {
            if (pObjectsBounds != null)
            {
                for (int i = 0; i < pObjectsBounds.Count; i++)
                {
                    // Returns the first rectangle containing the point, in the order added, or
                    // null if none does. The point must be in the same coordinates that were
                    // passed to `Draw`.
                    if (pObjectsBounds[i].Contains(_pLocation))
                    {
                        return pObjectsBounds[i];
                    }
                }
            }
            return null;
        }
    }
}

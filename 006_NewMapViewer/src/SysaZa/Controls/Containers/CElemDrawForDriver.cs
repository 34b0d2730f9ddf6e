/*
 * Draws one driver's card and records where its clickable parts landed. Draw paints a header with
 * office and callsign, a status icon and caption, an expand/collapse button and, when GPS data
 * exists, a tracking button; an expanded card also shows wrapped driver text, order buttons and a
 * photo. Each Draw clears the list of hit rectangles and refills it, so GetObjectUnderCursor only
 * reflects the most recent Draw. The height is computed by GetHeightCard, which Draw calls to size
 * the background, and is overwritten again at the end of Draw. The card owns two fonts, which
 * Dispose releases.
 */
using System.Drawing;

using SysaZa.OtherLibraries;

using SelneRio.CoordinateScale;
using SelneRio.ObjectImplementation;
using System.Collections.Generic;

namespace SysaZa.Controls.Containers
{
    public class CElemDrawForDriver: System.IDisposable
    {
        /// <summary>
        /// Set once by the constructor and never null-checked; Expand and Draw dereference it
        /// directly.
        /// </summary>
        private CGPSDriver pDriver = null;    //Водитель, для которого производим отображение

        /// <summary>
        /// Used for the header row and the caption; released in Dispose.
        /// </summary>
        private Font        pFontCallsign = new Font(FontFamily.GenericSansSerif, 10);
        /// <summary>
        /// Used for the wrapped driver lines shown on an expanded card; released in Dispose.
        /// </summary>
        private Font        pFontFIODriver = new Font(FontFamily.GenericSansSerif, 8);
        /// <summary>
        /// Written by both GetHeightCard and Draw, so it holds whichever height was computed last.
        /// </summary>
        private int         iHeightCard = 0;            //Высота карточки

        /// <summary>
        /// Pixel height of one header row; the default is replaced by the constructor argument.
        /// </summary>
        private float       fHeightNameString = 16;
        private float       fHeightFIOString = 12;

        private bool        bIsSelected = false;    //Выбрана ли данная карта

        /// <summary>
        /// Hit areas from the last Draw, in the same coordinates as the Graphics that was drawn on.
        /// Each entry carries a kind and the object it acts on: this card, a building or the order.
        /// </summary>
        private List<CObjectsBounds>
                            pObjectsBounds = new List<CObjectsBounds>();    //Список описателей объектов, отображенных на карточке

        public int HeightCard
        {
            get { return iHeightCard; }
        }

        /// <summary>
        /// The flag is stored on the driver object, not here, so every card built for the same
        /// driver sees the same state.
        /// </summary>
        public bool Expand
        {
            get { return pDriver.ExpandCard; }
            set { pDriver.ExpandCard = value; }
        }

        public bool IsSelected                      //Выбрана ли данная карта
        {
            get { return bIsSelected; }
            set { bIsSelected = value; }
        }

        /// <summary>
        /// Only stored and exposed here; nothing in this class reads it when drawing.
        /// </summary>
        float       fPosOffset = 0;                 //Смещение верхнего края при перемещении в связи со скролингом
        public float PosOffset
        {
            get { return fPosOffset; }
            set { fPosOffset = value; }
        }

        public CGPSDriver Driver
        {
            get { return pDriver; }
        }
        public CElemDrawForDriver(CGPSDriver _pDriver, float _fHeightNameString, float _fHeightFIOString)
        {
            pDriver = _pDriver;

            fHeightNameString = _fHeightNameString;
            fHeightFIOString = _fHeightFIOString;
        }

        #region IDisposable
        /// <summary>
        /// Makes repeated Dispose calls harmless: the fonts are released only the first time.
        /// </summary>
        private bool bDisposed = false;

        /// <summary>
        /// Освобождение ресурсов
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Освобождение ресурсов
        /// </summary>
        /// <param name="_bDisposing">true - освобождение управляемых и неуправляемых ресурсов</param>
        private void Dispose(bool _bDisposing)
        {
            if (!bDisposed)
            {
                if (_bDisposing)
                {
                    if (pFontCallsign != null)
                        pFontCallsign.Dispose();
                    if (pFontFIODriver != null)
                        pFontFIODriver.Dispose();
                }

                bDisposed = true;
            }
        }
        #endregion

        /// <summary>
        /// Расчет высоты карточки
        /// </summary>
        /// <param name="_pG">объект Graphics</param>
        /// <param name="_pStringsFIODriver">Массив строк ФИО и прочего водителя</param>
        /// <returns>Высота карточки</returns>
        public int GetHeightCard(Graphics _pG, string[] _pStringsFIODriver)
        {
            // Trace with header 16 and text rows 12: collapsed gives 16 + 7 = 23. Expanded with 3
            // lines gives 16 + 36 + 7 = 59, or 16 + 85 + 7 = 108 if the driver has a photo.
            // Convert.ToInt32 rounds the float heights to the nearest integer.
            int iHeight = System.Convert.ToInt32(fHeightNameString);

            // Passing null gives the header-only height even when the card is expanded; Draw
            // relies on this for collapsed cards.
            if (Expand && (_pStringsFIODriver != null))
            {
                int iHPhoto = System.Convert.ToInt32(fHeightFIOString) * _pStringsFIODriver.Length;

                // 85 reserves room for the 80-pixel photo drawn 2 pixels below the text top.
                if ((pDriver.PhotoImage != null) && (iHPhoto < 85))
                    iHPhoto = 85;

                iHeight += iHPhoto;
            }

            // The 7 extra pixels are padding; the value is also cached for HeightCard.
            iHeightCard = iHeight + 7;

            return iHeightCard;
        }

        /// <summary>
        /// Отрисовка карточки
        /// </summary>
        /// <param name="_pG">Объект Graphics</param>
        /// <param name="_fTop">Положение верхнего края карточки</param>
        /// <param name="_iWidth">Ширина карточки</param>
        /// <param name="_bIsWatchDriver">Разрешен ли просмотр водителя на экране</param>
        /// <returns>Высота карточки</returns>
        public int Draw(Graphics _pG, float _fTop, int _iWidth, bool _bIsWatchDriver)
        {
            //Очищаем буфер отображенных объектов
            pObjectsBounds.Clear();

            //Основные строки, которые медленно меняться не будут
            string[] pCoreStrings = new string[] { pDriver.OfficeName + "   " + pDriver.CallsignName };
                        
            string[] pDynamicString = new string[1];
            // Evaluated on every Draw, so the caption shows the driver's current state.
            pDynamicString[0] = pDriver.GetCaptionForDrawing();

            // fTop is the running cursor that moves down the card, while _fTop stays the card's
            // top edge for items placed on the header row and for the final height.
            float fTop = _fTop;

            //ФИО
            string strFIO = "Водитель - " + pDriver.FIODriver + "\n" + pDriver.DriveCaption;
            
            // The last GPS time is shown only when coordinates exist but are no longer current.
            if (pDriver.StatusGPSCoords == _e_StatusGPSCoords.NoActual)
                strFIO += "\nВремя GPS: " + pDriver.TimeLastCoord.ToString();

            //Получаем
            string[] pStrFIO = CStringFormat.GetLinesFromText(strFIO, _pG, pFontFIODriver, _iWidth - 95);

            //Область в которой будем отрисовывать карточку
            Rectangle recElem;

            // The background starts 3 pixels above _fTop, and its height comes from GetHeightCard
            // before anything else is drawn.
            if (!Expand)
                recElem = new Rectangle(0, (int)_fTop - 3, _iWidth, GetHeightCard(_pG, null));
            else
                recElem = new Rectangle(0, (int)_fTop - 3, _iWidth, GetHeightCard(_pG, pStrFIO));
            
            _pG.FillRectangle(Brushes.Bisque, recElem);

            //********************************************************************************
            //Отрисовываем основные строки, описывающие водителя
            for (int i = 0; i < pCoreStrings.Length; i++)
            {
                // Each header line advances the cursor by one header row height.
                _pG.DrawString(pCoreStrings[i], pFontCallsign, Brushes.Blue, 2, fTop);
                
                fTop += fHeightNameString;
            }

            //Статус водителя (свободен-занят)
            Image pImage = pDriver.GetStatusImage();

            // The status icon and the caption are placed relative to _fTop, not the advanced
            // cursor, so they share the header row at x 50 and x 75.
            if (pImage != null)
                _pG.DrawImage(pImage, 50, (int)_fTop-2, 20, 20);
            //*******************************************************************************

            //*******************************************************************************
            //Отрисовываем динамические строки
            for (int i = 0; i < pDynamicString.Length; i++)
                _pG.DrawString(pDynamicString[i], pFontCallsign, Brushes.Blue, 75, _fTop);
            //*******************************************************************************

            //Кнопка развернуть (свернуть)
            if (!Expand)
                _pG.DrawImageUnscaled(SysaZa.Properties.Resources.ExpandCard10, _iWidth - 15, (int)_fTop + 4);
            else
                _pG.DrawImageUnscaled(SysaZa.Properties.Resources.CollapseCard10, _iWidth - 15, (int)_fTop + 4);

            // The button's 10×10 hit area matches its drawn position at the right edge; the bounds
            // point back to this card so a click can toggle Expand.
            CObjectsBounds pObjB = new CObjectsBounds(new Rectangle(_iWidth - 15, (int)_fTop + 4, 10, 10), _e_TypeObjectsBounds.ExpandDriverCard, this);
            pObjectsBounds.Add(pObjB);

            //*****************************************************************
            //Кнопка слежения
            if ((pDriver.StatusGPSCoords != _e_StatusGPSCoords.None) && (pDriver.StatusGPSCoords != _e_StatusGPSCoords.Absent) )
            {
                // Background colour: red while this driver is being watched, otherwise light green
                // for current coordinates and light yellow for stale ones. The hit area is this
                // whole 22×14 rectangle.
                Rectangle pRec = new Rectangle(_iWidth - 40, (int)_fTop + 2, 22, 14);

                if (!_bIsWatchDriver)
                {
                    //Если координаты не очень актуальны
                    if (pDriver.StatusGPSCoords == _e_StatusGPSCoords.Actual)
                        _pG.FillRectangle(Brushes.LightGreen, pRec);
                    else
                        _pG.FillRectangle(Brushes.LightYellow, pRec);
                }
                else
                    _pG.FillRectangle(Brushes.Red, pRec);
                

                _pG.DrawImage(SysaZa.Properties.Resources.DriverWatch, _iWidth - 38, (int)_fTop + 4, 18, 10);

                CObjectsBounds pObjB2 = new CObjectsBounds(pRec, _e_TypeObjectsBounds.DriverWatch, this);
                pObjectsBounds.Add(pObjB2);
            }
            //*****************************************************************

            //Отрисовка развернутой карточки
            if (Expand)
            {
                // Accumulates the height of the wrapped text lines. The order buttons are then
                // drawn in one row just below that text.
                float fCurTop = 0;

                //ФИО
                for (int i = 0; i < pStrFIO.Length; i++)
                {
                    _pG.DrawString(pStrFIO[i], pFontFIODriver, Brushes.Purple, 25, fTop + fCurTop);

                    fCurTop += fHeightFIOString;
                }

                // Moves the cursor below the text so the order buttons form a row under it.
                fTop += fCurTop;

                if (pDriver.Order != null)
                {
                    CLocalCoordinate pLocFrom = pDriver.Order.PointFrom;
                    CLocalCoordinate pLocTo = pDriver.Order.PointTo;

                    // The "from" button's bounds carry the order's origin building, not the
                    // coordinate that was checked.
                    if (pLocFrom != null)
                    {
                        //Кнопка местоположение адреса ОТ
                        _pG.DrawImage(SysaZa.Properties.Resources.AdressFromButton, 25, fTop);

                        CObjectsBounds pObjB3 = new CObjectsBounds(new Rectangle(25, (int)fTop, SysaZa.Properties.Resources.AdressFromButton.Width, SysaZa.Properties.Resources.AdressFromButton.Height),
                            _e_TypeObjectsBounds.OrderAdressFrom, pDriver.Order.BuildingFrom);
                        pObjectsBounds.Add(pObjB3);
                    }

                    // The "to" button's bounds carry the order's destination building.
                    if (pLocTo != null)
                    {
                        //Кнопка местоположение адреса ДО
                        _pG.DrawImage(SysaZa.Properties.Resources.AdressToButton, 50, fTop);

                        CObjectsBounds pObjB4 = new CObjectsBounds(new Rectangle(50, (int)fTop, SysaZa.Properties.Resources.AdressToButton.Width, SysaZa.Properties.Resources.AdressToButton.Height),
                            _e_TypeObjectsBounds.OrderAdressTo, pDriver.Order.BuildingTo);
                        pObjectsBounds.Add(pObjB4);
                        //**************************************************************************************

                        if (pLocFrom != null)
                        {
                            //Кнопка маршрут заказа (ОТ->ДО)
                            _pG.DrawImage(SysaZa.Properties.Resources.RouteButton, 75, fTop);

                            // The full-route button appears only when both the origin and the
                            // destination are known.
                            CObjectsBounds pObjB5 = new CObjectsBounds(new Rectangle(75, (int)fTop, SysaZa.Properties.Resources.RouteButton.Width, SysaZa.Properties.Resources.RouteButton.Height), _e_TypeObjectsBounds.OrderRoute, pDriver.Order);
                            pObjectsBounds.Add(pObjB5);
                        }
                    }

                    // Driver-relative route buttons need the assigned driver to have current GPS
                    // coordinates.
                    if (pDriver.Order.DriverForOrder != null)
                    {
                        if (pDriver.Order.DriverForOrder.StatusGPSCoords == _e_StatusGPSCoords.Actual)
                        {
                            // A route from the driver to the pickup is offered only in the
                            // assignment or waiting statuses listed here.
                            if (pLocFrom != null)
                                if ((pDriver.Order.OrderStatus == Orders._e_OrderStatus.Notice_SetDriver) ||
                                    (pDriver.Order.OrderStatus == Orders._e_OrderStatus.SetCallsign) ||
                                    (pDriver.Order.OrderStatus == Orders._e_OrderStatus.SetDriver) ||
                                    (pDriver.Order.OrderStatus == Orders._e_OrderStatus.Waiting))
                                {
                                    //Кнопка маршрут от местонахождения водителя (ВОД->ОТ)
                                    _pG.DrawImage(SysaZa.Properties.Resources.RouteFromDriverAdressFrom, 120, fTop);

                                    CObjectsBounds pObjB6 = new CObjectsBounds(new Rectangle(120, (int)fTop, SysaZa.Properties.Resources.RouteFromDriverAdressFrom.Width, SysaZa.Properties.Resources.RouteFromDriverAdressFrom.Height),
                                        _e_TypeObjectsBounds.OrderRouteDriverFrom, pDriver.Order);
                                    pObjectsBounds.Add(pObjB6);
                                }

                            // A route from the driver to the destination is offered only while the
                            // order is executing. It reuses the driver-to-pickup image, at x 165.
                            if ((pLocTo != null) && (pDriver.Order.OrderStatus == Orders._e_OrderStatus.Execute))
                            {
                                //Кнопка маршрут от местонахождения водителя (ВОД->ДО)
                                _pG.DrawImage(SysaZa.Properties.Resources.RouteFromDriverAdressFrom, 165, fTop);

                                CObjectsBounds pObjB7 = new CObjectsBounds(new Rectangle(165, (int)fTop, SysaZa.Properties.Resources.RouteFromDriverAdressFrom.Width, SysaZa.Properties.Resources.RouteFromDriverAdressFrom.Height),
                                    _e_TypeObjectsBounds.OrderRouteDriverTo, pDriver.Order);
                                pObjectsBounds.Add(pObjB7);
                            }
                        }
                    }
                }

                // Moves the cursor back to the top of the text block so the photo lines up with
                // it. fCurTop is then raised to 85 when a photo exists, so the card covers the
                // photo.
                fTop -= fCurTop;

                //Если есть фотография, то ее печатаем тоже
                if (pDriver.PhotoImage != null)
                {
                    // The photo is scaled into 60×80 near the right edge, left of the tracking and
                    // expand buttons.
                    _pG.DrawImage(pDriver.PhotoImage, new Rectangle(_iWidth - 68, (int)fTop + 2, 60, 80));
                    if (fCurTop < 85)
                        fCurTop = 85;
                }

                fTop += fCurTop;
            }

            // Separator drawn 3 pixels below the final cursor position.
            _pG.DrawLine(Pens.DarkOrange, 3, fTop + 3, _iWidth - 3, fTop + 3);

            // Trace: collapsed with header 16 gives 16 + 8 = 24. Expanded with three 12-pixel
            // lines and no photo gives 16 + 36 + 8 = 60.
            iHeightCard = (int)(fTop - _fTop) + 8;


            return iHeightCard;
        }

        /// <summary>
        /// Получить элемент карты на основе координат курсора мышки
        /// </summary>
        /// <param name="_pLocation">Координаты курсора мышки</param>
        /// <returns>Элемент, подпадающий под координаты</returns>
        public CObjectsBounds GetObjectUnderCursor(Point _pLocation)
        {
            // Scans in insertion order and returns the first rectangle containing the point, so
            // with overlapping areas the earliest added wins. Returns null when nothing matches or
            // before any Draw.
            if (pObjectsBounds != null)
            {
                for (int i = 0; i < pObjectsBounds.Count; i++)
                {
                    if (pObjectsBounds[i].Contains(_pLocation))
                        return pObjectsBounds[i];
                }
            }
            
            return null;
        }
    }
}

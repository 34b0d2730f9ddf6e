using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SelneRio.ObjectImplementation;


namespace SysaZa.Controls.Containers
{
    /// <summary>
    /// Контрол для отображения списка водителей.
    /// </summary>
    public class ucPanelDrivers : UserControl
    {
        private _e_ValSortDrivers eValSortDrivers = _e_ValSortDrivers.Callsign;

        private bool bReverseSort;

        /// <summary>
        /// Отображаемый список карточек водителей.
        /// </summary>
        private List<CElemDrawForDriver> pListDriverCards = new List<CElemDrawForDriver>();

        /// <summary>
        /// The caller's list is kept by reference and sorted and reversed in place, so the caller
        /// sees the new order too.
        /// </summary>
        private List<CGPSDriver> pLastDrivers;

        private bool bIsOnlyGPS;
        private Color clBorderColor = Color.Black;

        /// <summary>
        /// Панель для закачивания панелей всех остальных объектов.
        /// </summary>
        private CPanel p_All = new CPanel();

        /// <summary>
        /// The watched driver is matched by ID everywhere, not by reference.
        /// </summary>
        private CGPSDriver pDriverWatch;

        /// <summary>
        /// Компоненты контрола.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Конструктор со списком водителей.
        /// </summary>
        public ucPanelDrivers(List<CGPSDriver> _pDrivers)
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            this.Controls.Add(p_All);
            p_All.Location = new Point(0, 0);
            p_All.Size = new Size(this.Width, this.Height);
            // Anchored left, right and top only. The width follows the control, while the height
            // is set in p_All_Paint to fit the cards.
            p_All.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            p_All.Paint += new PaintEventHandler(p_All_Paint);
            p_All.MouseMove += new MouseEventHandler(p_All_MouseMove);
            p_All.MouseUp += new MouseEventHandler(p_All_MouseUp);

            RefreshDrivers(_pDrivers);
        }

        public event OnClickInDriverHandle OnClickInDriver;

        public event OnMouseEnterHandle OnMouseEnterInControl;

        public event OnChangeCountDriversHandle OnChangeCountDrivers;

        /// <summary>
        /// Конструктор для доступа к дизайнеру.
        /// </summary>
        public ucPanelDrivers()
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            this.Controls.Add(p_All);
            p_All.Location = new Point(0, 0);

            // Обновление размера панели.
            p_All.Size = new Size(this.Width, this.Height);
            p_All.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            p_All.Paint += new PaintEventHandler(p_All_Paint);
            p_All.MouseMove += new MouseEventHandler(p_All_MouseMove);
            p_All.MouseUp += new MouseEventHandler(p_All_MouseUp);
        }

        /// <summary>
        /// Вид сортировки.
        /// </summary>
        public _e_ValSortDrivers ValSortDrivers
        {
            get
            {
                return eValSortDrivers;
            }
            set
            {
                // Setting the sort kind does not reorder anything; it applies on the next
                // ResortDrivers or RefreshDrivers call.
                eValSortDrivers = value;
            }
        }

        public bool IsOnlyGPS
        {
            get
            {
                return bIsOnlyGPS;
            }
            set
            {
                // An unchanged value skips the resort, while a change refilters and redraws at
                // once.
                if (bIsOnlyGPS == value)
                {
                    return;
                }

                bIsOnlyGPS = value;

                ResortDrivers();
            }
        }

        public int CountDrivers
        {
            get
            {
                // Counts every driver passed in, including those hidden by the GPS filter.
                // OnChangeCountDrivers reports only the visible cards.
                if (pLastDrivers == null)
                {
                    return 0;
                }

                return pLastDrivers.Count;
            }
        }

        /// <summary>
        /// Водитель, которого мы "следим".
        /// </summary>
        public CGPSDriver DriverWatch
        {
            get
            {
                return pDriverWatch;
            }
            set
            {
                // Setting null over null, or a driver with the same ID, does nothing. The stored
                // object is kept and no resort runs.
                if (value == null)
                {
                    if (pDriverWatch == null)
                    {
                        return;
                    }
                }
                else
                {
                    if (pDriverWatch != null && pDriverWatch.ID == value.ID)
                    {
                        return;
                    }
                }

                pDriverWatch = value;

                // The resort ends with a redraw, which moves the watch highlight.
                ResortDrivers();
            }
        }

        /// <summary>
        /// Если true - то сортировка будет задом наперед.
        /// </summary>
        public bool ReverseSort
        {
            get
            {
                return bReverseSort;
            }
            set
            {
                // Like the sort kind, this takes effect only on the next resort or refresh.
                bReverseSort = value;
            }
        }

        /// <summary>
        /// Reorders and refilters the current drivers without new data. Existing cards are reused
        /// by driver ID, so their expanded state is kept.
        /// </summary>
        public void ResortDrivers()
        {
            // Список водителей еще не задан.
            if (pLastDrivers == null)
            {
                return;
            }

            // Сортировка - по выбранному виду. Сортируем всегда, при каждом обновлении.
            switch (eValSortDrivers)
            {
                case _e_ValSortDrivers.Callsign:
                    pLastDrivers.Sort(new CDriverShiftComparerByCallsign());
                    break;

                case _e_ValSortDrivers.Status:
                    pLastDrivers.Sort(new CDriverShiftComparerByStatus());
                    break;

                case _e_ValSortDrivers.Area:
                    pLastDrivers.Sort(new CDriverShiftComparerByArea());
                    break;
            }

            // Сортировка осуществЛЯЕТСЯ "не с того конца".
            if (bReverseSort)
            {
                // Reversing after sorting gives the descending order of the chosen key. Repeated
                // calls do not flip back and forth, because the list is sorted again first.
                pLastDrivers.Reverse();
            }

            if (pListDriverCards == null)
            {
                pListDriverCards = new List<CElemDrawForDriver>();
            }

            // Более оптимальный вариант, не требующий постоянного клонирования.
            List<CElemDrawForDriver> lstListDriverCards = new List<CElemDrawForDriver>();
            for (int i = 0; i < pLastDrivers.Count; i++)
            {
                CElemDrawForDriver pElemToAdd = GetElemByDriverID(pLastDrivers[i], pListDriverCards);

                // Отображаем только водителей с GPS-координатами, если задан такой режим.
                if (bIsOnlyGPS &&
                    pLastDrivers[i].StatusGPSCoords != _e_StatusGPSCoords.NoActual &&
                    pLastDrivers[i].StatusGPSCoords != _e_StatusGPSCoords.Actual)
                {
                    if (pElemToAdd != null)
                    {
                        pElemToAdd.Dispose();
                    }
                    continue;
                }
                else if (pElemToAdd == null)
                {
                    pElemToAdd = new CElemDrawForDriver(pLastDrivers[i], 16, 12);
                }

                lstListDriverCards.Add(pElemToAdd);
            }

            // Cards of drivers that are no longer in pLastDrivers are not carried over.
            pListDriverCards = lstListDriverCards;
            if (OnChangeCountDrivers != null)
            {
                // Subscribers receive the number of visible cards, not CountDrivers.
                OnChangeCountDrivers(pListDriverCards.Count);
            }
            p_All.Invalidate();
        }

        /// <summary>
        /// Возвращает элемент списка по данному водителю.
        /// </summary>
        public CElemDrawForDriver GetElemByDriverID(CGPSDriver _pDriver, List<CElemDrawForDriver> _pList)
        {
            if (_pList == null)
            {
                return null;
            }

            if (_pDriver == null)
            {
                return null;
            }

            // Linear search where the first card with a matching ID wins. It is called once per
            // driver, so a rebuild is quadratic in the driver count.
            for (int i = 0; i < _pList.Count; i++)
            {
                if (_pList[i].Driver.ID == _pDriver.ID)
                {
                    return _pList[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Индекс карточки, лежащей под курсором и смещение от 0-ой Y-ой ПОЗИ-ии карточки до позиции курсора в этой карточке.
        /// </summary>
        /// <param name="_iYPosCursor">Y-координата курсора от вехнего края панел с карточками.</param>
        /// <param name="_iOffsetInCard">Смещение курсора внутри карточки.</param>
        /// <returns>Индекс карточки или -1.</returns>
        private int GetIndexCardUnderCursor(int _iYPosCursor, out int _iOffsetInCard)
        {
            _iOffsetInCard = -1;

            if (_iYPosCursor < 0)
            {
                return -1;
            }

            // Ничего не делаем, если не отображен список водителей.
            if (pListDriverCards == null)
            {
                return -1;
            }

            if (pListDriverCards.Count < 1)
            {
                return -1;
            }

            // Выполняем сравнения. Сравнивать будем с Y-точок карточек. И Y-точкой, по которой кликнули.
            int iCurTick = 5;
            // Card heights are summed from the same 5 pixel top margin used in painting. With
            // heights 40, 60, 40 and Y = 70 the sums are 45 then 105, so index 1 is returned with
            // offset 35, the distance from the cursor down to that card's lower edge. A Y below
            // the last card returns -1.
            for (int i = 0; i < pListDriverCards.Count; i++)
            {
                // Смотрим, попала ли _iY в текущую карточку.
                iCurTick += pListDriverCards[i].HeightCard;
                if (_iYPosCursor < iCurTick)
                {
                    _iOffsetInCard = iCurTick - _iYPosCursor;

                    // Попала. Возвращаем индекс карточки.
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Возвращает карточку, под ПОЗИ-ей (координата от верха панели, содержащей список карточек).
        /// </summary>
        private CElemDrawForDriver GetCardUnderPosition(int _iYPosCursor, out int _iOffsetInCard)
        {
            int iIndex = GetIndexCardUnderCursor(_iYPosCursor, out _iOffsetInCard);
            return iIndex > -1 ? pListDriverCards[iIndex] : null;
        }

        private void SetUnselectedAll()
        {
            if (pListDriverCards != null)
            {
                for (int i = 0; i < pListDriverCards.Count; i++)
                {
                    pListDriverCards[i].IsSelected = false;
                }
            }
        }

        public void ClearDriverWatch()
        {
            if (DriverWatch != null)
            {
                DriverWatch = null;
            }
        }

        /// <summary>
        /// По ID, задать водителя, который "наблюдается" панелью.
        /// </summary>
        public CGPSDriver SetWatchDriverByID(string _sID)
        {
            // Only visible cards are searched, so a driver hidden by the GPS filter cannot be
            // watched by ID and the watch is cleared instead. IDs are compared in their ToString
            // form.
            if (pListDriverCards == null)
            {
                DriverWatch = null;
                return null;
            }

            // Если исчез.
            if (string.IsNullOrEmpty(_sID))
            {
                DriverWatch = null;
                return null;
            }

            for (int i = 0; i < pListDriverCards.Count; i++)
            {
                if (pListDriverCards[i].Driver != null)
                {
                    if (pListDriverCards[i].Driver.ID.ToString() == _sID)
                    {
                        DriverWatch = pListDriverCards[i].Driver;
                        return DriverWatch;
                    }
                }
            }

            // Если ничего не нашли.
            DriverWatch = null;
            return null;
        }

        /// <summary>
        /// Развернуть карточки всех водителей.
        /// </summary>
        public void ExpandAll(bool _bExpand)
        {
            if (pListDriverCards == null || pListDriverCards.Count < 1)
            {
                return;
            }

            for (int i = 0; i < pListDriverCards.Count; i++)
            {
                pListDriverCards[i].Expand = _bExpand;
            }

            // Refresh repaints immediately, unlike Invalidate.
            p_All.Refresh();
        }

        /// <summary>
        /// Делегат для события нажатия на карточку водителя.
        /// </summary>
        public delegate void OnClickInDriverHandle(CGPSDriver _pDriver);

        public delegate void OnChangeCountDriversHandle(int _iCountDrivers);

        public delegate void OnMouseEnterHandle();

        public void RefreshDrivers(List<CGPSDriver> _pDrivers)
        {
            pLastDrivers = _pDrivers;
            switch (eValSortDrivers)
            {
                case _e_ValSortDrivers.Callsign:
                    pLastDrivers.Sort(new CDriverShiftComparerByCallsign());
                    break;

                case _e_ValSortDrivers.Status:
                    pLastDrivers.Sort(new CDriverShiftComparerByStatus());
                    break;

                case _e_ValSortDrivers.Area:
                    pLastDrivers.Sort(new CDriverShiftComparerByArea());
                    break;
            }

            // Сортировка осуществЛЯЕТСЯ "не с того конца".
            if (bReverseSort)
            {
                pLastDrivers.Reverse();
            }

            if (pListDriverCards == null)
            {
                pListDriverCards = new List<CElemDrawForDriver>();
            }

            // Более оптимальный вариант, не требующий постоянного клонирования.
            List<CElemDrawForDriver> lstListDriverCards = new List<CElemDrawForDriver>();

            // Есть ли в новом списке водитель, за которым мы следим.
            bool bIsWatchDriverFound = false;

            #region Добавляем в список новые объекты, создаем их элементы или же берем старые.

            for (int i = 0; i < pLastDrivers.Count; i++)
            {
                // The watched driver counts as present when its ID is anywhere in the new list,
                // even if the GPS filter hides its card.
                if (pDriverWatch != null && pLastDrivers[i].ID == pDriverWatch.ID)
                {
                    bIsWatchDriverFound = true;
                }

                // Контрол для объекта нашелся -> просто обновляем ему данные.
                CElemDrawForDriver pElemToAdd = GetElemByDriverID(pLastDrivers[i], pListDriverCards);
                if (pElemToAdd != null && pElemToAdd.Driver != pLastDrivers[i])
                {
                    // The new data gets a card of its own and keeps the old card's expanded state.
                    pLastDrivers[i].ExpandCard = pElemToAdd.Expand;
                    pElemToAdd.Dispose();
                    pElemToAdd = null;
                }

                // Проверяем, какие объекты показывать.
                if (bIsOnlyGPS &&
                    pLastDrivers[i].StatusGPSCoords != _e_StatusGPSCoords.NoActual &&
                    pLastDrivers[i].StatusGPSCoords != _e_StatusGPSCoords.Actual)
                {
                    if (pElemToAdd != null)
                    {
                        pElemToAdd.Dispose();
                    }

                    continue;
                }
                else if (pElemToAdd == null)
                {
                    pElemToAdd = new CElemDrawForDriver(pLastDrivers[i], 16, 12);
                }

                lstListDriverCards.Add(pElemToAdd);
            }

            #endregion

            // Присваиваем новый список.
            pListDriverCards.Clear();
            pListDriverCards = lstListDriverCards;

            // Водитель, за которым следили, пропал из списка.
            if (!bIsWatchDriverFound)
            {
                // Cleared through the field, so no second resort runs.
                pDriverWatch = null;
            }

            if (OnChangeCountDrivers != null) 
            {
                OnChangeCountDrivers(pListDriverCards.Count);
            }

            // Обновляем просмотр списка водителей.
            p_All.Invalidate();
        }

        /// <summary>
        /// Движение мыши над "Всем" контрола.
        /// </summary>
        private void p_All_MouseMove(object sender, MouseEventArgs e)
        {
            int iOffset;
            CElemDrawForDriver pCardUnderCursor = GetCardUnderPosition(e.Y, out iOffset);
            if (pCardUnderCursor != null)
            {
                // "Точно" определим, под каким элементом нашли точку.
                CObjectsBounds pBoundsUnderCursor = pCardUnderCursor.GetObjectUnderCursor(e.Location);
                //Изменяем курсор при наведении мыши на объект
                if (pBoundsUnderCursor != null)
                {
                    // The hand cursor appears only over the expand and watch areas. Over a card
                    // but outside every area, the cursor is left unchanged.
                    switch (pBoundsUnderCursor.Type)
                    {
                        case _e_TypeObjectsBounds.ExpandDriverCard:
                        case _e_TypeObjectsBounds.DriverWatch:
                            Cursor.Current = Cursors.Hand;
                            break;

                        default: Cursor.Current = Cursors.Default;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Перерисовка панели с водителями.
        /// </summary>
        private void p_All_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Фон делаем прозрачным.
                e.Graphics.Clear(this.BackColor);

                // Если список пуст (так или иначе), выходим.
                if (pListDriverCards == null)
                {
                    return;
                }
                if (pListDriverCards.Count < 1)
                {
                    return;
                }

                // Прорисовка.
                float fPosY = 5;
                for (int i = 0; i < pListDriverCards.Count; i++)
                {
                    bool bIsWatchDriver = false;

                    if (pDriverWatch != null)
                    {
                        if (pListDriverCards[i].Driver.ID == pDriverWatch.ID)
                        {
                            bIsWatchDriver = true;
                        }
                    }

                    // Draw returns the card's height, and the watched driver is drawn highlighted.
                    float fHeightCurCard = pListDriverCards[i].Draw(e.Graphics, fPosY, p_All.Width, bIsWatchDriver);
                    // PosOffset keeps the card's top edge for hit testing inside the card.
                    pListDriverCards[i].PosOffset = fPosY;
                    fPosY += fHeightCurCard;
                }

                // Расширение контрола, до размера высоты выведенной панели.
                p_All.Height = (int)fPosY + 3;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// При ресайзинге, перерисовывем доску объявлений.
        /// </summary>
        private void ucPanelOrganizations_Resize(object sender, EventArgs e)
        {
            p_All.Invalidate();
        }

        /// <summary>
        /// Курсор наведен на контрол.
        /// </summary>
        private void ucPanelOrganizations_MouseEnter(object sender, EventArgs e)
        {
            // Указываем что сейчас курсор наведен на панель.
            if (OnMouseEnterInControl != null)
            {
                OnMouseEnterInControl();
            }
        }

        /// <summary>
        /// Курсор наведен на панель с карточками.
        /// </summary>
        private void p_All_MouseEnter(object sender, EventArgs e)
        {
            // Указываем что сейчас курсор наведен на панель.
            if (OnMouseEnterInControl != null)
            {
                OnMouseEnterInControl();
            }
        }

        /// <summary>
        /// По нажатии кнопки мыши и указателя мыши, находящегося над карточкой объекта.
        /// </summary>
        private void p_All_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                #region К1.

                int iCurOffset;
                CElemDrawForDriver pCardUnderCursor = GetCardUnderPosition(e.Y, out iCurOffset);
                if (pCardUnderCursor != null)
                {
                    CObjectsBounds pBoundsUnderCursor = pCardUnderCursor.GetObjectUnderCursor(e.Location);
                    if (pBoundsUnderCursor != null)
                    {
                        switch (pBoundsUnderCursor.Type)
                        {
                            // При нажатии раскрывается карточка.
                            case _e_TypeObjectsBounds.ExpandDriverCard:
                                // Expand clicks return early, so OnClickInDriver is not raised for
                                // them.
                                pCardUnderCursor.Expand = !pCardUnderCursor.Expand;
                                p_All.Invalidate();
                                return;

                            // При нажатии включается или выключается "отслеживание".
                            case _e_TypeObjectsBounds.DriverWatch:
                                // Clicking the watched driver's icon again clears the watch, and
                                // any other card takes it over. The field is set directly, so only
                                // a redraw happens and no resort runs.
                                if (pDriverWatch != null)
                                {
                                    // При отжатом состоянии ("закрыта иконка") выбирается водитель, которого мы отслеживаем.
                                    if (pDriverWatch.ID == pCardUnderCursor.Driver.ID)
                                    {
                                        pDriverWatch = null;
                                    }
                                    else
                                    {
                                        pDriverWatch = pCardUnderCursor.Driver;
                                    }
                                }
                                else
                                {
                                    pDriverWatch = pCardUnderCursor.Driver;
                                }
                                p_All.Invalidate();

                                // This is break, not return, so a watch click still raises
                                // OnClickInDriver below.
                                break;
                        }
                    }

                    // Any click on a card, even outside every area, raises OnClickInDriver.
                    CGPSDriver pDriver = pCardUnderCursor.Driver;
                    if (OnClickInDriver != null)
                    {
                        OnClickInDriver(pDriver);
                    }
                }

                #endregion
            }
            catch (Exception _e)
            {
                int i = 0;
                if (_e.Message != null)
                {
                    i++;
                }
            }
        }

        /// <summary>
        /// Освободить используемые ресурсы.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Инициализация компонентов контрола.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.Name = "ucPanelDrivers";
            this.Size = new Size(322, 287);
            this.Resize += new EventHandler(ucPanelOrganizations_Resize);
            this.MouseEnter += new EventHandler(ucPanelOrganizations_MouseEnter);
            p_All.MouseEnter += new EventHandler(p_All_MouseEnter);
            this.ResumeLayout(false);
        }
    }
}

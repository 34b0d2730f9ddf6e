/*
 * Shows a list of orders as a vertical stack of cards drawn on one inner panel, filters them by
 * service and by execution state, and turns clicks on card areas into events. RefreshOrders and
 * ResortOrders sort the kept order list, optionally reverse it, rebuild one draw element per order
 * that passes both filters, report the filtered count and repaint. The Paint handler draws the
 * cards top-down from a 5 pixel margin, records each card's offset and resizes the panel to fit,
 * which lets the auto-scrolling outer control scroll. The mouse handlers find the card under the
 * cursor by summing card heights, then ask that card for the object under the point to set the
 * cursor, set a tooltip or raise an event.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SysaZa.Orders;

namespace SysaZa.Controls.Containers
{
    public partial class ucPanelOrders : UserControl
    {
        #region Классы доработанного контрола

        /// <summary>
        /// Created by a field initializer, so it already exists when InitializeComponent subscribes
        /// its MouseEnter handler; the constructors later add it as the only drawing surface and
        /// attach its Paint, MouseMove and MouseUp handlers.
        /// </summary>
        private CPanel p_All = new CPanel();
        
        #endregion

        /// <summary>
        /// Фильтр отображаемых карточек заказов по их содержимому: выбранные услуги
        /// </summary>
        private _e_ServicesFilterValues eFilterByService = _e_ServicesFilterValues.All;
        /// <summary>
        /// Фильтр отображаемых карточек заказов по их содержимому: выбранные услуги
        /// </summary>
        public _e_ServicesFilterValues FilterByService
        {
            get
            {
                // Returns the stored flag set; the value only filters which cards are built and
                // does not change the kept order list.
                return eFilterByService;
            }

            set
            {
                // The list is rebuilt only on a real change, so assigning the current value again
                // costs nothing and raises no count event.
                Boolean bChanged = false;
                if (eFilterByService != value) bChanged = true;

                eFilterByService = value;

                // ResortOrders applies the new filter at once: it re-sorts, rebuilds the card
                // list, raises OnChangeCountOrders with the filtered count and repaints.
                if (bChanged) ResortOrders();
            }
        }

        /// <summary>
        /// Фильтр отображаемых карточек заказов по их содержимому: состояния 
        /// выполнения (назначен водитель, речальное положение, сейчас является активным)
        /// </summary>
        private _e_StepRunningFilterValue eFilterByStepRunning = _e_StepRunningFilterValue.All;
        /// <summary>
        /// Фильтр отображаемых карточек заказов по их содержимому: состояния выполнения
        /// </summary>
        public _e_StepRunningFilterValue FilterByStepRunning
        {
            get
            {
                // Returns the stored execution-state flag set used by
                // IsInFilterOrderByStepRunning.
                return eFilterByStepRunning;
            }

            set
            {
                // Same pattern as FilterByService: the cards are rebuilt only when the value
                // differs from the stored one.
                Boolean bChanged = false;
                if (eFilterByStepRunning != value) bChanged = true;

                eFilterByStepRunning = value;

                // Rebuilding here also replaces every card object, so the expanded or selected
                // state of earlier cards is not carried over.
                if (bChanged) ResortOrders();
            }
        }

        private Color clBorderColor = Color.Black;

        /// <summary>
        /// Типы элементов, которыми может быть отсортирован список карточек заказов
        /// </summary>
        private _e_ValSortOrders eValSortOrders;
        /// <summary>
        /// Тип элементов, которыми отсортирован список карточек заказов
        /// </summary>
        public _e_ValSortOrders ValSortOrders
        {
            get
            {
                // Returns the sort key used by the next ResortOrders or RefreshOrders call.
                return eValSortOrders;
            }

            set
            {
                // Only stores the key; the visible order changes when ResortOrders or
                // RefreshOrders is called next.
                eValSortOrders = value;
            }
        }

        /// <summary>
        /// Параметры отображаемых элементов-подложек на каждый заказ
        /// </summary>
        private List<CElemDrawForOrder> pListElemsOrders = new List<CElemDrawForOrder>();

        /// <summary>
        /// Последний список заказов
        /// </summary>
        private List<COrder> pLastOrders = new List<COrder>();
        /// <summary>
        /// Количество отображаемых заказов
        /// </summary>
        public int CountOrders
        {
            get
            {
                // Counts every kept order, before filtering; the number of visible cards is the
                // one passed to OnChangeCountOrders instead.
                if (pLastOrders == null) return 0;

                return pLastOrders.Count;
            }
        }
                
        /// <summary>
        /// Делегат для описания структуры функции-обработчика события - Изменение числа заказов в одной из категорий по фильтрам сортировки
        /// </summary>
        /// <param name="_iCountOrders">Число заказов это категории</param>
        public delegate void OnChangeCountOrdersHandle(int _iCountOrders);
        /// <summary>
        /// Событие - Изменение числа заказов в одной из категорий по фильтрам сортировки
        /// </summary>
        public event OnChangeCountOrdersHandle OnChangeCountOrders = null;

        /// <summary>
        /// Делегат для описания структуры функции-обработчика события - кика в заказ
        /// </summary>
        /// <param name="_pOrder">Параметры заказа</param>
        public delegate void OnClickInOrderHandle(COrder _pOrder);
        /// <summary>
        /// Событие - клика в Заказ на контроле
        /// </summary>
        public event OnClickInOrderHandle OnClickInOrder = null;

        /// <summary>
        /// Делегат для описания структуры функции-обработчика события - вход курсора на контрола
        /// </summary>
        public delegate void OnMouseEnterHandle();
        /// <summary>
        /// Событие - вход курсора на контрола
        /// </summary>
        public event OnMouseEnterHandle OnMouseEnterInControl = null;

        /// <summary>
        /// Направить карты заказов в обратном поярдке
        /// </summary>
        private Boolean bReverseSort;
        /// <summary>
        /// Направить карты заказов в обратном поярдке
        /// </summary>
        public Boolean ReverseSort
        {
            // Read by ResortOrders and RefreshOrders, which reverse the list after sorting.
            get { return bReverseSort; }
            // Like ValSortOrders, setting it does not re-sort; the new direction is applied on the
            // next ResortOrders or RefreshOrders call.
            set { bReverseSort = value; 
            }
        }

        /// <summary>
        /// Параметры последней точки, чей параметры св-в устанавливались на карту
        /// </summary>
        private CObjectsBounds pPrevObjectsBounds = null;

        /// <summary>
        /// Конструктор карт заказов
        /// </summary>
        /// <param name="_pOrders">Список заказов, для которых будут создаваться карты для отображения основной информации</param>
        public ucPanelOrders(List<COrder> _pOrders)
        {
            // Runs first so that the tooltip and the designer event subscriptions exist before the
            // orders are loaded.
            InitializeComponent();

            this.DoubleBuffered = true;

            // Loads, sorts and filters the given orders before the panel is added; with the
            // initial filters set to All every order gets a card. The list must not be null,
            // because RefreshOrders reads its Count.
            this.RefreshOrders(_pOrders);

            // The panel starts at the top left with the control's size. The Top, Left and Right
            // anchor makes its width follow the control, while its height is set by p_All_Paint to
            // the total card height.
            this.Controls.Add(this.p_All);
            this.p_All.Location = new Point(0, 0);
            this.p_All.Size = new Size(this.Width, this.Height);
            this.p_All.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.p_All.Paint += new PaintEventHandler(p_All_Paint);
            this.p_All.MouseMove += new MouseEventHandler(p_All_MouseMove);
            this.p_All.MouseUp += new MouseEventHandler(p_All_MouseUp);            
        }

        /// <summary>
        /// Конструктор карт заказов
        /// </summary>
        public ucPanelOrders()
        {
            // Same setup as the other constructor but with no orders loaded; the card list stays
            // empty until RefreshOrders is called.
            InitializeComponent();

            this.DoubleBuffered = true;

            // Adds the panel and wires the same Paint, MouseMove and MouseUp handlers as the other
            // constructor.
            this.Controls.Add(p_All);
            this.p_All.Location = new Point(0, 0);
            this.p_All.Size = new Size(this.Width, this.Height);
            this.p_All.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.p_All.Paint += new PaintEventHandler(p_All_Paint);
            this.p_All.MouseMove += new MouseEventHandler(p_All_MouseMove);
            this.p_All.MouseUp += new MouseEventHandler(p_All_MouseUp);
        }
        
        /// <summary>
        /// Повторная сортировка карточек заказов
        /// </summary>
        public void ResortOrders()
        {
            // Sorts the kept list in place with the comparer for the chosen key; a key that
            // matches no case leaves the current order unchanged. List.Sort is not stable, so
            // orders with equal keys may change places between calls.
            switch (this.eValSortOrders)
            {
                case _e_ValSortOrders.ServiceType: this.pLastOrders.Sort(new COrderComparerByServiceType()); break;
                case _e_ValSortOrders.Callsign: this.pLastOrders.Sort(new COrderComparerByDriverCallsign()); break;
                case _e_ValSortOrders.Status: this.pLastOrders.Sort(new COrderComparerByDriverStatus()); break;
                case _e_ValSortOrders.Area: this.pLastOrders.Sort(new COrderComparerByArea()); break;
            }

            // The reversal runs after sorting, so a reversed key order is produced from a fresh
            // sort each time.
            if (bReverseSort) pLastOrders.Reverse();

            // All previous cards are dropped and new draw elements are created, so per-card state
            // such as Expand is reset.
            if (this.pListElemsOrders == null) this.pListElemsOrders = new List<CElemDrawForOrder>();
            this.pListElemsOrders.Clear();            
            for (int i = 0; i < this.pLastOrders.Count; i++)
            {                
                // An order gets a card only when both filters accept it; pLastOrders itself keeps
                // every order.
                if (IsInFilterOrderByServices(this.pLastOrders[i]) &&
                    IsInFilterOrderByStepRunning(this.pLastOrders[i]))
                {
                    CElemDrawForOrder pElemDrawCurr = new CElemDrawForOrder(this.pLastOrders[i]);
                    this.pListElemsOrders.Add(pElemDrawCurr);
                }
            }

            // Reports how many cards pass the filters, not the size of pLastOrders.
            if (this.OnChangeCountOrders != null) OnChangeCountOrders(this.pListElemsOrders.Count);
            
            // Refresh repaints the panel immediately, and that paint also recomputes the panel
            // height for the new card set.
            this.p_All.Refresh();
        }

        /// <summary>
        /// Принадлежность параметров заказа к выбранным видам услуг
        /// </summary>
        private Boolean IsInFilterOrderByServices(COrder _pOrder)
        {
            // All and None are checked before any bit test, so they decide the result alone. Any
            // other value is treated as a set of flags and tested against the order's service
            // image type.
            switch (this.eFilterByService)
            {
                case _e_ServicesFilterValues.All: return true;
                case _e_ServicesFilterValues.None: return false;

                default:
                    {
                        // Each service image type, including its advance or time variants, maps to
                        // exactly one filter bit. For example, with a filter of Taxi combined with
                        // Cargo, a Taxi_Vip order is rejected because the Taxi_VIP bit is clear,
                        // while a Cargo_Advance order is accepted.
                        switch (_pOrder.ServiceImageType)
                        {
                            case _e_ServiceImageType.Taxi:
                            case _e_ServiceImageType.Taxi_Preliminary:
                            case _e_ServiceImageType.Taxi_PlusTime:
                                {
                                    if ((this.eFilterByService & _e_ServicesFilterValues.Taxi) != 0)
                                        return true; else return false;
                                }

                            case _e_ServiceImageType.Taxi_Vip:
                            case _e_ServiceImageType.Taxi_Vip_Advance:
                                {
                                    if ((this.eFilterByService & _e_ServicesFilterValues.Taxi_VIP) != 0)
                                        return true; else return false;
                                }

                            case _e_ServiceImageType.Taxi_Econom:
                            case _e_ServiceImageType.Taxi_Econom_Advance:
                                {
                                    if ((this.eFilterByService & _e_ServicesFilterValues.Taxi_Econom) != 0)
                                        return true; else return false;
                                }

                            case _e_ServiceImageType.Bucket:
                            case _e_ServiceImageType.Bucket_Advance:
                                {
                                    if ((this.eFilterByService & _e_ServicesFilterValues.Taxi_Bucket) != 0)
                                        return true; else return false;
                                }

                            case _e_ServiceImageType.Three:
                            case _e_ServiceImageType.Three_Advance:
                                {
                                    if ((this.eFilterByService & _e_ServicesFilterValues.Taxi_Three) != 0)
                                        return true; else return false;
                                }

                            case _e_ServiceImageType.Two:
                            case _e_ServiceImageType.Two_Advance:
                                {
                                    if ((this.eFilterByService & _e_ServicesFilterValues.Taxi_Two) != 0)
                                        return true; else return false;
                                }

                            case _e_ServiceImageType.Deshevoe:
                            case _e_ServiceImageType.Deshevoe_Advance:
                                {
                                    if ((this.eFilterByService & _e_ServicesFilterValues.Taxi_Deshevoe) != 0)
                                        return true; else return false;
                                }

                            case _e_ServiceImageType.Passanger:
                            case _e_ServiceImageType.Passanger_Advance:
                                {
                                    if ((this.eFilterByService & _e_ServicesFilterValues.Passager) != 0)
                                        return true; else return false;
                                }

                            case _e_ServiceImageType.Cargo:
                            case _e_ServiceImageType.Cargo_Advance:
                                {
                                    if ((this.eFilterByService & _e_ServicesFilterValues.Cargo) != 0)
                                        return true; else return false;
                                }

                            case _e_ServiceImageType.Evacuater:
                            case _e_ServiceImageType.Evacuater_Advance:
                                {
                                    if ((this.eFilterByService & _e_ServicesFilterValues.Evacuator) != 0)
                                        return true; else return false;
                                }

                            case _e_ServiceImageType.AdvertAction:
                            case _e_ServiceImageType.AdvertAction_Advance:
                                {
                                    if ((this.eFilterByService & _e_ServicesFilterValues.Advent_Action) != 0)
                                        return true; else return false;
                                }

                            // A service image type that is not listed is always hidden when a flag
                            // filter is active, even if every listed bit is set.
                            default: return false;
                        }
                    }
            }
        }
        
        /// <summary>
        /// Принадлежность параметров заказа к выбранным состояниям по ходу выполнения 
        /// факт активности, разворот, факт назначения
        /// </summary>
        private Boolean IsInFilterOrderByStepRunning(COrder _pOrder)
        {
            // All and None decide the result alone. Otherwise each set bit adds one accepted
            // category, and the order passes if any category matches.
            switch (this.eFilterByStepRunning)
            {
                case _e_StepRunningFilterValue.All: return true;
                case _e_StepRunningFilterValue.None: return false;

                default:
                {
                    // The three categories split all orders with no overlap: no driver, a driver
                    // whose status is not Execute, and a driver whose status is Execute. Setting
                    // all three bits therefore accepts every order, and setting only DriverNotSet
                    // accepts just unassigned orders.
                    Boolean bResIsAccepted = false;

                    if ((this.eFilterByStepRunning & _e_StepRunningFilterValue.DriverNotSet) != 0)
                    {
                        if (_pOrder.DriverForOrder == null) { bResIsAccepted = true;}
                    }

                    if ((this.eFilterByStepRunning & _e_StepRunningFilterValue.DriverSetOrderNotRunning) != 0)
                    {
                        if (_pOrder.DriverForOrder != null &&
                            _pOrder.DriverForOrder.OrderStatus != _e_OrderStatus.Execute) { bResIsAccepted = true;}

                    }

                    if ((this.eFilterByStepRunning & _e_StepRunningFilterValue.OrderRunning) != 0)
                    {
                        if (_pOrder.DriverForOrder != null &&
                            _pOrder.DriverForOrder.OrderStatus == _e_OrderStatus.Execute) { bResIsAccepted = true;}                        
                    }

                    return bResIsAccepted;
                }
            }
        }

        /// <summary>
        /// Возвращает Индекс карточки заказа под курсором
        /// </summary>
        /// <param name="_iYPosCursor">Позиция Y курсора</param>
        /// <param name="_iOffsetInCard">Смещение курсора относительно нижней границы карты</param>
        /// <returns>Индекс карточки перекрывающейся карточки заказа под курсором мыши, или -1, если такой нет</returns>
        private Int32 GetIndexCardUnderCursor(Int32 _iYPosCursor, out Int32 _iOffsetInCard)
        {
            // The offset is -1 whenever no card is found, including for a negative Y, an empty
            // card list or a Y below the last card.
            _iOffsetInCard = -1;

            if (_iYPosCursor < 0) return -1;
            if (this.pListElemsOrders == null) return -1;
            if (this.pListElemsOrders.Count < 1) return -1;

            // Hit testing stacks the card heights from the same 5 pixel top margin used in painting,
            // in list order. For example, heights 40 and 60 with y = 70 give sums 45 and then 105,
            // so the result is index 1 with an offset of 105 - 70 = 35 from the card's bottom edge.
            Int32 iSumHeights = 5;
            for (int i = 0; i < pListElemsOrders.Count; i++)
            {
                // The hit test matches the painted cards only while HeightCard equals the height
                // each card's Draw returns in p_All_Paint, because painting stacks those returned
                // heights.
                iSumHeights += this.pListElemsOrders[i].HeightCard;
                if (_iYPosCursor < iSumHeights)
                {
                    _iOffsetInCard = iSumHeights - _iYPosCursor;
                    return i;
                }
            }

            // The cursor lies below the last card, in the bottom space of the panel.
            return -1;
        }

        /// <summary>
        /// Оболочка для получения карточки, так же, как и выше, только как результирующего парамтра
        /// </summary>
        /// <param name="_iYPosCursor">Позиция Y курсора</param>
        /// <param name="_iOffsetInCard">Смещение курсора относительно нижней границы карты</param>
        /// <returns>Елемент, перекрывающий позицию курсора</returns>
        private CElemDrawForOrder GetCardUnderPosition(Int32 _iYPosCursor, out Int32 _iOffsetInCard)
        {
            // The index comes from the same list that is painted, so it stays valid until the next
            // rebuild.
            Int32 iIndexCard = GetIndexCardUnderCursor(_iYPosCursor, out _iOffsetInCard);

            if (iIndexCard > -1)
            {
                return this.pListElemsOrders[iIndexCard];
            }
            else return null;
        }

        /// <summary>
        /// Устанавливает для всех карт заказов режим невыбранного состояния
        /// </summary>
        private void SetUnselectedAll()
        {
            // Clears IsSelected on each current card without repainting; the caller must
            // invalidate the panel for the change to show.
            if (this.pListElemsOrders != null)
            {
                for (int i = 0; i < this.pListElemsOrders.Count; i++)
                {
                    this.pListElemsOrders[i].IsSelected = false;
                }
            }
        }

        /// <summary>
        /// Разворачивает или сворачивает все карты заказов
        /// </summary>
        /// <param name="_bExpand">Режим</param>
        public void ExpandAll(Boolean _bExpand)
        {
            // Does nothing when there are no cards, and the state lives on the card objects, so
            // the next rebuild by ResortOrders or RefreshOrders discards it.
            if (this.pListElemsOrders != null)
            {
                if (this.pListElemsOrders.Count > 0)
                {
                    for (int i = 0; i < this.pListElemsOrders.Count; i++)
                    {
                        this.pListElemsOrders[i].Expand = _bExpand;
                    }

                    // Invalidate queues a repaint, and the paint recomputes the panel height,
                    // since expanded and collapsed cards can draw with different heights.
                    this.p_All.Invalidate();
                }
            }
        }

        /// <summary>
        /// Обновить контрол, передав в него новый список заказов
        /// </summary>
        /// <param name="_pOrders">Новый список заказов</param>
        public void RefreshOrders(List<COrder> _pOrders)
        {
            // Keeps the caller's list object itself, so the sorting and reversing below reorder
            // the caller's list, and later ResortOrders calls act on it too. The list must not be
            // null, because the filter loop reads its Count.
            this.pLastOrders = _pOrders;

            // From here on the steps are the same as in ResortOrders: sort by the chosen key,
            // optionally reverse, rebuild the filtered cards, report the count and repaint.
            switch (this.eValSortOrders)
            {
                case _e_ValSortOrders.ServiceType: this.pLastOrders.Sort(new COrderComparerByServiceType()); break;
                case _e_ValSortOrders.Callsign: this.pLastOrders.Sort(new COrderComparerByDriverCallsign()); break;
                case _e_ValSortOrders.Status: this.pLastOrders.Sort(new COrderComparerByDriverStatus()); break;
                case _e_ValSortOrders.Area: this.pLastOrders.Sort(new COrderComparerByArea()); break;
            }

            if (bReverseSort) pLastOrders.Reverse();
            
            if (this.pListElemsOrders == null) this.pListElemsOrders = new List<CElemDrawForOrder>();
            this.pListElemsOrders.Clear();
            
            for (int i = 0; i < this.pLastOrders.Count; i++)
            {
                if (IsInFilterOrderByServices(this.pLastOrders[i]) &&
                    IsInFilterOrderByStepRunning(this.pLastOrders[i]))
                {
                    CElemDrawForOrder pElemDrawCurr = new CElemDrawForOrder(this.pLastOrders[i]);
                    this.pListElemsOrders.Add(pElemDrawCurr);
                }
            }

            // Subscribers receive the number of visible cards after filtering.
            if (this.OnChangeCountOrders != null) OnChangeCountOrders(this.pListElemsOrders.Count);

            // Repaints at once, so the panel height matches the new card set before this call
            // returns.
            this.p_All.Refresh();
        }

        /// <summary>
        /// Перехват события - Перемещение мыши по контролу
        /// </summary>
        private void p_All_MouseMove(object sender, MouseEventArgs e)
        {
            int iOffsetInCard;
            // The card is found by Y alone; the card then resolves the object under the full
            // cursor location.
            CElemDrawForOrder pCurrCard = GetCardUnderPosition(e.Y, out iOffsetInCard);

            if (pCurrCard != null)
            {
                // The returned bounds describe a clickable area of the card, with a Type that
                // selects the cursor and tooltip and a Tag that identifies the target.
                CObjectsBounds pObjectsBounds = pCurrCard.GetObjectUnderCursor(e.Location);
                if (pObjectsBounds != null)
                {
                    switch (pObjectsBounds.Type)
                    {
                        // The expand area only changes the cursor and sets no tooltip.
                        case _e_TypeObjectsBounds.ExpandDriverCard: System.Windows.Forms.Cursor.Current = Cursors.Hand; break;

                        case _e_TypeObjectsBounds.OrderAdressFrom:
                             {
                                System.Windows.Forms.Cursor.Current = Cursors.Hand;

                                // The tooltip text is set again only when the object differs from
                                // the last one by its Tag, so moving inside the same area does not
                                // set the same text on every mouse move.
                                if (this.pPrevObjectsBounds != null)
                                {
                                    if (this.pPrevObjectsBounds.Tag != pObjectsBounds.Tag)
                                    {
                                        this.tT_Info.Active = true;
                                        this.tT_Info.SetToolTip(p_All, "Показать адрес подачи");
                                    }
                                }
                                else
                                {
                                    this.tT_Info.Active = true;
                                    this.tT_Info.SetToolTip(p_All, "Показать адрес подачи");
                                }
                                break;
                            }

                        // Same handling as the pickup address, with the destination text.
                        case _e_TypeObjectsBounds.OrderAdressTo:
                            {
                                System.Windows.Forms.Cursor.Current = Cursors.Hand;

                                if (this.pPrevObjectsBounds != null)
                                {
                                    if (this.pPrevObjectsBounds.Tag != pObjectsBounds.Tag)
                                    {
                                        this.tT_Info.Active = true;
                                        this.tT_Info.SetToolTip(p_All, "Показать адрес назначения");
                                    }
                                }
                                else
                                {
                                    this.tT_Info.Active = true;
                                    this.tT_Info.SetToolTip(p_All, "Показать адрес назначения");
                                }

                                break;
                            }

                        // Same handling, with the text for the route from pickup to destination.
                        case _e_TypeObjectsBounds.OrderRoute:
                            {
                                System.Windows.Forms.Cursor.Current = Cursors.Hand;

                                if (this.pPrevObjectsBounds != null)
                                {
                                    if (this.pPrevObjectsBounds.Tag != pObjectsBounds.Tag)
                                    {
                                        this.tT_Info.Active = true;
                                        this.tT_Info.SetToolTip(p_All, "Показать маршрут от адреса подачи до адреса назначения");
                                    }
                                }
                                else
                                {
                                    this.tT_Info.Active = true;
                                    this.tT_Info.SetToolTip(p_All, "Показать маршрут от адреса подачи до адреса назначения");
                                }

                                break;
                            }

                        // Same handling, with the text for the route from the assigned driver to
                        // the pickup address.
                        case _e_TypeObjectsBounds.OrderRouteDriverFrom:
                            {
                                System.Windows.Forms.Cursor.Current = Cursors.Hand;

                                if (this.pPrevObjectsBounds != null)
                                {
                                    if (this.pPrevObjectsBounds.Tag != pObjectsBounds.Tag)
                                    {
                                        this.tT_Info.Active = true;
                                        this.tT_Info.SetToolTip(p_All, "Показать маршрут от назначенного водителя до адреса подачи");
                                    }
                                }
                                else
                                {
                                    this.tT_Info.Active = true;
                                    this.tT_Info.SetToolTip(p_All, "Показать маршрут от назначенного водителя до адреса подачи");
                                }

                                break;
                            }

                        // Same handling, with the text for the route from the assigned driver to
                        // the destination.
                        case _e_TypeObjectsBounds.OrderRouteDriverTo:
                            {
                                System.Windows.Forms.Cursor.Current = Cursors.Hand;

                                if (this.pPrevObjectsBounds != null)
                                {
                                    if (this.pPrevObjectsBounds.Tag != pObjectsBounds.Tag)
                                    {
                                        this.tT_Info.Active = true;
                                        this.tT_Info.SetToolTip(p_All, "Показать маршрут от назначенного водителя до адреса назначения");
                                    }
                                }
                                else
                                {
                                    this.tT_Info.Active = true;
                                    this.tT_Info.SetToolTip(p_All, "Показать маршрут от назначенного водителя до адреса назначения");
                                }
                                
                                break;
                            }

                        // Any other object type resets the cursor but leaves the tooltip as it
                        // was.
                        default: System.Windows.Forms.Cursor.Current = Cursors.Default; break;
                    }
                }

                // When the cursor is over a card but not over any object, the tooltip is switched
                // off and the remembered object is cleared, so entering an area again sets its
                // text anew. When the cursor is below all cards, this block is skipped and both
                // stay as they were.
                if(pObjectsBounds == null)
                {
                    this.pPrevObjectsBounds = null;
                    this.tT_Info.Active = false;
                }
                else
                {
                    // A copy of the bounds is kept, and its Tag is compared with the next object
                    // found on the following mouse move.
                    this.pPrevObjectsBounds = new CObjectsBounds(pObjectsBounds.RectanglesBounds, pObjectsBounds.Type, pObjectsBounds.Tag);
                }
            }
        }

        /// <summary>
        /// Перехват события - Перерисовки контрола
        /// </summary>
        private void p_All_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Brush pBrushClear;
                using (pBrushClear = new SolidBrush(this.BackColor))
                {
                    // The whole panel is cleared with the control's background colour. Bounds are
                    // in parent coordinates, and they match the panel's own area here because the
                    // panel sits at the origin.
                    e.Graphics.FillRectangle(pBrushClear, this.p_All.Bounds);
                }

                if (this.pListElemsOrders == null) return;
                if (this.pListElemsOrders.Count < 1) return;
                
                // The 5 pixel top margin must equal the starting sum in GetIndexCardUnderCursor,
                // or clicks would land on the wrong card.
                float fStart = 5;

                for (int i = 0; i < this.pListElemsOrders.Count; i++)
                {
                    // Each card draws itself at the current Y across the panel width and returns
                    // the height it used; PosOffset records where the card starts.
                    float fDraw = this.pListElemsOrders[i].Draw(e.Graphics, fStart, this.p_All.Width);
                    this.pListElemsOrders[i].PosOffset = fStart;
                    fStart += fDraw;
                }
                // The panel is resized to the stacked height plus 3 pixels. For example, cards
                // that draw 40 and 60 give 5 + 40 + 60 = 105, so the height becomes 108. The
                // inequality check keeps repeated paints from resizing the panel again when
                // nothing changed, and the new height lets the auto-scrolling control show a
                // scrollbar.
                if (p_All.Height != (Int32)fStart + 3) p_All.Height = (Int32)fStart + 3;
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Перехват события - Изменилось размер контрола
        /// </summary>
        private void ucPanelOrganizations_Resize(object sender, EventArgs e)
        {
            // The panel width follows the control through its anchor, and cards are drawn to that
            // width, so a repaint is needed after a resize.
            this.p_All.Invalidate();
        }

        /// <summary>
        /// Перехват события - вход курсора внутрь контрола
        /// </summary>
        private void ucPanelOrganizations_MouseEnter(object sender, EventArgs e)
        {
            // Raised on entering the control itself; the inner panel raises the same event, so
            // subscribers can receive it from either path.
            if (this.OnMouseEnterInControl != null) this.OnMouseEnterInControl();
        }

        /// <summary>
        /// Перехват события - вход курсора внутрь контрола
        /// </summary>
        private void p_All_MouseEnter(object sender, EventArgs e)
        {
            // The panel covers the control, so this path fires when the cursor enters the area
            // where cards are drawn.
            if (this.OnMouseEnterInControl != null) this.OnMouseEnterInControl();
        }

        /// <summary>
        /// Перехват события - мыши в контексте контрола
        /// </summary>
        private void p_All_MouseUp(object sender, MouseEventArgs e)
        {
            int iOffsetInCard;
            // As in MouseMove, the card is found by Y and then asked for the object under the full
            // point.
            CElemDrawForOrder pCurrCard = GetCardUnderPosition(e.Y, out iOffsetInCard);
            if (pCurrCard != null)
            {
                CObjectsBounds pObjectsBounds = pCurrCard.GetObjectUnderCursor(e.Location);
                if (pObjectsBounds != null)
                {
                    switch (pObjectsBounds.Type)
                    {
                        // Toggles only this card and returns, so clicking the expand area does not
                        // raise OnClickInOrder.
                        case _e_TypeObjectsBounds.ExpandDriverCard:
                            {
                                pCurrCard.Expand = !pCurrCard.Expand;
                                this.p_All.Invalidate();
                                return;
                            }

                        // Both address areas carry the building in Tag. A Tag that fails the cast
                        // becomes null and no event is raised; the method returns either way, so
                        // OnClickInOrder is not raised for address clicks.
                        case _e_TypeObjectsBounds.OrderAdressFrom:
                        case _e_TypeObjectsBounds.OrderAdressTo:
                            {
                                if (this.OnClickInShowAdress != null)
                                {
                                    SelneRio.AddressList.CAdressBuilding pResAdress = null;
                                    try { pResAdress = (SelneRio.AddressList.CAdressBuilding)pObjectsBounds.Tag; }
                                    catch { pResAdress = null; }

                                    if (pResAdress != null) OnClickInShowAdress(pResAdress);
                                }

                                return;
                            }

                         // The Tag holds the order. After the route event the switch breaks, so
                         // OnClickInOrder is still raised below for the same click.
                         case _e_TypeObjectsBounds.OrderRoute:
                            {
                                if (this.OnClickInCalcRoute != null)
                                {
                                    COrder pResOrder = null;
                                    try { pResOrder = (COrder)pObjectsBounds.Tag; }
                                    catch { pResOrder = null; }

                                    if (pResOrder != null) OnClickInCalcRoute(pResOrder);
                                }

                                break;
                            }

                         case _e_TypeObjectsBounds.OrderRouteDriverFrom:
                            {
                                if (this.OnClickInCalcRoute2Point != null)
                                {
                                    COrder pResOrder = null;
                                    try { pResOrder = (COrder)pObjectsBounds.Tag; }
                                    catch { pResOrder = null; }

                                    if (pResOrder != null &&
                                        pResOrder.DriverForOrder != null && 
                                        pResOrder.DriverForOrder.StatusGPSCoords == SelneRio.ObjectImplementation._e_StatusGPSCoords.Actual && 
                                        pResOrder.DriverForOrder.Position != null)
                                    {
                                        var pStartPoint = pResOrder.PointFrom;
                                    }
                                }
                                break;
                            }

                        case _e_TypeObjectsBounds.OrderRouteDriverTo:
                            {
                                if (this.OnClickInCalcRoute2Point != null)
                                {
                                    COrder pResOrder = null;
                                    try { pResOrder = (COrder)pObjectsBounds.Tag; }
                                    catch { pResOrder = null; }

                                    if (pResOrder != null &&
                                        pResOrder.DriverForOrder != null &&
                                        pResOrder.DriverForOrder.StatusGPSCoords == SelneRio.ObjectImplementation._e_StatusGPSCoords.Actual &&
                                        pResOrder.DriverForOrder.Position != null)
                                    {
                                        var pFinishPoint = pResOrder.PointTo;
                                    }
                                }
                                break;
                            }
                    }
                }

                // Reached for route areas, for areas of other types, and for clicks on a card
                // outside any area; expand and address clicks returned earlier.
                COrder pSelectedOrder = pCurrCard.Order;

                if (this.OnClickInOrder != null) this.OnClickInOrder(pSelectedOrder);
            }
        }

        /// <summary>
        /// Делегат для описания структуры функции-обработчика события - запроса маршрута
        /// </summary>
        /// <param name="_pOrder">Параметры заказа</param>
        public delegate void OnClickInCalcRouteHandle(COrder _pOrder);
        /// <summary>
        /// Событие - запроса маршрута
        /// </summary>
        public event OnClickInCalcRouteHandle OnClickInCalcRoute = null;

        /// <summary>
        /// Делегат для описания структуры функции-обработчика события - запроса маршрута
        /// </summary>
        /// <param name="_pStartPoint">Начальная точка маршрута</param>
        /// <param name="_pFinishPoint">Конечная точка маршрута</param>
        public delegate void OnClickInCalcRoute2PointHandle(SelneRio.CoordinateScale.CLocalCoordinate _pStartPoint, 
                                                            SelneRio.CoordinateScale.CLocalCoordinate _pFinishPoint);
        /// <summary>
        /// Событие - запроса маршрута от текущего назначенного водителя до точки притязания на заказ или назначения по заказу
        /// </summary>
        public event OnClickInCalcRoute2PointHandle OnClickInCalcRoute2Point = null;

        /// <summary>
        /// Делегат для описания структуры функции-обработчика события - возврат параметров адреса, для которого нужно 
        /// позиционить карту отрисовки на здание
        /// </summary>
        /// <param name="_pBuilding">Параметры адреса здания, на которое нужно переместиться на карте</param>
        public delegate void OnClickInShowAdressHandle(SelneRio.AddressList.CAdressBuilding _pBuilding);
        /// <summary>
        /// Событие - возврат параметров адреса, для которого нужно позиционить карту отрисовки на здание
        /// </summary>
        public event OnClickInShowAdressHandle OnClickInShowAdress = null;
    }
}

using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace CYVADEX.CYVADEX_MAP_Dispatcher
{
    /// <summary>
    /// Используется для хранения информации о текущем заказе и его выполнении
    /// </summary>
    internal class OrderSelector
    {
        /// <summary>
        /// These three fields are read and written only under SyncRoot, so a reader never sees an
        /// order paired with another order's driver or status.
        /// </summary>
        private Order currentOrder;
        private DriverShift currentDriver;
        private EnumOrderStatus currentStatus;

        /// <summary>
        /// Объект синхронизации потоков
        /// </summary>
        public object SyncRoot { get; private set; }

        /// <summary>
        /// данные о заказе, с которым ведется работа
        /// </summary>
        public Order Order
        {
            get
            {
                lock (SyncRoot)
                {
                    return currentOrder;
                }
            }
            set
            {
                lock (SyncRoot)
                {
                    currentOrder = value;
                }
            }
        }

        /// <summary>
        /// водитель, с которым ведется работа по указанному заказу
        /// </summary>
        public DriverShift Driver
        {
            get
            {
                lock (SyncRoot)
                {
                    return currentDriver;
                }
            }
            set
            {
                lock (SyncRoot)
                {
                    currentDriver = value;
                }
            }
        }

        /// <summary>
        /// статус, который соответствует текущему состоянию заказа
        /// </summary>
        public EnumOrderStatus Status
        {
            get
            {
                lock (SyncRoot)
                {
                    return currentStatus;
                }
            }
            set
            {
                lock (SyncRoot)
                {
                    currentStatus = value;
                }
            }
        }

        public OrderSelector()
        {
            SyncRoot = new object();
        }

        /// <summary>
        /// Позволяет получить все данные сразу
        /// </summary>
        /// <param name="order"></param>
        /// <param name="driver"></param>
        /// <param name="status"></param>
        public void GetCurrent(out Order order, out DriverShift driver, out EnumOrderStatus status)
        {
            // Reading all three under one lock gives a consistent snapshot; three separate
            // property reads could interleave with SetCurrent.
            lock (SyncRoot)
            {
                order = currentOrder;
                driver = currentDriver;
                status = currentStatus;
            }
        }
        
        /// <summary>
        /// Позволяет установить все данные сразу
        /// </summary>
        /// <param name="currentOrder"></param>
        /// <param name="currentDriver"></param>
        /// <param name="status"></param>
        public void SetCurrent(Order currentOrder, DriverShift currentDriver, EnumOrderStatus status)
        {
            // Sets all three in one lock so readers never see a half-updated selection.
            lock (SyncRoot)
            {
                this.currentOrder = currentOrder;
                this.currentDriver = currentDriver;
                currentStatus = status;
            }
        }

        /// <summary>
        /// Возвращает признак соответствия текущего заказа указанному
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public bool CurentOrderEquals(Order order)
        {
            lock (SyncRoot)
            {
                // Two nulls count as equal, meaning no order is selected on either side.
                if(currentOrder == null && order == null)
                {
                    return true;
                }

                // Compares by Id only, so a refreshed copy of the same order still matches.
                return currentOrder != null && order != null && currentOrder.Id == order.Id;
            }
        }
    }
}

using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace rentenix.Data.Connect
{
    public static partial class OrderManager
    {
        /// <summary>
        /// The dispatcher's own checks (_List_Orders): a null original means a new order,
        /// otherwise the order is checked as an edit of the original.
        /// </summary>
        public static ChangeOrderFlag IsReadyToTake(Order _stOrderChanged, Order _stOrderOrigin)
        {
            return _List_Orders.IsReadyToTake(_stOrderChanged, _stOrderOrigin,
                _stOrderOrigin == null ? _ET_UC_TakeOrderMode.New : _ET_UC_TakeOrderMode.Edit);
        }
    }
}

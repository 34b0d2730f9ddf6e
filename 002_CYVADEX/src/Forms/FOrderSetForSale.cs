using cyvadex.core.Data;
using LocalizationStrings;

namespace CYVADEX.Forms
{
    /// <summary>
    /// Confirms taking an order that is up for sale off sale and takes the reason; the caller
    /// sends it (_List_Orders.reset_OrderForSale).
    /// </summary>
    public class FOrderSetForSale : FormDescriptionDialog
    {
        public FOrderSetForSale(Order _stOrder)
            : base(CommonStrings.ORDER + " (" + _stOrder.Caption + ")", _stOrder.ToString())
        {
        }
    }
}

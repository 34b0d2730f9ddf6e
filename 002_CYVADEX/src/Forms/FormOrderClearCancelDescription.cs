using cyvadex.core.Data;
using LocalizationStrings;

namespace CYVADEX.Forms
{
    /// <summary>
    /// Confirms clearing an order's cancel mark and takes the reason; the caller sends it
    /// (_List_Orders.action_ClearCancelDescription).
    /// </summary>
    public class FormOrderClearCancelDescription : FormDescriptionDialog
    {
        public FormOrderClearCancelDescription(Order _stOrder)
            : base(CommonStrings.ORDER + " (" + _stOrder.Caption + ")", _stOrder.CancelDescription)
        {
        }
    }
}

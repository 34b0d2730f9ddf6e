using cyvadex.core.Data;
using LocalizationStrings;

namespace CYVADEX.Forms
{
    /// <summary>
    /// Confirms the reversal of a payment and takes its reason; the caller sends pc-pay-storno.
    /// </summary>
    public class FormPayStorno : FormDescriptionDialog
    {
        public FormPayStorno(Pay _stPay)
            : base(CommonStrings.PAY_STORNO, _stPay.PayDateTime.ToString("dd.MM.yyyy HH:mm") + "  " + _stPay.Sum.ToString("0.00") + "  " + _stPay.Text)
        {
        }
    }
}

using System.Windows.Forms;

namespace CYVADEX.ESTControls
{
    /// <summary>
    /// Date and time picker of the order screens.
    /// </summary>
    public class EST_DatePicker : DateTimePicker
    {
    }
}

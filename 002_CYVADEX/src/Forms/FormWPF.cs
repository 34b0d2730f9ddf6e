using System.Windows.Forms;

namespace CYVADEX.Forms
{
    /// <summary>
    /// Base of the forms that host a WPF view of 011 in an ElementHost (dictionary editor, area
    /// tariffs, SMS settings).
    /// </summary>
    public class FormWPF : Form
    {
        /// <summary>
        /// Whether the hosted WPF view may be maximized (the designer sets it beside MaximizeBox).
        /// </summary>
        public bool MaximizeBoxWPF { get; set; } = true;
    }
}

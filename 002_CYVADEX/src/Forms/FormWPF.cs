using System.Windows.Forms;

namespace CYVADEX.Forms
{
    /// <summary>
    /// Base of the forms that host a WPF view of 011 in an ElementHost (dictionary editor, area
    /// tariffs, SMS settings).
    /// </summary>
    public class FormWPF : Form
    {
    }
}

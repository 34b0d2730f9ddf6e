using System.Windows.Forms;

namespace CYVADEX.ESTControls
{
    /// <summary>
    /// Check box of the property screens and filters.
    /// </summary>
    public class EST_CheckBox : CheckBox
    {
    }
}

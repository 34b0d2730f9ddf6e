using System.Drawing;

namespace CYVADEX.ESTControls
{
    /// <summary>
    /// Common contract for editable controls: Cancel presumably drops unsaved edits, after which
    /// IsChanged would read false; this is not shown here.
    /// </summary>
    public interface _I_EST_Control
    {
        bool IsChanged { get; }

        Color BackColor { get; set; }

        void Cancel();
    }
}

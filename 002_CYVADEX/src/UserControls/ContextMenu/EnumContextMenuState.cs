/*
 * Context menu state: Default (0, the default) or Hidden.
 */
using System.Windows.Forms;

namespace CYVADEX.UserControls.ContextMenu
{
    public enum EnumContextMenuState
    {
        Default, Hidden
    }
}

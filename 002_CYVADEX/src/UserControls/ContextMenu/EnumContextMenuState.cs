using System.Windows.Forms;
using EST.EST_CustomDataGrid;
using EST.EST_CustomDataGrid.Extended;
using EST.Timers;
using MapLib.Abstract;
using EST.Data;

namespace CYVADEX.UserControls.ContextMenu
{
    /// <summary>
    /// Menu state; Default is zero, so a new menu starts out Default.
    /// </summary>
    public enum EnumContextMenuState
    {
        Default, Hidden
    }
}

using System.Windows.Forms;

namespace CYVADEX.Core.Extentions
{
    public static class ToolStripDropDownButtonExtention
    {
        // Try to show the DropDownButton Enabled only if it has some enabled subitem.
        public static void DisableIfAllItemsDisabled(this ToolStripDropDownButton dropDownButton)
        {
            // The button starts disabled and is enabled only if one item is enabled, so an empty
            // drop-down stays disabled.
            dropDownButton.Enabled = false;

            foreach (var item in dropDownButton.DropDownItems)
            {
                // Only ToolStripMenuItem entries count. A separator or any other item type is
                // skipped.
                if (item is ToolStripMenuItem && ((ToolStripMenuItem)item).Enabled)
                {
                    dropDownButton.Enabled = true;
                    break;
                }
            }
        }
    }
}

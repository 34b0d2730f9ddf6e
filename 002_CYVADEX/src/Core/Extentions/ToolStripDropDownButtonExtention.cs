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
                // Every item must be a ToolStripMenuItem. A separator or any other item type makes
                // this cast throw.
                if (((ToolStripMenuItem)item).Enabled)
                {
                    dropDownButton.Enabled = true;
                    break;
                }
            }
        }
    }
}

/*
 * Part of the orders list control: sends debug messages to the application log with a class-name
 * prefix, and highlights the first visible context-menu item when the menu opens.
 */
using System;
using System.Windows.Forms;
using CYVADEX.Core.Interfaces;
using cyvadex.core.Interfaces;

namespace CYVADEX.UserControls
{
	public partial class UC_OrdersList : UserControl, IUserControl, IRefreshObject
	{
		#region Debug
		private void Debug(Int32 _iDebugLevel, String _sText)
		{
			App._T_Log._MessageDebug(_iDebugLevel, @"class UC_OrdersList: " + _sText);
		}
		#endregion
	
		#region ContextMenuOpened
		private void ContextMenuOpened(Object sender, System.EventArgs e)
		{
			foreach (var item in _contextMenu.Items)
			{
				// Hidden items are skipped; the return stops the loop, so only the first visible
				// item gets selected.
				if (((ToolStripItem) item).Visible)
				{
					((ToolStripItem) item).Select();
					return;
				}
			}
		}
		#endregion
	}
}

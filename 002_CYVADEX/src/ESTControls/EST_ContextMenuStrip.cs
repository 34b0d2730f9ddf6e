/*
 * Context menu strip whose click override only passes the event to the base class, so clicks
 * behave as in ContextMenuStrip.
 */
using System;
using System.Windows.Forms;
using CYVADEX.UserControls;


namespace CYVADEX.ESTControls
{
    public class CYVADEX_ContextMenuStrip : ContextMenuStrip
    {
        #region virtual methods
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
        }
        #endregion
    }
}

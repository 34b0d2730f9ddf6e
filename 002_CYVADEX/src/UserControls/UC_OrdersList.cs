/*
 * Builds the right-click menu of an order list control, choosing which order actions appear from
 * the list's OrderListType. Init_CMenu empties the menu, hooks its Opened event, then adds items
 * in three stages: a change-order and cancel pair for every type except Advance, a block picked by
 * a switch on the type, and an unsell item appended last for every type. Each item takes its
 * caption from the option's ToString, its picture from the option's image and its Tag from an
 * EST_ObjectTag wrapping that option, and all items share the one cMenuItem_Click handler. The
 * set-driver item is gated by Access.CheckAction, checked while the menu is built rather than when
 * it opens.
 */
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;

using CYVADEX;
using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using System.Drawing.Drawing2D;
using CYVADEX.Core;
using CYVADEX.Core.Interfaces;
using CYVADEX.App;

namespace CYVADEX.UserControls
{
    public partial class UC_OrdersList : UserControl, IUserControl, IRefreshObject
    {
        #region ContextMenu
        
        /// <summary>
        /// Rebuilds the whole item list for the current OrderListType. OrderListType and the access
        /// check are read only here, so a change to either reaches the menu only after this method
        /// runs again. Totals by type: Advance 2 items, Closed 6, Accepted 9 or 10, Execute 10,
        /// OnSale_Accepted 10 or 11, DriverAssign 15, AllByFilter and AllByExtFilter 17 or 18, the
        /// higher count when set-driver access is granted. A type matched by no case gets only the
        /// 3 items added outside the switch.
        /// </summary>
        private void Init_CMenu()
        {
            // Clearing first makes every call a full rebuild. Without it a second call would stack
            // a new set of items under the old ones, and the menu would show each action twice.
            _contextMenu.Items.Clear();
            // Attaching the Opened handler before any item exists causes no gap, because the event
            // fires only when the menu is shown, and by then every item below has been added.
            _contextMenu.Opened += ContextMenuOpened;

            // One variable serves every item. Each new ToolStripMenuItem is added to the menu
            // before the variable is reassigned, so the Items collection, not this variable, holds
            // each item from then on.
            ToolStripMenuItem _Menu;
            // Advance lists skip this pair, so their menu holds only the Advance block and the
            // trailing unsell item. Every other type, including any value that no case below
            // matches, starts with change-order and then cancel.
            if (OrderListType != _ET_OrderListType.Advance)
            {
                // Item pattern used throughout: caption from the option's ToString, picture from
                // its image drawn at its own size and centered, and the option itself wrapped in
                // an EST_ObjectTag stored in Tag. That Tag is where the shared click handler can
                // find which option a clicked item stands for.
                _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_CHANGE_ORDER.ToString())
                {
                    ImageScaling = ToolStripItemImageScaling.None,
                    ImageAlign = ContentAlignment.MiddleCenter,
                    Image = _T_Options.DB_ACTION_ORDER_CHANGE_ORDER.image,
                    Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_CHANGE_ORDER)
                };
                // Every item is wired to the same cMenuItem_Click. An item added without this line
                // would still show in the menu but do nothing when clicked.
                _Menu.Click += cMenuItem_Click;
                // Add order is display order, so change-order is always the top item on every list
                // type except Advance.
                _contextMenu.Items.Add(_Menu);

                // Cancel follows change-order directly, built the same way with its own option in
                // the Tag.
                _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_CANCEL.ToString())
                {
                    ImageScaling = ToolStripItemImageScaling.None,
                    ImageAlign = ContentAlignment.MiddleCenter,
                    Image = _T_Options.DB_ACTION_ORDER_CANCEL.image,
                    Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_CANCEL)
                };
                // Same shared handler as the item above; the two items differ only in caption,
                // image and Tag.
                _Menu.Click += cMenuItem_Click;
                // After this Add the menu holds exactly two items, and each case below appends
                // after them.
                _contextMenu.Items.Add(_Menu);
            }

            // Each case appends its own block after the shared pair and ends in break, so blocks
            // never combine, except AllByFilter and AllByExtFilter, which share one set of labels.
            // A type without a case adds nothing here and goes straight on to the unsell item.
            switch (OrderListType)
            {
                // Accepted block: the two flag-clearing items, driver purchase, the gated
                // set-driver item, the no-sell and for-sale items, then the message item. Six
                // items are added unconditionally, so the full menu holds 2 + 6 + 1 = 9 items, or
                // 10 with set-driver access.
                case _ET_OrderListType.Accepted:
                    // DB_ACTION_ORDER_CLEAR_CHANGE_FLAG opens the type-specific block here as in
                    // most cases; only Advance and the filter lists leave it out, and Closed puts
                    // it second.
                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_CLEAR_CHANGE_FLAG.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_CLEAR_CHANGE_FLAG.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_CLEAR_CHANGE_FLAG)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    // DB_ACTION_ORDER_CLEAR_DOUBLE_PENETRATION_FLAG appears in Accepted,
                    // DriverAssign and Execute, but not in OnSale_Accepted, Closed, Advance or the
                    // filter lists.
                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_CLEAR_DOUBLE_PENETRATION_FLAG.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_CLEAR_DOUBLE_PENETRATION_FLAG.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_CLEAR_DOUBLE_PENETRATION_FLAG)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    // DB_ACTION_ORDER_SET_DRIVER_BUY is the one action shared by Accepted,
                    // OnSale_Accepted, Advance and both filter lists, and it is the only
                    // type-specific item Advance gets.
                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_SET_DRIVER_BUY.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_SET_DRIVER_BUY.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_SET_DRIVER_BUY)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    // Set-driver is added only when Access.CheckAction approves the option's
                    // enumDBAction. When it returns false the item is never created, so the
                    // Accepted menu has 9 items instead of 10 and every later item moves up one
                    // slot.
                    if (Access.CheckAction(_T_Options.DB_ACTION_ORDER_SET_DRIVER.enumDBAction))
                    {
                        // Built like the other items, so once added it is indistinguishable from
                        // an ungated item; the gate lives only in the check above.
                        _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_SET_DRIVER.ToString())
                        {
                            ImageScaling = ToolStripItemImageScaling.None,
                            ImageAlign = ContentAlignment.MiddleCenter,
                            Image = _T_Options.DB_ACTION_ORDER_SET_DRIVER.image,
                            Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_SET_DRIVER)
                        };
                        _Menu.Click += cMenuItem_Click;
                        _contextMenu.Items.Add(_Menu);
                    }

                    // From here on Accepted items are unconditional and always follow driver-buy,
                    // or set-driver when access allowed it.
                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_SET_NO_SELL_FLAG.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_SET_NO_SELL_FLAG.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_SET_NO_SELL_FLAG)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    // The for-sale item sits directly after the no-sell item, the same pairing and
                    // order used in OnSale_Accepted and the filter lists.
                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_SET_FOR_SALE.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_SET_FOR_SALE.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_SET_FOR_SALE)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    // The message item closes the Accepted block; in Accepted, DriverAssign,
                    // Execute and OnSale_Accepted it is the last item before the trailing unsell
                    // item.
                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_SET_MESSAGE.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_SET_MESSAGE.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_SET_MESSAGE)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);
                    // Without this break, control would not reach the DriverAssign block; C#
                    // forbids falling out of a non-empty case.
                    break;

                // DriverAssign block: 12 unconditional items and no access check, so its menu
                // always holds 2 + 12 + 1 = 15 items. Set-driver never appears here, while the
                // driver lifecycle items (reset, call on assign, arrive, call on arrive, execute,
                // close, unset, shift end) do.
                case _ET_OrderListType.DriverAssign:
                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_CLEAR_CHANGE_FLAG.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_CLEAR_CHANGE_FLAG.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_CLEAR_CHANGE_FLAG)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_CLEAR_DOUBLE_PENETRATION_FLAG.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_CLEAR_DOUBLE_PENETRATION_FLAG.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_CLEAR_DOUBLE_PENETRATION_FLAG)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    // DB_ACTION_ORDER_CLEAR_CANCEL_DESCRIPTION appears only in the DriverAssign
                    // and Execute blocks, after the two flag-clearing items.
                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_CLEAR_CANCEL_DESCRIPTION.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_CLEAR_CANCEL_DESCRIPTION.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_CLEAR_CANCEL_DESCRIPTION)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    // Reset-driver starts the driver-related run; in DriverAssign it is followed
                    // by the call and arrival items in the order they are added below.
                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_RESET_DRIVER.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_RESET_DRIVER.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_RESET_DRIVER)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    // The call-on-assign, arrive and call-on-arrive items appear only here and in
                    // the filter lists, in the same relative order in both.
                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_CALL_DRIVER_ASSIGN.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_CALL_DRIVER_ASSIGN.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_CALL_DRIVER_ASSIGN)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_DRIVER_ARRIVE.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_DRIVER_ARRIVE.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_DRIVER_ARRIVE)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_CALL_DRIVER_ARRIVE.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_CALL_DRIVER_ARRIVE.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_CALL_DRIVER_ARRIVE)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    // Execute and close follow the arrival items; in DriverAssign and the filter
                    // lists execute always comes before close.
                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_EXECUTE.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_EXECUTE.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_EXECUTE)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_CLOSE.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_CLOSE.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_CLOSE)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    // Unset-driver follows close here, as in the filter lists, while
                    // OnSale_Accepted places it right after reset-driver.
                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_UNSET_DRIVER.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_UNSET_DRIVER.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_UNSET_DRIVER)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    // DB_ACTION_DRIVER_SHIFT_END is shared by DriverAssign, Execute and the filter
                    // lists, and in each it follows the close or unset items.
                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_DRIVER_SHIFT_END.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_DRIVER_SHIFT_END.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_DRIVER_SHIFT_END)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    // The message item ends the DriverAssign block, making it the fifteenth and
                    // last item but one before unsell is appended.
                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_SET_MESSAGE.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_SET_MESSAGE.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_SET_MESSAGE)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);
                    // Ends the 12-item DriverAssign block.
                    break;

                // Execute block: the DriverAssign list without call-on-assign, arrive,
                // call-on-arrive, execute and unset-driver, leaving 7 items. Its menu always holds
                // 2 + 7 + 1 = 10 items, with no access check.
                case _ET_OrderListType.Execute:
                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_CLEAR_CHANGE_FLAG.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_CLEAR_CHANGE_FLAG.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_CLEAR_CHANGE_FLAG)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_CLEAR_DOUBLE_PENETRATION_FLAG.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_CLEAR_DOUBLE_PENETRATION_FLAG.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_CLEAR_DOUBLE_PENETRATION_FLAG)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_CLEAR_CANCEL_DESCRIPTION.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_CLEAR_CANCEL_DESCRIPTION.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_CLEAR_CANCEL_DESCRIPTION)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    // Reset-driver is kept in Execute, so a driver can still be reset from this
                    // list even though the arrival items are absent.
                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_RESET_DRIVER.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_RESET_DRIVER.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_RESET_DRIVER)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    // Close sits directly after reset-driver here because the intermediate
                    // lifecycle items of DriverAssign are left out.
                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_CLOSE.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_CLOSE.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_CLOSE)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    // Shift-end and message end the Execute block in the same order as in
                    // DriverAssign.
                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_DRIVER_SHIFT_END.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_DRIVER_SHIFT_END.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_DRIVER_SHIFT_END)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_SET_MESSAGE.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_SET_MESSAGE.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_SET_MESSAGE)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    // Ends the 7-item Execute block.
                    break;

                // OnSale_Accepted block: the Accepted list without
                // DB_ACTION_ORDER_CLEAR_DOUBLE_PENETRATION_FLAG but with reset-driver and
                // unset-driver added after set-driver. Seven items are unconditional, so the menu
                // holds 10 items, or 11 with set-driver access.
                case _ET_OrderListType.OnSale_Accepted:
                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_CLEAR_CHANGE_FLAG.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_CLEAR_CHANGE_FLAG.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_CLEAR_CHANGE_FLAG)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    // Driver-buy comes second here, right after clear-change, one slot earlier
                    // than in Accepted because the double-penetration item is absent.
                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_SET_DRIVER_BUY.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_SET_DRIVER_BUY.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_SET_DRIVER_BUY)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);


                    // The same access check as in the Accepted block, evaluated again on its own;
                    // a denied check drops only this item and the reset-driver item below moves
                    // up.
                    if (Access.CheckAction(_T_Options.DB_ACTION_ORDER_SET_DRIVER.enumDBAction))
                    {
                        _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_SET_DRIVER.ToString())
                        {
                            ImageScaling = ToolStripItemImageScaling.None,
                            ImageAlign = ContentAlignment.MiddleCenter,
                            Image = _T_Options.DB_ACTION_ORDER_SET_DRIVER.image,
                            Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_SET_DRIVER)
                        };
                        _Menu.Click += cMenuItem_Click;
                        _contextMenu.Items.Add(_Menu);
                    }

                    // Reset-driver and unset-driver appear together here, ahead of the sale flags,
                    // unlike Accepted, which has neither.
                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_RESET_DRIVER.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_RESET_DRIVER.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_RESET_DRIVER)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_UNSET_DRIVER.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_UNSET_DRIVER.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_UNSET_DRIVER)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    // No-sell and for-sale keep the Accepted order, followed by the message item.
                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_SET_NO_SELL_FLAG.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_SET_NO_SELL_FLAG.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_SET_NO_SELL_FLAG)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_SET_FOR_SALE.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_SET_FOR_SALE.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_SET_FOR_SALE)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_SET_MESSAGE.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_SET_MESSAGE.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_SET_MESSAGE)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);
                    // Ends the OnSale_Accepted block.
                    break;

                // Advance block: one item. Because the guard before the switch skipped
                // change-order and cancel, the Advance menu is exactly two items: driver-buy, then
                // unsell.
                case _ET_OrderListType.Advance:
                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_SET_DRIVER_BUY.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_SET_DRIVER_BUY.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_SET_DRIVER_BUY)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);
                    // Ends the single-item Advance block.
                    break;

                // Closed block: three items with close first and clear-change second, the only
                // case that reverses that order. Its menu holds 2 + 3 + 1 = 6 items.
                case _ET_OrderListType.Closed:
                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_CLOSE.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_CLOSE.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_CLOSE)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_CLEAR_CHANGE_FLAG.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_CLEAR_CHANGE_FLAG.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_CLEAR_CHANGE_FLAG)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    // Reset-for-sale appears only here and in the filter lists; no other list type
                    // gets it.
                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_RESET_FOR_SALE.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_RESET_FOR_SALE.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_RESET_FOR_SALE)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);
                    // Ends the three-item Closed block.
                    break;

                // Both close-list variants (the phone and the extended filter lists, which also hold
                // closed orders) fall through to one shared set of actions, so any edit here changes both lists.
                case _ET_OrderListType.AllByFilter:
                case _ET_OrderListType.AllByExtFilter:
                    // In the filter lists set-driver is the first type-specific item, so when
                    // access is denied the block starts with driver-buy and holds 14 items instead
                    // of 15, giving 17 or 18 items in all.
                    if (Access.CheckAction(_T_Options.DB_ACTION_ORDER_SET_DRIVER.enumDBAction))
                    {
                        _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_SET_DRIVER.ToString())
                        {
                            ImageScaling = ToolStripItemImageScaling.None,
                            ImageAlign = ContentAlignment.MiddleCenter,
                            Image = _T_Options.DB_ACTION_ORDER_SET_DRIVER.image,
                            Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_SET_DRIVER)
                        };
                        _Menu.Click += cMenuItem_Click;
                        _contextMenu.Items.Add(_Menu);
                    }

                    // Driver-buy follows set-driver directly, the same order as in Accepted and
                    // OnSale_Accepted.
                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_SET_DRIVER_BUY.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_SET_DRIVER_BUY.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_SET_DRIVER_BUY)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    // No-sell, for-sale and reset-for-sale are added as a run here, so a filter
                    // list offers both setting and resetting the for-sale state.
                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_SET_NO_SELL_FLAG.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_SET_NO_SELL_FLAG.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_SET_NO_SELL_FLAG)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_SET_FOR_SALE.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_SET_FOR_SALE.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_SET_FOR_SALE)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_RESET_FOR_SALE.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_RESET_FOR_SALE.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_RESET_FOR_SALE)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    // The call and arrival items follow in the same order as in DriverAssign, then
                    // execute, close and unset-driver.
                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_CALL_DRIVER_ASSIGN.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_CALL_DRIVER_ASSIGN.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_CALL_DRIVER_ASSIGN)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_DRIVER_ARRIVE.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_DRIVER_ARRIVE.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_DRIVER_ARRIVE)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_CALL_DRIVER_ARRIVE.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_CALL_DRIVER_ARRIVE.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_CALL_DRIVER_ARRIVE)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_EXECUTE.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_EXECUTE.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_EXECUTE)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_CLOSE.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_CLOSE.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_CLOSE)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_UNSET_DRIVER.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ORDER_UNSET_DRIVER.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_UNSET_DRIVER)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    // Shift-end follows unset-driver here, as in DriverAssign.
                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_DRIVER_SHIFT_END.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_DRIVER_SHIFT_END.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_DRIVER_SHIFT_END)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    // The correct-cashless, account-client-bonus and demand-by-order items exist
                    // only in the filter lists and form the last three items of this block.
                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_CORRECT_CASHLESS_ORDER.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_CORRECT_CASHLESS_ORDER.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_CORRECT_CASHLESS_ORDER)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ACCOUNT_CLIENT_BONUS_ORDER_HANDS.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_ACCOUNT_CLIENT_BONUS_ORDER_HANDS.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ACCOUNT_CLIENT_BONUS_ORDER_HANDS)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);

                    // DB_ACTION_DEMAND_BY_ORDER is the last type-specific item for both filter
                    // lists, just before the trailing unsell item.
                    _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_DEMAND_BY_ORDER.ToString())
                    {
                        ImageScaling = ToolStripItemImageScaling.None,
                        ImageAlign = ContentAlignment.MiddleCenter,
                        Image = _T_Options.DB_ACTION_DEMAND_BY_ORDER.image,
                        Tag = new EST_ObjectTag(_T_Options.DB_ACTION_DEMAND_BY_ORDER)
                    };
                    _Menu.Click += cMenuItem_Click;
                    _contextMenu.Items.Add(_Menu);
                    // Ends the shared filter-list block, the largest in the switch at 14 or 15
                    // items.
                    break;
            }

            // Added after the switch so unsell is always the last item for every list type,
            // including Advance and any type with no case. No access check applies to it, so it
            // appears regardless of Access.CheckAction.
            _Menu = new ToolStripMenuItem(_T_Options.DB_ACTION_ORDER_UNSELL.ToString())
            {
                ImageScaling = ToolStripItemImageScaling.None,
                ImageAlign = ContentAlignment.MiddleCenter,
                Image = _T_Options.DB_ACTION_ORDER_UNSELL.image,
                Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_UNSELL)
            };
            // Wired to the same shared handler as every other item, so it reaches cMenuItem_Click
            // like the rest.
            _Menu.Click += cMenuItem_Click;
            // This is the final Add; the menu is now complete, and its item count matches the
            // totals by type listed on the method.
            _contextMenu.Items.Add(_Menu);
        }

        #endregion
    }
}

/*
 * Builds the top toolbar of the orders list for whichever OrderListType the control was set up
 * with, as one part of the partial UC_OrdersList class. The list type picks a fixed branch of the
 * switch, and in each branch buttons are appended in a set order. Most branches end with text or
 * special-purpose items aligned to the right edge of tS_Top, so the strip reads as action icons on
 * the left and list-level controls on the right. No button state is worked out while building.
 * Once the last item is added, the whole toolbar is handed to _set_ButtonsState with a null
 * argument.
 */
using System.Drawing;
using System.Windows.Forms;
using CYVADEX.App;
using CYVADEX.Core;
using CYVADEX.Core.Interfaces;
using LocalizationStrings;
using cyvadex.core.Data;
using cyvadex.core.Interfaces;

namespace CYVADEX.UserControls
{
    public partial class UC_OrdersList : UserControl, IUserControl, IRefreshObject
    {
        /// <summary>
        /// Fills tS_Top with buttons for the current OrderListType. Every button carries an
        /// EST_ObjectTag wrapping its action option, and all of them feed the single
        /// button_Click handler, which must tell them apart by Tag. Action buttons are added only
        /// when Access.CheckAction allows their enumDBAction. That check runs once, here, so a
        /// later change in rights alters nothing until the toolbar is built again. The method adds
        /// to tS_Top.Items and never clears it, so each call appends another full set.
        /// </summary>
        private void Init_Buttons()
        {
            // The cancel button is the only item shared by every list type except Mobile, and no
            // Access.CheckAction call guards it. For a list type that no case below handles, it is
            // the only button before _set_ButtonsState runs. In a Mobile list it never exists, so
            // code that looks it up there finds nothing.
            if (OrderListType != _ET_OrderListType.Mobile)
            {
                // The image constructor draws the icon. AutoSize = false stops the strip from
                // recomputing the size on layout, so the Width set two lines below stays in force.
                // ImageScaling.None keeps the icon at its native pixel size, so that Width matches
                // what is actually drawn. The tooltip is the option's ToString, and with
                // DisplayStyle.Image it is the only text the user sees.
                ToolStripButton cancelButton = new ToolStripButton(_T_Options.DB_ACTION_ORDER_CANCEL.image)
                {
                    ToolTipText = _T_Options.DB_ACTION_ORDER_CANCEL.ToString(),
                    AutoSize = false,
                    ImageScaling = ToolStripItemImageScaling.None,
                    DisplayStyle = ToolStripItemDisplayStyle.Image
                };
                // Adds a 4-pixel margin, 2 on each side, to the icon width. A 16-pixel icon gives
                // a 20-pixel button, and a 24-pixel icon gives 28. The option must carry an image,
                // because reading Image.Width on a button without one throws before the button
                // reaches the strip.
                cancelButton.Width = cancelButton.Image.Width + 4;
                // The tag wraps the cancel option itself. The handler tells this button apart from
                // the others only through this tag, so the same option must not be wrapped for an
                // unrelated button.
                cancelButton.Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_CANCEL);
                cancelButton.Click += button_Click;
                // The cancel button is the only action button created disabled. It stays unusable
                // until _set_ButtonsState, or a later call to it, enables it. The other action
                // buttons keep the default Enabled = true until then.
                cancelButton.Enabled = false;
                tS_Top.Items.Add(cancelButton);
            }
            // There is no default branch. A list type missing from these cases gets only the
            // cancel button from above, or no button at all if it were Mobile. It then goes
            // straight to _set_ButtonsState.
            switch (OrderListType)
            {
                // For the All list, up to five rights-checked action buttons are added, then one
                // own-office toggle. With every right granted, the toolbar holds 7 items: cancel,
                // driver-buy, set-driver, no-sell, for-sale, message, and the toggle. With no
                // rights it holds just cancel and the toggle.
                case _ET_OrderListType.All:
                    {
                        // One variable is reused for every button in the branch. Assigning a new
                        // instance does not touch buttons already added, because tS_Top.Items
                        // holds its own reference to each one.
                        ToolStripButton button;
                        // Each CheckAction call asks about one enumDBAction. A false result skips
                        // the whole block, so the button is never created rather than created
                        // hidden or disabled. Code that later looks for it must allow for it being
                        // missing.
                        if (Access.CheckAction(_T_Options.DB_ACTION_ORDER_SET_DRIVER_BUY.enumDBAction))
                        {
                            button = new ToolStripButton(_T_Options.DB_ACTION_ORDER_SET_DRIVER_BUY.image);
                            button.ToolTipText = _T_Options.DB_ACTION_ORDER_SET_DRIVER_BUY.ToString();
                            button.AutoSize = false;
                            button.ImageScaling = ToolStripItemImageScaling.None;
                            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                            // This uses the same icon width plus 4 rule as the cancel button. A
                            // wider icon on this option makes a wider button, and the neighbours
                            // shift along the strip.
                            button.Width = button.Image.Width + 4;
                            button.Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_SET_DRIVER_BUY);
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        // The set-driver button follows the driver-buy button, so when both rights
                        // are granted driver-buy sits to its left. If only one right is granted,
                        // the remaining button moves into the first slot.
                        if (Access.CheckAction(_T_Options.DB_ACTION_ORDER_SET_DRIVER.enumDBAction))
                        {
                            button = new ToolStripButton(_T_Options.DB_ACTION_ORDER_SET_DRIVER.image);
                            button.ToolTipText = _T_Options.DB_ACTION_ORDER_SET_DRIVER.ToString();
                            button.AutoSize = false;
                            button.ImageScaling = ToolStripItemImageScaling.None;
                            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                            button.Width = button.Image.Width + 4;
                            button.Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_SET_DRIVER);
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        if (Access.CheckAction(_T_Options.DB_ACTION_ORDER_SET_NO_SELL_FLAG.enumDBAction))
                        {
                            // Unlike the driver buttons, the no-sell and for-sale buttons are also
                            // given a Name equal to the option's text. That lets them be reached
                            // by key through tS_Top.Items. Buttons without a Name can only be
                            // found by scanning each item's Tag.
                            button = new ToolStripButton(_T_Options.DB_ACTION_ORDER_SET_NO_SELL_FLAG.image)
                            {
                                Name = _T_Options.DB_ACTION_ORDER_SET_NO_SELL_FLAG.ToString(),
                                ToolTipText = _T_Options.DB_ACTION_ORDER_SET_NO_SELL_FLAG.ToString(),
                                AutoSize = false,
                                ImageScaling = ToolStripItemImageScaling.None,
                                DisplayStyle = ToolStripItemDisplayStyle.Image
                            };
                            button.Width = button.Image.Width + 4;
                            button.Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_SET_NO_SELL_FLAG);
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        // The for-sale button is built the same way as the no-sell one, including
                        // the Name. Two items can therefore share a Name only if two options
                        // return the same ToString text.
                        if (Access.CheckAction(_T_Options.DB_ACTION_ORDER_SET_FOR_SALE.enumDBAction))
                        {
                            button = new ToolStripButton(_T_Options.DB_ACTION_ORDER_SET_FOR_SALE.image)
                            {
                                Name = _T_Options.DB_ACTION_ORDER_SET_FOR_SALE.ToString(),
                                ToolTipText = _T_Options.DB_ACTION_ORDER_SET_FOR_SALE.ToString(),
                                AutoSize = false,
                                ImageScaling = ToolStripItemImageScaling.None,
                                DisplayStyle = ToolStripItemDisplayStyle.Image
                            };
                            button.Width = button.Image.Width + 4;
                            button.Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_SET_FOR_SALE);
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        // The message button is created from its caption text rather than its
                        // image, and the image is set afterwards in the initializer. The caption
                        // becomes the item's Text, but DisplayStyle.Image means only the icon is
                        // drawn. The Tag is set inside the initializer here rather than on a
                        // separate line.
                        if (Access.CheckAction(_T_Options.DB_ACTION_SET_MESSAGE.enumDBAction))
                        {
                            button = new ToolStripButton(_T_Options.DB_ACTION_SET_MESSAGE.sCaption)
                            {
                                AutoSize = false,
                                ImageScaling = ToolStripItemImageScaling.None,
                                DisplayStyle = ToolStripItemDisplayStyle.Image,
                                Image = _T_Options.DB_ACTION_SET_MESSAGE.image,
                                ToolTipText = _T_Options.DB_ACTION_SET_MESSAGE.ToString(),
                                Tag = new EST_ObjectTag(_T_Options.DB_ACTION_SET_MESSAGE)
                            };
                            // The Image was assigned in the initializer just above, so it is
                            // already set when its Width is read. Moving the width line before the
                            // initializer would read a missing image.
                            button.Width = button.Image.Width + 4;
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        // The own-office toggle shows the localized CommonStrings.ALL text instead
                        // of an icon. AutoSize = true lets its width follow that text, so a longer
                        // translation widens it with no change here. Margin 0 removes the usual
                        // gap around the item. Right alignment places it at the far end of the
                        // strip, apart from the action icons.
                        button = new ToolStripButton(CommonStrings.ALL)
                        {
                            AutoSize = true,
                            Margin = new Padding(0),
                            Alignment = ToolStripItemAlignment.Right,
                            Name = _T_Options.DB_ACTION_ORDER_OWN_OFFICE.ToString(),
                            ToolTipText = _T_Options.DB_ACTION_ORDER_OWN_OFFICE.ToString(),
                            DisplayStyle = ToolStripItemDisplayStyle.Text,
                            Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_OWN_OFFICE),
                            CheckOnClick = true
                        };
                        // This toggle is wired to CheckedChanged rather than Click. With
                        // CheckOnClick = true, each user click flips Checked and raises the event.
                        // Any code that sets Checked also raises it, so button_Click runs for
                        // programmatic changes too. It starts unchecked, because a new
                        // ToolStripButton has Checked = false.
                        button.CheckedChanged += button_Click;
                        tS_Top.Items.Add(button);
                        // The break ends the All branch, so none of the other lists' buttons are
                        // appended. The method then goes on to the final _set_ButtonsState call.
                        break;
                    }
                // For the OnLine list, up to nine rights-checked action buttons are added, then
                // the own-office toggle. With every right granted, the toolbar holds 11 items:
                // cancel, reset-driver, call-assign, arrive, call-arrive, execute, close,
                // unset-driver, shift-end, message and the toggle.
                case _ET_OrderListType.OnLine:
                    {
                        ToolStripButton button;
                        // Reset-driver leads this branch, where All begins with driver-buy. The
                        // leftmost action icon after cancel therefore differs between the two
                        // lists, and it also depends on the user's rights.
                        if (Access.CheckAction(_T_Options.DB_ACTION_ORDER_RESET_DRIVER.enumDBAction))
                        {
                            button = new ToolStripButton(_T_Options.DB_ACTION_ORDER_RESET_DRIVER.image);
                            button.ToolTipText = _T_Options.DB_ACTION_ORDER_RESET_DRIVER.ToString();
                            button.AutoSize = false;
                            button.ImageScaling = ToolStripItemImageScaling.None;
                            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                            button.Width = button.Image.Width + 4;
                            button.Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_RESET_DRIVER);
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        // From here on the branch assigns ToolTipText after Width rather than
                        // before. Width depends only on the image, so the order of these two
                        // assignments has no effect on the result.
                        if (Access.CheckAction(_T_Options.DB_ACTION_ORDER_CALL_DRIVER_ASSIGN.enumDBAction))
                        {
                            button = new ToolStripButton(_T_Options.DB_ACTION_ORDER_CALL_DRIVER_ASSIGN.image);
                            button.AutoSize = false;
                            button.ImageScaling = ToolStripItemImageScaling.None;
                            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                            button.Width = button.Image.Width + 4;
                            // The tooltip comes from the option's ToString. Because the button
                            // shows only its icon, this tooltip is the only place its meaning
                            // appears in text.
                            button.ToolTipText = _T_Options.DB_ACTION_ORDER_CALL_DRIVER_ASSIGN.ToString();
                            button.Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_CALL_DRIVER_ASSIGN);
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        if (Access.CheckAction(_T_Options.DB_ACTION_ORDER_DRIVER_ARRIVE.enumDBAction))
                        {
                            button = new ToolStripButton(_T_Options.DB_ACTION_ORDER_DRIVER_ARRIVE.image);
                            button.AutoSize = false;
                            button.ImageScaling = ToolStripItemImageScaling.None;
                            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                            button.Width = button.Image.Width + 4;
                            button.ToolTipText = _T_Options.DB_ACTION_ORDER_DRIVER_ARRIVE.ToString();
                            button.Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_DRIVER_ARRIVE);
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        // Arrive and call-arrive are checked against separate rights. A user may
                        // get either one without the other, and any remaining buttons then close
                        // up to fill the gap.
                        if (Access.CheckAction(_T_Options.DB_ACTION_ORDER_CALL_DRIVER_ARRIVE.enumDBAction))
                        {
                            button = new ToolStripButton(_T_Options.DB_ACTION_ORDER_CALL_DRIVER_ARRIVE.image);
                            button.AutoSize = false;
                            button.ImageScaling = ToolStripItemImageScaling.None;
                            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                            button.Width = button.Image.Width + 4;
                            button.ToolTipText = _T_Options.DB_ACTION_ORDER_CALL_DRIVER_ARRIVE.ToString();
                            button.Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_CALL_DRIVER_ARRIVE);
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        if (Access.CheckAction(_T_Options.DB_ACTION_ORDER_EXECUTE.enumDBAction))
                        {
                            button = new ToolStripButton(_T_Options.DB_ACTION_ORDER_EXECUTE.image);
                            button.AutoSize = false;
                            button.ImageScaling = ToolStripItemImageScaling.None;
                            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                            button.Width = button.Image.Width + 4;
                            button.ToolTipText = _T_Options.DB_ACTION_ORDER_EXECUTE.ToString();
                            button.Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_EXECUTE);
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        if (Access.CheckAction(_T_Options.DB_ACTION_ORDER_CLOSE.enumDBAction))
                        {
                            button = new ToolStripButton(_T_Options.DB_ACTION_ORDER_CLOSE.image);
                            button.AutoSize = false;
                            button.ImageScaling = ToolStripItemImageScaling.None;
                            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                            button.Width = button.Image.Width + 4;
                            button.ToolTipText = _T_Options.DB_ACTION_ORDER_CLOSE.ToString();
                            button.Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_CLOSE);
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        // Unset-driver is added after close. Their left-to-right order on the
                        // strip follows the order of these blocks, not any ordering in the
                        // options.
                        if (Access.CheckAction(_T_Options.DB_ACTION_ORDER_UNSET_DRIVER.enumDBAction))
                        {
                            button = new ToolStripButton(_T_Options.DB_ACTION_ORDER_UNSET_DRIVER.image);
                            button.AutoSize = false;
                            button.ImageScaling = ToolStripItemImageScaling.None;
                            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                            button.Width = button.Image.Width + 4;
                            button.ToolTipText = _T_Options.DB_ACTION_ORDER_UNSET_DRIVER.ToString();
                            button.Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_UNSET_DRIVER);
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        // The shift-end option is tagged like the order actions, so the handler
                        // receives it through the same Tag path even though its name refers to a
                        // driver rather than an order.
                        if (Access.CheckAction(_T_Options.DB_ACTION_DRIVER_SHIFT_END.enumDBAction))
                        {
                            button = new ToolStripButton(_T_Options.DB_ACTION_DRIVER_SHIFT_END.image);
                            button.AutoSize = false;
                            button.ImageScaling = ToolStripItemImageScaling.None;
                            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                            button.Width = button.Image.Width + 4;
                            button.ToolTipText = _T_Options.DB_ACTION_DRIVER_SHIFT_END.ToString();
                            button.Tag = new EST_ObjectTag(_T_Options.DB_ACTION_DRIVER_SHIFT_END);
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        // This branch builds the message button with separate assignments instead
                        // of an initializer, but the result matches the All branch. It uses the
                        // caption text, an image-only display, icon width plus 4, and the same
                        // tag.
                        if (Access.CheckAction(_T_Options.DB_ACTION_SET_MESSAGE.enumDBAction))
                        {
                            button = new ToolStripButton(_T_Options.DB_ACTION_SET_MESSAGE.sCaption);
                            button.AutoSize = false;
                            button.ImageScaling = ToolStripItemImageScaling.None;
                            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                            // The image has to be assigned before the next line reads Image.Width.
                            // The constructor here received only the caption, so without this line
                            // the button would have no image.
                            button.Image = _T_Options.DB_ACTION_SET_MESSAGE.image;
                            button.Width = button.Image.Width + 4;
                            button.ToolTipText = _T_Options.DB_ACTION_SET_MESSAGE.ToString();
                            button.Tag = new EST_ObjectTag(_T_Options.DB_ACTION_SET_MESSAGE);
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        // This creates a new own-office toggle for this list, built the same way
                        // as in All. It is a separate instance in each branch, so no toggle state
                        // carries over between lists or between repeated builds.
                        button = new ToolStripButton(CommonStrings.ALL)
                        {
                            AutoSize = true,
                            Margin = new Padding(0),
                            Alignment = ToolStripItemAlignment.Right,
                            Name = _T_Options.DB_ACTION_ORDER_OWN_OFFICE.ToString(),
                            ToolTipText = _T_Options.DB_ACTION_ORDER_OWN_OFFICE.ToString(),
                            DisplayStyle = ToolStripItemDisplayStyle.Text,
                            Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_OWN_OFFICE),
                            CheckOnClick = true
                        };
                        // Because the toggle goes through CheckedChanged, setting its Checked
                        // property from code, for example to restore a saved choice, reaches
                        // button_Click just as a click does.
                        button.CheckedChanged += button_Click;
                        tS_Top.Items.Add(button);
                        break;
                    }
                // The AllByFilter list gets a short set: reset-driver, close, shift-end and
                // message, each rights-checked, then the own-office toggle. It holds at most 6
                // items. If only the close right is granted it holds 3: cancel, close and the
                // toggle.
                case _ET_OrderListType.AllByFilter:
                    {
                        ToolStripButton button;
                        // Reset-driver is built exactly as in OnLine. The handler sees the same
                        // Tag and cannot tell which list type the click came from through the tag
                        // alone.
                        if (Access.CheckAction(_T_Options.DB_ACTION_ORDER_RESET_DRIVER.enumDBAction))
                        {
                            button = new ToolStripButton(_T_Options.DB_ACTION_ORDER_RESET_DRIVER.image);
                            button.ToolTipText = _T_Options.DB_ACTION_ORDER_RESET_DRIVER.ToString();
                            button.AutoSize = false;
                            button.ImageScaling = ToolStripItemImageScaling.None;
                            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                            button.Width = button.Image.Width + 4;
                            button.Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_RESET_DRIVER);
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        if (Access.CheckAction(_T_Options.DB_ACTION_ORDER_CLOSE.enumDBAction))
                        {
                            button = new ToolStripButton(_T_Options.DB_ACTION_ORDER_CLOSE.image);
                            button.AutoSize = false;
                            button.ImageScaling = ToolStripItemImageScaling.None;
                            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                            button.Width = button.Image.Width + 4;
                            button.ToolTipText = _T_Options.DB_ACTION_ORDER_CLOSE.ToString();
                            button.Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_CLOSE);
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        if (Access.CheckAction(_T_Options.DB_ACTION_DRIVER_SHIFT_END.enumDBAction))
                        {
                            button = new ToolStripButton(_T_Options.DB_ACTION_DRIVER_SHIFT_END.image);
                            button.AutoSize = false;
                            button.ImageScaling = ToolStripItemImageScaling.None;
                            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                            button.Width = button.Image.Width + 4;
                            button.ToolTipText = _T_Options.DB_ACTION_DRIVER_SHIFT_END.ToString();
                            button.Tag = new EST_ObjectTag(_T_Options.DB_ACTION_DRIVER_SHIFT_END);
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        if (Access.CheckAction(_T_Options.DB_ACTION_SET_MESSAGE.enumDBAction))
                        {
                            // This branch returns to the initializer form for the message button,
                            // with Tag inside it. The button looks and dispatches the same as the
                            // separately assigned version in OnLine.
                            button = new ToolStripButton(_T_Options.DB_ACTION_SET_MESSAGE.sCaption)
                            {
                                AutoSize = false,
                                ImageScaling = ToolStripItemImageScaling.None,
                                DisplayStyle = ToolStripItemDisplayStyle.Image,
                                Image = _T_Options.DB_ACTION_SET_MESSAGE.image,
                                ToolTipText = _T_Options.DB_ACTION_SET_MESSAGE.ToString(),
                                Tag = new EST_ObjectTag(_T_Options.DB_ACTION_SET_MESSAGE)
                            };
                            button.Width = button.Image.Width + 4;
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        // The toggle is appended last in this branch, after all the rights-checked
                        // buttons, and is the only right-aligned item here.
                        button = new ToolStripButton(CommonStrings.ALL)
                        {
                            AutoSize = true,
                            Margin = new Padding(0),
                            Alignment = ToolStripItemAlignment.Right,
                            Name = _T_Options.DB_ACTION_ORDER_OWN_OFFICE.ToString(),
                            ToolTipText = _T_Options.DB_ACTION_ORDER_OWN_OFFICE.ToString(),
                            DisplayStyle = ToolStripItemDisplayStyle.Text,
                            Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_OWN_OFFICE),
                            CheckOnClick = true
                        };
                        button.CheckedChanged += button_Click;
                        tS_Top.Items.Add(button);
                        break;
                    }
                // The BaseMap list combines the driver assignment actions with the sale flags and
                // message. It ends with two right-aligned items, the own-office toggle and a mute
                // button. With every right granted it holds 10 items.
                case _ET_OrderListType.BaseMap:
                    {
                        ToolStripButton button;
                        // Driver-buy and set-driver head this branch in the same order as in All.
                        // Reset-driver and unset-driver follow them, so all four driver actions
                        // sit together before the sale flags.
                        if (Access.CheckAction(_T_Options.DB_ACTION_ORDER_SET_DRIVER_BUY.enumDBAction))
                        {
                            button = new ToolStripButton(_T_Options.DB_ACTION_ORDER_SET_DRIVER_BUY.image);
                            button.ToolTipText = _T_Options.DB_ACTION_ORDER_SET_DRIVER_BUY.ToString();
                            button.AutoSize = false;
                            button.ImageScaling = ToolStripItemImageScaling.None;
                            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                            button.Width = button.Image.Width + 4;
                            button.Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_SET_DRIVER_BUY);
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        if (Access.CheckAction(_T_Options.DB_ACTION_ORDER_SET_DRIVER.enumDBAction))
                        {
                            button = new ToolStripButton(_T_Options.DB_ACTION_ORDER_SET_DRIVER.image);
                            button.ToolTipText = _T_Options.DB_ACTION_ORDER_SET_DRIVER.ToString();
                            button.AutoSize = false;
                            button.ImageScaling = ToolStripItemImageScaling.None;
                            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                            button.Width = button.Image.Width + 4;
                            button.Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_SET_DRIVER);
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        // Reset-driver is checked separately from set-driver. A user may be able
                        // to assign a driver here without being able to reset one, and the other
                        // way round.
                        if (Access.CheckAction(_T_Options.DB_ACTION_ORDER_RESET_DRIVER.enumDBAction))
                        {
                            button = new ToolStripButton(_T_Options.DB_ACTION_ORDER_RESET_DRIVER.image);
                            button.ToolTipText = _T_Options.DB_ACTION_ORDER_RESET_DRIVER.ToString();
                            button.AutoSize = false;
                            button.ImageScaling = ToolStripItemImageScaling.None;
                            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                            button.Width = button.Image.Width + 4;
                            button.Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_RESET_DRIVER);
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        if (Access.CheckAction(_T_Options.DB_ACTION_ORDER_UNSET_DRIVER.enumDBAction))
                        {
                            button = new ToolStripButton(_T_Options.DB_ACTION_ORDER_UNSET_DRIVER.image);
                            button.AutoSize = false;
                            button.ImageScaling = ToolStripItemImageScaling.None;
                            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                            button.Width = button.Image.Width + 4;
                            button.ToolTipText = _T_Options.DB_ACTION_ORDER_UNSET_DRIVER.ToString();
                            button.Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_UNSET_DRIVER);
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        // The no-sell button carries the same Name here as in All and the waiting
                        // lists. Lookups by that key work the same in every list type that has the
                        // button.
                        if (Access.CheckAction(_T_Options.DB_ACTION_ORDER_SET_NO_SELL_FLAG.enumDBAction))
                        {
                            button = new ToolStripButton(_T_Options.DB_ACTION_ORDER_SET_NO_SELL_FLAG.image)
                            {
                                Name = _T_Options.DB_ACTION_ORDER_SET_NO_SELL_FLAG.ToString(),
                                ToolTipText = _T_Options.DB_ACTION_ORDER_SET_NO_SELL_FLAG.ToString(),
                                AutoSize = false,
                                ImageScaling = ToolStripItemImageScaling.None,
                                DisplayStyle = ToolStripItemDisplayStyle.Image
                            };
                            button.Width = button.Image.Width + 4;
                            button.Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_SET_NO_SELL_FLAG);
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        if (Access.CheckAction(_T_Options.DB_ACTION_ORDER_SET_FOR_SALE.enumDBAction))
                        {
                            button = new ToolStripButton(_T_Options.DB_ACTION_ORDER_SET_FOR_SALE.image)
                            {
                                Name = _T_Options.DB_ACTION_ORDER_SET_FOR_SALE.ToString(),
                                ToolTipText = _T_Options.DB_ACTION_ORDER_SET_FOR_SALE.ToString(),
                                AutoSize = false,
                                ImageScaling = ToolStripItemImageScaling.None,
                                DisplayStyle = ToolStripItemDisplayStyle.Image
                            };
                            button.Width = button.Image.Width + 4;
                            button.Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_SET_FOR_SALE);
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        if (Access.CheckAction(_T_Options.DB_ACTION_SET_MESSAGE.enumDBAction))
                        {
                            button = new ToolStripButton(_T_Options.DB_ACTION_SET_MESSAGE.sCaption)
                            {
                                AutoSize = false,
                                ImageScaling = ToolStripItemImageScaling.None,
                                DisplayStyle = ToolStripItemDisplayStyle.Image,
                                Image = _T_Options.DB_ACTION_SET_MESSAGE.image,
                                ToolTipText = _T_Options.DB_ACTION_SET_MESSAGE.ToString(),
                                Tag = new EST_ObjectTag(_T_Options.DB_ACTION_SET_MESSAGE)
                            };
                            button.Width = button.Image.Width + 4;
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        // In this branch two right-aligned items follow one another. A ToolStrip
                        // lays out right-aligned items from the right edge in collection order, so
                        // the toggle added first ends up rightmost and the mute button sits just
                        // to its left.
                        button = new ToolStripButton(CommonStrings.ALL)
                        {
                            AutoSize = true,
                            Margin = new Padding(0),
                            Alignment = ToolStripItemAlignment.Right,
                            Name = _T_Options.DB_ACTION_ORDER_OWN_OFFICE.ToString(),
                            ToolTipText = _T_Options.DB_ACTION_ORDER_OWN_OFFICE.ToString(),
                            DisplayStyle = ToolStripItemDisplayStyle.Text,
                            Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_OWN_OFFICE),
                            CheckOnClick = true
                        };
                        button.CheckedChanged += button_Click;
                        tS_Top.Items.Add(button);
                        // The mute button is built from the option's text and then shows both the
                        // image and text, drawn on top of each other through
                        // TextImageRelation.Overlay. Its Text is "X" in bold red Tahoma when
                        // _isPlayingMute is true at build time, and empty otherwise. That value is
                        // read once, so the mark does not follow later changes of the flag unless
                        // other code rewrites Text. A new Font is created each time this branch
                        // runs. The image is scaled with SizeToFit rather than drawn at native
                        // size, and its white pixels are drawn transparent.
                        button = new ToolStripButton(_T_Options.DB_ACTION_ORDER_LIST_MUTE.ToString())
                        {
                            ToolTipText = _T_Options.DB_ACTION_ORDER_LIST_MUTE.ToString(),
                            AutoSize = false,
                            ImageScaling = ToolStripItemImageScaling.SizeToFit,
                            DisplayStyle = ToolStripItemDisplayStyle.ImageAndText,
                            TextImageRelation = TextImageRelation.Overlay,
                            Font = new Font("Tahoma", 12, FontStyle.Bold),
                            ForeColor = Color.Red,
                            Image = _T_Options.DB_ACTION_ORDER_LIST_MUTE.image,
                            Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_LIST_MUTE),
                            ImageTransparentColor = Color.White,
                            Alignment = ToolStripItemAlignment.Right,
                            Text = _isPlayingMute ? "X" : ""
                        };
                        // The mute button is made square by copying its current Height into Width,
                        // instead of sizing from the icon as the action buttons do. With SizeToFit
                        // the icon is scaled to the item, so its native width does not matter
                        // here.
                        button.Width = button.Height;
                        // The mute button uses Click, not CheckedChanged. It has no CheckOnClick,
                        // so its Checked state never changes, and button_Click has to act from the
                        // Tag alone.
                        button.Click += button_Click;
                        tS_Top.Items.Add(button);
                        break;
                    }
                // The Mobile list is the smallest set: no cancel button, an optional driver-buy
                // button, the own-office toggle and the mute button, so at most 3 items. Without
                // the driver-buy right it holds only the two right-aligned items.
                case _ET_OrderListType.Mobile:
                    {
                        ToolStripButton button;
                        // Driver-buy is the only rights-checked action in the Mobile list. Its
                        // block is the same as in All and BaseMap, so the handler treats a Mobile
                        // click like those.
                        if (Access.CheckAction(_T_Options.DB_ACTION_ORDER_SET_DRIVER_BUY.enumDBAction))
                        {
                            button = new ToolStripButton(_T_Options.DB_ACTION_ORDER_SET_DRIVER_BUY.image);
                            button.ToolTipText = _T_Options.DB_ACTION_ORDER_SET_DRIVER_BUY.ToString();
                            button.AutoSize = false;
                            button.ImageScaling = ToolStripItemImageScaling.None;
                            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                            button.Width = button.Image.Width + 4;
                            button.Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_SET_DRIVER_BUY);
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        // As in BaseMap, the toggle is added before the mute button and so sits at
                        // the far right, with mute to its left.
                        button = new ToolStripButton(CommonStrings.ALL)
                        {
                            AutoSize = true,
                            Margin = new Padding(0),
                            Alignment = ToolStripItemAlignment.Right,
                            Name = _T_Options.DB_ACTION_ORDER_OWN_OFFICE.ToString(),
                            ToolTipText = _T_Options.DB_ACTION_ORDER_OWN_OFFICE.ToString(),
                            DisplayStyle = ToolStripItemDisplayStyle.Text,
                            Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_OWN_OFFICE),
                            CheckOnClick = true
                        };
                        button.CheckedChanged += button_Click;
                        tS_Top.Items.Add(button);
                        // This mute button is built exactly as in BaseMap, including reading
                        // _isPlayingMute once for its "X" mark. Both lists start with the same
                        // mute display for a given flag value.
                        button = new ToolStripButton(_T_Options.DB_ACTION_ORDER_LIST_MUTE.ToString())
                        {
                            ToolTipText = _T_Options.DB_ACTION_ORDER_LIST_MUTE.ToString(),
                            AutoSize = false,
                            ImageScaling = ToolStripItemImageScaling.SizeToFit,
                            DisplayStyle = ToolStripItemDisplayStyle.ImageAndText,
                            TextImageRelation = TextImageRelation.Overlay,
                            Font = new Font("Tahoma", 12, FontStyle.Bold),
                            ForeColor = Color.Red,
                            Image = _T_Options.DB_ACTION_ORDER_LIST_MUTE.image,
                            Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_LIST_MUTE),
                            ImageTransparentColor = Color.White,
                            Alignment = ToolStripItemAlignment.Right,
                            Text = _isPlayingMute ? "X" : ""
                        };
                        // Width again equals the button's current Height, giving a square item
                        // whose size does not depend on the mute icon's pixel width.
                        button.Width = button.Height;
                        button.Click += button_Click;
                        tS_Top.Items.Add(button);
                        break;
                    }
                // The History list gets no own-office toggle and no driver actions. After the
                // cancel button it has only close and reset-for-sale, both rights-checked, so at
                // most 3 items and no right-aligned ones.
                case _ET_OrderListType.History:
                    {
                        ToolStripButton button;
                        // The close button is the same in History as in the live lists. The tag
                        // carries only the option, so the handler sees the same value wherever the
                        // click happens.
                        if (Access.CheckAction(_T_Options.DB_ACTION_ORDER_CLOSE.enumDBAction))
                        {
                            button = new ToolStripButton(_T_Options.DB_ACTION_ORDER_CLOSE.image);
                            button.AutoSize = false;
                            button.ImageScaling = ToolStripItemImageScaling.None;
                            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                            button.Width = button.Image.Width + 4;
                            button.ToolTipText = _T_Options.DB_ACTION_ORDER_CLOSE.ToString();
                            button.Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_CLOSE);
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        // Reset-for-sale also appears in the waiting lists but not in All or
                        // BaseMap, where only set-for-sale is offered. The button gets a Name like
                        // the other sale-flag buttons.
                        if (Access.CheckAction(_T_Options.DB_ACTION_ORDER_RESET_FOR_SALE.enumDBAction))
                        {
                            button = new ToolStripButton(_T_Options.DB_ACTION_ORDER_RESET_FOR_SALE.image)
                            {
                                Name = _T_Options.DB_ACTION_ORDER_RESET_FOR_SALE.ToString(),
                                ToolTipText = _T_Options.DB_ACTION_ORDER_RESET_FOR_SALE.ToString(),
                                AutoSize = false,
                                ImageScaling = ToolStripItemImageScaling.None,
                                DisplayStyle = ToolStripItemDisplayStyle.Image
                            };
                            button.Width = button.Image.Width + 4;
                            button.Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_RESET_FOR_SALE);
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        // Ending the History branch here leaves it without a right-hand group, so
                        // every item in this toolbar is left-aligned.
                        break;
                    }
                // Two stacked case labels send WaitingOrders and TrackerWaiting into one shared
                // block. Any button added here shows up in both lists, and separating them means
                // splitting the labels into their own blocks.
                case _ET_OrderListType.WaitingOrders:
                case _ET_OrderListType.TrackerWaiting:
                    {
                        ToolStripButton button;
                        // This branch has the longest run of rights-checked buttons, twelve in
                        // all. Set-driver comes first here, before driver-buy, which is the
                        // reverse of the All and BaseMap order.
                        if (Access.CheckAction(_T_Options.DB_ACTION_ORDER_SET_DRIVER.enumDBAction))
                        {
                            button = new ToolStripButton(_T_Options.DB_ACTION_ORDER_SET_DRIVER.image);
                            button.ToolTipText = _T_Options.DB_ACTION_ORDER_SET_DRIVER.ToString();
                            button.AutoSize = false;
                            button.ImageScaling = ToolStripItemImageScaling.None;
                            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                            button.Width = button.Image.Width + 4;
                            button.Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_SET_DRIVER);
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        // Driver-buy sits second in this list. A user with both rights sees the
                        // two icons in the opposite order to the All list.
                        if (Access.CheckAction(_T_Options.DB_ACTION_ORDER_SET_DRIVER_BUY.enumDBAction))
                        {
                            button = new ToolStripButton(_T_Options.DB_ACTION_ORDER_SET_DRIVER_BUY.image);
                            button.ToolTipText = _T_Options.DB_ACTION_ORDER_SET_DRIVER_BUY.ToString();
                            button.AutoSize = false;
                            button.ImageScaling = ToolStripItemImageScaling.None;
                            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                            button.Width = button.Image.Width + 4;
                            button.Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_SET_DRIVER_BUY);
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        if (Access.CheckAction(_T_Options.DB_ACTION_ORDER_SET_NO_SELL_FLAG.enumDBAction))
                        {
                            button = new ToolStripButton(_T_Options.DB_ACTION_ORDER_SET_NO_SELL_FLAG.image)
                            {
                                Name = _T_Options.DB_ACTION_ORDER_SET_NO_SELL_FLAG.ToString(),
                                ToolTipText = _T_Options.DB_ACTION_ORDER_SET_NO_SELL_FLAG.ToString(),
                                AutoSize = false,
                                ImageScaling = ToolStripItemImageScaling.None,
                                DisplayStyle = ToolStripItemDisplayStyle.Image
                            };
                            button.Width = button.Image.Width + 4;
                            button.Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_SET_NO_SELL_FLAG);
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        // Set-for-sale and reset-for-sale are both offered in these lists, one
                        // after the other. Each has its own right check, so either may appear
                        // alone.
                        if (Access.CheckAction(_T_Options.DB_ACTION_ORDER_SET_FOR_SALE.enumDBAction))
                        {
                            button = new ToolStripButton(_T_Options.DB_ACTION_ORDER_SET_FOR_SALE.image)
                            {
                                Name = _T_Options.DB_ACTION_ORDER_SET_FOR_SALE.ToString(),
                                ToolTipText = _T_Options.DB_ACTION_ORDER_SET_FOR_SALE.ToString(),
                                AutoSize = false,
                                ImageScaling = ToolStripItemImageScaling.None,
                                DisplayStyle = ToolStripItemDisplayStyle.Image
                            };
                            button.Width = button.Image.Width + 4;
                            button.Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_SET_FOR_SALE);
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        // The reset-for-sale button carries a Name equal to its option text, like
                        // the other sale-flag buttons, and can be found by that key.
                        if (Access.CheckAction(_T_Options.DB_ACTION_ORDER_RESET_FOR_SALE.enumDBAction))
                        {
                            button = new ToolStripButton(_T_Options.DB_ACTION_ORDER_RESET_FOR_SALE.image)
                            {
                                Name = _T_Options.DB_ACTION_ORDER_RESET_FOR_SALE.ToString(),
                                ToolTipText = _T_Options.DB_ACTION_ORDER_RESET_FOR_SALE.ToString(),
                                AutoSize = false,
                                ImageScaling = ToolStripItemImageScaling.None,
                                DisplayStyle = ToolStripItemDisplayStyle.Image
                            };
                            button.Width = button.Image.Width + 4;
                            button.Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_RESET_FOR_SALE);
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        // Call-assign, arrive, call-arrive and execute follow the sale flags in
                        // the same relative order as in OnLine. The two lists share that
                        // sub-sequence even though they begin differently.
                        if (Access.CheckAction(_T_Options.DB_ACTION_ORDER_CALL_DRIVER_ASSIGN.enumDBAction))
                        {
                            button = new ToolStripButton(_T_Options.DB_ACTION_ORDER_CALL_DRIVER_ASSIGN.image);
                            button.AutoSize = false;
                            button.ImageScaling = ToolStripItemImageScaling.None;
                            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                            button.Width = button.Image.Width + 4;
                            button.ToolTipText = _T_Options.DB_ACTION_ORDER_CALL_DRIVER_ASSIGN.ToString();
                            button.Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_CALL_DRIVER_ASSIGN);
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        if (Access.CheckAction(_T_Options.DB_ACTION_ORDER_DRIVER_ARRIVE.enumDBAction))
                        {
                            button = new ToolStripButton(_T_Options.DB_ACTION_ORDER_DRIVER_ARRIVE.image);
                            button.AutoSize = false;
                            button.ImageScaling = ToolStripItemImageScaling.None;
                            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                            button.Width = button.Image.Width + 4;
                            button.ToolTipText = _T_Options.DB_ACTION_ORDER_DRIVER_ARRIVE.ToString();
                            button.Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_DRIVER_ARRIVE);
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        if (Access.CheckAction(_T_Options.DB_ACTION_ORDER_CALL_DRIVER_ARRIVE.enumDBAction))
                        {
                            button = new ToolStripButton(_T_Options.DB_ACTION_ORDER_CALL_DRIVER_ARRIVE.image);
                            button.AutoSize = false;
                            button.ImageScaling = ToolStripItemImageScaling.None;
                            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                            button.Width = button.Image.Width + 4;
                            button.ToolTipText = _T_Options.DB_ACTION_ORDER_CALL_DRIVER_ARRIVE.ToString();
                            button.Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_CALL_DRIVER_ARRIVE);
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        if (Access.CheckAction(_T_Options.DB_ACTION_ORDER_EXECUTE.enumDBAction))
                        {
                            button = new ToolStripButton(_T_Options.DB_ACTION_ORDER_EXECUTE.image);
                            button.AutoSize = false;
                            button.ImageScaling = ToolStripItemImageScaling.None;
                            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                            button.Width = button.Image.Width + 4;
                            button.ToolTipText = _T_Options.DB_ACTION_ORDER_EXECUTE.ToString();
                            button.Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_EXECUTE);
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        // Close comes after execute, then unset-driver and shift-end, matching the
                        // tail order of the OnLine branch.
                        if (Access.CheckAction(_T_Options.DB_ACTION_ORDER_CLOSE.enumDBAction))
                        {
                            button = new ToolStripButton(_T_Options.DB_ACTION_ORDER_CLOSE.image);
                            button.AutoSize = false;
                            button.ImageScaling = ToolStripItemImageScaling.None;
                            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                            button.Width = button.Image.Width + 4;
                            button.ToolTipText = _T_Options.DB_ACTION_ORDER_CLOSE.ToString();
                            button.Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_CLOSE);
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        if (Access.CheckAction(_T_Options.DB_ACTION_ORDER_UNSET_DRIVER.enumDBAction))
                        {
                            button = new ToolStripButton(_T_Options.DB_ACTION_ORDER_UNSET_DRIVER.image);
                            button.AutoSize = false;
                            button.ImageScaling = ToolStripItemImageScaling.None;
                            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                            button.Width = button.Image.Width + 4;
                            button.ToolTipText = _T_Options.DB_ACTION_ORDER_UNSET_DRIVER.ToString();
                            button.Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_UNSET_DRIVER);
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        // Shift-end is the last rights-checked button in this branch. Everything
                        // added after it is unconditional and right-aligned.
                        if (Access.CheckAction(_T_Options.DB_ACTION_DRIVER_SHIFT_END.enumDBAction))
                        {
                            button = new ToolStripButton(_T_Options.DB_ACTION_DRIVER_SHIFT_END.image);
                            button.AutoSize = false;
                            button.ImageScaling = ToolStripItemImageScaling.None;
                            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                            button.Width = button.Image.Width + 4;
                            button.ToolTipText = _T_Options.DB_ACTION_DRIVER_SHIFT_END.ToString();
                            button.Tag = new EST_ObjectTag(_T_Options.DB_ACTION_DRIVER_SHIFT_END);
                            button.Click += button_Click;
                            tS_Top.Items.Add(button);
                        }
                        // The list-close button is always added and needs no right. It is built
                        // from its text but shows only its image, with white drawn as transparent,
                        // and it is right-aligned. Being the first right-aligned item in this
                        // branch, it ends up at the far right.
                        button = new ToolStripButton(_T_Options.DB_ACTION_ORDER_LIST_CLOSE.ToString())
                        {
                            ToolTipText = _T_Options.DB_ACTION_ORDER_LIST_CLOSE.ToString(),
                            AutoSize = false,
                            ImageScaling = ToolStripItemImageScaling.None,
                            DisplayStyle = ToolStripItemDisplayStyle.Image,
                            Image = _T_Options.DB_ACTION_ORDER_LIST_CLOSE.image,
                            Tag = new EST_ObjectTag(_T_Options.DB_ACTION_ORDER_LIST_CLOSE),
                            ImageTransparentColor = Color.White,
                            Alignment = ToolStripItemAlignment.Right
                        };
                        // The list-close button is sized from its icon with the same plus 4 rule
                        // as the action buttons, not squared like the mute button.
                        button.Width = button.Image.Width + 4;
                        button.Click += button_Click;
                        tS_Top.Items.Add(button);
                        // The Excel export button is also added unconditionally and right-aligned.
                        // Added after list-close, it sits just to the left of that button. Like
                        // the others it shows only its icon and routes its click through
                        // button_Click by its tag.
                        ToolStripButton toolStripExcelButton = new ToolStripButton(_T_Options.DB_ACTION_EXPORT_EXCEL.ToString())
                        {
                            ToolTipText = _T_Options.DB_ACTION_EXPORT_EXCEL.ToString(),
                            AutoSize = false,
                            ImageScaling = ToolStripItemImageScaling.None,
                            DisplayStyle = ToolStripItemDisplayStyle.Image,
                            Image = _T_Options.DB_ACTION_EXPORT_EXCEL.image,
                            Tag = new EST_ObjectTag(_T_Options.DB_ACTION_EXPORT_EXCEL),
                            ImageTransparentColor = Color.White,
                            Alignment = ToolStripItemAlignment.Right
                        };
                        // A 16-pixel export icon gives a 20-pixel button. The option must have an
                        // image, or this read of Image.Width fails before the button is added.
                        toolStripExcelButton.Width = toolStripExcelButton.Image.Width + 4;
                        toolStripExcelButton.Click += button_Click;
                        tS_Top.Items.Add(toolStripExcelButton);
                        break;
                    }
            }
            // This runs after every branch, including the no-match path, so it always sees the
            // toolbar as built for the current list type. It is the single point where the freshly
            // added buttons, such as the disabled cancel button, get their first state from the
            // current selection context. The null argument is passed as is.
            _set_ButtonsState(null);
        }
    }
}

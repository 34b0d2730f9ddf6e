/*
 * Base for the grid context menus: a factory picks the menu for a database object type, Init binds
 * the item the menu acts on, and Show displays it. Subclasses fill Cmenu and route clicks through
 * cMenuItem_Click, which by default raises MenuItemSelected. Init comes before Show so subclasses
 * can set item visibility for the current item.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using cyvadex.core.Data;
using cyvadex.core.Storages;
using cyvadex.core.Enums;

namespace CYVADEX.UserControls.ContextMenu
{
    public abstract class CYVADEX_ContextMenu
    {
        protected readonly ContextMenuStrip Cmenu = new ContextMenuStrip();
        protected EST_BASE CurrentItem;
        protected Point LastScreenLocation;
        protected Control Parent;

        protected CYVADEX_ContextMenu()
        {
        }

        public event EventHandler MenuItemSelected;

        /// <summary>
        /// Driver, order, driver shift and staff all get ContextMenuDriver.Instance. A user shift
        /// gets a newly built ContextMenuUserShift on every call, and any other type yields null.
        /// </summary>
        public static CYVADEX_ContextMenu Create(EnumDBObjectType type, EnumContextMenuState state = EnumContextMenuState.Default)
        {
            CYVADEX_ContextMenu result = null;
            switch (type)
            {
                case EnumDBObjectType.Driver:
                case EnumDBObjectType.Order:
                case EnumDBObjectType.DriverShift:
                case EnumDBObjectType.Staff:
                    result = ContextMenuDriver.Instance;
                    break;
                case EnumDBObjectType.UserShift:
                    result = new ContextMenuUserShift();
                    break;
                case EnumDBObjectType.Message:
                case EnumDBObjectType.OrganizationStatus:
                case EnumDBObjectType.Organization:
                case EnumDBObjectType.Parking:
                    return null;
                default:
                    return null;
            }

            return result;
        }

        /// <summary>
        /// Location and parent are stored even when the menu has no items and nothing is shown.
        /// With a parent, the menu is placed relative to that control. Afterwards the first visible
        /// item is selected so keyboard navigation starts there.
        /// </summary>
        public void Show(Point screenLocation, Control parent = null)
        {
            Parent = parent;
            LastScreenLocation = screenLocation;

            if (Cmenu.Items.Count <= 0)
                return;

            if (Parent != null)
            {
                Cmenu.Show(Parent, screenLocation);
            }
            else
            {
                Cmenu.Show(screenLocation);
            }

            for (int i = 0; i < Cmenu.Items.Count; i++)
            {
                if (Cmenu.Items[i].Visible)
                {
                    Cmenu.Items[i].Select();
                    break;
                }
            }
        }

        public virtual void Init(EST_BASE cyvadexItem)
        {
            CurrentItem = cyvadexItem;
        }

        protected virtual void cMenuItem_Click(object sender, EventArgs e)
        {
            if (MenuItemSelected != null)
            {
                MenuItemSelected(sender, e);
            }
        }
    }
}

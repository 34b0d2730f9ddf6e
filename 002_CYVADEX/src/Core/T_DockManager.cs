using System.Windows.Forms;
using cyvadex.core.Data;
using cyvadex.core.Events;
using CYVADEX.UserControls;

namespace CYVADEX.Core
{
    /// <summary>
    /// Dock Panels Manager
    /// </summary>
    public class T_DockManager
    {
        Control _mainControl;

        UC_UserControlPW _panelRight;
        UC_UserControlPW _panelBottom;
        UC_UserControlPW _panelLeft;

        public T_DockManager(Control mainControl)
        {
            _mainControl = mainControl;
            Init();
        }

        /// <summary>
        /// The left panel (the order form's side pop-ups) has no host panel of its own: it pops up
        /// over the main control. F10 to F12 pop up the lists of the right panel (the centre).
        /// </summary>
        private void Init()
        {
            _panelLeft = new UC_UserControlPW(ET_PanelControlState.None, ET_Align.Left, _mainControl, _mainControl);
        }

        /// <summary>
        /// The panel for the given side is created again each time, and the previous one is
        /// replaced. Sides other than Right and Bottom are ignored.
        /// </summary>
        public void InitPanel(ET_Align align, ET_PanelControlState state, Control parentControl, EH_OrdersByDriverHandler_OnPopup popupOrdersByDriver)
        {
            switch (align)
            {
                case ET_Align.Right:
                    // The pop-up panel lays out a right-hand strip (vertical labels, sliding out to
                    // the left) under ET_Align.Left.
                    _panelRight = new UC_UserControlPW(state, ET_Align.Left, parentControl,_mainControl);
                    if (popupOrdersByDriver != null)
                    {
                        _panelRight._PopupOrdersByDriver += popupOrdersByDriver;
                    }
                    break;
                case ET_Align.Bottom:
                    _panelBottom = new UC_UserControlPW(state, ET_Align.Bottom, parentControl,_mainControl);
                    if (popupOrdersByDriver != null)
                    {
                        _panelBottom._PopupOrdersByDriver += popupOrdersByDriver;
                    }
                    break;
            }
        }

        public UserControl Add(ET_UserContolType type, ET_Align align)
        {
            UC_UserControlPW panel = null;
            switch (align)
            {
                case ET_Align.Right:
                case ET_Align.Center:
                    panel = _panelRight; break;
                case ET_Align.Bottom:
                    panel = _panelBottom; break;
                case ET_Align.Left:
                    panel = _panelLeft; break;
            }
            // InitPanel must have been called for this side first. Otherwise panel is null and
            // this throws.
            UserControl uc1 = panel._Add(type); return uc1;
        }

        /// <summary>
        /// This returns null if the Right or Bottom panel was never initialised, or for the Top,
        /// None and Client sides.
        /// </summary>
        internal UserControl Get(ET_Align align)
        {
            UserControl ctrl = null;
            switch (align)
            {
                case ET_Align.Right:
                case ET_Align.Center:
                    ctrl = _panelRight; break;
                case ET_Align.Bottom:
                    ctrl = _panelBottom; break;
                case ET_Align.Left:
                    ctrl = _panelLeft; break;
            }
            return ctrl;
        }
    }

    /// <summary>
    /// UserControl
    /// </summary>
    public class T_UserControl
    {
        private UserControl userControl;
        private ET_Align _align = ET_Align.None;

        public T_UserControl(UserControl _userControl, ET_Align align)
        {
            userControl = _userControl;
            _align = align;
            Init();
        }

        private void Init()
        {
        }

        /// <summary>
        /// UserControl
        /// </summary>
        public UserControl UserControl
        {
            get { return userControl; }
        }

        /// <summary>
        /// Выравнивание
        /// </summary>
        public ET_Align EtAlign
        {
            get { return _align; }
        }
    }

}

using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using cyvadex.core.Enums;

namespace CYVADEX.App
{
    /// <summary>
    /// An action the dispatcher can take: its code, caption (also its ToString, shown in tool
    /// tips and menus), hot key, second hot key and image. Each action made is kept in
    /// _List_Action.
    /// </summary>
    public class _ST_Action
    {
        public EnumDBAction enumDBAction;
        public string sCaption;
        public Keys kHotkey;
        public Keys kAltHotkey = Keys.None;
        public Image image;

        public _ST_Action(EnumDBAction _enumDBAction, string _sCaption, Keys _kHotkey)
            : this(_enumDBAction, _sCaption, _kHotkey, Keys.None, null)
        {
        }

        public _ST_Action(EnumDBAction _enumDBAction, string _sCaption, Keys _kHotkey, Image _image)
            : this(_enumDBAction, _sCaption, _kHotkey, Keys.None, _image)
        {
        }

        public _ST_Action(EnumDBAction _enumDBAction, string _sCaption, Keys _kHotkey, Keys _kAltHotkey)
            : this(_enumDBAction, _sCaption, _kHotkey, _kAltHotkey, null)
        {
        }

        public _ST_Action(EnumDBAction _enumDBAction, string _sCaption, Keys _kHotkey, Keys _kAltHotkey, Image _image)
        {
            enumDBAction = _enumDBAction;
            sCaption = _sCaption ?? "";
            kHotkey = _kHotkey;
            kAltHotkey = _kAltHotkey;
            image = _image;
            _List_Action.Add(this);
        }

        public override string ToString()
        {
            return sCaption;
        }
    }

    /// <summary>
    /// Every _ST_Action made, in the order made.
    /// </summary>
    public static class _List_Action
    {
        private static readonly List<_ST_Action> list = new List<_ST_Action>();

        public static void Add(_ST_Action _stAction)
        {
            lock (list)
                list.Add(_stAction);
        }

        /// <summary>
        /// The first action made with this code, or null.
        /// </summary>
        public static _ST_Action Find(EnumDBAction _enumDBAction)
        {
            lock (list)
                return list.Find(a => a.enumDBAction == _enumDBAction);
        }
    }
}

using System.Windows.Forms;

namespace CYVADEX.Core.Interfaces
{
    /// <summary>
    /// Contract for screen controls tied to one kind of database object, set through DbObjectType.
    /// </summary>
    internal interface IUserControl
    {
        string Caption { get; }
        
        cyvadex.core.Enums.EnumDBObjectType DbObjectType { get; set; }

        void _Refresh();
        void SetFocus();
        
        event KeyEventHandler KeyDownEventHandler;
    }
}

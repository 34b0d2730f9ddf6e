using cyvadex.core.Data;
using System.Windows.Forms;

namespace CYVADEX.Core.Interfaces
{
    /// <summary>
    /// Contract for property editors bound to an EST_BASE object.
    /// </summary>
    internal interface IProperty
    {
        string Caption { get; }

        bool IsChanged { get; }

        bool IsReadOnly { get; }

        bool IsValidate { get; set; }

        void Init();
        void InitProperties(EST_BASE cyvadexObject);
        /// <summary>
        /// The overload with isReadOnly lets one editor show the same object for viewing only.
        /// </summary>
        void InitProperties(EST_BASE cyvadexObject, bool isReadOnly);

        void InitDefaultColors();
        /// <summary>
        /// Colors depend on two flags: whether the value is correct and whether it has been
        /// modified.
        /// </summary>
        void SetControlColors(object sender, bool isCorrect, bool isModify);
        void SetFocus(bool isFirstTab, bool isSecondTab, bool isSelectFirstControl);

        event EH_ObjectProperty_OnChange OnChanged;
        event EH_Complete OnComplete;

        event KeyEventHandler KeyDownEventHandler;
        event KeyEventHandler KeyUpEventHandler;

    }
}

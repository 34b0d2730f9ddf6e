using System.Windows.Forms;

using ZalleNex.ObjectViewer.DrawableControls;

namespace SysaZa.Controls
{
    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Типы видов комбобокса
    /// </summary>
    public enum _ET_BralaFenViewType
    {
        /// <summary>
        /// Стандартный комбобокс
        /// </summary>
        Standart,

        /// <summary>
        /// Комбобокс вида как у стандартного текстбокса
        /// </summary>
        AsTextBox
    };
    //---------------------------------------------------------------------------------------------------
}

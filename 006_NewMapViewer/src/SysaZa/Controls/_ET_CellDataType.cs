using System.Windows.Forms;
using System.Drawing;


using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Diagnostics.CodeAnalysis;

namespace SysaZa.Controls
{
    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Типы данных отображаемых в ячейке
    /// </summary>
    public enum _ET_CellDataType
    { 
        /// <summary>
        /// Ячейка ничего не выводит
        /// </summary>
        None = 0,
        
        /// <summary>
        /// Ячейка выводит изображение
        /// </summary>
        Image = 1,
        /// <summary>
        /// Ячейка выводит текст
        /// </summary>
        Text = 2,
        /// <summary>
        /// Ячейка выводит изображение и текст
        /// </summary>
        ImageText = 3
    }
    //---------------------------------------------------------------------------------------------------
}

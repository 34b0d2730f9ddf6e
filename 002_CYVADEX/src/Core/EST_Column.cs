using cyvadex.core.Data;

namespace CYVADEX.Core
{
    /// <summary>
    /// класс описания колонок в списке
    /// </summary>
    public class EST_Column
    {
        /// <summary>
        /// Plain public fields describe one list column. Width defaults to 300 if it is never set.
        /// </summary>
        public ET_ColumnType ColumnType;
        public string Name = "";
        public int Width = 300;
        public string ToolTipText = "";

        /// <summary>
        /// конструктор
        /// </summary>
        /// <param name="columnType">тип колонки</param>
        /// <param name="name">имя колонки</param>
        /// <param name="width">ширина колонки</param>
        public EST_Column(ET_ColumnType columnType, string name, int width)
        {
            ColumnType = columnType;
            Name = name;
            Width = width;
        }

        /// <summary>
        /// конструктор (с tooltip)
        /// </summary>
        /// <param name="columnType">тип колонки</param>
        /// <param name="name">имя колонки</param>
        /// <param name="width">ширина колонки</param>
        /// <param name="toolTipText">tooltip</param>
        public EST_Column(ET_ColumnType columnType, string name, int width, string toolTipText)
        {
            ColumnType = columnType;
            Name = name;
            Width = width;
            ToolTipText = toolTipText;
        }
    }
}

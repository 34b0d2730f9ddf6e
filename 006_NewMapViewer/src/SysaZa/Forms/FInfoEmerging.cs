using System.Collections.Generic;
using System.Windows.Forms;

namespace SysaZa.Forms
{
    /// <summary>
    /// Popup окно
    /// </summary>
    public partial class FInfoEmerging : Form
    {
        /// <summary>
        /// конструктор
        /// </summary>
        public FInfoEmerging()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Запись информации в форму
        /// </summary>
        /// <param name="_pListStringsInfo"></param>
        public void SetInfo(List<string> _pListStringsInfo)
        {
            // Cleared first, so each call replaces the shown lines; every string becomes one row
            // of the single column.
            dGV_Info.Rows.Clear();
            for (int i = 0; i < _pListStringsInfo.Count; i++)
            {
                object[] _pRowInfo = new object[] { _pListStringsInfo[i] };
                dGV_Info.Rows.Add(_pRowInfo);
            }
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace CYVADEX
{
    /// <summary>
    /// Exports a grid as the user sees it (visible columns in display order, formatted values) to a
    /// file the user chooses: a title line, the column headers, the rows and an optional footer line,
    /// as ';'-separated text that spreadsheets open.
    /// </summary>
    public class Export
    {
        private readonly DataGridView dgvSource;
        private readonly string sSheetName;
        private readonly string sTitle;
        private readonly string sFooter;

        public Export(DataGridView _dgvSource, string _sSheetName, string _sTitle, string _sFooter = null)
        {
            dgvSource = _dgvSource;
            sSheetName = _sSheetName;
            sTitle = _sTitle;
            sFooter = _sFooter;
        }

        public void Create()
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Filter = "CSV (*.csv)|*.csv";
                sfd.FileName = sSheetName + ".csv";
                if (sfd.ShowDialog() != DialogResult.OK)
                    return;
                Write(sfd.FileName);
            }
        }

        private void Write(string _sFileName)
        {
            var columns = dgvSource.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(sTitle))
                sb.AppendLine(Field(sTitle));
            sb.AppendLine(string.Join(";", columns.Select(c => Field(c.HeaderText))));
            foreach (DataGridViewRow row in dgvSource.Rows)
            {
                if (row.IsNewRow || !row.Visible)
                    continue;
                sb.AppendLine(string.Join(";", columns.Select(c => Field(Convert.ToString(row.Cells[c.Index].FormattedValue)))));
            }
            if (!string.IsNullOrEmpty(sFooter))
                sb.AppendLine(Field(sFooter));
            File.WriteAllText(_sFileName, sb.ToString(), Encoding.UTF8);
        }

        private static string Field(string _s)
        {
            _s = _s ?? "";
            return _s.IndexOfAny(new[] { ';', '"', '\n', '\r' }) < 0 ? _s : "\"" + _s.Replace("\"", "\"\"") + "\"";
        }
    }
}

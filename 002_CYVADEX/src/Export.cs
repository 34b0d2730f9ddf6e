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

        /// <summary>
        /// Exports the staff member's card (and the car, when a car id is given) as "field;value"
        /// lines to a file the user chooses, for the office suite to open.
        /// </summary>
        public static void OpenOfficeExport(cyvadex.core.Data.Staff _stStaff, string _sCarId)
        {
            if (_stStaff == null)
                return;
            cyvadex.core.Data.Car stCar = string.IsNullOrEmpty(_sCarId) ? null : cyvadex.core.Storages.ListCar.Get().Find(_sCarId);
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Filter = "CSV (*.csv)|*.csv";
                sfd.FileName = (_stStaff.CallsignName + " " + _stStaff.prpFullName).Trim() + ".csv";
                if (sfd.ShowDialog() != DialogResult.OK)
                    return;
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("CallsignName;" + Field(_stStaff.CallsignName));
                sb.AppendLine("FullName;" + Field(_stStaff.prpFullName));
                sb.AppendLine("Passport;" + Field((_stStaff.PassportSer + " " + _stStaff.PassportNum).Trim()));
                sb.AppendLine("PhoneMobile;" + Field(_stStaff.PhoneMobile));
                if (stCar != null)
                {
                    sb.AppendLine("Car;" + Field(Convert.ToString(stCar)));
                    sb.AppendLine("Regnum;" + Field(stCar.Regnum));
                    sb.AppendLine("FleetNumber;" + Field(stCar.FleetNumber));
                }
                File.WriteAllText(sfd.FileName, sb.ToString(), Encoding.UTF8);
            }
        }

        private static string Field(string _s)
        {
            _s = _s ?? "";
            return _s.IndexOfAny(new[] { ';', '"', '\n', '\r' }) < 0 ? _s : "\"" + _s.Replace("\"", "\"\"") + "\"";
        }
    }
}

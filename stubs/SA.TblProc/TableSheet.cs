// Stand-in for SA.TblProc (Excel / OpenOffice table export): a sheet kept in memory; making it
// visible writes it to a CSV file in the temp folder instead of showing it in Excel or Calc.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace SA.TblProc
{
    public enum LineStyle { XlContinuous, Solid }

    public enum BorderWeight { XlThin, XlMedium }

    public abstract class TableSheet
    {
        private readonly Dictionary<Tuple<int, int>, object> _cells = new Dictionary<Tuple<int, int>, object>();
        private bool _visible;

        protected TableSheet(string name)
        {
            Name = name;
            CurrentRow = 1;
        }

        public string Name { get; private set; }

        /// <summary>Row (1-based) that AddArray writes next.</summary>
        public int CurrentRow { get; set; }

        /// <summary>Path of the CSV file written when the sheet was made visible.</summary>
        public string FileName { get; private set; }

        public static TableSheet CreateAvailable(string name)
        {
            return new Excel.ExcelSheet(name);
        }

        /// <summary>Cell by 1-based row and column; null when empty.</summary>
        public object this[int row, int col]
        {
            get { object v; return _cells.TryGetValue(Tuple.Create(row, col), out v) ? v : null; }
            set { _cells[Tuple.Create(row, col)] = value; }
        }

        /// <summary>Writes the values into CurrentRow from column 1 and moves to the next row.</summary>
        public void AddArray(object[] values)
        {
            for (int i = 0; i < values.Length; i++) this[CurrentRow, i + 1] = values[i];
            CurrentRow++;
        }

        public TableRange Range(int row1, int col1, int row2, int col2)
        {
            return CreateRange(row1, col1, row2, col2);
        }

        protected virtual TableRange CreateRange(int row1, int col1, int row2, int col2)
        {
            return new TableRange(this, row1, col1, row2, col2);
        }

        public virtual object NumberFormat(string format)
        {
            return format;
        }

        /// <summary>A CSV file has no borders: nothing to draw.</summary>
        public void BorderAround(int row1, int col1, int row2, int col2, LineStyle style, BorderWeight weight)
        {
        }

        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                if (value) FileName = SaveCsv(Path.Combine(Path.GetTempPath(), Name + ".csv"));
            }
        }

        public string SaveCsv(string path)
        {
            var sb = new StringBuilder();
            if (_cells.Count > 0)
            {
                int rows = _cells.Keys.Max(k => k.Item1), cols = _cells.Keys.Max(k => k.Item2);
                for (int r = 1; r <= rows; r++)
                {
                    var line = new List<string>();
                    for (int c = 1; c <= cols; c++)
                    {
                        object v = this[r, c];
                        line.Add(v == null ? "" : "\"" + v.ToString().Replace("\"", "\"\"") + "\"");
                    }
                    sb.AppendLine(string.Join(";", line));
                }
            }
            File.WriteAllText(path, sb.ToString(), Encoding.UTF8);
            return path;
        }
    }

    /// <summary>
    /// A block of cells. Between CreateArray and FlushArray the indexer (0-based, relative to the
    /// block) buffers values that FlushArray writes to the sheet.
    /// </summary>
    public class TableRange
    {
        private readonly TableSheet _sheet;
        private object[,] _array;

        public TableRange(TableSheet sheet, int row1, int col1, int row2, int col2)
        {
            _sheet = sheet;
            Row1 = row1; Col1 = col1; Row2 = row2; Col2 = col2;
            FontSize = 10;
        }

        public int Row1 { get; private set; }
        public int Col1 { get; private set; }
        public int Row2 { get; private set; }
        public int Col2 { get; private set; }

        public double ColumnWidth { get; set; }
        public object NumberFormat { get; set; }
        public bool FontBold { get; set; }
        public double FontSize { get; set; }

        /// <summary>Value of the first cell of the block.</summary>
        public object Value
        {
            get { return _sheet[Row1, Col1]; }
            set { _sheet[Row1, Col1] = value; }
        }

        public void CreateArray()
        {
            _array = new object[Math.Max(0, Row2 - Row1 + 1), Math.Max(0, Col2 - Col1 + 1)];
        }

        public object this[int row, int col]
        {
            get { return _array[row, col]; }
            set { _array[row, col] = value; }
        }

        public void FlushArray()
        {
            for (int r = 0; r < _array.GetLength(0); r++)
                for (int c = 0; c < _array.GetLength(1); c++)
                    if (_array[r, c] != null) _sheet[Row1 + r, Col1 + c] = _array[r, c];
        }

        /// <summary>A CSV file has no column widths.</summary>
        public void AutoFitColumns()
        {
        }
    }
}

/*
 * Exports dictionary grid data to a new spreadsheet through SA.TblProc, using Excel, OpenOffice or
 * whichever one is available. The constructor copies the columns and rows. Create then opens a
 * sheet and writes the header with an extra leading row-number column. Next it sets column widths
 * and text format, fills the data through one array range and draws borders. Finally it puts the
 * title in the first cell and shows the sheet. Errors are shown in a message box and make Create
 * return false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using wpf_project.core.interfaces;
using wpf_project.core.mvvm.model;
using SA.TblProc;
using SA.TblProc.Excel;
using SA.TblProc.OO;

namespace wpf_project.core.utils
{
    public class ExportExcel
    {
        private List<GridViewColumnData> _columns = new List<GridViewColumnData>();
        private List<DictionaryEditorItem> _rows = new List<DictionaryEditorItem>();
        private string _nameHeader = string.Empty;

        /// <summary>
        /// null picks whichever program is available, true forces Excel, and false forces
        /// OpenOffice.
        /// </summary>
        private bool? _useExcel = null;


        /// <summary>
        /// Задает параметры для экспорта в excel
        /// >>>Нумерация строк создается автоматически
        /// </summary>        
        /// <param name="useWxcel">Если Null, то используется доступная программа, true - Excel, false - OpenOffice</param>
        /// <param name="columns">Названия полей столбцов</param>
        /// <param name="rows">Данные таблицы</param>
        public ExportExcel(string nameHeader, bool? useWxcel,
            IList<GridViewColumnData> columns,
            System.Collections.ObjectModel.ObservableCollection<DictionaryEditorItem> rows)
        {
            _nameHeader = nameHeader;
            _useExcel = useWxcel;

            // Rows and columns are copied into private lists, so later additions or removals in
            // the caller's collections do not affect the export.
            _rows.AddRange(rows);
            _columns.AddRange(columns);
        }


        /// <summary>
        /// Метод создает и заполняет таблицу
        /// </summary>
        public bool Create()
        {
            try
            {
                string SheetName = "General export";
                int r = 0, c = 0;
                int begin_h_T = 0, count_c = 0;
                // Layout: row 1 holds the title and the headers go on row begin_v_T - 2 = 2. Data
                // starts on row 3 once begin_v_T is decremented, and sheet column 1 holds the row
                // number.
                int begin_v_T = 4, count_r = 0;
                TableSheet sheet = null;

                //Инициализируем лист
                if (_useExcel == null)
                {
                    sheet = TableSheet.CreateAvailable(SheetName);
                }
                else
                {
                    sheet = _useExcel == true ? ExcelSheet.CreateExcelSheet(SheetName)
                        : OOSheet.CreateOOSheet(SheetName);
                }

                // Формируем заголовки
                count_r = _rows.Count();

                // The row-number column is inserted at index 0 so that list index c matches sheet
                // column c + 1 while captions and widths are set. It is removed again before the
                // data is filled.
                _columns.Insert(0, new GridViewColumnData() { MinWidth = 100, Width = new System.Windows.Controls.DataGridLength(100, System.Windows.Controls.DataGridLengthUnitType.Star), Caption = "№ п/п" });

                List<string> Names = new List<string>();
                foreach (var ColTitle in _columns)
                {
                    Names.Add(ColTitle.Caption);
                }

                string[] mas = Names.ToArray();

                // count_c is the number of data columns. For example, 3 grid columns give 4 names
                // and count_c = 3, so the table spans sheet columns 1 to 4.
                count_c = Names.Count() - 1;

                sheet.CurrentRow = begin_v_T - 2;
                sheet.AddArray(mas);

                c = begin_h_T + 1;
                while (c < count_c + 1)
                {
                    // Grid widths are divided by 7 for Excel and by 30 otherwise. For example,
                    // MinWidth 140 gives a column width of 20 in Excel.
                    sheet.Range(1, c + 1, 1, c + 1).ColumnWidth = _columns[c].MinWidth / (sheet is ExcelSheet ? 7 : 30);
                    // Each data column gets the "@" (text) number format, so values are kept as
                    // entered instead of being reinterpreted.
                    sheet.Range(begin_v_T - 1, c + 1, count_r + begin_v_T, c + 1).NumberFormat = sheet.NumberFormat("@");
                    c++;
                }


                //Заполняем
                // для формирования сразу массива листа Excel
                begin_v_T = begin_v_T - 1;
                // The data block covers rows 3 to count_r + 2 and columns 1 to count_c + 1. It is
                // filled through zero-based tbl[r, c] and written in one step by FlushArray.
                TableRange tbl = sheet.Range(begin_v_T, 1, count_r + begin_v_T - 1, count_c + 1);
                tbl.CreateArray();
                r = 0;

                // Dropping the inserted column brings back the original indexing, so _columns[c]
                // fills array column c + 1.
                _columns.RemoveAt(0);
                int columnCount = _columns.Count();
                string col_field = String.Empty;

                foreach (var row in _rows)
                {
                    // Array column 0 gets the 1-based running row number.
                    tbl[r, 0] = (r + 1);
                    c = -1;

                    //Не тащим в экспорт одиночные ячейки
                    while (++c < columnCount)
                    {
                        // Positions beyond the row's value count are skipped, as are columns
                        // without a field name or whose field is absent from the row; their cells
                        // stay unset.
                        if (c < row.Values.Count)
                        {
                            col_field = _columns[c].NameFieldRow;

                            if (col_field != null && !String.IsNullOrEmpty(col_field)
                                && row.Values.ContainsKey(col_field))
                            {
                                if (row.Values[col_field].Value != null)
                                {
                                    // Non-string values are exported as their ToolTip text and
                                    // strings as the value itself. A null value becomes an empty
                                    // string.
                                    if (row.Values[col_field].Value.GetType() != typeof(string))
                                        tbl[r, c + 1] = row.Values[col_field].ToolTip;
                                    else
                                        tbl[r, c + 1] = row.Values[col_field].Value;
                                }
                                else
                                {
                                    tbl[r, c + 1] = String.Empty;
                                }
                            }
                        }
                    }

                    r++;
                }

                tbl.FlushArray();

                //Заполняем рамки
                for (r = begin_h_T + 2; r <= count_c + 1; r++)
                {
                    // This loop boxes each column from sheet column 2 onward, from the header to
                    // the last data row. The next loop boxes each row, then medium borders outline
                    // the header row and the whole table.
                    sheet.BorderAround(begin_v_T - 1, r, count_r + begin_v_T - 1, r, LineStyle.XlContinuous, BorderWeight.XlThin);
                }

                for (r = begin_v_T - 1; r <= count_r + begin_v_T - 1; r++)
                {
                    sheet.BorderAround(r, begin_h_T + 1, r, count_c + 1, LineStyle.XlContinuous, BorderWeight.XlThin);
                }
                sheet.BorderAround(begin_v_T - 1, begin_h_T + 1, begin_v_T - 1, count_c + 1, LineStyle.XlContinuous, BorderWeight.XlMedium);
                sheet.BorderAround(begin_v_T - 1, begin_h_T + 1, count_r + begin_v_T - 1, count_c + 1, LineStyle.XlContinuous, BorderWeight.XlMedium);

                // Only the row-number column is auto-fitted, because the data columns got explicit
                // widths above.
                sheet.Range(begin_v_T, begin_h_T + 1, count_r + begin_v_T - 1, begin_h_T + 1).AutoFitColumns();

                //Ставим название листа
                TableRange tblRng = sheet.Range(1, 1, 1, 1);
                tblRng.Value = _nameHeader;
                tblRng.FontBold = true;
                // The title goes in cell (1,1), bold and 2 points larger than its current size.
                tblRng.FontSize += 2;


                // The sheet is shown only after all content and formatting are written.
                sheet.Visible = true;

            }
            catch (Exception Ex)
            {
                MessageBox.Show("Error while creating the report: " + Ex.Message);
                return false;
            }

            return true;
        }
    }
}

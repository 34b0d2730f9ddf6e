/*
 * Draws and formats the cells of UC_Analizer's report grids and rebuilds its checkbox filter
 * panels. Grid cells whose value is a Cell object are painted by hand as text, image or image plus
 * text. Other values are turned into display strings, and row headers are numbered, with row 0
 * left unnumbered when its Tag marks a total row. Header clicks sort a grid and keep the direction
 * toggle in the column's Tag; the first column of dGV_ReportPartnerProgram uses its own comparer.
 * Checking an organization checkbox stores that Organization in a field and refills the service
 * and office checkbox lists of the related panels, sizing each panel to its rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using cyvadex.core.Utils;
using cyvadex.core.Data;
using cyvadex.core.Gui;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using System.Drawing;
using DevComponents.DotNetBar.Controls;
using CYVADEX.ESTControls;
using System.Data.OleDb;
using System.ComponentModel;
using CYVADEX.Forms;

namespace CYVADEX.UserControls
{
    public partial class UC_Analizer : UserControl
    {
        /// <summary>
        /// Passed to GetThumbnailImage as its abort delegate; returning false asks for no abort.
        /// </summary>
        public bool ThumbnailCallback()
        { return false; }

        /// <summary>
        /// Paints only cells whose value is a Cell; for any other value e.Handled stays false and
        /// the grid paints normally. The exact-type test also skips grids derived from
        /// DataGridView.
        /// </summary>
        private void dGV_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (sender.GetType() != typeof(DataGridView))
                return;
            DataGridView dataGridView = (DataGridView)sender;
            if (e.Value != null && 
                e.Value.GetType() == typeof(Cell))
            {
                Cell cell = (Cell)e.Value;
                // The Cell's colours go into the style before the background is painted, so the
                // unselected background uses the Cell's own colour.
                e.CellStyle.BackColor = cell.backColor;
                e.CellStyle.SelectionForeColor = cell.foreColorSelected;
                // Passing the cell's Selected state gives selected cells the selection background.
                // Only the background is painted here; the content is drawn below.
                e.PaintBackground(e.CellBounds, dataGridView[e.ColumnIndex,e.RowIndex].Selected);
                Rectangle r = new Rectangle(e.CellBounds.Location, e.CellBounds.Size);
                switch (cell.DataType)
                {
                    case EnumCellDataType.ImageText:
                        int i = 0;
                        if (cell.Image != null && cell.Image.Image != null)
                        {
                            System.Drawing.Image.GetThumbnailImageAbort callb = new System.Drawing.Image.GetThumbnailImageAbort(ThumbnailCallback);
                            // The thumbnail is requested one pixel smaller than the cell in each
                            // direction. If it comes back at that size, the centring offset is (W
                            // - (W-1))/2, which integer division makes 0. For example, a 100-wide
                            // cell gives (100-99)/2 = 0.
                            Image imgT = cell.Image.Image.GetThumbnailImage(e.CellBounds.Width - 1, e.CellBounds.Height - 1, callb, IntPtr.Zero);
                            int w = (e.CellBounds.Width - imgT.Width) / 2;
                            int h = (e.CellBounds.Height - imgT.Height) / 2;
                            // Color.Empty means the Cell has no background of its own, so nothing
                            // is filled behind the image and the background painted above shows
                            // through.
                            if (cell.backColor != Color.Empty)
                            {
                                Rectangle rTmp = new Rectangle(r.X + w, r.Y + h, imgT.Width, imgT.Height);
                                e.Graphics.FillRectangle(new SolidBrush(cell.backColor), rTmp);
                            }
                            e.Graphics.DrawImage(imgT, r.X + w, r.Y + h, imgT.Width, imgT.Height);
                            // i keeps the image width so the text starts 3 pixels to its right.
                            // With no image, i stays 0 and the text starts 3 pixels from the
                            // cell's left edge, at its top.
                            i = imgT.Width;
                            // The thumbnail is a new image made for this one paint call, so it is
                            // disposed as soon as it has been drawn.
                            imgT.Dispose();
                        }
                        TextRenderer.DrawText(e.Graphics, cell.sText, e.CellStyle.Font,
                            new Point(r.X + 3 + i, r.Y), dataGridView[e.ColumnIndex, e.RowIndex].Selected ? cell.foreColorSelected : cell.foreColor, cell.tfFlag);
                        break;
                    case EnumCellDataType.Text:
                        // Plain text is laid out inside the whole cell rectangle with the Cell's
                        // own TextFormatFlags, in the selected or the normal colour.
                        TextRenderer.DrawText(e.Graphics, cell.sText, e.CellStyle.Font,
                            r, dataGridView[e.ColumnIndex, e.RowIndex].Selected ? cell.foreColorSelected : cell.foreColor, cell.tfFlag);
                        break;
                    // Uses the same centring and optional fill as the ImageText case, without
                    // text. A Cell with no image paints only its background, and so does any
                    // DataType not listed here.
                    case EnumCellDataType.Image:
                        if (cell.Image != null && cell.Image.Image != null)
                        {
                            System.Drawing.Image.GetThumbnailImageAbort callback = new System.Drawing.Image.GetThumbnailImageAbort(ThumbnailCallback);
                            Image imgTh = cell.Image.Image.GetThumbnailImage(e.CellBounds.Width - 1, e.CellBounds.Height - 1, callback, IntPtr.Zero);
                            int w = (e.CellBounds.Width - imgTh.Width) / 2;
                            int h = (e.CellBounds.Height - imgTh.Height) / 2;
                            if (cell.backColor != Color.Empty)
                            {
                                Rectangle rTmp = new Rectangle(r.X + w, r.Y + h, imgTh.Width, imgTh.Height);
                                e.Graphics.FillRectangle(new SolidBrush(cell.backColor), rTmp);
                            }
                            e.Graphics.DrawImage(imgTh, r.X + w, r.Y + h, imgTh.Width, imgTh.Height);
                            imgTh.Dispose();
                        }
                        break;
                }

                // The tooltip is set only when the Cell has non-empty tooltip text; otherwise the
                // grid cell keeps whatever tooltip it already had.
                if (cell.sToolTip != null && cell.sToolTip.Length > 0)
                    dataGridView[e.ColumnIndex, e.RowIndex].ToolTipText = cell.sToolTip;

                // Marks the cell as fully painted so the grid does not draw its default content
                // over the hand-drawn one.
                e.Handled = true;
            }
        }
        /// <summary>
        /// A row counts as selected when the row itself or any single cell in it is selected. A
        /// negative index, such as the header row, returns false.
        /// </summary>
        private bool dGV_Row_IsSelected(DataGridView dgv, int iRowIndex)
        {
          if (iRowIndex < 0) return false;
          if (dgv.Rows[iRowIndex].Selected) return true;
          for (int i = 0; i < dgv.ColumnCount; i++)
            if (dgv[i, iRowIndex].Selected)
              return true;

          return false;
        }
        /// <summary>
        /// Column version of dGV_Row_IsSelected: true when the column or any of its cells is
        /// selected, false for a negative index.
        /// </summary>
        private bool dGV_Column_IsSelected(DataGridView dgv, int iColumnIndex)
        {
          if (iColumnIndex < 0) return false;
          if (dgv.Columns[iColumnIndex].Selected) return true;
          for (int i=0;i<dgv.RowCount;i++)
            if (dgv[iColumnIndex,i].Selected)
              return true;

          return false;
        }
        /// <summary>
        /// Т.к. в разных колонках по-разному форматируется Value не в стандартный формат, можем закрасить
        /// соответствующие ячейки как нам нужно.
        /// </summary>
        private void dGV_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (sender == null || sender.GetType() != typeof(DataGridView))
                return;
            // Row headers are numbered whenever a row's column-0 cell is formatted.
            if (e.ColumnIndex == 0)
            {
                // Row 0 is a total row when its Tag equals the localized TOTAL string. That row
                // then gets an empty header and the rows after it are numbered by their index;
                // otherwise the number is index + 1. For example, row 3 shows 3 with a total row
                // and 4 without one.
                bool bIsTotalRow = ((DataGridView)sender).Rows[0].Tag != null &&
                ((DataGridView)sender).Rows[0].Tag is string &&
                            (string)((DataGridView)sender).Rows[0].Tag == LocalizationStrings.CommonStrings.TOTAL;
                if (e.RowIndex == 0 && bIsTotalRow)
                    ((DataGridView)sender).Rows[e.RowIndex].HeaderCell.Value = "";
                else
                    ((DataGridView)sender).Rows[e.RowIndex].HeaderCell.Value = (e.RowIndex + (bIsTotalRow ? 0 : 1)).ToString();
            }
            // The header numbering above runs even for empty cells; everything below needs a
            // value.
            if (e.Value == null) return;

            // A cell Tag of any type other than string gets an underlined font; a string Tag or no
            // Tag leaves the font unchanged.
            if (((DataGridView)sender)[e.ColumnIndex, e.RowIndex].Tag != null &&
                ((DataGridView)sender)[e.ColumnIndex, e.RowIndex].Tag.GetType() != typeof(string))
                e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Underline);

            if (e.Value is TimeSpan)
            {
                TimeSpan ts = (TimeSpan)e.Value;
                // Hours are the floored total hours, so durations over a day keep counting (26 h
                // stays 26). Any leftover second rounds the minutes up. For example, 1:05:30 gives
                // hours 1 and minutes 06, while 0:59:30 gives hours 0 and minutes 60.
                int iHours = (int)Math.Floor(ts.TotalHours);
                int iMinutes = ts.Minutes + (ts.Seconds > 0 ? 1 : 0);
                // A non-negative duration under one second has no hours, minutes or seconds, so it
                // is shown as an empty cell.
                if (iHours == 0 && iMinutes == 0)
                    e.Value = "";
                else
                    e.Value = String.Format("{0} " + LocalizationStrings.CommonStrings.HOUR + ". {1:00} " + 
                        LocalizationStrings.CommonStrings.MINUTE + ".", iHours, iMinutes);
                e.FormattingApplied = true;
            }
            else if (e.Value is DateTime)
            {
                DateTime dt = (DateTime)e.Value;
                // Only day, month, hour and minute are shown, leaving out the year. The full date
                // and time, with seconds, in the current culture go into the cell's tooltip.
                e.Value = string.Format("{0:00}.{1:00} {2:00}:{3:00}", dt.Day, dt.Month, dt.Hour, dt.Minute);
                ((DataGridView)sender)[e.ColumnIndex, e.RowIndex].ToolTipText = dt.ToShortDateString() + " " + dt.ToLongTimeString();
                e.FormattingApplied = true;
            }
            else if (e.Value is double)
            {
                double d = (double)e.Value;
                // Zero shows as an empty cell. Any other value uses the N format, with group
                // separators and the culture's default number of decimals; for example, 1234.5
                // becomes 1,234.50 under en-US.
                if (d == 0)
                    e.Value = "";
                else
                    e.Value = String.Format("{0:N}", d);
                e.FormattingApplied = true;
            }
            else if (e.Value is decimal)
            {
                decimal d = (decimal)e.Value;
                if (d == 0)
                    e.Value = "";
                else
                    e.Value = String.Format("{0:N}", d);
                e.FormattingApplied = true;
            }
            else if (e.Value is float)
            {
                float d = (float)e.Value;
                if (d == 0)
                    e.Value = "";
                else
                    e.Value = String.Format("{0:N}", d);
                e.FormattingApplied = true;
            }
            else if (e.Value is int)
            {
                // Zero ints are blanked. Other ints are not marked as formatted, so the grid
                // applies its own formatting to them. Types not handled here, such as long, are
                // left untouched.
                int d = (int)e.Value;
                if (d == 0)
                {
                    e.Value = "";
                    e.FormattingApplied = true;
                }
            }
        }

        /// <summary>
        /// Sets the display text for organization items. When bShowCity is set and the item is an
        /// Organization with a City, the city is added in parentheses after the item's string form;
        /// in every other case the default text stays.
        /// </summary>
        private void comboBox_Organization_Format(object sender, ListControlConvertEventArgs e)
        {
            if (!bShowCity)
                return;
            if (e.ListItem == null)
                return;

            if (e.ListItem.GetType() == typeof(Organization))
            {
                if (((Organization)e.ListItem).City == null)
                    return;
                e.Value = e.ListItem + " (" + ((Organization)e.ListItem).City + ")";
            }
        }
        private void dGV_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only DataGridView senders and real column indexes are handled; index -1 and indexes
            // past the column count are ignored.
            DataGridView dgv = (sender != null && sender is DataGridView) ? (DataGridView)sender : null;
            if (dgv != null && e.ColumnIndex != -1 && e.ColumnIndex < dgv.ColumnCount)
            {
                DataGridViewColumn newColumn = dgv.Columns[e.ColumnIndex];
                DataGridViewColumn oldColumn = dgv.SortedColumn;
                // The column's Tag is the direction toggle: null means this click sorts ascending,
                // and any value means descending.
                ListSortDirection direction = (dgv.Columns[e.ColumnIndex].Tag == null ? ListSortDirection.Ascending : ListSortDirection.Descending);

                // The first column of dGV_ReportPartnerProgram is sorted with
                // ReportPartnerProgramDateComparer, which gets the order and the selected grouping
                // index of cb_GroupingReportPartnerProgram.
                if (dgv == dGV_ReportPartnerProgram && e.ColumnIndex == 0)
                {
                    if (direction ==  ListSortDirection.Descending)
                    { 
                        dgv.Sort(new ReportPartnerProgramDateComparer(SortOrder.Descending, cb_GroupingReportPartnerProgram.SelectedIndex));
                        // After a descending sort the Tag is cleared, and after an ascending one
                        // it is set to "s", so the next click sorts the other way.
                        dgv.Columns[e.ColumnIndex].Tag = null;
                    }
                    else if (direction == ListSortDirection.Ascending)
                    {
                        dgv.Sort(new ReportPartnerProgramDateComparer(SortOrder.Ascending, cb_GroupingReportPartnerProgram.SelectedIndex));
                        dgv.Columns[e.ColumnIndex].Tag = "s";
                    }
                    newColumn.HeaderCell.SortGlyphDirection = (direction == ListSortDirection.Ascending ? SortOrder.Ascending : 
                        SortOrder.Descending);
                    try 
                    {
                        // i is the step a tagged row is moved by, here one position down; untagged
                        // rows are skipped.
                        int i = 1;
                        foreach (DataGridViewRow r in dgv.Rows)
                        {
                            if (r.Tag != null)
                            {
                                // The pass stops at the first tagged row that sits just above the
                                // new-row line, on the new-row line, or at the last index. When
                                // the grid shows no new-row line, NewRowIndex is -1 and only the
                                // last-row test can apply.
                                if ((r.Index == 0 && i == -1) || (r.Index == dgv.NewRowIndex - 1 && i == 1) || r.Index == dgv.NewRowIndex || 
                                    dgv.Rows.Count - 1 == r.Index)
                                    break;
                                else
                                {
                                    // The index is saved before Remove takes the row out of the
                                    // grid; the row is then inserted again at j + i.
                                    int j = r.Index;
                                    dgv.Rows.Remove(r);
                                    dgv.Rows.Insert(j + i, r);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception while moving rows is reported to both the remote log and
                        // the local error log, and the sort done above stays in effect.
                        Global.Logger.MessageExceptionToRemoteServer(ex, "<uc.Analizer::dGV_ColumnHeaderMouseClick> ");
                        Global.Logger.MessageError(" <uc.Analizer::dGV_ColumnHeaderMouseClick> " + ex.Message + "\n" + ex.StackTrace);
                    }
                    // The partner-program column never goes on to the generic sort below.
                    return;
                }

                // When another column was sorted before, its glyph is cleared; when the same
                // column is clicked again, its direction may be flipped.
                if (oldColumn != null)
                {
                    // If the grid is already sorted in the direction the Tag gives, the direction
                    // is flipped, so repeated clicks alternate. For example, a null Tag gives
                    // Ascending, and if the grid is already ascending, Descending is used.
                    if (oldColumn == newColumn)
                    {
                        SortOrder so = direction == ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending;
                        if (dgv.SortOrder == so)
                            direction = direction == ListSortDirection.Ascending ? ListSortDirection.Descending :
                                ListSortDirection.Ascending;
                    }
                    else
                        oldColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                // The generic path sorts by the column's values and sets a matching glyph; it
                // never changes the column's Tag.
                dgv.Sort(newColumn, direction);
                newColumn.HeaderCell.SortGlyphDirection = direction == ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending;
            }
        }
        private void radioButton_InexPayCount_PeriodBinWidth_None_CheckedChanged(object sender, EventArgs e)
        {
            // The ordinate panel is usable only when a period bin width other than None is chosen.
            groupPanel_InexPayCount_Ordinat.Enabled = !radioButton_InexPayCount_PeriodBinWidth_None.Checked;
        }
        private void checkBoxX_InexPay_Organization_CheckedChanged(object sender, EventArgs e)
        {
            // Reacts only when a CheckBoxX with an Organization in its Tag becomes checked.
            // Unchecking does nothing, so the last checked organization stays in
            // OrderCountOrganization.
            if (sender == null || sender.GetType() != typeof(CheckBoxX) || !((CheckBoxX)sender).Checked || ((CheckBoxX)sender).Tag == null || 
                ((CheckBoxX)sender).Tag.GetType() != typeof(Organization))
                return;

            OrderCountOrganization = (Organization)((CheckBoxX)sender).Tag;

            int iControlRowIndex = 0;
            int iRow = 0;
            int iColumn = 0;
            int iInterval_leftX = 160;
            int iInterval_topY = 23;

            // The loop runs backwards so RemoveAt does not shift controls that are still to be
            // checked. Only EST_CheckBoxes tagged with a Service are removed; other controls in
            // the panel stay.
            for (int i = groupPanel_InexPay_Service.Controls.Count - 1;i >= 0;i--)
            {
                Control c = groupPanel_InexPay_Service.Controls[i];
                if (c.GetType() == typeof(CYVADEX.ESTControls.EST_CheckBox) && c.Tag != null && c.Tag.GetType() == typeof(Service))
                    groupPanel_InexPay_Service.Controls.RemoveAt(i);
            }
            // A service is listed when some non-call office of the chosen, supervised organization
            // has it in any list of its AllowableServiceDictionary. The three breaks leave all the
            // loops at the first match.
            foreach (Service s in ListService.FindAll())
            {
                //проверяем активность типа
                bool existOfficesType = false;
                foreach (Office o in ListOffice.Get())
                {
                    if (o.IsCallOffice || OrderCountOrganization == null || OrderCountOrganization.Id != o.OrganizationId ||
                        !ListOrganization.IsSupervised(o.OrganizationId))
                        continue;
                    foreach (KeyValuePair<string, List<OfficeService>> pair in o.AllowableServiceDictionary)
                    {
                        foreach (OfficeService os in pair.Value)
                        {
                            if (os.ServiceId == s.Id)
                            {
                                existOfficesType = true;
                                break;
                            }
                        }
                        if (existOfficesType)
                            break;
                    }
                    if (existOfficesType)
                        break;
                }

                if (existOfficesType)
                {
                    // The checkboxes form a single column because iColumn stays 0. The n-th
                    // checkbox is placed at x = 3, y = 3 + 23 * (n - 1), so the third sits at y =
                    // 49, and its TabIndex is n.
                    iRow++;
                    iControlRowIndex = (iRow - 1);
                    EST_CheckBox checkBox = new EST_CheckBox();
                    checkBox.AutoSize = true;
                    checkBox.BackColor = System.Drawing.Color.Transparent;
                    checkBox.Location = new System.Drawing.Point(3 + (iInterval_leftX * iColumn), 3 + (iInterval_topY * iControlRowIndex));
                    checkBox.Name = "esT_CheckBox_Service_" + s.Id;
                    checkBox.TabIndex = iRow;
                    checkBox.Text = s.Name;
                    checkBox.UseVisualStyleBackColor = true;
                    checkBox.Tag = s;

                    groupPanel_InexPay_Service.Controls.Add(checkBox);

                }
            }
            // Panel height is 19 plus 23 per row, with a floor of 157. For example, 6 rows give
            // exactly 157 and 7 rows give 180.
            if (19 + (iInterval_topY * iRow) > 157)
                groupPanel_InexPay_Service.Size = new Size(groupPanel_InexPay_Service.Size.Width, 19 + (iInterval_topY * iRow));
            else
                groupPanel_InexPay_Service.Size = new Size(groupPanel_InexPay_Service.Size.Width, 157);
            

            // The layout counters are reset so the call-office list starts from its own first row.
            iControlRowIndex = 0;
            iRow = 0;
            iColumn = 0;
            iInterval_leftX = 160;
            iInterval_topY = 23;
            for (int i = groupPanel_InexPay_OfficeCall.Controls.Count - 1; i >= 0; i--)
            {
                Control c = groupPanel_InexPay_OfficeCall.Controls[i];
                if (c.GetType() == typeof(CYVADEX.ESTControls.EST_CheckBox) && c.Tag != null && c.Tag.GetType() == typeof(Office))
                    groupPanel_InexPay_OfficeCall.Controls.RemoveAt(i);
            }
            // Only call offices of the chosen supervised organization go here; the office panel
            // below takes the non-call ones.
            foreach (Office o in ListOffice.Get())
            {
                if (!o.IsCallOffice || OrderCountOrganization == null || OrderCountOrganization.Id != o.OrganizationId ||
                    !ListOrganization.IsSupervised(o.OrganizationId))
                    continue;

                iRow++;
                iControlRowIndex = (iRow - 1);
                EST_CheckBox checkBox = new EST_CheckBox();
                checkBox.AutoSize = true;
                checkBox.BackColor = System.Drawing.Color.Transparent;
                checkBox.Location = new System.Drawing.Point(3 + (iInterval_leftX * iColumn), 3 + (iInterval_topY * iControlRowIndex));
                checkBox.Name = "esT_CheckBox_OfficeCall_" + o.Id;
                checkBox.TabIndex = iRow;
                checkBox.Text = o.Name;
                checkBox.UseVisualStyleBackColor = true;
                checkBox.Tag = o;

                groupPanel_InexPay_OfficeCall.Controls.Add(checkBox);
            }
            if (19 + (iInterval_topY * iRow) > 157)
                groupPanel_InexPay_OfficeCall.Size = new Size(groupPanel_InexPay_OfficeCall.Size.Width, 19 + (iInterval_topY * iRow));
            else
                groupPanel_InexPay_OfficeCall.Size = new Size(groupPanel_InexPay_OfficeCall.Size.Width, 157);
            // Height is capped at 400 with scrolling turned on. For example, 17 rows would need
            // 410 and scroll, while 16 rows need 387 and do not.
            if (groupPanel_InexPay_OfficeCall.Height > 400)
            {
                groupPanel_InexPay_OfficeCall.Height = 400;
                groupPanel_InexPay_OfficeCall.AutoScroll = true;
            }
            else
                groupPanel_InexPay_OfficeCall.AutoScroll = false;
            groupPanel_InexPay_OfficeCall.Invalidate();
            

            // The same rebuild is done for non-call offices, again starting from row 0.
            iControlRowIndex = 0;
            iRow = 0;
            iColumn = 0;
            iInterval_leftX =160;
            iInterval_topY = 23;
            for (int i = groupPanel_InexPay_Office.Controls.Count - 1; i >= 0; i--)
            {
                Control c = groupPanel_InexPay_Office.Controls[i];
                if (c.GetType() == typeof(CYVADEX.ESTControls.EST_CheckBox) && c.Tag != null && c.Tag.GetType() == typeof(Office))
                    groupPanel_InexPay_Office.Controls.RemoveAt(i);
            }
            foreach (Office o in ListOffice.Get())
            {
                if (o.IsCallOffice || OrderCountOrganization == null || OrderCountOrganization.Id != o.OrganizationId ||
                    !ListOrganization.IsSupervised(o.OrganizationId))
                    continue;
                
                iRow++;
                iControlRowIndex = (iRow - 1);
                EST_CheckBox checkBox = new EST_CheckBox();
                checkBox.AutoSize = true;
                checkBox.BackColor = System.Drawing.Color.Transparent;
                checkBox.Location = new System.Drawing.Point(3 + (iInterval_leftX * iColumn), 3 + (iInterval_topY * iControlRowIndex));
                checkBox.Name = "esT_CheckBox_Office_" + o.Id;
                checkBox.TabIndex = iRow;
                checkBox.Text = o.Name;
                checkBox.UseVisualStyleBackColor = true;
                checkBox.Tag = o;

                groupPanel_InexPay_Office.Controls.Add(checkBox);
            }
            // The office panel is enabled after every rebuild, even when no office matched and the
            // panel stays empty at the minimum height of 157.
            groupPanel_InexPay_Office.Enabled = true;
            if (19 + (iInterval_topY * iRow) > 157)
                groupPanel_InexPay_Office.Size = new Size(groupPanel_InexPay_Office.Size.Width, 19 + (iInterval_topY * iRow));
            else
                groupPanel_InexPay_Office.Size = new Size(groupPanel_InexPay_Office.Size.Width, 157);
            if (groupPanel_InexPay_Office.Height > 400)
            {
                groupPanel_InexPay_Office.Height = 400;
                groupPanel_InexPay_Office.AutoScroll = true;
            }
            else
                groupPanel_InexPay_Office.AutoScroll = false;
            groupPanel_InexPay_Office.Invalidate();
        }
        /// <summary>
        /// Обработчик перестройки списка офисов после смены выбора в чекбоксе организаций
        /// для количества активных водителей
        /// </summary>
        private void checkBoxX_CountActiveDriver_Organization_CheckedChanged(object sender, EventArgs e)
        {
            // Uses the same guard as the InexPay organization handler: only a checked CheckBoxX
            // tagged with an Organization is handled.
            if (sender == null || sender.GetType() != typeof(CheckBoxX) || !((CheckBoxX)sender).Checked || ((CheckBoxX)sender).Tag == null ||
                ((CheckBoxX)sender).Tag.GetType() != typeof(Organization))
                return;

            // The chosen organization is kept in stOrganizationCountActiveDriver and filters the
            // offices listed below.
            stOrganizationCountActiveDriver = (Organization)((CheckBoxX)sender).Tag;

            int iControlRowIndex = 0;
            int iRow = 0;
            int iColumn = 0;
            int iInterval_leftX = 160;
            int iInterval_topY = 23;


            iControlRowIndex = 0;
            iRow = 0;
            iColumn = 0;
            iInterval_leftX = 160;
            iInterval_topY = 23;
            // Removes the previous office checkboxes backwards and keeps any control that is not
            // an EST_CheckBox tagged with an Office.
            for (int i = groupPanel_CountActiveDriver_Office.Controls.Count - 1; i >= 0; i--)
            {
                Control c = groupPanel_CountActiveDriver_Office.Controls[i];
                if (c.GetType() == typeof(CYVADEX.ESTControls.EST_CheckBox) && c.Tag != null && c.Tag.GetType() == typeof(Office))
                    groupPanel_CountActiveDriver_Office.Controls.RemoveAt(i);
            }
            // Lists the non-call offices of the chosen supervised organization, one per row, laid
            // out and sized by the InexPay office panel's rules: 19 plus 23 per row, at least 157
            // and at most 400 with scrolling.
            foreach (Office o in ListOffice.Get())
            {
                if (o.IsCallOffice || stOrganizationCountActiveDriver == null || stOrganizationCountActiveDriver.Id != o.OrganizationId ||
                    !ListOrganization.IsSupervised(o.OrganizationId))
                    continue;

                iRow++;
                iControlRowIndex = (iRow - 1);
                EST_CheckBox checkBox = new EST_CheckBox();
                checkBox.AutoSize = true;
                checkBox.BackColor = System.Drawing.Color.Transparent;
                checkBox.Location = new System.Drawing.Point(3 + (iInterval_leftX * iColumn), 3 + (iInterval_topY * iControlRowIndex));
                checkBox.Name = "esT_CheckBox_CountActiveDriver_Office_" + o.Id;
                checkBox.TabIndex = iRow;
                checkBox.Text = o.Name;
                checkBox.UseVisualStyleBackColor = true;
                checkBox.Tag = o;

                groupPanel_CountActiveDriver_Office.Controls.Add(checkBox);
            }
            groupPanel_CountActiveDriver_Office.Enabled = true;
            if (19 + (iInterval_topY * iRow) > 157)
                groupPanel_CountActiveDriver_Office.Size = new Size(groupPanel_CountActiveDriver_Office.Size.Width, 19 + (iInterval_topY * iRow));
            else
                groupPanel_CountActiveDriver_Office.Size = new Size(groupPanel_CountActiveDriver_Office.Size.Width, 157);
            if (groupPanel_CountActiveDriver_Office.Height > 400)
            {
                groupPanel_CountActiveDriver_Office.Height = 400;
                groupPanel_CountActiveDriver_Office.AutoScroll = true;
            }
            else
                groupPanel_CountActiveDriver_Office.AutoScroll = false;
            groupPanel_CountActiveDriver_Office.Invalidate();
        }
        /// <summary>
        /// Обработчик смены выбора в чекбоксе организаций
        /// для времени реакции заказчика на смс
        /// </summary>
        private void checkBoxX_SMSReaction_Organization_CheckedChanged(object sender, EventArgs e)
        {
            // Only records the checked organization in stOrganizationSMSReaction; no panel is
            // rebuilt.
            if (sender == null || sender.GetType() != typeof(CheckBoxX) || !((CheckBoxX)sender).Checked || ((CheckBoxX)sender).Tag == null ||
                ((CheckBoxX)sender).Tag.GetType() != typeof(Organization))
                return;
            stOrganizationSMSReaction = (Organization)((CheckBoxX)sender).Tag;
        }
    }
}

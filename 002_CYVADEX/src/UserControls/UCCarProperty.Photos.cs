/*
 * Drives the photo, history and rent parts of the car property control and releases its resources
 * on dispose. Each photo is shown as a PictureBox docked in a GroupBox on panelPhoto, and its Tag
 * holds the CarPhoto. listPhoto and stCar.Photos are kept in the same order, so deleting by index
 * removes the same photo from both. currentPhoto holds the selection, and a car holds at most 8
 * photos. Changes that alter photos or the car class are reported through _onPropertyChange, and
 * CheckPhotoButton is rerun after each selection or list change to match the buttons to the car,
 * the selection and the user's rights.
 */
namespace CYVADEX.UserControls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using CYVADEX.Core.Interfaces;
    using cyvadex.core.Data;
    using cyvadex.core.Enums;
    using DevComponents.DotNetBar;
    using System.Drawing.Imaging;
    using System.IO;
    using cyvadex.core.Commands;

    public partial class UCCarProperty : UserControl, IProperty
    {
        /// <summary>
        /// Rebuilds the history grid's columns from the column settings in App._T_Options: seven
        /// text columns first, then seven image columns, then sorts by the create-date column. Rows
        /// are dropped before the columns, so each call starts with an empty grid.
        /// </summary>
        private void InitHistoryDataGridView()
        {
            dGV_History.Rows.Clear();
            int iGridIndex = 0;
            dGV_History.Columns.Clear();

            //CN_CAR_HISTORY_ORGANIZATION
            iGridIndex = dGV_History.Columns.Add(App._T_Options.CN_CAR_HISTORY_ORGANIZATION.Name, App._T_Options.CN_CAR_HISTORY_ORGANIZATION.Name);
            // Columns.Add returns the index of the new column, which is used to set its width and
            // tooltip; the option's Name serves as both column name and header text.
            dGV_History.Columns[iGridIndex].Width = App._T_Options.CN_CAR_HISTORY_ORGANIZATION.Width;
            dGV_History.Columns[iGridIndex].ToolTipText = App._T_Options.CN_CAR_HISTORY_ORGANIZATION.ToolTipText;
            //CN_CAR_HISTORY_CREATE_DT
            iGridIndex = dGV_History.Columns.Add(App._T_Options.CN_CAR_HISTORY_CREATE_DT.Name, App._T_Options.CN_CAR_HISTORY_CREATE_DT.Name);
            dGV_History.Columns[iGridIndex].Width = App._T_Options.CN_CAR_HISTORY_CREATE_DT.Width;
            dGV_History.Columns[iGridIndex].ToolTipText = App._T_Options.CN_CAR_HISTORY_CREATE_DT.ToolTipText;
            //CN_CAR_HISTORY_DELETE_DT
            iGridIndex = dGV_History.Columns.Add(App._T_Options.CN_CAR_HISTORY_DELETE_DT.Name, App._T_Options.CN_CAR_HISTORY_DELETE_DT.Name);
            dGV_History.Columns[iGridIndex].Width = App._T_Options.CN_CAR_HISTORY_DELETE_DT.Width;
            dGV_History.Columns[iGridIndex].ToolTipText = App._T_Options.CN_CAR_HISTORY_DELETE_DT.ToolTipText;
            //CN_CAR_HISTORY_REGNUM
            iGridIndex = dGV_History.Columns.Add(App._T_Options.CN_CAR_HISTORY_REGNUM.Name, App._T_Options.CN_CAR_HISTORY_REGNUM.Name);
            dGV_History.Columns[iGridIndex].Width = App._T_Options.CN_CAR_HISTORY_REGNUM.Width;
            dGV_History.Columns[iGridIndex].ToolTipText = App._T_Options.CN_CAR_HISTORY_REGNUM.ToolTipText;
            //CN_CAR_HISTORY_YEAR
            iGridIndex = dGV_History.Columns.Add(App._T_Options.CN_CAR_HISTORY_YEAR.Name, App._T_Options.CN_CAR_HISTORY_YEAR.Name);
            dGV_History.Columns[iGridIndex].Width = App._T_Options.CN_CAR_HISTORY_YEAR.Width;
            dGV_History.Columns[iGridIndex].ToolTipText = App._T_Options.CN_CAR_HISTORY_YEAR.ToolTipText;
            //CN_CAR_HISTORY_COLOR
            iGridIndex = dGV_History.Columns.Add(App._T_Options.CN_CAR_HISTORY_COLOR.Name, App._T_Options.CN_CAR_HISTORY_COLOR.Name);
            dGV_History.Columns[iGridIndex].Width = App._T_Options.CN_CAR_HISTORY_COLOR.Width;
            dGV_History.Columns[iGridIndex].ToolTipText = App._T_Options.CN_CAR_HISTORY_COLOR.ToolTipText;
            //CN_CAR_HISTORY_MODEL
            iGridIndex = dGV_History.Columns.Add(App._T_Options.CN_CAR_HISTORY_MODEL.Name, App._T_Options.CN_CAR_HISTORY_MODEL.Name);
            dGV_History.Columns[iGridIndex].Width = App._T_Options.CN_CAR_HISTORY_MODEL.Width;
            dGV_History.Columns[iGridIndex].ToolTipText = App._T_Options.CN_CAR_HISTORY_MODEL.ToolTipText;
            //CN_CAR_HISTORY_REGNUM_EQUAL
            DataGridViewImageColumn pic_column;
            // The false argument makes the cells hold Image values rather than Icon values.
            pic_column = new DataGridViewImageColumn(false);
            pic_column.Name = App._T_Options.CN_CAR_HISTORY_REGNUM_EQUAL.Name;
            pic_column.HeaderText = App._T_Options.CN_CAR_HISTORY_REGNUM_EQUAL.Name;
            pic_column.ToolTipText = App._T_Options.CN_CAR_HISTORY_REGNUM_EQUAL.ToolTipText;
            pic_column.Width = App._T_Options.CN_CAR_HISTORY_REGNUM_EQUAL.Width;
            // Image columns are also given automatic sorting and a fixed width that the user
            // cannot resize.
            pic_column.SortMode = DataGridViewColumnSortMode.Automatic;
            pic_column.ImageLayout = DataGridViewImageCellLayout.Normal;
            pic_column.Resizable = DataGridViewTriState.False;
            dGV_History.Columns.Add(pic_column);
            //CN_CAR_HISTORY_CAR_MODEL_EQUAL
            pic_column = new DataGridViewImageColumn(false);
            pic_column.Name = App._T_Options.CN_CAR_HISTORY_CAR_MODEL_EQUAL.Name;
            pic_column.HeaderText = App._T_Options.CN_CAR_HISTORY_CAR_MODEL_EQUAL.Name;
            pic_column.ToolTipText = App._T_Options.CN_CAR_HISTORY_CAR_MODEL_EQUAL.ToolTipText;
            pic_column.Width = App._T_Options.CN_CAR_HISTORY_CAR_MODEL_EQUAL.Width;
            pic_column.SortMode = DataGridViewColumnSortMode.Automatic;
            pic_column.ImageLayout = DataGridViewImageCellLayout.Normal;
            pic_column.Resizable = DataGridViewTriState.False;
            dGV_History.Columns.Add(pic_column);
            //CN_CAR_HISTORY_ENGINE_NUMBER_EQUAL
            pic_column = new DataGridViewImageColumn(false);
            pic_column.Name = App._T_Options.CN_CAR_HISTORY_ENGINE_NUMBER_EQUAL.Name;
            pic_column.HeaderText = App._T_Options.CN_CAR_HISTORY_ENGINE_NUMBER_EQUAL.Name;
            pic_column.ToolTipText = App._T_Options.CN_CAR_HISTORY_ENGINE_NUMBER_EQUAL.ToolTipText;
            pic_column.Width = App._T_Options.CN_CAR_HISTORY_ENGINE_NUMBER_EQUAL.Width;
            pic_column.SortMode = DataGridViewColumnSortMode.Automatic;
            pic_column.ImageLayout = DataGridViewImageCellLayout.Normal;
            pic_column.Resizable = DataGridViewTriState.False;
            dGV_History.Columns.Add(pic_column);
            //CN_CAR_HISTORY_CHASSIS_NUMBER_EQUAL
            pic_column = new DataGridViewImageColumn(false);
            pic_column.Name = App._T_Options.CN_CAR_HISTORY_CHASSIS_NUMBER_EQUAL.Name;
            pic_column.HeaderText = App._T_Options.CN_CAR_HISTORY_CHASSIS_NUMBER_EQUAL.Name;
            pic_column.ToolTipText = App._T_Options.CN_CAR_HISTORY_CHASSIS_NUMBER_EQUAL.ToolTipText;
            pic_column.Width = App._T_Options.CN_CAR_HISTORY_CHASSIS_NUMBER_EQUAL.Width;
            pic_column.SortMode = DataGridViewColumnSortMode.Automatic;
            pic_column.ImageLayout = DataGridViewImageCellLayout.Normal;
            pic_column.Resizable = DataGridViewTriState.False;
            dGV_History.Columns.Add(pic_column);
            //CN_CAR_HISTORY_BODY_NUMBER_EQUAL
            pic_column = new DataGridViewImageColumn(false);
            pic_column.Name = App._T_Options.CN_CAR_HISTORY_BODY_NUMBER_EQUAL.Name;
            pic_column.HeaderText = App._T_Options.CN_CAR_HISTORY_BODY_NUMBER_EQUAL.Name;
            pic_column.ToolTipText = App._T_Options.CN_CAR_HISTORY_BODY_NUMBER_EQUAL.ToolTipText;
            pic_column.Width = App._T_Options.CN_CAR_HISTORY_BODY_NUMBER_EQUAL.Width;
            pic_column.SortMode = DataGridViewColumnSortMode.Automatic;
            pic_column.ImageLayout = DataGridViewImageCellLayout.Normal;
            pic_column.Resizable = DataGridViewTriState.False;
            dGV_History.Columns.Add(pic_column);
            //CN_CAR_HISTORY_YEAR_EQUAL
            pic_column = new DataGridViewImageColumn(false);
            pic_column.Name = App._T_Options.CN_CAR_HISTORY_YEAR_EQUAL.Name;
            pic_column.HeaderText = App._T_Options.CN_CAR_HISTORY_YEAR_EQUAL.Name;
            pic_column.ToolTipText = App._T_Options.CN_CAR_HISTORY_YEAR_EQUAL.ToolTipText;
            pic_column.Width = App._T_Options.CN_CAR_HISTORY_YEAR_EQUAL.Width;
            pic_column.SortMode = DataGridViewColumnSortMode.Automatic;
            pic_column.ImageLayout = DataGridViewImageCellLayout.Normal;
            pic_column.Resizable = DataGridViewTriState.False;
            dGV_History.Columns.Add(pic_column);
            //CN_CAR_HISTORY_VIN_EQUAL
            pic_column = new DataGridViewImageColumn(false);
            pic_column.Name = App._T_Options.CN_CAR_HISTORY_VIN_EQUAL.Name;
            pic_column.HeaderText = App._T_Options.CN_CAR_HISTORY_VIN_EQUAL.Name;
            pic_column.ToolTipText = App._T_Options.CN_CAR_HISTORY_VIN_EQUAL.ToolTipText;
            pic_column.Width = App._T_Options.CN_CAR_HISTORY_VIN_EQUAL.Width;
            pic_column.SortMode = DataGridViewColumnSortMode.Automatic;
            pic_column.ImageLayout = DataGridViewImageCellLayout.Normal;
            pic_column.Resizable = DataGridViewTriState.False;
            dGV_History.Columns.Add(pic_column);

            // The sort column is looked up by name, so it depends on the create-date column having
            // been added above under that same option name.
            dGV_History.Sort(dGV_History.Columns[App._T_Options.CN_CAR_HISTORY_CREATE_DT.Name], ListSortDirection.Ascending);
        }

        /// <summary>
        /// Chooses a tooltip for the cell under the mouse. An explicit tooltip, from the column for
        /// header cells or from the cell for data cells, is always shown. Without one, the cell's
        /// text is shown only when it is wider than the column or cell. For example, a value that
        /// measures 120 px in an 80 px cell gets a tooltip, but one measuring 60 px does not.
        /// </summary>
        private void dGV_History_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // The top-left corner cell, where both indexes are -1, is ignored.
            if (e.ColumnIndex == -1 && e.RowIndex == -1)
                return;

            // if header -> is column name
            if (e.ColumnIndex == -1)
                return;

            string sTooltip = "", sValue = "";
            int iWidth = 0;

            // A row index of -1 means a column header, so the header text and column width are
            // measured instead of a cell value.
            if (e.RowIndex == -1)
            {
                sTooltip = dGV_History.Columns[e.ColumnIndex].ToolTipText;
                sValue = dGV_History.Columns[e.ColumnIndex].HeaderText;
                iWidth = dGV_History.Columns[e.ColumnIndex].Width;
            }
            else
            {
                sTooltip = dGV_History[e.ColumnIndex, e.RowIndex].ToolTipText;
                // A null cell value is treated as empty text, so the only tooltip such a cell can
                // get is an explicit one.
                sValue = dGV_History[e.ColumnIndex, e.RowIndex].Value == null ? "" : dGV_History[e.ColumnIndex, e.RowIndex].Value.ToString();
                Size sizeCell = dGV_History[e.ColumnIndex, e.RowIndex].Size;
                iWidth = sizeCell.Width;
            }

            if (sTooltip.Length > 0)
            {
                tooltip.SetToolTip(dGV_History, sTooltip);
                tooltip.Active = true;
            }
            else
                if (sValue.Length > 0)
                {
                    // Both header text and cell text are measured with the rows' default font.
                    Size sizeText = TextRenderer.MeasureText(sValue, dGV_History.RowsDefaultCellStyle.Font);
                    if (iWidth < sizeText.Width)
                    {
                        tooltip.SetToolTip(dGV_History, sValue);
                        tooltip.Active = true;
                    }
                }
        }

        /// <summary>
        /// Leaving any cell deactivates the tooltip, and the next CellMouseEnter decides whether to
        /// show it again.
        /// </summary>
        private void dGV_History_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            tooltip.Active = false;
        }

        /// <summary>
        /// Only left clicks on a PictureBox that is not already selected change the selection.
        /// </summary>
        void pB_Photo_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                if (sender != null && sender.GetType() == typeof(PictureBox))
                    if (sender != currentPhoto)
                        SelectPhoto((PictureBox)sender);
        }

        /// <summary>
        /// Resets the border and caption colour of every photo, then highlights the given one and
        /// makes it currentPhoto. This relies on each PictureBox's parent being a GroupBox, as
        /// CreatePhoto arranges.
        /// </summary>
        void SelectPhoto(PictureBox pictureBox)
        {
            foreach (PictureBox pb in listPhoto)
            {
                pb.BorderStyle = BorderStyle.None;

                GroupBox groupBox = (GroupBox)pb.Parent;
                groupBox.ForeColor = Color.Black;
            }

            pictureBox.BorderStyle = BorderStyle.Fixed3D;
            GroupBox g = (GroupBox)pictureBox.Parent;
            g.ForeColor = Color.BlueViolet;

            currentPhoto = pictureBox;

            // Scrolls panelPhoto so the selected photo's group box is visible.
            panelPhoto.ScrollControlIntoView(g);

            CheckPhotoButton();
        }

        /// <summary>
        /// Clears the photo panel and, for a car that has an Id, loads its photos from storage and
        /// builds a box for each one in list order. The tab caption is then given the photo count.
        /// </summary>
        private void RefreshPhoto()
        {
            ClearPhoto();

            if (stCar.Id.Length > 0)
            {
                cyvadex.core.Storages.ListCar.LoadPhoto(stCar, false);
                foreach (cyvadex.core.Data.CarPhoto stCarPhoto in this.stCar.Photos)
                {
                    this.CreatePhoto(stCarPhoto);
                }
            }

            // Any earlier " (n)" suffix is cut off before the new count is added. For example,
            // "Photos (3)" becomes "Photos", and then "Photos (5)" after loading five.
            int iSharp = tP_Photo.Text.IndexOf(" (", StringComparison.Ordinal);
            tP_Photo.Text = (iSharp == -1 ? tP_Photo.Text : tP_Photo.Text.Substring(0, iSharp)) + " (" + stCar.Photos.Count.ToString() + ")";

            CheckPhotoButton();
        }
        /// <summary>
        /// Fills the rent grid for the current car and the date chosen in dateTimePicker_Rent. The
        /// rows are cleared first, so a car without an Id leaves the grid empty.
        /// </summary>
        private void RefreshRent(_ST_StaffRent _stStaffRent)
        {
            dGV_Rent.Rows.Clear();
            if (stCar == null || stCar.Id.Length == 0)
                return;

            int iIndex = 0;

            try
            {
                // Reloads the rent list for this car and the picked date, then reads the matching
                // records back with FindAll.
                cyvadex.core.Data._List_Rent.RefreshList("", stCar.Id ,dateTimePicker_Rent.Value.Date);

                foreach (_ST_StaffRent stRent in _List_Rent.FindAll("", stCar.Id))
                {
                    iIndex = dGV_Rent.Rows.Add();

                    dGV_Rent[App._T_Options.CN_STAFF_RENT_BEGIN_DT.Name, iIndex].Value = stRent.BeginDate;
                    dGV_Rent[App._T_Options.CN_STAFF_RENT_END_DT.Name, iIndex].Value = stRent.EndDate;
                    // A record without staff shows an empty staff cell; otherwise the cell shows
                    // the callsign text followed by the full name.
                    dGV_Rent[App._T_Options.CN_STAFF_RENT_STAFF.Name, iIndex].Value = stRent.Staff == null ? "" : stRent.Staff.prpCallsignNameFull + " " + stRent.Staff.prpFullName;
                    // The row's Tag keeps the record, which dateTimePicker_Rent_ValueChanged reads
                    // back from the selected row.
                    dGV_Rent.Rows[iIndex].Tag = stRent;
                    // Read-only records are tinted red, with red text when selected.
                    if (stRent.ReadOnly)
                    {
                        dGV_Rent.Rows[iIndex].DefaultCellStyle.BackColor = Color.FromArgb(255, 128, 128);
                        dGV_Rent.Rows[iIndex].DefaultCellStyle.SelectionForeColor = Color.FromArgb(255, 0, 0);
                    }
                }

                // Newest rents come first because the grid is sorted by begin date, descending.
                dGV_Rent.Sort(dGV_Rent.Columns[App._T_Options.CN_STAFF_RENT_BEGIN_DT.Name], ListSortDirection.Descending);
            }
            catch (Exception ex)
            {
                // A failure is only logged. Rows added before the exception stay in the grid.
                App._T_Log._SetLastAction(EnumLogType.Error, "UC_StaffProperty::RefreshRent[" + ex.Message + "]");
            }
        }
        /// <summary>
        /// Adds photos from one or more files, up to 8 per car. The count is checked for each file,
        /// so a car with 6 photos and 4 chosen files gets only the first 2; the rest are skipped
        /// without a message.
        /// </summary>
        void button_Add_Click(object sender, EventArgs e)
        {
            if (stCar == null)
                return;
            if (this.stCar.Photos.Count >= 8)
                return;

            byte[] pArrayPicture = null;
            var dialog = new OpenFileDialog();
            dialog.Filter = "Image files|*.jpg;*.jpeg;*.png|All files|*.*";
            dialog.FilterIndex = 1;
            dialog.CheckFileExists = true;
            dialog.RestoreDirectory = true;
            dialog.Multiselect = true;

            // The tab caption's base text is found once, before the loop, and reused as the
            // picture form's title and for the final count.
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // Open document
                int iSharp = tP_Photo.Text.IndexOf(" (", StringComparison.Ordinal);
                for (int iCount = 0; iCount < dialog.FileNames.Length; iCount++)
                    if (this.stCar.Photos.Count < 8)
                    {
                        try
                        {
                            // Each file is read whole into an array sized to the file length, with
                            // FileShare.Read so other readers are not blocked.
                            using (var fs = new FileStream(dialog.FileNames[iCount], FileMode.Open, FileAccess.Read, FileShare.Read, 1048576))
                            {
                                pArrayPicture = new byte[fs.Length];
                                fs.Read(pArrayPicture, 0, pArrayPicture.Length);
                                fs.Close();
                            }
                        }
                        catch (Exception ex)
                        {
                            // A read error stops the whole add. Photos already added from earlier
                            // files stay, but the change notification and caption update below are
                            // skipped.
                            System.Windows.Forms.MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
                            return;
                        }
                        // The picture form gets the raw bytes. If it returns OK, its
                        // SelectedPicture replaces them; otherwise the file's bytes are used
                        // unchanged.
                        var formResize = new Forms.FormViewPicture(pArrayPicture, new Size(4, 3), iSharp == -1 ? tP_Photo.Text : tP_Photo.Text.Substring(0, iSharp), 1);
                        if (DialogResult.OK == formResize.ShowDialog())
                        {
                            pArrayPicture = formResize.SelectedPicture;
                        }
                        // The new photo has an empty Id, so the View button stays disabled for it
                        // and button_View ignores it until it has been saved.
                        cyvadex.core.Data.CarPhoto stCarPhoto = new cyvadex.core.Data.CarPhoto("", this.stCar.Id, 0);
                        // PhotoFullSize keeps its own copy of the chosen bytes, because
                        // CreatePhoto replaces Photo with a smaller JPEG thumbnail.
                        stCarPhoto.PhotoFullSize = (byte[])pArrayPicture.Clone();
                        stCarPhoto.Photo = pArrayPicture;

                        // CreatePhoto places the box from listPhoto.Count, so it runs before the
                        // photo is added to stCar.Photos. This keeps both lists at the same index.
                        CreatePhoto(stCarPhoto);

                        this.stCar.Photos.Add(stCarPhoto);
                        // The new box is the last item in listPhoto because CreatePhoto appends
                        // it.
                        SelectPhoto(listPhoto[listPhoto.Count - 1]);

                        // make default if empty
                        if (listPhoto.Count == 1)
                            DefaultPhoto();
                    }

                // The change is reported once for the whole batch, not once per file.
                _onPropertyChange(button_Add, EventArgs.Empty);

                tP_Photo.Text = (iSharp == -1 ? tP_Photo.Text : tP_Photo.Text.Substring(0, iSharp)) + " (" + stCar.Photos.Count.ToString() + ")";
            }
        }

        /// <summary>
        /// Removes and disposes every photo box and its group box and resets the main picture to
        /// the placeholder image. stCar.Photos is left as it is.
        /// </summary>
        void ClearPhoto()
        {
            // The loop walks backwards so RemoveAt does not shift items that have not been visited
            // yet.
            for (int iCount = listPhoto.Count - 1; iCount >= 0; iCount--)
            {
                System.Windows.Forms.Control control = listPhoto[iCount].Parent;
                if (control != null)
                {
                    // The group box is detached from panelPhoto before it is disposed, so it
                    // disappears from the panel at once.
                    control.Parent = null;
                    control.Dispose();
                }

                control = listPhoto[iCount];
                listPhoto.RemoveAt(iCount);
                control.Parent = null;
                control.Dispose();
            }
            currentPhoto = null;

            pictureBox_MainPhoto.Image = CYVADEX.Properties.Resources.photo_taxi;
        }

        /// <summary>
        /// Builds the group box and PictureBox for one photo and appends it to listPhoto. Boxes are
        /// laid out in two columns: 233 px apart across and 187 px down.
        /// </summary>
        void CreatePhoto(cyvadex.core.Data.CarPhoto stCarPhoto)
        {
            if (stCar == null)
                return;

            const int Px = 6; // horizontal
            const int Py = 0; // vertical
            int iIndexY;
            // iIndexX receives the row and iIndexY the column. For example, with 3 photos already
            // listed, DivRem(3, 2) gives row 1 and column 1, so the box goes to (6 + 233, 0 + 187)
            // = (239, 187).
            int iIndexX = Math.DivRem(listPhoto.Count, 2, out iIndexY);

            GroupBox gb = new GroupBox();
            gb.Location = new System.Drawing.Point(Px + 233 * iIndexY, Py + 187 * iIndexX);
            gb.Size = new System.Drawing.Size(230, 187);
            // The caption shows the creation time, or "..." when the photo has none, such as a
            // photo added in this session, and marks the default photo.
            gb.Text = LocalizationStrings.CommonStrings.ADDED_SHE + ": " + (stCarPhoto.CreateDate == DateTime.MinValue ? "..." : stCarPhoto.CreateDate.ToShortDateString() + " " + stCarPhoto.CreateDate.ToShortTimeString()) + (stCarPhoto.IsDefault ? " (" + LocalizationStrings.CommonStrings.PRIMARY + ")" : "");
            gb.Parent = panelPhoto;

            PictureBox pictureBox = new PictureBox();
            // The Tag links the box to its CarPhoto, which SelectPhoto, DefaultPhoto,
            // button_Delete_Click, CheckPhotoButton and button_View rely on.
            pictureBox.Tag = stCarPhoto; // store place for refresh
            pictureBox.MouseClick += pB_Photo_MouseClick;
            pictureBox.Dock = DockStyle.Fill;
            pictureBox.Parent = gb;

            // The image is resized to the PictureBox's size after it has been docked into the
            // group box. It is then re-encoded as JPEG, and those bytes replace stCarPhoto.Photo,
            // so Photo holds the thumbnail from here on.
            var bmp = App._T_Options.ResizeImage(stCarPhoto.Photo, pictureBox.Width, pictureBox.Height);
            var imageChunk = new MemoryStream();
            bmp.Save(imageChunk, ImageFormat.Jpeg);

            stCarPhoto.Photo = new byte[imageChunk.Length];
            imageChunk.Position = 0;
            imageChunk.Read(stCarPhoto.Photo, 0, stCarPhoto.Photo.Length);

            // The MemoryStream is left open because a Bitmap built from a stream needs that stream
            // for as long as the bitmap lives.
            pictureBox.Image = new Bitmap(imageChunk);

            listPhoto.Add(pictureBox);

            // The main picture gets a clone of the default photo's bitmap rather than sharing it
            // with the thumbnail box.
            if (stCarPhoto.IsDefault)
                pictureBox_MainPhoto.Image = (Bitmap)pictureBox.Image.Clone();
        }

        /// <summary>
        /// Deletes the selected photo and closes the gap it leaves. The same index is removed from
        /// listPhoto and from stCar.Photos, which relies on both lists being in the same order.
        /// </summary>
        void button_Delete_Click(object sender, EventArgs e)
        {
            if (this.stCar == null)
                return;
            if (currentPhoto == null)
                return;

            bool bDelete = false;
            const int Px = 6; // horizontal
            const int Py = 0; // vertical
            int iIndexX;
            int iIndexY;

            // The CarPhoto is read before the box is disposed, so its IsDefault flag can still be
            // checked after removal.
            cyvadex.core.Data.CarPhoto stCarPhoto = (cyvadex.core.Data.CarPhoto)currentPhoto.Tag;
            for (int iCount = 0; iCount < listPhoto.Count; iCount++)
            {
                if (!bDelete && listPhoto[iCount] == currentPhoto)
                {
                    System.Windows.Forms.Control control = listPhoto[iCount].Parent;
                    if (control != null)
                    {
                        control.Parent = null;
                        control.Dispose();
                    }

                    control = listPhoto[iCount];
                    listPhoto.RemoveAt(iCount);
                    stCar.Photos.RemoveAt(iCount);
                    control.Parent = null;
                    control.Dispose();

                    bDelete = true;
                    // Stepping back by one means the next pass revisits this index, which now
                    // holds the box that followed the deleted one.
                    iCount--;
                }
                else
                    if (bDelete)
                    {
                        // Each later box moves to the cell for its new index. For example, after
                        // deleting index 1 of 4, the old index 2 becomes 1 and moves to (239, 0),
                        // and the old index 3 becomes 2 and moves to (6, 190).
                        iIndexX = Math.DivRem(iCount, 2, out iIndexY);
                        ((GroupBox)listPhoto[iCount].Parent).Location = new System.Drawing.Point(Px + 233 * iIndexY, Py + 190 * iIndexX);
                    }
            }
            currentPhoto = null;

            // select, make default
            if (stCarPhoto.IsDefault)
                if (listPhoto.Count > 0)
                {
                    SelectPhoto(listPhoto[0]);
                    DefaultPhoto();
                }

            CheckPhotoButton();

            // The change is reported with button_Add as sender, as the other photo actions do.
            _onPropertyChange(button_Add, EventArgs.Empty);

            int iSharp = tP_Photo.Text.IndexOf(" (", StringComparison.Ordinal);
            tP_Photo.Text = (iSharp == -1 ? tP_Photo.Text : tP_Photo.Text.Substring(0, iSharp)) + " (" + stCar.Photos.Count.ToString() + ")";
        }

        /// <summary>
        /// Makes currentPhoto the default and clears the default flag from any other listed photo,
        /// so at most one listed photo is the default. Captions are rebuilt for every photo whose
        /// flag changes.
        /// </summary>
        void DefaultPhoto()
        {
            if (this.stCar == null)
                return;
            if (currentPhoto == null)
                return;

            cyvadex.core.Data.CarPhoto stCarPhoto;
            bool bDefaultOk = false;
            for (int iCount = 0; iCount < listPhoto.Count; iCount++)
            {
                stCarPhoto = (cyvadex.core.Data.CarPhoto)listPhoto[iCount].Tag;
                if (listPhoto[iCount] == currentPhoto)
                {
                    stCarPhoto.IsDefault = true;
                    ((GroupBox)listPhoto[iCount].Parent).Text = LocalizationStrings.CommonStrings.ADDED_SHE + ": " + (stCarPhoto.CreateDate == DateTime.MinValue ? "..." : stCarPhoto.CreateDate.ToShortDateString() + " " + stCarPhoto.CreateDate.ToShortTimeString()) + (stCarPhoto.IsDefault ? " (" + LocalizationStrings.CommonStrings.PRIMARY + ")" : "");
                    // The main picture gets its own copy of the new default's thumbnail.
                    pictureBox_MainPhoto.Image = (Bitmap)listPhoto[iCount].Image.Clone();
                    bDefaultOk = true;
                }
                else
                    if (stCarPhoto.IsDefault)
                    {
                        stCarPhoto.IsDefault = false;
                        ((GroupBox)listPhoto[iCount].Parent).Text = LocalizationStrings.CommonStrings.ADDED_SHE + ": " + (stCarPhoto.CreateDate == DateTime.MinValue ? "..." : stCarPhoto.CreateDate.ToShortDateString() + " " + stCarPhoto.CreateDate.ToShortTimeString()) + (stCarPhoto.IsDefault ? " (" + LocalizationStrings.CommonStrings.PRIMARY + ")" : "");
                    }
            }

            // When currentPhoto is not found in listPhoto, the main picture falls back to the
            // placeholder image.
            if (bDefaultOk == false)
                pictureBox_MainPhoto.Image = CYVADEX.Properties.Resources.photo_taxi;
            CheckPhotoButton();
        }

        /// <summary>
        /// Enables each photo button from three things: whether a car is loaded, whether a photo is
        /// selected, and whether the user may read or update car properties.
        /// </summary>
        void CheckPhotoButton()
        {
            button_Refresh.Enabled = stCar != null && Access.CheckAction(EnumDBAction.CAR_PROPERTY_READ);
            // Add is also disabled once the car's PhotoCount reaches 8.
            button_Add.Enabled = stCar != null && Access.CheckAction(EnumDBAction.CAR_PROPERTY_UPDATE) && stCar.PhotoCount < 8;
            button_Delete.Enabled = stCar != null && currentPhoto != null && Access.CheckAction(EnumDBAction.CAR_PROPERTY_UPDATE);
            // Default is disabled when the selected photo is already the default.
            button_Default.Enabled = stCar != null && currentPhoto != null && !((cyvadex.core.Data.CarPhoto)currentPhoto.Tag).IsDefault && Access.CheckAction(EnumDBAction.CAR_PROPERTY_UPDATE);

            // View needs a photo that has an Id, so it is not offered for photos added but not yet
            // saved, and it also requires RD_47.IsValid().
            button_View.Enabled = this.stCar != null && currentPhoto != null && currentPhoto.Tag is CarPhoto && !string.IsNullOrEmpty((currentPhoto.Tag as CarPhoto).Id) && Access.CheckAction(EnumDBAction.CAR_PROPERTY_READ) && cyvadex.core.Utils.VersionControl.RD_47.IsValid();

        }
        /// <summary>
        /// Makes the selected photo the default and reports the change.
        /// </summary>
        void button_Default_Click(object sender, EventArgs e)
        {
            if (stCar == null)
                return;
            if (currentPhoto == null)
                return;
            DefaultPhoto();
            _onPropertyChange(button_Add, EventArgs.Empty);
        }

        /// <summary>
        /// Rebuilds the photo panel from storage through RefreshPhoto.
        /// </summary>
        void button_Refresh_Click(object sender, EventArgs e)
        {
            RefreshPhoto();
        }

        /// <summary>
        /// Clicking the main picture is a shortcut: left click opens the photos tab and right click
        /// opens the add-photo dialog. Nothing happens if tP_Photo is not placed in a tab control.
        /// </summary>
        void pictureBox_MainPhoto_MouseClick(object sender, MouseEventArgs e)
        {
            if (stCar == null)
                return;

            if (tP_Photo.Parent == null)
                return;

            switch (e.Button)
            {
                case MouseButtons.Left:
                    tC_Main.SelectedTab = tP_Photo;
                    break;

                case MouseButtons.Right:
                    button_Add_Click(sender, EventArgs.Empty);
                    break;
            }
        }

        /// <summary>
        /// Opens the car class chooser, passing whether the control is read-only. The class and its
        /// source are changed only when a different class was picked, but the change is reported
        /// and the label refreshed on every OK.
        /// </summary>
        private void button_CarClass_Click(object sender, EventArgs e)
        {
            if (stCar == null)
                return;
            var formChoose = new CYVADEX.Forms.FormChooseCarClass(stCar.CarClassId, _isReadOnly);
            if (DialogResult.OK == formChoose.ShowDialog())
            {
                if (stCar.CarClassId != formChoose.CarClass)
                {
                    // A class picked by hand is marked with the Manual source.
                    stCar.CarClassSource = (int)cyvadex.core.Enums.EnumCarClassSource.Manual;
                    stCar.CarClassId = formChoose.CarClass;
                }
                _onPropertyChange(button_CarClass, EventArgs.Empty);
                label_CarClass.Text = cyvadex.core.Storages.ListCarClass.CarClassToString(stCar.CarClassId);
            }
        }

        /// <summary>
        /// Reloads the rent grid for the newly picked date, passing the selected row's record when
        /// its Tag is a _ST_StaffRent and null otherwise.
        /// </summary>
        private void dateTimePicker_Rent_ValueChanged(object sender, EventArgs e)
        {
            RefreshRent(dGV_Rent.SelectedRows != null && dGV_Rent.SelectedRows.Count > 0 && dGV_Rent.SelectedRows[0].Tag != null && dGV_Rent.SelectedRows[0].Tag.GetType() == typeof(_ST_StaffRent) ? (_ST_StaffRent)dGV_Rent.SelectedRows[0].Tag : null);
        }

        /// <summary>
        /// Shows the selected photo at full size. The full-size bytes are fetched from the server
        /// only the first time and are cached on the photo, and on the matching photo of the stored
        /// car, for later views.
        /// </summary>
        private void button_View_Click(object sender, EventArgs e)
        {
            if (this.stCar == null)
                return;
            if (currentPhoto == null || currentPhoto.Tag as CarPhoto == null)
                return;
            if (string.IsNullOrEmpty(((CarPhoto)currentPhoto.Tag).Id))
                return;
            if (!Access.CheckAction(cyvadex.core.Enums.EnumDBAction.CAR_PROPERTY_READ))
                return;

            // Viewing also requires RD_47 to be valid, the same check CheckPhotoButton uses to
            // enable the button.
            if (cyvadex.core.Utils.VersionControl.RD_47.IsNotValid())
                return;
            try
            {
                byte[] __imagearray = null;
                if ((currentPhoto.Tag as cyvadex.core.Data.CarPhoto).PhotoFullSize == null)
                {
                    // The splash is shown only while the full-size photo is being fetched.
                    App.SplasherAction.Show("");
                    // now parse data
                    iBufferedFileId = 0;
                    JsonCommandResult _out_result;
                    int
                      iRet = cyvadex.core.Utils.Global.Commander.action(
                        new PCGetCarFullsizePhoto
                        {
                            CarPhotoId = (currentPhoto.Tag as cyvadex.core.Data.CarPhoto).Id
                        },
                        true,
                        PCGetCarFullsizePhoto_CallBack, out _out_result);

                    // A non-zero return code is turned into an InternalException carrying the
                    // negated code and the command result.
                    if (iRet != 0)
                        throw new InternalException(-iRet, _out_result);
                    // When the callback gave no file id, the array stays null. The cache then
                    // stays empty, so the next click fetches again.
                    if (iBufferedFileId != 0)
                        __imagearray = cyvadex.core.Commands.PCBufferize.GetFile(iBufferedFileId);
                    (currentPhoto.Tag as cyvadex.core.Data.CarPhoto).PhotoFullSize = __imagearray;
                    // The fetched bytes are also stored on the matching photo, by Id, of the car
                    // kept in storage. This lets another view of the same car reuse them.
                    cyvadex.core.Data.Car __car = cyvadex.core.Storages.ListCar.Get().Find(this.stCar.Id);
                    if (__car != null)
                    {
                        foreach (cyvadex.core.Data.CarPhoto __photo in __car.Photos)
                            if (!string.IsNullOrEmpty(__photo.Id))
                                if (__photo.Id == (currentPhoto.Tag as cyvadex.core.Data.CarPhoto).Id)
                                    __photo.PhotoFullSize = __imagearray;
                    }
                    App.SplasherAction.Close();
                }
                else
                {
                    __imagearray = (currentPhoto.Tag as cyvadex.core.Data.CarPhoto).PhotoFullSize;
                }
                // Only non-empty bytes are shown. The form is opened without blocking, so several
                // pictures can be open at once.
                if (__imagearray != null)
                    if (__imagearray.Length > 0)
                    {
                        int iSharp = tP_Photo.Text.IndexOf(" (", StringComparison.Ordinal);
                        var formResize = new Forms.FormViewPicture(__imagearray, Size.Empty, iSharp == -1 ? tP_Photo.Text : tP_Photo.Text.Substring(0, iSharp), 0);
                        formResize.Show();
                    }
            }
            catch (InternalException iex)
            {
                // Server errors are logged as Oracle error text taken from the exception; other
                // errors are logged with their message.
                App._T_Log._MessageError("button_View error " + cyvadex.core.Utils.Global.get_OracleErrorText(iex));
            }
            catch (Exception __exception)
            {
                App._T_Log._MessageError("button_View error " + __exception.Message);
            }
            finally
            {
                // The splash is closed here as well, so it is not left open when the fetch throws.
                App.SplasherAction.Close();
            }
        }

        /// <summary>
        /// PCGetCarFullsizePhoto_CallBack - метод-callback для получения значения от PCGetCarFullsizePhoto.
        /// </summary>
        /// <param name="_obj">
        /// [0] - string
        /// [1] - int
        /// </param>
        private void PCGetCarFullsizePhoto_CallBack(object _obj)
        {
            // Only a List<object> is accepted; its first int element is taken as the buffered
            // file id.
            if (_obj == null || _obj.GetType() != typeof(List<object>))
                return;
            // When no int is found, iBufferedFileId stays at 0, the value button_View set before
            // the call.
            foreach (object objResult in (List<object>)_obj)
            {
                if (!(objResult is int))
                    continue;
                iBufferedFileId = (int)objResult;
                return;
            }
        }

        /// <summary>
        /// Opens the document photos form for this car as a modal dialog.
        /// </summary>
        private void button_DocPhoto_Click(object sender, EventArgs e)
        {
            if (stCar == null)
                return;
            var form = new Forms.FormDocPhotos(stCar.Id, 1);
            form.ShowDialog();
        }

        #region

        /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Components from the designer are released only on an explicit dispose, not during
      // finalization.
      if (disposing && (components != null))
        {
            components.Dispose();
        }
        if (disposing)
        {
            // splitContainer1 is disposed here too, before the base class disposes the control.
            if (splitContainer1 != null)
            {
                splitContainer1.Dispose();
            }
        }
        base.Dispose(disposing);
    }
        #endregion

    }
}

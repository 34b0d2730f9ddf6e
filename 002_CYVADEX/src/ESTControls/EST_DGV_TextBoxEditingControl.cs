/*
 * Lets an EST_TextBox act as the in-cell editor of a DataGridView by implementing
 * IDataGridViewEditingControl. The grid assigns the owning grid and row index through the
 * properties, and reads and writes the cell value as the control's Text. Each text change sets the
 * changed flag and marks the grid's current cell dirty. For that reason,
 * EditingControlDataGridView must be set before the text is first changed.
 * EditingControlWantsInputKey decides which keys the text box keeps for caret movement and
 * editing, and which it hands back to the grid.
 */
using System;
using System.Windows.Forms;



namespace CYVADEX.ESTControls
{
    public class EST_DGV_TextBoxEditingControl : EST_TextBox, IDataGridViewEditingControl
    {
        /// <summary>
        /// Owning grid, assigned through EditingControlDataGridView and used by OnTextChanged to
        /// mark the cell dirty.
        /// </summary>
        DataGridView dataGrid;
        int iRowIndex;
        /// <summary>
        /// Set by every text change and readable or resettable by the grid through
        /// EditingControlValueChanged.
        /// </summary>
        bool bValueChanged;

        public EST_DGV_TextBoxEditingControl()
        {
            // Removes the text box border so the editor fills the cell area without a frame of its
            // own.
            BorderStyle = BorderStyle.None;
        }

        public DataGridView EditingControlDataGridView
        {
            get
            {
                return dataGrid;
            }
            set
            {
                dataGrid = value;
            }
        }

        public object EditingControlFormattedValue
        {
            get
            {
                return this.Text;
            }
            set
            {
                // The value is turned into text with ToString, so assigning null throws.
                Text = value.ToString();
            }
        }

        public int EditingControlRowIndex
        {
            get
            {
                return iRowIndex;
            }
            set
            {
                iRowIndex = value;
            }
        }

        public bool EditingControlValueChanged
        {
            get
            {
                return bValueChanged;
            }
            set
            {
                bValueChanged = value;
            }
        }

        public Cursor EditingPanelCursor
        {
            get
            {
                return Cursor;
            }
        }

        /// <summary>
        /// False tells the grid not to reposition the editor when its value changes.
        /// </summary>
        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                return false;
            }
        }


        /// <summary>
        /// The grid's cell style is not applied, so the editor keeps its own font and colors.
        /// </summary>
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
        }

        /// <summary>
        /// Returns true when the text box handles the key itself. Each case that does not claim the
        /// key jumps to default, which keeps the key only when the grid does not want it.
        /// </summary>
        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            switch (keyData & Keys.KeyCode)
            {
                // Page Up and Page Down stay in the editor only after the text has been edited.
                case Keys.Prior:
                case Keys.Next:
                    if (bValueChanged)
                    {
                        return true;
                    }
                    else
                    {
                        goto default;
                    }
                case Keys.End:
                    return true;

                // Home goes to default only when the whole text is selected; otherwise the editor
                // keeps it to move the caret.
                case Keys.Home:
                    if (SelectionLength == Text.Length)
                    {
                        goto default;
                    }
                    else
                    {
                        return true;
                    }

                // Left stays in the editor unless the caret is at the leading edge with no
                // selection; in right-to-left layout that edge is the end of the text. Example:
                // left-to-right, Text "abc", caret at 0, nothing selected, so the key falls to
                // default.
                case Keys.Left:
                    if (
                        ((RightToLeft == RightToLeft.No) && !(SelectionLength == 0 && SelectionStart == 0))
                        ||
                        ((RightToLeft == RightToLeft.Yes) && !(SelectionLength == 0 && SelectionStart == Text.Length))
                       )
                    {
                        return true;
                    }
                    else
                    {
                        goto default;
                    }

                case Keys.Up:
                    // Example: in "ab\r\ncd" the first break is at 2, so a selection ending at 4
                    // keeps Up and a caret at 1 passes it on.
                    if (Text.IndexOf("\r\n") >= 0 && (SelectionStart + SelectionLength >= Text.IndexOf("\r\n")))
                    {
                        return true;
                    }
                    else
                    {
                        goto default;
                    }

                // Mirror of the Left case: the trailing edge is the end of the text left-to-right
                // and the start right-to-left.
                case Keys.Right:
                    if (
                        ((RightToLeft == RightToLeft.No) && !(SelectionLength == 0 && SelectionStart == Text.Length))
                        ||
                        ((RightToLeft == RightToLeft.Yes) && !(SelectionLength == 0 && SelectionStart == 0))
                       )
                    {
                        return true;
                    }
                    else
                    {
                        goto default;
                    }

                case Keys.Down:
                    // Searches for a line break from the selection end onward. Example: in
                    // "ab\r\ncd" a caret at 1 finds the break at 2 and keeps Down, while a caret
                    // at 4 finds none.
                    int iSt = SelectionStart + SelectionLength;
                    if (Text.IndexOf("\r\n", iSt) != -1)
                    {
                        return true;
                    }
                    else
                    {
                        goto default;
                    }

                case Keys.Delete:
                    // Delete stays in the editor while text is selected or a character follows the
                    // caret.
                    if (SelectionLength > 0 || SelectionStart < Text.Length)
                    {
                        return true;
                    }
                    else
                    {
                        goto default;
                    }

                case Keys.Return:
                    // Only Shift+Enter with no Control or Alt is kept; plain Enter goes to
                    // default.
                    if ((keyData & (Keys.Shift | Keys.Control | Keys.Alt)) == Keys.Shift)
                    {
                        return true;
                    }
                    else
                    {
                        goto default;
                    }

                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        /// <summary>
        /// Selects all text only when the grid asks; otherwise the caret is left where it is.
        /// </summary>
        public void PrepareEditingControlForEdit(bool selectAll)
        {
            if (selectAll)
            {
                SelectAll();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // The flag is set before the grid is notified, so the grid sees a changed value when
            // the cell turns dirty.
            bValueChanged = true;
            EditingControlDataGridView.NotifyCurrentCellDirty(true);
            base.OnTextChanged(e);
        }
    }
}

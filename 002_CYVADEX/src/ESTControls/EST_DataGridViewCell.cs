using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CYVADEX.UserControls;

namespace CYVADEX.ESTControls
{
  /// <summary>
  /// Text cell whose editor applies the cell's pattern list and records how editing ended: Return
  /// sets commit, a non-input key sets cancel, and ctl_Leave acts on those flags.
  /// </summary>
  public class EST_DataGridViewCell : DataGridViewTextBoxCell, _I_EST_DataGridViewColumn, IDisposable
  {
    private List<_ST_Regex> listRx_editingControl = null;
    private bool bCommit = false;
    private bool bCancel = false;
    private bool bDisposed = false;

    public EST_DataGridViewCell()
    {
      if (this.ValueCell != null)
      {
        this.ValueCell.Dispose();
      }

      // Value holds an est.core.Gui.Cell object even though ValueType reports String; ValueCell
      // reads it back with 'as', so it returns null whenever Value holds anything else.
      this.Value = new cyvadex.core.Gui.Cell();
    }

    public override object Clone()
    {
      // The clone gets the same pattern list reference, not a copy, so a change to the list shows
      // in both cells.
      EST_DataGridViewCell c = base.Clone() as EST_DataGridViewCell;
      if (c != null)
      {
        c.listRx_editingControl = this.listRx_editingControl;
        // mono's clone takes this cell's Cell too (.NET's keeps the one its constructor made), and the
        // order list fills its cells' Cells in place: each clone, a new row's cell, gets its own
        c.Value = new cyvadex.core.Gui.Cell();
      }

      return c;
    }

    /// <summary>
    /// The flags survive from one edit to the next; clear them before a new edit so an earlier
    /// Return or cancel does not decide how the next Leave ends.
    /// </summary>
    public void ResetEditingStates()
    {
      bCancel = false;
      bCommit = false;
    }

    public bool IsCommit
    {
      get { return bCommit; }
    }

    public bool IsCancel
    {
      get { return bCancel; }
    }

    public List<_ST_Regex> EditingControlRxList
    {
      get
      {
        return listRx_editingControl;
      }
      set
      {
        listRx_editingControl = value;
      }
    }

    // テーブルセルリソースの解放
    ~EST_DataGridViewCell()
    {
      Dispose(false);
    }
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    protected override void Dispose(bool _bDisposing)
    {
      if (!bDisposed)
      {
        bDisposed = true;
        base.Dispose(_bDisposing);
      }
    }

    public override void InitializeEditingControl(int rowIndex, object initialFormattedValue,
                                                  DataGridViewCellStyle dataGridViewCellStyle)
    {
      // mono's grid has already put this cell's editing control (EditType) in itself, and its text
      // box cell would put a text box of its own in its place; .NET's base adds it to the grid
      if (DataGridView == null || DataGridView.EditingControl?.Parent != DataGridView)
        base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

      if (this.DataGridView != null)
      {
        EST_DGV_TextBoxEditingControl ctl = this.DataGridView.EditingControl as EST_DGV_TextBoxEditingControl;
        ctl.PreviewKeyDown += new PreviewKeyDownEventHandler(ctl_PreviewKeyDown);
        ctl.KeyDown += new KeyEventHandler(ctl_KeyDown);
        ctl.Leave += new EventHandler(ctl_Leave);
        // The editor receives the same list instance that the cell holds.
        ctl.RxList = EditingControlRxList;
        ctl.Font = DataGridView.RowsDefaultCellStyle.Font;
        ctl.BackColor = Color.Yellow;
        // This runs after base initialization, so editing always starts from empty text rather
        // than from the formatted value.
        ctl.Text = "";
      }
    }


    public override void DetachEditingControl()
    {
      EST_DGV_TextBoxEditingControl ctl = this.DataGridView == null ? null : this.DataGridView.EditingControl as EST_DGV_TextBoxEditingControl;
      if (ctl != null)
      {
        ctl.PreviewKeyDown -= new PreviewKeyDownEventHandler(ctl_PreviewKeyDown);
        ctl.KeyDown -= new KeyEventHandler(ctl_KeyDown);
        ctl.Leave -= new EventHandler(ctl_Leave);
      }
      base.DetachEditingControl();
    }

    private void ctl_PreviewKeyDown(Object sender, PreviewKeyDownEventArgs e)
    {
      // Return marks commit and clears any earlier cancel, so Leave then calls neither EndEdit nor
      // CancelEdit.
      if (e.KeyCode == Keys.Return)
      {
        bCommit = true;
        bCancel = false;
      }

      // Any key other than Return that the control does not treat as input marks cancel. The flag
      // stays set until a later Return or ResetEditingStates clears it.
      if ((!e.IsInputKey) && e.KeyCode != Keys.Return)
      {
        bCancel = true;
      }
    }

    private void ctl_KeyDown(object sender, KeyEventArgs e)
    {
      switch (e.KeyCode)
      {
        case Keys.Return:
          // mono's grid keeps the focus while a cell is edited and sends its keys on to the editing
          // control, so no PreviewKeyDown marks the commit: Return marks it here
          bCommit = true;
          bCancel = false;
          break;

        case Keys.Down:
          // Marked handled so the text box does not act on Down.
          e.Handled = true;
          break;
      }
    }

    private void ctl_Leave(object sender, EventArgs e)
    {
      try
      {
        // After a Return commit, Leave does nothing. Otherwise the cancel flag picks CancelEdit,
        // and without it the edit is committed.
        if (bCommit == false && DataGridView != null)
        {
          if (bCancel == false)
          {
            DataGridView.EndEdit();
          }
          else
          {
            DataGridView.CancelEdit();
          }
        }
      }
      catch (Exception ex)
      {
        // Exceptions from EndEdit or CancelEdit are logged together with both flags and do not
        // leave the Leave handler.
        App._T_Log._MessageDebug(0, "EST.EST_DataGridViewCell.ctl_Leave Commit = " + bCommit.ToString() + " Cancel = " + bCancel.ToString() + " " + ex.Message);
      }
    }

    public override Type EditType
    {
      get
      {
        return typeof (EST_DGV_TextBoxEditingControl);
      }
    }

    /// <summary>
    /// Gets the System.Type of the value stored in the cell.
    /// </summary>
    public override Type ValueType
    {
      get
      {
        // Use the default text cell value type.
        return typeof (String);
      }
    }

    /// <summary>
    /// Gets or sets the value of the cell as a Cell object.
    /// </summary>
    public cyvadex.core.Gui.Cell ValueCell
    {
      get { return this.Value as cyvadex.core.Gui.Cell; }
      set { this.Value = value; }
    }

    /// <summary>
    /// Gets the default value that is assigned to the Value property
    /// when the cell becomes an uninitialized row cell.
    /// </summary>
    public override object DefaultNewRowValue
    {
      get
      {
        // New rows start with an empty string, not a Cell object, so ValueCell returns null for
        // them.
        return "";
      }
    }

    protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, 
      object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, 
      DataGridViewPaintParts paintParts)
    {
      try
      {
        // A paint exception is logged with every argument and the stack trace, and is not
        // rethrown.
        base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
      }
      catch (Exception ex)
      {
        string sArgs = "";
        sArgs += "graphics = " + (graphics == null ? "null" : graphics.ToString());
        sArgs += ", clipBounds = " + clipBounds.ToString();
        sArgs += ", cellBounds = " + cellBounds.ToString();
        sArgs += ", rowIndex = " + rowIndex.ToString();
        sArgs += ", cellState = " + cellState.ToString();
        sArgs += ", value = " + (value == null ? "null" : value.ToString());
        sArgs += ", formattedValue = " + (formattedValue == null ? "null" : formattedValue.ToString());
        sArgs += ", errorText = " + (errorText == null ? "null" : errorText);
        sArgs += ", cellStyle = " + (cellStyle == null ? "null" : cellStyle.ToString());
        sArgs += ", advancedBorderStyle = " + (advancedBorderStyle == null ? "null" : advancedBorderStyle.ToString());
        sArgs += ", paintParts = " + paintParts.ToString();

        App._T_Log._MessageDebug(0, "EST_DataGridViewCell::Paint<" + ex.Message + " " + ex.StackTrace + "\n" + sArgs + ">");
      }
    }
  }
}

/*
 * Copies a link from Message lists and rolls back the current object. A rollback either removes
 * the object and its grid row or refreshes the object and raises _SelectionChanged. The
 * parameterless _Refresh overloads pass defaults on to the three-argument _Refresh.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace CYVADEX.UserControls
{
  public partial class UC_ObjectList : UserControl
  {
    /// <summary>
    /// Any failure while copying, such as a clicked header row or an empty cell, is caught and
    /// reported in a message box.
    /// </summary>
    private void my_dGV_ObjectList_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
      if(_Type != EnumDBObjectType.Message)
      {
        return;
      }
      try
      {
        if(e.ColumnIndex != 4)
        {
          return;
        }
        // The link text is taken from column 3 of the clicked row, not from the clicked column 4.
        Clipboard.SetText( my_dGV_ObjectList[3, e.RowIndex].Value.ToString() );
      }
      catch(Exception exp)
      {
        MessageBox.Show(LocalizationStrings.CommonStrings.COPY_LINK_ERROR + "\r\n" + exp.Message, LocalizationStrings.CommonStrings.COPY_LINK, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }
    public void _Rollback()
    {
      Debug(5, "exec _Rollback: ");
      int iSelectedIndex = -1;
      EST_BASE stCurObject = _prpCurrentObject;
      // Finds the row whose Tag matches the current object; if none matches, nothing is rolled
      // back.
      for(int i = 0; i < my_dGV_ObjectList.RowCount; i++)
      {
        if(stCurObject == (EST_BASE)my_dGV_ObjectList.Rows[i].Tag)
        {
          iSelectedIndex = i;
          break;
        }
      }
      if(iSelectedIndex == -1)
      {
        return;
      }
      // For example, Id "abc:" has length 4 and its last colon is at index 3, so it takes this
      // branch.
      if(stCurObject.Id.Length == 0 || stCurObject.Id.LastIndexOf(":") == (stCurObject.Id.Length - 1))
      {
        // Only these five types are removed from lBase, but the grid row is removed for every
        // type.
        switch(stCurObject.Type)
        {
          case EnumDBObjectType.AuthSession:
            lBase._Remove(stCurObject);
            break;
          case EnumDBObjectType.Job:
            lBase._Remove(stCurObject);
            break;
          case EnumDBObjectType.Message:
            lBase._Remove(stCurObject);
            break;
          case EnumDBObjectType.Role:
            lBase._Remove(stCurObject);
            break;
          case EnumDBObjectType.ChallengeResponse:
            lBase._Remove(stCurObject);
            break;
        }
        my_dGV_ObjectList.Rows.RemoveAt(iSelectedIndex);
      }
      else
      {
        this.stCurObject.Refresh();
        _SelectionChanged?.Invoke(this.stCurObject);
      }
    }
    public void _Update()
    {
      Debug(5, "exec _Update: ");
    }
    public void _Refresh()
    {
      _Refresh(ET_ActionType.Refresh, null);
    }
    public void _Refresh(ET_ActionType _oActionType, EST_BASE _stBase)
    {
      _Refresh(_oActionType, _stBase, false);
    }
  }
}

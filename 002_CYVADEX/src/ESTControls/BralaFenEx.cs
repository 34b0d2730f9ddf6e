/*
 * Extends the DotNetBar ComboBoxEx to trace its selection, text and drop-down events to the
 * console. When Return is handled while the list is still open, it also raises the
 * selection-commit event itself.
 */
using System;
using System.Windows.Forms;

namespace CYVADEX.ESTControls
{
  public class BralaFenEx : DevComponents.DotNetBar.Controls.ComboBoxEx
  {
    protected override void OnSelectionChangeCommitted(EventArgs e)
    {
      base.OnSelectionChangeCommitted(e);
      Console.WriteLine("BralaFenEx::OnSelectionChangeCommitted");
    }

    protected override void OnTextChanged(EventArgs e)
    {
      base.OnTextChanged(e);
      Console.WriteLine("BralaFenEx::OnTextChanged " + this.Text);
    }

    protected override void OnDropDownClosed(EventArgs e)
    {
      base.OnDropDownClosed(e);
      Console.WriteLine("BralaFenEx::OnSelectionChangeCommitted");
    }

    /// <summary>
    /// The commit is raised again only when the base reports the key handled, the Return bits are
    /// set in keyData and the list is still dropped down.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      bool bResult = base.ProcessCmdKey(ref msg, keyData);
      if (bResult && ((keyData & Keys.Return) == Keys.Return))
      {
        if (this.DroppedDown == true)
        {
          this.OnSelectionChangeCommitted(EventArgs.Empty);
        }
      }

      return bResult;
    }
  }
} 

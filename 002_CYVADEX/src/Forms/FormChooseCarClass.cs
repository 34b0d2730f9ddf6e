/*
 * A dialog that lets the user pick car classes, stored as a combined bit mask. The constructor
 * takes the starting mask and a read-only flag, and InitControls adds one checkbox for each car
 * class returned by ListCarClass. The CarClass property reads the choice back by ORing the ids of
 * the checked boxes. Each checkbox change applies the exclusive rule for class "0" and then
 * re-checks whether OK may be pressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using cyvadex.core.Data;
using cyvadex.core.Storages;


using DevComponents.DotNetBar.Controls;

namespace CYVADEX.Forms
{
    public partial class FormChooseCarClass : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// When true, only Close is shown, every checkbox is disabled and OK stays disabled.
        /// </summary>
        private bool bReadOnly = true;
        /// <summary>
        /// The mask the dialog opened with. Check_buttonX_OK compares the current selection with
        /// it.
        /// </summary>
        private long? CarClassBitMask;
        /// <summary>
        /// Reentrancy guard: unchecking other boxes inside the handler raises CheckedChanged again.
        /// </summary>
        private bool bChange = false;
        public FormChooseCarClass(long? _iCarClassId, bool _bReadOnly)
        {
            DevComponents.DotNetBar.RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(this, DevComponents.DotNetBar.Rendering.eOffice2007ColorScheme.Blue);
            InitializeComponent();
            CarClassBitMask = _iCarClassId;
            bReadOnly = _bReadOnly;
            // Read-only mode shows only Close; edit mode shows OK and Cancel.
            buttonX_OK.Visible = !bReadOnly;
            buttonX_Close.Visible = bReadOnly;
            buttonX_Cancel.Visible = !bReadOnly;
            InitControls();
        }

        public long? CarClass
        {
            get {
                // This stays null when nothing is checked, so an empty selection reads as null
                // rather than 0.
                long? _mask = null;
                foreach (Control c in this.Controls)
                    if (c.GetType() == typeof(CheckBoxX) && c.Tag != null && 
                        c.Tag.GetType() == typeof(CarClass) && ((CheckBoxX)c).Checked == true)
                    {
                            if (_mask != null)
                                _mask = _mask | ((CarClass)c.Tag).CarClassId_();
                            else
                                _mask = ((CarClass)c.Tag).CarClassId_();
                    }
                return _mask; 
            }
        }
        private void InitControls()
        {
            long id;
            int i = 0;
            foreach (CarClass cc in ListCarClass.FindAll())
            {
                // A hidden class is still listed when the mask already selects it. The id's bits
                // must all be set in the mask. Id 0 counts only when the mask is exactly 0.
                // Example: with mask 6, id 2 gives 6&2=2 and matches, while id 0 gives 0 but is
                // rejected because the mask is not 0.
                if (!cc.IsHidden || (CarClassBitMask != null && long.TryParse(cc.Id, out id) && ((((long)CarClassBitMask) & id) == id) && (id != 0 || CarClassBitMask == 0)))
                {
                    CheckBoxX checkBox = new CheckBoxX();

                    checkBox.BackgroundStyle.Class = "";
                    // Rows are 29 px apart, starting 12 px from the top.
                    checkBox.Location = new Point(12, 12 + i * 29);
                    checkBox.Name = "checkBoxX_" + cc.Id;
                    checkBox.Size = new Size(259, 23);
                    checkBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
                    checkBox.TabIndex = 1 + i;
                    checkBox.Text = cc.Name;
                    checkBox.Tag = cc;
                    if (CarClassBitMask != null && long.TryParse(cc.Id, out id) && ((((long)CarClassBitMask) & id) == id) && (id != 0 || CarClassBitMask == 0))
                        checkBox.Checked = true;
                    else
                        checkBox.Checked = false;
                    checkBox.Enabled = !bReadOnly;
                    checkBox.CheckedChanged += new EventHandler(checkBoxX_CheckedChanged);
                    this.Controls.Add(checkBox);
                    i++;
                }
            }
            // The height fits all rows plus space for the buttons; for example, 3 boxes give
            // 12+87+46=145.
            this.ClientSize = new System.Drawing.Size(283, 12 + i * 29 + 46);
            Check_buttonX_OK();
        }
        private void checkBoxX_CheckedChanged(object sender, EventArgs e)
        {
            if (bChange)
                return;
            bChange = true;

            // Checking class "0" unchecks and disables every other class. Unchecking it re-enables
            // them unless the dialog is read-only.
            if (sender != null && sender.GetType() == typeof(CheckBoxX) && ((CheckBoxX)sender).Tag != null && 
                ((CheckBoxX)sender).Tag.GetType() == typeof(CarClass) && ((CarClass)((CheckBoxX)sender).Tag).Id == "0")            
                foreach (Control c in this.Controls)
                    if (c.GetType() == typeof(CheckBoxX) && c.Tag != null && c.Tag.GetType() == typeof(CarClass) &&
                        ((CarClass)c.Tag).Id != "0")
                        if (((CheckBoxX)sender).Checked)
                        {
                            ((CheckBoxX)c).Checked = false;
                            c.Enabled = false;
                        }
                        else
                            c.Enabled = !bReadOnly;

            Check_buttonX_OK();
            bChange = false;
        }
        private void button_OK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }
        private void Check_buttonX_OK()
        {
            // OK becomes available only when the selection differs from the starting mask.
            buttonX_OK.Enabled = bReadOnly ? false : CarClass != CarClassBitMask;
        }
    }
}

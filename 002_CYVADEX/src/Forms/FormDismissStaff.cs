/*
 * A modal dialog that collects a staff dismissal: an accept date, a dismissal date, a dismissal
 * type picked from a loaded list, and free-text info. The constructor fills the type list from
 * _List_StaffDismissType.FindAll() and selects the first entry by default. Callers preset and read
 * the values through the four public properties. The OK handler validates the input and sets
 * DialogResult to OK only when every check passes; otherwise it moves focus to the field that
 * failed. Cancel closes the dialog through the DialogResult set on it in the designer.
 */
using System;
using System.Windows.Forms;

using cyvadex.core.Data;

namespace CYVADEX.Forms
{
    public class FormDismissStaff : Form
    {
        private System.ComponentModel.IContainer components;
        private Label label1;
        private TextBox tB_DismissInfo;
        private Label label2;
        private ComboBox cB_StaffDismissType;
        private Button b_Cancel;
        private Button b_OK;
        private Label label3;
        private ESTControls.EST_MaskedDatePicker cyvaDex_MDP_DismissDate;
        private Label label4;
        private ESTControls.EST_MaskedDatePicker cyvaDex_MDP_AcceptDate;

        public DateTime AcceptDate
        {
            get
            {
                return this.cyvaDex_MDP_AcceptDate.Value;
            }
            set
            {
                this.cyvaDex_MDP_AcceptDate.Value = value;
            }
        }


        public DateTime DismissDate
        {
            get
            {
                return this.cyvaDex_MDP_DismissDate.Value;
            }
            set
            {
                this.cyvaDex_MDP_DismissDate.Value = value;
            }
        }

        /// <summary>
        /// The getter returns an empty string when nothing is selected. The setter clears the
        /// selection on null or empty input, and it leaves the current selection unchanged when no
        /// item has a matching Id.
        /// </summary>
        public string StaffDismissTypeId
        {
            get
            {
                if (this.cB_StaffDismissType.SelectedItem != null)
                {
                    return ((_ST_StaffDismissType)this.cB_StaffDismissType.SelectedItem).Id;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                if (value == null || value.Length == 0)
                {
                    this.cB_StaffDismissType.SelectedIndex = -1;
                }
                else
                {
                    for (int i = 0; i < this.cB_StaffDismissType.Items.Count; i++)
                    {
                        if (((_ST_StaffDismissType)this.cB_StaffDismissType.Items[i]).Id == value)
                        {
                            this.cB_StaffDismissType.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }
        }

        public string DismissInfo
        {
            get
            {
                return this.tB_DismissInfo.Text;
            }
            set
            {
                this.tB_DismissInfo.Text = value;
            }
        }

        public FormDismissStaff()
        {
            InitializeComponent();

            foreach (_ST_StaffDismissType item in _List_StaffDismissType.FindAll())
            {
                this.cB_StaffDismissType.Items.Add(item);
            }

            // SelectedIndex is -1 right after the items are added, so when at least one type
            // exists the first one becomes the default.
            if (this.cB_StaffDismissType.Items.Count > 0 && this.cB_StaffDismissType.SelectedIndex == -1)
            {
                this.cB_StaffDismissType.SelectedIndex = 0;
            }
        }

        private void b_OK_Click(object sender, EventArgs e)
        {
            // An accept date equal to DateTime.MinValue counts as unset and skips this check.
            // Otherwise the accept date must fall on an earlier calendar day than the dismissal
            // date; for example, both dates on the same day fail the check.
            if (this.cyvaDex_MDP_AcceptDate.Value != DateTime.MinValue && this.cyvaDex_MDP_AcceptDate.Value.Date >= this.cyvaDex_MDP_DismissDate.Value.Date)
            {
                this.cyvaDex_MDP_DismissDate.Focus();
            }
            else if (this.DismissInfo.Length == 0 && (this.StaffDismissTypeId == "2" || this.StaffDismissTypeId == "3"))
            {
                // Types with Id "2" or "3" require dismissal info, so an empty text keeps the
                // dialog open here.
                this.tB_DismissInfo.Focus();
            }
            else
            {
                // Setting DialogResult closes the modal form. The branches above leave it unset,
                // which keeps the dialog open for correction.
                this.DialogResult = DialogResult.OK;
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDismissStaff));
            this.label1 = new System.Windows.Forms.Label();
            this.tB_DismissInfo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cB_StaffDismissType = new System.Windows.Forms.ComboBox();
            this.b_Cancel = new System.Windows.Forms.Button();
            this.b_OK = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cyvaDex_MDP_AcceptDate = new CYVADEX.ESTControls.EST_MaskedDatePicker();
            this.cyvaDex_MDP_DismissDate = new CYVADEX.ESTControls.EST_MaskedDatePicker();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tB_DismissInfo
            // 
            resources.ApplyResources(this.tB_DismissInfo, "tB_DismissInfo");
            this.tB_DismissInfo.Name = "tB_DismissInfo";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cB_StaffDismissType
            // 
            resources.ApplyResources(this.cB_StaffDismissType, "cB_StaffDismissType");
            this.cB_StaffDismissType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_StaffDismissType.FormattingEnabled = true;
            this.cB_StaffDismissType.Name = "cB_StaffDismissType";
            // 
            // b_Cancel
            // 
            resources.ApplyResources(this.b_Cancel, "b_Cancel");
            this.b_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_Cancel.Name = "b_Cancel";
            this.b_Cancel.UseVisualStyleBackColor = true;
            // 
            // b_OK
            // 
            resources.ApplyResources(this.b_OK, "b_OK");
            this.b_OK.Name = "b_OK";
            this.b_OK.UseVisualStyleBackColor = true;
            this.b_OK.Click += new System.EventHandler(this.b_OK_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cyvaDex_MDP_AcceptDate
            // 
            resources.ApplyResources(this.cyvaDex_MDP_AcceptDate, "cyvaDex_MDP_AcceptDate");
            this.cyvaDex_MDP_AcceptDate.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.cyvaDex_MDP_AcceptDate.MaxTextCount = 32767;
            this.cyvaDex_MDP_AcceptDate.Name = "cyvaDex_MDP_AcceptDate";
            this.cyvaDex_MDP_AcceptDate.SelectionStart = 0;
            this.cyvaDex_MDP_AcceptDate.Value = new System.DateTime(0L);
            // 
            // cyvaDex_MDP_DismissDate
            // 
            resources.ApplyResources(this.cyvaDex_MDP_DismissDate, "cyvaDex_MDP_DismissDate");
            this.cyvaDex_MDP_DismissDate.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.cyvaDex_MDP_DismissDate.MaxTextCount = 32767;
            this.cyvaDex_MDP_DismissDate.Name = "cyvaDex_MDP_DismissDate";
            this.cyvaDex_MDP_DismissDate.SelectionStart = 0;
            this.cyvaDex_MDP_DismissDate.Value = new System.DateTime(0L);
            // 
            // FormDismissStaff
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cyvaDex_MDP_AcceptDate);
            this.Controls.Add(this.cyvaDex_MDP_DismissDate);
            this.Controls.Add(this.b_OK);
            this.Controls.Add(this.b_Cancel);
            this.Controls.Add(this.cB_StaffDismissType);
            this.Controls.Add(this.tB_DismissInfo);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDismissStaff";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}

using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using cyvadex.core.Data;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using LocalizationStrings;

namespace CYVADEX.Forms
{
    /// <summary>
    /// The action costs (config values) of the office's organization: listed here, added (for
    /// the pay setting picked under "+") and changed in FormConfigValueProperty, which sends them;
    /// deleted here.
    /// </summary>
    public class FormConfigValue : Form
    {
        private DataGridView dGV_ConfigValue;
        private ToolStrip tS_Top;
        private ToolStripDropDownButton tSB_Add;
        private ToolStripButton tSB_Edit;
        private ToolStripButton tSB_Delete;

        public FormConfigValue()
        {
            InitializeComponent();
            _Refresh();
        }

        private Organization Organization
        {
            get { return ListOffice.CurrentOffice == null ? null : ListOffice.CurrentOffice.Organization; }
        }

        private void _Refresh()
        {
            Organization org = Organization;
            try
            {
                // the pay settings the values are of (pay-config-by-organization, kept by Commander)
                Global.Commander.action(new cyvadex.core.Commands._JSON_PCGetPayConfig(), true);
                ListConfigValue.Refresh(null, null, null, null, null, org == null ? null : org.Id, null);
            }
            catch (InternalException ex)
            {
                MessageBox.Show(this, Global.get_OracleErrorText(ex), CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            dGV_ConfigValue.Rows.Clear();
            tSB_Add.DropDownItems.Clear();
            foreach (PayConfigByOrg config in ListPayConfigByOrg.FindAll())
                tSB_Add.DropDownItems.Add(config.Name).Tag = config;
            foreach (ConfigValue value in ListConfigValue.FindAll().OfType<ConfigValue>().OrderBy(v => v.PayConfigName))
            {
                int i = dGV_ConfigValue.Rows.Add(value.PayConfigName, value.Value, value.BeginDate, value.EndDate);
                dGV_ConfigValue.Rows[i].Tag = value;
            }
        }

        private ConfigValue Current
        {
            get { return dGV_ConfigValue.CurrentRow == null ? null : dGV_ConfigValue.CurrentRow.Tag as ConfigValue; }
        }

        private void Edit(ConfigValue _value)
        {
            using (var form = new FormConfigValueProperty(ConfigLevelType.Organization, Organization, _value))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                    _Refresh();
            }
        }

        private void tSB_Add_Click(object sender, ToolStripItemClickedEventArgs e)
        {
            Organization org = Organization;
            Edit(new ConfigValue { ConfigId = ((PayConfigByOrg)e.ClickedItem.Tag).Id, OrganizationId = org == null ? null : org.Id, BeginDate = DateTime.Today });
        }

        private void tSB_Edit_Click(object sender, EventArgs e)
        {
            if (Current != null)
                Edit((ConfigValue)Current.CopyOf());
        }

        private void tSB_Delete_Click(object sender, EventArgs e)
        {
            ConfigValue value = Current;
            if (value == null || MessageBox.Show(this, value.PayConfigName, tSB_Delete.Text, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;
            try
            {
                ListConfigValue.Delete(value);
            }
            catch (InternalException ex)
            {
                MessageBox.Show(this, Global.get_OracleErrorText(ex), CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            _Refresh();
        }

        private void InitializeComponent()
        {
            dGV_ConfigValue = new DataGridView();
            tS_Top = new ToolStrip();
            tSB_Add = new ToolStripDropDownButton();
            tSB_Edit = new ToolStripButton();
            tSB_Delete = new ToolStripButton();
            SuspendLayout();
            tSB_Add.Text = "+";
            tSB_Add.DropDownItemClicked += tSB_Add_Click;
            tSB_Edit.Text = "...";
            tSB_Edit.Click += tSB_Edit_Click;
            tSB_Delete.Text = "-";
            tSB_Delete.Click += tSB_Delete_Click;
            tS_Top.Items.AddRange(new ToolStripItem[] { tSB_Add, tSB_Edit, tSB_Delete });
            tS_Top.GripStyle = ToolStripGripStyle.Hidden;
            dGV_ConfigValue.Dock = DockStyle.Fill;
            dGV_ConfigValue.AllowUserToAddRows = false;
            dGV_ConfigValue.AllowUserToDeleteRows = false;
            dGV_ConfigValue.ReadOnly = true;
            dGV_ConfigValue.RowHeadersVisible = false;
            dGV_ConfigValue.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dGV_ConfigValue.MultiSelect = false;
            dGV_ConfigValue.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dGV_ConfigValue.Columns.Add("PayConfigName", CommonStrings.CONFIG_PARAMETER);
            dGV_ConfigValue.Columns.Add("Value", "Value");
            dGV_ConfigValue.Columns.Add("BeginDate", "Begin");
            dGV_ConfigValue.Columns.Add("EndDate", "End");
            dGV_ConfigValue.CellDoubleClick += (s, e) => tSB_Edit_Click(s, e);
            ClientSize = new Size(640, 400);
            Controls.Add(dGV_ConfigValue);
            Controls.Add(tS_Top);
            Text = CommonStrings.CONFIG_PARAMETER;
            StartPosition = FormStartPosition.CenterScreen;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

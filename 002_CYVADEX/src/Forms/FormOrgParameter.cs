using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using cyvadex.core.Data;
using cyvadex.core.Storages;
using LocalizationStrings;

namespace CYVADEX.Forms
{
    /// <summary>
    /// The configuration parameters of the organizations the user supervises, as the server sent
    /// them (ListOrgConfParam).
    /// </summary>
    public class FormOrgParameter : Form
    {
        private DataGridView dGV_OrgParameter;

        public FormOrgParameter()
        {
            InitializeComponent();
            foreach (OrgConfParam param in ListOrgConfParam.Get()
                         .Where(p => ListOrganization.IsSupervised(p.OrganizationId))
                         .OrderBy(p => p.OrganizationId).ThenBy(p => p.ConfigName))
            {
                dGV_OrgParameter.Rows.Add(param.Organization == null ? param.OrganizationId : param.Organization.Name,
                    param.ConfigName, param.ConfigValue);
            }
        }

        private void InitializeComponent()
        {
            dGV_OrgParameter = new DataGridView();
            SuspendLayout();
            dGV_OrgParameter.Dock = DockStyle.Fill;
            dGV_OrgParameter.AllowUserToAddRows = false;
            dGV_OrgParameter.AllowUserToDeleteRows = false;
            dGV_OrgParameter.ReadOnly = true;
            dGV_OrgParameter.RowHeadersVisible = false;
            dGV_OrgParameter.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dGV_OrgParameter.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dGV_OrgParameter.Columns.Add("Organization", CommonStrings.ORGANIZATIONS);
            dGV_OrgParameter.Columns.Add("ConfigName", CommonStrings.CONFIG_PARAMETER);
            dGV_OrgParameter.Columns.Add("ConfigValue", "Value");
            ClientSize = new Size(640, 400);
            Controls.Add(dGV_OrgParameter);
            Text = CommonStrings.CONFIG_PARAMETER;
            StartPosition = FormStartPosition.CenterScreen;
            ResumeLayout(false);
        }
    }
}

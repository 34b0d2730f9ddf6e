using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using cyvadex.core.Data;
using cyvadex.core.Storages;
using CYVADEX.App;
using LocalizationStrings;

namespace CYVADEX.Forms
{
    /// <summary>
    /// The client tariffs (2.0) of an organization. Opened to choose (mode 1: a contractor's
    /// tariff), OK hands the chosen tariff's id back in IdClientTariff; opened from the menu
    /// (mode 0) it lists them. The window's size is kept between runs (SaveParametersForm).
    /// </summary>
    public class TariffSettingsForm : Form
    {
        private const string PARAM_WIDTH = "TARIFF_SETTINGS_FORM_WIDTH";
        private const string PARAM_HEIGHT = "TARIFF_SETTINGS_FORM_HEIGHT";

        private DataGridView dGV_ClientTariff;
        private Button b_OK;
        private Button b_Cancel;
        private readonly string sCityId;

        public TariffSettingsForm(string _sCityId, string _sOrganizationId, string _sContractorId, string _sIdClientTariff, int _iMode)
        {
            InitializeComponent();
            sCityId = _sCityId;
            ContractorId = _sContractorId;
            b_OK.Visible = _iMode == 1;
            int width = _T_Config.Get(PARAM_WIDTH).ValueInteger, height = _T_Config.Get(PARAM_HEIGHT).ValueInteger;
            if (width > 0 && height > 0)
                Size = new Size(width, height);
            foreach (ClientTariff2 tariff in ListClientTariff2.FindAll(_sOrganizationId).OrderBy(t => t.ClientTariffName))
            {
                int i = dGV_ClientTariff.Rows.Add(tariff.ClientTariffName, tariff.Description);
                dGV_ClientTariff.Rows[i].Tag = tariff;
                if (tariff.Id == _sIdClientTariff)
                    dGV_ClientTariff.CurrentCell = dGV_ClientTariff.Rows[i].Cells[0];
            }
        }

        public string CityId { get { return sCityId; } }

        public string ContractorId { get; private set; }

        /// <summary>
        /// The tariff chosen with OK; null when the window was closed otherwise.
        /// </summary>
        public string IdClientTariff { get; private set; }

        public void SaveParametersForm()
        {
            _T_Config.Set(new _ST_UserParameter(PARAM_WIDTH, Width, _ET_ConfigParamType.Integer, _ET_ConfigParamLevel.User, Name, Name));
            _T_Config.Set(new _ST_UserParameter(PARAM_HEIGHT, Height, _ET_ConfigParamType.Integer, _ET_ConfigParamLevel.User, Name, Name));
        }

        private void b_OK_Click(object sender, EventArgs e)
        {
            ClientTariff2 tariff = dGV_ClientTariff.CurrentRow == null ? null : dGV_ClientTariff.CurrentRow.Tag as ClientTariff2;
            if (tariff == null)
                return;
            IdClientTariff = tariff.Id;
            DialogResult = DialogResult.OK;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            SaveParametersForm();
            base.OnFormClosed(e);
        }

        private void InitializeComponent()
        {
            dGV_ClientTariff = new DataGridView();
            b_OK = new Button();
            b_Cancel = new Button();
            Panel panel_Buttons = new Panel();
            SuspendLayout();
            dGV_ClientTariff.Dock = DockStyle.Fill;
            dGV_ClientTariff.AllowUserToAddRows = false;
            dGV_ClientTariff.AllowUserToDeleteRows = false;
            dGV_ClientTariff.ReadOnly = true;
            dGV_ClientTariff.RowHeadersVisible = false;
            dGV_ClientTariff.MultiSelect = false;
            dGV_ClientTariff.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dGV_ClientTariff.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dGV_ClientTariff.Columns.Add("ClientTariffName", "Tariff");
            dGV_ClientTariff.Columns.Add("Description", CommonStrings.COMMENT);
            b_OK.Text = CommonStrings.YES;
            b_OK.Size = new Size(75, 23);
            b_OK.Location = new Point(396, 8);
            b_OK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            b_OK.Click += b_OK_Click;
            b_Cancel.Text = CommonStrings.CANCEL;
            b_Cancel.Size = new Size(75, 23);
            b_Cancel.Location = new Point(477, 8);
            b_Cancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            b_Cancel.DialogResult = DialogResult.Cancel;
            panel_Buttons.Dock = DockStyle.Bottom;
            panel_Buttons.Height = 40;
            panel_Buttons.Controls.Add(b_OK);
            panel_Buttons.Controls.Add(b_Cancel);
            ClientSize = new Size(560, 360);
            Controls.Add(dGV_ClientTariff);
            Controls.Add(panel_Buttons);
            Name = "TariffSettingsForm";
            Text = "Client tariffs";
            CancelButton = b_Cancel;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}

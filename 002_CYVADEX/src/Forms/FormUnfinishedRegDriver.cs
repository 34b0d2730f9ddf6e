/*
 * Lists unfinished driver registrations (invites) in a read-only grid, filters them by
 * organization and search text, and deletes the selected invite through a server command. Init
 * fills the grid once from ListDriverInvite and then fills the organization combo. Selecting the
 * first organization fires SelectedIndexChanged, so the grid is already filtered when the form
 * appears. Filtering never reloads data: Search only toggles row visibility, and a deleted row is
 * hidden. The search box shows a grey italic placeholder that every search handler treats as an
 * empty query.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CYVADEX.App;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;


namespace CYVADEX.Forms
{
    public partial class FormUnfinishedRegDriver : Form
    {
        public FormUnfinishedRegDriver()
        {
            InitializeComponent();
            this.Icon = global::CYVADEX.Properties.Resources.cyvadex_taxi;
            Init();
        }

        /// <summary>
        /// The grid columns and rows must exist before Init_cbOrg selects an organization, because
        /// that selection runs Search over the rows immediately.
        /// </summary>
        private void Init()
        {
            // The placeholder text also serves as a sentinel. RemoveText, AddText and the search
            // handlers compare against this exact string, including its two leading spaces.
            tbSearch.Text = "  Найти...";
            tbSearch.Font = new Font(tbSearch.Font, FontStyle.Italic);
            tbSearch.ForeColor = Color.LightGray;
            tbSearch.GotFocus += new EventHandler(RemoveText);
            tbSearch.LostFocus += new EventHandler(AddText);

            Init_dGV_Drivers();
            Init_cbOrg();
        }

        private void Init_dGV_Drivers()
        {
            // Column order matters. Search reads the organization id by index 1, and the two id
            // columns are hidden but are still matched against the search text.
            var n = dGV_Drivers.Columns.Add(_T_Options.CN_UNFINISHED_REG_DRIVER_ID.Name, _T_Options.CN_UNFINISHED_REG_DRIVER_ID.Name);
            dGV_Drivers.Columns[n].Width = _T_Options.CN_UNFINISHED_REG_DRIVER_ID.Width;
            dGV_Drivers.Columns[n].Visible = false;

            n = dGV_Drivers.Columns.Add(_T_Options.CN_UNFINISHED_REG_DRIVER_ID_ORG.Name, _T_Options.CN_UNFINISHED_REG_DRIVER_ID_ORG.Name);
            dGV_Drivers.Columns[n].Width = _T_Options.CN_UNFINISHED_REG_DRIVER_ID_ORG.Width;
            dGV_Drivers.Columns[n].Visible = false;

            n = dGV_Drivers.Columns.Add(_T_Options.CN_UNFINISHED_REG_DRIVER_DATE.Name, _T_Options.CN_UNFINISHED_REG_DRIVER_DATE.Name);
            dGV_Drivers.Columns[n].Width = _T_Options.CN_UNFINISHED_REG_DRIVER_DATE.Width;
            dGV_Drivers.Columns[n].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_Drivers.Columns[n].ToolTipText = dGV_Drivers.Columns[n].Name;
            dGV_Drivers.Columns[n].Tag = typeof(DateTime);
            dGV_Drivers.Columns[n].AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;

            n = dGV_Drivers.Columns.Add(_T_Options.CN_UNFINISHED_REG_DRIVER_NAME.Name, _T_Options.CN_UNFINISHED_REG_DRIVER_NAME.Name);
            dGV_Drivers.Columns[n].Width = _T_Options.CN_UNFINISHED_REG_DRIVER_NAME.Width;
            dGV_Drivers.Columns[n].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_Drivers.Columns[n].ToolTipText = dGV_Drivers.Columns[n].Name;
            dGV_Drivers.Columns[n].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            
            n = dGV_Drivers.Columns.Add(_T_Options.CN_UNFINISHED_REG_DRIVER_EMAIL.Name, _T_Options.CN_UNFINISHED_REG_DRIVER_EMAIL.Name);
            dGV_Drivers.Columns[n].Width = _T_Options.CN_UNFINISHED_REG_DRIVER_EMAIL.Width;
            dGV_Drivers.Columns[n].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_Drivers.Columns[n].ToolTipText = dGV_Drivers.Columns[n].Name;
            dGV_Drivers.Columns[n].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            
            n = dGV_Drivers.Columns.Add(_T_Options.CN_UNFINISHED_REG_DRIVER_PHONE.Name, _T_Options.CN_UNFINISHED_REG_DRIVER_PHONE.Name);
            dGV_Drivers.Columns[n].Width = _T_Options.CN_UNFINISHED_REG_DRIVER_PHONE.Width;
            dGV_Drivers.Columns[n].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_Drivers.Columns[n].ToolTipText = dGV_Drivers.Columns[n].Name;
            dGV_Drivers.Columns[n].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            
            n = dGV_Drivers.Columns.Add(_T_Options.CN_UNFINISHED_REG_DRIVER_REFERER.Name, _T_Options.CN_UNFINISHED_REG_DRIVER_REFERER.Name);
            dGV_Drivers.Columns[n].Width = _T_Options.CN_UNFINISHED_REG_DRIVER_REFERER.Width;
            dGV_Drivers.Columns[n].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_Drivers.Columns[n].ToolTipText = dGV_Drivers.Columns[n].Name;
            dGV_Drivers.Columns[n].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            // The invites are fetched once here and sorted by their type's default ordering. All
            // later filtering works only on these rows.
            var drivers = ListDriverInvite.Get().ToList();
            drivers.Sort();

            foreach (var drv in drivers)
            {
                int i = dGV_Drivers.Rows.Add();
                dGV_Drivers[_T_Options.CN_UNFINISHED_REG_DRIVER_ID.Name, i].Value = drv.DriverInviteId;
                dGV_Drivers[_T_Options.CN_UNFINISHED_REG_DRIVER_ID_ORG.Name, i].Value = drv.OrgId;
                dGV_Drivers[_T_Options.CN_UNFINISHED_REG_DRIVER_DATE.Name, i].Value = drv.RegDate;
                // The name is built as last, first, middle. A missing part leaves an extra space;
                // for example, a null middle name leaves a trailing space.
                dGV_Drivers[_T_Options.CN_UNFINISHED_REG_DRIVER_NAME.Name, i].Value = string.Format("{0} {1} {2}", drv.PersonLastName, drv.PersonFirstName, drv.PersonMiddleName);
                dGV_Drivers[_T_Options.CN_UNFINISHED_REG_DRIVER_EMAIL.Name, i].Value = drv.Email;
                dGV_Drivers[_T_Options.CN_UNFINISHED_REG_DRIVER_PHONE.Name, i].Value = drv.PhoneNumber;
                dGV_Drivers[_T_Options.CN_UNFINISHED_REG_DRIVER_REFERER.Name, i].Value = string.Format("{0} {1} {2}", drv.RefererLastName, drv.RefererFirstName, drv.RefererMiddleName);
            }
        }

        private void Init_cbOrg()
        {
            foreach (var org in ListOrganization.GetSupervisedOrganizations())
                cbOrg.Items.Add(org);
            
            // Setting index 0 fires cbOrg_SelectedIndexChanged, so the grid is filtered to the
            // first organization right away.
            if (cbOrg.Items.Count > 0)
                cbOrg.SelectedIndex = 0;
            // With zero or one organization there is nothing to choose, so the combo is disabled.
            if (cbOrg.Items.Count <= 1)
                cbOrg.Enabled = false;
        }

        /// <summary>
        /// When both criteria are empty, every row is shown. Otherwise each row is hidden first,
        /// and rows from another organization stay hidden. A row is shown when searchItem is empty
        /// or when any cell's text contains it; the check is case-sensitive and ordinal. Example:
        /// with orgId "5" and searchItem "77", a row for organization 7 stays hidden, and a row for
        /// organization 5 whose phone contains 77 is shown.
        /// </summary>
        private void Search(string searchItem = null, string orgId = null)
        {
            try
            {
                // Any filter change drops the selection and disables Delete, so Delete cannot act
                // on a row that has just been hidden.
                bDelete.Enabled = false;
                dGV_Drivers.ClearSelection();
                if (string.IsNullOrEmpty(searchItem) && string.IsNullOrEmpty(orgId))
                    for (int i = 0; i < dGV_Drivers.Rows.Count; i++)
                        dGV_Drivers.Rows[i].Visible = true;
                else
                {
                    for (int i = 0; i < dGV_Drivers.Rows.Count; i++)
                    {
                        // Index 1 is the hidden organization-id column set up in Init_dGV_Drivers.
                        // A null value there throws, and the catch below only logs it.
                        var drvOrgId = dGV_Drivers[1, i].Value.ToString();
                        dGV_Drivers.Rows[i].Visible = false;

                        if (!string.IsNullOrEmpty(orgId) && drvOrgId != orgId)
                            continue;

                        for (int j = 0; j < dGV_Drivers.Columns.Count; j++)
                        {
                            var cellValue = dGV_Drivers[j, i].Value;

                            // With no organization, the row is shown at the first cell whose text
                            // contains searchItem. Null cells are skipped.
                            if (string.IsNullOrEmpty(orgId))
                            {
                                if (string.IsNullOrEmpty(searchItem) || (!string.IsNullOrEmpty(searchItem) && (cellValue == null || !cellValue.ToString().Contains(searchItem))))
                                    continue;

                                dGV_Drivers.Rows[i].Visible = true;
                                break;
                            }
                            else
                            {
                                if (drvOrgId != orgId)
                                    break;

                                // With an organization, an empty searchItem shows the row at the
                                // first column; otherwise the first matching cell shows it.
                                if (string.IsNullOrEmpty(searchItem) || (!string.IsNullOrEmpty(searchItem) && (cellValue != null && cellValue.ToString().Contains(searchItem))))
                                {
                                    dGV_Drivers.Rows[i].Visible = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // The error is only logged with the method tag. Rows that were already toggled
                // keep their state.
                string str = @"<FormUnfinishedRegDriver::Search> ";
                Global.Logger.MessageError(str);
            }
        }

        private void bClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs on focus. It clears the placeholder and switches to regular black text only when
        /// the placeholder is showing, so typed text is kept.
        /// </summary>
        public void RemoveText(object sender, EventArgs e)
        {
            if (tbSearch.Text == "  Найти...")
            {
                tbSearch.Text = "";
                tbSearch.Font = new Font(tbSearch.Font, FontStyle.Regular);
                tbSearch.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Runs on focus loss. Whitespace-only text is replaced by the placeholder, which the
        /// search handlers then treat as no query.
        /// </summary>
        public void AddText(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(tbSearch.Text))
            {
                tbSearch.Text = "  Найти...";
                tbSearch.Font = new Font(tbSearch.Font, FontStyle.Italic);
                tbSearch.ForeColor = Color.LightGray;
            }
        }

        private void bDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // With FullRowSelect on and MultiSelect off, selecting a row puts its cells in
                // SelectedCells. An empty selection means there is nothing to delete.
                if (dGV_Drivers.SelectedCells.Count == 0 || dGV_Drivers.SelectedRows.Count == 0)
                    return;

                var info = dGV_Drivers.SelectedCells[3].Value.ToString();
                if (System.Windows.Forms.DialogResult.No == System.Windows.Forms.MessageBox.Show(this, "Вы подтверждаете удаление выбранной записи?",
                    "Подтверждение удаления", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning))
                    return;

                // The value at SelectedCells index 0 is sent to PCDeleteDriverInvite as the invite
                // id.
                var driverId = dGV_Drivers.SelectedCells[0].Value.ToString();

                JsonCommandResult result;
                PCDeleteDriverInvite cmd = new PCDeleteDriverInvite();
                cmd.DriverInviteId = driverId;

                // A non-zero return from Commander.action means failure. Its negation and the
                // command result are passed to an InternalException, which is handled below.
                int number = Global.Commander.action(cmd, true, out result);

                if (number != 0)
                    throw new InternalException(-number, result);

                // On success the row is only hidden; it is not removed from the grid.
                dGV_Drivers.SelectedRows[0].Visible = false;
            }
            catch (InternalException ex)
            {
                string str = @"<FormUnfinishedRegDriver::bDelete_Click> Ошибка при удалении ";

                // Numbers above 20000 are shown as text from get_OracleErrorText in an information
                // box. Other numbers show the exception message as an error.
                if (ex.Number > 20000)
                {
                    MessageBox.Show(Global.get_OracleErrorText(ex), "Ошибка при удалении приглашения",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    str += Global.get_OracleErrorText(ex);
                }
                else
                {
                    MessageBox.Show(ex.Message, "Ошибка при удалении приглашения", System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    str += ex.Message;
                }

                Global.Logger.MessageError(str);
                Global.Logger.SetLastAction(EnumLogType.Error, "Ошибка при удалении приглашения");
            }
            catch (Exception ex)
            {
                // Other exceptions show their message to the user, but the log line gets only the
                // method tag.
                string str = @"<FormUnfinishedRegDriver::bDelete_Click> Ошибка при удалении ";
                MessageBox.Show(ex.Message, "Ошибка при удалении приглашения", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                Global.Logger.MessageError(str);
                Global.Logger.SetLastAction(EnumLogType.Error, "Ошибка при удалении приглашения");
            }
        }

        private void bFind_Click(object sender, EventArgs e)
        {
            // orgId is null unless the selected item is an Organization. The placeholder text is
            // passed on as no search text.
            var orgId = cbOrg.SelectedItem is Organization ? ((Organization)cbOrg.SelectedItem).Id : null;
            if (tbSearch.Text == "  Найти...")
                Search(null, orgId);
            else
                Search(tbSearch.Text, orgId);
        }

        private void dGV_Drivers_Click(object sender, EventArgs e)
        {
            // Delete is enabled only while a row and its cells are selected after the click.
            if (dGV_Drivers.SelectedCells.Count == 0 || dGV_Drivers.SelectedRows.Count == 0)
            {
                bDelete.Enabled = false;
                return;
            }

            bDelete.Enabled = true;
        }

        private void cbOrg_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the organization reapplies the current search text against the new
            // organization.
            var orgId = cbOrg.SelectedItem is Organization ? ((Organization)cbOrg.SelectedItem).Id : null;
            if (tbSearch.Text == "  Найти...")
                Search(null, orgId);
            else
                Search(tbSearch.Text, orgId);
        }

        private void tbSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the Return key starts a search; other keys just edit the text.
            if (e.KeyCode == Keys.Return)
            {
                var orgId = cbOrg.SelectedItem is Organization ? ((Organization)cbOrg.SelectedItem).Id : null;
                if (tbSearch.Text == "  Найти...")
                    Search(null, orgId);
                else
                    Search(tbSearch.Text,orgId);
            }
        }
    }
}

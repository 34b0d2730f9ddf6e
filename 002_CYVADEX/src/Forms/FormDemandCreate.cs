/*
 * A modal dialog that builds a demand from a fixed source organization to a destination
 * organization picked by city, then sends it as a PCCreateDemand command. The constructor stores
 * the caller's ids and Init fills the header strip and the city list. Init then calls the city
 * handler directly so the organization list matches the first city. The OK handler checks the
 * inputs and sends the command, and the callback stores the returned id in sDemandId, which
 * DemandId exposes. For every optional id, an empty string means it was not given.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

using CYVADEX.CYVADEXControls;

using _p = CYVADEX.Properties;

using _stor = cyvadex.core.Storages;
using cyvadex.core.Utils;
using _ts = cyvadex.core.Commands;
using cyvadex.core.Data;
using CYVADEX.ESTControls;
using _iface = cyvadex.core.Interfaces;
using _exc = cyvadex.core.Data.InternalException;

namespace CYVADEX.Forms
{
    public class FormDemandCreate : Form
    {
        /// <summary>
        /// Ids and text from the caller; an empty string means absent. When sOrgDstId is set, the
        /// city and organization lists are locked.
        /// </summary>
        private string sCityId = "";
        private string sOrganizationId = "";
        private string sOrderId = "";
        /// <summary>
        /// Set only by _json_PCCreateDemand_Callback; it stays empty until a send succeeds.
        /// </summary>
        private string sDemandId = "";

        private string sOrgDstId = "";
        private string sPrevDemandId = "";
        private string sOrderInfo = "";

        public FormDemandCreate(string _sCityId, string _sOrganizationId, string _sOrderId, string _sOrderInfo, string _sOrgDstId, string _sPrevDemandId)
        {
            // Must run before Init, which reads and resizes the designer controls.
            InitializeComponent();
            Icon = _p.Resources.cyvadex_taxi;
            sCityId = _sCityId;
            sOrganizationId = _sOrganizationId;
            sOrderId = _sOrderId;
            sOrderInfo = _sOrderInfo;

            sOrgDstId = _sOrgDstId;
            sPrevDemandId = _sPrevDemandId;
            Init();
        }

        private void Init()
        {
            if (sOrderInfo.Length == 0)
            {
                // The form shrinks by the panel height before the panel is zeroed. In the reverse
                // order the form would shrink by 0.
                Height -= (cPanel_OrderInfo.Height);
                cPanel_OrderInfo.Height = 0;

            }
            else
            {
                cLabel_OrderInfo.Text = LocalizationStrings.CommonStrings.ORDER + ": " + sOrderInfo;
            }

            // Builds the strip title. With both a previous demand and an order it is DEMAND_NEW
            // (DEMAND_BY_PREV, DEMAND_BY_ORDER); with neither it is DEMAND_NEW alone.
            cToolStrip1.Text = "";
            if (sPrevDemandId.Length != 0)
            {
                cToolStrip1.Text = LocalizationStrings.CommonStrings.DEMAND_BY_PREV;
            }
            if (sOrderId.Length != 0)
            {
                cToolStrip1.Text += ((cToolStrip1.Text.Length == 0) ? "" : ", ") + LocalizationStrings.CommonStrings.DEMAND_BY_ORDER;
            }
            cToolStrip1.Text = LocalizationStrings.CommonStrings.DEMAND_NEW + ((cToolStrip1.Text.Length == 0) ? "" : " (" + cToolStrip1.Text + ")");

            // The strip starts as [city combo, org combo]. Inserting at 0 gives [label, city,
            // org], so the second insert at 2 yields [label, city, label, org].
            cLabel _cLabel = new cLabel();
            _cLabel.Font = new Font(Font, FontStyle.Bold);
            _cLabel.BackColor = Color.Transparent;
            _cLabel.TextAlign = ContentAlignment.MiddleLeft;
            _cLabel.Text = LocalizationStrings.CommonStrings.CITY;
            cToolStrip1.Items.Insert(0, new ToolStripControlHost(_cLabel));

            _cLabel = new cLabel();
            _cLabel.Font = new Font(Font, FontStyle.Bold);
            _cLabel.BackColor = Color.Transparent;
            _cLabel.TextAlign = ContentAlignment.MiddleLeft;
            _cLabel.Text = LocalizationStrings.CommonStrings.ORGANIZATION;
            cToolStrip1.Items.Insert(2, new ToolStripControlHost(_cLabel));

            // The button handler casts this index to _ET_DemandPayDirection, so the item order
            // must match the enum. A demand tied to an order keeps the first direction.
            comboBox_PayDirection.SelectedIndex = 0;
            if (sOrderId.Length != 0)
            {
                comboBox_PayDirection.Enabled = false;
            }

            // Each header combo holds one entry, the source city or organization, and shows it
            // selected.
            City _city = _stor.ListAllowableCity.Get().Find(sCityId);
            toolStripComboBox_City.Items.Add(_city);
            toolStripComboBox_City.SelectedIndex = 0;

            Organization org = _stor.ListOrganization.Get().Find(sOrganizationId);
            toolStripComboBox_Org.Items.Add(org);
            toolStripComboBox_Org.SelectedIndex = 0;

            textBox_PaySum.Focus();

            comboBox_City.Items.Clear();

            // Collects the cities of auto organizations that work in the source city, or that
            // supervise or are supervised by the source organization. Contains keeps each city in
            // the list once.
            List<City> m_cityList = new List<City>();
            foreach (Organization item in _stor.ListOrganization.Get())
            {
                if (item.IsAuto && item.City != null)
                {
                    if (!m_cityList.Contains(item.City))
                    {
                        if (item.IsWorkingInThisCity(sCityId) ||
                            _stor.ListOrganization.IsSupervised(sOrganizationId, item.Id, false) ||
                            _stor.ListOrganization.IsSupervised(item.Id, sOrganizationId, false))
                        {
                            m_cityList.Add(item.City);
                        }


                    }
                }
            }

            m_cityList.Sort(City.CompareByName);
            comboBox_City.Enabled = m_cityList.Count > 1;

            foreach (City item in m_cityList)
            {
                int index = comboBox_City.Items.Add(item);
                // The source city is preselected if it is among the collected cities.
                if (item.Id == sCityId)
                {
                    comboBox_City.SelectedIndex = index;
                }
            }
            // The list can be changed only with two or more cities and no fixed destination.
            comboBox_City.Enabled = ((m_cityList.Count > 1) && (sOrgDstId.Length == 0));
            // A single city is selected automatically when the source city was not found in the
            // list.
            if ((comboBox_City.Items.Count == 1) && (comboBox_City.SelectedIndex == -1))
            {
                comboBox_City.SelectedIndex = 0;
            }
            // SelectionChangeCommitted fires only on user picks, not on setting SelectedIndex in
            // code. The handler is called here so the organization list is filled for the initial
            // city.
            comboBox_City_SelectionChangeCommitted(comboBox_City, EventArgs.Empty);
        }

        /// <summary>
        /// Returns null when nothing is selected or the item is not a City.
        /// </summary>
        private City City
        {
            get
            {
                if (comboBox_City.SelectedItem == null)
                    return null;
                else
                    return (comboBox_City.SelectedItem as City);
            }
        }

        private Organization Org
        {
            get
            {
                if (comboBox_Organization.SelectedItem == null)
                    return null;

                else
                    return (comboBox_Organization.SelectedItem as Organization);
            }
        }

        public string DemandId { get { return sDemandId; } }

        private void FormDemandCreate_KeyUp(object sender, KeyEventArgs e)
        {            
            // Masking with Keys.KeyCode drops modifier bits, so Shift+Esc also cancels. Setting
            // DialogResult closes a modal form.
            if ((e.KeyCode & Keys.KeyCode) == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Accepts only an exact List&lt;object&gt; and takes its first string element. For [null,
        /// 5, "a", "b"] the id is "a". Any other shape leaves sDemandId empty.
        /// </summary>
        private void _json_PCCreateDemand_Callback(object _obj)
        {
            sDemandId = "";
            if (_obj == null)
                return;
            if (_obj.GetType() != typeof(List<object>))
                return;

            foreach (object _o in _obj as List<object>)
            {
                if (_o == null)
                    continue;
                if (_o.GetType() != typeof(string))
                    continue;

                sDemandId = (string)_o;

                break;
            }         
        }

        /// <summary>
        /// Checks run in order: city, organization, then amount. Each failure focuses the field and
        /// returns with the dialog still open.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {            
            if (City == null)
            {
                comboBox_City.Focus();
                // An empty list is not dropped down: its empty pop-up would keep the input.
                comboBox_City.DroppedDown = comboBox_City.Items.Count > 0;
                return;
            }

            if (Org == null)
            {
                comboBox_Organization.Focus();
                // An empty list is not dropped down: its empty pop-up would keep the input.
                comboBox_Organization.DroppedDown = comboBox_Organization.Items.Count > 0;
                return;
            }

            decimal d;
            // Uses the current culture's number format. Text that does not parse, or a value of
            // zero, is rejected. Negative amounts pass both checks.
            if (!decimal.TryParse(textBox_PaySum.Text, out d))
            {
                textBox_PaySum.Focus();
                textBox_PaySum.SelectAll();
                return;
            }

            if (d == decimal.Zero)
            {
                textBox_PaySum.Focus();
                textBox_PaySum.SelectAll();
                return;
            }

            try
            {
                // Cleared before the send, so an id from an earlier attempt cannot survive a
                // failed one.
                sDemandId = "";

                _ts.PCCreateDemand _cmd = new _ts.PCCreateDemand();
                _cmd.OrgSrcId = sOrganizationId;
                _cmd.OrgDstId = Org.Id;
                _cmd.PayDirection = (_ET_DemandPayDirection)comboBox_PayDirection.SelectedIndex;
                _cmd.PaySum = d;
                if (sPrevDemandId.Length != 0)
                {
                    _cmd.PreviousDemandId = sPrevDemandId;
                }
                if (sOrderId.Length != 0)
                {
                    _cmd.OrderId = sOrderId;
                }
                if (textBox_Comments.Text.Length != 0)
                {
                    _cmd.Comments = textBox_Comments.Text;
                }
                 
                JsonCommandResult _json_res;
                // A non-zero return becomes an _exc carrying the negated code and the JSON result,
                // which sends control to the first catch.
                int ret = Global.Commander.action(_cmd, true, _json_PCCreateDemand_Callback, out _json_res);
                if (ret != 0)
                {
                    throw new _exc(-ret, _json_res);
                }

                // The dialog closes with OK only after the command returned 0.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }

            catch (_exc exc)
            {
                // Both catches leave the dialog open so the user can correct and resend. The box
                // title reuses the strip text.
                MessageBox.Show(this, LocalizationStrings.CommonStrings.DEMAND_ADD_ERROR + "\r\n" +
                    LocalizationStrings.CommonStrings.ERROR + ": " + Global.get_OracleErrorText(exc), cToolStrip1.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, LocalizationStrings.CommonStrings.DEMAND_ADD_ERROR + "\r\n" +
                LocalizationStrings.CommonStrings.ERROR + ": " + exc.Message, cToolStrip1.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Rebuilt from scratch on each city change. The source organization is left out, and auto
        /// organizations are kept if they work in the selected city. Organizations supervising or
        /// supervised by the source are also kept in any city.
        /// </summary>
        private void comboBox_City_SelectionChangeCommitted(object sender, EventArgs e)
        {
            comboBox_Organization.Items.Clear();

            if (City != null)
            {
                List<Organization> m_orgList = new List<Organization>();
                foreach (Organization item in _stor.ListOrganization.Get())
                {
                    if (item.Id != sOrganizationId)
                    {
                        if (item.IsAuto)
                        {
                            if (item.IsWorkingInThisCity(City.Id) ||
                                _stor.ListOrganization.IsSupervised(sOrganizationId, item.Id, false) ||
                                _stor.ListOrganization.IsSupervised(item.Id, sOrganizationId, false))
                            {

                                m_orgList.Add(item);
                            }
                        }
                    }
                }

                m_orgList.Sort(_stor.ListOrganization.CompareOrganization);
                comboBox_Organization.Enabled = m_orgList.Count > 1;

                foreach (Organization item in m_orgList)
                {
                    int index = comboBox_Organization.Items.Add(item);
                    // A fixed destination is preselected when it is present for this city.
                    if (sOrgDstId.Length != 0)
                    {
                        if (sOrgDstId == item.Id)
                        {
                            comboBox_Organization.SelectedIndex = index;
                        }
                    }
                }
                // A single candidate is selected automatically, but only when the caller fixed no
                // destination.
                if ((sOrgDstId.Length == 0) && (comboBox_Organization.SelectedIndex == -1) && (comboBox_Organization.Items.Count == 1))
                {
                    comboBox_Organization.SelectedIndex = 0;
                }
            }
            // The final enabled state depends only on whether the caller fixed a destination. It
            // also applies when no city is selected and the list stays empty.
            comboBox_Organization.Enabled = (sOrgDstId.Length == 0);
        }

        /// <summary>
        /// Shows "Name (SettlementName)", or "Name (CityName)" when there is no settlement. With
        /// neither, the default item text is kept.
        /// </summary>
        private void comboBox_Organization_Format(object sender, ListControlConvertEventArgs e)
        {
            if (e.ListItem == null)
                return;

            Organization org = (e.ListItem as Organization);
            if (org != null)
            {
                if ((org.City == null) && (string.IsNullOrEmpty(org.SettlementName)))
                    return;
                e.Value = org.Name + " (" + ((string.IsNullOrEmpty(org.SettlementName)) ? org.City?.CityName : org.SettlementName) + ")";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The panels are disposed explicitly, and only on this branch. components is
                // always created by InitializeComponent, so the branch runs on every disposing
                // call.
                cPanel1.Dispose();
                cPanel3.Dispose();
                cPanel_OrderInfo.Dispose();
                cToolStrip1.Dispose();

                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDemandCreate));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cPanel1 = new CYVADEX.ESTControls.cPanel();
            this.cPanel3 = new CYVADEX.ESTControls.cPanel();
            this.cLabel3 = new CYVADEX.ESTControls.cLabel();
            this.textBox_PaySum = new System.Windows.Forms.TextBox();
            this.cLabel5 = new CYVADEX.ESTControls.cLabel();
            this.textBox_Comments = new System.Windows.Forms.TextBox();
            this.cLabel4 = new CYVADEX.ESTControls.cLabel();
            this.comboBox_PayDirection = new System.Windows.Forms.ComboBox();
            this.comboBox_Organization = new System.Windows.Forms.ComboBox();
            this.cLabel2 = new CYVADEX.ESTControls.cLabel();
            this.comboBox_City = new System.Windows.Forms.ComboBox();
            this.cLabel1 = new CYVADEX.ESTControls.cLabel();
            this.button_OK = new CYVADEX.ESTControls.cButton();
            this.cPanel_OrderInfo = new CYVADEX.ESTControls.cPanel();
            this.cLabel_OrderInfo = new CYVADEX.ESTControls.cLabel();
            this.cToolStrip1 = new CYVADEX.ESTControls.cToolStrip();
            this.toolStripComboBox_City = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripComboBox_Org = new System.Windows.Forms.ToolStripComboBox();
            this.cPanel1.SuspendLayout();
            this.cPanel3.SuspendLayout();
            this.cPanel_OrderInfo.SuspendLayout();
            this.cToolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 50;
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 50;
            this.toolTip1.ReshowDelay = 10;
            this.toolTip1.ShowAlways = true;
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // cPanel1
            // 
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(205)))), ((int)(((byte)(211)))));
            this.cPanel1.Controls.Add(this.cPanel3);
            this.cPanel1.Controls.Add(this.cPanel_OrderInfo);
            this.cPanel1.Controls.Add(this.cToolStrip1);
            this.cPanel1.FrameStyle = CYVADEX.ESTControls.FrameStyle.InnerFrameWithToolStrip;
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.SkinStyle = CYVADEX.ESTControls._ET_SkinStyle.Day;
            this.toolTip1.SetToolTip(this.cPanel1, resources.GetString("cPanel1.ToolTip"));
            // 
            // cPanel3
            // 
            resources.ApplyResources(this.cPanel3, "cPanel3");
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(205)))), ((int)(((byte)(211)))));
            this.cPanel3.Controls.Add(this.cLabel3);
            this.cPanel3.Controls.Add(this.textBox_PaySum);
            this.cPanel3.Controls.Add(this.cLabel5);
            this.cPanel3.Controls.Add(this.textBox_Comments);
            this.cPanel3.Controls.Add(this.cLabel4);
            this.cPanel3.Controls.Add(this.comboBox_PayDirection);
            this.cPanel3.Controls.Add(this.comboBox_Organization);
            this.cPanel3.Controls.Add(this.cLabel2);
            this.cPanel3.Controls.Add(this.comboBox_City);
            this.cPanel3.Controls.Add(this.cLabel1);
            this.cPanel3.Controls.Add(this.button_OK);
            this.cPanel3.Name = "cPanel3";
            this.toolTip1.SetToolTip(this.cPanel3, resources.GetString("cPanel3.ToolTip"));
            // 
            // cLabel3
            // 
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.ForeBackColor = System.Drawing.SystemColors.Control;
            this.cLabel3.Name = "cLabel3";
            this.toolTip1.SetToolTip(this.cLabel3, resources.GetString("cLabel3.ToolTip"));
            // 
            // textBox_PaySum
            // 
            resources.ApplyResources(this.textBox_PaySum, "textBox_PaySum");
            this.textBox_PaySum.Name = "textBox_PaySum";
            this.toolTip1.SetToolTip(this.textBox_PaySum, resources.GetString("textBox_PaySum.ToolTip"));
            // 
            // cLabel5
            // 
            resources.ApplyResources(this.cLabel5, "cLabel5");
            this.cLabel5.ForeBackColor = System.Drawing.SystemColors.Control;
            this.cLabel5.Name = "cLabel5";
            this.toolTip1.SetToolTip(this.cLabel5, resources.GetString("cLabel5.ToolTip"));
            // 
            // textBox_Comments
            // 
            resources.ApplyResources(this.textBox_Comments, "textBox_Comments");
            this.textBox_Comments.Name = "textBox_Comments";
            this.toolTip1.SetToolTip(this.textBox_Comments, resources.GetString("textBox_Comments.ToolTip"));
            // 
            // cLabel4
            // 
            resources.ApplyResources(this.cLabel4, "cLabel4");
            this.cLabel4.ForeBackColor = System.Drawing.SystemColors.Control;
            this.cLabel4.Name = "cLabel4";
            this.toolTip1.SetToolTip(this.cLabel4, resources.GetString("cLabel4.ToolTip"));
            // 
            // comboBox_PayDirection
            // 
            resources.ApplyResources(this.comboBox_PayDirection, "comboBox_PayDirection");
            this.comboBox_PayDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PayDirection.FormattingEnabled = true;
            this.comboBox_PayDirection.Items.AddRange(new object[] {
            resources.GetString("comboBox_PayDirection.Items"),
            resources.GetString("comboBox_PayDirection.Items1")});
            this.comboBox_PayDirection.Name = "comboBox_PayDirection";
            this.toolTip1.SetToolTip(this.comboBox_PayDirection, resources.GetString("comboBox_PayDirection.ToolTip"));
            // 
            // comboBox_Organization
            // 
            resources.ApplyResources(this.comboBox_Organization, "comboBox_Organization");
            this.comboBox_Organization.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Organization.FormattingEnabled = true;
            this.comboBox_Organization.Name = "comboBox_Organization";
            this.toolTip1.SetToolTip(this.comboBox_Organization, resources.GetString("comboBox_Organization.ToolTip"));
            this.comboBox_Organization.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.comboBox_Organization_Format);
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.ForeBackColor = System.Drawing.SystemColors.Control;
            this.cLabel2.Name = "cLabel2";
            this.toolTip1.SetToolTip(this.cLabel2, resources.GetString("cLabel2.ToolTip"));
            // 
            // comboBox_City
            // 
            resources.ApplyResources(this.comboBox_City, "comboBox_City");
            this.comboBox_City.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_City.FormattingEnabled = true;
            this.comboBox_City.Name = "comboBox_City";
            this.toolTip1.SetToolTip(this.comboBox_City, resources.GetString("comboBox_City.ToolTip"));
            this.comboBox_City.SelectionChangeCommitted += new System.EventHandler(this.comboBox_City_SelectionChangeCommitted);
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.ForeBackColor = System.Drawing.SystemColors.Control;
            this.cLabel1.Name = "cLabel1";
            this.toolTip1.SetToolTip(this.cLabel1, resources.GetString("cLabel1.ToolTip"));
            // 
            // button_OK
            // 
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.Name = "button_OK";
            this.toolTip1.SetToolTip(this.button_OK, resources.GetString("button_OK.ToolTip"));
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // cPanel_OrderInfo
            // 
            resources.ApplyResources(this.cPanel_OrderInfo, "cPanel_OrderInfo");
            this.cPanel_OrderInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(205)))), ((int)(((byte)(211)))));
            this.cPanel_OrderInfo.Controls.Add(this.cLabel_OrderInfo);
            this.cPanel_OrderInfo.Name = "cPanel_OrderInfo";
            this.toolTip1.SetToolTip(this.cPanel_OrderInfo, resources.GetString("cPanel_OrderInfo.ToolTip"));
            // 
            // cLabel_OrderInfo
            // 
            resources.ApplyResources(this.cLabel_OrderInfo, "cLabel_OrderInfo");
            this.cLabel_OrderInfo.ForeBackColor = System.Drawing.SystemColors.Control;
            this.cLabel_OrderInfo.Name = "cLabel_OrderInfo";
            this.toolTip1.SetToolTip(this.cLabel_OrderInfo, resources.GetString("cLabel_OrderInfo.ToolTip"));
            // 
            // cToolStrip1
            // 
            resources.ApplyResources(this.cToolStrip1, "cToolStrip1");
            this.cToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.cToolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.cToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripComboBox_City,
            this.toolStripComboBox_Org});
            this.cToolStrip1.Name = "cToolStrip1";
            this.cToolStrip1.SkinStyle = CYVADEX.ESTControls._ET_SkinStyle.Day;
            this.toolTip1.SetToolTip(this.cToolStrip1, resources.GetString("cToolStrip1.ToolTip"));
            // 
            // toolStripComboBox_City
            // 
            resources.ApplyResources(this.toolStripComboBox_City, "toolStripComboBox_City");
            this.toolStripComboBox_City.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_City.Margin = new System.Windows.Forms.Padding(1, 0, 5, 0);
            this.toolStripComboBox_City.Name = "toolStripComboBox_City";
            // 
            // toolStripComboBox_Org
            // 
            resources.ApplyResources(this.toolStripComboBox_Org, "toolStripComboBox_Org");
            this.toolStripComboBox_Org.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_Org.Margin = new System.Windows.Forms.Padding(1, 0, 5, 0);
            this.toolStripComboBox_Org.Name = "toolStripComboBox_Org";
            // 
            // FormDemandCreate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDemandCreate";
            this.ShowInTaskbar = false;
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormDemandCreate_KeyUp);
            this.cPanel1.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            this.cPanel3.PerformLayout();
            this.cPanel_OrderInfo.ResumeLayout(false);
            this.cToolStrip1.ResumeLayout(false);
            this.cToolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Owns toolTip1, which is created with this container and disposed with it in Dispose.
        /// </summary>
        private IContainer components;
        private ToolTip toolTip1;
        private cPanel cPanel1;
        private cToolStrip cToolStrip1;
        private ToolStripComboBox toolStripComboBox_City;
        private ToolStripComboBox toolStripComboBox_Org;
        private TextBox textBox_Comments;
        private TextBox textBox_PaySum;
        private ComboBox comboBox_City;
        private ComboBox comboBox_Organization;
        private ComboBox comboBox_PayDirection;
        private cButton button_OK;
        private cLabel cLabel1;
        private cLabel cLabel5;
        private cLabel cLabel4;
        private cLabel cLabel3;
        private cLabel cLabel2;
        private cPanel cPanel3;
        private cPanel cPanel_OrderInfo;
        private cLabel cLabel_OrderInfo;
    }
}

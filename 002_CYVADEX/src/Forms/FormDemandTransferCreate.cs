/*
 * Shows a modal dialog that creates a demand from the given source organization to another
 * organization flagged IsAuto, for a chosen pay direction and sum. The constructor stores the ids,
 * and Init fills the header and the city list, then calls the city handler itself to fill the
 * organization list. The OK button checks the input and sends a PCCreateDemand command through
 * Global.Commander.action. The reply callback writes the new id into sDemandId, which callers read
 * through DemandId once the dialog closes with OK. Escape closes the dialog with Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CYVADEX.CYVADEXControls;
using cyvadex.core.Data;
using cyvadex.core.Commands;
using cyvadex.core.Utils;
using cyvadex.core.Storages;
using CYVADEX.ESTControls;

namespace CYVADEX.Forms
{
    public class FormDemandTransferCreate : Form
    {
        /// <summary>
        /// Each id field treats an empty string as "not given", and the code tests this with
        /// Length. A null argument would therefore throw in Init.
        /// </summary>
        String sCityId = "";
        String sOrganizationId = "";
        String sOrderId = "";
        String sDemandId = "";
        String sOrgDstId = "";
        /// <summary>
        /// When sPrevDemandId or sOrderId is not empty, it is copied into the command and adds a
        /// note to the header.
        /// </summary>
        String sPrevDemandId = "";
        String sOrderInfo = "";

        /// <summary>
        /// InitializeComponent must run before Init, because Init fills controls it creates. The
        /// fields must be assigned before Init, because Init reads them.
        /// </summary>
        public FormDemandTransferCreate(String _sCityId, String _sOrganizationId, String _sOrderId, String _sOrderInfo, String _sOrgDstId, String _sPrevDemandId)
        {
            InitializeComponent();
            Icon = global::CYVADEX.Properties.Resources.cyvadex_taxi;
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
            cToolStrip1.Text = "";
            // Builds the header title. With both a previous demand and an order, the title reads
            // DEMAND_NEW + " (" + DEMAND_BY_PREV + ", " + DEMAND_BY_ORDER + ")". With neither, it
            // reads just DEMAND_NEW.
            if (sPrevDemandId.Length > 0)
            {
                cToolStrip1.Text = LocalizationStrings.CommonStrings.DEMAND_BY_PREV;
            }
            if (sOrderId.Length > 0)
            {
                cToolStrip1.Text += (cToolStrip1.Text.Length == 0 ? "" : ", ") + LocalizationStrings.CommonStrings.DEMAND_BY_ORDER;
            }
            cToolStrip1.Text = LocalizationStrings.CommonStrings.DEMAND_NEW + (cToolStrip1.Text.Length == 0 ? "" : " (" + cToolStrip1.Text + ")");

            cLabel cl;
            cl = new cLabel() { Font = new Font(Font, FontStyle.Bold), BackColor = Color.Transparent, TextAlign = ContentAlignment.MiddleLeft, Text = LocalizationStrings.CommonStrings.CITY };
            // The strip starts as [cityCombo, orgCombo]. Inserting at 0 gives [label, cityCombo,
            // orgCombo], so the second insert at index 2 places the organization label just before
            // orgCombo.
            cToolStrip1.Items.Insert(0, new ToolStripControlHost(cl));
            cl = new cLabel() { Font = new Font(Font, FontStyle.Bold), BackColor = Color.Transparent, TextAlign = ContentAlignment.MiddleLeft, Text = LocalizationStrings.CommonStrings.ORGANIZATION };
            cToolStrip1.Items.Insert(2, new ToolStripControlHost(cl));

            // Index 0 is the default direction. When an order is given, the direction is locked at
            // that default.
            comboBox_PayDirection.SelectedIndex = 0;
            if (sOrderId.Length > 0)
            {
                comboBox_PayDirection.Enabled = false;
            }

            // These strip combos each hold one item and show the source city and organization.
            City city0 = ListAllowableCity.Get().Find(sCityId);
            toolStripComboBox_City.Items.Add(city0);
            toolStripComboBox_City.SelectedIndex = 0;
            Organization org0 = ListOrganization.Get().Find(sOrganizationId);
            toolStripComboBox_Org.Items.Add(org0);
            toolStripComboBox_Org.SelectedIndex = 0;

            textBox_PaySum.Focus();

            //
            //  Заполняем выпадающий список Городов городами авто-организаций (cList.IsAuto), если:
            //          Организация работает в текущем городе или
            //          Текущая организация контролирует эту организацию или
            //          Эта организация контролирует текущую организацию
            //

            comboBox_City.Items.Clear();
            // Contains skips a city that several organizations share, so each city is listed once.
            List<City> cities = new List<City>();
            foreach (Organization org in ListOrganization.Get())
            {
                if (org.IsAuto)
                {
                    if ((org.City != null) && !cities.Contains(org.City))
                    {
                        if (org.IsWorkingInThisCity(sCityId) || 
                            ListOrganization.IsSupervised(sOrganizationId, org.Id) || 
                            ListOrganization.IsSupervised(org.Id, sOrganizationId))
                        {
                            cities.Add(org.City);
                        }
                    }
                }
            }
            cities.Sort(City.CompareByName);
            comboBox_City.Enabled = (cities.Count > 1);

            foreach (City city in cities)
            {
                int iCity = comboBox_City.Items.Add(city);
                if (city.Id == sCityId)
                {
                    comboBox_City.SelectedIndex = iCity;
                }
            }
            // This line sets the final enabled state. The user may pick a city only when there is
            // more than one and no destination organization was preset.
            comboBox_City.Enabled = ((cities.Count > 1) && sOrgDstId.Length == 0);

            // If there is exactly one city but none matched sCityId, that city is selected anyway.
            if (comboBox_City.Items.Count == 1 && comboBox_City.SelectedIndex == -1)
            {
                comboBox_City.SelectedIndex = 0;
            }

            // SelectionChangeCommitted is raised only by user action, not by setting SelectedIndex
            // in code. The handler is called here so the organization list matches the initial
            // city.
            comboBox_City_SelectionChangeCommitted(comboBox_City, EventArgs.Empty);
        }

        /// <summary>
        /// Returns null while no city is selected. button_OK_Click uses this to reject the input.
        /// </summary>
        private City City
        {
            get { return ((comboBox_City.SelectedItem == null) ? null : (City)comboBox_City.SelectedItem); }
        }

        private Organization Org
        {
            get { return ((comboBox_Organization.SelectedItem == null) ? null : (Organization)comboBox_Organization.SelectedItem); }
        }

        public String DemandId
        {
            get { return sDemandId; }
        }

        /// <summary>
        /// KeyPreview is set on the form, so Escape reaches this handler even when a child control
        /// has focus.
        /// </summary>
        private void FormDemandTransferCreate_KeyUp(object sender, KeyEventArgs e)
        {
            // Masking with Keys.KeyCode strips modifier flags, so Shift+Escape also cancels.
            if ((e.KeyCode & Keys.KeyCode) == Keys.Escape)
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Runs as the command's reply callback. It clears sDemandId, then accepts only an object
        /// whose exact type is List&lt;Object&gt;. It keeps the first element that is a String; for
        /// [null, 5, "123", "456"] the result is "123". Any other reply leaves sDemandId empty.
        /// </summary>
        private void _json_PCCreateDemand_Callback(Object _obj)
        {
            sDemandId = "";

            if (_obj == null)
            {
                return;
            }

            if (_obj.GetType() != typeof(List<Object>))
            {
                return;
            }

            foreach (Object _objElt in (List<Object>)_obj)
            {
                if (_objElt == null)
                {
                    continue;
                }

                if (_objElt.GetType() != typeof(String))
                {
                    continue;
                }

                sDemandId = (String)_objElt;
                return;
            }
        }

        /// <summary>
        /// Checks the inputs in order: city, then organization, then sum. The first missing value
        /// gets focus, and the method returns without sending anything.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            //
            //  Проверяем данные диалога
            //      Город
            //      Организация
            //      Сумма (десятичное и не нулевое) 
            //

            if (City == null)
            {
                comboBox_City.Focus();
                comboBox_City.DroppedDown = true;
                return;
            }

            if (Org == null)
            {
                comboBox_Organization.Focus();
                comboBox_Organization.DroppedDown = true;
                return;
            }

            Decimal dPaySum;
            // The parse uses the current culture. Only text that fails to parse, and zero, are
            // rejected; a negative sum passes this check.
            if (!Decimal.TryParse(textBox_PaySum.Text, out dPaySum) || (dPaySum == Decimal.Zero))
            {
                textBox_PaySum.Focus();
                textBox_PaySum.SelectAll();
                return;
            }

            try
            {
                sDemandId = "";
                PCCreateDemand cmd = new PCCreateDemand()
                {
                    OrgSrcId = sOrganizationId,
                    OrgDstId = Org.Id,
                    PayDirection = (_ET_DemandPayDirection)(comboBox_PayDirection.SelectedIndex),
                    PaySum = dPaySum
                };

                if (sPrevDemandId.Length > 0)
                {
                    cmd.PreviousDemandId = sPrevDemandId;
                }

                if (sOrderId.Length > 0)
                {
                    cmd.OrderId = sOrderId;
                }

                JsonCommandResult _res;
                // A non-zero err becomes an InternalException with the sign flipped. The catch
                // below shows an error message and the dialog stays open. Setting DialogResult to
                // OK closes the modal dialog, even if the callback found no id.
                int err = Global.Commander.action(cmd, true, _json_PCCreateDemand_Callback, out _res);
                if (err != 0)
                    throw new InternalException(-err, _res);

                DialogResult = DialogResult.OK;
            }
            catch (InternalException ie)
            {
                // The error text comes from Global.get_OracleErrorText, and the message box
                // caption reuses the header title.
                MessageBox.Show(this,
                    LocalizationStrings.CommonStrings.DEMAND_ADD_ERROR + "\r\n" +
                    LocalizationStrings.CommonStrings.ERROR + ": " + Global.get_OracleErrorText(ie),
                    cToolStrip1.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this,
                    LocalizationStrings.CommonStrings.DEMAND_ADD_ERROR + "\r\n" + 
                    LocalizationStrings.CommonStrings.ERROR + ": " + ex.Message,
                    cToolStrip1.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Rebuilds the organization list for the selected city. It uses the same filter as the
        /// city list in Init, with the chosen city in place of sCityId, and always leaves out the
        /// source organization itself.
        /// </summary>
        private void comboBox_City_SelectionChangeCommitted(object sender, EventArgs e)
        {
            comboBox_Organization.Items.Clear();

            if (City != null)
            {
                List<Organization> organizations = new List<Organization>();
                foreach (Organization org in ListOrganization.Get())
                {
                    if (org.Id == sOrganizationId)
                    {
                        continue;
                    }

                    if (org.IsAuto)
                    {
                        if (org.IsWorkingInThisCity(City.Id) ||
                            ListOrganization.IsSupervised(sOrganizationId, org.Id) ||
                            ListOrganization.IsSupervised(org.Id, sOrganizationId))
                        {
                            organizations.Add(org);
                        }
                    }
                }
                organizations.Sort(ListOrganization.CompareOrganization);
                comboBox_Organization.Enabled = (organizations.Count > 1);

                foreach (Organization org in organizations)
                {
                    int iOrg = comboBox_Organization.Items.Add(org);
                    // A preset destination is selected only if it is among the filtered
                    // organizations. Otherwise nothing is selected, and OK will reject the input.
                    if (sOrgDstId.Length > 0)
                    {
                        if (sOrgDstId == org.Id)
                        {
                            comboBox_Organization.SelectedIndex = iOrg;
                        }
                    }
                }
                // With no preset and exactly one candidate, that candidate is selected
                // automatically.
                if (sOrgDstId.Length == 0 && comboBox_Organization.SelectedIndex == -1 && comboBox_Organization.Items.Count == 1)
                {
                    comboBox_Organization.SelectedIndex = 0;
                }
            }

            // This overrides the count-based Enabled set above. The combo is locked whenever a
            // destination is preset, and enabled otherwise, even when no city is selected.
            comboBox_Organization.Enabled = sOrgDstId.Length == 0;
        }

        /// <summary>
        /// The panels and the tool strip are disposed by hand before components, and only when
        /// components exists.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    cPanel1.Dispose();
                    cPanel3.Dispose();
                    cToolStrip1.Dispose();

                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// This designer layout wires three handlers: the city combo's SelectionChangeCommitted,
        /// the OK button's Click and the form's KeyUp. It loads the two pay-direction items from
        /// the resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDemandTransferCreate));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cPanel1 = new CYVADEX.ESTControls.cPanel();
            this.cPanel3 = new CYVADEX.ESTControls.cPanel();
            this.cLabel3 = new CYVADEX.ESTControls.cLabel();
            this.textBox_PaySum = new System.Windows.Forms.TextBox();
            this.cLabel5 = new CYVADEX.ESTControls.cLabel();
            this.cLabel4 = new CYVADEX.ESTControls.cLabel();
            this.comboBox_PayDirection = new System.Windows.Forms.ComboBox();
            this.comboBox_Organization = new System.Windows.Forms.ComboBox();
            this.cLabel2 = new CYVADEX.ESTControls.cLabel();
            this.comboBox_City = new System.Windows.Forms.ComboBox();
            this.button_OK = new CYVADEX.ESTControls.cButton();
            this.cToolStrip1 = new CYVADEX.ESTControls.cToolStrip();
            this.toolStripComboBox_City = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripComboBox_Org = new System.Windows.Forms.ToolStripComboBox();
            this.cPanel1.SuspendLayout();
            this.cPanel3.SuspendLayout();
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
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(205)))), ((int)(((byte)(211)))));
            this.cPanel1.Controls.Add(this.cPanel3);
            this.cPanel1.Controls.Add(this.cToolStrip1);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.FrameStyle = CYVADEX.ESTControls.FrameStyle.InnerFrameWithToolStrip;
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.SkinStyle = CYVADEX.ESTControls._ET_SkinStyle.Day;
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(205)))), ((int)(((byte)(211)))));
            this.cPanel3.Controls.Add(this.cLabel3);
            this.cPanel3.Controls.Add(this.textBox_PaySum);
            this.cPanel3.Controls.Add(this.cLabel5);
            this.cPanel3.Controls.Add(this.cLabel4);
            this.cPanel3.Controls.Add(this.comboBox_PayDirection);
            this.cPanel3.Controls.Add(this.comboBox_Organization);
            this.cPanel3.Controls.Add(this.cLabel2);
            this.cPanel3.Controls.Add(this.comboBox_City);
            this.cPanel3.Controls.Add(this.button_OK);
            resources.ApplyResources(this.cPanel3, "cPanel3");
            this.cPanel3.Name = "cPanel3";
            // 
            // cLabel3
            // 
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.ForeBackColor = System.Drawing.SystemColors.Control;
            this.cLabel3.Name = "cLabel3";
            // 
            // textBox_PaySum
            // 
            resources.ApplyResources(this.textBox_PaySum, "textBox_PaySum");
            this.textBox_PaySum.Name = "textBox_PaySum";
            // 
            // cLabel5
            // 
            resources.ApplyResources(this.cLabel5, "cLabel5");
            this.cLabel5.ForeBackColor = System.Drawing.SystemColors.Control;
            this.cLabel5.Name = "cLabel5";
            // 
            // cLabel4
            // 
            resources.ApplyResources(this.cLabel4, "cLabel4");
            this.cLabel4.ForeBackColor = System.Drawing.SystemColors.Control;
            this.cLabel4.Name = "cLabel4";
            // 
            // comboBox_PayDirection
            // 
            this.comboBox_PayDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PayDirection.FormattingEnabled = true;
            this.comboBox_PayDirection.Items.AddRange(new object[] {
            resources.GetString("comboBox_PayDirection.Items"),
            resources.GetString("comboBox_PayDirection.Items1")});
            resources.ApplyResources(this.comboBox_PayDirection, "comboBox_PayDirection");
            this.comboBox_PayDirection.Name = "comboBox_PayDirection";
            // 
            // comboBox_Organization
            // 
            this.comboBox_Organization.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Organization.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_Organization, "comboBox_Organization");
            this.comboBox_Organization.Name = "comboBox_Organization";
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.ForeBackColor = System.Drawing.SystemColors.Control;
            this.cLabel2.Name = "cLabel2";
            // 
            // comboBox_City
            // 
            this.comboBox_City.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_City.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_City, "comboBox_City");
            this.comboBox_City.Name = "comboBox_City";
            this.comboBox_City.SelectionChangeCommitted += new System.EventHandler(this.comboBox_City_SelectionChangeCommitted);
            // 
            // button_OK
            // 
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.Name = "button_OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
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
            // 
            // toolStripComboBox_City
            // 
            this.toolStripComboBox_City.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.toolStripComboBox_City, "toolStripComboBox_City");
            this.toolStripComboBox_City.Margin = new System.Windows.Forms.Padding(1, 0, 5, 0);
            this.toolStripComboBox_City.Name = "toolStripComboBox_City";
            // 
            // toolStripComboBox_Org
            // 
            this.toolStripComboBox_Org.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.toolStripComboBox_Org, "toolStripComboBox_Org");
            this.toolStripComboBox_Org.Margin = new System.Windows.Forms.Padding(1, 0, 5, 0);
            this.toolStripComboBox_Org.Name = "toolStripComboBox_Org";
            // 
            // FormDemandTransferCreate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDemandTransferCreate";
            this.ShowInTaskbar = false;
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormDemandTransferCreate_KeyUp);
            this.cPanel1.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            this.cPanel3.PerformLayout();
            this.cToolStrip1.ResumeLayout(false);
            this.cToolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Holds the tool tip. Disposing it disposes the tool tip too.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip1;
        private cPanel cPanel1;
        private cToolStrip cToolStrip1;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox_City;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox_Org;
        private System.Windows.Forms.TextBox textBox_PaySum;
        private System.Windows.Forms.ComboBox comboBox_City;
        private System.Windows.Forms.ComboBox comboBox_Organization;
        private System.Windows.Forms.ComboBox comboBox_PayDirection;
        private cButton button_OK;
        private cLabel cLabel5;
        private cLabel cLabel4;
        private cLabel cLabel3;
        private cLabel cLabel2;
        private cPanel cPanel3;
    }
}

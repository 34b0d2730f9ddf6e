/*
 * Collects a mobile number and an alias for a new PDA profile and resolves the number to a phone
 * id on the server. Init loads the cell phone patterns for the organization's town and city into
 * the masked box. Each text change converts the input to its stored form and looks for an existing
 * phone with PCGetPhone. If none came back, it creates one with PCSetPhone. Both callbacks write
 * the id into sPhoneId. OK is enabled only while an id is held, and PhoneId and PDAProfileAlias
 * hand the results to the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using CYVADEX.CYVADEXControls;
using DevComponents.DotNetBar;

namespace CYVADEX.Forms
{
    public class FormPDAProfileCreate : Form
    {
        #region = Private Variables =

        /// <summary>
        /// May be null; empty strings then stand in for the town and city ids in pattern loading
        /// and number conversion.
        /// </summary>
        private Organization stOrganization = null;
        /// <summary>
        /// Only cleared in Dispose.
        /// </summary>
        private OrderPhone stPhone = new OrderPhone();
        /// <summary>
        /// Shared by the text handler and both callbacks. An empty value means no resolved phone,
        /// which keeps OK disabled.
        /// </summary>
        private string sPhoneId = "";

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip1;
        private CYVADEX.ESTControls.cPanel cPanel1;
        private CYVADEX.ESTControls.cToolStrip cToolStrip1;
        private CYVADEX.ESTControls.cButton button_OK;
        private CYVADEX.ESTControls.cLabel cLabel1;
        private CYVADEX.ESTControls.cLabel cLabel2;
        private System.Windows.Forms.TextBox textBox_PDAProfileAlias;
        private CYVADEX.ESTControls.cButton cButton_Cancel;
        private CYVADEX.ESTControls.EST_TextBox CYVADEX_TB_PhoneMobile;

        #endregion
     
        public FormPDAProfileCreate(Organization _stOrganization)
        {
            InitializeComponent();
            this.Icon = CYVADEX.Properties.Resources.cyvadex_taxi;
            stOrganization = _stOrganization;
            Init();
            CheckButtonOK();
        }

        private void Init()
        {
            // ### Phone
            CYVADEX_TB_PhoneMobile.PhList = cyvadex.core.Storages.ListPhoneNumberPattern.getList(EnumPhoneType.Cell,
                stOrganization == null ? "": stOrganization.TownId,
                stOrganization == null ? "" : stOrganization.CityId);
            CYVADEX_TB_PhoneMobile.PhList.Sort(new PhonePatternComparer());
            CYVADEX_TB_PhoneMobile.TextChanged += CYVADEX_TB_PhoneMobile_TextChanged;
        }

        #region = Callbacks =

        private void _json_PCSetPhone_CallBack(object _obj)
        {
            // Accepts only a List<object>; anything else leaves sPhoneId as it was. The first
            // string in the list is taken as the created phone's id and the rest is ignored.
            if (_obj == null ||
                _obj.GetType() != typeof(List<object>))
                return;

            foreach (object oObject in (List<object>)_obj)
            {
                if (oObject != null && oObject.GetType() == typeof(string))
                {
                    sPhoneId = (string)oObject;
                    return;
                }
            }
        }
        private void _json_PCGetPhone_CallBack(object _obj)
        {
            if (_obj == null ||
                _obj.GetType() != typeof(List<object>))
                return;

            // No early exit: if the list holds several Phone or PhoneNumber items, the id of the
            // last one wins.
            foreach (object oObject in (List<object>)_obj)
            {
                if (oObject is Phone)
                    sPhoneId = ((Phone)oObject).Id;
                if (oObject is PhoneNumber)
                    sPhoneId = ((PhoneNumber)oObject).PhoneId;
            }
        }

        #endregion

        #region = Events =

        private void CYVADEX_TB_PhoneMobile_TextChanged(object sender, EventArgs e)
        {
            try
            {
                PhoneNumberPattern stPNP;
                // stPNP receives the matched pattern. A null or non-cell pattern means the text is
                // not a usable mobile number, so the id is cleared instead.
                string sNumber = cyvadex.core.Storages.ListPhoneNumberPattern.convert_PatternToDB(CYVADEX_TB_PhoneMobile.Text, stOrganization == null ? "" : stOrganization.CityId, stOrganization, out stPNP);
                if (stPNP != null &&
                    stPNP.PhoneType == EnumPhoneType.Cell)
                {
                    cyvadex.core.Commands.PCGetPhone stGetPhone = new cyvadex.core.Commands.PCGetPhone
                    {
                        PhoneNumber = sNumber
                    };
                    cyvadex.core.Data.JsonCommandResult stJsonCommandResult;
                    // Cleared before the request, so an empty id once action returns is read as
                    // "no existing phone" and leads to creating one.
                    sPhoneId = "";
                    int iRes = cyvadex.core.Utils.Global.Commander.action(stGetPhone, true, _json_PCGetPhone_CallBack, out stJsonCommandResult);
                    // A non-zero result is negated into an InternalException. The empty catch
                    // below swallows it, so a failed request only leaves whatever id is held, and
                    // OK follows that id.
                    if (iRes != 0)
                        throw new cyvadex.core.Data.InternalException(-iRes, stJsonCommandResult);

                    // Reached only when the lookup left sPhoneId empty. PCSetPhone registers the
                    // converted number, and its callback supplies the new id.
                    if (sPhoneId.Length == 0)
                    {
                        cyvadex.core.Commands.PCSetPhone stSetPhone = new cyvadex.core.Commands.PCSetPhone
                        {
                            PhoneNumber = new PhoneNumber
                            {
                                Number = sNumber
                            }
                        };

                        sPhoneId = "";
                        iRes = cyvadex.core.Utils.Global.Commander.action(stSetPhone, true, _json_PCSetPhone_CallBack, out stJsonCommandResult);
                        if (iRes != 0)
                            throw new cyvadex.core.Data.InternalException(-iRes, stJsonCommandResult);
                    }
                }
                else
                    sPhoneId = "";
            }
            catch
            { }

            // Runs after a swallowed exception as well, so OK always reflects the current id.
            CheckButtonOK();
        }

        #endregion

        #region = Public part =

        public string PhoneId
        {
            get
            {
                return sPhoneId;
            }
        }

        public string PDAProfileAlias
        {
            get
            {
                return textBox_PDAProfileAlias.Text;
            }
        }

        #endregion

        #region = Check controls =

        /// <summary>
        /// Enabled exactly when sPhoneId is non-empty; the alias text plays no part.
        /// </summary>
        private void CheckButtonOK()
        {
            // ### OK
            button_OK.Enabled = sPhoneId.Length > 0;
        }

        #endregion

        #region = Key events =

        /// <summary>
        /// Relies on KeyPreview being set in InitializeComponent. Masking with Keys.KeyCode drops
        /// modifier bits, so Shift+Escape also cancels.
        /// </summary>
        private void FormPDAProfileCreate_KeyUp(object sender, KeyEventArgs e)
        {
            // ### исполняется всегда, независимо от фокуса
            if ((e.KeyCode & Keys.KeyCode) == Keys.Escape)
                this.DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region = button events =

        private void button_OK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void cButton_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region = OnClosing procedures =

        /// <summary>
        /// Besides the designer container, the tool strip and panel are disposed explicitly here
        /// and stPhone is released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                if (stPhone != null)
                    stPhone = null;

                if (cToolStrip1 != null)
                    cToolStrip1.Dispose();
                if (cPanel1 != null)
                    cPanel1.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// KeyPreview is turned on and KeyUp is wired here, so Escape reaches
        /// FormPDAProfileCreate_KeyUp whichever control has focus.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPDAProfileCreate));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cPanel1 = new CYVADEX.ESTControls.cPanel();
            this.CYVADEX_TB_PhoneMobile = new CYVADEX.ESTControls.EST_TextBox();
            this.cButton_Cancel = new CYVADEX.ESTControls.cButton();
            this.textBox_PDAProfileAlias = new System.Windows.Forms.TextBox();
            this.button_OK = new CYVADEX.ESTControls.cButton();
            this.cLabel1 = new CYVADEX.ESTControls.cLabel();
            this.cToolStrip1 = new CYVADEX.ESTControls.cToolStrip();
            this.cLabel2 = new CYVADEX.ESTControls.cLabel();
            this.cPanel1.SuspendLayout();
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
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(196, 205, 211);
            this.cPanel1.Controls.Add(this.CYVADEX_TB_PhoneMobile);
            this.cPanel1.Controls.Add(this.cButton_Cancel);
            this.cPanel1.Controls.Add(this.textBox_PDAProfileAlias);
            this.cPanel1.Controls.Add(this.button_OK);
            this.cPanel1.Controls.Add(this.cLabel1);
            this.cPanel1.Controls.Add(this.cToolStrip1);
            this.cPanel1.Controls.Add(this.cLabel2);
            this.cPanel1.FrameStyle = CYVADEX.ESTControls.FrameStyle.InnerFrameWithToolStrip;
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.SkinStyle = CYVADEX.ESTControls._ET_SkinStyle.Day;
            this.toolTip1.SetToolTip(this.cPanel1, resources.GetString("cPanel1.ToolTip"));
            // 
            // CYVADEX_TB_PhoneMobile
            // 
            resources.ApplyResources(this.CYVADEX_TB_PhoneMobile, "CYVADEX_TB_PhoneMobile");
            this.CYVADEX_TB_PhoneMobile.BackColor = System.Drawing.SystemColors.Window;
            this.CYVADEX_TB_PhoneMobile.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.CYVADEX_TB_PhoneMobile.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.CYVADEX_TB_PhoneMobile.Name = "CYVADEX_TB_PhoneMobile";
            this.CYVADEX_TB_PhoneMobile.PhList = null;
            this.CYVADEX_TB_PhoneMobile.PhListCurrent = null;
            this.CYVADEX_TB_PhoneMobile.RxList = null;
            this.CYVADEX_TB_PhoneMobile.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            this.CYVADEX_TB_PhoneMobile.TextOrigin = "";
            this.toolTip1.SetToolTip(this.CYVADEX_TB_PhoneMobile, resources.GetString("CYVADEX_TB_PhoneMobile.ToolTip"));
            // 
            // cButton_Cancel
            // 
            resources.ApplyResources(this.cButton_Cancel, "cButton_Cancel");
            this.cButton_Cancel.Name = "cButton_Cancel";
            this.toolTip1.SetToolTip(this.cButton_Cancel, resources.GetString("cButton_Cancel.ToolTip"));
            this.cButton_Cancel.UseVisualStyleBackColor = true;
            this.cButton_Cancel.Click += new System.EventHandler(this.cButton_Cancel_Click);
            // 
            // textBox_PDAProfileAlias
            // 
            resources.ApplyResources(this.textBox_PDAProfileAlias, "textBox_PDAProfileAlias");
            this.textBox_PDAProfileAlias.Name = "textBox_PDAProfileAlias";
            this.toolTip1.SetToolTip(this.textBox_PDAProfileAlias, resources.GetString("textBox_PDAProfileAlias.ToolTip"));
            // 
            // button_OK
            // 
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.Name = "button_OK";
            this.toolTip1.SetToolTip(this.button_OK, resources.GetString("button_OK.ToolTip"));
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.ForeBackColor = System.Drawing.SystemColors.Control;
            this.cLabel1.Name = "cLabel1";
            this.toolTip1.SetToolTip(this.cLabel1, resources.GetString("cLabel1.ToolTip"));
            // 
            // cToolStrip1
            // 
            resources.ApplyResources(this.cToolStrip1, "cToolStrip1");
            this.cToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.cToolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.cToolStrip1.Name = "cToolStrip1";
            this.cToolStrip1.SkinStyle = CYVADEX.ESTControls._ET_SkinStyle.Day;
            this.toolTip1.SetToolTip(this.cToolStrip1, resources.GetString("cToolStrip1.ToolTip"));
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.ForeBackColor = System.Drawing.SystemColors.Control;
            this.cLabel2.Name = "cLabel2";
            this.toolTip1.SetToolTip(this.cLabel2, resources.GetString("cLabel2.ToolTip"));
            // 
            // FormPDAProfileCreate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPDAProfileCreate";
            this.ShowInTaskbar = false;
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormPDAProfileCreate_KeyUp);
            this.cPanel1.ResumeLayout(false);
            this.cPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

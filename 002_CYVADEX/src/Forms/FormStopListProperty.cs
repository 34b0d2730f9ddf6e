/*
 * A modal dialog that edits the phone of a stop-list entry. It changes the caller's `_ST_StopList`
 * object in place and keeps a snapshot taken at construction. The masked phone box offers
 * city-type phone patterns for the entry's organization. When the mask fills or Enter is pressed,
 * the typed text is converted to its database form. A changed city number is looked up and its id
 * and number are written into the entry. After each such step the OK button's state is recomputed,
 * so OK is available only for a complete, changed city phone.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.Editors;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using CYVADEX.Core;
using CYVADEX.CYVADEXControls;
using CYVADEX.UserControls;
using CYVADEX.ESTControls;

namespace CYVADEX.Forms
{
    public class FormStopListProperty : Office2007Form
    {
        /// <summary>
        /// The caller's object itself; the handlers write the chosen phone into it as soon as it is
        /// recognised, before OK is pressed.
        /// </summary>
        private readonly _ST_StopList stStopList;
        private System.ComponentModel.IContainer components;
        private ButtonX buttonX_OK;
        private ButtonX buttonX_Cancel;
        private EST_TextBox CYVADEX_tB_PhoneNum;
        private LabelX labelX3;
        /// <summary>
        /// Snapshot of the entry as it arrived, compared against the edited object to keep OK
        /// disabled until something differs.
        /// </summary>
        private readonly _ST_StopList stStopListOrig = new _ST_StopList();

        public FormStopListProperty(_ST_StopList _stStopList)
        {
            stStopList = _stStopList;
            // Copied before the controls are built so every later comparison sees the pre-edit
            // state.
            stStopListOrig.CopyOf(_stStopList);

            RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(this, eOffice2007ColorScheme.Blue);
            InitializeComponent();
            // Must follow InitializeComponent, since it wires handlers onto controls created
            // there.
            InitControls();
        }

        private void InitControls()
        {
            CYVADEX_tB_PhoneNum.Tag = new EST_ObjectTag(_ET_OrderComponents.Phone);
            CYVADEX_tB_PhoneNum.KeyDown += CYVADEX_tB_PhoneNum_KeyDown;
            CYVADEX_tB_PhoneNum.evChoiceComplete += CYVADEX_tB_PhoneNum_evChoiceComplete;
            CYVADEX_tB_PhoneNum.TextChanged += CYVADEX_tB_PhoneNum_TextChanged;
            // Получение только телефонов

            CYVADEX_tB_PhoneNum.PhList = ListPhoneNumberPattern.getList(
                                                                    EnumPhoneType.City,
                                                                    stStopList.Organization == null
                                                                        ? ""
                                                                        : stStopList.Organization.TownId,
                                                                    stStopList.Organization == null
                                                                        ? ""
                                                                        : stStopList.Organization.CityId
                );
            // Sorts the offered patterns with PhonePatternComparer before the box is used.
            CYVADEX_tB_PhoneNum.PhList.Sort(new PhonePatternComparer());
            CYVADEX_tB_PhoneNum.Focus();
            CYVADEX_tB_PhoneNum.TabIndex = 1;
            // Sets OK's initial state from the entry as passed in, before any typing.
            CheckButtonX_OK();
        }

        private void CheckButtonX_OK()
        {
            PhoneNumberPattern phoneNumberPattern;

            // The stored number is in the database form, so its pattern is found the way the
            // database form is read back.
            ListPhoneNumberPattern.convert_DBToPattern(stStopList.PhoneNumber,
                stStopList.Organization == null ? "" : stStopList.Organization.CityId, stStopList.Organization,
                out phoneNumberPattern);

            // All conditions must hold: the mask is complete, the stored number maps back to a
            // city pattern, a phone id is set, and the entry no longer equals the snapshot.
            // Retyping the original number leaves the entry equal to the snapshot, so OK stays
            // off.
            buttonX_OK.Enabled = CYVADEX_tB_PhoneNum.MaskCompleted
                                 && phoneNumberPattern != null
                                 && phoneNumberPattern.PhoneType == EnumPhoneType.City
                                 && stStopList.PhoneId.Length > 0
                                 && !stStopListOrig.Equals(stStopList);
        }


        private void FormStopListProperty_KeyUp(object
                                                    sender,
                                                KeyEventArgs
                                                    e)
        {
            // Enter moves focus to the next tab stop and Shift+Enter to the previous one, wrapping
            // at either end.
            if ((e.KeyCode & Keys.KeyCode) == Keys.Return) this.SelectNextControl(this.ActiveControl,
                                                                                  !e.Shift,
                                                                                  true,
                                                                                  true,
                                                                                  true);
        }

        private void FormStopListProperty_KeyDown(object sender, KeyEventArgs e)
        {
            // With KeyPreview on, the form sees Enter first and swallows its key press; focus
            // moves in the KeyUp handler instead.
            if ((e.KeyCode & Keys.KeyCode) == Keys.Return)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;
            }
        }

        private void CYVADEX_tB_PhoneNum_evChoiceComplete(object _sender, bool _bValidated)
        {
            PhoneNumberPattern pattern;
            // Конвертирование телефона
            string number = ListPhoneNumberPattern.convert_PatternToDB(CYVADEX_tB_PhoneNum.Text,
                                                                       stStopList.Organization == null
                                                                           ? ""
                                                                           : stStopList.Organization.CityId,
                                                                       stStopList.Organization, out pattern);

            // Only a number that differs from the stored one and parses as a city phone replaces
            // the entry's phone; any other text leaves the entry unchanged.
            if (stStopList.PhoneNumber != number && pattern != null && pattern.PhoneType == EnumPhoneType.City)
            {

                // Получение телефона по номеру 
                OrderPhone phone = ListContractorPhone.get_OrderPhoneByNumber(number,
                                                                              stStopList.Organization == null
                                                                                  ? ""
                                                                                  : stStopList.Organization.CityId,
                                                                              stStopList.OrganizationId);
                stStopList.PhoneId = phone.Id;
                stStopList.PhoneNumber = phone.Number;
            }
        }

        private void CYVADEX_tB_PhoneNum_TextChanged(object sender, EventArgs e)
        {
            if (CYVADEX_tB_PhoneNum.MaskCompleted)
            {
                // Runs the conversion as soon as the mask is full, so a complete number updates
                // the entry without waiting for Enter.
                CYVADEX_tB_PhoneNum_evChoiceComplete(sender, true);
            }
            // Runs on every text change, so erasing a digit disables OK again.
            CheckButtonX_OK();
        }

        private void CYVADEX_tB_PhoneNum_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode & Keys.KeyCode) == Keys.Return)
            {
                // Applies the typed number on Enter and then updates OK to match.
                CYVADEX_tB_PhoneNum_evChoiceComplete(sender, true);
                CheckButtonX_OK();
            }
        }

        /// <summary>
        /// Releases the designer container before the base form disposes its controls.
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
        /// Builds the controls; sizes and texts come from the form's resources. OK and Cancel close
        /// the dialog through their DialogResult values.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStopListProperty));
            this.buttonX_OK = new ButtonX();
            this.buttonX_Cancel = new ButtonX();
            this.CYVADEX_tB_PhoneNum = new EST_TextBox();
            this.labelX3 = new LabelX();
            this.SuspendLayout();
            // 
            // buttonX_OK
            // 
            resources.ApplyResources(this.buttonX_OK, "buttonX_OK");
            this.buttonX_OK.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX_OK.ColorTable = eButtonColor.BlueWithBackground;
            this.buttonX_OK.DialogResult = DialogResult.OK;
            this.buttonX_OK.Name = "buttonX_OK";
            // 
            // buttonX_Cancel
            // 
            resources.ApplyResources(this.buttonX_Cancel, "buttonX_Cancel");
            this.buttonX_Cancel.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX_Cancel.ColorTable = eButtonColor.BlueWithBackground;
            this.buttonX_Cancel.DialogResult = DialogResult.Cancel;
            this.buttonX_Cancel.Name = "buttonX_Cancel";
            // 
            // CYVADEX_tB_PhoneNum
            // 
            resources.ApplyResources(this.CYVADEX_tB_PhoneNum, "CYVADEX_tB_PhoneNum");
            this.CYVADEX_tB_PhoneNum.BackColor = System.Drawing.Color.White;
            this.CYVADEX_tB_PhoneNum.CheckRegexOnExit = true;
            this.CYVADEX_tB_PhoneNum.CutCopyMaskFormat = MaskFormat.ExcludePromptAndLiterals;
            this.CYVADEX_tB_PhoneNum.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CYVADEX_tB_PhoneNum.InsertKeyMode = InsertKeyMode.Overwrite;
            this.CYVADEX_tB_PhoneNum.Name = "CYVADEX_tB_PhoneNum";
            this.CYVADEX_tB_PhoneNum.PhList = null;
            this.CYVADEX_tB_PhoneNum.PhListCurrent = null;
            this.CYVADEX_tB_PhoneNum.RxList = null;
            this.CYVADEX_tB_PhoneNum.TextMaskFormat = MaskFormat.IncludePromptAndLiterals;
            this.CYVADEX_tB_PhoneNum.TextOrigin = "";
            // 
            // labelX3
            // 
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.BackgroundStyle.Class = "";
            this.labelX3.Name = "labelX3";
            // 
            // FormStopListProperty
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.CYVADEX_tB_PhoneNum);
            this.Controls.Add(this.buttonX_OK);
            this.Controls.Add(this.buttonX_Cancel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormStopListProperty";
            this.ShowInTaskbar = false;
            this.KeyDown += new KeyEventHandler(this.FormStopListProperty_KeyDown);
            this.KeyUp += new KeyEventHandler(this.FormStopListProperty_KeyUp);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

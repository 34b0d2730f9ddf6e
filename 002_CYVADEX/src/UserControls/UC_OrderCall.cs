/*
 * Shows one order's pickup address, office and callsign, and the assigned car and driver, then
 * asks for a Yes, No or Redial answer that is reported through evCloseDialog. Init must run before
 * the control is shown, because it clears the labels and refills them from the core storages.
 * currentButton is shared by Init, the description box's key handler and button_Enter. The Left
 * and Right keys in the description box move the highlight between the buttons, and Enter presses
 * the highlighted one.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using cyvadex.core;
using cyvadex.core.Data;
using CYVADEX.ESTControls;

namespace CYVADEX.UserControls
{
    public partial class UC_OrderCall : UserControl
    {
        /// <summary>
        /// Order being displayed; Init sets it and then reads it to fill the labels.
        /// </summary>
        Order stOrder;
        /// <summary>
        /// Caret position and selection length of the description box, saved each time that box
        /// loses focus.
        /// </summary>
        Int32 iSelectionStart;
        Int32 iSelectionLength;

        /// <summary>
        /// Button that Enter presses and that the border panel highlights; Init resets it to
        /// button_Yes.
        /// </summary>
        Button currentButton;        

        public UC_OrderCall()
        {
            // Инициализация компонентов
            InitializeComponent();

            // Hooked here so the selection is saved whenever focus leaves the description box.
            esT_TextBox_Description.Leave += new EventHandler(esT_TextBox_Description_Leave);
        }

        public void Init(Order _stOrder)
        {
            currentButton = button_Yes;
            CYVADEX.App._T_BorderPanel.setBorderPanel(currentButton);
            stOrder = _stOrder;

            // Cleared before the lookups, so a lookup that throws or finds nothing leaves no text
            // from the previous order.
            lFrom.Text = "";
            label_Callsign.Text = "";
            lAutoInfo.Text = "";

            this.pB_DriverStatus.Image = null;
            this.toolTip1.SetToolTip(this.pB_DriverStatus, "");

            try
            {
                lFrom.Text = stOrder.AddressFrom.FullAddress2(cyvadex.core.Storages.ListOffice.CurrentOffice.Organization.SettlementId);

                // The office short name is shown only when more than one office has logins
                // enabled, and not when OfficeId is empty.
                if (cyvadex.core.Storages.ListOffice.EnabledLoginCount("") > 1)
                {
                    label_Callsign.Text = ((stOrder.OfficeId.Length == 0) ? "" : cyvadex.core.Storages.ListOffice.Get().Find(stOrder.OfficeId).ShortName);
                }

                // The " - " separator is added only when an office name came first, e.g. "North -
                // 12" or just "12".
                label_Callsign.Text += (label_Callsign.Text.Length == 0 ? "" : " - ") + stOrder.CallsignName;

                // Car and driver details need the whole chain of shift, car and driver; a missing
                // link or an Id mismatch leaves lAutoInfo empty.
                if (stOrder.DriverShiftId.Length > 0)
                {
                    DriverShift stShift = cyvadex.core.Storages.ListDriverShift.Get().Find(stOrder.DriverShiftId);

                    if (stShift != null && stShift.CarId.Length > 0)
                    {
                        Car stCar = cyvadex.core.Storages.ListCar.Get().Find(stShift.CarId);

                        // A record from Find is used only if its Id equals the one that was asked
                        // for.
                        if (stCar != null && stCar.Id == stShift.CarId)
                        {
                            Staff stDriver = cyvadex.core.Storages.ListStaff.Get().Find(stShift.DriverId);

                            if (stDriver != null && stDriver.Id == stShift.DriverId)
                            {
                                this.toolTip1.SetToolTip(this.label_Callsign, stDriver.prpFullName);
                            
                                // The board-number part is included only when FleetNumber is not
                                // empty; the registration number is always included.
                                this.toolTip1.SetToolTip(this.lAutoInfo,
                                    ((stCar.FleetNumber != null && stCar.FleetNumber.Length > 0) ? (LocalizationStrings.CommonStrings.BOARD_NUMBER + ": №" + stCar.FleetNumber + " ") : ("")) + LocalizationStrings.CommonStrings.CAR_REGNUM + ": " + stCar.RegnumFrendly);

                                // A null Model leaves only the separating space before the colour.
                                lAutoInfo.Text = ((stCar.Model == null) ? ("") : (stCar.Model.ShortName)) + " " + stCar.CarColorShortName + " № " + stCar.RegnumSimple;
                                this.SetDriverStatusImage(cyvadex.core.Storages.ListStaff.Get().Find(stShift.DriverId));
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception is logged, and the labels keep whatever was set before it.
                App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, "UC_OrderCall::Init::" + e.Message);
            }
        }

        private void SetDriverStatusImage(Staff _stDriver)
        {
            // The order-state cell is tried first; a 1x1 image counts as a placeholder and is
            // replaced by the general state cell.
            cyvadex.core.Gui.Cell st_StateCell = _stDriver.getCell_OrderState();

            if (st_StateCell.Image != null)
            {
                if (st_StateCell.Image.Height == 1 && st_StateCell.Image.Width == 1)
                {
                    st_StateCell = _stDriver.getCell_State();
                }

                this.pB_DriverStatus.Image = st_StateCell.Image.Image;
            }
            else
            {
                this.pB_DriverStatus.Image = null;
            }

            // The tooltip comes from whichever cell was chosen, even when the picture was cleared.
            this.toolTip1.SetToolTip(this.pB_DriverStatus, st_StateCell.sToolTip);
            this.pB_DriverStatus.Invalidate();
        }

        public event _Delegate_DialogResult evCloseDialog;
        protected void OnEvCloseDialog(DialogResult _result)
        {

            // With no subscriber, the result is dropped.
            if (evCloseDialog != null) evCloseDialog(_result);
        }


        public string Description
        {
            get { return esT_TextBox_Description.Text; }
            set { esT_TextBox_Description.Text = value; }
        }

        public void setText(string _sText)
        {
            label_Text.Text = _sText;
        }

        /// <summary>
        /// Declared with new, so a call through a Control reference reaches base.Focus only.
        /// Selecting the description box sends arrow and Enter keys to its KeyDown handler.
        /// </summary>
        new public void Focus()
        {
            base.Focus();
            esT_TextBox_Description.Select();
        }


        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
        }


        private void button_Yes_Click(object sender, EventArgs e)
        {
            OnEvCloseDialog(DialogResult.Yes);
        }

        private void button_No_Click(object sender, EventArgs e)
        {
            OnEvCloseDialog(DialogResult.No);
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            OnEvCloseDialog(DialogResult.Cancel);
        }

        private void button_ReDial_Click(object sender, EventArgs e)
        {
            // Sends the numeric-keypad multiply key and waits for it to be handled before
            // reporting Retry; the description box suppresses that key.
            System.Windows.Forms.SendKeys.SendWait("{MULTIPLY}");
            OnEvCloseDialog(DialogResult.Retry);
        }

        private void esT_TextBox_Description_KeyDown(object sender, KeyEventArgs e)
        {
            // Masking removes modifier bits, so Shift+Left is handled as Left.
            switch (e.KeyCode & Keys.KeyCode)
            {
                // Moves No to ReDial to Yes and stops at Yes. The key is suppressed so the caret
                // in the text stays put.
                case Keys.Left:
                    {
                        if (currentButton == button_No)
                        {
                            currentButton = button_ReDial;
                        }
                        else if (currentButton == button_ReDial)
                        {
                            currentButton = button_Yes;
                        }

                        CYVADEX.App._T_BorderPanel.setBorderPanel(currentButton);
                        e.SuppressKeyPress = true;
                        break;
                    }

                case Keys.Right:
                    {
                        if (currentButton == button_Yes)
                        {
                            currentButton = button_ReDial;
                        }
                        else if (currentButton == button_ReDial)
                        {
                            currentButton = button_No;
                        }

                        CYVADEX.App._T_BorderPanel.setBorderPanel(currentButton);
                        e.SuppressKeyPress = true;
                        break;
                    }

                // Enter is not suppressed.
                case Keys.Enter:
                    {
                        if (currentButton == button_Yes)
                        {
                            button_Yes_Click(currentButton, EventArgs.Empty);
                        }
                        else if (currentButton == button_ReDial)
                        {
                            button_ReDial_Click(currentButton, EventArgs.Empty);
                        }
                        else if (currentButton == button_No)
                        {
                            button_No_Click(currentButton, EventArgs.Empty);
                        }

                        break;
                    }

                // Suppressed so the asterisk is not typed into the description.
                case Keys.Multiply:
                    {
                        e.SuppressKeyPress = true;
                        break;
                    }
            }
        }

        private void esT_TextBox_Description_Leave(object sender, EventArgs e)
        {
            iSelectionStart = esT_TextBox_Description.SelectionStart;
            iSelectionLength = esT_TextBox_Description.SelectionLength;
        }

        /// <summary>
        /// Any key except Enter moves focus to No. IsInputKey keeps the key from being used for
        /// dialog navigation. The focus change fires button_Enter, which updates currentButton.
        /// </summary>
        private void button_Yes_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
            {
                button_No.Select();
                e.IsInputKey = true;
            }
        }

        /// <summary>
        /// Same as on Yes, in the other direction: any key except Enter moves focus to Yes.
        /// </summary>
        private void button_No_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
            {
                button_Yes.Select();
                e.IsInputKey = true;
            }
        }

        /// <summary>
        /// The exact type check leaves out subclasses of Button. This keeps the highlight in step
        /// when focus reaches a button by mouse or Tab.
        /// </summary>
        private void button_Enter(object sender, EventArgs e)
        {
            if (sender != null &&
                sender.GetType() == typeof(Button))
            {
                currentButton = (Button)sender;
                CYVADEX.App._T_BorderPanel.setBorderPanel(currentButton);
            }
        }
    }
}

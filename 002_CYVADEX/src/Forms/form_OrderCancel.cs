/*
 * Modal dialog for cancelling an order: it shows the order's phone, addresses and, for orders with
 * a driver, the driver's status, callsign and car, then lets the user pick a cancel type and type
 * a reason. The constructor builds the controls, stores the order and runs Init, which fills the
 * labels and the type list and wires the handlers. Shown preselects the order's current cancel
 * type, and selection and text changes decide whether the reason box shows and the confirm buttons
 * are enabled. The caller reads the outcome through DialogResult, CancelType and WithForfeit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using CYVADEX.Core;
using LocalizationStrings;

namespace CYVADEX.Forms
{
	/// <summary>
	/// Класс экранной формы отмены заказа
	/// </summary>
	public class form_OrderCancel : Form
	{
		/// <summary>
		/// Подключение к СУБД
		/// </summary>
		static private _T_ORACLE_CON oracleCon = new _T_ORACLE_CON();

		
		#region Описание объекта

		/// <summary>
		/// Объект формы
		/// </summary>
		private Order stOrder;

		// пользователь выбрал с удержанием
		private bool bWithForfeit;
		
		#endregion

		#region Контролы формы

		private IContainer components;
		private Button bNo;
		private Button bYes;
		private Label label1;
		private ComboBox cB_Text;
		private TextBox tB_CancelText;
		private Label lPhone;
		private Label lFrom;
		private Label lTo;
		private Label lCallsign;
		private Label lCarInfo;
		private PictureBox pB_DriverStatus;
		private ToolTip toolTip1;
		private Button buttonWithoutForfeit;
		private Button buttonWithForfeit;
		private TextBox textBoxFocus;
		private Label label_CancelText;

		#endregion

		#region Конструирование и инициализация

		/// <summary>
		/// Конструктор
		/// </summary>
		public form_OrderCancel(Order _stOrder)
		{
			// Must run before Init, because Init writes to controls created here.
			InitializeComponent();
		   
			this.stOrder = _stOrder;

			Init();
		}

		/// <summary>
		/// Инициализация контролов
		/// </summary>
		private void Init()
		{
			lPhone.Text = stOrder.PhoneClient.NumberFrendly;
			lFrom.Text = stOrder.AddressFrom.get_AddressFrendly_prefix(ListOffice.CurrentOffice.Organization.SettlementId);
			lTo.Text = stOrder.AddressTo.get_AddressFrendly_prefix(ListOffice.CurrentOffice.Organization.SettlementId);
			
			// Cleared first so an order without a driver, or a failed lookup below, leaves these
			// labels empty.
			lCallsign.Text = "";
			lCarInfo.Text = "";

			switch (stOrder.Status)
			{
				case EnumOrderStatus.SetDriver:
				case EnumOrderStatus.DriverArrive:
				case EnumOrderStatus.Execute:
				case EnumOrderStatus.NoticeSetDriver:
				case EnumOrderStatus.Waiting:
				{
					try
					{
						// Any failure in these lookups, such as a missing shift or staff record,
						// is caught below and only logged, leaving the driver area partly filled.
						DriverShift stDriverShift = ListDriverShift.Get().Find(this.stOrder.DriverShiftId);
						Staff stStaff = ListStaff.Get().Find(stDriverShift.DriverId);

						cyvadex.core.Gui.Cell stCell = stStaff.getCell_OrderState();

						if (stCell.Image != null)
						{
							// A 1x1 order-state image is swapped for the cell from getCell_State,
							// whose image is shown instead.
							if (stCell.Image.Height == 1 && stCell.Image.Width == 1)
								stCell = stStaff.getCell_State();

							pB_DriverStatus.Image = stCell.Image.Image;
						}
						else
						{
							pB_DriverStatus.Image = null;
						}
						toolTip1.SetToolTip(pB_DriverStatus, stCell.sToolTip);
						pB_DriverStatus.Invalidate();
						
						lCallsign.Text = "";
						lCallsign.Text += stStaff.prpCallsignNameFull;
						
						Car stCar = ListCar.Get().Find(stDriverShift.CarId);

						if (stCar == null)
						{
							lCarInfo.Text = "";
						}
						else
						{
							// Builds "model color № regnum"; with no model the text starts with
							// the separating space.
							lCarInfo.Text = ((stCar.Model == null) ? "" : stCar.Model.ShortName) + " " + stCar.CarColorShortName + " № " + stCar.RegnumSimple;
						}
					}
					catch (System.Exception ex)
					{
						CYVADEX.App._T_Log._SetLastAction(EnumLogType.Error, "form_OrderCancel::Init::<" + ex.Message + ">");
					}
				}
				break;
			}

			// The entry at index 0 is a plain cancel, and every type from the loop is inserted at
			// index 1, behind it. So types read in order A, B, C end up listed as plain, C, B, A.
			cB_Text.Items.Add(new OrderCancelType()
			{
				Name = CommonStrings.ORDER_CANCEL_TYPE_0
			});
			foreach (OrderCancelType st in ListOrderCancelType.FindAll())
			{
				// Является только клиент (и не работал ни один водитель)
				if (stOrder.Status == EnumOrderStatus.DriverArrive)
				{
					// For a no-show (driver arrived) only types "5", "6" and "7" are offered. With no callsign,
					// those three and "10" are dropped. Otherwise only "6" and "7" are dropped.
					if (st.Id == "5" || st.Id == "6" || st.Id == "7")
						cB_Text.Items.Insert(1, st);
					continue;
				}

				if (stOrder.CallsignName.Length == 0)
				{
					if (st.Id != "5" && st.Id != "6" && st.Id != "7" && st.Id != "10")
						cB_Text.Items.Insert(1, st);
				}
				else if (st.Id != "6" && st.Id != "7")
					cB_Text.Items.Insert(1, st);
			}

            // Only SetDriver and NoticeSetDriver orders get the two forfeit buttons and the hidden
            // focus box; every other status gets the plain Yes/No pair.
            bool bWithForfeit = ((stOrder.Status == EnumOrderStatus.SetDriver) || (stOrder.Status == EnumOrderStatus.NoticeSetDriver));

			buttonWithForfeit.Visible = bWithForfeit;
			textBoxFocus.Visible = bWithForfeit;
			// Kept disabled so it can't be reached by tabbing; the Enter-key handlers enable it
			// just before focusing it.
			textBoxFocus.Enabled = false;
			buttonWithoutForfeit.Visible = bWithForfeit;
			bYes.Visible = !bWithForfeit;
			bNo.Visible = !bWithForfeit;

            // These controls light the shared border panel while they have focus.
            cB_Text.Enter += new EventHandler(_onEnter);
            cB_Text.Leave += new EventHandler(_onLeave);
            tB_CancelText.Enter += new EventHandler(_onEnter);
            tB_CancelText.Leave += new EventHandler(_onLeave);
            buttonWithForfeit.Enter += new EventHandler(_onEnter);
            buttonWithForfeit.Leave += new EventHandler(_onLeave);
            buttonWithoutForfeit.Enter += new EventHandler(_onEnter);
            buttonWithoutForfeit.Leave += new EventHandler(_onLeave);
            
            textBoxFocus.Enter += new EventHandler(textBoxFocus_Enter);
			textBoxFocus.Leave += new EventHandler(buttonFocus_Leave);

            Load += new EventHandler(from_OrderCancel_Load);
            Shown += new EventHandler(form_OrderCancel_Shown);
		}

		private void textBoxFocus_Enter(object sender, EventArgs e)
		{
			textBoxFocus.SelectionLength = 0;
			// Puts a bare caret in the middle of the read-only text instead of selecting it.
			textBoxFocus.SelectionStart = textBoxFocus.TextLength / 2;
		}

		private void buttonFocus_Leave(object sender, EventArgs e)
		{
			// Disabled again once focus moves on, for instance to a forfeit button via the arrow
			// keys.
			textBoxFocus.Enabled = false;
		}

        private void _onEnter(object sender, EventArgs e)
        {
            // Passing the focused control draws the border panel around it; passing null clears
            // it.
            CYVADEX.App._T_BorderPanel.setBorderPanel(sender);
        }

        private void _onLeave(object sender, EventArgs e)
        {
            CYVADEX.App._T_BorderPanel.setBorderPanel(null);
        }

		/// <summary>
		/// Заполняет поля формы данными объекта, переданного ей в конструкторе.
		/// </summary>
		void form_OrderCancel_Shown(object sender, EventArgs e)
		{
            if (stOrder != null)
            {
                // тип отмены
                tB_CancelText.Text = stOrder.CancelDescription;

                bool found = false;

                // Looks for the entry whose Id matches the order's stored cancel type and falls
                // back to the plain-cancel entry at index 0.
                for (int i = 0; i < cB_Text.Items.Count; i++)
                    if (stOrder.CancelTypeId == ((OrderCancelType)cB_Text.Items[i]).Id)
                    {
                        found = true;
                        cB_Text.SelectedIndex = i;
                        break;
                    }
                if (!found)
                    cB_Text.SelectedIndex = 0;
            }
            else
            {
                cB_Text.SelectedIndex = 0;
            }
		}
		#endregion

	
		/// <summary>
		/// Type of cancel for this order
		/// </summary>
		public OrderCancelType CancelType()
		{
			// The result copies the selected type, if any, and then always takes its Name from the
			// reason box, replacing the type's own name.
			OrderCancelType stResult = new OrderCancelType();
			if (cB_Text.SelectedIndex != -1)
			{
				stResult.CopyOf((OrderCancelType)cB_Text.SelectedItem);
			}

			stResult.Name = tB_CancelText.Text;

			return stResult;
		}

        public bool WithForfeit()
        {
            // Set only by the forfeit button clicks; it stays at its default unless one of them
            // closed the form.
            return bWithForfeit;
        }

		#region События формы

		// Загрузка формы
		private void from_OrderCancel_Load(object sender, EventArgs e)
		{
			this.Focus();
			this.cB_Text.Focus();
		}

		private void cB_Text_SelectionChangeCommitted(object sender, EventArgs e)
		{
		   cB_Text_SelectedIndexChanged(sender, e);			
		}

		private void tB_CancelText_TextChanged(object sender, EventArgs e)
		{
			// While the reason box is visible, its trimmed text must have at least 3 characters: "
			// ab " trims to "ab" and leaves the buttons disabled.
			bool visible = tB_CancelText.Visible ? tB_CancelText.Text.Trim().Length >= 3 : true;
			
			bYes.Enabled = visible;
			buttonWithForfeit.Enabled = visible;
			buttonWithoutForfeit.Enabled = visible;
		}

		private void cB_Text_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			// Enter moves on step by step: to the reason box if it is shown, else to the focus box
			// when the forfeit buttons are shown, else it confirms at once.
			if (e.KeyCode == Keys.Return)
			{
				if (cB_Text.SelectedItem == null)
					return;

				// есть ли поле для ввода причины отмены
				if (tB_CancelText.Visible)
				{
					tB_CancelText.Focus();
					return;
				}

				// если нет, проверяем возможность приложения изменить статус заказа
				if (textBoxFocus.Visible && buttonWithoutForfeit.Visible && buttonWithForfeit.Visible)
				{
					textBoxFocus.Enabled = true;
					textBoxFocus.Focus();
					return;
				}

				// применяем новый статус заказа
				DialogResult = DialogResult.Yes;
			}
		}

		private void tB_CancelText_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				// With the forfeit buttons shown, Enter only moves focus toward them; otherwise it
				// confirms only when the length check has enabled Yes.
				if (textBoxFocus.Visible && buttonWithoutForfeit.Visible && buttonWithForfeit.Visible)
				{
					textBoxFocus.Enabled = true;
					textBoxFocus.Focus();
					return;
				}
				if (bYes.Enabled) DialogResult = DialogResult.Yes;
			}
		}

		private void cB_Text_SelectedIndexChanged(object sender, EventArgs e)
		{
			// With nothing selected, the reason box is hidden and emptied.
			if (cB_Text.SelectedIndex == -1)
			{
				tB_CancelText.Visible = false;
				tB_CancelText.Text = "";
				label_CancelText.Visible = false;

				return;
			}

			// текст причины отмены
			// Id == "" - Просто отмена, Id "5", "6", "7" - Другая причина
			bool visible = ((OrderCancelType)cB_Text.SelectedItem).Id.Length == 0 ||
						   ((OrderCancelType)cB_Text.SelectedItem).Id == "5" ||
						   ((OrderCancelType)cB_Text.SelectedItem).Id == "6" ||
						   ((OrderCancelType)cB_Text.SelectedItem).Id == "7";
			tB_CancelText.Visible = visible;
			label_CancelText.Visible = visible;

			bool enabled = tB_CancelText.Visible ? tB_CancelText.Text.Trim().Length >= 3 : true;

									
			bYes.Enabled = enabled;
			buttonWithForfeit.Enabled = enabled;
			buttonWithoutForfeit.Enabled = enabled;
		}
		private void checkBox_WithForfeit_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return && bYes.Enabled)
				DialogResult = DialogResult.Yes;
		}

		private void buttonWithoutForfeit_Click(object sender, EventArgs e)
		{
			bWithForfeit = false;
			// Confirming records the forfeit choice first, so WithForfeit reports it once the
			// dialog closes.
			DialogResult = DialogResult.Yes;
		}

		private void buttonWithForfeit_Click(object sender, EventArgs e)
		{
			bWithForfeit = true;
			DialogResult = DialogResult.Yes;
		}
		#endregion

		private void form_OrderCancel_KeyUp(object sender, KeyEventArgs e)
		{
			// KeyPreview lets the form see Escape from any child control; masking with
			// Keys.KeyCode drops modifier bits, so Shift+Escape also cancels.
			if ((e.KeyCode & Keys.KeyCode) == Keys.Escape)
			{
				DialogResult = DialogResult.Cancel;
			}
		}

		private void textBoxFocus_KeyDown(object sender, KeyEventArgs e)
		{
			// Arrow keys in the focus box move to a forfeit button: left or up picks "with", right
			// or down picks "without". SuppressKeyPress stops the read-only box from handling the
			// key itself.
			switch (e.KeyCode & Keys.KeyCode)
			{
				case Keys.Left:
				case Keys.Up:
					buttonWithForfeit.Focus();
					e.SuppressKeyPress = true;
					break;
				case Keys.Right:
				case Keys.Down:
					buttonWithoutForfeit.Focus();
					e.SuppressKeyPress = true;
					break;
			}
		}

		#region Код конструктора форм

		protected override void Dispose(bool disposing)
		{
			// The container holds the tooltip component created in InitializeComponent.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Localized texts and layout come from the form's resources. Only the selection, text, key
		/// and forfeit click handlers are wired here; Init adds the focus, Load and Shown handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(form_OrderCancel));
			this.bNo = new Button();
			this.bYes = new Button();
			this.label1 = new Label();
			this.cB_Text = new ComboBox();
			this.tB_CancelText = new TextBox();
			this.lPhone = new Label();
			this.lFrom = new Label();
			this.lTo = new Label();
			this.lCallsign = new Label();
			this.lCarInfo = new Label();
			this.pB_DriverStatus = new PictureBox();
			this.toolTip1 = new ToolTip(this.components);
			this.buttonWithoutForfeit = new Button();
			this.buttonWithForfeit = new Button();
			this.textBoxFocus = new TextBox();
			this.label_CancelText = new Label();
			((ISupportInitialize)(this.pB_DriverStatus)).BeginInit();
			this.SuspendLayout();
			// 
			// bNo
			// 
			resources.ApplyResources(this.bNo, "bNo");
			this.bNo.DialogResult = DialogResult.No;
			this.bNo.Name = "bNo";
			this.toolTip1.SetToolTip(this.bNo, resources.GetString("bNo.ToolTip"));
			this.bNo.UseVisualStyleBackColor = true;
			// 
			// bYes
			// 
			resources.ApplyResources(this.bYes, "bYes");
			this.bYes.DialogResult = DialogResult.Yes;
			this.bYes.Name = "bYes";
			this.toolTip1.SetToolTip(this.bYes, resources.GetString("bYes.ToolTip"));
			this.bYes.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
			// 
			// cB_Text
			// 
			resources.ApplyResources(this.cB_Text, "cB_Text");
			this.cB_Text.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cB_Text.FormattingEnabled = true;
			this.cB_Text.Name = "cB_Text";
			this.toolTip1.SetToolTip(this.cB_Text, resources.GetString("cB_Text.ToolTip"));
			this.cB_Text.SelectedIndexChanged += new EventHandler(this.cB_Text_SelectedIndexChanged);
			this.cB_Text.SelectionChangeCommitted += new EventHandler(this.cB_Text_SelectionChangeCommitted);
			this.cB_Text.PreviewKeyDown += new PreviewKeyDownEventHandler(this.cB_Text_PreviewKeyDown);
			// 
			// tB_CancelText
			// 
			resources.ApplyResources(this.tB_CancelText, "tB_CancelText");
			this.tB_CancelText.Name = "tB_CancelText";
			this.toolTip1.SetToolTip(this.tB_CancelText, resources.GetString("tB_CancelText.ToolTip"));
			this.tB_CancelText.TextChanged += new EventHandler(this.tB_CancelText_TextChanged);
			this.tB_CancelText.PreviewKeyDown += new PreviewKeyDownEventHandler(this.tB_CancelText_PreviewKeyDown);
			// 
			// lPhone
			// 
			resources.ApplyResources(this.lPhone, "lPhone");
			this.lPhone.Name = "lPhone";
			this.toolTip1.SetToolTip(this.lPhone, resources.GetString("lPhone.ToolTip"));
			// 
			// lFrom
			// 
			resources.ApplyResources(this.lFrom, "lFrom");
			this.lFrom.Name = "lFrom";
			this.toolTip1.SetToolTip(this.lFrom, resources.GetString("lFrom.ToolTip"));
			// 
			// lTo
			// 
			resources.ApplyResources(this.lTo, "lTo");
			this.lTo.Name = "lTo";
			this.toolTip1.SetToolTip(this.lTo, resources.GetString("lTo.ToolTip"));
			// 
			// lCallsign
			// 
			resources.ApplyResources(this.lCallsign, "lCallsign");
			this.lCallsign.Name = "lCallsign";
			this.toolTip1.SetToolTip(this.lCallsign, resources.GetString("lCallsign.ToolTip"));
			// 
			// lCarInfo
			// 
			resources.ApplyResources(this.lCarInfo, "lCarInfo");
			this.lCarInfo.Name = "lCarInfo";
			this.toolTip1.SetToolTip(this.lCarInfo, resources.GetString("lCarInfo.ToolTip"));
			this.lCarInfo.UseCompatibleTextRendering = true;
			// 
			// pB_DriverStatus
			// 
			resources.ApplyResources(this.pB_DriverStatus, "pB_DriverStatus");
			this.pB_DriverStatus.BackColor = Color.Transparent;
			this.pB_DriverStatus.Name = "pB_DriverStatus";
			this.pB_DriverStatus.TabStop = false;
			this.toolTip1.SetToolTip(this.pB_DriverStatus, resources.GetString("pB_DriverStatus.ToolTip"));
			// 
			// toolTip1
			// 
			this.toolTip1.AutomaticDelay = 50;
			this.toolTip1.AutoPopDelay = 5000;
			this.toolTip1.InitialDelay = 50;
			this.toolTip1.ReshowDelay = 10;
			this.toolTip1.ShowAlways = true;
			this.toolTip1.ToolTipIcon = ToolTipIcon.Info;
			// 
			// buttonWithoutForfeit
			// 
			resources.ApplyResources(this.buttonWithoutForfeit, "buttonWithoutForfeit");
			this.buttonWithoutForfeit.Name = "buttonWithoutForfeit";
			this.toolTip1.SetToolTip(this.buttonWithoutForfeit, resources.GetString("buttonWithoutForfeit.ToolTip"));
			this.buttonWithoutForfeit.UseVisualStyleBackColor = true;
			this.buttonWithoutForfeit.Click += new EventHandler(this.buttonWithoutForfeit_Click);
			// 
			// buttonWithForfeit
			// 
			resources.ApplyResources(this.buttonWithForfeit, "buttonWithForfeit");
			this.buttonWithForfeit.Name = "buttonWithForfeit";
			this.toolTip1.SetToolTip(this.buttonWithForfeit, resources.GetString("buttonWithForfeit.ToolTip"));
			this.buttonWithForfeit.UseVisualStyleBackColor = true;
			this.buttonWithForfeit.Click += new EventHandler(this.buttonWithForfeit_Click);
			// 
			// textBoxFocus
			// 
			resources.ApplyResources(this.textBoxFocus, "textBoxFocus");
			this.textBoxFocus.BorderStyle = BorderStyle.None;
			this.textBoxFocus.Name = "textBoxFocus";
			this.textBoxFocus.ReadOnly = true;
			this.toolTip1.SetToolTip(this.textBoxFocus, resources.GetString("textBoxFocus.ToolTip"));
			this.textBoxFocus.KeyDown += new KeyEventHandler(this.textBoxFocus_KeyDown);
			// 
			// label_CancelText
			// 
			resources.ApplyResources(this.label_CancelText, "label_CancelText");
			this.label_CancelText.Name = "label_CancelText";
			this.toolTip1.SetToolTip(this.label_CancelText, resources.GetString("label_CancelText.ToolTip"));
			// 
			// form_OrderCancel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.bNo;
			this.Controls.Add(this.pB_DriverStatus);
			this.Controls.Add(this.lTo);
			this.Controls.Add(this.lFrom);
			this.Controls.Add(this.lCarInfo);
			this.Controls.Add(this.lCallsign);
			this.Controls.Add(this.lPhone);
			this.Controls.Add(this.tB_CancelText);
			this.Controls.Add(this.cB_Text);
			this.Controls.Add(this.label_CancelText);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonWithForfeit);
			this.Controls.Add(this.textBoxFocus);
			this.Controls.Add(this.buttonWithoutForfeit);
			this.Controls.Add(this.bYes);
			this.Controls.Add(this.bNo);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "form_OrderCancel";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.KeyUp += new KeyEventHandler(this.form_OrderCancel_KeyUp);
			((ISupportInitialize)(this.pB_DriverStatus)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}

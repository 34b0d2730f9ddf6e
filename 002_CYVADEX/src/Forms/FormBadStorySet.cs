/*
 * Shows a dialog that files a "bad story" for the phone in the given OrderPhone. The constructor
 * builds the controls and then Init fills the cancel-type and call-office lists and loads the
 * phone patterns for the read-only number box. Changes to the cancel type or description run
 * CheckOk to toggle the OK button. On OK, the choices go into one command; success closes the
 * dialog with OK, and a failure shows an error box and leaves it open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CYVADEX.ESTControls;
using CYVADEX;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;

namespace CYVADEX.Forms
{
    public partial class FormBadStorySet : Form
    {
        readonly OrderPhone stOrderPhone;

		/// <summary>
		/// InitializeComponent must run before Init, because Init fills controls that it creates.
		/// </summary>
		public FormBadStorySet(OrderPhone _stOrderPhone)
		{
			InitializeComponent();

            stOrderPhone = _stOrderPhone;

			Init();
		}

		void Init()
		{
			foreach (OrderCancelType ct in ListOrderCancelType.FindAll())
			{
				// Only the cancel types with Id "6" or "7" are offered.
				if (ct.Id == "6" ||
					ct.Id == "7")
					cB_Text.Items.Add(ct);
			}

			cB_Text.SelectedIndexChanged += cB_Text_SelectedIndexChanged;

            // Cell patterns come first, then city patterns are appended, all for the current
            // office's town and city; the combined list is then sorted with PhonePatternComparer.
            EST_tB_PhoneNum.PhList = ListPhoneNumberPattern.getList(cyvadex.core.Enums.EnumPhoneType.Cell,
                                                  ListOffice.CurrentOffice.Organization.TownId,
                                                  ListOffice.CurrentOffice.Organization.CityId);
           
            EST_tB_PhoneNum.PhList.AddRange(ListPhoneNumberPattern.getList(cyvadex.core.Enums.EnumPhoneType.City,
                                                  ListOffice.CurrentOffice.Organization.TownId,
                                                  ListOffice.CurrentOffice.Organization.CityId));
            EST_tB_PhoneNum.PhList.Sort(new PhonePatternComparer());
            
            // This shows only the friendly form of the number; the command later sends
            // stOrderPhone.Number instead.
            EST_tB_PhoneNum.Text = stOrderPhone.NumberFrendly;
            EST_tB_PhoneNum.Focus();

			foreach (Office osTmp in ListOffice.Get())
			{
				// Only call offices whose organization is supervised can be chosen.
				if (osTmp.IsCallOffice && ListOrganization.IsSupervised(osTmp.OrganizationId))
				{
					comboBox_OfficeCall.Items.Add(osTmp);
				}
			}

			tB_CancelText.TextChanged += tB_CancelText_TextChanged;
		}

		void _onEnter(object sender, EventArgs e)
		{
			App._T_BorderPanel.setBorderPanel(sender);
		}

		void _onLeave(object sender, EventArgs e)
		{
			App._T_BorderPanel.setBorderPanel(null);
		}

		void CheckOk()
		{
			buttonOK.Enabled = (cB_Text.SelectedIndex != -1) && (tB_CancelText.Text.Length != 0);
		}

		void FormBadStorySet_KeyUp(object sender, KeyEventArgs e)
		{
			// Masking with Keys.KeyCode drops modifier bits, so Escape cancels even with Shift or
			// Ctrl held.
			if ((e.KeyCode & Keys.KeyCode) == Keys.Escape)
				DialogResult = DialogResult.Cancel;
		}

		void buttonOK_Click(object sender, EventArgs e)
		{
			// Repeats CheckOk's rule, so no command is sent without a cancel type and a
			// description.
			if ((cB_Text.SelectedIndex == -1) || (tB_CancelText.Text.Length == 0))
				return;

			try
			{
                _JSON_PCSetBadStory cmd = new _JSON_PCSetBadStory();

                // An empty number is left out of the command rather than sent as an empty string.
                if (this.stOrderPhone.Number.Length != 0)
                    cmd.PhoneNumber = stOrderPhone.Number;
                cmd.AddressId = null;
                cmd.OrderCancelTypeId = ((OrderCancelType)cB_Text.SelectedItem).Id;

				if (tB_CancelText.Text.Length != 0)
					cmd.CancelDescription = tB_CancelText.Text;

				if ((comboBox_OfficeCall.SelectedItem != null) && (((Office)comboBox_OfficeCall.SelectedItem).Id.Length != 0))
					cmd.OfficeCallId = ((Office)comboBox_OfficeCall.SelectedItem).Id;

				JsonCommandResult result;
				int status = Global.Commander.action(cmd, true, out result);

				// A nonzero status is a failure. It is negated into an InternalException, which
				// the first catch formats with Global.get_OracleErrorText.
				if (status != 0)
					throw new InternalException(-status, result);

				DialogResult = DialogResult.OK;
			}
			catch (InternalException ex)
			{
                MessageBox.Show(this, "Не удалось поставить клиента в 'Плохую историю'" + "\r\n" + "Ошибка" + ": " + Global.get_OracleErrorText(ex), "Установка плохой истории", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
                MessageBox.Show(this, "Не удалось поставить клиента в 'Плохую историю'" + "\r\n" + "Ошибка" + ": " + ex.Message, "Установка плохой истории", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		void tB_CancelText_TextChanged(object sender, EventArgs e)
		{
			CheckOk();
		}

		void cB_Text_SelectedIndexChanged(object sender, EventArgs e)
		{
			CheckOk();
		}
	}
}

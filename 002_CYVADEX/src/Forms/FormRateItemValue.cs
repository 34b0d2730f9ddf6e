/*
 * Lets an operator choose an office, a driver by callsign and a car, shows the last two stored
 * checkups of each rating item for them, and saves a new set of scores. The constructor fills the
 * office list, builds one row of controls per active rating item of the office's organization, and
 * then applies the office choice. Choosing an office, a callsign or a car leads into
 * comboBoxEx_Car_SelectedIndexChanged. That handler clears every row, fetches stored rates from
 * the server, fills the date columns and then calls cmbbxx_SelectedIndexChanged to recompute
 * totals and decide whether Save is allowed. listRateItem and listRateItemComments are parallel
 * per-row lists, bRefresh silences recomputation while rows are reset, and saving ends with the
 * same refresh.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using CYVADEX.Core;

using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;
using cyvadex.core.Utils;

using est = cyvadex.core;

namespace CYVADEX.Forms
{
	public partial class FormRateItemValue : Office2007Form
	{
		#region Fields

		/// <summary>
		/// Filled by _json_PCGetRate_CallBack during a refresh and emptied before each fetch, so it
		/// only holds records for the current driver and car.
		/// </summary>
		List<est.Data._ST_Rate> listRate = new List<est.Data._ST_Rate>();
		/// <summary>
		/// One entry per row, in creation order. Tag1 is the rating item, Tag2 the read-only box
		/// for the first checkup date's value, Tag3 the box for the second date's value and Tag4
		/// the score combo. Index i here and in listRateItemComments always refers to the same row.
		/// </summary>
		List<EST_ObjectTag> listRateItem = new List<EST_ObjectTag>();
		/// <summary>
		/// Parallel to listRateItem. Tag1 is the rating item, Tag2 and Tag3 hold the comments
		/// stored for the first and second checkup dates, and Tag4 is the editable comment that
		/// goes with the new score.
		/// </summary>
		List<EST_ObjectTag> listRateItemComments = new List<EST_ObjectTag>();

		/// <summary>
		/// Driver resolved from the callsign; null when no callsign matches. Together with stCar it
		/// decides which tabs can be scored and what is fetched.
		/// </summary>
		est.Data.Staff stStaff = null;
		/// <summary>
		/// While true, cmbbxx_SelectedIndexChanged returns at once, so resetting combos and text
		/// boxes during a refresh does not recompute totals or rewrite comments row by row.
		/// </summary>
		bool bRefresh = false;
		/// <summary>
		/// Organization the rows were last built for. comboBoxEx_Office_Validated compares against
		/// it so rows are rebuilt only when the organization changes; empty means they were built
		/// for no office.
		/// </summary>
		string OrganizationId = "";
		/// <summary>
		/// Car selected in comboBoxEx_Car, kept in step by comboBoxEx_Car_SelectedIndexChanged and
		/// read through the Car property.
		/// </summary>
		est.Data.Car stCar = null;

		/// <summary>
		/// Allowed score values received for the current organization. InitRateItem clears it
		/// before each request and then uses it to fill the row combos.
		/// </summary>
		List<est.Data._ST_RateItemValueList> listRateItemValueList = new List<est.Data._ST_RateItemValueList>();

		#endregion

		/// <summary>
		/// The order matters: the office list must be filled before InitRateItem reads Office, and
		/// comboBoxEx_Office_Validated then loads callsigns and runs the first refresh. Setting the
		/// office combo's index in code does not raise SelectionChangeCommitted, so that call is
		/// made explicitly.
		/// </summary>
		public FormRateItemValue()
		{
			InitializeComponent();

			// Иконка
			Icon = Properties.Resources.est_taxi;
			
			InitControls();

			InitRateItem();

			comboBoxEx_Office_Validated();
		}

		#region Events

		/// <summary>
		/// Fills the office combo with the offices where rating applies, selects the first one and
		/// builds the full car list. An office qualifies when it is not a call office and its
		/// organization is supervised. In addition, RatingIsOn must be set to true or, when it is
		/// unset, the organization must exist and have rating enabled; an explicit false always
		/// excludes it.
		/// </summary>
		void InitControls()
		{
			// Контроль, подразделения
			comboBoxEx_Office.Items.Clear();

			List<est.Data.Office> offices = new List<est.Data.Office>();

			foreach (est.Data.Office office in est.Storages.ListOffice.Get())
			{
				if (office.IsCallOffice) continue;

				if (office.RatingIsOn.HasValue)
				{
					if (!office.RatingIsOn.Value) continue;
				}
				
				// Checked for every office, including those whose RatingIsOn is true.
				if (!est.Storages.ListOrganization.IsSupervised(office.OrganizationId)) continue;

				// Only decides for offices whose RatingIsOn is unset, because a set false was
				// skipped above and a set true makes the first operand false; for these the
				// organization's RateEnabled decides.
				if (!office.RatingIsOn.HasValue && (office.Organization == null || !office.Organization.RateEnabled)) continue;

				offices.Add(office);
			}

			offices.Sort(est.Data.Office.CompareOffice);

			foreach (var office in offices)
			{
				comboBoxEx_Office.Items.Add(office);
			}

			// With no qualifying office the combo stays unselected, Office returns null and rows
			// are built for organization "-1".
			if (comboBoxEx_Office.Items.Count > 0)
			{
				comboBoxEx_Office.SelectedIndex = 0;
			}

			// No driver is chosen yet, so InitCar lists every car.
			InitCar("");
		}

		/// <summary>
		/// Rebuilds the car combo for the current driver and selects _sCarId if it is listed. With
		/// a driver, only that driver's cars are listed, plus every public car not already among
		/// them when the driver may work without a car; without a driver, all cars are listed. A
		/// change of selection raises comboBoxEx_Car_SelectedIndexChanged, which refreshes the
		/// rows.
		/// </summary>
		void InitCar(string _sCarId)
		{
			// Контроль, машина
			List<est.Data.Car> cars = new List<est.Data.Car>();

			comboBoxEx_Car.Items.Clear();
			comboBoxEx_Car.Text = "";

			if (stStaff != null)
			{
				foreach (string carId in stStaff.listCar)
				{
					est.Data.Car car = est.Storages.ListCar.Get().Find(carId);
					// Ids that no longer resolve to a car, or resolve to a car with a different
					// Id, are dropped.
					if (car == null) continue;
					if (car.Id != carId) continue;

					cars.Add(car);
				}

				// Если необходимо, можно добавить машину без водителя
				if (stStaff.IsWithoutCar_())
				{
					foreach (est.Data.Car car in est.Storages.ListCar.FindAll(
						est.Enums.EnumCarProperties.IsPublic, true))
					{
						// Keeps a public car the driver already owns from appearing twice.
						if (!stStaff.listCar.Contains(car.Id))
						{
							cars.Add(car);
						}
					}
				}
			}
			else
			{
				foreach (est.Data.Car car in est.Storages.ListCar.Get())
				{
					cars.Add(car);
				}
			}

			cars.Sort(est.Data.Car.CompareByRegnumSimple);

			comboBoxEx_Car.Items.AddRange(cars.ToArray());
			// The car combo is a tab stop only when there is a real choice.
			comboBoxEx_Car.TabStop = (comboBoxEx_Car.Items.Count > 1);
			// A single candidate is selected at once, and the method returns before the dropdown
			// code, so a driver with one car needs no extra click.
			if (comboBoxEx_Car.Items.Count == 1)
			{
				comboBoxEx_Car.SelectedIndex = 0;
				comboBoxEx_Car.TabStop = false;
				return;
			}

			// Example: after a car is edited, InitCar(Car.Id) reselects it. If that id is no
			// longer listed no index is set, and the combo stays empty after the earlier Clear.
			if (_sCarId.Length > 0)
			{
				for (int i = 0; i < comboBoxEx_Car.Items.Count; i++)
				{
					est.Data.Car car = (est.Data.Car)comboBoxEx_Car.Items[i];
					if (car.Id == _sCarId)
					{
						comboBoxEx_Car.SelectedIndex = i;
						break;
					}
				}
			}
			else
			{
				comboBoxEx_Car.SelectedIndex = -1;
			}

			// With a driver chosen and zero or several cars, the list is opened so the operator
			// picks one straight away.
			if (stStaff != null)
			{
				comboBoxEx_Car.DroppedDown = true;
			}
		}

		/// <summary>
		/// Receives the reply of PCGetRateItemValueList. Only an object whose exact type is
		/// List&lt;object&gt; is accepted, and within it only non-null entries of exactly
		/// _ST_RateItemValueList; anything else is ignored silently. Entries are appended, which is
		/// why InitRateItem clears the list first.
		/// </summary>
		private void _json_PCGetRateItemValueList_CallBack(object _obj)
		{
			if (_obj == null) return;

			if (_obj.GetType() != typeof(List<object>)) return;

			List<object> listItemValues = (List<object>)_obj;
			foreach (var val in listItemValues)
			{
				if (val == null) continue;
				if (val.GetType() != typeof(est.Data._ST_RateItemValueList)) continue;

				listRateItemValueList.Add((_ST_RateItemValueList)val);
			}
		}

		/// <summary>
		/// Builds one row of controls per active rating item of the current office's organization
		/// and puts it on the driver, car or other tab by RateObjectId. It then fills each row's
		/// score combo with the allowed values from the server. Rows made by an earlier call are
		/// removed first, and the form height and tab colours are reset, so it can run again
		/// whenever the organization changes. New combos start disabled; the refresh enables them.
		/// </summary>
		void InitRateItem()
		{
			try
			{
				// Base height without rows. Each row added below grows it again, so repeated calls
				// do not pile up height.
				ClientSize = new System.Drawing.Size(ClientSize.Width, 373);

				// Controls with Top below 39 are the designer's column headers and stay;
				// everything lower is a row made by a previous call. The loop runs backwards
				// because clearing Parent removes the control from the collection being walked.
				for (int i = tabControlPanelDriver.Controls.Count - 1; i >= 0; i--)
				{
					Control control = tabControlPanelDriver.Controls[i];
					if (control.Top < 39) continue;

					control.Parent = null;
					control.Dispose();
				}

				for (int i = tabControlPanelCar.Controls.Count - 1; i >= 0; i--)
				{
					Control control = tabControlPanelCar.Controls[i];
					if (control.Top < 39) continue;

					control.Parent = null;
					control.Dispose();
				}

				for (int i = tabControlPanelOther.Controls.Count - 1; i >= 0; i--)
				{
					Control control = tabControlPanelOther.Controls[i];
					if (control.Top < 39) continue;

					control.Parent = null;
					control.Dispose();
				}

				// Restores the neutral blue; the refresh later recolours each tab by the age of
				// its checkup.
				tabControlPanelDriver.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
				tabControlPanelDriver.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
				tabItem1.BackColor = System.Drawing.Color.FromArgb(142, 179, 231);
				tabControlPanelCar.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
				tabControlPanelCar.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
				tabItem2.BackColor = System.Drawing.Color.FromArgb(142, 179, 231);
				tabControlPanelOther.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
				tabControlPanelOther.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
				tabItem3.BackColor = System.Drawing.Color.FromArgb(142, 179, 231);

				labelX_current_rate.Text = LocalizationStrings.CommonStrings.RATE_VALUE_CURRENT + ": ";
				labelX_new_rate.Text = LocalizationStrings.CommonStrings.RATE_VALUE_NEW + ": ";

				// Both lists are refilled below in step, one entry each per row.
				listRateItem.Clear();
				listRateItemComments.Clear();

				// Each row takes two tab indexes from this counter: first the score combo, then
				// the new comment.
				int TabIndex = 1000;
				int locationLeft = 3;
				// LocationY, LocationY2 and LocationY3 are the next caption rows on the driver,
				// car and other tabs. The inputs use separate counters starting two pixels higher:
				// locationComboBox on the driver tab, locationCarComboBox on the car tab and
				// locationDriverComboBox on the other tab.
				int LocationY = 41;
				int LocationY2 = 41;
				int LocationY3 = 41;

				// Fixed x positions of the columns, left to right: score combo at 162, new comment
				// at 229, second date's value at 386, its comment at 454, first date's value at
				// 611 and its comment at 679. Check the Location calls below to see which control
				// uses which constant before moving a column.
				int locationCaption = 162;
				int locationComboBox = 39;
				int locationDriverComboBox = 39;
				int locationCarComboBox = 39;
				int locationSecondDate = 386;
				int locationFirstDate = 611;
				int locationFirstComment = 229;
				int locationSecondComment = 454;
				int locationPrevStateDate = 679;

				// With no office, organization "-1" is passed to FindAll. Inactive items get no
				// row at all, so they are never shown, totalled or saved.
				foreach (est.Data._ST_RateItem rateItem in est.Data._List_RateItem.FindAll(Office == null ? "-1" : Office.OrganizationId))
				{
					if (!rateItem.IsActive) continue;

					DevComponents.DotNetBar.LabelX labelXCaption = new DevComponents.DotNetBar.LabelX();
					labelXCaption.BackColor = System.Drawing.Color.Transparent;
					labelXCaption.Name = "LabelX" + rateItem.RateItemId;
					labelXCaption.Text = rateItem.ItemName;
					labelXCaption.AutoSize = true;
					labelXCaption.Size = new System.Drawing.Size(154, 15);
					labelXCaption.TabIndex = 0;

					DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxRateItemValue = new DevComponents.DotNetBar.Controls.ComboBoxEx();
					comboBoxRateItemValue.Name = "ComboBoxEx" + rateItem.RateItemId;
					comboBoxRateItemValue.Text = "";
					// DropDownList limits the score to the listed values. The combo stays disabled
					// until a refresh enables it for an eligible driver or car.
					comboBoxRateItemValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
					comboBoxRateItemValue.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
					comboBoxRateItemValue.FormattingEnabled = true;
					comboBoxRateItemValue.ItemHeight = 14;
					comboBoxRateItemValue.Size = new System.Drawing.Size(62, 20);
					comboBoxRateItemValue.SelectedIndexChanged += new System.EventHandler(cmbbxx_SelectedIndexChanged);
					comboBoxRateItemValue.Enabled = false;
					comboBoxRateItemValue.TabStop = true;
					comboBoxRateItemValue.TabIndex = TabIndex++;

					DevComponents.DotNetBar.Controls.TextBoxX textBoxPrevStateDate = new DevComponents.DotNetBar.Controls.TextBoxX();
					textBoxPrevStateDate.Name = "TextBoxX2_" + rateItem.RateItemId;
					textBoxPrevStateDate.Text = "";
					textBoxPrevStateDate.ReadOnly = true;
					textBoxPrevStateDate.Size = new System.Drawing.Size(62, 20);
					textBoxPrevStateDate.Border.Class = "TextBoxBorder";
					textBoxPrevStateDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
					textBoxPrevStateDate.TabStop = false;
					// Only items of type "2" show their history and comment boxes. Rows of other
					// types keep just the caption and the combo, which the refresh also leaves
					// disabled.
					textBoxPrevStateDate.Visible = rateItem.ItemTypeId == "2"; // Вид показателя "дата"

					DevComponents.DotNetBar.Controls.TextBoxX textBoxPrevState = new DevComponents.DotNetBar.Controls.TextBoxX();
					textBoxPrevState.Name = "TextBoxX1_" + rateItem.RateItemId;
					textBoxPrevState.Text = "";
					textBoxPrevState.ReadOnly = true;
					textBoxPrevState.Size = new System.Drawing.Size(62, 20);
					textBoxPrevState.Border.Class = "TextBoxBorder";
					textBoxPrevState.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
					textBoxPrevState.TabStop = false;
					textBoxPrevState.Visible = rateItem.ItemTypeId == "2"; // Вид показателя "дата"

					DevComponents.DotNetBar.Controls.TextBoxX textBoxComment3 = new DevComponents.DotNetBar.Controls.TextBoxX();
					textBoxComment3.Name = "TextBoxXComment3_" + rateItem.RateItemId;
					textBoxComment3.Text = "";
					textBoxComment3.ReadOnly = true;
					textBoxComment3.Size = new System.Drawing.Size(151, 20);
					textBoxComment3.Border.Class = "TextBoxBorder";
					textBoxComment3.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
					// The new-comment box is the only row text box in the tab order, and the only
					// one whose edits rerun the totals and the Save check.
					textBoxComment3.TabStop = true;
					textBoxComment3.TabIndex = TabIndex++;
					textBoxComment3.TextChanged += new System.EventHandler(cmbbxx_SelectedIndexChanged);
					textBoxComment3.Visible = rateItem.ItemTypeId == "2"; // Вид показателя "дата"
					// Caps the per-item comment sent with a score at 40 characters.
					textBoxComment3.MaxLength = 40;

					DevComponents.DotNetBar.Controls.TextBoxX textBoxComment2 = new DevComponents.DotNetBar.Controls.TextBoxX();
					textBoxComment2.Name = "TextBoxXComment2_" + rateItem.RateItemId;
					textBoxComment2.Text = "";
					textBoxComment2.ReadOnly = true;
					textBoxComment2.Size = new System.Drawing.Size(151, 20);
					textBoxComment2.Border.Class = "TextBoxBorder";
					textBoxComment2.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
					textBoxComment2.TabStop = false;
					textBoxComment2.Visible = rateItem.ItemTypeId == "2"; // Вид показателя "дата"

					DevComponents.DotNetBar.Controls.TextBoxX textBoxComment1 = new DevComponents.DotNetBar.Controls.TextBoxX();
					textBoxComment1.Name = "TextBoxXComment1_" + rateItem.RateItemId;
					textBoxComment1.Text = "";
					textBoxComment1.ReadOnly = true;
					textBoxComment1.Size = new System.Drawing.Size(151, 20);
					textBoxComment1.Border.Class = "TextBoxBorder";
					textBoxComment1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
					textBoxComment1.TabStop = false;
					textBoxComment1.Visible = rateItem.ItemTypeId == "2"; // Вид показателя "дата"

					// RateObjectId "1" rows go to the driver tab, "2" rows to the car tab, and any
					// other value to the other tab.
					switch (rateItem.RateObjectId)
					{
						case "1":
							{
								labelXCaption.Parent = this.tabControlPanelDriver;
								labelXCaption.Location = new System.Drawing.Point(locationLeft, LocationY);
								
								textBoxPrevState.Parent = this.tabControlPanelDriver;
								textBoxPrevState.Location = new System.Drawing.Point(locationFirstDate, locationComboBox);
								
								textBoxPrevStateDate.Parent = this.tabControlPanelDriver;
								textBoxPrevStateDate.Location = new System.Drawing.Point(locationSecondDate, locationComboBox);
								
								comboBoxRateItemValue.Parent = this.tabControlPanelDriver;
								comboBoxRateItemValue.Location = new System.Drawing.Point(locationCaption, locationComboBox);
								
								textBoxComment1.Parent = this.tabControlPanelDriver;
								textBoxComment1.Location = new System.Drawing.Point(locationPrevStateDate, locationComboBox);

								textBoxComment2.Parent = this.tabControlPanelDriver;
								textBoxComment2.Location = new System.Drawing.Point(locationSecondComment, locationComboBox);

								textBoxComment3.Parent = this.tabControlPanelDriver;
								textBoxComment3.Location = new System.Drawing.Point(locationFirstComment, locationComboBox);
								
								// Each row moves its tab down by the combo height plus a 6 pixel
								// gap.
								LocationY += comboBoxRateItemValue.Height + 6;
								locationComboBox += comboBoxRateItemValue.Height + 6;

								// The form grows only when this tab becomes strictly taller than
								// both others, so the height follows the tallest tab. Example with
								// a 20 pixel combo: a first driver item moves LocationY to 67 and
								// grows the form by 26. A car item then moves LocationY2 to 67,
								// which is not above 67, so nothing grows. A second driver item
								// reaches 93 and grows it again, 52 pixels in total.
								if ((LocationY > LocationY2) && (LocationY > LocationY3))
								{
									Height += (comboBoxRateItemValue.Height + 6);
								}
							};
							break;
						case "2":
							{
								labelXCaption.Parent = this.tabControlPanelCar;
								labelXCaption.Location = new System.Drawing.Point(locationLeft, LocationY2);
								
								textBoxPrevState.Parent = this.tabControlPanelCar;
								textBoxPrevState.Location = new System.Drawing.Point(locationFirstDate, locationCarComboBox);
								
								textBoxPrevStateDate.Parent = this.tabControlPanelCar;
								textBoxPrevStateDate.Location = new System.Drawing.Point(locationSecondDate, locationCarComboBox);
								
								comboBoxRateItemValue.Parent = this.tabControlPanelCar;
								comboBoxRateItemValue.Location = new System.Drawing.Point(locationCaption, locationCarComboBox);
								
								textBoxComment1.Parent = this.tabControlPanelCar;
								textBoxComment1.Location = new System.Drawing.Point(locationPrevStateDate, locationCarComboBox);

								textBoxComment2.Parent = this.tabControlPanelCar;
								textBoxComment2.Location = new System.Drawing.Point(locationSecondComment, locationCarComboBox);
								
								textBoxComment3.Parent = this.tabControlPanelCar;
								textBoxComment3.Location = new System.Drawing.Point(locationFirstComment, locationCarComboBox);

								LocationY2 += comboBoxRateItemValue.Height + 6;
								locationCarComboBox += comboBoxRateItemValue.Height + 6;

								// Same tallest-tab rule as on the driver tab.
								if ((LocationY2 > LocationY) && (LocationY2 > LocationY3))
								{
									Height += (comboBoxRateItemValue.Height + 6);
								}
							};
							break;
						default:
							{
								labelXCaption.Parent = this.tabControlPanelOther;
								labelXCaption.Location = new System.Drawing.Point(locationLeft, LocationY3);
								
								textBoxPrevState.Parent = this.tabControlPanelOther;
								textBoxPrevState.Location = new System.Drawing.Point(locationFirstDate, locationDriverComboBox);
								
								textBoxPrevStateDate.Parent = this.tabControlPanelOther;
								textBoxPrevStateDate.Location = new System.Drawing.Point(locationSecondDate, locationDriverComboBox);
								
								comboBoxRateItemValue.Parent = this.tabControlPanelOther;
								comboBoxRateItemValue.Location = new System.Drawing.Point(locationCaption, locationDriverComboBox);
								
								textBoxComment1.Parent = this.tabControlPanelOther;
								textBoxComment1.Location = new System.Drawing.Point(locationPrevStateDate, locationDriverComboBox);

								textBoxComment2.Parent = this.tabControlPanelOther;
								textBoxComment2.Location = new System.Drawing.Point(locationSecondComment, locationDriverComboBox);
								
								textBoxComment3.Parent = this.tabControlPanelOther;
								textBoxComment3.Location = new System.Drawing.Point(locationFirstComment, locationDriverComboBox);

								LocationY3 += comboBoxRateItemValue.Height + 6;
								locationDriverComboBox += comboBoxRateItemValue.Height + 6;

								// Same tallest-tab rule for the other tab.
								if ((LocationY3 > LocationY) && (LocationY3 > LocationY2))
								{
									Height += (comboBoxRateItemValue.Height + 6);
								}
							};
							break;
					}

					// Both lists get their entry at the same index, and every handler relies on
					// this when it reads row i from each.
					listRateItem.Add(new EST_ObjectTag(rateItem, textBoxPrevState, textBoxPrevStateDate, comboBoxRateItemValue));
					listRateItemComments.Add(new EST_ObjectTag(rateItem, textBoxComment1, textBoxComment2, textBoxComment3));
				}

				// Cleared here because the callback only appends.
				listRateItemValueList.Clear();
				est.Commands.PCGetRateItemValueList cmd = new est.Commands.PCGetRateItemValueList();
				cmd.OrganizationId = (Office == null ? "-1" : Office.OrganizationId);
				JsonCommandResult result;
				// The loop below reads what _json_PCGetRateItemValueList_CallBack appended to
				// listRateItemValueList.
				CYVADEX.Core.Commander.Instance.action(cmd, true, _json_PCGetRateItemValueList_CallBack, out result);
				foreach (est.Data._ST_RateItemValueList itemValue in listRateItemValueList)
				{
					// Each value goes to the first row whose item id and item type both match, and
					// values with no matching row are dropped. Values flagged InterfaceSet are
					// appended to the combo in the order received; the others add nothing.
					for (int i = 0; i < listRateItem.Count; i++)
					{
						est.Data._ST_RateItem ri = (est.Data._ST_RateItem)listRateItem[i].Tag1;
						if (ri.RateItemId == itemValue.RateItemId && ri.ItemTypeId == itemValue.RateItemTypeId)
						{
							DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxRateItemValue = (DevComponents.DotNetBar.Controls.ComboBoxEx)listRateItem[i].Tag4;
							comboBoxRateItemValue.Enabled = false;

							if (itemValue.InterfaceSet)
							{
								comboBoxRateItemValue.Items.Add(itemValue.ItemValue);
							}
							break;
						}
					}
				}
			}
			catch (est.Data.InternalException e)
			{
				// Server-side errors arrive as InternalException and are shown with the text from
				// get_OracleErrorText; any other exception shows its own message. Either way, rows
				// already built stay on the form.
				MessageBox.Show(this, est.Utils.Global.get_OracleErrorText(e), LocalizationStrings.CommonStrings.ERROR, 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception exc)
			{
				MessageBox.Show(this, exc.Message, LocalizationStrings.CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Recomputes the score totals and decides whether Save is enabled. It runs when a row's
		/// combo changes, when a row's new comment changes, and at the end of each refresh. When
		/// the sender is a row's combo, it also rewrites that row's new comment and moves focus to
		/// it.
		/// </summary>
		void cmbbxx_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (bRefresh) return;

			// Save stays disabled unless the eligibility check at the end turns it back on.
			buttonX_Save.Enabled = false;

			// maxRate sums MaxItemValue over all rows, currentRate sums the selected scores, and
			// prevRate sums the stored values marked active. Values that do not parse as integers
			// add nothing. Example: two rows with MaxItemValue 5 and 3 give maxRate 8, and
			// selecting 4 and 2 shows the new total as 6/8.
			int currentRate = 0;
			int prevRate = 0;
			int maxRate = 0;
			for (int i = 0; i < listRateItem.Count; i++)
			{
				int iVal;
				if (int.TryParse(((est.Data._ST_RateItem)listRateItem[i].Tag1).MaxItemValue, out iVal))
				{
					maxRate += iVal;
				}

				if (((DevComponents.DotNetBar.Controls.ComboBoxEx)listRateItem[i].Tag4).SelectedIndex != -1)
				{
					if (int.TryParse(((DevComponents.DotNetBar.Controls.ComboBoxEx)listRateItem[i].Tag4).SelectedItem.ToString(), out iVal))
					{
						currentRate += iVal;
					}

					// Picking the last entry clears the comment, since the Save check requires no
					// comment for it. Picking the same value as the second date's column brings
					// back that date's comment, and any other value clears it. Setting Text fires
					// the box's TextChanged, which reruns this method with the text box as sender,
					// so this block does not repeat.
					if (sender == listRateItem[i].Tag4)
					{
						if (((DevComponents.DotNetBar.Controls.ComboBoxEx)listRateItem[i].Tag4).SelectedIndex == ((DevComponents.DotNetBar.Controls.ComboBoxEx)listRateItem[i].Tag4).Items.Count - 1)
						{
							((DevComponents.DotNetBar.Controls.TextBoxX)listRateItemComments[i].Tag4).Text = "";
						}
						else if (((DevComponents.DotNetBar.Controls.ComboBoxEx)listRateItem[i].Tag4).SelectedItem.ToString() == ((DevComponents.DotNetBar.Controls.TextBoxX)listRateItem[i].Tag3).Text)
						{
							((DevComponents.DotNetBar.Controls.TextBoxX)listRateItemComments[i].Tag4).Text = ((DevComponents.DotNetBar.Controls.TextBoxX)listRateItemComments[i].Tag3).Text;
						}
						else
						{
							((DevComponents.DotNetBar.Controls.TextBoxX)listRateItemComments[i].Tag4).Text = "";
						}
						((DevComponents.DotNetBar.Controls.TextBoxX)listRateItemComments[i].Tag4).Focus();
						((DevComponents.DotNetBar.Controls.TextBoxX)listRateItemComments[i].Tag4).SelectAll();
					}
				}

				// A history box counts only when its Tag holds an EST_ObjectTag whose Tag1 is
				// true, which the refresh sets from the stored record's IsActive. For the combo,
				// Tag1 is the IsActive of the stored value that has no checkup date. Boxes reset
				// by the refresh have a null Tag and add nothing.
				if (((Control)listRateItem[i].Tag2).Tag != null && (bool)((EST_ObjectTag)((Control)listRateItem[i].Tag2).Tag).Tag1)
				{
					if (int.TryParse(((Control)listRateItem[i].Tag2).Text, out iVal))
					{
						prevRate += iVal;
					}
				}
				if (((Control)listRateItem[i].Tag3).Tag != null && (bool)((EST_ObjectTag)((Control)listRateItem[i].Tag3).Tag).Tag1)
				{
					if (int.TryParse(((Control)listRateItem[i].Tag3).Text, out iVal))
					{
						prevRate += iVal;
					}
				}
				if (((Control)listRateItem[i].Tag4).Tag != null && (bool)((EST_ObjectTag)((Control)listRateItem[i].Tag4).Tag).Tag1)
				{
					if (int.TryParse(((Control)listRateItem[i].Tag4).Text, out iVal))
					{
						prevRate += iVal;
					}
				}
				// Writes each row's item name, flags and texts, together with the running
				// prevRate, to the console.
				Console.WriteLine(string.Format("{0} {1} {2} {3} {4}", 
					((est.Data._ST_RateItem)listRateItem[i].Tag1).ItemName,
					((Control)listRateItem[i].Tag2).Tag == null ? "null" : ((bool)((EST_ObjectTag)((Control)listRateItem[i].Tag2).Tag).Tag1).ToString() + " " + ((Control)listRateItem[i].Tag2).Text,
					((Control)listRateItem[i].Tag3).Tag == null ? "null" : ((bool)((EST_ObjectTag)((Control)listRateItem[i].Tag3).Tag).Tag1).ToString() + " " + ((Control)listRateItem[i].Tag3).Text,
					((Control)listRateItem[i].Tag4).Tag == null ? "null" : ((bool)((EST_ObjectTag)((Control)listRateItem[i].Tag4).Tag).Tag1).ToString() + " " + ((Control)listRateItem[i].Tag4).Text,
					prevRate));
			}

			// The current label shows the active stored total and the new label the total of the
			// selections, both out of maxRate.
			labelX_current_rate.Text = LocalizationStrings.CommonStrings.RATE_VALUE_CURRENT + ": " + prevRate.ToString() +
			                           "/" + maxRate.ToString();
			Console.WriteLine(labelX_current_rate.Text);
			labelX_new_rate.Text = LocalizationStrings.CommonStrings.RATE_VALUE_NEW + ": " + currentRate.ToString() + "/" +
			                       maxRate.ToString();

			// Same eligibility rule as in the refresh. Driver and car together qualify only when
			// the car is the driver's own, or the driver may use public cars and this one is
			// public; a car alone or a driver alone also qualifies. Otherwise Save stays disabled.
			if ((Car != null && stStaff != null && (stStaff.listCar.Contains(Car.Id) || (stStaff.IsWithoutCar_() && Car.IsPublic_())))
				|| (Car != null && stStaff == null) || (Car == null && stStaff != null))
			{
				bool Flag = true;
				for (int i = 0; i < listRateItem.Count; i++)
				{
					est.Data._ST_RateItem rateItem = (est.Data._ST_RateItem)listRateItem[i].Tag1;
					DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxRateItemValue = (DevComponents.DotNetBar.Controls.ComboBoxEx)listRateItem[i].Tag4;
					DevComponents.DotNetBar.Controls.TextBoxX textBoxComment = (DevComponents.DotNetBar.Controls.TextBoxX)listRateItemComments[i].Tag4;
					// Disabled combos belong to items that cannot be scored for the current
					// choice, so they never block Save.
					if (comboBoxRateItemValue.Enabled)
					{
						// Save is blocked by any enabled combo left unselected where its object is
						// required, or by any selection other than the last entry with an empty
						// comment. An unselected combo (index -1) also counts as lacking a comment
						// unless its list is empty.
						if (((Car == null && rateItem.RateObjectId == "1" && comboBoxRateItemValue.SelectedIndex == -1)) // Не указана машина у водителя
							|| ((stStaff == null && rateItem.RateObjectId == "2" && comboBoxRateItemValue.SelectedIndex == -1)) // Не указан водитель у машины
							|| ((Car != null && stStaff != null && comboBoxRateItemValue.SelectedIndex == -1)) // Не указана оценка водителя
							|| (comboBoxRateItemValue.SelectedIndex != comboBoxRateItemValue.Items.Count - 1 && textBoxComment.Text.Length == 0)) // Не указан комментарий
						{
							Flag = false;
						}
						// Marks in yellow exactly the comment boxes that fail the comment rule, so
						// the operator sees what blocks Save.
						textBoxComment.BackColor = (comboBoxRateItemValue.SelectedIndex != comboBoxRateItemValue.Items.Count - 1 && textBoxComment.Text.Length == 0) ? System.Drawing.Color.Yellow : System.Drawing.SystemColors.Control;
						textBoxComment.Invalidate();
					}
				}

				buttonX_Save.Enabled = Flag;
			}
		}

		/// <summary>
		/// Selected office, or null when nothing is selected.
		/// </summary>
		est.Data.Office Office
		{
			get
			{
				if (comboBoxEx_Office.SelectedItem == null) return null;
				return (est.Data.Office)comboBoxEx_Office.SelectedItem;
			}
		}

		/// <summary>
		/// Selected callsign. Both the blank first entry and no selection give an empty string.
		/// </summary>
		string Callsign
		{
			get
			{
				if (comboBoxEx_Callsign.SelectedItem == null) return "";
				return (string)comboBoxEx_Callsign.SelectedItem;
			}
		}

		est.Data.Car Car
		{
			get
			{
				return stCar;
			}
		}

		/// <summary>
		/// Orders callsigns for the combo. Null sorts first, two integers compare by value, and
		/// anything else falls back to string comparison. Example: "9" comes before "10", but "9A"
		/// and "10" compare as strings, which puts "10" first.
		/// </summary>
		int CompareCallsign(string sCallsign1, string sCallsign2)
		{
			if (sCallsign1 == null)
			{
				if (sCallsign2 == null)
				{
					return 0;
				}
				return -1;
			}
			if (sCallsign2 == null)
			{
				return 1;
			}

			int iCallsign1;
			int iCallsign2;

			if (int.TryParse(sCallsign1, out iCallsign1) && int.TryParse(sCallsign2, out iCallsign2))
			{
				return iCallsign1.CompareTo(iCallsign2);
			}

			return sCallsign1.CompareTo(sCallsign2);
		}

		/// <summary>
		/// Same filtering as the value-list callback: only an exact List&lt;object&gt; is read, and
		/// only its non-null _ST_Rate entries are appended to listRate.
		/// </summary>
		private void _json_PCGetRate_CallBack(object _obj)
		{
			if (_obj == null) return;

			if (_obj.GetType() != typeof(List<object>)) return;

			List<object> listRates = (List<object>)_obj;
			foreach (var val in listRates)
			{
				if (val == null) continue;
				if (val.GetType() != typeof(est.Data._ST_Rate)) continue;

				listRate.Add((est.Data._ST_Rate)val);
			}
		}

		/// <summary>
		/// Main refresh, raised on car change and also called by comboBoxEx_Office_Validated and
		/// after a save. It stores the car, clears every row, fetches the stored rates for the
		/// current driver and car, and fills the first and second checkup columns and the comment
		/// summary. It then recolours each tab by the age of its checkup and reruns the totals.
		/// bRefresh stays true during the resets, and finally always clears it.
		/// </summary>
		void comboBoxEx_Car_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (comboBoxEx_Car.SelectedItem == null)
			{
				stCar = null;
			}
			else
			{
				stCar = (est.Data.Car)comboBoxEx_Car.SelectedItem;
			}
			try
			{
				labelX_CommentInfo.Text = "";
				textBoxX_Comment1.Text = "";
				textBoxX_Comment2.Text = "";
				textBoxX_Comment3.Text = "";
				string commentInfoDt1 = "";
				string commentInfoDt2 = "";

				bRefresh = true;

				// Информация о машине
				labelX_CarInfo.Text = "";

				// Default picture first; it is replaced only if the car has a default photo that
				// resizes without error.
				pB_CarPhoto.Image = Properties.Resources.photo_taxi;
				if (Car != null)
				{
					// Brand, model and colour are each added only when present, so a car with no
					// model data shows just the year.
					labelX_CarInfo.Text += (Car.Model != null && Car.Model.Brand != null ? Car.Model.Brand.NameFrendly + " " : "") +
					                       (Car.Model != null ? Car.Model.NameFrendly + " " : "") +
					                       (Car.Color != null ? Car.Color.NameFrendly + " " : "") +
					                       Car.Year + " г.в.";

					// Loads the photos before PhotoDefault is read.
					est.Storages.ListCar.LoadPhoto(Car, false);

					est.Data.CarPhoto photo = Car.PhotoDefault;
					if (photo != null)
					{
						try
						{
							pB_CarPhoto.Image = App._T_Options.ResizeImage(photo.Photo, pB_CarPhoto.Width,
							                                               pB_CarPhoto.Height);
						}
						catch (Exception ex)
						{
							MessageBox.Show("Error: Could not read file from blob. Original error: " + ex.Message);
						}
					}
				}

				for (int i = 0; i < listRateItem.Count; i++)
				{
					DevComponents.DotNetBar.Controls.TextBoxX textBoxX = null;
					DevComponents.DotNetBar.Controls.TextBoxX textBoxX1 = null;
					DevComponents.DotNetBar.Controls.TextBoxX textBoxX2 = null;

					// Clears both history value boxes and their Tag, so prevRate ignores them
					// until this refresh fills them again.
					textBoxX = (DevComponents.DotNetBar.Controls.TextBoxX)listRateItem[i].Tag2;
					textBoxX.Tag = null;
					textBoxX.Text = "";
					textBoxX = (DevComponents.DotNetBar.Controls.TextBoxX)listRateItem[i].Tag3;
					textBoxX.Tag = null;
					textBoxX.Text = "";
					DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxItemValue = (DevComponents.DotNetBar.Controls.ComboBoxEx)listRateItem[i].Tag4;
					textBoxX1 = (DevComponents.DotNetBar.Controls.TextBoxX)listRateItemComments[i].Tag2;
					textBoxX1.Tag = null;
					textBoxX1.Text = "";
					textBoxX2 = (DevComponents.DotNetBar.Controls.TextBoxX)listRateItemComments[i].Tag3;
					textBoxX2.Tag = null;
					textBoxX2.Text = "";
					// From here textBoxX is the new-comment box; the enable and visibility
					// settings below apply to it.
					textBoxX = (DevComponents.DotNetBar.Controls.TextBoxX)listRateItemComments[i].Tag4;
					textBoxX.Tag = null;
					textBoxX.Text = "";

					// The combo's Tag is an EST_ObjectTag holding the IsActive flag, "0" (true while
					// an extra first entry for a stored value is shown), and the text of the current
					// value. It is created once and reset on every refresh.
					if (comboBoxItemValue.Tag == null)
					{
						comboBoxItemValue.Tag = new EST_ObjectTag(false, "0", "");
					}
					else
					{
						// An entry inserted at index 0 for a stored value is removed, so the list
						// goes back to the server's allowed values before the new fetch. Tag2
						// starts as the string "0" and becomes true only after such an insert, so
						// this is false until then.
						if (true.Equals(((EST_ObjectTag)comboBoxItemValue.Tag).Tag2))
						{
							comboBoxItemValue.Items.RemoveAt(0);
						}
						((EST_ObjectTag)comboBoxItemValue.Tag).Tag1 = false;
						((EST_ObjectTag)comboBoxItemValue.Tag).Tag2 = "0";
						((EST_ObjectTag)comboBoxItemValue.Tag).Tag3 = "";
					}

					// Clears the selection; bRefresh keeps this from running the totals.
					comboBoxItemValue.SelectedIndex = -1;

					est.Data._ST_RateItem rateItem = (est.Data._ST_RateItem)listRateItem[i].Tag1;

					// A row can be scored only for type "2" items whose object is known. Driver
					// items need a driver with an Id, car items a car with an Id, and other items
					// also need a driver.
					bool bFlag = false;
					switch (rateItem.RateObjectId)
					{
						case "1":
							bFlag = rateItem.ItemTypeId == "2" && stStaff != null && stStaff.Id.Length > 0; // Вид показателя "дата"
							break;
						case "2":
							bFlag = rateItem.ItemTypeId == "2" && Car != null && Car.Id.Length > 0; // Вид показателя "дата"
							break;
						default: bFlag = rateItem.ItemTypeId == "2" && stStaff != null && stStaff.Id.Length > 0 &&
				                 stStaff != null && stStaff.Id.Length > 0; // Вид показателя "дата"
							break;
					}

					// The combo, the new comment and both history comment boxes follow the same
					// flag, so rows whose object is unknown are blank and locked.
					comboBoxItemValue.Enabled = bFlag;
					textBoxX.ReadOnly = !bFlag;
					textBoxX.Enabled = bFlag;
					textBoxX.Visible = bFlag;
					textBoxX1.Visible = bFlag;
					textBoxX2.Visible = bFlag;
				}

				// Each date label goes back to the lower-cased DATE text, which the fill loop
				// treats as a free slot. A null Tag means no zero value has been seen on that date
				// yet.
				labelX_dt1_driver.Text = LocalizationStrings.CommonStrings.DATE.ToLower();
				labelX_dt1_driver.Tag = null;
				labelX_dt2_driver.Text = LocalizationStrings.CommonStrings.DATE.ToLower();
				labelX_dt2_driver.Tag = null;
				labelX_dt1_car.Text = LocalizationStrings.CommonStrings.DATE.ToLower();
				labelX_dt1_car.Tag = null;
				labelX_dt2_car.Text = LocalizationStrings.CommonStrings.DATE.ToLower();
				labelX_dt2_car.Tag = null;
				labelX_dt1_other.Text = LocalizationStrings.CommonStrings.DATE.ToLower();
				labelX_dt1_other.Tag = null;
				labelX_dt2_other.Text = LocalizationStrings.CommonStrings.DATE.ToLower();
				labelX_dt2_other.Tag = null;

				// Save stays off when the eligibility check below fails, and in that case nothing
				// is fetched.
				buttonX_Save.Enabled = false;
				// Информация об оценках по данному водителю или машине
				if ((Car != null && stStaff != null && (stStaff.listCar.Contains(Car.Id) || (stStaff.IsWithoutCar_() && Car.IsPublic_())))
					|| (Car != null && stStaff == null) || (Car == null && stStaff != null))
				{
					// Всем предыдущим значениям должна быть назначена дата последнего обследования
					// Те все записи с одинаковой трамбовочной датой
					// Тогда предыдущими значениями считаем значения между датами 1 и 2
					// А актуальными значениями - значения 1, если эта дата актуальна на сегодняшний день
					try
					{
						// Emptied because the callback only appends.
						listRate.Clear();
						est.Commands._JSON_PCGetRate cmd = new est.Commands._JSON_PCGetRate();
						if (Car != null) cmd.CarId = Car.Id;
						if (stStaff != null) cmd.DriverId = stStaff.Id;
						cmd.CheckupNumber = 2;
						JsonCommandResult result;
						// A non-zero status becomes an InternalException built from the negated
						// status and the result. The catch below shows it, and the rows stay
						// cleared.
						int status = CYVADEX.Core.Commander.Instance.action(cmd, true, _json_PCGetRate_CallBack, out result);
						if (status != 0)
						{
							throw new InternalException(-status, result);
						}
						// Each record goes to the first row with the same RateItemId; records with
						// no matching row are ignored.
						foreach (est.Data._ST_Rate rt in listRate)
						{
							for (int i = 0; i < listRateItem.Count; i++)
							{
								est.Data._ST_RateItem rateItem = (est.Data._ST_RateItem)listRateItem[i].Tag1;
								if (rateItem.RateItemId == rt.RateItemId)
								{
									DevComponents.DotNetBar.Controls.TextBoxX textBoxPrevDt = (DevComponents.DotNetBar.Controls.TextBoxX)listRateItem[i].Tag2;
									DevComponents.DotNetBar.Controls.TextBoxX textBoxPrevRate = (DevComponents.DotNetBar.Controls.TextBoxX)listRateItem[i].Tag3;
									DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxItemValue =
										(DevComponents.DotNetBar.Controls.ComboBoxEx)listRateItem[i].Tag4;
									DevComponents.DotNetBar.Controls.TextBoxX textBoxCommentDt = (DevComponents.DotNetBar.Controls.TextBoxX)listRateItemComments[i].Tag2;
									DevComponents.DotNetBar.Controls.TextBoxX textBoxComment = (DevComponents.DotNetBar.Controls.TextBoxX)listRateItemComments[i].Tag3;
									// A record without a checkup date is the current stored value.
									// It goes into the score combo, is added as the first choice
									// if the list lacks it, and no column is filled.
									if (!rt.CheckupDate.HasValue)
									{
										string sItem = rt.ItemValue.ToString();
										if (!comboBoxItemValue.Items.Contains(sItem))
										{
											comboBoxItemValue.Items.Insert(0, sItem);
											((EST_ObjectTag)comboBoxItemValue.Tag).Tag2 = true;
										}
										comboBoxItemValue.Text = sItem;
										((EST_ObjectTag)comboBoxItemValue.Tag).Tag1 = rt.IsActive;
										((EST_ObjectTag)comboBoxItemValue.Tag).Tag3 = sItem;
										break;
									}
									switch (rateItem.RateObjectId)
									{
										case "1":
										{
											// Dates fill the columns in the order records arrive.
											// The first distinct date takes column 1, a second
											// distinct date takes column 2, and records of any
											// further date are dropped. Example: records dated D1,
											// D1, D2, D3 fill column 1 twice and column 2 once,
											// and D3 is skipped.
											if (labelX_dt1_driver.Text == LocalizationStrings.CommonStrings.DATE.ToLower()
												|| labelX_dt1_driver.Text == rt.CheckupDateToString())
											{
												labelX_dt1_driver.Text = rt.CheckupDateToString();
												// The label's Tag ends up true if any record on that
												// date had value 0, and such a date is then not used
												// for tab colouring.
												labelX_dt1_driver.Tag = (rt.ItemValue == 0 || (labelX_dt1_driver.Tag != null && (bool)labelX_dt1_driver.Tag));
												textBoxPrevDt.Text = rt.ItemValue.ToString();
												textBoxPrevDt.Tag = new EST_ObjectTag(rt.IsActive, rateItem.MaxItemValue);
												textBoxCommentDt.Text = rt.ValueComments;
												// General comment of the checkup. Each record on
												// this date overwrites it, so the last one stays.
												textBoxX_Comment1.Text = rt.Comments;
												// Summary lines are added only for items that have
												// their own comment. The date heading and the
												// general comment are written once, before the first
												// such line, using <b>, <u> and <br> markup for
												// labelX_CommentInfo.
												if (textBoxCommentDt.Text.Length > 0)
												{
													if (commentInfoDt1.Length == 0)
													{
														commentInfoDt1 = "<b><u>" + labelX_dt1_driver.Text + "</u></b>";
														if (textBoxX_Comment1.Text.Length > 0)
														{
															commentInfoDt1 += "<br></br>" + textBoxX_Comment1.Text;
														}
													}
													commentInfoDt1 += "<br></br>" + "<b>" + rateItem.ItemName + " (" + textBoxPrevDt.Text + ")" + "</b>" + ": " + textBoxCommentDt.Text;
												}
											}
											else if (labelX_dt2_driver.Text == LocalizationStrings.CommonStrings.DATE.ToLower()
												|| labelX_dt2_driver.Text == rt.CheckupDateToString())
											{
												// Second-date column: same handling as the first,
												// with its own label, boxes and summary text.
												labelX_dt2_driver.Text = rt.CheckupDateToString();
												labelX_dt2_driver.Tag = (rt.ItemValue == 0 || (labelX_dt2_driver.Tag != null && (bool)labelX_dt2_driver.Tag));
												textBoxPrevRate.Text = rt.ItemValue.ToString();
												textBoxPrevRate.Tag = new EST_ObjectTag(rt.IsActive, rateItem.MaxItemValue);
												textBoxComment.Text = rt.ValueComments;
												textBoxX_Comment2.Text = rt.Comments;
												if (textBoxComment.Text.Length > 0)
												{
													if (commentInfoDt2.Length == 0)
													{
														commentInfoDt2 = "<b><u>" + labelX_dt2_driver.Text + "</u></b>";
														if (textBoxX_Comment2.Text.Length > 0)
														{
															commentInfoDt2 += "<br></br>" + textBoxX_Comment2.Text;
														}
													}
													commentInfoDt2 += "<br></br>" + "<b>" + rateItem.ItemName + " (" + textBoxPrevRate.Text + ")" + "</b>" + ": " + textBoxComment.Text;
												}
											}
										};
											break;
										case "2":
										{
											// Car tab: same slot rules as the driver tab, using
											// the car date labels.
											if (labelX_dt1_car.Text == LocalizationStrings.CommonStrings.DATE.ToLower()
												|| labelX_dt1_car.Text == rt.CheckupDateToString())
											{
												labelX_dt1_car.Text = rt.CheckupDateToString();
												labelX_dt1_car.Tag = (rt.ItemValue == 0 || (labelX_dt1_car.Tag != null && (bool)labelX_dt1_car.Tag));
												textBoxPrevDt.Text = rt.ItemValue.ToString();
												textBoxPrevDt.Tag = new EST_ObjectTag(rt.IsActive, rateItem.MaxItemValue);
												textBoxCommentDt.Text = rt.ValueComments;
												textBoxX_Comment1.Text = rt.Comments;
												if (textBoxCommentDt.Text.Length > 0)
												{
													if (commentInfoDt1.Length == 0)
													{
														commentInfoDt1 = "<b><u>" + labelX_dt1_car.Text + "</u></b>";
														if (textBoxX_Comment1.Text.Length > 0)
														{
															commentInfoDt1 += "<br></br>" + textBoxX_Comment1.Text;
														}
													}
													commentInfoDt1 += "<br></br>" + "<b>" + rateItem.ItemName + " (" + textBoxPrevDt.Text + ")" + "</b>" + ": " + textBoxCommentDt.Text;
												}
											}
											else if (labelX_dt2_car.Text == LocalizationStrings.CommonStrings.DATE.ToLower()
												|| labelX_dt2_car.Text == rt.CheckupDateToString())
											{
												labelX_dt2_car.Text = rt.CheckupDateToString();
												labelX_dt2_car.Tag = (rt.ItemValue == 0 || (labelX_dt2_car.Tag != null && (bool)labelX_dt2_car.Tag));
												textBoxPrevRate.Text = rt.ItemValue.ToString();
												textBoxPrevRate.Tag = new EST_ObjectTag(rt.IsActive, rateItem.MaxItemValue);
												textBoxComment.Text = rt.ValueComments;
												textBoxX_Comment2.Text = rt.Comments;
												if (textBoxComment.Text.Length > 0)
												{
													if (commentInfoDt2.Length == 0)
													{
														commentInfoDt2 = "<b><u>" + labelX_dt2_car.Text + "</u></b>";
														if (textBoxX_Comment2.Text.Length > 0)
														{
															commentInfoDt2 += "<br></br>" + textBoxX_Comment2.Text;
														}
													}
													commentInfoDt2 += "<br></br>" + "<b>" + rateItem.ItemName + " (" + textBoxPrevRate.Text + ")" + "</b>" + ": " + textBoxComment.Text;
												}
											}
										};
											break;
										default:
										{
											// Other tab: same slot rules, using its own date
											// labels.
											if (labelX_dt1_other.Text == LocalizationStrings.CommonStrings.DATE.ToLower()
												|| labelX_dt1_other.Text == rt.CheckupDateToString())
											{
												labelX_dt1_other.Text = rt.CheckupDateToString();
												labelX_dt1_other.Tag = (rt.ItemValue == 0 || (labelX_dt1_other.Tag != null && (bool)labelX_dt1_other.Tag));
												textBoxPrevDt.Text = rt.ItemValue.ToString();
												textBoxPrevDt.Tag = new EST_ObjectTag(rt.IsActive, rateItem.MaxItemValue);
												textBoxCommentDt.Text = rt.ValueComments;
												textBoxX_Comment1.Text = rt.Comments;
												if (textBoxCommentDt.Text.Length > 0)
												{
													if (commentInfoDt1.Length == 0)
													{
														commentInfoDt1 = "<b><u>" + labelX_dt1_other.Text + "</u></b>";
														if (textBoxX_Comment1.Text.Length > 0)
														{
															commentInfoDt1 += "<br></br>" + textBoxX_Comment1.Text;
														}
													}
													commentInfoDt1 += "<br></br>" + "<b>" + rateItem.ItemName + " (" + textBoxPrevDt.Text + ")" + "</b>" + ": " + textBoxCommentDt.Text;
												}
											}
											else if (labelX_dt2_other.Text == LocalizationStrings.CommonStrings.DATE.ToLower()
												|| labelX_dt2_other.Text == rt.CheckupDateToString())
											{
												labelX_dt2_other.Text = rt.CheckupDateToString();
												labelX_dt2_other.Tag = (rt.ItemValue == 0 || (labelX_dt2_other.Tag != null && (bool)labelX_dt2_other.Tag));
												textBoxPrevRate.Text = rt.ItemValue.ToString();
												textBoxPrevRate.Tag = new EST_ObjectTag(rt.IsActive, rateItem.MaxItemValue);
												textBoxComment.Text = rt.ValueComments;
												textBoxX_Comment2.Text = rt.Comments;
												if (textBoxComment.Text.Length > 0)
												{
													if (commentInfoDt2.Length == 0)
													{
														commentInfoDt2 = "<b><u>" + labelX_dt2_other.Text + "</u></b>";
														if (textBoxX_Comment2.Text.Length > 0)
														{
															commentInfoDt2 += "<br></br>" + textBoxX_Comment2.Text;
														}
													}
													commentInfoDt2 += "<br></br>" + "<b>" + rateItem.ItemName + " (" + textBoxPrevRate.Text + ")" + "</b>" + ": " + textBoxComment.Text;
												}
											}
										};
											break;
									}
									// Stops at the first matching row.
									break;
								}
							}
						}

						// The second date's block is shown first, followed by a blank line and the
						// first date's block.
						labelX_CommentInfo.Text = commentInfoDt2;
						if (commentInfoDt1.Length > 0)
						{
							labelX_CommentInfo.Text += (labelX_CommentInfo.Text.Length == 0 ? "" : "<br></br><br></br>" )  + commentInfoDt1;
						}

						// bRefresh is cleared before the totals run, because
						// cmbbxx_SelectedIndexChanged would otherwise return at once. The sender
						// passed on is never a row combo, so no row comment is rewritten.
						bRefresh = false;
						cmbbxx_SelectedIndexChanged(sender, e);
					}
					catch (est.Data.InternalException ex)
					{
						MessageBox.Show(this, est.Utils.Global.get_OracleErrorText(ex), LocalizationStrings.CommonStrings.ERROR, 
							MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					catch (Exception exc)
					{
						MessageBox.Show(this, exc.Message, LocalizationStrings.CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}

				// RatePeriod of the office's organization, used as days; 0 when there is no office
				// or organization.
				int iRatePeriod = 0;
				if (Office != null && Office.Organization != null)
				{
					iRatePeriod = Office.Organization.RatePeriod;
				}

				Color colorNew;
				Color colorNewLight;

				DateTime dateTime;
				// The second date is used if it parses and had no zero value; otherwise the first
				// date is used under the same rule. With neither, the tab keeps the neutral blue.
				// Because of the short-circuit, dateTime holds whichever date made the condition
				// true.
				if ((DateTime.TryParse(labelX_dt2_driver.Text, out dateTime) && (labelX_dt2_driver.Tag == null || !(bool)labelX_dt2_driver.Tag))
					|| (DateTime.TryParse(labelX_dt1_driver.Text, out dateTime) && (labelX_dt1_driver.Tag == null || !(bool)labelX_dt1_driver.Tag)))
				{
					// Bands are measured against the database's current date, with P =
					// iRatePeriod. Checked today is green, within P days cyan, exactly P days ago
					// yellow, within 2P days light red, and older deep red. Example with P = 30:
					// 10 days ago is cyan, 30 yellow, 45 light red and 70 deep red.
					if (dateTime.Date == Clock.DBDateTimeLast.Date)
					{
						colorNew = System.Drawing.Color.FromArgb(142, 231, 142);
						colorNewLight = System.Drawing.Color.FromArgb(223, 254, 223);
					}
					else if (dateTime.Date.AddDays(iRatePeriod).CompareTo(Clock.DBDateTimeLast.Date) > 0)
					{
						colorNew = System.Drawing.Color.FromArgb(142, 231, 231);
						colorNewLight = System.Drawing.Color.FromArgb(223, 254, 254);
					}
					else if (dateTime.Date.AddDays(iRatePeriod).CompareTo(Clock.DBDateTimeLast.Date) == 0)
					{
						colorNew = System.Drawing.Color.FromArgb(231, 231, 142);
						colorNewLight = System.Drawing.Color.FromArgb(254, 254, 223);
					}
					else if (dateTime.Date.AddDays(iRatePeriod * 2).CompareTo(Clock.DBDateTimeLast.Date) > 0)
					{
						colorNew = System.Drawing.Color.FromArgb(231, 142, 142);
						colorNewLight = System.Drawing.Color.FromArgb(254, 223, 223);
					}
					else
					{
						colorNew = System.Drawing.Color.FromArgb(255, 0, 0);
						colorNewLight = System.Drawing.Color.FromArgb(254, 223, 223);
					}
				}
				else
				{
					colorNew = System.Drawing.Color.FromArgb(142, 179, 231);
					colorNewLight = System.Drawing.Color.FromArgb(223, 237, 254);
				}
				// The panel gets both gradient colours, and the tab header gets the same pair.
				tabControlPanelDriver.Style.BackColor1.Color = colorNew;
				tabControlPanelDriver.Style.BackColor2.Color = colorNewLight;
				tabItem1.BackColor = colorNew;
				tabItem1.BackColor2 = colorNewLight;

				// Car tab: same date choice and colour bands as the driver tab.
				if ((DateTime.TryParse(labelX_dt2_car.Text, out dateTime) && (labelX_dt2_car.Tag == null || !(bool)labelX_dt2_car.Tag))
					|| (DateTime.TryParse(labelX_dt1_car.Text, out dateTime) && (labelX_dt1_car.Tag == null || !(bool)labelX_dt1_car.Tag)))
				{
					if (dateTime.Date == Clock.DBDateTimeLast.Date)
					{
						colorNew = System.Drawing.Color.FromArgb(142, 231, 142);
						colorNewLight = System.Drawing.Color.FromArgb(223, 254, 223);
					}
					else if (dateTime.Date.AddDays(iRatePeriod).CompareTo(Clock.DBDateTimeLast.Date) > 0)
					{
						colorNew = System.Drawing.Color.FromArgb(142, 231, 231);
						colorNewLight = System.Drawing.Color.FromArgb(223, 254, 254);
					}
					else if (dateTime.Date.AddDays(iRatePeriod).CompareTo(Clock.DBDateTimeLast.Date) == 0)
					{
						colorNew = System.Drawing.Color.FromArgb(231, 231, 142);
						colorNewLight = System.Drawing.Color.FromArgb(254, 254, 223);
					}
					else if (dateTime.Date.AddDays(iRatePeriod * 2).CompareTo(Clock.DBDateTimeLast.Date) > 0)
					{
						colorNew = System.Drawing.Color.FromArgb(231, 142, 142);
						colorNewLight = System.Drawing.Color.FromArgb(254, 223, 223);
					}
					else
					{
						colorNew = System.Drawing.Color.FromArgb(255, 0, 0);
						colorNewLight = System.Drawing.Color.FromArgb(254, 223, 223);
					}
				}
				else
				{
					colorNew = System.Drawing.Color.FromArgb(142, 179, 231);
					colorNewLight = System.Drawing.Color.FromArgb(223, 237, 254);
				}
				tabControlPanelCar.Style.BackColor1.Color = colorNew;
				tabControlPanelCar.Style.BackColor2.Color = colorNewLight;
				tabItem2.BackColor = colorNew;
				tabItem2.BackColor2 = colorNewLight;

				// Other tab: same date choice and colour bands.
				if ((DateTime.TryParse(labelX_dt2_other.Text, out dateTime) && (labelX_dt2_other.Tag == null || !(bool)labelX_dt2_other.Tag))
					|| (DateTime.TryParse(labelX_dt1_other.Text, out dateTime) && (labelX_dt1_other.Tag == null || !(bool)labelX_dt1_other.Tag)))
				{
					if (dateTime.Date == Clock.DBDateTimeLast.Date)
					{
						colorNew = System.Drawing.Color.FromArgb(142, 231, 142);
						colorNewLight = System.Drawing.Color.FromArgb(223, 254, 223);
					}
					else if (dateTime.Date.AddDays(iRatePeriod).CompareTo(Clock.DBDateTimeLast.Date) > 0)
					{
						colorNew = System.Drawing.Color.FromArgb(142, 231, 231);
						colorNewLight = System.Drawing.Color.FromArgb(223, 254, 254);
					}
					else if (dateTime.Date.AddDays(iRatePeriod).CompareTo(Clock.DBDateTimeLast.Date) == 0)
					{
						colorNew = System.Drawing.Color.FromArgb(231, 231, 142);
						colorNewLight = System.Drawing.Color.FromArgb(254, 254, 223);
					}
					else if (dateTime.Date.AddDays(iRatePeriod * 2).CompareTo(Clock.DBDateTimeLast.Date) > 0)
					{
						colorNew = System.Drawing.Color.FromArgb(231, 142, 142);
						colorNewLight = System.Drawing.Color.FromArgb(254, 223, 223);
					}
					else
					{
						colorNew = System.Drawing.Color.FromArgb(255, 0, 0);
						colorNewLight = System.Drawing.Color.FromArgb(254, 223, 223);
					}
				}
				else
				{
					colorNew = System.Drawing.Color.FromArgb(142, 179, 231);
					colorNewLight = System.Drawing.Color.FromArgb(223, 237, 254);
				}
				tabControlPanelOther.Style.BackColor1.Color = colorNew;
				tabControlPanelOther.Style.BackColor2.Color = colorNewLight;
				tabItem3.BackColor = colorNew;
				tabItem3.BackColor2 = colorNewLight;

				// The selected tab's highlight uses its own colours swapped, as
				// tabControl1_SelectedTabChanged does when tabs are switched.
				tabControl1.ColorScheme.TabItemSelectedBackground = tabControl1.SelectedTab.BackColor2;
				tabControl1.ColorScheme.TabItemSelectedBackground2 = tabControl1.SelectedTab.BackColor;
			}
			catch (est.Data.InternalException ex)
			{
				MessageBox.Show(this, est.Utils.Global.get_OracleErrorText(ex), LocalizationStrings.CommonStrings.ERROR, 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception exc)
			{
				MessageBox.Show(this, exc.Message, LocalizationStrings.CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// Always cleared, even after an error, so later selections are not silenced.
				bRefresh = false;
			}
		}

		/// <summary>
		/// Enter moves focus to the control after comboBoxEx_Callsign, or before it with Shift,
		/// counting only tab stops and wrapping around. The comment boxes share this handler, and
		/// it always starts from the callsign combo, not from the control that raised the event.
		/// </summary>
		void textBoxX_Callsign_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				SelectNextControl(comboBoxEx_Callsign, !e.Shift, true, true, true);
			}
		}

		/// <summary>
		/// Sends one rate set for the current driver and car. For every enabled row with a
		/// selection, its item id, value and new comment go into three parallel arrays, and the
		/// general comment is sent only when it is not empty. When no row qualifies, nothing is
		/// sent and no message appears. After a successful send, the refresh reloads what is now
		/// stored.
		/// </summary>
		void buttonX_Save_Click(object sender, EventArgs e)
		{
			try
			{
				est.Commands._JSON_PCSetRate cmd = new est.Commands._JSON_PCSetRate();

				if (stStaff != null) cmd.DriverId = stStaff.Id;
				if (Car != null) cmd.CarId = Car.Id;
				if (textBoxX_Comment3.Text.Length > 0)
				{
					cmd.Comments = textBoxX_Comment3.Text;
				}
				List<string> arrRateItemId = new List<string>();
				List<string> arrItemValue = new List<string>();
				List<string> arrValueComments = new List<string>();
				for (int i = 0; i < listRateItem.Count; i++)
				{
					est.Data._ST_RateItem rateItem = (est.Data._ST_RateItem)listRateItem[i].Tag1;
					DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxRateItemValue = (DevComponents.DotNetBar.Controls.ComboBoxEx)listRateItem[i].Tag4;
					DevComponents.DotNetBar.Controls.TextBoxX textBoxComment = (DevComponents.DotNetBar.Controls.TextBoxX)listRateItemComments[i].Tag4;
					if (comboBoxRateItemValue.Enabled && comboBoxRateItemValue.SelectedItem != null)
					{
						// The row must sit on the tab that matches its object; rows on the other
						// tab are taken whatever their RateObjectId.
						if ((comboBoxRateItemValue.Parent == tabControlPanelDriver && rateItem.RateObjectId == "1")
							|| (comboBoxRateItemValue.Parent == tabControlPanelCar && rateItem.RateObjectId == "2")
							|| (comboBoxRateItemValue.Parent == tabControlPanelOther))
						{
							((EST_ObjectTag)comboBoxRateItemValue.Tag).Tag3 = (comboBoxRateItemValue.SelectedItem == null ? "" : comboBoxRateItemValue.SelectedItem.ToString());

							// The three arrays always grow together, so index k describes the same
							// item in each of them.
							arrRateItemId.Add(rateItem.RateItemId);
							arrItemValue.Add(comboBoxRateItemValue.SelectedItem == null ? "" : comboBoxRateItemValue.SelectedItem.ToString());
							arrValueComments.Add(textBoxComment.Text.Length == 0 ? "" : textBoxComment.Text);
						}
					}
				}

				if (arrRateItemId.Count > 0)
				{
					cmd.RateItemIdArray = arrRateItemId.ToArray();
					cmd.ItemValueArray = arrItemValue.ToArray();
					cmd.ValueCommentsArray = arrValueComments.ToArray();
					JsonCommandResult result;
					// No callback is used here; only the status is checked. A non-zero status
					// raises InternalException, which the catch shows.
					int status = CYVADEX.Core.Commander.Instance.action(cmd, true, out result);
					if (status != 0)
					{
						throw new InternalException(-status, result);
					}

					// Reloads the rows so the saved values appear in the history columns and the
					// combos reset.
					comboBoxEx_Car_SelectedIndexChanged(sender, e);
				}
			}
			catch (est.Data.InternalException ex)
			{
				MessageBox.Show(this, est.Utils.Global.get_OracleErrorText(ex), LocalizationStrings.CommonStrings.ERROR, 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception exc)
			{
				MessageBox.Show(this, exc.Message, LocalizationStrings.CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Opens the property dialog on a copy of the current car, but only when a car is chosen
		/// and the user may update cars. Afterwards the car is reloaded and the list rebuilt with
		/// the same car selected, so the edited data shows in the list and, through the selection
		/// change, in the refresh.
		/// </summary>
		void buttonX_ChangeCar_Click(object sender, EventArgs e)
		{
			if (Car == null) return;
			if (!est.Data.Access.CheckAction(est.Enums.EnumDBAction.CAR_UPDATE)) return;

			FObjectProperty fObjectProperty = new FObjectProperty((EST_BASE)Car.CopyOf(), EnumObjectPropertyMode.One);
			fObjectProperty.ShowDialog(this);

			// Перечитываем машину
			Car.Refresh();
			// Перезаполняем список машин.
			InitCar(Car.Id);
		}

		/// <summary>
		/// Обработка нажатия клавиш.
		/// </summary>
		void FormRateItemValue_KeyUp(object sender, KeyEventArgs e)
		{
			// KeyPreview is on, so Escape closes the form from any control. Masking with
			// Keys.KeyCode strips Shift, Ctrl and Alt.
			if ((e.KeyCode & Keys.KeyCode) == Keys.Escape)
			{
				Close();
			}
		}

		private void labelX_CommentInfo_TextChanged(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Gives the newly selected tab the same swapped highlight colours that the refresh
		/// applies.
		/// </summary>
		private void tabControl1_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
		{
			tabControl1.ColorScheme.TabItemSelectedBackground = tabControl1.SelectedTab.BackColor2;
			tabControl1.ColorScheme.TabItemSelectedBackground2 = tabControl1.SelectedTab.BackColor;
		}

		/// <summary>
		/// Resolves the typed or chosen callsign to a driver of the current office. When the driver
		/// differs from the previous one, it shows name, birth date and photo, selects the driver
		/// tab and rebuilds the car list for that driver. An unknown callsign leaves stStaff null
		/// and marks the combo red, and nothing happens without an office.
		/// </summary>
		private void comboBoxEx_Callsign_Validated(object sender, EventArgs e)
		{
			if (Office != null)
			{
				est.Data.Staff staff = est.Storages.ListStaff.Get().GetStaffByOfficeCallsign(Office.Id, Callsign, false);

				// Same driver as before: the early return keeps the car list and the open dropdown
				// from being rebuilt on every focus change.
				if (stStaff == staff) return;
				
				stStaff = staff;

				if (stStaff != null)
				{
					comboBoxEx_Callsign.BackColor = System.Drawing.SystemColors.Window;
					labelX_FIO.Text = LocalizationStrings.CommonStrings.FULLNAME + ": " + stStaff.prpFullName + "\r\n" + stStaff.BirthDate;

					est.Storages.ListStaff.Get().LoadPhoto(stStaff);

					// Only a non-empty photo is decoded; otherwise the picture is cleared.
					if (stStaff.bytePhoto != null && stStaff.bytePhoto.Length > 0)
					{
						try
						{
							pB_StaffPhoto.Image = App._T_Options.ResizeImage(stStaff.bytePhoto, pB_StaffPhoto.Width,
							                                                 pB_StaffPhoto.Height);
						}
						catch (Exception ex)
						{
							MessageBox.Show("Error: Could not read file from blob. Original error: " + ex.Message);
						}
					}
					else
					{
						pB_StaffPhoto.Image = null;
					}
				}
				else
				{
					pB_StaffPhoto.Image = null;
					comboBoxEx_Callsign.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
					labelX_FIO.Text = "";
				}
				labelX_CommentInfo.Text = "";
				tabControl1.SelectedTab = tabItem1;

				// The rebuilt car list can select a car, which raises
				// comboBoxEx_Car_SelectedIndexChanged and refreshes the rows for the new driver.
				InitCar("");
			}
		}

		/// <summary>
		/// Applies a choice from the list at once instead of waiting for focus to leave the combo.
		/// </summary>
		private void comboBoxEx_Callsign_SelectionChangeCommitted(object sender, EventArgs e)
		{
			comboBoxEx_Callsign_Validated(sender, e);
		}

		private void comboBoxEx_Office_SelectionChangeCommitted(object sender, EventArgs e)
		{
			comboBoxEx_Office_Validated();
		}

		/// <summary>
		/// Resets the driver, reloads the callsigns of the selected office and rebuilds the car
		/// list. If the organization changed, it also rebuilds the rating rows, and it then runs
		/// the refresh with the office combo as sender.
		/// </summary>
		private void comboBoxEx_Office_Validated()
		{
			labelX_CommentInfo.Text = "";
			labelX_FIO.Text = "";
			pB_StaffPhoto.Image = null;

			stStaff = null;

			// Without an office no callsign can be chosen.
			comboBoxEx_Callsign.Enabled = (Office != null);

			if (Office != null)
			{
				List<string> callsigns = new List<string>();

				// Only current drivers of this office who have a callsign are listed.
				foreach (est.Data.Staff staff in est.Storages.ListStaff.FindAll())
				{
					if (staff.IsDismissed) continue;
					if (!staff.IsDriver) continue;

					if (staff.OfficeId != Office.Id) continue;

					if (staff.CallsignName.Length == 0) continue;

					callsigns.Add(staff.CallsignName);
				}

				callsigns.Sort(CompareCallsign);

				comboBoxEx_Callsign.Items.Clear();
				foreach (var callsign in callsigns)
				{
					comboBoxEx_Callsign.Items.Add(callsign);
				}
				// The blank first entry lets the operator clear the callsign.
				comboBoxEx_Callsign.Items.Insert(0, "");
			}

			// Контроль, машина
			InitCar("");

			// Rows depend on the organization, not the office, so switching between offices of the
			// same organization keeps the existing rows.
			if (Office != null)
			{
				if(OrganizationId != Office.OrganizationId) InitRateItem();

				OrganizationId = Office.OrganizationId;
			}
			else
			{
				// Going back to no office rebuilds rows for "-1" only if rows had been built for
				// an organization before.
				if (OrganizationId.Length > 0) InitRateItem();

				OrganizationId = "";
			}

			// Explicit refresh, since InitCar may leave the car selection unchanged and raise no
			// event.
			comboBoxEx_Car_SelectedIndexChanged(comboBoxEx_Office, EventArgs.Empty);
		}

		/// <summary>
		/// Enter applies the office the same way a list choice does, then moves focus to the next
		/// tab stop, or to the previous one with Shift.
		/// </summary>
		private void comboBoxEx_Office_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				comboBoxEx_Office_Validated();
				SelectNextControl(comboBoxEx_Office, !e.Shift, true, true, true);
			}
		}

		#endregion Events
	}
}

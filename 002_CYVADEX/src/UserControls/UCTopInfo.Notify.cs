/*
 * Connects the order info control to its owning form: it raises events when the driver-assignment
 * and sale modes end, and it reacts to order-property change flags. notify_ChangeOrder switches on
 * a flag value, updates the shared stOrder, and refreshes the tariff combo, client fields, price,
 * distance and phone controls to match. Some branches call notify_ChangeOrder again with another
 * flag, so one change can cascade: 137438953472 can lead to 16384, which leads to 2097152.
 * setCallsign and sellOrder enter their modes through SetMode, and OnEvEndSetDriver and
 * OnEvEndSellOrder return to ViewOrders. OnOrderExtFilterInit reads the extended filter controls
 * into a filter object for subscribers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYVADEX;
using CYVADEX.Core;
using CYVADEX.Forms;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Gui;
using cyvadex.core.Helpers;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using CYVADEX.App;
using CYVADEX.ESTControls;

namespace CYVADEX.UserControls
{
	public partial class UCTopInfo : UserControl
	{
		/// <summary>
		/// Raised by OnEvEndSetDriver once the driver-assignment state has been left and the
		/// control is back in ViewOrders mode.
		/// </summary>
		public event _EH_OrderEventHandler evEndSetDriver;

		/// <summary>
		/// отправить событие о нажатии кнопки "отмена" в режиме установки водителя
		/// </summary>
		/// <param name="_stOrder"></param>
		protected void OnEvEndSetDriver(Order _stOrder, bool bCancel)
		{
			// The bSetDriverWorking guard makes a repeated call a no-op, so subscribers get the
			// event at most once per working period.
			if (bSetDriverWorking)
			{
				bSetDriverWorking = false;
				CYVADEX_tb_Callsign.ReadOnly = true;
				CYVADEX_tb_Callsign.BackColor = Color.White;
				SetMode(_ET_MainFormMode.ViewOrders, _stOrder);
				if (Lock != null)
				{
					// When bCancel is true the lock is stopped; otherwise it is aborted.
					if (bCancel)
					{
						Lock.Stop();
					}
					else
					{
						Lock.Abort();
					}
					// Clearing Lock means a later call does not touch the same lock again.
					Lock = null;

					// The current user's shift status is reset to None only when a lock existed.
					// It is skipped when no shift is found or the status is already None.
					_ST_UserShift stUserShift = _List_UserShift.getByUserId(Global.UserId);
					if (stUserShift != null && stUserShift.UserShiftStatus != _ET_UserShiftStatus.None) {
						_List_UserShift.SetUserShiftStatus(stUserShift.Id, _ET_UserShiftStatus.None);
					}
				}

				// The event is raised even when there was no lock, as long as the working flag was
				// set.
				if (evEndSetDriver != null)
				{
					evEndSetDriver(this, _stOrder);
				}
			}
		}

		public event _EH_OrderEventHandler evEndSellOrder;

		/// <summary>
		/// отправить событие о нажатии кнопки "отмена" в режиме установки водителя
		/// </summary>
		/// <param name="_stOrder"></param>
		protected void OnEvEndSellOrder(Order _stOrder)
		{
			// Uses the same guard and mode reset as OnEvEndSetDriver, but does not touch Lock or
			// the user shift status.
			if (bSetDriverWorking)
			{
				bSetDriverWorking = false;
				CYVADEX_tb_Callsign.ReadOnly = true;
				CYVADEX_tb_Callsign.BackColor = Color.White;
				SetMode(_ET_MainFormMode.ViewOrders, _stOrder);
				if (evEndSellOrder != null)
				{
					evEndSellOrder(this, _stOrder);
				}
			}
		}

		public event EventHandler evChoiceComplete;

		/// <summary>
		/// Called from the office-call branch of notify_ChangeOrder when an office call is already
		/// selected.
		/// </summary>
		protected void OnChoiceComplete()
		{
			if (evChoiceComplete != null)
			{
				evChoiceComplete(this, EventArgs.Empty);
			}
		}

		public event _EH_OrderPropertiesChanged evOrderPropertyChange;

		/// <summary>
		/// Forwards the order and the flag to subscribers; unlike the other events, no sender is
		/// passed.
		/// </summary>
		protected void OnEvChangeOrderProperty(Order _stOrder, ChangeOrderFlag _etOrderProp)
		{
			if (evOrderPropertyChange != null)
			{
				evOrderPropertyChange(_stOrder, _etOrderProp);
			}
		}

		/// <summary>
		/// Does nothing while no order is loaded. The switch matches exact flag values, so a value
		/// that hits no case changes nothing.
		/// </summary>
		public void notify_ChangeOrder(ChangeOrderFlag _stOrderProperty)
		{
			if (stOrder == null)
			{
				return;
			}
			switch (_stOrderProperty.Value)
			{
			// Picks a contractor tariff in three passes, and the passes run only while the order
			// has no contractor card. First it reselects the previously selected tariff by Id.
			// Next it looks for a tariff whose contractor phone list contains the order's phone
			// Id. Last, it falls back to the default tariff "1".
			case 1024L:
				RefreshBadStory(stOrder.PhoneClient, stOrder.AddressFrom.ParentId, true);
				// The current selection is captured before Init_Tariff rebuilds the combo items,
				// so it can be found again by Id afterwards.
				ContractorTariff stContractorTariff = (ContractorTariff)CYVADEX_cb_Organization.SelectedItemTag;
				// AutoShow is turned off only while Init_Tariff runs and is restored right after.
				CYVADEX_cb_Organization.AutoShow = false;
				Init_Tariff(stOrder.Phone, "", (stOrder.OfficeCall == null) ? "" : stOrder.OfficeCall.OrganizationId);
				CYVADEX_cb_Organization.AutoShow = true;
				bool bSelectContractorTariff = false;
				if (stContractorTariff != null && string.IsNullOrEmpty(stOrder.ContractorCardId))
				{
					for (int i1 = 0; i1 < CYVADEX_cb_Organization.Items.Count; i1++)
					{
						if (stContractorTariff.Id == ((ContractorTariff)CYVADEX_cb_Organization.Items[i1].oTag).Id)
						{
							CYVADEX_cb_Organization.SelectedIndex = i1;
							CYVADEX_tb_CustomerFirstName.Text = ((ContractorTariff)CYVADEX_cb_Organization.Items[i1].oTag).CustomerFirstName;
							CYVADEX_tb_CustomerMiddleName.Text = ((ContractorTariff)CYVADEX_cb_Organization.Items[i1].oTag).CustomerMiddleName;
							CYVADEX_tb_CustomerLastName.Text = ((ContractorTariff)CYVADEX_cb_Organization.Items[i1].oTag).CustomerLastName;

							DateTime? dtCustomerBirthDate = ((ContractorTariff)CYVADEX_cb_Organization.Items[i1].oTag).CustomerBirthDate;
							if (dtCustomerBirthDate != null) CYVADEX_dp_ClientBirthDate.Value = dtCustomerBirthDate.Value;
							else CYVADEX_dp_ClientBirthDate.Value = DateTime.MinValue;

							SetClientPropsLayoutLimited();
							stOrder.Tariff.CopyOf((ContractorTariff)CYVADEX_cb_Organization.Items[i1].oTag);
							// The order is cashless only for the ON_Account and By_Contract pay
							// types; every other pay type is cash.
							stOrder.IsCashless = (stOrder.Tariff.PayType == EnumTariffPayType.ON_Account || stOrder.Tariff.PayType == EnumTariffPayType.By_Contract);
							stOrder.ContractorTariffId = stOrder.Tariff.ContractorId;
							bSelectContractorTariff = true;
							break;
						}
					}
				}
				// This phone-based pass runs only if the phone has an Id, the combo has items,
				// there is no contractor card, and the first pass matched nothing.
				if (stOrder.Phone.Id.Length != 0 && CYVADEX_cb_Organization.Items.Count > 0 && string.IsNullOrEmpty(stOrder.ContractorCardId) && ! bSelectContractorTariff)
				{
					for (int i1 = 0; i1 < CYVADEX_cb_Organization.Items.Count; i1++)
					{
						if (((ContractorTariff)CYVADEX_cb_Organization.Items[i1].oTag).Contractor.ListPhone.Contains(stOrder.Phone.Id))
						{
							CYVADEX_cb_Organization.SelectedIndex = i1;
							CYVADEX_tb_CustomerFirstName.Text = ((ContractorTariff)CYVADEX_cb_Organization.Items[i1].oTag).CustomerFirstName;
							CYVADEX_tb_CustomerMiddleName.Text = ((ContractorTariff)CYVADEX_cb_Organization.Items[i1].oTag).CustomerMiddleName;
							CYVADEX_tb_CustomerLastName.Text = ((ContractorTariff)CYVADEX_cb_Organization.Items[i1].oTag).CustomerLastName;

							DateTime? dtCustomerBirthDate = ((ContractorTariff)CYVADEX_cb_Organization.Items[i1].oTag).CustomerBirthDate;
							if (dtCustomerBirthDate != null) CYVADEX_dp_ClientBirthDate.Value = dtCustomerBirthDate.Value;
							else CYVADEX_dp_ClientBirthDate.Value = DateTime.MinValue;

							SetClientPropsLayoutLimited();
							stOrder.Tariff.CopyOf((ContractorTariff)CYVADEX_cb_Organization.Items[i1].oTag);
							stOrder.IsCashless = (stOrder.Tariff.PayType == EnumTariffPayType.ON_Account || stOrder.Tariff.PayType == EnumTariffPayType.By_Contract);
							stOrder.ContractorTariffId = stOrder.Tariff.ContractorId;
							bSelectContractorTariff = true;
							break;
						}
					}
				}
				// The fallback clears the combo selection and fills the client fields from the
				// phone record. The gender index is ClientGender + 1, so ClientGender -1 gives
				// index 0 and 0 gives index 1.
				if (! bSelectContractorTariff && string.IsNullOrEmpty(stOrder.ContractorCardId))
				{
					CYVADEX_cb_Organization.SelectedIndex = -1;
					CYVADEX_cb_Organization.Text = stOrder.Phone.OrganizationName;
					CYVADEX_tb_CustomerFirstName.Text = stOrder.Phone.ClientFirstName;
					CYVADEX_tb_CustomerMiddleName.Text = stOrder.Phone.ClientMiddleName;
					CYVADEX_tb_CustomerLastName.Text = stOrder.Phone.ClientLastName;

					DateTime? dtCustomerBirthDate = stOrder.ClientBirthDate;
					if (dtCustomerBirthDate != null) CYVADEX_dp_ClientBirthDate.Value = dtCustomerBirthDate.Value;
					else CYVADEX_dp_ClientBirthDate.Value = DateTime.MinValue;

					CYVADEX_tb_Email.Text = stOrder.Phone.ClientEmail;
					CYVADEX_tb_Email.Enabled = true;
					CYVADEX_cb_Gender.SelectedIndex = stOrder.Phone.ClientGender + 1;
					stOrder.Tariff.CopyOf(ListContractorTariff.get_TariffById("1"));
					stOrder.IsCashless = false;
					stOrder.ContractorTariffId = "";
				}
				// The order list is reloaded only when its tab is the one on screen.
				if (tabControl_Left.SelectedTab == tp_OrderList)
				{
					RefreshOrderList(stOrder.Phone.Number, stOrder.Phone.Id, stOrder.OfficeCallId);
				}
				break;
			// With a contractor card, the combo shows the order tariff's contractor and is locked.
			// If that contractor is not in the loaded items, an extra item is added. Without a
			// card, the order goes back to the default tariff "1" and the 16384 branch runs.
			case 137438953472L:
				if (!string.IsNullOrEmpty(stOrder.ContractorCardId))
				{
					ContractorTariff stContractorTariff1 = stOrder.Tariff;
					bool flag = false;
					// If the order tariff is null, the loop is skipped and flag stays false, so
					// the synthesized-item path below runs.
					if (stContractorTariff1 != null && !string.IsNullOrEmpty(stOrder.ContractorCardId))
					{
						for (int index = 0; index < CYVADEX_cb_Organization.Items.Count; ++index)
						{
							if (stContractorTariff1.ContractorId == ((ContractorTariff)CYVADEX_cb_Organization.Items[index].oTag).ContractorId)
							{
								flag = true;
								CYVADEX_cb_Organization.SelectedIndex = index;
								this.SetClientPropsLayoutLimited();
								this.CYVADEX_cb_Organization.Enabled = false;
								// Find returns null when no card matches; the name fields are
								// then emptied.
								ContractorCard contractorCard = ListContractorCard.Get().Find((Predicate<ContractorCard>)(card => card.Id.Equals(stOrder.ContractorCardId)));
								this.CYVADEX_tb_CustomerFirstName.Text = contractorCard?.OwnerFirstName ?? "";
								this.CYVADEX_tb_CustomerMiddleName.Text = contractorCard?.OwnerMiddleName ?? "";
								this.CYVADEX_tb_CustomerLastName.Text = contractorCard?.OwnerLastName ?? "";
								break;
							}
						}
					}
					if (!flag)
					{
						// A new ContractorTariff is filled with CopyOf from the order tariff and
						// becomes the tag of the added combo item.
						ContractorTariff stContractorTariff2 = new ContractorTariff();
						stContractorTariff2.CopyOf(stOrder.Tariff);
						CYVADEX_cb_Organization.AutoShow = false;
						SetClientPropsLayoutLimited();
						this.tabControl_Left.SelectedTab.BackColor = CYVADEX.App._T_Options.get_ColorByTariffPayType(this.stOrder.IsCashless, false, this.stOrder.ReadOnly, this.stOrder.IsBadStory);
						CYVADEX_cb_Organization.Enabled = false;
						// The new data source holds the existing items plus one entry named after
						// the contractor. It is then selected by ContractorId, so the combo can
						// show a contractor that the loaded tariff list lacks.
						_T_List<CYVADEX.App._ST_BralaFenItem> t_Item = new _T_List<CYVADEX.App._ST_BralaFenItem>();
						t_Item.CopyOf(CYVADEX_cb_Organization.Items);
						t_Item.Add(new CYVADEX.App._ST_BralaFenItem(stContractorTariff2.Contractor.Name, stContractorTariff2)
						{
							Id = stContractorTariff2.ContractorId
						});
						CYVADEX_cb_Organization.DataSource = t_Item;
						CYVADEX_cb_Organization.SelectByObjectId(stContractorTariff2.ContractorId);
						ContractorCard contractorCard = ListContractorCard.Get().Find((Predicate<ContractorCard>)(card => card.Id.Equals(stOrder.ContractorCardId)));
						CYVADEX_tb_CustomerFirstName.Text = contractorCard?.OwnerFirstName ?? "";
						CYVADEX_tb_CustomerMiddleName.Text = contractorCard?.OwnerMiddleName ?? "";
						CYVADEX_tb_CustomerLastName.Text = contractorCard?.OwnerLastName ?? "";
					}
				}
				else
				{
					CYVADEX_cb_Organization.SelectedIndex = -1;
					CYVADEX_cb_Organization.Text = string.Empty;
					this.stOrder.Phone.OrganizationName = string.Empty;
					SetClientPropsLayoutLimited();
					this.stOrder.Tariff.CopyOf(ListContractorTariff.get_TariffById("1"));
					this.stOrder.IsCashless = false;
					CYVADEX_tb_CustomerFirstName.Text = "";
					CYVADEX_tb_CustomerMiddleName.Text = "";
					CYVADEX_tb_CustomerLastName.Text = "";
					// Runs the tariff selection handler as if the combo had changed, then
					// re-enters notify_ChangeOrder with 16384 so field enablement and price follow
					// the default tariff.
					EST_cB_Tariff_evSelectedIndexChanged(CYVADEX_cb_Organization, EventArgs.Empty);
					notify_ChangeOrder(ChangeOrderFlag.FromInt64(16384L));
					CYVADEX_cb_Organization.Enabled = true;
				}
				break;
			// The client name, birth date, email and gender controls are editable only for an
			// unbound tariff. For a bound contractor tariff, the phone's client data is
			// overwritten from the tariff. Otherwise the typed phone is converted through a phone
			// pattern.
			case 16384L:
				{
					CYVADEX_tb_CustomerLastName.Enabled = this.stOrder.Tariff.IsUnbound;
					CYVADEX_tb_CustomerFirstName.Enabled = this.stOrder.Tariff.IsUnbound;
					CYVADEX_tb_CustomerMiddleName.Enabled = this.stOrder.Tariff.IsUnbound;
					CYVADEX_dp_ClientBirthDate.Enabled = this.stOrder.Tariff.IsUnbound;
					CYVADEX_tb_Email.Enabled = this.stOrder.Tariff.IsUnbound;
					CYVADEX_cb_Gender.Enabled = this.stOrder.Tariff.IsUnbound;
					if (! string.IsNullOrEmpty(this.stOrder.ContractorTariffId) && ! this.stOrder.Tariff.IsUnbound)
					{
						this.stOrder.Phone.ClientFirstName = this.stOrder.Tariff.CustomerFirstName;
						this.stOrder.Phone.ClientMiddleName = this.stOrder.Tariff.CustomerMiddleName;
						this.stOrder.Phone.ClientLastName = this.stOrder.Tariff.CustomerLastName;
						this.stOrder.Phone.ClientBirthDate = this.stOrder.Tariff.CustomerBirthDate;
					}
					else
					{
						PhoneNumberPattern hPhoneNumberPattern;
						string sPhone = ListPhoneNumberPattern.convert_PatternToDB((string) CYVADEX_tb_PhoneNum.Text, this.stOrder.CityId, this.stOrder.Organization, out hPhoneNumberPattern);
						// With no pattern, or a pattern whose phone type is neither City nor Cell,
						// the branch exits here. The client fields, contractor ids and price are
						// then left as they were.
						if (((EST_BASE) hPhoneNumberPattern == (EST_BASE) null) || hPhoneNumberPattern.PhoneType != EnumPhoneType.City && hPhoneNumberPattern.PhoneType != EnumPhoneType.Cell)
						{
							break;
						}
						// The phone record is looked up by number only when the order phone has no
						// Id yet.
						if (string.IsNullOrEmpty(this.stOrder.Phone.Id))
						{
							this.stOrder.Phone.CopyOf(ListContractorPhone.get_OrderPhoneByNumber(sPhone, this.stOrder.CityId, this.stOrder.OrganizationId));
						}
					}
					CYVADEX_tb_CustomerFirstName.Text = this.stOrder.Phone.ClientFirstName;
					CYVADEX_tb_CustomerMiddleName.Text = this.stOrder.Phone.ClientMiddleName;
					CYVADEX_tb_CustomerLastName.Text = this.stOrder.Phone.ClientLastName;
					DateTime? nullable1 = this.stOrder.ClientBirthDate;
					CYVADEX_dp_ClientBirthDate.Value = nullable1 != null ? nullable1.Value : DateTime.MinValue;
					CYVADEX_tb_Email.Text = this.stOrder.Phone.ClientEmail;
					CYVADEX_cb_Gender.SelectedIndex = this.stOrder.Phone.ClientGender + 1;
					// The contractor path below is taken only when TariffTwoZeroHelper is enabled
					// for the organization, the mode is not EditOrder, and the tariff has a
					// ContractorId. In every other case the contractor ids are cleared here.
					if (!(TariffTwoZeroHelper.IsEnabled(this.stOrder.OrganizationId) && this.Mode != _ET_MainFormMode.EditOrder) || string.IsNullOrEmpty(this.stOrder.Tariff.ContractorId))
					{
						this.stOrder.IdContractor = (string) null;
						this.stOrder.IdContractorClientTariff = (string) null;
						if (this.stOrder.Distance != 0M)
						{
							TripCostCalculationResult hTripCostCalculationResult = null;
							string message;
							// ContractorTariffId wins when it is non-empty; otherwise Tariff.Id is
							// used. Id "1" is priced with get_Cost. Any other id goes to
							// get_TariffPaySum with the distance divided by 1000, so a Distance of
							// 2500 is passed as 2.5.
							string sTariffId = this.stOrder.ContractorTariffId.Length != 0 ? this.stOrder.ContractorTariffId : this.stOrder.Tariff.Id;
							decimal num = sTariffId != "1" ? ListContractorTariff.get_TariffPaySum(sTariffId, new decimal?(), new decimal?(this.stOrder.Distance / new Decimal(1000)), (decimal?) null, (decimal?) null) : ListContractorTariff.get_Cost(this.stOrder, out message, out hTripCostCalculationResult, (string) null);
							this.stOrder.PaySum = num;
							this.stOrder.TripCostCalculationResult = hTripCostCalculationResult;
							// Every exit of this branch ends in the 2097152 branch, so a price
							// typed in the price box can override the calculated sum.
							this.notify_ChangeOrder(ChangeOrderFlag.FromInt64(2097152L));
							break;
						}
						this.stOrder.PaySum = 0M;
						this.stOrder.TripCostCalculationResult = (TripCostCalculationResult) null;
						this.notify_ChangeOrder(ChangeOrderFlag.FromInt64(2097152L));
						break;
					}
					this.stOrder.IdContractor = this.stOrder.Tariff.ContractorId;
					this.stOrder.IdContractorClientTariff = this.stOrder.Tariff.Contractor.IdContractorClientTariff;
					this.stOrder.IdClientTariff = this.stOrder.Tariff.Contractor.IdDriverClientTariff;
					this.stOrder.PaySum = 0M;
					if (this.stOrder.Distance != 0M)
					{
						string message;
						TripCostCalculationResult hTripCostCalculationResult;
						this.stOrder.PaySum = ListContractorTariff.get_Cost(this.stOrder, out message, out hTripCostCalculationResult, (string) null);
						this.stOrder.TripCostCalculationResult = hTripCostCalculationResult;
						this.notify_ChangeOrder(ChangeOrderFlag.FromInt64(2097152L));
						break;
					}
					this.stOrder.PaySum = 0M;
					this.stOrder.TripCostCalculationResult = (TripCostCalculationResult) null;
					this.notify_ChangeOrder(ChangeOrderFlag.FromInt64(2097152L));
					break;
				}
			case 262144L:
				{
					CellImage stCellImage = _T_Options.get_ServiceImage(this.stOrder.ServiceImageType);
					this.pB_Service.BackgroundImage = (stCellImage == null ? (Image)null : stCellImage.Image);
					this.pB_Service.BackColor = _T_Options.get_ServicePayType_BackColor(this.stOrder.IsCashless, this.stOrder.IsInterCity, this.stOrder.IsBadStory, this.stOrder.OnlyWoman);
					break;
				}
			// A price that parses as a decimal replaces PaySum and the calculation result. The new
			// result holds one "dispatcher-specified" detail, so "350" gives PaySum 350 and
			// TotalCost 350. An empty or unparsable price clears the box and shows the hint, and
			// the current PaySum is kept.
			case 2097152L:
			{
				decimal _decPaySum;
				if (!string.IsNullOrEmpty(CYVADEX_tb_Price.Text) && decimal.TryParse(CYVADEX_tb_Price.Text, out _decPaySum))
				{
					stOrder.PaySum = _decPaySum;
					TripDetails _stTripDetails = new TripDetails {
						TripDetailArray = new []{ new TripDetail{ Code = "dispatcher-specified", Sum = _decPaySum } },
						TotalCost = _decPaySum
					};
					TripCostCalculationResult _stTripCost = new TripCostCalculationResult {
						TripDetails = _stTripDetails
					};
					stOrder.TripCostCalculationResult = _stTripCost;
				}
				else
				{
					CYVADEX_tb_Price.Text = "";
					SetPriceTextHint();
				}
				break;
			}
			case 524288L:
				{
					// The distance text is shown only for a non-zero distance when the status is
					// not WAITING_MONEY; otherwise it is blanked.
					if ((stOrder.Distance != 0 && stOrder.Status != EnumOrderStatus.WAITING_MONEY))
					{
						CYVADEX_tb_Distance.Text = stOrder.DistanceFrendlyText;
					}
					else
					{
						CYVADEX_tb_Distance.Text = "";
					}

					break;
				}
			case 68719476736L:
			{
				RefreshAdditionalServiceLevel(stOrder);
				break;
			}
			// Flags 1, 2 and 33554432 refresh both the parking list and the bad-story state. Here
			// false is passed as the third argument, where the 1024 branch passes true.
			case 1L:
			case 2L:
			case 33554432L:
			{
				RefreshDriverParkingList(false);
				RefreshBadStory(stOrder.PhoneClient, stOrder.AddressFrom.ParentId, false);
				break;
			}
			// Flags 8 and 8192 refresh only the bad-story state.
			case 8L:
			case 8192L:
			{
				RefreshBadStory(stOrder.PhoneClient, stOrder.AddressFrom.ParentId, false);
				break;
			}
			case 2305843009213693952L:
			{
				RefreshDriverParkingList(false);
				break;
			}
			// The phone number is read before Init_OfficeCall and PopulatePhoneNumberPatterns run.
			// If the office call's city differs from the order's city, OfficeCallId is cleared
			// first.
			case 576460752303423488L:
			{
				string _sPhone = stOrder.Phone.Number;
				if ((stOrder.OfficeCall != null) && (stOrder.OfficeCall.CityId != stOrder.CityId))
				{
					stOrder.OfficeCallId = "";
				}
				Init_OfficeCall(stOrder);
				PopulatePhoneNumberPatterns(stOrder);
				// When changing city and phone is allowed, the stored number is re-rendered
				// through the new city's pattern, with TextOrigin cleared. If the office-call
				// combo is visible, a selected office call completes the choice; otherwise focus
				// moves to that combo. The second setFocus argument is true when OfficeCallId is
				// empty.
				if (_T_ORACLE_CON.TakeOrderAllowChangeCityAndPhone)
				{
					CYVADEX_tb_PhoneNum.TextOrigin = "";
					CYVADEX_tb_PhoneNum.Text = ListPhoneNumberPattern.convert_DBToPattern(_sPhone, stOrder.CityId, stOrder.Organization);
					cyvadex_Control_ChoiceComplete(CYVADEX_tb_PhoneNum, true);
					if (comboBox_OfficeCall.Visible)
					{
						if (comboBox_OfficeCall.SelectedIndex != -1)
						{
							OnChoiceComplete();
						}
						else
						{
							setFocus(_ET_OrderInfoControls.OfficeCall, stOrder.OfficeCallId.Length == 0);
						}
					}
				}
				else
				{
					cyvadex_Control_ChoiceComplete(CYVADEX_tb_PhoneNum, true);
				}

				// The price regex and the phone tooltip are refreshed on both paths, because both
				// depend on the current organization.
				CYVADEX_tb_Price.RxList = LocalizedValues.SumRegex(this.stOrder.Organization);
				this.toolTipMgr.SetToolTip((Control) this.CYVADEX_tb_PhoneNum, this.CreatePhoneTooltip(false));
				break;
			}
			case 16777216L:
			{
				// When the office call belongs to another organization, the order takes that
				// organization and the tariff list is rebuilt for it.
				if ((EST_BASE) this.stOrder.OfficeCall != (EST_BASE) null && this.stOrder.OfficeCall.OrganizationId != this.stOrder.OrganizationId)
				{
					this.stOrder.OrganizationId = this.stOrder.OfficeCall.OrganizationId;
					this.Init_Tariff(this.stOrder.Phone, "", this.stOrder.OfficeCall.OrganizationId);
				}
				if (this.tabControl_Left.SelectedTab == this.tp_OrderList)
				{
					this.RefreshOrderList(this.stOrder.Phone.Number, this.stOrder.Phone.Id, this.stOrder.OfficeCallId);
					break;
				}
				break;
			}
		}
	}

		/// <summary>
		/// Raised only through the public OnCancel.
		/// </summary>
		public event EventHandler evCancel;

		public void OnCancel()
		{
			if (evCancel != null)
			{
				evCancel(this, EventArgs.Empty);
			}
		}
		
		public event EH_OrdersByDriverHandler_OnPopup _PopupOrdersByDriver;

		public event _EH_OrderFilterInit evOrderFilterInit;

		public void OnOrderFilterInit()
		{
		}

		/// <summary>
		/// Enters SetCallsign mode for the order; OnEvEndSetDriver is the call that returns to
		/// ViewOrders.
		/// </summary>
		public void setCallsign(Order _stOrder)
		{
			SetMode(_ET_MainFormMode.SetCallsign, _stOrder);
		}

		/// <summary>
		/// Enters SellOrder mode for the order; OnEvEndSellOrder is the call that returns to
		/// ViewOrders.
		/// </summary>
		public void sellOrder(Order _stOrder)
		{
			SetMode(_ET_MainFormMode.SellOrder, _stOrder);
		}

		public event _EH_OrderExtFilterInit evOrderExtFilterInit;

		/// <summary>
		/// Builds the filter only when there are subscribers. An order id that is not an Int64
		/// returns without raising the event. Any exception while reading the controls is written
		/// to the console and the event is not raised.
		/// </summary>
		public void OnOrderExtFilterInit()
		{
			Debug(5, "OnOrderExtFilterInit");

			if (evOrderExtFilterInit != null)
			{
				try
				{
					_ST_OrderFilter stFilter = new _ST_OrderFilter();
					if (ExtFilter_OrderId.Text.Trim().Length > 0)
					{
						Int64 val;
						if (Int64.TryParse(this.ExtFilter_OrderId.Text.Trim(), out val))
						{
							// The id goes through Int64 parsing and back to text, so " 0042 "
							// becomes "42".
							stFilter.sOrderId = val.ToString();
						}
						else
						{
							return;
						}
					}

					stFilter.bCurrentOrders = ExtFilter_CurrentOrders.Checked;
					stFilter.bCancelOrders = ExtFilter_CancelOrders.Checked;
					stFilter.bCloseOrders = ExtFilter_CloseOrders.Checked;

					TimeSpan hTimeBegin;
					// An unparsable time counts as zero and is added to the date picker's Value;
					// the end time below follows the same rule.
					if (!TimeSpan.TryParse(this.ExtFilter_TimeBegin.Text, out hTimeBegin))
					{
						hTimeBegin = new TimeSpan();
					}
					stFilter.dtDateTimeBegin = this.ExtFilter_DateBegin.Value.Add(hTimeBegin);

					TimeSpan hTimeEnd;
					if (!TimeSpan.TryParse(this.ExtFilter_TimeEnd.Text, out hTimeEnd))
					{
						hTimeEnd = new TimeSpan();
					}
					stFilter.dtDateTimeEnd = this.ExtFilter_DateEnd.Value.Add(hTimeEnd);

					// An empty max count gives 0. Non-numeric text makes Convert.ToInt32 throw,
					// which the catch below handles without raising the event.
					stFilter.iMaxCount = this.ExtFilter_MaxCount.Text.Length == 0 ? 0 : Convert.ToInt32(this.ExtFilter_MaxCount.Text);
					stFilter.sCallsignName = this.ExtFilter_CallsignName.Text;
					stFilter.sDispatcherId = this.ExtFilter_Dispatcher.SelectedIndex == -1 ? "" : ((Staff)this.ExtFilter_Dispatcher.SelectedItem).Id;
					// An id of "-1" from the dispatcher list is turned into an empty string; the
					// operator id is handled the same way below.
					stFilter.sDispatcherId = (stFilter.sDispatcherId == "-1") ? "" : stFilter.sDispatcherId;
					// The street text is used only when the address has neither a ParentId nor a
					// QuickId. It comes from the selected Base-type item's street, else from
					// stAddressFrom.Street for a Base address, else from the raw text. The
					// destination fields below follow the same rules.
					stFilter.sFrom = (stAddressFrom.ParentId.Length == 0 && (stAddressFrom.QuickId == null || stAddressFrom.QuickId.Length == 0)) ? ((this.ExtFilter_StreetFrom.SelectedItemTag == null || ((OrderAddress)((_ST_AddressFilter)this.ExtFilter_StreetFrom.SelectedItemTag)).AddressType != EnumAddressType.Base) ? ((stAddressFrom.AddressType != EnumAddressType.Base) ? this.ExtFilter_StreetFrom.Text : stAddressFrom.Street) : ((OrderAddress)((_ST_AddressFilter)this.ExtFilter_StreetFrom.SelectedItemTag)).Street) : "";
					// A QuickId takes precedence, so the parent Id is sent only when no QuickId is
					// set.
					stFilter.sFromId = (stAddressFrom.QuickId != null && stAddressFrom.QuickId.Length != 0) ? "" : stAddressFrom.ParentId;
					stFilter.sQuickFromId = (stAddressFrom.QuickId == null) ? "" : stAddressFrom.QuickId;
					stFilter.sServiceId = this.ExtFilter_Service.SelectedIndex == -1 ? "" : ((Service)this.ExtFilter_Service.SelectedItem).Id;
					stFilter.sOfficeId = this.ExtFilter_Office.SelectedIndex == -1 ? "" : ((Office)this.ExtFilter_Office.SelectedItem).Id;
					stFilter.sOfficeCallId = this.ExtFilter_OfficeCall.SelectedIndex == -1 ? "" : ((Office)this.ExtFilter_OfficeCall.SelectedItem).Id;
					stFilter.sOperatorId = this.ExtFilter_Operator.SelectedIndex == -1 ? "" : ((Staff)this.ExtFilter_Operator.SelectedItem).Id;
					stFilter.sOperatorId = (stFilter.sOperatorId == "-1") ? "" : stFilter.sOperatorId;
					stFilter.sPhoneNumber = ListPhoneNumberPattern.convert_PatternToDB(ExtFilter_PhoneNumber.Text, "", (Organization)null);
					stFilter.sTo = (stAddressTo.ParentId.Length == 0 && (stAddressTo.QuickId == null || stAddressTo.QuickId.Length == 0)) ? ((this.ExtFilter_StreetTo.SelectedItemTag == null || ((OrderAddress)((_ST_AddressFilter)this.ExtFilter_StreetTo.SelectedItemTag)).AddressType != EnumAddressType.Base) ? ((stAddressTo.AddressType != EnumAddressType.Base) ? this.ExtFilter_StreetTo.Text : stAddressTo.Street) : ((OrderAddress)((_ST_AddressFilter)this.ExtFilter_StreetTo.SelectedItemTag)).Street) : "";
					stFilter.sToId = (stAddressTo.QuickId != null && stAddressTo.QuickId.Length != 0) ? "" : stAddressTo.ParentId;
					stFilter.sQuickToId = (stAddressTo.QuickId == null) ? "" : stAddressTo.QuickId;

					// For a supervised organization the filter has no organization; otherwise it
					// is limited to the current office's organization.
					stFilter.sOrganizationId = ((ListOrganization.IsSupervised("")) ? "" : ListOffice.CurrentOffice.OrganizationId);
					Debug(5, "OnOrderExtFilterInit _stFilter.sFrom = " + stFilter.sFrom + " _stFilter.sFromId = " + stFilter.sFromId + " _stFilter.sQuickFromId = " + stFilter.sQuickFromId);

					evOrderExtFilterInit(stFilter);
				}
				catch (Exception e)
				{
					Console.WriteLine("EST.UC_TopInfo::OnOrderExtFilterInit[" + e.Message + "]");
				}
			}
		}

		/// <summary>
		/// Sends the message to _T_Log with the given level and a fixed class-name prefix.
		/// </summary>
		private static void Debug(int _iDebugLevel, string _sText)
		{
			_T_Log._MessageDebug(_iDebugLevel, "class UC_TopInfo: " + _sText);
		}
	}
}

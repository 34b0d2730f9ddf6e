/*
 * Loads an existing order into the top info panel of the control and keeps the panel's side tabs
 * in step with it. The mode picks which left tabs show, then a null order clears the panel and the
 * order already on display is skipped. Otherwise the panel is cleared, the order is stored in
 * stOrder, and a switch on its status fills the office, callsign, car and tooltips. Addresses,
 * phone, client names, times, sums and trade info follow. Last come the tabs that load data
 * (payment, history, bad story, order list, driver, messages, city) and the map button.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using Microsoft.Win32;

using CYVADEX.ESTControls;
using CYVADEX.Core;
using CYVADEX.Forms;
using CYVADEX.Properties;

using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Gui;
using cyvadex.core.Storages;
using cyvadex.core.Utils;



namespace CYVADEX.UserControls
{
	public partial class UCTopInfo : UserControl
	{
		#region base
		/// <summary>
		/// Fills every field of the panel from the given order and the given main form mode. A null
		/// order only clears the panel. An order equal to the one already shown returns early, so
		/// repeated calls neither reset the panel nor send the sale order request again.
		/// </summary>
		private void init_forExistOrder(Order _stOrder, _ET_MainFormMode _mode)
		{
			// Copy, edit and take modes show the order list tab and hide order history; every
			// other mode shows messages and hides the bad story tab. This runs before the null and
			// equality checks, so the tab layout follows the mode even when the rest of the method
			// is skipped.
			if (_mode == _ET_MainFormMode.CopyOrder || _mode == _ET_MainFormMode.EditOrder || _mode == _ET_MainFormMode.TakeOrder)
			{
				tcLeft_Show(EnumOrderInfoPageTypeLeft.OrderList);
				tcLeft_Hide(EnumOrderInfoPageTypeLeft.OrderHistory);
			}
			else
			{
				tcLeft_Show(EnumOrderInfoPageTypeLeft.Messages);
				tcLeft_Hide(EnumOrderInfoPageTypeLeft.BadStory);
			}

			if (_stOrder == null)
			{
				Clear();
				return;
			}

			// The comparison is against the order held in stOrder, so it must stay before stOrder
			// is reassigned further down, or every call would look like a repeat.
			if (_stOrder.Equals(this.stOrder))
				return;


			// The five parking labels are reset by hand to empty, white, sunken and without
			// tooltips, and listDriverParking is emptied, so RefreshDriverParkingList later starts
			// from a blank state.
			Clear();
			CYVADEX_cb_Organization.Enabled = true;

			toolTipMgr.SetToolTip(CYVADEX_tb_Callsign, LocalizationStrings.CommonStrings.DRIVER_CALLSIGN);
			toolTipMgr.SetToolTip(label_AutoInfo, LocalizationStrings.CommonStrings.CAR_INFO);
			toolTipMgr.SetToolTip(label_OfficeCall, LocalizationStrings.CommonStrings.CALLOFFICE_INFO);
			this.listDriverParking.Clear();
			label_DriverParking1.Text = "";
			label_DriverParking2.Text = "";
			label_DriverParking3.Text = "";
			label_DriverParking4.Text = "";
			label_DriverParking5.Text = "";
			
			label_DriverParking1.BackColor = Color.White;
			label_DriverParking2.BackColor = Color.White;
			label_DriverParking3.BackColor = Color.White;
			label_DriverParking4.BackColor = Color.White;
			label_DriverParking5.BackColor = Color.White;
			
			label_DriverParking1.BorderStyle = BorderStyle.Fixed3D;
			label_DriverParking2.BorderStyle = BorderStyle.Fixed3D;
			label_DriverParking3.BorderStyle = BorderStyle.Fixed3D;
			label_DriverParking4.BorderStyle = BorderStyle.Fixed3D;
			label_DriverParking5.BorderStyle = BorderStyle.Fixed3D;
			
			toolTipMgr.SetToolTip(label_DriverParking1, "");
			toolTipMgr.SetToolTip(label_DriverParking2, "");
			toolTipMgr.SetToolTip(label_DriverParking3, "");
			toolTipMgr.SetToolTip(label_DriverParking4, "");
			toolTipMgr.SetToolTip(label_DriverParking5, "");
			

			// The order is stored before Init_OfficeCall and the status switch because both read
			// it through stOrder.
			stOrder = _stOrder;

			Init_OfficeCall(stOrder);

			// The office is looked up only when the order has an id but no name. For example, an
			// empty OfficeName and an OfficeId of "5" show office 5's ShortName with that office
			// as Tag. A non-empty OfficeName is shown as is with a null Tag.
			Office office_main = (String.IsNullOrEmpty(stOrder.OfficeName) && !String.IsNullOrEmpty(stOrder.OfficeId)) ? ListOffice.Find(stOrder.OfficeId, true) : null;
			CYVADEX_tb_Office.Text = String.IsNullOrEmpty(stOrder.OfficeName) ? ((office_main == null) ? "" : office_main.ShortName) : stOrder.OfficeName;
			CYVADEX_tb_Office.Tag = office_main;

			// Each branch rewrites the office box and the callsign. bInitCallsign is raised just
			// for the callsign write and lowered right after it, so keep that pair around any new
			// assignment to the callsign text.
			switch (stOrder.Status)
			{
				// For orders taken by a customer, the office is blanked and the callsign shows the
				// buyer organization's callsign. With client account access, a spinner tagged with
				// the order id goes into pB_DriverStatus, stSaleOrderInfo is reset, and the sale
				// order info request is sent with _json_PCGetSaleOrderInfo_Callback. A non-zero
				// result becomes an InternalException carrying the negated code.
				case EnumOrderStatus.Customer_Took:
				case EnumOrderStatus.Taked_Update:
					try
					{
						Organization org = ListOrganization.Get().Find(stOrder.OrganizationBuyerId);
						bInitCallsign = true;
						CYVADEX_tb_Office.Text = "";
						CYVADEX_tb_Office.Tag = null;
						CYVADEX_tb_Callsign.Text = (org == null) ? "" : org.Callsign;
						bInitCallsign = false;
						if (Access.CheckAction(EnumDBAction.ACCOUNT_CLIENT_ACCOUNT))
						{
							try
							{
								pB_DriverStatus.Image = Resources.spinningred;
								pB_DriverStatus.Tag = stOrder.Id;

								stSaleOrderInfo = null;

								_JSON_PCGetSaleOrderInfo jsonPCGetSaleOrderInfo = new _JSON_PCGetSaleOrderInfo();
								jsonPCGetSaleOrderInfo.OrderId = stOrder.Id;
								
								JsonCommandResult jsonRes;
								int res = Commander.Instance.action(jsonPCGetSaleOrderInfo, true, _json_PCGetSaleOrderInfo_Callback, out jsonRes);
								if (res != 0)
									throw new InternalException(-res, jsonRes);
							}
							catch (InternalException exc_int)
							{
								pB_DriverStatus.Image = null;
								// The spinner is removed for every failure, but only exception
								// numbers below 20000 are logged. For example, a result of -5
								// becomes number 5 and is logged, while -20001 becomes 20001 and
								// is not.
								if (exc_int.Number < 20000)
									App._T_Log._SetLastAction(EnumLogType.Error, "UC_OrderList::init_forExistOrder::[" + exc_int.Message + "]::<Server error>");
							}
							catch (Exception exc)
							{
								pB_DriverStatus.Image = null;
								App._T_Log._SetLastAction(EnumLogType.Error, "UC_OrderList::init_forExistOrder::[" + exc.Message + "]::<Internal program error>");
							}
						}
					}
					catch (Exception exc)
					{
						App._T_Log._SetLastAction(EnumLogType.Error, "UC_TopInfo::init_forExistOrder::" + stOrder.Status.ToString() + "::<" + exc.Message + ">");
					}
					break;
				// Accepted orders show the order's office and callsign, and the callsign tooltip
				// shows the shift driver's full name when a shift id is set. For orders with a
				// seller organization, read-only ones get the accepted-into tooltip plus the sale
				// status image, and the rest get the bought-from tooltip.
				case EnumOrderStatus.Accepted:
					bInitCallsign = true;
					CYVADEX_tb_Office.Text = (stOrder.Office == null) ? "" : stOrder.Office.ShortName;
					CYVADEX_tb_Office.Tag = stOrder.Office;
					CYVADEX_tb_Callsign.Text = stOrder.CallsignName;
					bInitCallsign = false;
					try
					{
						if (stOrder.DriverShiftId.Length > 0)
						{
							DriverShift driver_shift = ListDriverShift.Get().Find(stOrder.DriverShiftId);
							Staff driver__main = ListStaff.Get().Find(driver_shift.DriverId);
							toolTipMgr.SetToolTip(CYVADEX_tb_Callsign, driver__main.prpFullName);
						}
						else
							toolTipMgr.SetToolTip(CYVADEX_tb_Callsign, LocalizationStrings.CommonStrings.DRIVER_CALLSIGN);

						if (stOrder.OrganizationSellerId.Length > 0)
						{
							if (stOrder.ReadOnly)
							{
								toolTipMgr.SetToolTip(label_OfficeCall, LocalizationStrings.CommonStrings.ACCEPTED_INTO_ORG);
								SetSaleOrderStatusImage(stOrder);
							}
							else
								toolTipMgr.SetToolTip(label_OfficeCall, LocalizationStrings.CommonStrings.BOUGHT_FROM_ORG);
						}
					}
					catch (Exception exc)
					{
						App._T_Log._SetLastAction(EnumLogType.Error, "UC_TopInfo::init_forExistOrder::" + stOrder.Status.ToString() + "::<" + exc.Message + ">");
					}

					// The parking list is refreshed for accepted orders, the driver stages and the
					// default branch, but not for taken, executing, sold or closed orders.
					this.RefreshDriverParkingList(true);
					break;
				// The car label takes the order's own CarName first; otherwise it is built from
				// the driver shift's car. A missing shift, car or driver, a mismatched id, or an
				// empty shift id each hit break. That break leaves the whole switch, so the
				// parking refresh after the try is skipped in those cases.
				case EnumOrderStatus.SetDriver:
				case EnumOrderStatus.DriverRefusal:
				case EnumOrderStatus.DriverWait:
				case EnumOrderStatus.DriverArrive:
					try
					{
						bInitCallsign = true;
						CYVADEX_tb_Office.Text = (stOrder.Office == null) ? "" : stOrder.Office.ShortName;
						CYVADEX_tb_Office.Tag = stOrder.Office;
						CYVADEX_tb_Callsign.Text = stOrder.CallsignName;
						bInitCallsign = false;

						if (stOrder.OrganizationSellerId.Length > 0)
						{
							if (stOrder.ReadOnly)
							{
								toolTipMgr.SetToolTip(label_OfficeCall, LocalizationStrings.CommonStrings.ACCEPTED_INTO_ORG);
								SetSaleOrderStatusImage(stOrder);
							}
							else
								toolTipMgr.SetToolTip(label_OfficeCall, LocalizationStrings.CommonStrings.BOUGHT_FROM_ORG);
						}

						if (stOrder.CarName.Length > 0)
							label_AutoInfo.Text = stOrder.CarName;
						 else 
							if (stOrder.DriverShiftId.Length > 0)
							{
								DriverShift ds = ListDriverShift.Get().Find(stOrder.DriverShiftId);
								if (ds == null || ds.CarId.Length == 0)
									break;
								Car c = ListCar.Get().Find(ds.CarId);
								if (c == null || c.Id != ds.CarId)
									break;
								Staff d = ListStaff.Get().Find(ds.DriverId);
								if (d == null || d.Id != ds.DriverId)
									break;
								toolTipMgr.SetToolTip(CYVADEX_tb_Callsign, d.prpFullName);
								// The tooltip prefixes the fleet number only when there is one.
								// For example, fleet number "12" gives "BOARD_NUMBER: №12
								// CAR_REGNUM: …", and a null or empty fleet number leaves just the
								// registration part. The label joins model short name, colour, "№"
								// and the simple registration number.
								toolTipMgr.SetToolTip(label_AutoInfo, ((c.FleetNumber != null && c.FleetNumber.Length != 0) ?
										LocalizationStrings.CommonStrings.BOARD_NUMBER + ": №" + c.FleetNumber + " " : "") +
									LocalizationStrings.CommonStrings.CAR_REGNUM + ": " + c.RegnumFrendly);
								label_AutoInfo.Text =
									((c.Model == null) ? "" : c.Model.ShortName) + " " + c.CarColorShortName +
									" № " + c.RegnumSimple;
								this.SetDriverStatusImage(ListStaff.Get().Find(ds.DriverId));
							}
							else
								break;
					}
					catch (Exception exc)
					{
						App._T_Log._SetLastAction(EnumLogType.Error, "UC_TopInfo::init_forExistOrder::" + stOrder.Status.ToString() + "::<" + exc.Message + ">");
					}
					this.RefreshDriverParkingList(true);
					break;
				// Executing orders are filled the same way as the driver stages, including the
				// break on a missing lookup, but no parking refresh follows.
				case EnumOrderStatus.Execute:
					try
					{
						bInitCallsign = true;
						CYVADEX_tb_Office.Text = (stOrder.Office == null) ? "" : stOrder.Office.ShortName;
						CYVADEX_tb_Office.Tag = stOrder.Office;
						CYVADEX_tb_Callsign.Text = stOrder.CallsignName;
						bInitCallsign = false;

						if (stOrder.OrganizationSellerId.Length > 0)
						{
							if (stOrder.ReadOnly)
							{
								toolTipMgr.SetToolTip(label_OfficeCall, LocalizationStrings.CommonStrings.ACCEPTED_INTO_ORG);
								SetSaleOrderStatusImage(stOrder);
							}
							else
								toolTipMgr.SetToolTip(label_OfficeCall, LocalizationStrings.CommonStrings.BOUGHT_FROM_ORG);
						}

						if (stOrder.CarName.Length > 0)
							label_AutoInfo.Text = stOrder.CarName;
						else
							if (stOrder.DriverShiftId.Length > 0)
							{
								DriverShift ds = ListDriverShift.Get().Find(stOrder.DriverShiftId);
								if (ds == null || ds.CarId.Length == 0)
									break;
								Car c = ListCar.Get().Find(ds.CarId);
								if (c == null || c.Id != ds.CarId)
									break;
								Staff d = ListStaff.Get().Find(ds.DriverId);
								if (d == null || d.Id != ds.DriverId)
									break;
								toolTipMgr.SetToolTip(CYVADEX_tb_Callsign, d.prpFullName);
								toolTipMgr.SetToolTip(label_AutoInfo, ((c.FleetNumber != null && c.FleetNumber.Length != 0) ?
										LocalizationStrings.CommonStrings.BOARD_NUMBER + ": №" + c.FleetNumber + " " : "") +
									LocalizationStrings.CommonStrings.CAR_REGNUM + ": " + c.RegnumFrendly);
								label_AutoInfo.Text =
									((c.Model == null) ? "" : c.Model.ShortName) + " " + c.CarColorShortName +
									" № " + c.RegnumSimple;
								this.SetDriverStatusImage(ListStaff.Get().Find(ds.DriverId));
							}
					}
					catch (Exception exc)
					{
						App._T_Log._SetLastAction(EnumLogType.Error, "UC_TopInfo::init_forExistOrder::" + stOrder.Status.ToString() + "::<" + exc.Message + ">");
					}
					break;
				// Sold and closed orders clear the car label and then fill it from CarName, else
				// from CarId, else from the shift found by id and SCN. Only the shift path sets
				// the driver tooltip and the status image. There a missing car does not stop the
				// driver lookup.
				case EnumOrderStatus.Sold:
				case EnumOrderStatus.Close:
					try
					{
						bInitCallsign = true;
						CYVADEX_tb_Office.Text = (stOrder.Office == null) ? "" : stOrder.Office.ShortName;
						CYVADEX_tb_Office.Tag = stOrder.Office;
						CYVADEX_tb_Callsign.Text = stOrder.CallsignName;
						bInitCallsign = false;

						label_AutoInfo.Text = "";
						if (stOrder.CarName.Length > 0)
							label_AutoInfo.Text = stOrder.CarName;
						else
							if (stOrder.CarId.Length > 0)
							{
								Car c = ListCar.Get().Find(stOrder.CarId);
								if (c != null && c.Id.Length != 0)
								{
									toolTipMgr.SetToolTip(label_AutoInfo, ((c.FleetNumber != null && c.FleetNumber.Length != 0) ?
											LocalizationStrings.CommonStrings.BOARD_NUMBER + ": №" + c.FleetNumber + " " : "") +
										LocalizationStrings.CommonStrings.CAR_REGNUM + ": " + c.RegnumFrendly);
									label_AutoInfo.Text =
										((c.Model == null) ? "" : c.Model.ShortName) + " " + c.CarColorShortName +
										" № " + c.RegnumSimple;
								}
							}
							else
								if (stOrder.DriverShiftId.Length > 0)
								{
									DriverShift ds = ListDriverShift.FindDriverShift(stOrder.DriverShiftId, stOrder.SCN);
									if (ds != null)
									{
										Car c = ListCar.Get().Find(ds.CarId);
										if (c != null && c.Id.Length != 0)
										{
											toolTipMgr.SetToolTip(label_AutoInfo, ((c.FleetNumber != null && c.FleetNumber.Length != 0) ?
													LocalizationStrings.CommonStrings.BOARD_NUMBER + ": №" + c.FleetNumber + " " : "") +
												LocalizationStrings.CommonStrings.CAR_REGNUM + ": " + c.RegnumFrendly);
											label_AutoInfo.Text =
												((c.Model == null) ? "" : c.Model.ShortName) + " " + c.CarColorShortName +
												" № " + c.RegnumSimple;
										}

										Staff d = ListStaff.Get().Find(ds.DriverId, true);
										if (d != null)
											toolTipMgr.SetToolTip(CYVADEX_tb_Callsign, d.prpFullName);

										SetDriverStatusImage(ListStaff.Get().Find(ds.DriverId));
									}
								}

						if (stOrder.OrganizationSellerId.Length > 0)
						{
							if (stOrder.ReadOnly)
							{
								toolTipMgr.SetToolTip(label_OfficeCall, LocalizationStrings.CommonStrings.ACCEPTED_INTO_ORG);
								SetSaleOrderStatusImage(stOrder);
							}
							else
								toolTipMgr.SetToolTip(label_OfficeCall, LocalizationStrings.CommonStrings.BOUGHT_FROM_ORG);
						}
					}
					catch (Exception exc)
					{
						App._T_Log._SetLastAction(EnumLogType.Error, "UC_TopInfo::init_forExistOrder::" + stOrder.Status.ToString() + "::<" + exc.Message + ">");
					}
					break;
				// Covers every other status, Bid among them. A Bid with a seller organization is
				// treated like a read-only one. The car label is reused to show the operator's
				// full name, or the dispatcher's when there is no operator id, and its tooltip
				// names which of the two it is.
				default:
					bInitCallsign = true;
					CYVADEX_tb_Office.Text = (stOrder.Office == null) ? "" : stOrder.Office.ShortName;
					CYVADEX_tb_Office.Tag = stOrder.Office;
					CYVADEX_tb_Callsign.Text = stOrder.CallsignName;
					bInitCallsign = false;
					try
					{
						if (stOrder.OrganizationSellerId.Length > 0)
						{
							if (stOrder.ReadOnly || stOrder.Status == EnumOrderStatus.Bid)
							{
								toolTipMgr.SetToolTip(label_OfficeCall, LocalizationStrings.CommonStrings.ACCEPTED_INTO_ORG);
								SetSaleOrderStatusImage(stOrder);
							}
							else
								toolTipMgr.SetToolTip(label_OfficeCall, LocalizationStrings.CommonStrings.BOUGHT_FROM_ORG);
						}

						if (stOrder.OperatorId.Length > 0)
						{
							Staff operator_ = ListStaff.Get().Find(stOrder.OperatorId, true);

							if (operator_ != null && operator_.Id == stOrder.OperatorId)
							{
								label_AutoInfo.Text = operator_.prpFullName;
								toolTipMgr.SetToolTip(label_AutoInfo, LocalizationStrings.CommonStrings.FULLNAME_OPERATOR);
							}
						}
						else
							if (stOrder.DispatcherId.Length > 0)
							{
								Staff dispatcher = ListStaff.Get().Find(stOrder.DispatcherId, true);

								if (dispatcher != null && dispatcher.Id == stOrder.DispatcherId)
								{
									label_AutoInfo.Text = dispatcher.prpFullName;
									toolTipMgr.SetToolTip(label_AutoInfo, LocalizationStrings.CommonStrings.FULLNAME_DISPATCHER);
								}
							}
					}
					catch (Exception exc)
					{
						App._T_Log._SetLastAction(EnumLogType.Error, "UC_TopInfo::init_forExistOrder::" + stOrder.Status.ToString() + "::<" + exc.Message + ">");
					}
					this.RefreshDriverParkingList(true);
					break;
			}

			// The service picture comes from the options by image type, and the background colour
			// from the cashless, intercity, bad story and only-woman flags. A missing image leaves
			// the box without a background image.
			CellImage osi = App._T_Options.get_ServiceImage(stOrder.ServiceImageType);
			if (osi == null)
			{
				pB_Service.BackgroundImage = null;
			}
			else
			{
				pB_Service.BackgroundImage = osi.Image;
			}
			pB_Service.BackColor = App._T_Options.get_ServicePayType_BackColor(stOrder.IsCashless, stOrder.IsInterCity, stOrder.IsBadStory, stOrder.OnlyWoman);

			// Addresses are formatted against the settlement of the current office's organization.
			CYVADEX_tb_From.Text = stOrder.AddressFrom.FullAddress2(ListOffice.CurrentOffice.Organization.SettlementId);
			label_AddressFromArea.Text =
				(stOrder.AddressFrom.Area != null) ? stOrder.AddressFrom.Area.NameFull2 : "";
			// Only when Global.UserId is "1", the area label gets the office order delay and the
			// order's GoldDelay appended. A null delay lookup falls back to a new OfficeDelay.
			if (Global.UserId == "1")
			{
				string parentId = "";
				if (ListOrganization.IsSupervised(stOrder.OrganizationId))	parentId = stOrder.OrganizationId;
				if (parentId.Length == 0)
					parentId = ListOffice.CurrentOffice.OrganizationId;

				OfficeDelay officeDelayParam = _List_Orders.GetAdvanceOrderDelay(Global.OfficeId, ((int)stOrder.ServiceType).ToString(), stOrder) ?? new OfficeDelay();
				label_AddressFromArea.Text += string.Format("; OfficeDelay-{0} AreaDelay-{1}", officeDelayParam.OrderDelay, stOrder.GoldDelay);
			}

			// The area label turns bold when the pickup address has no parent and its coordinates
			// are not marked correct; otherwise it is regular.
			if (stOrder.AddressFrom.ParentId.Length == 0 && !stOrder.AddressFrom.IsCorrectCoords)
				label_AddressFromArea.Font = new System.Drawing.Font(label_AddressFromArea.Font, System.Drawing.FontStyle.Bold);
			else
				label_AddressFromArea.Font = new System.Drawing.Font(label_AddressFromArea.Font, System.Drawing.FontStyle.Regular);

			// The destination is hidden for current-time bids with under 10 minutes of original
			// remaining time, measured at Clock.DBDateTimeLast. For example, 7 minutes left shows
			// an empty box and 12 minutes shows the route. The route is the main destination
			// followed by each extra address, joined with "; " and with no leading separator while
			// the text is empty.
			if (stOrder.Status == EnumOrderStatus.Bid && stOrder.TimeType == EnumOrderTimeType.Current && stOrder.GetOrigRemainderTime(Clock.DBDateTimeLast) < TimeSpan.FromMinutes(10))
				CYVADEX_tb_To.Text = "";
			else
			{
				CYVADEX_tb_To.Text = stOrder.AddressTo.FullAddress2(ListOffice.CurrentOffice.Organization.SettlementId);
				if (stOrder.OrderAddressList.Count > 0)
				{
					for (int i = 0; i < stOrder.OrderAddressList.Count; i++)
						CYVADEX_tb_To.Text += ((CYVADEX_tb_To.Text.Length == 0) ? "" : "; ") + stOrder.OrderAddressList[i].FullAddress2(ListOffice.CurrentOffice.Organization.SettlementId);
				}
			}

			CYVADEX_tb_AddressInfo.Text = stOrder.AddressFrom.Info;

			try
			{
				// Edit mode shows the order's phone and other modes show the client phone. If
				// reading it throws, the failure is logged and the box keeps its earlier text.
				CYVADEX_tb_PhoneNum.Text = (_mode == _ET_MainFormMode.EditOrder) ?
					stOrder.Phone.NumberFrendly : stOrder.PhoneClient.NumberFrendly;
			}
			catch (Exception exc)
			{
				Global.Logger.MessageError("<UCTopInfo::init_forExistOrder> " + exc.Message + "\n" + exc.StackTrace);
			}

			// The phone box is read-only only when all four hold: the prefix is not "HAND*", the
			// PhoneOnly flag is clear, the box is non-empty, and the option to change city and
			// phone is off. An empty phone always stays editable.
			CYVADEX_tb_PhoneNum.ReadOnly = !(stOrder.PhonePrefix == "HAND*")
										&& ((stOrder.OrderFlag & EnumOrderFlag.PhoneOnly) != EnumOrderFlag.PhoneOnly)
										&& CYVADEX_tb_PhoneNum.Text.Length > 0
										&& !_T_ORACLE_CON.TakeOrderAllowChangeCityAndPhone;

			toolTipMgr.SetToolTip(CYVADEX_tb_PhoneNum, CreatePhoneTooltip(_mode != _ET_MainFormMode.EditOrder));

			CYVADEX_tb_PhoneIncome.Text = stOrder.Phone.NumberFrendly;


			// With a phone name id, names and birth date come from the contractor phone, and a
			// found contractor card then overrides the three names; email and gender are left
			// untouched. Without one, passenger data is copied into Phone and into the boxes. Each
			// name falls back to the card owner only when the passenger value is null, so an empty
			// string still wins.
			if (_mode == _ET_MainFormMode.TakeOrder || _mode == _ET_MainFormMode.CopyOrder || _mode == _ET_MainFormMode.EditOrder)
			{
				if (!string.IsNullOrEmpty(stOrder.PhoneNameId))
				{
					var contractorPhone = ListContractorPhone.Find(stOrder.ContractorTariffId, stOrder.PhoneId);
					if (contractorPhone != null)
					{
						CYVADEX_tb_CustomerFirstName.Text = contractorPhone.FirstName;
						CYVADEX_tb_CustomerMiddleName.Text = contractorPhone.MiddleName;
						CYVADEX_tb_CustomerLastName.Text = contractorPhone.LastName;
						if (contractorPhone.BirthDate != null)
							CYVADEX_dp_ClientBirthDate.Value = contractorPhone.BirthDate.Value;
						else
							CYVADEX_dp_ClientBirthDate.Value = DateTime.MinValue;
					}

					if (!string.IsNullOrEmpty(stOrder.ContractorCardId))
					{
						var cc = ListContractorCard.Get().Find(card => card.Id.Equals(stOrder.ContractorCardId));
						if (cc != null)
						{
							CYVADEX_tb_CustomerFirstName.Text = cc.OwnerFirstName;
							CYVADEX_tb_CustomerMiddleName.Text = cc.OwnerMiddleName;
							CYVADEX_tb_CustomerLastName.Text = cc.OwnerLastName;
						}
					}
				}
				else
				{
					stOrder.Phone.ClientFirstName = stOrder.PassengerFirstName;
					stOrder.Phone.ClientMiddleName = stOrder.PassengerMiddleName;
					stOrder.Phone.ClientLastName = stOrder.PassengerLastName;
					stOrder.Phone.ClientBirthDate = stOrder.ClientBirthDate;

					ContractorCard cc = null;
					if (!string.IsNullOrEmpty(stOrder.ContractorCardId))
						cc = ListContractorCard.Get().Find(card => card.Id.Equals(stOrder.ContractorCardId));

					if (stOrder.PassengerFirstName != null)
						CYVADEX_tb_CustomerFirstName.Text = stOrder.PassengerFirstName;
					else
						if (cc != null)
							CYVADEX_tb_CustomerFirstName.Text = cc.OwnerFirstName;

					if (stOrder.PassengerMiddleName != null)
						CYVADEX_tb_CustomerMiddleName.Text = stOrder.PassengerMiddleName;
					else
						if (cc != null)
							CYVADEX_tb_CustomerMiddleName.Text = cc.OwnerMiddleName;

					if (stOrder.PassengerLastName != null)
						CYVADEX_tb_CustomerLastName.Text = stOrder.PassengerLastName;
					else
						if (cc != null)
							CYVADEX_tb_CustomerLastName.Text = cc.OwnerLastName;

					if (stOrder.ClientBirthDate != null)
						CYVADEX_dp_ClientBirthDate.Value = stOrder.ClientBirthDate.Value;
					else
						CYVADEX_dp_ClientBirthDate.Value = DateTime.MinValue;

					CYVADEX_tb_Email.Text = stOrder.Phone.ClientEmail;
					// Gender is offset by one, so a ClientGender of -1 selects index 0 and 0
					// selects index 1.
					CYVADEX_cb_Gender.SelectedIndex = stOrder.Phone.ClientGender + 1;
				}
			}
			else
			{
				// Modes other than take, copy and edit fill the client fields exactly like the
				// branch above with no phone name id.
				stOrder.Phone.ClientFirstName = stOrder.PassengerFirstName;
				stOrder.Phone.ClientMiddleName = stOrder.PassengerMiddleName;
				stOrder.Phone.ClientLastName = stOrder.PassengerLastName;
				stOrder.Phone.ClientBirthDate = stOrder.ClientBirthDate;

				ContractorCard cc = null;
				if (!string.IsNullOrEmpty(stOrder.ContractorCardId))
					cc = ListContractorCard.Get().Find(card => card.Id.Equals(stOrder.ContractorCardId));

				if (stOrder.PassengerFirstName != null)
					CYVADEX_tb_CustomerFirstName.Text = stOrder.PassengerFirstName;
				else
					if (cc != null)
						CYVADEX_tb_CustomerFirstName.Text = cc.OwnerFirstName;

				if (stOrder.PassengerMiddleName != null)
					CYVADEX_tb_CustomerMiddleName.Text = stOrder.PassengerMiddleName;
				else
					if (cc != null)
						CYVADEX_tb_CustomerMiddleName.Text = cc.OwnerMiddleName;

				if (stOrder.PassengerLastName != null)
					CYVADEX_tb_CustomerLastName.Text = stOrder.PassengerLastName;
				else
					if (cc != null)
						CYVADEX_tb_CustomerLastName.Text = cc.OwnerLastName;

				if (stOrder.ClientBirthDate != null)
					CYVADEX_dp_ClientBirthDate.Value = stOrder.ClientBirthDate.Value;
				else
					CYVADEX_dp_ClientBirthDate.Value = DateTime.MinValue;

				CYVADEX_tb_Email.Text = stOrder.Phone.ClientEmail;
				CYVADEX_cb_Gender.SelectedIndex = stOrder.Phone.ClientGender + 1;
			}

			// The three name boxes can be edited only when the tariff is unbound.
			CYVADEX_tb_CustomerLastName.Enabled = stOrder.Tariff.IsUnbound;
			CYVADEX_tb_CustomerFirstName.Enabled = stOrder.Tariff.IsUnbound;
			CYVADEX_tb_CustomerMiddleName.Enabled = stOrder.Tariff.IsUnbound;

			// The layout set here is overridden near the end by the mode-dependent call, which
			// decides the final layout.
			SetClientPropsLayoutLimited();

			CYVADEX_cb_Organization.Text = stOrder.Phone.OrganizationName;

			// Times are shown in city local time by adding TimeZoneOffset hours; with no city the
			// offset is 0. For example, 10:00 with offset 3 shows 13:00, and a DateTime.MinValue
			// time shows an empty box.
			CYVADEX_tb_OrderAccept.Text = (stOrder.TimeAccept == DateTime.MinValue) ? "" :
				(stOrder.TimeAccept.AddHours((stOrder.City == null) ? 0 : stOrder.City.TimeZoneOffset).ToString("dd.MM.yyyy HH:mm"));
			CYVADEX_tb_OrderTimeOn.Text = (stOrder.TimeTo == DateTime.MinValue) ? "" :
				(stOrder.TimeTo.AddHours((stOrder.City == null) ? 0 : stOrder.City.TimeZoneOffset).ToString("dd.MM.yyyy HH:mm"));
			CYVADEX_tb_OrderInfo.Text = stOrder.Info;
			CYVADEX_tb_CarClass.Text = ListCarClass.CarClassToString(stOrder.CarClassId);
			CarKind _ck = ListCarKind.Find(stOrder.CarKindId);
			CYVADEX_tb_CarKind.Text = (_ck == null) ? "" : _ck.Name;
			CYVADEX_tb_OrderStatus.Text = CellContent.get_OrderStatus_Text(stOrder.Status);

			// A green background marks the info, car class and car kind boxes whenever they hold
			// non-blank text.
			if (CYVADEX_tb_OrderInfo.Text.Trim().Length > 0)
				CYVADEX_tb_OrderInfo.BackColor = Color.FromArgb(40, 220, 40);
			else
				CYVADEX_tb_OrderInfo.BackColor = Color.White;
			if (CYVADEX_tb_CarClass.Text.Trim().Length > 0)
				CYVADEX_tb_CarClass.BackColor = Color.FromArgb(40, 220, 40);
			else
				CYVADEX_tb_CarClass.BackColor = Color.White;
			if (CYVADEX_tb_CarKind.Text.Trim().Length > 0)
				CYVADEX_tb_CarKind.BackColor = Color.FromArgb(40, 220, 40);
			else
				CYVADEX_tb_CarKind.BackColor = Color.White;

			tb_OrderId.Text = stOrder.Id;
			// The id button reads like "id:123 (scn:45)", and tb_OrderStatus holds the numeric
			// value of the status enum.
			button_OrderId.Text = "id:" + stOrder.Id + " (scn:" + stOrder.SCN + ")";
			tb_OrderStatus.Text = Convert.ToInt64(stOrder.Status).ToString();

			// Distance is hidden for bids. The price box is emptied and its hint text is left to
			// SetPriceTextHint.
			if (stOrder.Status != EnumOrderStatus.Bid)
				CYVADEX_tb_Distance.Text = stOrder.DistanceFrendlyText;
			else
				CYVADEX_tb_Distance.Text = "";
			CYVADEX_tb_Price.Text = "";
			SetPriceTextHint();

			// A zero balance and a null transfer sum show as empty boxes. The transfer box is
			// light green only for a non-null, non-zero sum.
			cyvadex_tb_ClientBalanceWithOrders.Text = (stOrder.ClientBalanceWithOrder == 0) ? "" :
				Convert.ToInt32(stOrder.ClientBalanceWithOrder).ToString();
			cyvadex_tb_ClientTransferSum.Text = (stOrder.ClientTransferSum == null) ? "" :
				((int)stOrder.ClientTransferSum).ToString();
			cyvadex_tb_ClientTransferSum.BackColor = (stOrder.ClientTransferSum == null) ||
				((int)stOrder.ClientTransferSum == 0) ? Color.White : Color.LightGreen;

			// Way time is written only for the driver stages (time since the last driver
			// assignment) and for execution (time since the last status change); other statuses
			// leave the box unwritten here.
			switch (stOrder.Status)
			{
				case EnumOrderStatus.SetDriver:
				case EnumOrderStatus.DriverRefusal:
				case EnumOrderStatus.DriverWait:
				case EnumOrderStatus.DriverArrive:
					CYVADEX_tb_WayTime.Text = stOrder.TimeFromLastSetDriver;
					break;
				case EnumOrderStatus.Execute:
					CYVADEX_tb_WayTime.Text = stOrder.TimeFromLastStatusChange;
					break;
			}

			// Downtime is written only when it is present and non-zero.
			if (stOrder.DownTime != null)
				if (stOrder.DownTime.Value != 0)
					CYVADEX_tb_DownTime.Text = stOrder.DownTime.Value.ToString();

			// Trade info is built from lock description, contractor password, note and order trade
			// info, each after the first on a new line. For example, only a note "x" and trade
			// info "y" give "NOTE: x\r\ny".
			tb_TradeInfo.Text = "";

			if (!string.IsNullOrEmpty(stOrder.Tariff.LockDescription))
				tb_TradeInfo.Text += LocalizationStrings.CommonStrings.BLOCK + ": " + stOrder.Tariff.LockDescription;
			if (!string.IsNullOrEmpty(stOrder.Tariff.Contractor.ContractorPassword))
				tb_TradeInfo.Text += (tb_TradeInfo.Text.Length == 0 ? "" : "\r\n") + LocalizationStrings.CommonStrings.CONTRACTOR_PASSWORD + ": " + stOrder.Tariff.Contractor.ContractorPassword;
			if (!string.IsNullOrEmpty(stOrder.Tariff.Contractor.Description))
				tb_TradeInfo.Text += (tb_TradeInfo.Text.Length == 0 ? "" : "\r\n") + LocalizationStrings.CommonStrings.NOTE + ": " + stOrder.Tariff.Contractor.Description;
			if (!string.IsNullOrEmpty(stOrder.TradeInfo))
				tb_TradeInfo.Text += (tb_TradeInfo.Text.Length == 0 ? "" : "\r\n") + stOrder.TradeInfo;

			// The caret moves to the end and the text is measured with word wrap at the box size.
			// A vertical scrollbar appears only when the text is taller than the box, and
			// ScrollToCaret then brings the last line into view.
			tb_TradeInfo.Select(tb_TradeInfo.Text.Length, 0);
			Size tbNumbersSize = TextRenderer.MeasureText(tb_TradeInfo.Text, tb_TradeInfo.Font, tb_TradeInfo.ClientSize, TextFormatFlags.WordBreak);
			if (tbNumbersSize.Height > tb_TradeInfo.ClientSize.Height)
				tb_TradeInfo.ScrollBars = ScrollBars.Vertical;
			else
				tb_TradeInfo.ScrollBars = ScrollBars.None;
			tb_TradeInfo.ScrollToCaret();

			set_LightFields(_stOrder.ChangeFlag);

			// When a popup handler is set, a callsign matching a driver in card state opens the
			// orders-by-driver popup; otherwise driver info is refreshed for sStaffId.
			if (_PopupOrdersByDriver != null)
			{
				int driverProfileId;
				if (ListStaff.Get().GetDriverIdByCallsignName(CYVADEX_tb_Callsign.Text, stOrder.OfficeId, EnumDriverState.Card, _stOrder, out driverProfileId).Count > 0)
					_PopupOrdersByDriver(CYVADEX_tb_Callsign.Text, stOrder.OfficeId, false, SystemColors.ActiveCaption, "");
				else
					RefreshDriverInfo(sStaffId);
			}

			// The payment tab is refreshed when it is selected. Otherwise it is inserted at index
			// 1 for sold or closed orders if absent, and detached for every other status. Setting
			// Parent to null removes a page from its tab control.
			if (tabControl_Right.SelectedTab == tp_Payment)
			{
				RefreshOrderPay(_stOrder);
			}
			else
				if (_stOrder != null && (_stOrder.Status == EnumOrderStatus.Sold || _stOrder.Status == EnumOrderStatus.Close))
				{
					if (tp_Payment.Parent == null)
						tabControl_Right.TabPages.Insert(1, tp_Payment);
				}
				else
					tp_Payment.Parent = null;

			// History loads only when its tab is selected.
			if (tabControl_Right.SelectedTab == tp_History)
				RefreshOrderHistory(_stOrder);

			// Bad story loads only for flagged orders that have a client phone id or a parent
			// pickup address.
			if (_stOrder.PhoneClient.Id.Length > 0 || _stOrder.AddressFrom.ParentId.Length > 0)
				if (_stOrder.IsBadStory)
					RefreshBadStory(_stOrder.PhoneClient, _stOrder.AddressFrom.ParentId);


			// The order list reloads only when its tab is selected and panel_orders does not hold
			// focus, so the list is not rebuilt while the user is working in it.
			if (tabControl_Left.SelectedTab == tp_OrderList && !panel_orders.ContainsFocus)
				RefreshOrderList(_stOrder.Phone.Number, _stOrder.Phone.Id, _stOrder.OfficeCallId);

			// An order with a callsign and office, or with a shift, labels the tab as driver and
			// puts the auto tab right after it. Otherwise the tab reads as staff and the auto tab
			// is detached.
			if (_stOrder != null)
				if ((_stOrder.CallsignName.Length > 0 && _stOrder.OfficeId.Length > 0) || _stOrder.DriverShiftId.Length > 0)
				{
					tp_DriverInfo.Text = LocalizationStrings.CommonStrings.DRIVER;
					if (tp_Auto.Parent == null)
						tabControl_Right.TabPages.Insert(tabControl_Right.TabPages.IndexOf(tp_DriverInfo) + 1, tp_Auto);
				}
				else
				{
					tp_DriverInfo.Text = LocalizationStrings.CommonStrings.STAFF_ONE;
					tp_Auto.Parent = null;
				}

			// Messages load asynchronously with the current stOrder passed along, and the city
			// panel is refreshed from the order.
			RefreshMessageAsync(_stOrder.Id, "", "", _stOrder.CityId, this.stOrder);
			RefreshCity(_stOrder);

			if (_mode == _ET_MainFormMode.CopyOrder || _mode == _ET_MainFormMode.EditOrder || _mode == _ET_MainFormMode.TakeOrder)
			{
				SetClientPropsLayoutExpanded();
			}
			else
			{
				SetClientPropsLayoutLimited();
			}


			// The map button always gets the plain tooltip first. When the order's shift is still
			// open (no end date) and has a location, the GPS image is shown and the tooltip also
			// mentions the car. On any error the GPS image is set anyway.
			try
			{
				if (_stOrder != null)
				{
					superTooltip1.SetSuperTooltip(buttonX_ShowOrderOnMap, new SuperTooltipInfo("", "", LocalizationStrings.CommonStrings.SHOW_ORDER_ON_MAP, null, null, eTooltipColor.Default));

					buttonX_ShowOrderOnMap.Image = null;
					if (_stOrder.DriverShiftId.Length > 0)
					{
						Bitmap imgGPS = Resources.gps;
						DriverShift _ds = ListDriverShift.Get().Find(_stOrder.DriverShiftId);
						if (_ds != null && _ds.EndDate == null && _ds.Location != null && imgGPS != null)
						{
							buttonX_ShowOrderOnMap.Image = imgGPS;
							superTooltip1.SetSuperTooltip(buttonX_ShowOrderOnMap, new SuperTooltipInfo("", "", LocalizationStrings.CommonStrings.SHOW_ORDER_AND_CAR_ON_MAP, buttonX_ShowOrderOnMap.Image, null, eTooltipColor.Default));
						}
					}
					buttonX_ShowOrderOnMap.Visible = true;
					buttonX_ShowOrderOnMap.Enabled = true;
				}
			}
			catch (Exception ex1)
			{
				Global.Logger.MessageError("<TopInfo::init_forExistOrder> " + ex1.Message + "\n" + ex1.StackTrace);
				buttonX_ShowOrderOnMap.Image = Resources.gps;
			}
		}
		#endregion base
	}
}

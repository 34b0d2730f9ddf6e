/*
 * Loads the data for whichever analyzer report is active. GetData builds the begin and end
 * date-times from the form, creates the request object for the mode in etMode and sends it through
 * Core.Commander.Instance.action with a mode-specific callback. It then blocks on the shared
 * jsonAutoResetEvent for up to DefaultTimeout before going on. Drill-down modes take the clicked
 * summary row from oParam and narrow the range to that row's day, and a few modes rework their
 * list after the wait. Errors raised while requesting are logged rather than rethrown, and the
 * splash and cursor are restored on every exit from the request phase.
 */
using System;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Keys = System.Windows.Forms.Keys;

using DevComponents.DotNetBar.Controls;
using ZedGraph;
using cyvadex.core.Utils;
using Global = cyvadex.core.Utils.Global;
using cyvadex.core.Commands;
using cyvadex.core.Storages;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using CYVADEX.CYVADEXControls;
using CYVADEX.Reports;
using CYVADEX.App;
using CYVADEX.ESTControls;

namespace CYVADEX.UserControls
{
    public partial class UC_Analizer : System.Windows.Forms.UserControl
    {
		#region functions
		#region GetData
		/// <summary>
		/// Returns nothing; results reach the form only through the per-mode list fields. The dates
		/// are read here on every call, even for modes such as InterParamValues, DialPrefix and
		/// DriverCar that never use them, so those modes also need valid date and time entries.
		/// </summary>
		private void GetData()
		{
			// Kept so that the finally block can put back whatever cursor was showing before the
			// wait cursor replaced it.
			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			DateTime BeginDateTime, EndDateTime;
			TimeSpan ts;

			// The StaffPaying mode has its own pair of date pickers and time boxes; every other
			// mode shares mDP_DateBegin, mTB_TimeBegin, mDP_DateEnd and mTB_TimeEnd.
			if (etMode == _ET_AnalizerMode.StaffPaying)
			{
				// A picker value of DateTime.MinValue is treated as no date entered. The time text
				// is parsed as a TimeSpan and added to the picker value, so a midnight date with
				// "08:30" gives 08:30 that day. If either part is missing or unparsable, the
				// method returns before any list is cleared or any request is sent.
				if (cyvaDex_MaskedDatePicker_StaffPaying_Start.Value != DateTime.MinValue && TimeSpan.TryParse(cyvaDex_TextBox_StaffPaying_Start.Text, out ts))
					BeginDateTime = cyvaDex_MaskedDatePicker_StaffPaying_Start.Value.Add(ts);
				else
					return;

				// Same rule for the end of the range: both the date and a parsable time are
				// required, otherwise nothing is requested.
				if (cyvaDex_MaskedDatePicker_StaffPaying_End.Value != DateTime.MinValue && TimeSpan.TryParse(cyvaDex_TextBox_StaffPaying_End.Text, out ts))
					EndDateTime = cyvaDex_MaskedDatePicker_StaffPaying_End.Value.Add(ts);
				else
					return;
			}
			else
			{
				// Shared begin date and time for all modes except StaffPaying, combined the same
				// way as above.
				if (mDP_DateBegin.Value != DateTime.MinValue && TimeSpan.TryParse(mTB_TimeBegin.Text, out ts))
					BeginDateTime = mDP_DateBegin.Value.Add(ts);
				else
					return;

				// Shared end date and time; a blank picker or a bad time string stops the method
				// here.
				if (mDP_DateEnd.Value != DateTime.MinValue && TimeSpan.TryParse(mTB_TimeEnd.Text, out ts))
					EndDateTime = mDP_DateEnd.Value.Add(ts);
				else
					return;
			}

			try
			{
				// The splash stays up until the finally block closes it, including when a case
				// returns early or throws.
				SplasherAction.Show("");

				// A mode with no case here falls through without sending anything, and only the
				// splash and cursor handling still run.
				switch (etMode)
				{
					case _ET_AnalizerMode.ClientPayCount:
						// The list is emptied before the request, so rows from an earlier run are
						// gone even if the request fails or times out.
						listClientPayCount.Clear();

						_JSON_PCGetClientPayCount jdCPC = new _JSON_PCGetClientPayCount();
						jdCPC.DateBegin = BeginDateTime;
						jdCPC.DateEnd = EndDateTime;

						// "as" yields null when nothing is selected, and a null OrganizationId is
						// sent instead of failing.
						cyvadex.core.Data.Organization stOrg1 = this.comboBox_Organization.SelectedItem as cyvadex.core.Data.Organization;
						jdCPC.OrganizationId = stOrg1 == null ? null : stOrg1.Id;

						jdCPC.IsWithStorno = this.checkBoxStorno.Checked;

                        // Country works the same way: no selection sends a null CountryId.
                        cyvadex.core.Data.Country siCountry = this.cbCountry.SelectedItem as cyvadex.core.Data.Country;
                        jdCPC.CountryId = siCountry == null ? null : siCountry.Id;

						JsonCommandResult _cr_cpc;
						// A non-zero return code is negated into the InternalException and the
						// command result is kept with it for the error text logged in the catch
						// below.
						int code_ClientPayCount = Core.Commander.Instance.action(jdCPC, true, _JSON_PCGetClientPayCount_CallBack, out _cr_cpc);
						if (code_ClientPayCount != 0)
							throw new InternalException(-code_ClientPayCount, _cr_cpc);

						// Waits for the shared event or for DefaultTimeout, whichever comes first;
						// the return value is ignored, so a timeout continues as if the reply had
						// arrived.
						jsonAutoResetEvent.WaitOne(DefaultTimeout, false);
						break;

					case _ET_AnalizerMode.ReportPartnerProgram:
						listPartnerProgram.Clear();

						// The combo's index is shifted by 3 before it is sent, so the first entry
						// goes as grouping type 3 and the second as 4; with no selection the index
						// is -1 and 2 is sent.
						int indexGrouping = this.cb_GroupingReportPartnerProgram.SelectedIndex + 3;
						_JSON_PCGetReportPartnerProgram requestParametersRPP = new _JSON_PCGetReportPartnerProgram();
						requestParametersRPP.BeginDate = BeginDateTime;
						requestParametersRPP.EndDate = EndDateTime;
						requestParametersRPP.DateGroupingType = indexGrouping;

						// A direct cast, so an office must be selected: a null SelectedItem throws
						// here and the request ends in the general catch below.
						requestParametersRPP.OfficeCallId = ((cyvadex.core.Data.Office)(this.cbOffices.SelectedItem)).Id;

						requestParametersRPP.Serialize();


						JsonCommandResult _cr_RPP;
						// This request and the other three that pass true as the second argument
						// differ from the rest only in that flag.
						int code_RPP = Core.Commander.Instance.action(requestParametersRPP, true, _json_PCGetReportPartnerProgram_CallBack, out _cr_RPP);
						if (code_RPP != 0)
							throw new InternalException(-code_RPP, _cr_RPP);

						jsonAutoResetEvent.WaitOne(DefaultTimeout, false);		// ожидание ответа с сервера
						break;

					case _ET_AnalizerMode.TopActivityClient:
						listTopActivityClient.Clear();

						// The selected item must be a boxed int. If the cast fails, typically
						// because nothing is selected, focus moves to the combo and the method
						// returns; the finally block still closes the splash and restores the
						// cursor.
						int top;
						try
						{
							top = (int)cbTopCountSelect.SelectedItem;
						}
						catch (Exception)
						{
							cbTopCountSelect.Focus();
							return;
						}

						// Index 0 stands for all organizations, so one request is sent per
						// organization instead of a single combined one.
						if (cbOrganization.SelectedIndex == 0)			//Все организации
						{
							// Starts at 1 to skip the all-organizations entry. Each pass waits for
							// its own reply before sending the next request, so with three real
							// organizations there are three sequential round trips, each able to
							// take up to DefaultTimeout.
							for (int i = 1; i < this.cbOrganization.Items.Count; i++)
							{
								_JSON_PCGetTopClient jdTC = new _JSON_PCGetTopClient();
								jdTC.BeginDate = BeginDateTime;
								jdTC.EndDate = EndDateTime;
								jdTC.Top = top;
								// Organization ids are strings here and are parsed to Int64; a
								// non-numeric id throws and stops the loop, ending in the general
								// catch.
								jdTC.OrganizationId = Int64.Parse(((cyvadex.core.Data.Organization)(this.cbOrganization.Items[i])).Id);


								JsonCommandResult jsonResultTC;
								int code = Core.Commander.Instance.action(jdTC, true, _json_PCGetTopActivityClient_CallBack, out jsonResultTC);
								if (code != 0)
									throw new InternalException(-code, jsonResultTC);

								jsonAutoResetEvent.WaitOne(DefaultTimeout, false);		// ожидание ответа с сервера
							}
						}
						else
						{
							// With a specific organization, index 0 of the office combo means no
							// office filter, so OfficeId is left unset.
							if (cbOffices.SelectedIndex == 0)            //Все филиалы
							{
								_JSON_PCGetTopClient jdTC = new _JSON_PCGetTopClient();
								jdTC.BeginDate = BeginDateTime;
								jdTC.EndDate = EndDateTime;
								jdTC.Top = top;
								jdTC.OrganizationId = Int64.Parse(((cyvadex.core.Data.Organization)(this.cbOrganization.SelectedItem)).Id);

								jdTC.Serialize();

								JsonCommandResult jsonResultTC;
								int code = Core.Commander.Instance.action(jdTC, true, _json_PCGetTopActivityClient_CallBack, out jsonResultTC);
								if (code != 0)
									throw new InternalException(-code, jsonResultTC);

								jsonAutoResetEvent.WaitOne(DefaultTimeout, false);		// ожидание ответа с сервера
							}
							else
							{
								_JSON_PCGetTopClient jdTC = new _JSON_PCGetTopClient();
								jdTC.BeginDate = BeginDateTime;
								jdTC.EndDate = EndDateTime;
								jdTC.Top = top;
								jdTC.OrganizationId = Int64.Parse(((cyvadex.core.Data.Organization)(this.cbOrganization.SelectedItem)).Id);
								// Only this branch sends an OfficeId, narrowing the top list to
								// one office of the chosen organization.
								jdTC.OfficeId = Int64.Parse(((cyvadex.core.Data.Office)(this.cbOffices.SelectedItem)).Id);

								jdTC.Serialize();

								JsonCommandResult jsonResultTC;
								int code = Core.Commander.Instance.action(jdTC, true, _json_PCGetTopActivityClient_CallBack, out jsonResultTC);
								if (code != 0)
									throw new InternalException(-code, jsonResultTC);

								jsonAutoResetEvent.WaitOne(DefaultTimeout, false);		// ожидание ответа с сервера
							}
						}
						break;

					case _ET_AnalizerMode.DriverOrderCount:
						listDriverOrderCount.Clear();

						_JSON_PCGetDriverOrderCount jdDOC = new _JSON_PCGetDriverOrderCount();
						jdDOC.BeginDate = BeginDateTime;
						jdDOC.EndDate = EndDateTime;
						// An empty DriverId or the value "-1" means all drivers, so the field is
						// left unset in those cases.
						if (DriverId.Length > 0 && DriverId != "-1")
							jdDOC.DriverId = DriverId;

						jdDOC.OrganizationId = OrganizationId;

						JsonCommandResult jsonResult;
						// From here on most requests pass false as the second argument, unlike the
						// four modes above that pass true.
						int code_DriverOrderCount = Core.Commander.Instance.action(jdDOC, false, _json_PCGetDriverOrderCount_CallBack, out jsonResult);
						if (code_DriverOrderCount != 0)
							throw new InternalException(-code_DriverOrderCount, jsonResult);

						jsonAutoResetEvent.WaitOne(DefaultTimeout, false);
						// The wait comes first so that the rows are inspected after the reply. If
						// any returned driver is marked dismissed, the staff storage refreshes its
						// fired staff before the report is shown.
						if (listDriverOrderCount.Any(s => s.IsDismissed))
							ListStaff.Get().RefreshFired();
						break;
					case _ET_AnalizerMode.DriverOrder:
						// Drill-down from a DriverOrderCount row: oParam holds that row, and with
						// no row the case sends nothing and leaves listDriverOrder as it was.
						if (oParam != null)
						{
							_ST_DriverOrderCount stDOC = (_ST_DriverOrderCount)oParam;
							// The range is clipped to the row's day and never widened. With a
							// range from day 1 00:00 to day 10 00:00 and a row dated day 5 00:00,
							// the request covers day 5 00:00 to day 6 00:00. With a range of day 5
							// 12:00 to day 5 18:00, the range stays unchanged.
							if (stDOC.Date != null)
							{
								DateTime tempDateTime = stDOC.Date.Value;
								if (tempDateTime > BeginDateTime)
									BeginDateTime = tempDateTime;

								tempDateTime = stDOC.Date.Value.AddDays(1);
								if (tempDateTime < EndDateTime)
									EndDateTime = tempDateTime;
							}

							// Cleared only after the row check, so a call with no oParam keeps the
							// previous detail rows.
							listDriverOrder.Clear();

							_JSON_PCGetDriverOrder jdDO = new _JSON_PCGetDriverOrder();
							jdDO.BeginDate = BeginDateTime;
							jdDO.EndDate = EndDateTime;

							// Empty ids on the summary row mean no filter, so only non-empty
							// values are copied into the request.
							if (stDOC.DriverId.Length > 0)
								jdDO.DriverId = stDOC.DriverId;

							if (stDOC.ServiceId.Length > 0)
								jdDO.ServiceId = stDOC.ServiceId;

							// OrganizationId is the control-level field, not a value from the row.
							if (OrganizationId.Length > 0)
								jdDO.OrganizationId = OrganizationId;

							// Each non-zero count on the summary row switches on its own Only
							// flag. A row with both barter and buy orders sets both OnlyBarter and
							// OnlyBuy in the same request.
							if (stDOC.BarterOrderCount != 0)
								jdDO.OnlyBarter = 1;

							if (stDOC.BuyOrderCount != 0)
								jdDO.OnlyBuy = 1;

							if (stDOC.InterCityOrderCount != 0)
								jdDO.OnlyIntercity = 1;

							JsonCommandResult jsonResultDO;
							int code_DriverOrder = Core.Commander.Instance.action(jdDO, false, _json_PCGetDriverOrder_CallBack, out jsonResultDO);
							if (code_DriverOrder != 0)
								throw new InternalException(-code_DriverOrder, jsonResultDO);

							jsonAutoResetEvent.WaitOne(DefaultTimeout, false);
						}
						break;

					case _ET_AnalizerMode.OrgSellOrderCount:
						// Summary of sell orders per organization and service; an empty
						// OrganizationId sends no organization filter.
						listOrgSellOrderCount.Clear();

						_JSON_PCGetSellOrderCount jdOServicesCount = new _JSON_PCGetSellOrderCount();
						jdOServicesCount.BeginDate = BeginDateTime;
						jdOServicesCount.EndDate = EndDateTime;

						if (OrganizationId.Length > 0)
							jdOServicesCount.OrganizationId = OrganizationId;

						JsonCommandResult jgsonResultOServicesCount;
						int code_OServicesCount = Core.Commander.Instance.action(jdOServicesCount, false, _json_PCGetSellOrderCount_CallBack, out jgsonResultOServicesCount);
						if (code_OServicesCount != 0)
							throw new InternalException(-code_OServicesCount, jgsonResultOServicesCount);

						jsonAutoResetEvent.WaitOne(DefaultTimeout, false);
						break;

					case _ET_AnalizerMode.OrgSellOrder:
						// Drill-down from an OrgSellOrderCount row, with the same day clipping and
						// empty-id rules as DriverOrder.
						if (oParam != null)
						{
							_ST_SellOrderCount stOServicesCount = (_ST_SellOrderCount)oParam;
							if (stOServicesCount.Date != null)
							{
								DateTime tempDateTime = stOServicesCount.Date.Value;
								if (tempDateTime > BeginDateTime)
									BeginDateTime = tempDateTime;

								tempDateTime = stOServicesCount.Date.Value.AddDays(1);
								if (tempDateTime < EndDateTime)
									EndDateTime = tempDateTime;
							}

							listOrgSellOrder.Clear();

							_JSON_PCGetSellOrder jdOSO = new _JSON_PCGetSellOrder();
							jdOSO.BeginDate = BeginDateTime;
							jdOSO.EndDate = EndDateTime;

							// The buyer organization comes from the clicked row, while
							// OrganizationId stays the control-level seller filter.
							if (stOServicesCount.OrganizationBuyerId.Length > 0)
								jdOSO.OrganizationBuyerId = stOServicesCount.OrganizationBuyerId;

							if (stOServicesCount.ServiceId.Length > 0)
								jdOSO.ServiceId = stOServicesCount.ServiceId;

							if (OrganizationId.Length > 0)
								jdOSO.OrganizationId = OrganizationId;

							JsonCommandResult jsonResultOSO;
							int code_OSO = Core.Commander.Instance.action(jdOSO, false, _json_PCGetSellOrder_CallBack, out jsonResultOSO);
							if (code_OSO != 0)
								throw new InternalException(-code_OSO, jsonResultOSO);

							jsonAutoResetEvent.WaitOne(DefaultTimeout, false);
						}
						break;

					case _ET_AnalizerMode.OrgBuyOrderCount:
						// Buy-side counterpart of OrgSellOrderCount, filtered only by the
						// control-level OrganizationId when it is not empty.
						listOrgBuyOrderCount.Clear();

						_JSON_PCGetBuyOrderCount jdOPCount = new _JSON_PCGetBuyOrderCount();
						jdOPCount.BeginDate = BeginDateTime;
						jdOPCount.EndDate = EndDateTime;

						if (OrganizationId.Length > 0)
							jdOPCount.OrganizationId = OrganizationId;

						JsonCommandResult jsonResultOPCount;
						int code_OPCount = Core.Commander.Instance.action(jdOPCount, false, _json_PCGetBuyOrderCount_CallBack, out jsonResultOPCount);
						if (code_OPCount != 0)
							throw new InternalException(-code_OPCount, jsonResultOPCount);

						jsonAutoResetEvent.WaitOne(DefaultTimeout, false);
						break;

					case _ET_AnalizerMode.OrgBuyOrder:
						// Drill-down from an OrgBuyOrderCount row; the row's seller and service
						// narrow the request when they are not empty.
						if (oParam != null)
						{
							_ST_BuyOrderCount stOPCount = (_ST_BuyOrderCount)oParam;
							if (stOPCount.Date != null)
							{
								DateTime tempDateTime = stOPCount.Date.Value;
								if (tempDateTime > BeginDateTime)
									BeginDateTime = tempDateTime;

								tempDateTime = stOPCount.Date.Value.AddDays(1);
								if (tempDateTime < EndDateTime)
									EndDateTime = tempDateTime;
							}

							listBuyOrder.Clear();

							_JSON_PCGetBuyOrder jdOP = new _JSON_PCGetBuyOrder();
							jdOP.BeginDate = BeginDateTime;
							jdOP.EndDate = EndDateTime;

							if (stOPCount.OrganizationSellerId.Length > 0)
								jdOP.OrganizationSellerId = stOPCount.OrganizationSellerId;

							if (stOPCount.ServiceId.Length > 0)
								jdOP.ServiceId = stOPCount.ServiceId;

							if (OrganizationId.Length > 0)
								jdOP.OrganizationId = OrganizationId;

							JsonCommandResult jsonResultOP;
							int code_OP = Core.Commander.Instance.action(jdOP, false, _json_PCGetBuyOrder_CallBack, out jsonResultOP);
							if (code_OP != 0)
								throw new InternalException(-code_OP, jsonResultOP);

							jsonAutoResetEvent.WaitOne(DefaultTimeout, false);
						}
						break;
					// Reuses the OrgBuyOrderCount row type but asks for buy orders in the
					// unset-driver category, and also passes the row's DriverId when present.
					case _ET_AnalizerMode.OrgBuyUnsetDriver:
						if (oParam != null)
						{
							_ST_BuyOrderCount stOPCount = (_ST_BuyOrderCount)oParam;
							if (stOPCount.Date != null)
							{
								DateTime tempDateTime = stOPCount.Date.Value;
								if (tempDateTime > BeginDateTime)
									BeginDateTime = tempDateTime;

								tempDateTime = stOPCount.Date.Value.AddDays(1);
								if (tempDateTime < EndDateTime)
									EndDateTime = tempDateTime;
							}

							listBuyOrderUnsetDriver.Clear();

							_JSON_PCGetBuyOrderUnsetDriver jdOP = new _JSON_PCGetBuyOrderUnsetDriver();
							jdOP.BeginDate = BeginDateTime;
							jdOP.EndDate = EndDateTime;

							if (stOPCount.OrganizationSellerId.Length > 0)
								jdOP.OrganizationSellerId = stOPCount.OrganizationSellerId;

							if (stOPCount.ServiceId.Length > 0)
								jdOP.ServiceId = stOPCount.ServiceId;

							if (stOPCount.DriverId.Length > 0)
								jdOP.DriverId = stOPCount.DriverId;

							if (OrganizationId.Length > 0)
								jdOP.OrganizationId = OrganizationId;

							JsonCommandResult jsonResultOP;
							int code_OP = Core.Commander.Instance.action(jdOP, false, _json_PCGetBuyOrderUnsetDriver_CallBack, out jsonResultOP);
							if (code_OP != 0)
								throw new InternalException(-code_OP, jsonResultOP);

							jsonAutoResetEvent.WaitOne(DefaultTimeout, false);
						}
						break;

					// Same row type again, for cancelled buy orders, with the same date clipping
					// and optional seller, service and driver filters.
					case _ET_AnalizerMode.OrgBuyCancelOrder:
						if (oParam != null)
						{
							_ST_BuyOrderCount stCOPCount = (_ST_BuyOrderCount)oParam;
							if (stCOPCount.Date != null)
							{
								DateTime tempDateTime = stCOPCount.Date.Value;
								if (tempDateTime > BeginDateTime)
									BeginDateTime = tempDateTime;

								tempDateTime = stCOPCount.Date.Value.AddDays(1);
								if (tempDateTime < EndDateTime)
									EndDateTime = tempDateTime;
							}

							listBuyCancelOrder.Clear();

							_JSON_PCGetBuyCancelOrder jdCOP = new _JSON_PCGetBuyCancelOrder();
							jdCOP.BeginDate = BeginDateTime;
							jdCOP.EndDate = EndDateTime;

							if (stCOPCount.OrganizationSellerId.Length > 0)
								jdCOP.OrganizationSellerId = stCOPCount.OrganizationSellerId;

							if (stCOPCount.ServiceId.Length > 0)
								jdCOP.ServiceId = stCOPCount.ServiceId;

							if (stCOPCount.DriverId.Length > 0)
								jdCOP.DriverId = stCOPCount.DriverId;

							if (OrganizationId.Length > 0)
								jdCOP.OrganizationId = OrganizationId;

							JsonCommandResult jsonResultCOP;
							int code_CPacket = Core.Commander.Instance.action(jdCOP, false, _json_PCGetBuyCancelOrder_CallBack, out jsonResultCOP);
							if (code_CPacket != 0)
								throw new InternalException(-code_CPacket, jsonResultCOP);

							jsonAutoResetEvent.WaitOne(DefaultTimeout, false);
						}
						break;


					// Two separate organization filters are sent: OrganizationId goes as
					// OrganizationId and OrganizationOwnerId goes as OrderOrganizationId, each
					// only when it is not empty.
					case _ET_AnalizerMode.DispatcherAction:
						listDispatcherAction.Clear();

						_JSON_PCGetDispatcherAction jdDA = new _JSON_PCGetDispatcherAction();
						jdDA.BeginDate = BeginDateTime;
						jdDA.EndDate = EndDateTime;

						if (OrganizationId.Length > 0)
							jdDA.OrganizationId = OrganizationId;
						if (OrganizationOwnerId.Length > 0)
							jdDA.OrderOrganizationId = OrganizationOwnerId;

						JsonCommandResult jsonResultDA;
						int code_DispatcherAction = Core.Commander.Instance.action(jdDA, false, _json_PCGetDispatcherAction_CallBack, out jsonResultDA);
						if (code_DispatcherAction != 0)
							throw new InternalException(-code_DispatcherAction, jsonResultDA);

						jsonAutoResetEvent.WaitOne(DefaultTimeout, false);
						break;

                    // Unlike the other typed requests, this one takes its dates as "yyyy-MM-dd
                    // HH:mm:ss" strings and sends OrganizationId even when it is empty.
                    case _ET_AnalizerMode.CallStat:
                        listReportCallStatAgg.Clear();

                        JsonCommandResult jsonResultCallStat;
                        PCGetReportCallStatAgg requestCallStat = new PCGetReportCallStatAgg()
                        {
                            OrganizationId  = this.OrganizationId,
                            BeginDate       = BeginDateTime.ToString("yyyy-MM-dd HH:mm:ss"),
                            EndDate         = EndDateTime.ToString("yyyy-MM-dd HH:mm:ss")
                        };
                        requestCallStat.Serialize();
                        // Unlike the other server-backed modes, this branch returns without
                        // waiting on jsonAutoResetEvent, so the method can finish before the reply
                        // is processed.
                        int code_CallStat = Core.Commander.Instance.action(requestCallStat, true, PCGetReporttCallStatAgg_CallBack, out jsonResultCallStat);
                        if (code_CallStat != 0)
                            throw new InternalException(-code_CallStat, jsonResultCallStat);
                        break;

                    case _ET_AnalizerMode.StaffPaying:
						// Uses the StaffPaying pickers read at the top of the method;
						// OrganizationId is sent even when empty.
						listStaffPaying.Clear();

						_JSON_PCGetStaffPaying jdSP = new _JSON_PCGetStaffPaying();
						jdSP.BeginDate = BeginDateTime;
						jdSP.EndDate = EndDateTime;
						jdSP.OrganizationId = OrganizationId;

						JsonCommandResult jsonResultSP;
						int code_StaffPaying = Core.Commander.Instance.action(jdSP, false, _json_PCGetStaffPaying_CallBack, out jsonResultSP);
						if (code_StaffPaying != 0)
							throw new InternalException(-code_StaffPaying, jsonResultSP);

						jsonAutoResetEvent.WaitOne(DefaultTimeout, false);
						break;
					case _ET_AnalizerMode.DriverBarterOrderCount:
						// Barter order counts per driver, filtered by the control-level
						// organization when it is set.
						listDriverBarterOrderCount.Clear();

						_JSON_PCGetDriverBarterCount jdDBOC = new _JSON_PCGetDriverBarterCount();
						jdDBOC.BeginDate = BeginDateTime;
						jdDBOC.EndDate = EndDateTime;

						if (OrganizationId.Length > 0)
							jdDBOC.OrganizationId = OrganizationId;

						JsonCommandResult jsonResultDBOC;
						int code_DriverBarterOrderCount = Core.Commander.Instance.action(jdDBOC, false, _json_PCGetDriverBarterCount_CallBack, out jsonResultDBOC);
						if (code_DriverBarterOrderCount != 0)
							throw new InternalException(-code_DriverBarterOrderCount, jsonResultDBOC);

						jsonAutoResetEvent.WaitOne(DefaultTimeout, false);
						break;
					// Drill-down from a DriverBarterOrderCount row: day clipping as in
					// DriverOrder, then only the row's driver and the control organization are
					// passed on.
					case _ET_AnalizerMode.DriverBarterOrder:
						if (oParam != null)
						{
							_ST_DriverBarterOrderCount stBDOC = (_ST_DriverBarterOrderCount)oParam;
							if (stBDOC.Date != null)
							{
								DateTime tempDateTime = stBDOC.Date.Value;
								if (tempDateTime > BeginDateTime)
									BeginDateTime = tempDateTime;

								tempDateTime = stBDOC.Date.Value.AddDays(1);
								if (tempDateTime < EndDateTime)
									EndDateTime = tempDateTime;
							}

							listDriverBarterOrder.Clear();

							_JSON_PCGetDriverBarterOrder stBDO = new _JSON_PCGetDriverBarterOrder();
							stBDO.BeginDate = BeginDateTime;
							stBDO.EndDate = EndDateTime;

							if (stBDOC.DriverId.Length > 0)
								stBDO.DriverId = stBDOC.DriverId;

							if (OrganizationId.Length > 0)
								stBDO.OrganizationId = OrganizationId;

							JsonCommandResult jsonResultSDO;
							int code_SDO = Core.Commander.Instance.action(stBDO, false, _json_PCGetDriverBarterOrder_CallBack, out jsonResultSDO);
							if (code_SDO != 0)
								throw new InternalException(-code_SDO, jsonResultSDO);

							jsonAutoResetEvent.WaitOne(DefaultTimeout, false);
						}
						break;

					case _ET_AnalizerMode.ContractorOrderCount:
						// Contractor summary for the range, optionally filtered by organization.
						listContractorOrderCount.Clear();

						_JSON_PCGetContractorCount jdCOC = new _JSON_PCGetContractorCount();
						jdCOC.BeginDate = BeginDateTime;
						jdCOC.EndDate = EndDateTime;

						if (OrganizationId.Length > 0)
							jdCOC.OrganizationId = OrganizationId;

						jdCOC.Serialize();

						JsonCommandResult jsonResultCOC;
						int code_COC = Core.Commander.Instance.action(jdCOC, false, _json_PCGetContractorCount_CallBack, out jsonResultCOC);
						if (code_COC != 0)
							throw new InternalException(-code_COC, jsonResultCOC);

						jsonAutoResetEvent.WaitOne(DefaultTimeout, false);
						break;

					case _ET_AnalizerMode.ContractorOrder:
						// Drill-down from a ContractorOrderCount row; the row's ContractorId
						// narrows the request when it is not empty.
						if (oParam != null)
						{
							_ST_ContractorOrderCount stCOC = (_ST_ContractorOrderCount)oParam;
							if (stCOC.Date != null)
							{
								DateTime tempDateTime = stCOC.Date.Value;
								if (tempDateTime > BeginDateTime)
									BeginDateTime = tempDateTime;

								tempDateTime = stCOC.Date.Value.AddDays(1);
								if (tempDateTime < EndDateTime)
									EndDateTime = tempDateTime;
							}

							listContractorOrder.Clear();

							_JSON_PCGetContractorOrder jdCOrd = new _JSON_PCGetContractorOrder();
							jdCOrd.BeginDate = BeginDateTime;
							jdCOrd.EndDate = EndDateTime;

							if (stCOC.ContractorId.Length > 0)
								jdCOrd.ContractorId = stCOC.ContractorId;

							if (OrganizationId.Length > 0)
								jdCOrd.OrganizationId = OrganizationId;

							jdCOrd.Serialize();

							JsonCommandResult jsonResultCO;
							int code_CO = Core.Commander.Instance.action(jdCOrd, false, _json_PCGetContractorOrder_CallBack, out jsonResultCO);
							if (code_CO != 0)
								throw new InternalException(-code_CO, jsonResultCO);

							jsonAutoResetEvent.WaitOne(DefaultTimeout, false);
						}
						break;

					case _ET_AnalizerMode.OrgMultiCashPayStaff:
						listOrgMultiCashPayStaff.Clear();

						// This case has its own catch, so any failure here, including a server
						// error code, is written to the console only and never reaches the log
						// below.
						try
						{
							_JSON_PCGetMulticashPayStaff jdMC = new _JSON_PCGetMulticashPayStaff();
							jdMC.BeginDate = BeginDateTime;
							jdMC.EndDate = EndDateTime;
							jdMC.DateIsTimeOfPay = checkBox_IsTimeOfPay.Checked;
							// A direct cast of the selected item; an entry whose Id is empty sends
							// no multicash organization filter.
							if (((_ST_MulticashOrg)comboBox_MulticashOrg.SelectedItem).Id.Length != 0)
								jdMC.MulticashOrgId = ((_ST_MulticashOrg)comboBox_MulticashOrg.SelectedItem).Id;
							// The organization comes from the current office, not from the
							// OrganizationId field that other modes use.
							jdMC.OrganizationId = ListOffice.CurrentOffice.OrganizationId;

							JsonCommandResult _cr_jdMC;
							int code_PCAIF = Core.Commander.Instance.action(jdMC, false, _json_PCGetMulticashPayStaff_CallBack, out _cr_jdMC);
							if (code_PCAIF != 0)
								throw new InternalException(-code_PCAIF, _cr_jdMC);

							jsonAutoResetEvent.WaitOne(DefaultTimeout, false);
						}
						catch (Exception ex)
						{
							Console.WriteLine("CYVADEX.Report.UC_Analizer::GetData::4[" + ex.Message + "]");
						}
						break;

					case _ET_AnalizerMode.OrgMultiCashPay:
						// Drill-down from an OrgMultiCashPayStaff row, with day clipping as above
						// and its own console-only catch.
						if (oParam != null)
						{
							_ST_MultiCashPayStaff stMCD = (_ST_MultiCashPayStaff)oParam;
							if (stMCD.Date != null)
							{
								DateTime tempDateTime = stMCD.Date.Value;
								if (tempDateTime > BeginDateTime)
									BeginDateTime = tempDateTime;

								tempDateTime = stMCD.Date.Value.AddDays(1);
								if (tempDateTime < EndDateTime)
									EndDateTime = tempDateTime;
							}

							listOrgMultiCashPay.Clear();

							try
							{
								_JSON_PCGetMulticashPay jdStaff = new _JSON_PCGetMulticashPay();
								jdStaff.BeginDate = BeginDateTime;
								jdStaff.EndDate = EndDateTime;
								// An AccountId of 0 means no account filter; otherwise the number
								// is sent as a string.
								if (stMCD.AccountId != 0)
									jdStaff.AccountId = stMCD.AccountId.ToString();
								jdStaff.DateIsTimeOfPay = checkBox_IsTimeOfPay.Checked;
								if (((_ST_MulticashOrg)comboBox_MulticashOrg.SelectedItem).Id.Length != 0)
									jdStaff.MulticashOrgId = ((_ST_MulticashOrg)comboBox_MulticashOrg.SelectedItem).Id;
								// The organization here is taken from the clicked row, not from
								// the current office as in the summary case.
								if (stMCD.OrganizationId.Length > 0)
									jdStaff.OrganizationId = stMCD.OrganizationId;

								JsonCommandResult _cr_jdStaff;
								int code_PCAtT = Core.Commander.Instance.action(jdStaff, false, _json_PCGetMulticashPay_CallBack, out _cr_jdStaff);
								if (code_PCAtT != 0)
									throw new InternalException(-code_PCAtT, _cr_jdStaff);

								jsonAutoResetEvent.WaitOne(DefaultTimeout, false);
							}
							catch (Exception ex)
							{
								Console.WriteLine("CYVADEX.Report.UC_Analizer::GetData::5[" + ex.Message + "]");
							}
						}
						break;

					case _ET_AnalizerMode.OrderCount:
						listOrderCount.Clear();

						// Builds a comma-separated status list from the two checkboxes: both
						// checked gives "99,100", one gives just that code, none gives an empty
						// string and no status filter.
						string listOrderStatus = "";
						listOrderStatus += cyvaDex_CheckBox_OrderStatus99.Checked ? "99" : "";
						listOrderStatus += cyvaDex_CheckBox_OrderStatus100.Checked ? (listOrderStatus.Length == 0 ? "" : ",") + "100" : "";

						string listServices = "";
						// Exact type checks are used, so only EST_CheckBox controls whose Tag is
						// exactly a Service count; subclasses of either are skipped. Checked
						// services become a comma list of ids such as "3,7".
						foreach (Control item in groupPanel_Service.Controls)
						{
							if (item.GetType() == typeof(EST_CheckBox) && ((EST_CheckBox)item).Checked && item.Tag != null && item.Tag.GetType() == typeof(cyvadex.core.Data.Service))
							{
								cyvadex.core.Data.Service stS = (cyvadex.core.Data.Service)item.Tag;
								listServices += (listServices.Length == 0 ? "" : ",") + stS.Id;
							}
						}

						string listOfficeCalls = "";
						// The same scan over call offices; the ids feed OfficeCallIdStr.
						foreach (Control item in groupPanel_OfficeCall.Controls)
						{
							if (item.GetType() == typeof(EST_CheckBox) && ((EST_CheckBox)item).Checked && item.Tag != null && item.Tag.GetType() == typeof(cyvadex.core.Data.Office))
							{
								cyvadex.core.Data.Office stO = (cyvadex.core.Data.Office)item.Tag;
								listOfficeCalls += (listOfficeCalls.Length == 0 ? "" : ",") + stO.Id;
							}
						}

						string listDriverOffices = "";
						// A second office scan, on the driver-office panel, feeding
						// DriverOfficeIdStr.
						foreach (Control item in groupPanel_Office.Controls)
						{
							if (item.GetType() == typeof(EST_CheckBox) && ((EST_CheckBox)item).Checked && item.Tag != null && item.Tag.GetType() == typeof(cyvadex.core.Data.Office))
							{
								cyvadex.core.Data.Office stO = (cyvadex.core.Data.Office)item.Tag;
								listDriverOffices += (listDriverOffices.Length == 0 ? "" : ",") + stO.Id;
							}
						}

                        string listOrg = "";
                        // This panel holds CheckBoxX controls rather than EST_CheckBox, and any
                        // number of checked organizations are joined.
                        foreach (Control item in groupPanel_Organization.Controls)
                        {
                            if (item.GetType() == typeof(CheckBoxX) && ((CheckBoxX)item).Checked && item.Tag != null && item.Tag.GetType() == typeof(cyvadex.core.Data.Organization))
                            {
                                cyvadex.core.Data.Organization stO = (cyvadex.core.Data.Organization)item.Tag;
                                listOrg += (listOrg.Length == 0 ? "" : ",") + stO.Id;
                            }
                        }

                        string listOS = "";
						// Order sources are stored as string tags and joined as they are.
						foreach (Control item in groupPanel_OrderSource.Controls)
						{
							if (item.GetType() == typeof(EST_CheckBox) && ((EST_CheckBox)item).Checked && item.Tag != null && item.Tag.GetType() == typeof(string))
							{
								listOS += (listOS.Length == 0 ? "" : ",") + (string)item.Tag;
							}
						}

						PCGetCommonOrderCount jdCO = new PCGetCommonOrderCount();
						jdCO.BeginDate = BeginDateTime;
						jdCO.EndDate = EndDateTime;
						// Hour, day, week and month map to 1 to 4; with no radio button checked,
						// hourly (1) is sent.
						jdCO.PeriodBinWidth = this.radioButton_PeriodBinWidth_Hour.Checked ? 1 : this.radioButton_PeriodBinWidth_Day.Checked ? 2 : this.radioButton_PeriodBinWidth_Week.Checked ? 3 : this.radioButton_PeriodBinWidth_Month.Checked ? 4 : 1;
						CYVADEX.Reports.GroupTypeOrderCount stGTOC = this.cbGroupOrderCount.SelectedItem as CYVADEX.Reports.GroupTypeOrderCount;
						// Falls back to group 1 when no grouping item is selected.
						jdCO.GroupId = (stGTOC == null ? 1 : stGTOC.GroupId);
						// One bit per trade checkbox: the first gives 1, the second 2 and the
						// third 4, so all three checked gives 7 and none gives 0.
						jdCO.TradeStatusBitmask = (cyvaDex_CheckBox_TradeStatus1.Checked ? (1 << 0) : 0) | (cyvaDex_CheckBox_TradeStatus2.Checked ? (1 << 1) : 0) | (cyvaDex_CheckBox_TradeStatus4.Checked ? (1 << 2) : 0);
						// The bit order differs from the checkbox order: PDAStatus1 is bit 0 (1),
						// PDAStatus2 is bit 1 (2) and PDAStatusNone is bit 2 (4).
						jdCO.PDAStatusBitmask = (cyvaDex_CheckBox_PDAStatusNone.Checked ? (1 << 2) : 0) | (cyvaDex_CheckBox_PDAStatus1.Checked ? (1 << 0) : 0) | (cyvaDex_CheckBox_PDAStatus2.Checked ? (1 << 1) : 0);
						if (listOrderStatus.Length > 0)
							jdCO.OrderStatusStr = listOrderStatus;
						if (listServices.Length > 0)
							jdCO.ServiceStr = listServices;
						// The raw combo index is sent, so with no selection -1 goes to the server.
						jdCO.FilterDate = comboBox_OrderCountFilterDate.SelectedIndex;
						if (listOfficeCalls.Length > 0)
							jdCO.OfficeCallIdStr = listOfficeCalls;
                        jdCO.NewClientBitmask = (cyvaDex_CheckBox_NewClient1.Checked ? (1 << 0) : 0) | (cyvaDex_CheckBox_NewClient2.Checked ? (1 << 1) : 0);

                        if (listDriverOffices.Length > 0)
							jdCO.DriverOfficeIdStr = listDriverOffices;
						// Always enabled, even when no order source is checked and OrderSourceStr
						// is left unset.
						jdCO.OrderSourceEnable = true;
						if (listOS.Length > 0)
							jdCO.OrderSourceStr = listOS;
                        // Unlike other modes, OrganizationId here is a comma list of every checked
                        // organization and is left unset when none are checked.
                        if (listOrg.Length > 0)
                            jdCO.OrganizationId = listOrg;

                        JsonCommandResult jsonResultCO_CO;
						int code_CO_CO = Core.Commander.Instance.action(jdCO, false, _json_PCGetCommonOrderCount_CallBack, out jsonResultCO_CO);
						if (code_CO_CO != 0)
							throw new InternalException(-code_CO_CO, jsonResultCO_CO);

						jsonAutoResetEvent.WaitOne(DefaultTimeout, false);
						break;

					case _ET_AnalizerMode.InexPayCount:
						listInexPayCount.Clear();

						String _s_OrganizationId = "";
						// Only the first checked organization is used; the loop breaks on the
						// first match and the id stays empty when none is checked.
						foreach (Control _c_Items in this.groupPanel_InexPay_Organization.Controls)
						{
							if (_c_Items.GetType() == typeof(CheckBoxX) && ((CheckBoxX)_c_Items).Checked && _c_Items.Tag != null && _c_Items.Tag.GetType() == typeof(Organization))
							{
								_s_OrganizationId = ((Organization)_c_Items.Tag).Id;

								break;
							}
						}

						int _i_InexReportTypeId = 0;
						// Likewise only the first checked report type is taken; 0 means none and
						// is not sent.
						foreach (Control _c_Items in this.groupPanel_InexPay_ReportType.Controls)
						{
							if (_c_Items.GetType() == typeof(CheckBoxX) && ((CheckBoxX)_c_Items).Checked && _c_Items.Tag != null && _c_Items.Tag.GetType() == typeof(_ST_InexReportType))
							{
								_i_InexReportTypeId = ((_ST_InexReportType)_c_Items.Tag).Id;

								break;
							}
						}

						_JSON_PCGetInexPayCount jdIP = new _JSON_PCGetInexPayCount();

						jdIP.BeginDate = BeginDateTime;
						jdIP.EndDate = EndDateTime;
						jdIP.OrganizationId = _s_OrganizationId;
						if (_i_InexReportTypeId != 0)
							jdIP.InexReportTypeId = _i_InexReportTypeId;

						// The fallback with no radio button checked is month (4), not hour as in
						// the order-count and auto-assign modes.
						jdIP.PeriodBinWidth = this.radioButton_InexPayCount_PeriodBinWidth_Hour.Checked ? 1 : this.radioButton_InexPayCount_PeriodBinWidth_Day.Checked ? 2 : this.radioButton_InexPayCount_PeriodBinWidth_Week.Checked ? 3 : this.radioButton_InexPayCount_PeriodBinWidth_Month.Checked ? 4 : 4;

						JsonCommandResult _jrIPC;
						int codeIPC = Core.Commander.Instance.action(jdIP, false, _json_PCGetInexPayCount_CallBack, out _jrIPC);
						if (codeIPC != 0)
							throw new InternalException(-codeIPC, _jrIPC);

						jsonAutoResetEvent.WaitOne(DefaultTimeout, false);

						// Runs after the wait on the returned rows: a row whose office belongs to
						// a different organization than the one requested has its OfficeId
						// cleared, while rows with no Office are left alone.
						foreach (_ST_InexPayCount item in listInexPayCount)
							if (item.Office != null && item.Office.OrganizationId != _s_OrganizationId)
								item.OfficeId = "";

						break;

					case _ET_AnalizerMode.DriverCar:
						// Sent with no parameters at all; the date range read above is not used.
						listDriverCar.Clear();

						_JSON_PCGetDriverCar jdDC = new _JSON_PCGetDriverCar();
						JsonCommandResult _cr_jdDC;
						int code_jdDC = Core.Commander.Instance.action(jdDC, false, _json_PCGetDriverCar_CallBack, out _cr_jdDC);
						if (code_jdDC != 0)
							throw new InternalException(-code_jdDC, _cr_jdDC);

						jsonAutoResetEvent.WaitOne(DefaultTimeout, false);         // ожидание ответа с сервера
						break;

					case _ET_AnalizerMode.InterParamValues:
						// Only refreshes the trade parameter storage; no list is cleared and no
						// wait takes place.
						ListOrgTradeParameters.RefreshList();
						break;

					case _ET_AnalizerMode.Driver:

						// Driver list request with no parameters, waited on like the other server
						// calls.
						listDriver.Clear();

						_JSON_PCGetDrivers jdD = new _JSON_PCGetDrivers();
						JsonCommandResult jD;
						int _code_jdD = Core.Commander.Instance.action(jdD, false, _json_PCGetDrivers_CallBack, out jD);
						if (_code_jdD != 0)
							throw new InternalException(-_code_jdD, jD);

						jsonAutoResetEvent.WaitOne(DefaultTimeout, false);         // ожидание ответа с сервера
						break;

					case _ET_AnalizerMode.AutoassignOffersByOrganization:
						// Requests auto-assign offers for the control-level organization over the
						// date range.
						listAutosetDriversByOrg.Clear();

						PCGetAutoassignOffersByOrganization jcAssignOffer = new PCGetAutoassignOffersByOrganization();
						jcAssignOffer.OrganizationId = OrganizationId;
						jcAssignOffer.BeginDate = BeginDateTime;
						jcAssignOffer.EndDate = EndDateTime;

						JsonCommandResult jsonResultAssignOffersByOrg;
						int code_jsonResultAssingOffersByOrg = Core.Commander.Instance.action(jcAssignOffer, false, _json_PCGetAutosetDriversByOrg_CallBack, out jsonResultAssignOffersByOrg);
						if (code_jsonResultAssingOffersByOrg != 0)
							throw new InternalException(-code_jsonResultAssingOffersByOrg, jsonResultAssignOffersByOrg);

						jsonAutoResetEvent.WaitOne(DefaultTimeout, false);         // ожидание ответа с сервера
						break;
					case _ET_AnalizerMode.AutoassignOffersByDriver:
                        // When arriving from an AutoassignOffersByOrganization row, the driver is
                        // copied into DriverId and oParam is cleared, so a later refresh reuses
                        // the same driver without the row.
                        if (this.oParam is AutoassignOfferByOrganization)
                        {
                            DriverId = (this.oParam as AutoassignOfferByOrganization).DriverId;
                            oParam = null;
                        }

                        listAutosetDriversByDriver.Clear();

						// With no driver known, the list stays empty and nothing is sent.
						if (!String.IsNullOrEmpty(DriverId))
						{
							PCGetAutoassignOffersByDriver jcAssignOffer2 = new PCGetAutoassignOffersByDriver();
							jcAssignOffer2.DriverId = DriverId;
							jcAssignOffer2.BeginDate = BeginDateTime;
							jcAssignOffer2.EndDate = EndDateTime;

							JsonCommandResult jsonResultAssignOffersByDriver;
							int code_jsonResultAssignOffersByDriver = Core.Commander.Instance.action(jcAssignOffer2, false, _json_PCGetAutosetDriversByDriver_CallBack, out jsonResultAssignOffersByDriver);
							if (code_jsonResultAssignOffersByDriver != 0)
								throw new InternalException(-code_jsonResultAssignOffersByDriver, jsonResultAssignOffersByDriver);

							jsonAutoResetEvent.WaitOne(DefaultTimeout, false);         // ожидание ответа с сервера
						}
						break;

					case _ET_AnalizerMode.DialPrefix:
						// Built locally from cached storages with no server call and no wait.
						listDialPrefix.Clear();
						foreach (var item in cyvadex.core.Storages.ListOffice.Get())
						{
							// Only call offices contribute a row; names fall back to empty strings
							// when the city or organization is missing.
							if (item.IsCallOffice)
							{
								listDialPrefix.Add(new CYVADEX.Reports.DialPrefix { CityName = item.City == null ? "" : item.City.CityName, OrganizationName = item.Organization == null ? "" : item.Organization.Name, CallOfficeName = item.Name, PrefixType = "calloffice", Prefix = item.PhonePrefixWithoutAsterisk });
							}
						}
						// Each organization configuration value found under this key with a
						// non-empty value becomes one prefix row; the same pattern repeats for the
						// next two keys with their own PrefixType labels.
						foreach (OrgConfParam item in cyvadex.core.Storages.ListOrgConfParam.Get().GetByConfig(4, "1102", null))
						{
							if (!string.IsNullOrEmpty(item.ConfigValue))
							{
								listDialPrefix.Add(new CYVADEX.Reports.DialPrefix { CityName = item.Organization == null || item.Organization.City == null ? "" : item.Organization.City.CityName, OrganizationName = item.Organization == null ? "" : item.Organization.Name, PrefixType = "default out call", Prefix = item.ConfigValue });
							}
						}
						// Same pattern for a second configuration key, labelled as calls to
						// drivers.
						foreach (OrgConfParam item in cyvadex.core.Storages.ListOrgConfParam.Get().GetByConfig(4, "1086", null))
						{
							if (!string.IsNullOrEmpty(item.ConfigValue))
							{
								listDialPrefix.Add(new CYVADEX.Reports.DialPrefix { CityName = item.Organization == null || item.Organization.City == null ? "" : item.Organization.City.CityName, OrganizationName = item.Organization == null ? "" : item.Organization.Name, PrefixType = "call to driver", Prefix = item.ConfigValue });
							}
						}
						// Same pattern for a third configuration key, labelled as the
						// autoinformator prefix.
						foreach (OrgConfParam item in cyvadex.core.Storages.ListOrgConfParam.Get().GetByConfig(4, "1121", null))
						{
							if (!string.IsNullOrEmpty(item.ConfigValue))
							{
								listDialPrefix.Add(new CYVADEX.Reports.DialPrefix { CityName = item.Organization == null || item.Organization.City == null ? "" : item.Organization.City.CityName, OrganizationName = item.Organization == null ? "" : item.Organization.Name, PrefixType = "autoinformator", Prefix = item.ConfigValue });
							}
						}
						break;

					case _ET_AnalizerMode.StaffPeriodPayment:
						listStaffPeriodPayment.Clear();

						PCGetPeriodPaymentInstance jdSPP = new PCGetPeriodPaymentInstance();
						jdSPP.Category = 1;     //подразделение - водителей
						// The date comes from dateTimeInput1, not from the begin and end range.
						jdSPP.Date = dateTimeInput1.Value;

						JsonCommandResult jsonResultSPP;
						int code_SPP = Core.Commander.Instance.action(jdSPP, false, _json_PCGetPeriodPaymentInstance_CallBack, out jsonResultSPP);
						if (code_SPP != 0)
							throw new InternalException(-code_SPP, jsonResultSPP);

						jsonAutoResetEvent.WaitOne(DefaultTimeout, false);         // ожидание ответа с сервера
						break;

					case _ET_AnalizerMode.StaffRent:
						listStaffRent.Clear();

						_JSON_PCGetStaffRent jdJSR = new _JSON_PCGetStaffRent();
						// Like StaffPeriodPayment, this uses the single date from dateTimeInput1.
						jdJSR.Date = dateTimeInput1.Value;

						JsonCommandResult jsonResultJSR;
						int code_JSR = Core.Commander.Instance.action(jdJSR, false, _json_PCGetStaffRent_CallBack, out jsonResultJSR);
						if (code_JSR != 0)
							throw new InternalException(-code_JSR, jsonResultJSR);

						jsonAutoResetEvent.WaitOne(DefaultTimeout, false);         // ожидание ответа с сервера
						break;

					case _ET_AnalizerMode.SMSReaction:
						{
							listSMSReaction.Clear();
							int _i_SR_Period;
							// Needs an organization chosen and a period that parses as a positive
							// integer; otherwise the list stays empty and nothing is sent.
							if (stOrganizationSMSReaction != null &&
								int.TryParse(textBox_SMSReaction_Period.Text, out _i_SR_Period) &&
								_i_SR_Period > 0)
							{
								_JSON_PCGetSMSReaction isr = new _JSON_PCGetSMSReaction();
								isr.BeginDate = BeginDateTime;
								isr.EndDate = EndDateTime;
								isr.Period = _i_SR_Period;
								isr.OrganizationId = stOrganizationSMSReaction.Id;

								JsonCommandResult jsonResultSSR;
								int code_SSR = Core.Commander.Instance.action(isr, false, _json_PCGetSMSReaction_CallBack, out jsonResultSSR);
								if (code_SSR != 0)
									throw new InternalException(-code_SSR, jsonResultSSR);

								jsonAutoResetEvent.WaitOne(DefaultTimeout, false);         // ожидание ответа с сервера

								// Converts each interval index to the end of its interval in
								// period units, computed as index times period plus period. With a
								// period of 15, index 0 becomes 15 and index 2 becomes 45.
								foreach (_ST_SMSReaction isrr in listSMSReaction)
								{
									isrr.IntervalNumber = isrr.IntervalNumber * _i_SR_Period;
									isrr.IntervalNumber = isrr.IntervalNumber + _i_SR_Period;
								}
							}
						}
						break;

					case _ET_AnalizerMode.CountActiveDriver:
						// Shares listDriverOrderCount and its callback with DriverOrderCount, but
						// always asks for all drivers of one organization.
						listDriverOrderCount.Clear();

						_JSON_PCGetDriverOrderCount jdDOCConfirm = new _JSON_PCGetDriverOrderCount();
						jdDOCConfirm.BeginDate = BeginDateTime;
						jdDOCConfirm.EndDate = EndDateTime;
						jdDOCConfirm.DriverId = null;
						// Requires stOrganizationCountActiveDriver to be set; a null field throws
						// here and ends in the general catch.
						jdDOCConfirm.OrganizationId = this.stOrganizationCountActiveDriver.Id;

						JsonCommandResult jsonResultDOCConfirm;
						int code_jsonDOCConfirm = Core.Commander.Instance.action(jdDOCConfirm, false, _json_PCGetDriverOrderCount_CallBack, out jsonResultDOCConfirm);
						if (code_jsonDOCConfirm != 0)
							throw new InternalException(-code_jsonDOCConfirm, jsonResultDOCConfirm);

						jsonAutoResetEvent.WaitOne(DefaultTimeout, false);         // ожидание ответа с сервера
						break;

					case _ET_AnalizerMode.AutoassignOffers:
						listAutosetDriversCount.Clear();

						string listOrgRepAutosetDrivers = "";
						foreach (Control item in groupPanel_Organization.Controls)
						{
							// This scan uses "is", so tags of types derived from Organization are
							// also accepted, unlike the exact type check in OrderCount.
							if (item.GetType() == typeof(CheckBoxX) && ((CheckBoxX)item).Checked && item.Tag != null && item.Tag is cyvadex.core.Data.Organization)
							{
								cyvadex.core.Data.Organization stO = (cyvadex.core.Data.Organization)item.Tag;
								listOrgRepAutosetDrivers += (listOrgRepAutosetDrivers.Length == 0 ? "" : ",") + stO.Id;

								break; // множественный выбор организаций исключается чтобы отчет не превысил отведенное растояние на экране для построения.
							}
						}

						PCGetAutoassignOffers jcAssignOffers = new PCGetAutoassignOffers();

						jcAssignOffers.BeginDate = BeginDateTime;
						jcAssignOffers.EndDate = EndDateTime;
						// The four radio buttons map to 1 to 4; with none checked, 1 is sent.
						jcAssignOffers.PeriodBinWidth = this.radioButton_AutosetDrivers_0.Checked ? 1 : this.radioButton_AutosetDrivers_1.Checked ? 2 : this.radioButton_AutosetDrivers_2.Checked ? 3 : this.radioButton_AutosetDrivers_3.Checked ? 4 : 1;
						if (listOrgRepAutosetDrivers.Length > 0)
							jcAssignOffers.OrganizationId = listOrgRepAutosetDrivers;

						JsonCommandResult jsonResult1;
						int code_jsonResultAutosetDriversDayCount = Core.Commander.Instance.action(jcAssignOffers, false, pcGetAutoassignOffers_CallBack, out jsonResult1);
						if (code_jsonResultAutosetDriversDayCount != 0)
							throw new InternalException(-code_jsonResultAutosetDriversDayCount, jsonResult1);

						jsonAutoResetEvent.WaitOne(DefaultTimeout, false);
						break;
				}
			}
			catch (InternalException ex)
			{
				// Server-side errors carry the command result, so their text is taken from
				// Global.get_OracleErrorText rather than from the exception message.
				_T_Log._SetLastAction(EnumLogType.Error, "UC_Analizer::GetData::[<" + Global.get_OracleErrorText(ex) + ">]");
			}
			catch (Exception ex)
			{
				// Any other failure, such as a bad cast or a null selection, is logged with its
				// message; neither catch rethrows.
				_T_Log._SetLastAction(EnumLogType.Error, "UC_Analizer::GetData::[<" + ex.Message + ">]");
			}
			finally
			{
				// Runs for every exit from the try block, including the early return in
				// TopActivityClient.
				SplasherAction.Close();
				Cursor.Current = oldCursor;
			}
		}
		#endregion
		#endregion
	}
}

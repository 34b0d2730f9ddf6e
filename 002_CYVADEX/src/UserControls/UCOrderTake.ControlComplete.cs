/*
 * Takes the control whose input has just completed, reads which order component it edits from its
 * EST_ObjectTag, writes the entered value into the shared stOrder, and returns the control that
 * should get focus next. A null return means this method picks no next control. cPreviousControl
 * is returned for popup-style fields. Non-address components are handled entirely in the first
 * switch. The four address components first resolve an _ST_AddressFilter from the combo's
 * selection or its list, and a second switch then copies that filter into the pickup address or a
 * destination point. Service and service-level changes recompute PaySum through
 * ListContractorTariff and raise OnEvChangeOrderProperty, so handlers see the new price.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CYVADEX.ESTControls;
using cyvadex.core.Data;
using CYVADEX.Core;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Helpers;
using cyvadex.core.Utils;
using System.Linq;

namespace CYVADEX.UserControls
{
	public partial class UCOrderTake : UserControl
	{
		/// <summary>
		///  Отработка события DFTB_Complete для любого из контролов
		/// </summary>
		/// <param name="_control"> Контрол, вызвавший событие</param>
		private Control EST_control_Complete(Control _control)
		{
			// Only the address cases set _filter, and it is read after the first switch. _return
			// is the focus target returned at the end, and it stays null unless an address branch
			// chooses one.
			_ST_AddressFilter _filter = null;
			Control _return = null;
			if (_control == null)
				return _return;

			// The type comparison is exact, so a tag of a derived type is rejected just like a
			// missing tag, and the method returns null.
			if (_control.Tag == null || _control.Tag.GetType() != typeof(CYVADEX.Core.EST_ObjectTag))
				return _return;

			// Tag1 of the tag is expected to hold the component enum that selects the branch
			// below.
			_ET_OrderComponents _component = (_ET_OrderComponents)((EST_ObjectTag)_control.Tag).Tag1;

			switch (_component)
			{
				case _ET_OrderComponents.from_Address_Flat:
					// The address loses its stored identifiers only when the flat text was
					// actually edited, so completing the flat again without edits keeps the
					// resolved Id.
					if (EST_tB_Flat.IsChanged)
					{
						stOrder.AddressFrom.PhoneId = null;
						stOrder.AddressFrom.Id = "";
						stOrder.AddressFrom.QuickId = null;
						// Worked cases: ParentId "" with StreetId "12" gives StreetBound, and
						// ParentId "" with StreetId null or "" gives Other. Any other ParentId
						// gives Base, including a null ParentId, because null != "" is true.
						stOrder.AddressFrom.AddressType = stOrder.AddressFrom.ParentId != ""
															? cyvadex.core.Enums.EnumAddressType.Base
															: stOrder.AddressFrom.StreetId != null && stOrder.AddressFrom.StreetId != ""
																? cyvadex.core.Enums.EnumAddressType.StreetBound
																: cyvadex.core.Enums.EnumAddressType.Other;

						stOrder.AddressFrom.Flat = EST_tB_Flat.Text;
					}
					return null;

				case _ET_OrderComponents.from_Address_Porch:
					// The porch is copied without an IsChanged check, so every completion
					// overwrites it.
					stOrder.AddressFrom.Porch = EST_tB_Porch.Text;
					return null;

				case _ET_OrderComponents.PhoneAdditional:
					{
						PhoneNumberPattern pattern;

						// convert_PatternToDB turns the typed text into the stored phone form for
						// the order's city and organization, and reports the matched pattern
						// through the out parameter.
						string phone = ListPhoneNumberPattern.convert_PatternToDB(EST_tB_AdditionalPhone.Text, stOrder.CityId, stOrder.Organization, out pattern);

						// An empty converted number clears the reply phone by copying a fresh
						// OrderPhone over it.
						if (phone.Length == 0)
						{
							stOrder.PhoneReply.CopyOf(new OrderPhone());
						}
						else
						{
							// && binds tighter than ||, so this means no pattern, or a pattern
							// that is neither Cell nor City. In that case PhoneReply stays
							// unchanged and the method returns null instead of cPreviousControl.
							if (pattern == null
								|| pattern.PhoneType != EnumPhoneType.Cell
								&& pattern.PhoneType != EnumPhoneType.City)
								return null;

							// The contractor phone lookup runs only when the number differs, so
							// completing the same number again keeps the existing PhoneReply data.
							if (stOrder.PhoneReply.Number != phone)
							{
								stOrder.PhoneReply.CopyOf(ListContractorPhone.get_OrderPhoneByNumber(phone, stOrder.CityId, stOrder.OrganizationId));
							}
						}
						// Для попапов переходим на предыдущий основной контрол
						return cPreviousControl;
					}

				case _ET_OrderComponents.AdditionalService:
				case _ET_OrderComponents.ServiceLevel:
					{
						// The selected item's tag picks one of three paths: nothing selected
						// clears all tariff ids, OfficeServiceLevel takes them from the office
						// entry, and ServiceLevel takes them from the tariff's contractor. A tag
						// of any other type changes no ids and goes straight to Init_CarClass.
						if (bralaFen_ServiceLevel.SelectedItemTag == null)
						{
							stOrder.IdClientTariff = null;
							stOrder.IdContractorClientTariff = null;
							stOrder.IdServiceLevel = null;
							buttonMoreAdditionalService.Enabled = false;
						}
						else if (bralaFen_ServiceLevel.SelectedItemTag is OfficeServiceLevel)
						{
							// An office service level supplies both the client tariff and the
							// service level, and the contractor client tariff is cleared.
							stOrder.IdClientTariff = (bralaFen_ServiceLevel.SelectedItemTag as OfficeServiceLevel).ClientTariffId;
							stOrder.IdContractorClientTariff = null;
							stOrder.IdServiceLevel = (bralaFen_ServiceLevel.SelectedItemTag as OfficeServiceLevel).ServiceLevelId;
							// The button is enabled only when something is selected, at least one
							// ListServiceLevelElement carries this service level id, the id is not
							// null, and the order status is None, WaitingForReview,
							// AcceptedAdvance or WaitingForEstimation.
							buttonMoreAdditionalService.Enabled = bralaFen_ServiceLevel.SelectedItemTag != null
															 && ListServiceLevelElement.Get().Count(_serviceLevelElement => _serviceLevelElement.IdServiceLevel.Equals(stOrder.IdServiceLevel)) > 0
															 && stOrder.IdServiceLevel != null
							                                   && (stOrder.Status == EnumOrderStatus.None 
																   || stOrder.Status == EnumOrderStatus.WaitingForReview 
																   || stOrder.Status == EnumOrderStatus.AcceptedAdvance
								                                   || stOrder.Status == EnumOrderStatus.WaitingForEstimation);
							// The additional-service text box follows the button's state.
							EST_TB_AdditionalService.Enabled = buttonMoreAdditionalService.Enabled;

							// When the level itself changed (not an additional service), the
							// chosen services are dropped and the list is rebuilt. The button
							// state is then recomputed after Init_AdditionalService, this time
							// without the null test on IdServiceLevel.
							if (_component != _ET_OrderComponents.AdditionalService)
							{
								stOrder.AdditionalServicesWithNumbers = null;
								Init_AdditionalService();
								buttonMoreAdditionalService.Enabled = bralaFen_ServiceLevel.SelectedItemTag != null
																 && ListServiceLevelElement.Get().Count(_serviceLevelElement => _serviceLevelElement.IdServiceLevel.Equals(stOrder.IdServiceLevel)) > 0
								                                   && (stOrder.Status == EnumOrderStatus.None 
																	   || stOrder.Status == EnumOrderStatus.WaitingForReview 
																	   || stOrder.Status == EnumOrderStatus.AcceptedAdvance
									                                   || stOrder.Status == EnumOrderStatus.WaitingForEstimation);
								EST_TB_AdditionalService.Enabled = buttonMoreAdditionalService.Enabled;
                                // The count of order addresses is passed so the extra addresses
                                // are reflected in the additional list.
                                AddAdditionalAddressToAdditionalList(stOrder.OrderAddressList.Count);
							}

							// The price is recomputed only for a nonzero distance. The tariff id
							// is ContractorTariffId when it is non-empty, otherwise Tariff.Id.
							if (stOrder.Distance != 0.0M)
							{
								TripCostCalculationResult costCalculation = null;
								decimal price;
								// Any id other than "1" is priced by get_TariffPaySum with
								// Distance / 1000, so a Distance of 12500 passes 12.5. In that
								// branch costCalculation stays null.
								if ((stOrder.ContractorTariffId.Length > 0 ? stOrder.ContractorTariffId : stOrder.Tariff.Id) != "1")
								{
									price = ListContractorTariff.get_TariffPaySum((stOrder.ContractorTariffId.Length > 0 ? stOrder.ContractorTariffId : stOrder.Tariff.Id),
									                                              null, stOrder.Distance / 1000M, null, null);
								}
								else
								{
									string costDescription;
									price = ListContractorTariff.get_Cost(stOrder, out costDescription, out costCalculation);
									// The tooltip is replaced only when the calculation carries
									// trip details. Otherwise the previous tooltip text stays.
									if (costCalculation?.TripDetails != null)
										toolTip1.SetToolTip(EST_tB_Info, costCalculation.TripDetails.GetDescription(costCalculation.OrganizationCurrency));
									// sCostDescription remembers the cost text last put into
									// EST_tB_Info, so a new description replaces it in place
									// instead of piling up. Example: Info "Gate. Cost A" with
									// sCostDescription "Cost A" and new "Cost B" becomes "Gate.
									// Cost B". If the old text is not found, the new one is
									// appended after a space.
									if (sCostDescription.Length > 0 && EST_tB_Info.Text.Contains(sCostDescription))
										EST_tB_Info.Text = EST_tB_Info.Text.Replace(sCostDescription, costDescription);
									else
										EST_tB_Info.Text += (EST_tB_Info.Text.Length > 0 ? " " : "") + costDescription;
									sCostDescription = costDescription;
								}
								// On the get_TariffPaySum path costCalculation is still null here,
								// so the stored calculation result is cleared.
								stOrder.PaySum = price;
								stOrder.TripCostCalculationResult = costCalculation;
								OnEvChangeOrderProperty(stOrder, ChangeOrderFlag.FromInt64(0x20_0000));
							}
							else
							{
								// With zero distance this branch clears only the calculation
								// result and leaves PaySum as it was. The button here depends on
								// the selection and the element count, not on order status.
								stOrder.TripCostCalculationResult = null;
								buttonMoreAdditionalService.Enabled = bralaFen_ServiceLevel.SelectedItemTag != null
								                                   && ListServiceLevelElement.Get().Count(_serviceLevelElement => _serviceLevelElement.IdServiceLevel.Equals(stOrder.IdServiceLevel)) > 0;
								OnEvChangeOrderProperty(stOrder, ChangeOrderFlag.FromInt64(0x20_0000));
							}
						}
						else if (bralaFen_ServiceLevel.SelectedItemTag is ServiceLevel)
						{
							// A plain ServiceLevel takes both tariff ids from the contractor
							// attached to the order's current tariff.
							stOrder.IdContractorClientTariff = stOrder.Tariff.Contractor.IdContractorClientTariff;
							stOrder.IdClientTariff = stOrder.Tariff.Contractor.IdDriverClientTariff;
							stOrder.IdServiceLevel = (bralaFen_ServiceLevel.SelectedItemTag as ServiceLevel).Id;

							if (_component != _ET_OrderComponents.AdditionalService)
							{
								stOrder.AdditionalServicesWithNumbers = null;
								Init_AdditionalService();
							}

							// The button state is computed after the optional rebuild and has no
							// status condition in this branch.
							buttonMoreAdditionalService.Enabled = bralaFen_ServiceLevel.SelectedItemTag != null
							                                      && ListServiceLevelElement.Get().Count(_serviceLevelElement => _serviceLevelElement.IdServiceLevel.Equals(stOrder.IdServiceLevel)) > 0;
                            AddAdditionalAddressToAdditionalList(stOrder.OrderAddressList.Count);
							// Unlike the office branch, get_Cost is used here whatever the tariff
							// id is.
							if (stOrder.Distance != 0.0M)
							{
								TripCostCalculationResult costInfo = null;
								string costDescription;
								decimal price = ListContractorTariff.get_Cost(stOrder, out costDescription, out costInfo);
								if (costInfo?.TripDetails != null)
									toolTip1.SetToolTip(EST_tB_Info, costInfo.TripDetails.GetDescription(costInfo.OrganizationCurrency));
								if (sCostDescription.Length > 0 && EST_tB_Info.Text.Contains(sCostDescription))
									EST_tB_Info.Text = EST_tB_Info.Text.Replace(sCostDescription, costDescription);
								else
									EST_tB_Info.Text += (EST_tB_Info.Text.Length > 0 ? " " : "") + costDescription;
								sCostDescription = costDescription;
								stOrder.PaySum = price;
								stOrder.TripCostCalculationResult = costInfo;
								OnEvChangeOrderProperty(stOrder, ChangeOrderFlag.FromInt64(0x20_0000));
							}
							else
							{
								// Zero distance resets PaySum to 0 in this branch.
								stOrder.PaySum = 0.0M;
								stOrder.TripCostCalculationResult = null;
								OnEvChangeOrderProperty(stOrder, ChangeOrderFlag.FromInt64(0x20_0000));
							}
						}

						// The flag is cleared before Init_CarClass, which runs after every branch
						// above, including an empty selection.
						bInitCarClass = false;
						Init_CarClass();

						// Для попапов переходим на предыдущий основной контрол
						return cPreviousControl;
					}

				case _ET_OrderComponents.Service:
					{
						// With no service selected, nothing below runs and cPreviousControl is
						// still returned.
						bool bIsServiceTypeChanged = false;
						if (EST_CB_Service.SelectedItemTag != null)
						{
							EnumServiceType oldServiceType = stOrder.ServiceType;
							// bIsServiceTypeChanged becomes true when the selected service has the
							// same ServiceType as the order already had. The blocks below that
							// test !bIsServiceTypeChanged therefore run only when the type
							// differs.
							bIsServiceTypeChanged = oldServiceType.Equals(((Service)EST_CB_Service.SelectedItemTag).ServiceType);
							stOrder.ServiceType = ((Service)EST_CB_Service.SelectedItemTag).ServiceType;

							// The car class comes from the office only when the tariff's
							// contractor yields CarClassId_() 0. If no office is found, CarClassId
							// is left untouched.
							if (stOrder.Tariff.Contractor.CarClassId_() == 0)
							{
								var office = ListOffice.Get().Find(stOrder.OfficeCallId);

								if (office != null)
								{
									// Once the office is found, CarClassId starts as null. It
									// takes the car class of the first allowable service for the
									// order's city whose ServiceId matches the selection, unless
									// that service's CarClassId_() is 0.
									stOrder.CarClassId = null;
									if (office.AllowableServiceDictionary != null
										&& office.AllowableServiceDictionary.TryGetValue(stOrder.CityId, out List<OfficeService> allowableServices))
									{
										foreach (var officeService in allowableServices)
										{
											if (((Service)EST_CB_Service.SelectedItemTag).Id == officeService.ServiceId)
											{
												if (officeService.CarClassId_() == 0)
													break;
												stOrder.CarClassId = officeService.CarClassId;
												break;
											}
										}
									}
								}
							}


							// The service-level and additional-service lists are rebuilt only when
							// the service type differs.
							if (!bIsServiceTypeChanged)
							{
								Init_ServiceLevel();
								Init_AdditionalService();
							}

							// The selector is handled when tariff two-zero is on for the
							// organization, or when editing an order that already used it. It is
							// enabled only in the four editable statuses and only while the tariff
							// has no ContractorId and the order has no contractor client tariff.
							if ((TariffTwoZeroHelper.IsEnabled(stOrder.OrganizationId) || (Mode == _ET_UC_TakeOrderMode.Edit && stOrderOrig.IsTariffTwoZero)) && !bIsServiceTypeChanged)
							{
								bralaFen_ServiceLevel.Enabled = (stOrder.Status == EnumOrderStatus.None
																			|| stOrder.Status == EnumOrderStatus.WaitingForReview
																			|| stOrder.Status == EnumOrderStatus.AcceptedAdvance
																			|| stOrder.Status == EnumOrderStatus.WaitingForEstimation)
								                                    && string.IsNullOrEmpty(stOrder.Tariff.ContractorId)
								                                    && string.IsNullOrEmpty(stOrder.IdContractorClientTariff);
								// The selection is cleared and then restored from IdClientTariff.
								// If that finds nothing, a single item is auto-selected, or else
								// the first OfficeServiceLevel marked IsDefault is chosen.
								bralaFen_ServiceLevel.SelectedIndex = -1;
								if (!string.IsNullOrEmpty(stOrder.IdClientTariff))
									bralaFen_ServiceLevel.SelectByObjectId(stOrder.IdClientTariff);

								if (bralaFen_ServiceLevel.SelectedIndex == -1)
								{
									if (bralaFen_ServiceLevel.Items.Count == 1)
									{
										bralaFen_ServiceLevel.SelectedIndex = 0;
									}
									else
									{
										foreach (App._ST_BralaFenItem _tariff in bralaFen_ServiceLevel.Items)
											if (_tariff.oTag is OfficeServiceLevel && ((OfficeServiceLevel)_tariff.oTag).IsDefault == true)
											{
												bralaFen_ServiceLevel.SelectByObjectId(((OfficeServiceLevel)_tariff.oTag).ClientTariffId);
												break;
											}
									}
								}

								// With zero or one item there is nothing to choose, so the
								// selector is disabled even if enabled above.
								if (bralaFen_ServiceLevel.Items.Count <= 1)
									bralaFen_ServiceLevel.Enabled = false;
							}
							else if (stOrder.Distance != 0.0M)
							{
								// Outside the two-zero path, a nonzero distance is priced as in
								// the service-level case. Here the tooltip changes only when the
								// price is nonzero.
								TripCostCalculationResult costCalculation = null;
								decimal price;
								if ((stOrder.ContractorTariffId.Length > 0 ? stOrder.ContractorTariffId : stOrder.Tariff.Id) != "1")
								{
									price = ListContractorTariff.get_TariffPaySum((stOrder.ContractorTariffId.Length > 0 ? stOrder.ContractorTariffId : stOrder.Tariff.Id),
									                                              null, stOrder.Distance / 1000M, null, null);
								}
								else
								{
									string costDescription;
									price = ListContractorTariff.get_Cost(stOrder, out costDescription, out costCalculation);
									if (price != 0.0M && costCalculation?.TripDetails != null)
										toolTip1.SetToolTip(EST_tB_Info, costCalculation.TripDetails.GetDescription(costCalculation.OrganizationCurrency));
									if (sCostDescription.Length > 0 && EST_tB_Info.Text.Contains(sCostDescription))
										EST_tB_Info.Text = EST_tB_Info.Text.Replace(sCostDescription, costDescription);
									else
										EST_tB_Info.Text += (EST_tB_Info.Text.Length > 0 ? " " : "") + costDescription;
									sCostDescription = costDescription;
								}

								stOrder.PaySum = price;
								stOrder.TripCostCalculationResult = costCalculation;
								OnEvChangeOrderProperty(stOrder, ChangeOrderFlag.FromInt64(0x20_0000));
							}
							else
							{
								// With zero distance, tariff "1" still calls get_Cost, only to
								// refresh the description text. PaySum is then forced to 0
								// whatever the tariff.
								if ((stOrder.ContractorTariffId.Length > 0 ? stOrder.ContractorTariffId : stOrder.Tariff.Id) == "1")
								{
									string _costDescr = "";
									var price = ListContractorTariff.get_Cost(stOrder, out _costDescr, out TripCostCalculationResult costCalculation);
									if (price != 0.0M && costCalculation?.TripDetails != null)
										toolTip1.SetToolTip(EST_tB_Info, costCalculation.TripDetails.GetDescription(costCalculation.OrganizationCurrency));
									if (sCostDescription.Length > 0 && EST_tB_Info.Text.Contains(sCostDescription))
										EST_tB_Info.Text = EST_tB_Info.Text.Replace(sCostDescription, _costDescr);
									else
										EST_tB_Info.Text += (EST_tB_Info.Text.Length > 0 ? " " : "") + _costDescr;
									sCostDescription = _costDescr;
								}

								stOrder.PaySum = 0.0M;
								stOrder.TripCostCalculationResult = null;
								OnEvChangeOrderProperty(stOrder, ChangeOrderFlag.FromInt64(0x20_0000));
							}

							// These two notifications follow every completed service selection,
							// whichever pricing branch ran.
							OnEvChangeOrderProperty(stOrder, ChangeOrderFlag.FromInt64(0x4_0000));
							OnEvChangeOrderProperty(stOrder, ChangeOrderFlag.FromInt64(0x0400_0000_0000_0000));
						}
						// Для попапов переходим на предыдущий основной контрол
						return cPreviousControl;
					}

				case _ET_OrderComponents.CarKind:
					// A cleared combo stores null, so the order keeps no stale car kind.
					if (EST_CB_CarKind.SelectedItemTag != null)
						stOrder.CarKindId = ((CarKind)EST_CB_CarKind.SelectedItemTag).Id;
					else
						stOrder.CarKindId = null;
					// Для попапов переходим на предыдущий основной контрол
					return cPreviousControl;

				case _ET_OrderComponents.CarClass:
					// The car class id is taken from the selected CarClass, or set to null when
					// nothing is selected.
					if (EST_CB_CarClass.SelectedItemTag != null)
						stOrder.CarClassId = ((CarClass)EST_CB_CarClass.SelectedItemTag).CarClassId;
					else
						stOrder.CarClassId = null;
					// Для попапов переходим на предыдущий основной контрол
					return cPreviousControl;

				case _ET_OrderComponents.from_Address_Info:
					// Editing the pickup address note only detaches the address from its phone
					// record. The note text itself is not copied here.
					stOrder.AddressFrom.PhoneId = null;
					return null;

				case _ET_OrderComponents.Info:
					return null;

				case _ET_OrderComponents.Advance_Date:
				case _ET_OrderComponents.Advance_Time:

					// Both the date part and the time part write the one combined est_AdvanceTime
					// value.
					stOrder.TimeTo = est_AdvanceTime.Value;
					// Для попапов переходим на предыдущий основной контрол
					return cPreviousControl;

				case _ET_OrderComponents.IdleTime:
					{
						int iTime;
						// The text is read as minutes after Clock.DBDateTimeLast shifted by the
						// city's TimeZoneOffset hours. With offset 3 and text "15", IdleTime is
						// DBDateTimeLast + 3 h + 15 min. Text that does not parse leaves IdleTime
						// unchanged.
						if (int.TryParse(EST_tB_IdleTime.Text, out iTime))
						{
							stOrder.IdleTime = Clock.DBDateTimeLast.AddHours(stOrder.City == null ? 0 : stOrder.City.TimeZoneOffset).AddMinutes(iTime);
						}
						return null;
					}

				case _ET_OrderComponents.ClientUsesTransferSum:
					// Для попапов переходим на предыдущий основной контрол
					return cPreviousControl;

				case _ET_OrderComponents.from_Address_Street:
					{
						// A blank pickup street disables and clears every field that depends on
						// it, including the destination combos. It also resets AddressType to 0
						// and keeps focus on the street.
						if (EST_CB_Street.Text.Trim().Length == 0)
						{
							EST_CB_Street.Enabled = true;
							EST_CB_House.Enabled = false;
							EST_tB_Flat.Enabled = false;
							EST_tB_Porch.Enabled = false;
							EST_tB_AddressInfo.Enabled = false;
							EST_tB_Info.Enabled = false;
							EST_CB_Street_to.Enabled = false;
							EST_CB_House_to.Enabled = false;
							EST_CB_House.Text = "";
							EST_tB_Flat.Text = "";
							EST_tB_Porch.Text = "";
							EST_tB_AddressInfo.Text = "";
							stOrder.AddressFrom.AddressType = 0;

							return EST_CB_Street;
						}

						// An unchanged street text stops here, so the address resolved earlier is
						// not overwritten.
						if (!EST_CB_Street.IsChanged)
						{
							return null;
						}
						// The selected item's tag is the resolved filter. InitFilter gets only the
						// combo, so the local _filter stays null and the list scan below decides
						// the match.
						BralaFen _cb = (BralaFen)_control;
						_filter = (_ST_AddressFilter)_cb.SelectedItemTag;

						if (_filter == null)
							InitFilter(_cb);

						#region Определение ввода адреса вручную

						// For manual entry, the first list item whose friendly address, Street2 or
						// FullAddress2 equals the typed text (ignoring case) becomes the filter.
						if (_filter == null
							&& _cb.DataSource != null
							&& ((_T_List<App._ST_BralaFenItem>)_cb.DataSource).Count > 0)
						{
							for (int i = 0; i < ((_T_List<App._ST_BralaFenItem>)_cb.DataSource).Count; i++)
							{
								_ST_AddressFilter _d = (_ST_AddressFilter)((_T_List<App._ST_BralaFenItem>)_cb.DataSource)[i].oTag;

								if (_d.get_AddressFrendly(stOrder.Organization?.SettlementId).ToUpper() == _cb.Text.ToUpper()
									|| _d.Street2.ToUpper() == _cb.Text.ToUpper()
									|| _d.FullAddress2(stOrder.Organization?.SettlementId).ToUpper() == _cb.Text.ToUpper())
								{
									_filter = _d;
									break;
								}
							}
						}

						#endregion
					}

					// Leaving the switch with break hands the resolved filter to the second
					// switch.
					break;
				case _ET_OrderComponents.from_Address_House:
					{
						// A house number enables the detail fields. A blank house sends focus back
						// to the house unless the address type is Other. For Other, porch, notes
						// and destination open while the flat stays disabled.
						if (EST_CB_House.Text.Trim().Length > 0)
						{
							EST_tB_Flat.Enabled = true;
							EST_tB_Porch.Enabled = true;
							EST_tB_AddressInfo.Enabled = true;
							EST_tB_Info.Enabled = true;
							EST_CB_Street_to.Enabled = true;
						}
						else
						{
							if (stOrder.AddressFrom.AddressType != cyvadex.core.Enums.EnumAddressType.Other)
							{
								EST_tB_Flat.Enabled = false;
								EST_tB_Porch.Enabled = false;
								EST_tB_AddressInfo.Enabled = false;
								EST_tB_Info.Enabled = false;
								EST_CB_Street_to.Enabled = false;

								return EST_CB_House;
							}

							EST_tB_Flat.Enabled = false;
							EST_tB_Porch.Enabled = true;
							EST_tB_AddressInfo.Enabled = true;
							EST_tB_Info.Enabled = true;
							EST_CB_Street_to.Enabled = true;
						}
						// If neither street nor house was edited, nothing is rewritten.
						if (!EST_CB_Street.IsChanged
							&& !EST_CB_House.IsChanged)
						{
							return null;
						}

						BralaFen _cb = (BralaFen)_control;
						_filter = (_ST_AddressFilter)_cb.SelectedItemTag;

						if (_filter == null)
							InitFilter(_cb);

						#region Определение ввода адреса вручную

						if (_filter == null
							&& _cb.DataSource != null
							&& ((_T_List<App._ST_BralaFenItem>)_cb.DataSource).Count > 0)
						{
							for (int i = 0; i < ((_T_List<App._ST_BralaFenItem>)_cb.DataSource).Count; i++)
							{
								_ST_AddressFilter _address = (_ST_AddressFilter)((_T_List<App._ST_BralaFenItem>)_cb.DataSource)[i].oTag;

								// Spaces are removed only from the item's HouseFull. So the item
								// "12 A" matches typed "12a" but not typed "12 a".
								if (_address.HouseFull.Replace(" ", "").ToUpper() == _cb.Text.ToUpper())
								{
									_filter = _address;
									break;
								}
							}
						}

						#endregion

						// An intercity pickup whose house was not edited returns before the filter
						// is applied, even when the street changed.
						if (!EST_CB_House.IsChanged && stOrder.AddressFrom.AddressType == cyvadex.core.Enums.EnumAddressType.InterCity)
						{
							return null;
						}

						break;
					}

				case _ET_OrderComponents.to_Address_Street:
					{
						// Tag2, when present, is the index of an extra destination point. Without
						// it the main destination fields and stOrder.AddressTo are used.
						int number_point = -1;
						if (((EST_ObjectTag)_control.Tag).Tag2 != null)
							number_point = (int)((EST_ObjectTag)_control.Tag).Tag2;

						BralaFen CB_STREET = null;
						BralaFen CB_HOUSE = null;
						OrderAddress oAddress = null;

						if (number_point == -1)
						{
							CB_STREET = EST_CB_Street_to;
							CB_HOUSE = EST_CB_House_to;
							oAddress = stOrder.AddressTo;
						}
						else
						{
							// Each listAddressTo entry keeps the point's OrderAddress in Tag1 and
							// a tag in Tag2 whose Tag1 is the street combo and whose Tag2 is the
							// house combo.
							CB_STREET = (BralaFen)((EST_ObjectTag)listAddressTo[number_point].Tag2).Tag1;
							CB_HOUSE = (BralaFen)((EST_ObjectTag)listAddressTo[number_point].Tag2).Tag2;
							oAddress = (OrderAddress)listAddressTo[number_point].Tag1;
						}
						// The tab stop is restored on every street completion, because the
						// AnyPlaceOrganization and Quick branches below switch it off.
						CB_HOUSE.TabStop = true;

						// A blank destination street disables the house, resets the point's
						// AddressType to 0 and keeps focus on the street.
						if (CB_STREET.Text.Trim().Length == 0)
						{
							CB_HOUSE.Enabled = false;
							oAddress.AddressType = 0;
							return CB_STREET;
						}

						if (!CB_STREET.IsChanged)
						{
							return null;
						}
						BralaFen _cb = (BralaFen)_control;
						_filter = (_ST_AddressFilter)_cb.SelectedItemTag;

						if (_filter == null)
							InitFilter(_cb);

						#region Определение ввода адреса вручную

						if (_filter == null
							&& _cb.DataSource != null
							&& ((_T_List<App._ST_BralaFenItem>)_cb.DataSource).Count > 0)
						{
							for (int i = 0; i < ((_T_List<App._ST_BralaFenItem>)_cb.DataSource).Count; i++)
							{
								_ST_AddressFilter _address = (_ST_AddressFilter)((_T_List<App._ST_BralaFenItem>)_cb.DataSource)[i].oTag;

								// Destination manual entry matches only the friendly address or
								// Street2, not FullAddress2 as the pickup street does.
								if (_address.get_AddressFrendly(stOrder.Organization?.SettlementId).ToUpper() == _cb.Text.ToUpper()
									|| _address.Street2.ToUpper() == _cb.Text.ToUpper())
								{
									_filter = _address;
									break;
								}
							}
						}

						#endregion
					}

					break;

				case _ET_OrderComponents.to_Address_House:
					{
						BralaFen _cb = (BralaFen)_control;
						// Here the filter is resolved before the IsChanged test. The manual match
						// compares House exactly, ignoring case.
						_filter = (_ST_AddressFilter)_cb.SelectedItemTag;

						if (_filter == null)
							InitFilter(_cb);

						if (_filter == null
							&& _cb.DataSource != null
							&& ((_T_List<App._ST_BralaFenItem>)_cb.DataSource).Count > 0)
						{
							for (int i = 0; i < ((_T_List<App._ST_BralaFenItem>)_cb.DataSource).Count; i++)
							{
								_ST_AddressFilter _address = (_ST_AddressFilter)((_T_List<App._ST_BralaFenItem>)_cb.DataSource)[i].oTag;

								if (_address.House.ToUpper() == _cb.Text.ToUpper())
								{
									_filter = _address;
									break;
								}
							}
						}

						int number_point = -1;
						if (((EST_ObjectTag)_control.Tag).Tag2 != null)
							number_point = (int)((EST_ObjectTag)_control.Tag).Tag2;

						BralaFen CB_STREET = null;
						BralaFen CB_HOUSE = null;

						if (number_point == -1)
						{
							CB_STREET = EST_CB_Street_to;
							CB_HOUSE = EST_CB_House_to;
						}
						else
						{
							CB_STREET = (BralaFen)((EST_ObjectTag)listAddressTo[number_point].Tag2).Tag1;
							CB_HOUSE = (BralaFen)((EST_ObjectTag)listAddressTo[number_point].Tag2).Tag2;
						}

						// With nothing edited, only the last point moves focus on: to the
						// idle-time box when visible, otherwise to the pickup street. For the main
						// destination number_point is -1, so this holds when listAddressTo is
						// empty. With two extra points, index 1 gives 1 + 1 == 2.
						if (!CB_STREET.IsChanged
							&& !CB_HOUSE.IsChanged)
						{
							if (number_point + 1 == this.listAddressTo.Count)
							{
								return EST_tB_IdleTime.Visible ? (Control)EST_tB_IdleTime : EST_CB_Street;
							}
							return null;
						}

						break;
					}
				case _ET_OrderComponents.ContractorCard:
					{
						// An empty box with no card on the order is left as is, and focus stays in
						// the box.
						if (string.IsNullOrEmpty(EST_tb_ContractorCard.Text) && string.IsNullOrEmpty(stOrder.ContractorCardId))
						{
							return EST_tb_ContractorCard;
						}

						// The card is looked up by exact number within the order's organization.
						ContractorCard card = ListContractorCard.Get().Find(card1 => card1.CardNum == EST_tb_ContractorCard.Text && card1.OrganizationId == stOrder.OrganizationId);

						// An unknown number, or an emptied box on an order that had a card, drops
						// the card. It also resets the tariff to id "1" and turns cashless off.
						// The warning appears only when some text was typed, and the box is then
						// cleared.
						if (card == null)
						{
							stOrder.ContractorCardId = string.Empty;
							stOrder.Tariff.CopyOf(ListContractorTariff.get_TariffById("1"));
							stOrder.IsCashless = false;

							notify_ChangeOrder(ChangeOrderFlag.FromInt64(0x4000));
							notify_ChangeOrder(ChangeOrderFlag.FromInt64(0x4_0000));
							OnEvChangeOrderProperty(stOrder, ChangeOrderFlag.FromInt64(0x20_0000_0000));
							if (!string.IsNullOrEmpty(EST_tb_ContractorCard.Text))
								MessageBox.Show("Карта с указанным номером не найдена", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							EST_tb_ContractorCard.Text = "";
							return EST_tb_ContractorCard;
						}

						Contractor contractor = ListContractor.Get().Find(card.ContractorId);

						// The contractor's client tariff is preferred over its TariffId, with
						// tariff "1" as the fallback when neither is found.
						ContractorTariff tariff = ListContractorTariff.Find(contractor.IdContractorClientTariff ?? contractor.TariffId);
						stOrder.ContractorCardId = card.Id;
						if (tariff != null)
							stOrder.Tariff.CopyOf(tariff);
						else
							stOrder.Tariff.CopyOf(ListContractorTariff.get_TariffById("1"));
						stOrder.IsCashless = true;

						stOrder.Tariff.ContractorId = contractor.Id;
						// ContractorTariffId is set only when tariff two-zero is off for the
						// organization.
						if (!TariffTwoZeroHelper.IsEnabled(stOrder.OrganizationId))
							stOrder.ContractorTariffId = contractor.Id;

						// The same notifications are raised in the failure branch, so listeners
						// refresh tariff and payment display either way.
						notify_ChangeOrder(ChangeOrderFlag.FromInt64(0x4000));
						notify_ChangeOrder(ChangeOrderFlag.FromInt64(0x4_0000));
						OnEvChangeOrderProperty(stOrder, ChangeOrderFlag.FromInt64(0x20_0000_0000));
						return EST_tb_ContractorCard;
					}

				case _ET_OrderComponents.PhoneName:
					{
						stOrder.PhoneName.LastName = EST_tB_PhoneNameLastName.Text;
						stOrder.PhoneName.FirstName = EST_tB_PhoneNameFirstName.Text;
						stOrder.PhoneName.MiddleName = EST_tB_PhoneNameMiddleName.Text;
						// Обновленные данные будут отправлены на сервер при создании заказа, а не сразу
						return null;
					}

				case _ET_OrderComponents.BonusSumm:
					// The transfer-sum leave handler is invoked directly with a fresh EventArgs.
					// Focus then goes to the pickup street.
					EST_tB_Transfer_Summ_Leave(_control, new EventArgs());
					cPreviousControl = null; // Для попапов переходим на предыдущий основной контрол
					return EST_CB_Street;
				// Components not listed produce no change and no focus move.
				default:
					return null;
			}

			// Only the four address cases reach this point, and all of them complete an
			// BralaFen, so the cast below holds. Free text that matched no list item becomes
			// an Unknown, Other-type filter built from the typed text, and it is logged.
			if (_filter == null)
			{
				_filter = new _ST_AddressFilter();
				_filter.FilterType = _ET_AddressFilterType.Unknown;
				_filter.AddressType = cyvadex.core.Enums.EnumAddressType.Other;
				_filter.Street = ((BralaFen)_control).Text;
				Global.Logger.MessageInfo("Неизвестный адрес: " + _filter.Street);
			}

			// Only the address components reach this switch, each with a non-null _filter.
			switch (_component)
			{
				#region Заполнение адреса подачи

				case _ET_OrderComponents.from_Address_Street:
					{
						switch (_filter.FilterType)
						{
							// A whole-place filter is copied entirely into the pickup address, and
							// every detail field is enabled and refilled from it.
							case _ET_AddressFilterType.AnyPlaceOrganization:

								stOrder.AddressFrom.CopyOf(_filter);

								EST_CB_House.Enabled = true;
								EST_tB_Flat.Enabled = true;
								EST_tB_Porch.Enabled = true;
								EST_tB_AddressInfo.Enabled = true;
								EST_tB_Info.Enabled = true;
								EST_CB_Street_to.Enabled = true;

								EST_tB_AddressInfo.Text = "";
								EST_tB_Porch.Text = "";
								EST_tB_Flat.Text = "";
								label_HintFrom.Text = _filter.FullAddress2(stOrder.Organization?.SettlementId);
								// The street box shows the street with suffix when the address has
								// a street. Otherwise it shows QuickName, or "" when that is null.
								EST_CB_Street.Text = stOrder.AddressFrom.Street != null && stOrder.AddressFrom.Street.Trim().Length > 0 ? stOrder.AddressFrom.FullStreetWithSufix(stOrder.Organization?.SettlementId) : stOrder.AddressFrom.QuickName == null ? "" : stOrder.AddressFrom.QuickName;
								EST_CB_House.Text = stOrder.AddressFrom.HouseFull;
								if (EST_CB_House.DataSource != null)
									EST_CB_House.Items.Clear();
								EST_tB_Flat.Text = stOrder.AddressFrom.Flat;
								if (stOrder.AddressFrom.Porch != null && stOrder.AddressFrom.Porch.Trim().Length > 0)
								{
									EST_tB_Porch.Text = stOrder.AddressFrom.Porch;
								}
								else if (stOrder.AddressFrom.Porch == null || stOrder.AddressFrom.Porch.Trim().Length == 0)
								{
									if (EST_tB_Porch.Text.Trim().Length > 0)
										setESTControlColor_warning(EST_tB_Porch);
								}
								if (!string.IsNullOrEmpty(stOrder.AddressFrom.Info))
								{
									EST_tB_AddressInfo.Text = stOrder.AddressFrom.Info;
								}
								else if (string.IsNullOrEmpty(stOrder.AddressFrom.Info) && EST_tB_AddressInfo.Text.Trim().Length > 0)
									setESTControlColor_warning(EST_tB_AddressInfo);

								EST_tB_AddressInfo.Text = stOrder.AddressFrom.Info;

								// Focus goes to the porch while it is empty, otherwise on to the
								// address notes.
								if (EST_tB_Porch.Text.Trim().Length > 0)
								{
									_return = EST_tB_AddressInfo;
								}
								else
								{
									_return = EST_tB_Porch;
								}

								stOrder.AddressFrom.AddressType = _filter.AddressType;

								break;

							case _ET_AddressFilterType.Quick:
							case _ET_AddressFilterType.Phone:
								// Quick and Phone filters are copied whole. The visible fields are
								// then filled according to the filter's address type.
								stOrder.AddressFrom.CopyOf(_filter);

								label_HintFrom.Text = LocalizationStrings.ColumnName.CN_BAD_STORY_ADDRESS_NAME_TOOLTIP;
								EST_CB_House.Enabled = true;
								EST_tB_Flat.Enabled = true;
								EST_tB_Porch.Enabled = true;
								EST_tB_AddressInfo.Enabled = true;
								EST_tB_Info.Enabled = true;
								EST_CB_Street_to.Enabled = true;

								EST_tB_AddressInfo.Text = "";
								EST_tB_Porch.Text = "";
								EST_tB_Flat.Text = "";

								// Base, StreetBound and Other fill the fields, and errors are only
								// logged. InterCity also puts the full address into the hint. Any
								// other type, such as Quick, leaves the boxes cleared.
								switch (_filter.AddressType)
								{
									case cyvadex.core.Enums.EnumAddressType.Base:
									case cyvadex.core.Enums.EnumAddressType.StreetBound:
									case cyvadex.core.Enums.EnumAddressType.Other:
										try
										{
											EST_CB_Street.Text = _filter.FullStreetWithSufix(stOrder.Organization?.SettlementId);
											EST_CB_House.Text = _filter.HouseFull;
											EST_tB_Flat.Text = _filter.Flat;
											EST_tB_Porch.Text = _filter.Porch;
										}
										catch (Exception ex)
										{
											Global.Logger.MessageException(EnumLogType.Error, ex);
										}
										break;

									case cyvadex.core.Enums.EnumAddressType.InterCity:
										label_HintFrom.Text = _filter.FullAddress2(stOrder.Organization?.SettlementId);
										EST_CB_Street.Text = stOrder.AddressFrom.Street != null && stOrder.AddressFrom.Street.Trim().Length > 0 ? stOrder.AddressFrom.FullStreetWithSufix(stOrder.Organization?.SettlementId) : stOrder.AddressFrom.QuickName == null ? "" : stOrder.AddressFrom.QuickName;
										EST_CB_House.Text = _filter.HouseFull;
										EST_tB_Flat.Text = _filter.Flat;
										EST_tB_Porch.Text = _filter.Porch;
										break;
								}

								EST_tB_AddressInfo.Text = stOrder.AddressFrom.Info;

								// The house caption is chosen from BuildingType, with HOUSE as the
								// default. The flat caption depends on IsOffice.
								if (stOrder.AddressFrom.BuildingType == EnumBuildingType.Apartment)
									label_House.Text = LocalizationStrings.CommonStrings.PRIVATE_HOUSE;
								else if (stOrder.AddressFrom.BuildingType == EnumBuildingType.Kotedzh)
									label_House.Text = LocalizationStrings.CommonStrings.COTTAGE;
								else if (stOrder.AddressFrom.BuildingType == EnumBuildingType.Hostel)
									label_House.Text = LocalizationStrings.CommonStrings.HOSTEL;
								else
									label_House.Text = LocalizationStrings.CommonStrings.HOUSE;

								label_Flat.Text = stOrder.AddressFrom.IsOffice ?
									LocalizationStrings.CommonStrings.BUSINESS_PREMISES :
									LocalizationStrings.CommonStrings.APARTMENT;

								// When the address already has notes, focus skips past them to the
								// order info box.
								if (stOrder.AddressFrom.Info != null && stOrder.AddressFrom.Info.Trim().Length > 0)
								{
									_return = EST_tB_Info;
								}
								else
								{
									_return = EST_tB_AddressInfo;
								}

								stOrder.AddressFrom.AddressType = _filter.AddressType;
								break;

							// A bare street keeps whatever house, flat and porch were typed, and
							// disables everything after the house until it completes. Leftover
							// text is marked with the warning colour.
							case _ET_AddressFilterType.Street:
								{
									label_HintFrom.Text = "";
									EST_CB_House.Enabled = true;
									EST_tB_Flat.Enabled = false;
									EST_tB_Porch.Enabled = false;
									EST_tB_AddressInfo.Enabled = false;
									EST_tB_Info.Enabled = false;
									EST_CB_Street_to.Enabled = false;
									stOrder.AddressFrom.CopyOf(_filter);
									stOrder.AddressFrom.House = EST_CB_House.Text;
									stOrder.AddressFrom.Flat = EST_tB_Flat.Text;
									stOrder.AddressFrom.Porch = EST_tB_Porch.Text;
									EST_CB_Street.Text = _filter.get_AddressFrendly(stOrder.Organization?.SettlementId);
									if (EST_CB_House.Text.Trim().Length > 0)
										setESTControlColor_warning(EST_CB_House);
									if (EST_tB_Flat.Text.Trim().Length > 0)
										setESTControlColor_warning(EST_tB_Flat);
									if (EST_tB_Porch.Text.Trim().Length > 0)
										setESTControlColor_warning(EST_tB_Porch);
									if (EST_tB_AddressInfo.Text.Trim().Length > 0)
										setESTControlColor_warning(EST_tB_AddressInfo);
									if (EST_CB_House.DataSource != null)
										EST_CB_House.Items.Clear();
									// A typed house is completed at once through a recursive call
									// on the house combo, which runs the pickup-house path. Its
									// return value is discarded, so _return stays null.
									if (EST_CB_House.Text.Length > 0)
										EST_control_Complete(EST_CB_House);
								}
								break;

							// For unknown text, the typed fields are stored as is and all
							// identifiers and coordinates are zeroed. The address type is taken
							// from the filter, which is Other for a filter built from free text.
							case _ET_AddressFilterType.Unknown:

								EST_CB_House.Enabled = true;
								EST_tB_Flat.Enabled = false;
								EST_tB_Porch.Enabled = true;
								EST_tB_AddressInfo.Enabled = true;
								EST_tB_Info.Enabled = true;
								EST_CB_Street_to.Enabled = true;

								label_HintFrom.Text = App._T_Options.TXT_DEFAULT_ADDRESS_UNKNOWN_TEXT;

								if (EST_CB_House.Text.Trim().Length > 0)
									setESTControlColor_warning(EST_CB_House);
								if (EST_CB_House.DataSource != null)
									EST_CB_House.Items.Clear();

								if (EST_tB_Flat.Text.Trim().Length > 0)
									setESTControlColor_warning(EST_tB_Flat);
								if (EST_tB_Porch.Text.Trim().Length > 0)
									setESTControlColor_warning(EST_tB_Porch);
								if (EST_tB_AddressInfo.Text.Trim().Length > 0)
									setESTControlColor_warning(EST_tB_AddressInfo);

								stOrder.AddressFrom.Street = EST_CB_Street.Text;
								stOrder.AddressFrom.House = EST_CB_House.Text;
								stOrder.AddressFrom.Flat = EST_tB_Flat.Text;
								stOrder.AddressFrom.Porch = EST_tB_Porch.Text;
								stOrder.AddressFrom.Id = "";
								stOrder.AddressFrom.StreetId = null;
								stOrder.AddressFrom.ParentId = "";
								stOrder.AddressFrom.AreaId = null;
								stOrder.AddressFrom.AreaIdManual = null;
								stOrder.AddressFrom.QuickAddressTypeId = null;
								stOrder.AddressFrom.QuickId = null;
								stOrder.AddressFrom.QuickName = null;
								stOrder.AddressFrom.Longitude = 0;
								stOrder.AddressFrom.Latitude = 0;
								stOrder.AddressFrom.AddressType = _filter.AddressType;
								break;
						}
						// The pickup checkbox follows the filter. The order-wide intercity box is
						// only ever set here, never cleared.
						checkBox_InterCityFrom.Checked = _filter.IsInterCity_();
						if (_filter.IsInterCity_())
							chB_InterCity.Checked = true;

						// The area list and the change notification run for every filter type.
						// Coordinates are copied after the notification handlers have run.
						RefreshAddressAreaList();
						OnEvChangeOrderProperty(this.stOrder, ChangeOrderFlag.FromInt64(0x00_0000_0000_0001)); // Адрес подачи

						this.stOrder.AddressFrom.Coords.CopyOf(_filter.Coords);
					}
					break;

				case _ET_OrderComponents.from_Address_House:
					// Completing the house always detaches the pickup address from its phone
					// record.
					stOrder.AddressFrom.PhoneId = null;
					switch (_filter.FilterType)
					{
						case _ET_AddressFilterType.Unknown:

							label_HintFrom.Text = (_filter).Name;

							stOrder.AddressFrom.Id = "";
							stOrder.AddressFrom.ParentId = "";
							// ParseHouse receives the typed text. If that leaves HouseFull empty,
							// the flat is cleared as well.
							stOrder.AddressFrom.ParseHouse = EST_CB_House.Text;
							if (stOrder.AddressFrom.HouseFull.Length == 0)
							{
								stOrder.AddressFrom.Flat = "";
								EST_tB_Flat.Text = "";
							}

							stOrder.AddressFrom.QuickAddressTypeId = null;
							stOrder.AddressFrom.QuickId = null;
							stOrder.AddressFrom.QuickName = null;
							// Base, InterCity and StreetBound become StreetBound, because the
							// house is no longer a known one. Other stays Other.
							if (stOrder.AddressFrom.AddressType == EnumAddressType.Base
								|| stOrder.AddressFrom.AddressType == EnumAddressType.InterCity
								|| stOrder.AddressFrom.AddressType == EnumAddressType.StreetBound)
							{
								stOrder.AddressFrom.AddressType = EnumAddressType.StreetBound;
							}

							break;

						case _ET_AddressFilterType.House:

							label_HintFrom.Text = "";
							EST_CB_House.Text = (_filter).HouseFull;
							// A known house takes ParentId and house from the filter. Focus moves
							// to the flat only when the filter names a building.
							stOrder.AddressFrom.ParentId = (_filter).ParentId;
							stOrder.AddressFrom.ParseHouse = (_filter).House;
							if ((_filter).Building != null && (_filter).Building.Trim().Length > 0)
							{
								stOrder.AddressFrom.Building = (_filter).Building;
								stOrder.AddressFrom.BuildingTitleType = (_filter).BuildingTitleType;
								_return = EST_tB_Flat;
							}
							stOrder.AddressFrom.QuickAddressTypeId = null;
							stOrder.AddressFrom.QuickId = null;
							stOrder.AddressFrom.QuickName = null;
							stOrder.AddressFrom.AddressType = EnumAddressType.Base;

							stOrder.AddressFrom.Coords.CopyOf(_filter.Coords);
							break;
					}

					// Filter types other than Unknown and House change nothing above, but still
					// refresh areas and notify.
					RefreshAddressAreaList();
					OnEvChangeOrderProperty(this.stOrder, ChangeOrderFlag.FromInt64(0x00_0000_0000_0002)); // Адрес подачи улица
					break;

				#endregion Заполнение адреса подачи

				#region Заполнение адреса назначения

				case _ET_OrderComponents.to_Address_Street:
					{
						int number_point = -1;
						if (((EST_ObjectTag)_control.Tag).Tag2 != null)
							number_point = (int)((EST_ObjectTag)_control.Tag).Tag2;

						BralaFen CB_STREET = null;
						BralaFen CB_HOUSE = null;
						OrderAddress oAddress = null;
						// For extra points, the hint label is the Tag2 of the entry's Tag3, and
						// the intercity checkbox is the Tag1 of its Tag4.
						System.Windows.Forms.Label lb_hint = null;
						System.Windows.Forms.CheckBox checkBox_InterCity = null;

						if (number_point == -1)
						{
							CB_STREET = EST_CB_Street_to;
							CB_HOUSE = EST_CB_House_to;
							oAddress = stOrder.AddressTo;
							lb_hint = label_HintTo;
							checkBox_InterCity = checkBox_InterCityTo;
						}
						else
						{
							CB_STREET = (BralaFen)((EST_ObjectTag)listAddressTo[number_point].Tag2).Tag1;
							CB_HOUSE = (BralaFen)((EST_ObjectTag)listAddressTo[number_point].Tag2).Tag2;
							oAddress = (OrderAddress)listAddressTo[number_point].Tag1;
							lb_hint = (System.Windows.Forms.Label)((EST_ObjectTag)listAddressTo[number_point].Tag3).Tag2;
							checkBox_InterCity = (CheckBox)((EST_ObjectTag)listAddressTo[number_point].Tag4).Tag1;
						}
						switch (_filter.FilterType)
						{
							case _ET_AddressFilterType.AnyPlaceOrganization:
								{
									// A whole place needs no house, so the house leaves the tab
									// order and is marked completed.
									CB_HOUSE.TabStop = false;
									oAddress.CopyOf(_filter);
									lb_hint.Text = oAddress.FullAddress2(stOrder.Organization?.SettlementId);
									QuickAddressType quickAddressType = null;
									if (oAddress.QuickAddressTypeId != null)
										quickAddressType = ListQuickAddressType.Find(oAddress.QuickAddressTypeId);
									// For an airport quick-address type the hint gets the type
									// name in parentheses, for example "Hint (Name)".
									if (quickAddressType != null && quickAddressType.Class == EnumQuickAddressClass.Airport)
										lb_hint.Text = lb_hint.Text + " (" + quickAddressType.Name + ")";
									CB_STREET.Text = oAddress.Street != null && oAddress.Street.Trim().Length > 0 ? oAddress.Street2 : oAddress.QuickName == null ? "" : oAddress.QuickName;
									CB_HOUSE.Text = oAddress.HouseFull;
									if (CB_HOUSE.DataSource != null)
										CB_HOUSE.Items.Clear();
									CB_HOUSE.IsCompleted = true;
									// Only the last destination point moves focus on, to idle time
									// or the pickup street. Earlier points leave _return null.
									if (number_point + 1 == this.listAddressTo.Count)
									{
										_return = EST_tB_IdleTime.Visible ? (Control)EST_tB_IdleTime : EST_CB_Street;
									}
									oAddress.AddressType = _filter.AddressType;
								}
								break;

							case _ET_AddressFilterType.Area:
								// An area has no house, so the house box is emptied and marked
								// completed.
								lb_hint.Text = LocalizationStrings.CommonStrings.AREA;
								CB_STREET.Text = (_filter).get_AddressFrendly(stOrder.Organization?.SettlementId);
								oAddress.CopyOf(_filter);
								CB_HOUSE.Text = "";
								if (CB_HOUSE.DataSource != null)
									CB_HOUSE.Items.Clear();
								CB_HOUSE.IsCompleted = true;
								if (number_point + 1 == this.listAddressTo.Count)
								{
									_return = EST_tB_IdleTime.Visible ? (Control)EST_tB_IdleTime : EST_CB_Street;
								}
								break;

							case _ET_AddressFilterType.Quick:
							case _ET_AddressFilterType.Phone:
								oAddress.CopyOf(_filter);
								CB_HOUSE.TabStop = false;
								lb_hint.Text = LocalizationStrings.ColumnName.CN_BAD_STORY_ADDRESS_NAME_TOOLTIP;
								// Destination Quick/Phone filters also fill the street for the
								// Quick address type. InterCity falls back to QuickName when there
								// is no street.
								switch (_filter.AddressType)
								{
									case cyvadex.core.Enums.EnumAddressType.Base:
									case cyvadex.core.Enums.EnumAddressType.StreetBound:
									case cyvadex.core.Enums.EnumAddressType.Quick:
									case cyvadex.core.Enums.EnumAddressType.Other:
										CB_STREET.Text = (_filter).FullStreetWithSufix(stOrder.Organization?.SettlementId);
										break;

									case cyvadex.core.Enums.EnumAddressType.InterCity:
										CB_STREET.Text = _filter.Street != null && _filter.Street.Trim().Length > 0 ? _filter.FullStreetWithSufix(stOrder.Organization?.SettlementId) : _filter.QuickName == null ? "" : _filter.QuickName;
										break;
								}
								CB_HOUSE.Text = (_filter).HouseFull;
								CB_HOUSE.IsCompleted = true;
								if (number_point + 1 == this.listAddressTo.Count)
								{
									_return = EST_tB_IdleTime.Visible ? (Control)EST_tB_IdleTime : EST_CB_Street;
								}
								break;

							case _ET_AddressFilterType.Street:
								lb_hint.Text = "";
								// As for pickup, a bare street keeps the typed house. A non-empty
								// house is completed through a recursive call.
								CB_STREET.Text = (_filter).get_AddressFrendly(stOrder.Organization?.SettlementId);
								oAddress.CopyOf(_filter);
								oAddress.House = CB_HOUSE.Text;
								if (CB_HOUSE.Text.Length > 0)
									EST_control_Complete(CB_HOUSE);
								break;

							case _ET_AddressFilterType.Unknown:
								lb_hint.Text = (_filter).Name;
								// The type is first set to Other and then overwritten by the
								// filter's AddressType.
								oAddress.AddressType = EnumAddressType.Other;

								oAddress.Id = "";
								oAddress.StreetId = null;
								oAddress.Street = CB_STREET.Text;
								oAddress.House = CB_HOUSE.Text;
								oAddress.ParentId = "";
								oAddress.AreaId = null;
								oAddress.AreaIdManual = null;
								oAddress.QuickAddressTypeId = null;
								oAddress.QuickId = null;
								oAddress.QuickName = null;
								oAddress.AddressType = _filter.AddressType;
								if (CB_HOUSE.DataSource != null)
									CB_HOUSE.Items.Clear();
								break;
						}

						// The point's checkbox follows the filter. The order-wide box is only set,
						// never cleared.
						checkBox_InterCity.Checked = _filter.IsInterCity_();
						if (_filter.IsInterCity_())
							chB_InterCity.Checked = true;

						oAddress.Coords.CopyOf(_filter.Coords);

						//Обязательное поле
						CB_HOUSE.Enabled = true;
						break;
					}

				case _ET_OrderComponents.to_Address_House:
					{
						int number_point = -1;
						if (((EST_ObjectTag)_control.Tag).Tag2 != null)
							number_point = (int)((EST_ObjectTag)_control.Tag).Tag2;

						BralaFen CB_HOUSE = null;
						OrderAddress oAddress = null;
						System.Windows.Forms.Label lb_hint = null;
						System.Windows.Forms.CheckBox checkBox_InterCity = null;

						if (number_point == -1)
						{
							CB_HOUSE = EST_CB_House_to;
							oAddress = stOrder.AddressTo;
							lb_hint = label_HintTo;
							checkBox_InterCity = checkBox_InterCityTo;
						}
						else
						{
							CB_HOUSE = (BralaFen)((EST_ObjectTag)listAddressTo[number_point].Tag2).Tag2;
							oAddress = (OrderAddress)listAddressTo[number_point].Tag1;
							lb_hint = (System.Windows.Forms.Label)((EST_ObjectTag)listAddressTo[number_point].Tag3).Tag2;
							checkBox_InterCity = (CheckBox)((EST_ObjectTag)listAddressTo[number_point].Tag4).Tag1;
						}

						// Completing a destination house always detaches the point from its phone
						// record.
						oAddress.PhoneId = null;
						switch (_filter.FilterType)
						{
							case _ET_AddressFilterType.Unknown:
								lb_hint.Text = (_filter).Name;
								oAddress.Id = "";
								oAddress.ParentId = "";
								oAddress.ParseHouse = CB_HOUSE.Text;
								// A house typed on a Base, InterCity or StreetBound address makes
								// it StreetBound. Any other type becomes Other.
								if (oAddress.AddressType == EnumAddressType.Base
									|| oAddress.AddressType == EnumAddressType.InterCity
									|| oAddress.AddressType == EnumAddressType.StreetBound)
								{
									oAddress.AddressType = EnumAddressType.StreetBound;
								}
								else
								{
									oAddress.AddressType = EnumAddressType.Other;
								}
								if (number_point + 1 == this.listAddressTo.Count)
								{
									_return = EST_tB_IdleTime.Visible ? (Control)EST_tB_IdleTime : EST_CB_Street;
								}
								break;

							case _ET_AddressFilterType.House:
								lb_hint.Text = "";
								CB_HOUSE.Text = (_filter).HouseFull;
								// A known house takes its Id, ParentId and house from the filter,
								// and the point's address becomes Base.
								oAddress.Id = (_filter).Id;
								oAddress.ParentId = (_filter).ParentId;
								oAddress.ParseHouse = (_filter).House;
								if ((_filter).Building != null && (_filter).Building.Trim().Length > 0)
								{
									oAddress.Building = (_filter).Building;
									oAddress.BuildingTitleType = (_filter).BuildingTitleType;
								}
								oAddress.AddressType = EnumAddressType.Base;
								if (number_point + 1 == this.listAddressTo.Count)
								{
									_return = EST_tB_IdleTime.Visible ? (Control)EST_tB_IdleTime : EST_CB_Street;
								}
								break;
						}

						checkBox_InterCity.Checked = _filter.IsInterCity_();
						if (_filter.IsInterCity_())
							chB_InterCity.Checked = true;

						oAddress.Coords.CopyOf(_filter.Coords);

						break;
					}

					#endregion Заполнение адреса назначения
			}

			// Returns the focus target chosen by the address branches, or null when none was
			// chosen.
			return _return;
		}
	}
}

/*
 * Keeps the order's route, distance and price in step with the addresses typed into the
 * order-taking control, and fills the street suggestion lists. get_Route collects the origin, the
 * destination and each extra destination from listAddressTo, fills in missing coordinates from
 * quick addresses and syncs the additional-address service count. When every coordinate is valid,
 * it requests a distance (skipped if the coordinates match the previous request), recalculates
 * cost, raises change events and sends the route to the map. InitFilter sends a suggestion control
 * to the street or house lookup, and Init_Filter_street builds the items from a find-address
 * command. State shared across calls lives in stOrder, pcGetDistance, stPCRoute, sCostDescription
 * and sLastFilter.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Threading;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Helpers;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using CYVADEX.App;
using CYVADEX.Core;
using CYVADEX.CYVADEX_MAP_Dispatcher;
using CYVADEX.ESTControls;

#endregion

namespace CYVADEX.UserControls
{
	public partial class UCOrderTake:UserControl
	{
		/// <summary>
		/// Syncs the SERVICE_ADDITIONAL_ADDRESS entry in stOrder.AdditionalServicesWithNumbers with
		/// count, the number of extra destinations, and refreshes the service text box when the
		/// array changes.
		/// </summary>
		private void AddAdditionalAddressToAdditionalList(int count)
		{
			// With count 0 only the first matching entry is removed. If there is no such entry, or
			// no array at all, nothing is refreshed.
			if (count == 0 && stOrder.AdditionalServicesWithNumbers != null)
			{
				List<AdditionalServiceWithNumber> arrAddServIdNmbr = stOrder.AdditionalServicesWithNumbers.ToList();
				if (!arrAddServIdNmbr.Exists(addServ => addServ.AddServiceAcronym.Equals("SERVICE_ADDITIONAL_ADDRESS")))
				{
					return;
				}
				AdditionalServiceWithNumber add_Addr_Servet = arrAddServIdNmbr.First(addServ => addServ.AddServiceAcronym.Equals("SERVICE_ADDITIONAL_ADDRESS"));
				arrAddServIdNmbr.Remove(add_Addr_Servet);

				stOrder.AdditionalServicesWithNumbers = arrAddServIdNmbr.ToArray();

				Fill_TB_AdditionalService(stOrder.AdditionalServicesWithNumbers);
			}
			else if (count == 0 && stOrder.AdditionalServicesWithNumbers == null)
				return;
			else 
			{
				// The entry is added only if the order's service level has an element with this
				// acronym and IsAuto set. Otherwise the method returns without touching the array
				// or the text box.
				IEnumerable<ServiceLevelElement> additionalAddressServiceElement =  ListServiceLevelElement.Get().Where(serviceLevelElement => serviceLevelElement.IdServiceLevel.Equals(stOrder.IdServiceLevel) && serviceLevelElement.AdditionalService.IsAuto ==  true && serviceLevelElement.AddServiceAcronym.Equals("SERVICE_ADDITIONAL_ADDRESS"));

				if (additionalAddressServiceElement.Count() != 0 )
				{	
					// With no array yet, a one-element array is created. For example, two extra
					// destinations give Nmbr = 2.
					if (stOrder.AdditionalServicesWithNumbers == null)
					{
						var arr = new List<AdditionalServiceWithNumber>
							{
								new AdditionalServiceWithNumber
									{
										AddServiceAcronym =
											additionalAddressServiceElement.First().AddServiceAcronym,
										Name = additionalAddressServiceElement.First().AdditionalService.ServiceName,
										Nmbr = count
									}
							};
						stOrder.AdditionalServicesWithNumbers = arr.ToArray();

						Fill_TB_AdditionalService(stOrder.AdditionalServicesWithNumbers);
						return;
					}
					else if (stOrder.AdditionalServicesWithNumbers != null)
					{
						IEnumerable<AdditionalServiceWithNumber> existAdditionalAddressService = stOrder.AdditionalServicesWithNumbers.ToList().Where(addServ => addServ.AddServiceAcronym.Equals( additionalAddressServiceElement.First().AddServiceAcronym));

						// A missing entry is appended. An existing one keeps its place, and the
						// first match only has its Nmbr set to count.
						if (!existAdditionalAddressService.Any())
						{
							List<AdditionalServiceWithNumber> list = stOrder.AdditionalServicesWithNumbers.ToList();
							list.Add(new AdditionalServiceWithNumber
								{
									AddServiceAcronym =
										additionalAddressServiceElement.First().AddServiceAcronym,
									Name = additionalAddressServiceElement.First().AdditionalService.ServiceName,
									Nmbr = count
								});
							stOrder.AdditionalServicesWithNumbers = list.ToArray();
						}
						else
							existAdditionalAddressService.First().Nmbr = count;
					}
				}
				else
					return;
				Fill_TB_AdditionalService(stOrder.AdditionalServicesWithNumbers);
			}
		}

		// обновить данные маршрута
		private void get_Route()
		{
			// Any exception is logged and swallowed. Steps already applied to stOrder and the
			// controls stay applied.
			try
			{
				var arrAddress = new List<OrderAddress>();
				// Coordinates are looked up only for addresses not yet marked correct. Each
				// warning picture box is shown while its address is still unresolved after the
				// lookup.
				if (!stOrder.AddressFrom.IsCorrectCoords)
					stOrder.AddressFrom.Coords.CopyOf(ListQuickAddress.get_AddressCoords(stOrder.AddressFrom));

				pictureBox_CoordFrom.Visible = (!stOrder.AddressFrom.IsCorrectCoords);

				if (!stOrder.AddressTo.IsCorrectCoords)
					stOrder.AddressTo.Coords.CopyOf(ListQuickAddress.get_AddressCoords(stOrder.AddressTo));

				pictureBox_CoordTo.Visible = (!stOrder.AddressTo.IsCorrectCoords);

				arrAddress.Add(stOrder.AddressFrom);
				arrAddress.Add(stOrder.AddressTo);

				// Each row of listAddressTo carries its OrderAddress in Tag1 and an EST_ObjectTag
				// in Tag3 whose Tag4 is the row's warning picture box.
				for (int i = 0; i < listAddressTo.Count; i++)
				{
					var addressTo = (OrderAddress)listAddressTo[i].Tag1;
					if (!addressTo.IsCorrectCoords)
						addressTo.Coords.CopyOf(ListQuickAddress.get_AddressCoords(addressTo));

					arrAddress.Add(addressTo);

					var pb = (EST_ObjectTag)listAddressTo[i].Tag3;
					((PictureBox)pb.Tag4).Visible = !addressTo.IsCorrectCoords;
				}

				// Called before the coordinate check, so the service count follows the number of
				// extra destinations even when some coordinates are missing.
				if (listAddressTo.Count != 0 && stOrder.IdServiceLevel != null)
				{
					AddAdditionalAddressToAdditionalList(listAddressTo.Count);
				}

				bool bCorrectCoords = true;
				for (int i = 0; i < arrAddress.Count; i++)
				{
					if (!arrAddress[i].IsCorrectCoords)
					{
						bCorrectCoords = false;
						break;
					}
				}

				// The route is computed only when every address, the extra ones included, has
				// correct coordinates. Otherwise the else branch clears the distance.
				if (bCorrectCoords)
				{
					var arrCoords = new List<GeoCoordinate>();
					var coord = new GeoCoordinate();
					coord.Latitude = stOrder.AddressFrom.Latitude;
					coord.Longitude = stOrder.AddressFrom.Longitude;
					arrCoords.Add(coord);

					coord = new GeoCoordinate();
					coord.Latitude = stOrder.AddressTo.Latitude;
					coord.Longitude = stOrder.AddressTo.Longitude;
					arrCoords.Add(coord);

					// Extra destinations whose latitude or longitude is exactly zero are left out
					// of the coordinate list sent for distance.
					for (int i = 0; i < listAddressTo.Count; i++)
					{
						var addressTo = (OrderAddress)listAddressTo[i].Tag1;
						if (!addressTo.IsCorrectCoords)
							addressTo.Coords.CopyOf(ListQuickAddress.get_AddressCoords(addressTo));

						if (addressTo.Latitude != 0d
							&& addressTo.Longitude != 0d)
						{
							coord = new GeoCoordinate();
							coord.Latitude = addressTo.Latitude;
							coord.Longitude = addressTo.Longitude;
							arrCoords.Add(coord);
						}
					}

					// In init mode no request is sent. The request and a route carrying the
					// order's stored distance are cached, so the next call with unchanged
					// coordinates counts as the same route and keeps that distance.
					if (bInit)
					{
						pcGetDistance = new PCGetDistance();
						pcGetDistance.CityId = stOrder.CityId;
						pcGetDistance.Coords = arrCoords.ToArray();
						stPCRoute = new PCRoute();
						stPCRoute.Length = stOrder.Distance;
					}
					else
					{
						bool bSameRoute = false;
						int iResult = -1;
						// The previous route is reused only if it exists, the city matches and the
						// coordinates match exactly, index by index. Reordering the stops counts
						// as a change.
						if (stPCRoute != null && pcGetDistance != null && pcGetDistance.CityId == stOrder.CityId)
						{
							GeoCoordinate[] arrNewCoords = arrCoords.ToArray();
							if (pcGetDistance.Coords != null && pcGetDistance.Coords.Length == arrNewCoords.Length)
							{
								bool bChanged = false;
								for (int i = 0; i < arrNewCoords.Length; i++)
								{
									if (pcGetDistance.Coords[i].Latitude != arrNewCoords[i].Latitude || pcGetDistance.Coords[i].Longitude != arrNewCoords[i].Longitude)
									{
										bChanged = true;
										break;
									}
								}

								if (!bChanged)
								{
									bSameRoute = true;
									iResult = 0;
								}
							}
						}

						// stPCRoute is cleared before a new request, so afterwards only a non-null
						// stPCRoute together with a result of 0 marks a usable distance. NeedRoute
						// is set on each new request.
						if (!bSameRoute)
						{
							stPCRoute = null;
							pcGetDistance = new PCGetDistance();
							pcGetDistance.CityId = stOrder.CityId;
							pcGetDistance.Coords = arrCoords.ToArray();
							pcGetDistance.NeedRoute = 1;
							JsonCommandResult jsonResult;
							iResult = Global.Commander.action(pcGetDistance, true, _json_PCGetDistance_CallBack, out jsonResult);
						}

						// A reused route keeps its stored length. A new length passes through
						// get_RoundDistance first and is written back into stPCRoute, so a later
						// reuse gets the rounded value.
						if (iResult == 0 && stPCRoute != null)
						{
							TripCostCalculationResult csr = null;
							decimal distance;
							if (bSameRoute)
							{
								distance = stPCRoute.Length;
							}
							else
							{
								distance = ListContractorTariff.get_RoundDistance(stOrder, stPCRoute.Length);
								stPCRoute.Length = distance;
							}

							// Outside tariff-two-zero (not enabled for the organization and not a
							// copy of such an order), cost follows the effective tariff id:
							// ContractorTariffId when non-empty, otherwise Tariff.Id.
							if (!TariffTwoZeroHelper.IsEnabled(stOrder.OrganizationId) && (!(Mode == _ET_UC_TakeOrderMode.Copy && stOrderOrig.IsTariffTwoZero)))
							{
								// считаем расстояние и стоимость, если этого нужно
								if (stOrder.Distance != distance)
								{
									stOrder.Distance = distance;
									decimal cost;
									// For any tariff id other than "1", cost is the tariff pay sum
									// for the distance divided by 1000. For "1", get_Cost also
									// returns a description text and a calculation result.
									if ((stOrder.ContractorTariffId.Length != 0 ? stOrder.ContractorTariffId : stOrder.Tariff.Id) != "1")
									{
										cost = ListContractorTariff.get_TariffPaySum((stOrder.ContractorTariffId.Length != 0 ? stOrder.ContractorTariffId : stOrder.Tariff.Id), null, stOrder.Distance / 1000, null, null);
									}
									else
									{
										string cost_desc = "";
										cost = ListContractorTariff.get_Cost(stOrder, out cost_desc, out csr, null);

										if (cost != decimal.Zero && csr != null && csr.TripDetails != null)
										{
											string costDesc = csr.TripDetails.GetDescription(csr.OrganizationCurrency);
											toolTip1.SetToolTip(EST_tB_Info, costDesc);
										}

										// sCostDescription holds the text last appended to the
										// info box, so it can be replaced rather than repeated.
										// For example, with "call first" and nothing stored, "350"
										// gives "call first 350". The next time, that 350 is
										// swapped for the new text.
										if (this.sCostDescription.Length != 0 && EST_tB_Info.Text.Contains(this.sCostDescription))
										{
											EST_tB_Info.Text = EST_tB_Info.Text.Replace(this.sCostDescription, cost_desc);
										}
										else
										{
											EST_tB_Info.Text = EST_tB_Info.Text + (EST_tB_Info.Text.Length != 0 ? " " : "") + cost_desc;
										}

										this.sCostDescription = cost_desc;
									}

									// The distance event is always raised before the cost event.
									// The cost event, and the stored calculation result, change
									// only when PaySum actually differs.
									OnEvChangeOrderProperty(stOrder, ChangeOrderFlag.FromInt64(ChangeOrderFlag.FlagPropertyDistance));

									if (stOrder.PaySum != cost)
									{
										stOrder.PaySum = cost;
										stOrder.TripCostCalculationResult = csr;
										OnEvChangeOrderProperty(stOrder, ChangeOrderFlag.FromInt64(ChangeOrderFlag.FlagPropertyCost));
									}
								}
								else if ((stOrder.ContractorTariffId.Length != 0 ? stOrder.ContractorTariffId : stOrder.Tariff.Id) == "1")
								{
									string cost_desc;
									// With the distance unchanged and tariff "1", only the tooltip
									// and sCostDescription are refreshed, not the info text. The
									// later SetToolTip with cost_desc overwrites the trip-details
									// tooltip just set.
									if (ListContractorTariff.get_Cost(stOrder, out cost_desc, out csr, null) != decimal.Zero && csr != null && csr.TripDetails != null)
									{
										string costDesc = csr.TripDetails.GetDescription(csr.OrganizationCurrency);
										toolTip1.SetToolTip(EST_tB_Info, costDesc);
									}
									toolTip1.SetToolTip(EST_tB_Info, cost_desc);
									sCostDescription = cost_desc;
								}
							}
							else if (stOrder.Distance != distance)
							{
								// Under tariff-two-zero, every change of distance is costed
								// through get_Cost, whatever the tariff id.
								stOrder.Distance = distance;
								string cost_desc = "";
								decimal cost = ListContractorTariff.get_Cost(stOrder, out cost_desc, out csr, null);

								if (cost != decimal.Zero && csr != null && csr.TripDetails != null)
								{
									string costDesc = csr.TripDetails.GetDescription(csr.OrganizationCurrency);
									toolTip1.SetToolTip(EST_tB_Info, costDesc);
								}

								if(this.sCostDescription.Length != 0 && EST_tB_Info.Text.Contains(this.sCostDescription))
								{
									EST_tB_Info.Text = EST_tB_Info.Text.Replace(this.sCostDescription, cost_desc);
								}
								else
								{
									EST_tB_Info.Text = EST_tB_Info.Text + (EST_tB_Info.Text.Length != 0 ? " " : "") + cost_desc;
								}

								this.sCostDescription = cost_desc;

								OnEvChangeOrderProperty(stOrder, ChangeOrderFlag.FromInt64(ChangeOrderFlag.FlagPropertyDistance));

								if (stOrder.PaySum != cost)
								{
									stOrder.PaySum = cost;
									stOrder.TripCostCalculationResult = csr;
									OnEvChangeOrderProperty(stOrder, ChangeOrderFlag.FromInt64(ChangeOrderFlag.FlagPropertyCost));
								}
							}
							else
							{
								// With the distance unchanged under tariff-two-zero, only the
								// tooltip and sCostDescription are refreshed.
								string cost_desc;
								if (ListContractorTariff.get_Cost(stOrder, out cost_desc, out csr, null) != decimal.Zero && csr != null && csr.TripDetails != null)
								{
									string costDesc = csr.TripDetails.GetDescription(csr.OrganizationCurrency);
									toolTip1.SetToolTip(EST_tB_Info, costDesc);
								}
								toolTip1.SetToolTip(EST_tB_Info, cost_desc);
								sCostDescription = cost_desc;
							}
						}
						else if (stOrder.Distance != decimal.Zero)
						{
							// A failed or empty result zeroes distance and price, raising the cost
							// event and then the distance event, but only if a distance was set.
							// Nothing is raised when it was already zero.
							stOrder.Distance = decimal.Zero;
							stOrder.PaySum = decimal.Zero;
							stOrder.TripCostCalculationResult = null;
							OnEvChangeOrderProperty(stOrder, ChangeOrderFlag.FromInt64(ChangeOrderFlag.FlagPropertyCost));
							OnEvChangeOrderProperty(stOrder, ChangeOrderFlag.FromInt64(ChangeOrderFlag.FlagPropertyDistance));
						}

						// Logged only after a new distance request, not when the cached route was
						// reused.
						if (!bSameRoute)
							_T_Log._MessageDebug(0, "UC_OrderTake::get_Route т. " + stOrder.Phone.NumberFrendly + " dist. " + stOrder.Distance.ToString() + " sum " + stOrder.PaySum.ToString());
					}

					// The map receives every address, including any extra destination skipped
					// above for a zero coordinate. It is called in init mode as well.
					CYVADEX.CYVADEX_MAP_Dispatcher.CESTMapInterface.SendCommandGetRoute(arrAddress, stOrder.CityId, false);
				}
				else
				{
					// With incomplete coordinates, the cost description is still refreshed for
					// tariff "1" outside tariff-two-zero. The distance and price are then zeroed,
					// as in the failure branch.
					bool bTariffTwoZero = TariffTwoZeroHelper.IsEnabled(stOrder.OrganizationId) || (Mode == _ET_UC_TakeOrderMode.Copy && stOrderOrig.IsTariffTwoZero);
					if ((stOrder.ContractorTariffId.Length != 0 ? stOrder.ContractorTariffId : stOrder.Tariff.Id) == "1" && !bTariffTwoZero)
					{
						string cost_desc = "";
						ListContractorTariff.get_Cost(stOrder, out cost_desc, out TripCostCalculationResult csr, null);

						if (this.sCostDescription.Length != 0 && EST_tB_Info.Text.Contains(this.sCostDescription))
						{
							EST_tB_Info.Text = EST_tB_Info.Text.Replace(this.sCostDescription, cost_desc);
						}
						else
						{
							EST_tB_Info.Text = EST_tB_Info.Text + (EST_tB_Info.Text.Length != 0 ? " " : "") + cost_desc;
						}

						this.sCostDescription = cost_desc;
					}

					if (stOrder.Distance != decimal.Zero)
					{
						stOrder.Distance = decimal.Zero;
						stOrder.PaySum = decimal.Zero;
						stOrder.TripCostCalculationResult = null;
						OnEvChangeOrderProperty(stOrder, ChangeOrderFlag.FromInt64(ChangeOrderFlag.FlagPropertyCost));
						OnEvChangeOrderProperty(stOrder, ChangeOrderFlag.FromInt64(ChangeOrderFlag.FlagPropertyDistance));
					}
				}

				// Runs after every successful pass, so readiness to take the order is re-evaluated
				// whichever branch was taken.
				OnCompleteStateChange(_List_Orders.IsReadyToTake(stOrder, stOrderOrig, Mode));
			}
			catch (Exception e)
			{
				Global.Logger.MessageException(EnumLogType.Error, e);
			}
		}

		#region Компоненты подсказки

		/// <summary>
		/// Paints each control whose flag is set in _stFlag with ColorLight. Controls whose flags
		/// are clear keep their current color; nothing is reset here.
		/// </summary>
		private void set_LightFields(ChangeOrderFlag _stFlag)
		{
			if (_stFlag.IsSetFlag(ChangeOrderFlag.FlagPropertyStreetFrom))
				EST_CB_Street.BackColor = ColorLight;

			if (_stFlag.IsSetFlag(ChangeOrderFlag.FlagPropertyHouseFrom))
				EST_CB_House.BackColor = ColorLight;

			if (_stFlag.IsSetFlag(ChangeOrderFlag.FlagPropertyHouse_NotExistFrom))
				label_House.BackColor = ColorLight;

			if (_stFlag.IsSetFlag(ChangeOrderFlag.FlagPropertyFlatFrom))
				EST_tB_Flat.BackColor = ColorLight;

			if (_stFlag.IsSetFlag(ChangeOrderFlag.FlagPropertyFlatNotExistFrom))
				label_Flat.BackColor = ColorLight;

			if (_stFlag.IsSetFlag(ChangeOrderFlag.FlagPropertyPorchFrom))
				EST_tB_Porch.BackColor = ColorLight;

			if (_stFlag.IsSetFlag(ChangeOrderFlag.FlagPropertyPlaceFrom))
				EST_tB_AddressInfo.BackColor = ColorLight;

			if (_stFlag.IsSetFlag(ChangeOrderFlag.FlagPropertyStreetTo))
				EST_CB_Street_to.BackColor = ColorLight;

			if (_stFlag.IsSetFlag(ChangeOrderFlag.FlagPropertyHouseTo))
				EST_CB_House_to.BackColor = ColorLight;

			if (_stFlag.IsSetFlag(ChangeOrderFlag.FlagPropertyInfo))
				EST_tB_Info.BackColor = ColorLight;

			if (_stFlag.IsSetFlag(ChangeOrderFlag.FlagPropertyAdditionalPhone))
				EST_tB_AdditionalPhone.BackColor = ColorLight;

			if (_stFlag.IsSetFlag(68719476736L))
				EST_TB_AdditionalService.BackColor = ColorLight;

			if (_stFlag.IsSetFlag(137438953472L))
				EST_tb_ContractorCard.BackColor = ColorLight;
		}

		// инициализировать фильтр управляющего компонента заказа
		private void InitFilter(BralaFen _control)
		{
			// Tag must be an EST_ObjectTag whose Tag1 holds the component kind. Controls without
			// it, and kinds not listed below, are ignored.
			if (_control.Tag == null)
				return;

			if (((EST_ObjectTag)_control.Tag).Tag1 == null)
				return;

			var ctrl = (_ET_OrderComponents)((EST_ObjectTag)_control.Tag).Tag1;
			switch (ctrl)
			{
				// улица откуда заказ
				case _ET_OrderComponents.from_Address_Street:
					{
						Global.Logger.MessageInfo("<ucOrderTake::InitFilter> from_Address_Street Init_Filter_street start");
						Init_Filter_street(_control, _control.Filter.TrimStart(), EnumPhoneAddressType.From);
						Global.Logger.MessageInfo("<ucOrderTake::InitFilter> from_Address_Street Init_Filter_street done");
					}

					set_ControlColor(_control);
					break;
				// дом откуда заказ
				case _ET_OrderComponents.from_Address_House:
					// если список домов открыт, то фильтр не срабатывает, для этого берём дом, если ломанётся, то из управляющей компоненты

					Init_Filter_house(_control, stOrder.AddressFrom.StreetId, (_control.Filter.Length != 0) ? _control.Filter.TrimStart() : _control.Text.TrimStart());

					set_ControlColor(_control);
					break;
				// улица куда заказ
				case _ET_OrderComponents.to_Address_Street:

					Init_Filter_street(_control, _control.Filter.TrimStart(), EnumPhoneAddressType.To);

					set_ControlColor(_control);
					break;
				// дом куда заказ
				case _ET_OrderComponents.to_Address_House:
					{
						// если список домов открыт, то фильтр не срабатывает, для этого берём дом, если ломанётся, то из управляющей компоненты
						var nmbr_Addr = -1;
						// Tag2 holds the row index into listAddressTo. When it is absent (-1), the
						// main destination address supplies the street for the house lookup.
						if (((EST_ObjectTag)_control.Tag).Tag2 != null)
						{
							nmbr_Addr = (int)((EST_ObjectTag)_control.Tag).Tag2;
						}

						OrderAddress address;
						if (nmbr_Addr == -1)
						{
							address = stOrder.AddressTo;
						}
						else
						{
							address = (OrderAddress)listAddressTo[nmbr_Addr].Tag1;
						}

						Init_Filter_house(_control, address.StreetId, (_control.Filter.Length != 0) ? _control.Filter.TrimStart() : _control.Text.TrimStart());
					}

					set_ControlColor(_control);
					break;
			}
		}

		// Улица
		private void Init_Filter_street(BralaFen _ucbralaFen, string _sFilter, EnumPhoneAddressType _etPhoneAddrType)
		{
			// A filter made only of commas, dots, hyphens and slashes counts as empty. For
			// example, "-/." becomes "".
			_sFilter = _sFilter.TrimStart();
			if (_sFilter.Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Length == 0)
				_sFilter = "";

			// A non-empty filter equal to the previous one skips the request. An empty filter
			// always re-queries.
			if (_sFilter.Length != 0 && sLastFilter == _sFilter) // если ничего не изменилось, то не дымимся
				return;

			sLastFilter = _sFilter;

			try
			{
				_T_List<_ST_BralaFenItem> arrItems = new _T_List<_ST_BralaFenItem>();

				var cmdFindAddress = new PCFindAddress();
				switch (_etPhoneAddrType)
				{
					// The phone number narrows the search. The destination prefers the reply phone
					// when it exists and falls back to the caller's number.
					case EnumPhoneAddressType.From:
						{
							// для НД используем номер абонента НАЗЫВАЮЩЕГО, если он есть
							if (stOrder.Phone.Number.Length != 0)
								cmdFindAddress.PhoneNumber = stOrder.Phone.Number;
						}
						break;
					case EnumPhoneAddressType.To:
						{
							// для НД используем номер абонента ОТВЕЧАЮЩЕГО, если он есть
							if (stOrder.PhoneReply.Exist)
								cmdFindAddress.PhoneNumber = stOrder.PhoneReply.Number;
							else
								cmdFindAddress.PhoneNumber = stOrder.Phone.Number;
						}
						break;
					default:
						throw new Exception("UC_OrderTake::Init_Filter_street:asda35ewew3533");
				}

				// Pattern is sent only when the filter is non-empty. The organization's settlement
				// and id are added only if the organization is found.
				cmdFindAddress.AddressDirectionType = (_etPhoneAddrType == EnumPhoneAddressType.From) ? EnumAddressDirectionType.From : EnumAddressDirectionType.To;

				if (_sFilter.Length != 0)
					cmdFindAddress.Pattern = _sFilter;

				cmdFindAddress.CityId = stOrder.CityId;
				if (!string.IsNullOrEmpty(stOrder.OrganizationId))
				{
					Organization organization = ListOrganization.Get().Find(stOrder.OrganizationId);
					if (organization != null)
					{
						cmdFindAddress.SettlementId = organization.SettlementId;
						cmdFindAddress.OrganizationId = organization.Id;
					}
				}

				// The server is asked for at most 200 results.
				cmdFindAddress.MaxCount = 200;

				CommanderResult r = cmdFindAddress.Send(null);
				r?.ThrowInternalExceptionIfNeeded();

				var arrFindResult = r.ObjectAsList;
				// The results are read in three passes, so phone addresses (light green), then
				// streets (silver), then quick addresses (orange) come in that order. Each group
				// is numbered from 1.
				int iNo = 1;
				foreach (var o in arrFindResult)
				{
					if (o.GetType() == typeof(PhoneAddress))
					{
						// A phone address tied to another city is skipped. The item's type value
						// gains 1000 when IsLocArea is set.
						var _stAf = new _ST_AddressFilter((PhoneAddress)o) { FilterType = _ET_AddressFilterType.Phone, PhoneId = ((PhoneAddress)o).PhoneId };

						// если к телефону привязан город, то берём адреса только с этим городом
						if ((_stAf.Area != null) && (_stAf.Area.CityId != stOrder.CityId))
							continue;

						// When FullAddress2 is empty, the shown text is the friendly address
						// followed by the street with suffix in parentheses, if there is one.
						string sAddrFrendly = _stAf.FullAddress2(stOrder.Organization?.SettlementId);
						if (string.IsNullOrEmpty(sAddrFrendly))
						{
							var stAddress = _stAf.FullStreetWithSufix(stOrder.Organization?.SettlementId);
							sAddrFrendly = (_stAf.get_AddressFrendly(stOrder.Organization?.SettlementId)) + (string.IsNullOrEmpty(stAddress) ? "" : " (" + stAddress + ")");
						}

						var datasourceItem = new _ST_BralaFenItem(sAddrFrendly, _stAf.get_AddressFrendly(stOrder.Organization?.SettlementId), _stAf, Color.LightGreen, Convert.ToInt32(_stAf.FilterType) + 1000 * (_stAf.IsLocArea ? 1 : 0), iNo++);
						arrItems.Add(datasourceItem);
					}
				}

				iNo = 1;
				foreach (var o in arrFindResult)
				{
					if (o.GetType() == typeof(FindStreet))
					{
						// Streets with id "0" are skipped. A street in the organization's own
						// settlement has its settlement name and abbreviation cleared.
						var _stAf = new _ST_AddressFilter((FindStreet)o) { FilterType = _ET_AddressFilterType.Street };

						// unknown street
						if (_stAf.StreetId == "0")
						{
							continue;
						}

						if (cmdFindAddress.SettlementId != null && ((FindStreet)o).SettlementId == cmdFindAddress.SettlementId)
						{
							_stAf.SettlementName = null;
							_stAf.SettlementSocr = null;
						}

						var datasourceItem = new _ST_BralaFenItem(
							_stAf.get_AddressFrendly(stOrder.Organization?.SettlementId),
							_stAf.get_AddressFrendly(stOrder.Organization?.SettlementId),
							_stAf,
							Color.Silver,
							Convert.ToInt32(_stAf.FilterType) + 1000 * (_stAf.IsLocArea ? 1 : 0),
							iNo++);
						arrItems.Add(datasourceItem);
					}
				}

				iNo = 1;
				foreach (var o in arrFindResult)
				{
					if (o.GetType() == typeof(QuickAddress))
					{
						// Quick addresses of another organization are skipped. For the origin,
						// entries with no street, no settlement and no correct coordinates are
						// skipped too, as are those of type "1".
						if (((QuickAddress)o).OrganizationId != null && ((QuickAddress)o).OrganizationId != stOrder.OrganizationId)
						{
							continue;
						}

						if (_etPhoneAddrType != EnumPhoneAddressType.To)
						{
							if  ( string.IsNullOrEmpty(((QuickAddress)o).Street)
							   && string.IsNullOrEmpty(((QuickAddress)o).SettlementName)
							   && !((QuickAddress)o).IsCorrectCoords )
								continue;

							if (((QuickAddress)o).QuickAddressTypeId == "1")
								continue;
						}

						var _stAf = new _ST_AddressFilter((QuickAddress)o);
						_stAf.FilterType = _ET_AddressFilterType.Quick;

						// An unknown or NoSearch quick-address type adds 1000 to the list number.
						// For example, the third such item gets 1003.
						var iListNo = iNo++;
						if ((ListQuickAddressType.Find(_stAf.QuickAddressTypeId) == null) || (ListQuickAddressType.Find(_stAf.QuickAddressTypeId).NoSearch))
							iListNo += 1000;

						string sAddrFrendly = _stAf.FullAddress2(stOrder.Organization?.SettlementId);
						if (string.IsNullOrEmpty(sAddrFrendly))
						{
							var stAddress = _stAf.FullStreetWithSufix(stOrder.Organization?.SettlementId);
							sAddrFrendly = (_stAf.get_AddressFrendly(stOrder.Organization?.SettlementId)) + (string.IsNullOrEmpty(stAddress) ? "" : " (" + stAddress + ")");
						}

						var datasourceItem = new _ST_BralaFenItem(
							sAddrFrendly,
							_stAf.get_AddressFrendly(stOrder.Organization?.SettlementId),
							_stAf,
							Color.Orange,
							Convert.ToInt32(_stAf.FilterType),
							iListNo
						   );
						arrItems.Add(datasourceItem);
					}
				}

				// телефон есть в GTS но нет адресов - телефон-адрес
				if ((arrItems.Count == 0) && (_etPhoneAddrType == EnumPhoneAddressType.From) && (stOrder.Phone.PhoneType == EnumPhoneType.City) && stOrder.Phone.Exist_GTSInfo)
				{
					// Only when the origin search found nothing and the caller's city phone has
					// GTS info, a single tomato-colored item built from that GTS address is
					// offered.
					var _stAf = new _ST_AddressFilter(stOrder.Phone.Info_GTS.Address);
					_stAf.FilterType = _ET_AddressFilterType.Phone;

					var datasourceItem = new _ST_BralaFenItem(
						_stAf.get_AddressFrendly(stOrder.Organization?.SettlementId),
						_stAf.get_AddressFrendly(stOrder.Organization?.SettlementId),
						_stAf.FullStreetWithSufix(stOrder.Organization?.SettlementId),
						_stAf,
						Color.Tomato,
						Convert.ToInt32(_stAf.FilterType) + 1000 * (_stAf.IsLocArea ? 1 : 0)
					);
					arrItems.Add(datasourceItem);
				}

				// The data source is replaced only on success. After an exception the control
				// keeps its previous items.
				_ucbralaFen.DataSource = arrItems;
			}
			catch (InternalException _iE)
			{
				// Server-side errors go to the last-action status as Oracle error text. Any other
				// exception is logged.
				_T_Log._SetLastAction(EnumLogType.Error, Global.get_OracleErrorText(_iE));
			}
			catch (Exception e)
			{
				Global.Logger.MessageException(EnumLogType.Error, e);
			}
		}

		/// <summary>
		/// Appends each item of a List&lt;object&gt; result whose exact type is FindAddress to
		/// listFilterAddress. Other payloads are ignored, and the list is not cleared here.
		/// </summary>
		private void _json_PCFindBuilding_Callback(object _obj)
		{
			if (_obj == null || _obj.GetType() != typeof(List<object>))
			{
				return;
			}
			foreach (var objCurLocality in (List<object>)_obj)
			{
				if (objCurLocality == null || objCurLocality.GetType() != typeof(FindAddress))
				{
					continue;
				}
				listFilterAddress.Add(objCurLocality);
			}
		}

		#endregion
	}
}

/*
 * Runs when the client connects to its server. It optionally connects a ZeroMQ dealer, and when
 * Initialized is set it shows the startup splash, logs in again and restores the user role. It
 * then reloads reference data by sending PCGetReference requests through
 * Commander.Instance.action, one reference type after another, and updates the splash status
 * before each step. A non-zero result from a checked request throws an Exception carrying
 * CommonStrings.ERROR_CONNECTION, which skips the rest of the loading. Some steps run only when
 * Initialized is false, only with an Access.CheckAction permission, or only when a VersionControl
 * check passes.
 */
using System;
using System.ServiceProcess;
using System.Linq;
using System.Threading;

using System.Windows.Forms;

using CYVADEX.Core;

using cyvadex.core.Data;
using cyvadex.core;
using cyvadex.core.Commands;
using cyvadex.core.Enums;
using cyvadex.core.Helpers;
using LocalizationStrings;
using cyvadex.core.Storages;
using cyvadex.core.Utils;

using Service = cyvadex.core.Data.Service;
using CYVADEX.App;
using System.Timers;

namespace CYVADEX.Forms
{
	public partial class FMain : System.Windows.Forms.Form
	{
		#region cmd_evConnected method
		/// <summary>
		/// Takes no arguments and returns nothing; its results land in the shared singleton lists
		/// (ListOffice, ListStaff, ListCar and others), the form caption and CYVADEX.App.Settings.
		/// When Initialized is true it also shows the splash and redoes authorization before
		/// loading.
		/// </summary>
		private void cmd_evConnected()
		{
			// A ZMQRouterPort of 0 skips the ProxyDealer connection; any other port connects it to
			// the same IP that Commander uses.
			if (Commander.Instance.ZMQRouterPort != 0)
				cyvadex.core.ZeroMQ.ProxyDealer.Default.Connect(Commander.Instance.IP, Commander.Instance.ZMQRouterPort);

			if (Initialized)
			{
				// Polls Shown every 10 ms so the status and warning set below reach a splash that
				// is already on screen.
				SplasherStartup.Show();
				while (!SplasherStartup.Shown) Thread.Sleep(10);

				// The disconnect warning stays on the splash while authorization and reloading
				// run.
				SplasherStartup.Warning = CommonStrings.FMAIN_ERROR_DISCONNECT;

				// Commander is re-initialised before any authorization request is sent on the
				// renewed connection.
				Commander.Instance.init(); 
				
				SplasherStartup.Status = CommonStrings.AUTHORIZATION;
				// The salt request carries only the stored login, and the stored password hash is
				// emptied before it is sent.
				PCGetSalt getsalt = new PCGetSalt { Login = _T_ORACLE_CON.sLogin };
				_T_ORACLE_CON.sPasswordHash = "";
				JsonCommandResult salt;
				// Only -1 counts as failure here: it skips the login call, while any other status
				// lets action_Login run and overwrite res and salt.
				int res = Commander.Instance.action(getsalt, true, out salt);
				if (res != -1)
					res = Commander.Instance.action_Login(_T_ORACLE_CON.sLogin, _T_ORACLE_CON.sPasswordHash, Global.OfficeId, out salt);

				// A role is re-applied only after a login result of exactly 0 and when a RoleId is
				// stored; its result replaces res, so a -1 from the role change also takes the
				// failure path below.
				if (res == 0 && _T_ORACLE_CON.RoleId.Length != 0)
				{
					PCSetCurrentUserRole msg = new PCSetCurrentUserRole();
					msg.RoleId = _T_ORACLE_CON.RoleId;
					res = Commander.Instance.action(msg, true);
				}

				// Only -1 is handled as an authorization failure; any other non-zero result falls
				// through to the caption update and reference loading.
				if (-1 == res)
				{
					// With res equal to -1, -res passes 1 as the InternalException code, and salt
					// holds the out result of whichever of the salt or login calls ran last.
					_T_Log._MessageError("JSONServerConnect: " + CommonStrings.ERROR_AUTHORIZATION + " [" + Global.get_OracleErrorText(new InternalException(-res, salt)) + "]");

					if (Initialized)
					{
						// Closes the session and then loops until Connect to the same IP and Port
						// returns true, logging and closing again after each failed attempt.
						Commander.Instance.close();
						while (!Commander.Instance.Connect(Commander.Instance.IP, Commander.Instance.Port))
						{
							_T_Log._MessageError("JSONServerConnect: " + CommonStrings.ERROR_CONNECT + " (" + Commander.Instance.IP + ":" + Commander.Instance.Port + ")");
							Commander.Instance.close();
						}
					}

					// Returns before _T_Config.Load and the try block, so no reference data is
					// reloaded on this path.
					return;
				}
				// sCaption is cleared before Text is read from prpCaption, so the caption is
				// rebuilt after the new login.
				this.sCaption = "";
				this.Text = prpCaption;
			}

			// Configuration is loaded before any reference request and on both first connection
			// and reconnect.
			_T_Config.Load();

			// Each checked request below throws on a non-zero result, so a single failure ends the
			// whole load at that point and control passes to finally.
			try
			{
				SplasherStartup.Status = CommonStrings.FMAIN_LOAD_LIST + " " + CommonStrings.FMAIN_LOAD_LIST_USER_SHIFT + " (" + CommonStrings.FMAIN_REFRESH_SUBSCRIBE + ")";
				// The user-shift reference comes first and, unlike most later lists, no local list
				// is cleared before it.
				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.UserShift), true))
					throw new Exception(CommonStrings.ERROR_CONNECTION);

				SplasherStartup.Status = CommonStrings.FMAIN_LOAD_REF_1 + " \"" + CommonStrings.FMAIN_LOAD_REF_CITY + "\" " + CommonStrings.FMAIN_LOAD_REF_2;
				// Clearing the local list before the request lets the reply refill it without
				// entries left from an earlier connection; the same clear-then-request pattern
				// repeats below.
				ListAllowableCity.Get().RemoveAll();

				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.AllowableCity), true))
					throw new Exception(CommonStrings.ERROR_CONNECTION);

				SplasherStartup.Status = CommonStrings.FMAIN_LOAD_REF_1 + " \"" + CommonStrings.FMAIN_LOAD_REF_COUNTRY + "\" " + CommonStrings.FMAIN_LOAD_REF_2;
				ListCountry.Get().RemoveAll();
				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.Country), true))
					throw new Exception(CommonStrings.ERROR_CONNECTION);

				ListTown.Get().RemoveAll();
				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.Town), true))
					throw new Exception(CommonStrings.ERROR_CONNECTION);

				// Settlement and TradeZone are requested without clearing any list beforehand.
				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.Settlement), true))
					throw new Exception(CommonStrings.ERROR_CONNECTION);

				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.TradeZone), true))
					throw new Exception(CommonStrings.ERROR_CONNECTION);

				SplasherStartup.Status = CommonStrings.FMAIN_LOAD_REF_1 + " \"Настройки СМС\" (пакеты) " + CommonStrings.FMAIN_LOAD_REF_2;
				// The three SMS helper refreshes run only with the SMS_SET_DISTRIBUTION
				// permission; the splash status text is updated whether or not they run.
				if (Access.CheckAction(EnumDBAction.SMS_SET_DISTRIBUTION))
					SmsPackageHelper.Refresh();

				SplasherStartup.Status = CommonStrings.FMAIN_LOAD_REF_1 + " \"Настройки СМС\" (группы) " + CommonStrings.FMAIN_LOAD_REF_2;
				if (Access.CheckAction(EnumDBAction.SMS_SET_DISTRIBUTION))
					SmsGroupHelper.Refresh();

				SplasherStartup.Status = CommonStrings.FMAIN_LOAD_REF_1 + " \"Настройки СМС\" (типы) " + CommonStrings.FMAIN_LOAD_REF_2;
				if (Access.CheckAction(EnumDBAction.SMS_SET_DISTRIBUTION))
					SmsTypeHelper.Refresh();

				SplasherStartup.Status = CommonStrings.FMAIN_LOAD_REF_1 + " \"Настройки СМС\" (отключение) " + CommonStrings.FMAIN_LOAD_REF_2;
				// The SMS-disabled reference is requested regardless of the SMS permission.
				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.SmsDisabled), true))
					throw new Exception(CommonStrings.ERROR_CONNECTION);

				SplasherStartup.Status = CommonStrings.FMAIN_LOAD_REF_1 + " \"Смены\" " + CommonStrings.FMAIN_LOAD_REF_2;
				ListShift.Get().RemoveAll();
				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.Shift), true))
					throw new Exception(CommonStrings.ERROR_CONNECTION);

				SplasherStartup.Status = CommonStrings.FMAIN_LOAD_REF_1 + " \"" + CommonStrings.OFFICES + "\" (" + CommonStrings.FMAIN_REFRESH_SUBSCRIBE + ")) " + CommonStrings.FMAIN_LOAD_REF_2;
				ListOffice.Get().RemoveAll();
				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.Office), true))
					throw new Exception(CommonStrings.ERROR_CONNECTION);

				// Organizations are loaded only when Initialized is false; with Initialized set,
				// ListOrganization keeps the entries loaded earlier.
				if (!Initialized)
				{
					SplasherStartup.Status = CommonStrings.FMAIN_LOAD_REF_1 + " \"" + CommonStrings.ORGANIZATIONS + "\" " + CommonStrings.FMAIN_LOAD_REF_2;
					ListOrganization.Get().RemoveAll();
					if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.Organization), true))
						throw new Exception(CommonStrings.ERROR_CONNECTION);
				}

				SplasherStartup.Status = CommonStrings.FMAIN_LOAD_REF_1 + " \"" + CommonStrings.CONFIG_PARAMETER + "\" " + CommonStrings.FMAIN_LOAD_REF_2;
				ListOrgConfParam.Get().RemoveAll();
				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.OrganizationConfigParameter), true))
					throw new Exception(CommonStrings.ERROR_CONNECTION);

				SplasherStartup.Status = CommonStrings.FMAIN_LOAD_REF_1 + " \"" + CommonStrings.CONFIG_PARAMETER + "\" " + CommonStrings.FMAIN_LOAD_REF_2;
				ListConfigParametersList.Get().RemoveAll();
				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.ConfigParametersList), true))
					throw new Exception(CommonStrings.ERROR_CONNECTION);

				SplasherStartup.Status = CommonStrings.FMAIN_LOAD_REF_1 + " \"Дополнительные услуги\" " + CommonStrings.FMAIN_LOAD_REF_2;
				ListAdditionalService.Get().RemoveAll();
				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.AdditionalService), true))
					throw new Exception(CommonStrings.ERROR_CONNECTION);

				SplasherStartup.Status = CommonStrings.FMAIN_LOAD_REF_1 + " \"Параметры дополнительных услуг для уровней сервиса\" " + CommonStrings.FMAIN_LOAD_REF_2;
				ListServiceLevelElement.Get().RemoveAll();
				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.ServiceLevelElement), true))
					throw new Exception(CommonStrings.ERROR_CONNECTION);

				// The client tariffs, the service levels and the driver tariffs are loaded only
				// when the Tariff_2_0 version check is valid; otherwise these four lists are not
				// cleared or reloaded.
				if (VersionControl.Tariff_2_0.IsValid())
				{
					SplasherStartup.Status = CommonStrings.FMAIN_LOAD_REF_1 + " \"Тарифы клиентов\" " + CommonStrings.FMAIN_LOAD_REF_2;
					ListClientTariff2.Get().RemoveAll();
					if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.ClientTariff), true))
						throw new Exception(CommonStrings.ERROR_CONNECTION);

					SplasherStartup.Status = CommonStrings.FMAIN_LOAD_REF_1 + " \"Уровни сервиса\" " + CommonStrings.FMAIN_LOAD_REF_2;
					ListServiceLevel.Get().RemoveAll();
					if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.ServiceLevel), true))
						throw new Exception(CommonStrings.ERROR_CONNECTION);

					SplasherStartup.Status = CommonStrings.FMAIN_LOAD_REF_1 + " \"Уровни сервиса службы такси\" " + CommonStrings.FMAIN_LOAD_REF_2;
					ListOfficeServiceLevel.Get().RemoveAll();
					if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.OfficeServiceLevel), true))
						throw new Exception(CommonStrings.ERROR_CONNECTION);

					SplasherStartup.Status = CommonStrings.FMAIN_LOAD_REF_1 + " \"Тарифы водителей\" " + CommonStrings.FMAIN_LOAD_REF_2;
					ListDriverTariff.Get().RemoveAll();
					if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.DriverTariff), true))
						throw new Exception(CommonStrings.ERROR_CONNECTION);
				}

				// ListService.Refresh has no result check, so it cannot abort the load through the
				// status-code path.
				ListService.Refresh();

				// Depends on the Office reference loaded above; the organization of the current
				// office is saved to settings only when that office exists and has a non-empty
				// OrganizationId.
				if (ListOffice.CurrentOffice != null && ListOffice.CurrentOffice.OrganizationId.Length > 0)
				{
					CYVADEX.App.Settings.OrganizationId = ListOffice.CurrentOffice.OrganizationId;
					CYVADEX.App.Settings.Save();
				}

				SplasherStartup.Status = CommonStrings.FMAIN_LOAD + " " + CommonStrings.FMAIN_LOAD_ORG_TARDE_PARAMS + "  (" + CommonStrings.FMAIN_REFRESH_SUBSCRIBE + ")";
				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.OrgTradeParams), true))
					throw new Exception(CommonStrings.ERROR_CONNECTION);

				// Staff is cleared and reloaded before role assignment, because the role block
				// below looks staff up in ListStaff.
				ListStaff.Get().RemoveAll();
				SplasherStartup.Status = CommonStrings.FMAIN_LOAD_REF_1 + " \"" + CommonStrings.STAFF + "\" (" + CommonStrings.FMAIN_REFRESH_SUBSCRIBE + ") " + CommonStrings.FMAIN_LOAD_REF_2;
				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.Staff), true))
					throw new Exception(CommonStrings.ERROR_CONNECTION);

				// Holds the staff record found for the previous role row, so repeated lookups for
				// the same user are avoided.
				Staff staff1 = null;
				try
				{
				    // With USER_ROLE_GET_LIST permission the roles of all users are attached;
				    // without it only the current user's roles are.
				    if (Access.CheckAction(EnumDBAction.USER_ROLE_GET_LIST))
				    {
				        listAllUserRole.Clear();
				        _JSON_PCGetAllUserRole cmdAllUserRole = new _JSON_PCGetAllUserRole();
				        // The result of action is not checked; the loop reads listAllUserRole
				        // right after the call, so it relies on the callback having filled the
				        // list by then.
				        Commander.Instance.action(cmdAllUserRole, true, _json_PCGetAllUserRole_CallBack);

				        foreach (_ST_AllUserRole userRole in listAllUserRole)
				        {
				            // Find runs again only when UserId differs from the cached record; for
				            // rows with users A, A, B it runs twice, and rows whose user is not in
				            // ListStaff are skipped.
				            if (staff1 == null || staff1.Id != userRole.UserId)
				                staff1 = ListStaff.Get().Find(userRole.UserId);
				            if (staff1 != null)
				                staff1.Roles.Add(userRole.RoleId);
				        }
				    }
				    else
				    {
				        listUserRole.Clear();
				        if (staff1 == null)
				            staff1 = ListStaff.Get().Find(Global.UserId);
				        if (staff1 != null)
				        {
				            var getUserRoleMessage = new PCGetUserRole
				            {
				                UserId = Global.UserId
				            };
				            // Roles for Global.UserId arrive through _json_PCGetUserRole_CallBack
				            // into listUserRole and are then appended to that one staff record.
				            Commander.Instance.action(getUserRoleMessage, true, _json_PCGetUserRole_CallBack);

				            foreach (AccessUserRole userRole in listUserRole)
				            {
				                staff1.Roles.Add(userRole.RoleId);
				            }
				        }
				    }
				}
				catch
				{
				} //при помельчайшей неувязки ловим исклюние - здесь это не является обязательным


				// This block runs only when Initialized is false, and CheckCondition runs before
				// its requests.
				if (!Initialized)
				{
					CheckCondition();

					SplasherStartup.Status = CommonStrings.FMAIN_LOAD_REF_1 + " \"" + CommonStrings.FMAIN_LOAD_REF_USER_ROLE + "\" " + CommonStrings.FMAIN_LOAD_REF_2;
					if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.UserRole), true))
						throw new Exception(CommonStrings.ERROR_CONNECTION);

					SplasherStartup.Status = CommonStrings.FMAIN_LOAD_REF_1 + " \"" + CommonStrings.FMAIN_LOAD_REF_REGNUM_MASK + "\" " + CommonStrings.FMAIN_LOAD_REF_2;
					if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.CarRegnumMask), true))
						throw new Exception(CommonStrings.ERROR_CONNECTION);

					SplasherStartup.Status = CommonStrings.FMAIN_LOAD_REF_1 + " \"" + CommonStrings.FMAIN_LOAD_REF_CAR_BRAND + "\" " + CommonStrings.FMAIN_LOAD_REF_2;
					ListCarBrand.Get().RemoveAll();
					if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.CarBrand), true))
						throw new Exception(CommonStrings.ERROR_CONNECTION);

					SplasherStartup.Status = CommonStrings.FMAIN_LOAD_REF_1 + " \"" + CommonStrings.FMAIN_LOAD_REF_CAR_MODEL + "\" " + CommonStrings.FMAIN_LOAD_REF_2;
					ListCarModel.Get().RemoveAll();
					if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.CarModel), true))
						throw new Exception(CommonStrings.ERROR_CONNECTION);

					// Writes the number of car models returned by FindAll with
					// EnumCarModelProperties.None and an empty string to the console.
					Console.WriteLine(ListCarModel.FindAll(EnumCarModelProperties.None, "").Count.ToString());

					SplasherStartup.Status = CommonStrings.FMAIN_LOAD_REF_1 + " \"" + CommonStrings.FMAIN_LOAD_REF_QUICK_ADDRESS_TYPE + "\" " + CommonStrings.FMAIN_LOAD_REF_2;
					if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.QuickAddressType), true))
						throw new Exception(CommonStrings.ERROR_CONNECTION);

					SplasherStartup.Status = CommonStrings.FMAIN_LOAD_LIST + " " + CommonStrings.FMAIN_LOAD_LIST_ALLOWABLE_ORG;
					// The result is kept in iRes so that FillPhonePrefix runs before the status is
					// checked; any exception from FillPhonePrefix is rethrown as ERROR_CONNECTION.
					int iRes = Commander.Instance.action(new PCGetReference(JsonReferenceType.AllowableOrganization), true);
					try
					{
						ListOrganization.FillPhonePrefix();
					}
					catch
					{
						throw new Exception(CommonStrings.ERROR_CONNECTION);
					}
					// A failed AllowableOrganization request is reported only after the phone
					// prefixes have been filled.
					if (0 != iRes)
						throw new Exception(CommonStrings.ERROR_CONNECTION);

					SplasherStartup.Status = CommonStrings.FMAIN_LOAD_REF_1 + " \"" + CommonStrings.FMAIN_LOAD_REF_ORDER_ACTION + "\" " + CommonStrings.FMAIN_LOAD_REF_2;
					if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.OrderAction), true))
						throw new Exception(CommonStrings.ERROR_CONNECTION);
				}

				SplasherStartup.Status = CommonStrings.FMAIN_LOAD_REF_1 + " \"" + CommonStrings.FMAIN_LOAD_REF_CAR_CLASS + "\" " + CommonStrings.FMAIN_LOAD_REF_2;
				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.CarClass), true))
					throw new Exception(CommonStrings.ERROR_CONNECTION);

				SplasherStartup.Status = CommonStrings.FMAIN_LOAD_LIST + " " + CommonStrings.FMAIN_LOAD_LIST_OFFICE_PHONE + " (" + CommonStrings.FMAIN_REFRESH_SUBSCRIBE + ")";
				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.OfficePhone), true))
					throw new Exception(CommonStrings.ERROR_CONNECTION);

				SplasherStartup.Status = CommonStrings.FMAIN_LOAD_REF_1 + " \"" + CommonStrings.FMAIN_LOAD_REF_CAR + "\" (" + CommonStrings.FMAIN_REFRESH_SUBSCRIBE + ") " + CommonStrings.FMAIN_LOAD_REF_2;
				// The car list is cleared and reloaded on every connection, unlike brands and
				// models, which are reloaded only when Initialized is false.
				ListCar.Get().RemoveAll();
				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.Car), true))
					throw new Exception(CommonStrings.ERROR_CONNECTION);

				SplasherStartup.Status = CommonStrings.FMAIN_LOAD_REF_1 + " " + CommonStrings.FMAIN_LOAD_LIST_DRIVER_CAR + " (" + CommonStrings.FMAIN_REFRESH_SUBSCRIBE + ") " + CommonStrings.FMAIN_LOAD_REF_2;
				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.DriverCar), true))
					throw new Exception(CommonStrings.ERROR_CONNECTION);

				SplasherStartup.Status = CommonStrings.FMAIN_LOAD + " " + CommonStrings.FMAIN_LOAD_DRIVER_SHIFT + " (" + CommonStrings.FMAIN_REFRESH_SUBSCRIBE + ")";
				ListDriverShift.Get().RemoveAll();
				// The DriverShift result is ignored, so a failure here does not stop the remaining
				// loading.
				Commander.Instance.action(new PCGetReference(JsonReferenceType.DriverShift), true);

				SplasherStartup.Status = CommonStrings.FMAIN_LOAD + " " + CommonStrings.FMAIN_LOAD_CONTRACTOR_TARIFF;
				// The new ListContractorTariff instance is not kept; any loading it performs
				// happens inside its constructor.
				new ListContractorTariff();

				// Orders and order sales load only with the ORDER_GET_LIST permission and when
				// orders are not disabled in the application settings.
				if (Access.CheckAction(EnumDBAction.ORDER_GET_LIST) && !CYVADEX.App.Settings.IsDisableOrders)
				{
					SplasherStartup.Status = CommonStrings.FMAIN_LOAD + " " + CommonStrings.FMAIN_LOAD_ORDER + " (" + CommonStrings.FMAIN_REFRESH_SUBSCRIBE + ")";
					if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.Order), true))
						throw new Exception(CommonStrings.ERROR_CONNECTION);

					SplasherStartup.Status = CommonStrings.FMAIN_LOAD + " " + CommonStrings.FMAIN_LOAD_ORDER_SALE + " (" + CommonStrings.FMAIN_REFRESH_SUBSCRIBE + ")";
					if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.OrderSale), true))
						throw new Exception(CommonStrings.ERROR_CONNECTION);
				}

				SplasherStartup.Status = CommonStrings.FMAIN_LOAD_REF_1 + " " + CommonStrings.FMAIN_LOAD_LIST_ALLOWABLE_SERVICE + " (" + CommonStrings.FMAIN_REFRESH_SUBSCRIBE + ") " + CommonStrings.FMAIN_LOAD_REF_2;
				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.AllowableService), true))
					throw new Exception(CommonStrings.ERROR_CONNECTION);

				// The staff balance is requested only while the CYVADEX_3870 version check is not
				// valid.
				if (VersionControl.CYVADEX_3870.IsNotValid())
				{
					// A failed staff-balance request throws here like the other checked requests.
					SplasherStartup.Status = CommonStrings.FMAIN_LOAD + " " + CommonStrings.FMAIN_LOAD_STAFF_BALANCE + " (" + CommonStrings.FMAIN_REFRESH_SUBSCRIBE + ")";
					if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.StaffBalance), true))
						throw new Exception(CommonStrings.ERROR_CONNECTION);
				}

				SplasherStartup.Status = CommonStrings.FMAIN_LOAD + " " + CommonStrings.FMAIN_LOAD_STAFF_RATING + " (" + CommonStrings.FMAIN_REFRESH_SUBSCRIBE + ")";
				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.DriverTotalRate), true))
					throw new Exception(CommonStrings.ERROR_CONNECTION);

				SplasherStartup.Status = CommonStrings.FMAIN_LOAD_LIST + " " + CommonStrings.FMAIN_LOAD_LIST_CONTRACTOR_PHONE + " (" + CommonStrings.FMAIN_REFRESH_SUBSCRIBE + ")";
					if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.ContractorPhone), true))
						throw new Exception(CommonStrings.ERROR_CONNECTION);
				
				// Both contractor lists are emptied before the Contractor request;
				// ListContractor110 is cleared separately and only inside the version check below.
				ListContractor.Get().RemoveAll();
				ListContractor109.Get().RemoveAll();

				SplasherStartup.Status = CommonStrings.FMAIN_LOAD_LIST + " " + CommonStrings.FMAIN_LOAD_LIST_CONTRACTOR + " (" + CommonStrings.FMAIN_REFRESH_SUBSCRIBE + ")";
				new PCGetReference(JsonReferenceType.Contractor).Serialize(); //Для кеширования всех текстовых колонок, т.к. много их
				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.Contractor), true))
					throw new Exception(CommonStrings.ERROR_CONNECTION);

				// Contractor2 refills ListContractor110 only when CYVADEX_1058 is valid.
				if (VersionControl.CYVADEX_1058.IsValid())
				{
					ListContractor110.Get().RemoveAll();
					SplasherStartup.Status = CommonStrings.FMAIN_LOAD_LIST + " " + CommonStrings.FMAIN_LOAD_LIST_CONTRACTOR + " (" + CommonStrings.FMAIN_REFRESH_SUBSCRIBE + ")";
					if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.Contractor2), true))
						throw new Exception(CommonStrings.ERROR_CONNECTION);
				}

				SplasherStartup.Status = CommonStrings.FMAIN_LOAD_LIST + " " + CommonStrings.FMAIN_LOAD_LIST_DRIVER_LOCATION + " (" + CommonStrings.FMAIN_REFRESH_SUBSCRIBE + ")";
				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.DriverLocation), true))
					throw new Exception(CommonStrings.ERROR_CONNECTION);

				SplasherStartup.Status = CommonStrings.FMAIN_LOAD_LIST + " " + CommonStrings.FMAIN_LOAD_LIST_ORG_SALE_DELAY + " (" + CommonStrings.FMAIN_REFRESH_SUBSCRIBE + ")";
				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.OrganizationSaleDelay), true))
					throw new Exception(CommonStrings.ERROR_CONNECTION);

				SplasherStartup.Status = CommonStrings.FMAIN_LOAD_LIST + " " + CommonStrings.FMAIN_LOAD_LIST_RATE_ITEM + " (" + CommonStrings.FMAIN_REFRESH_SUBSCRIBE + ")";
				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.RateItem), true))
					throw new Exception(CommonStrings.ERROR_CONNECTION);

				SplasherStartup.Status = CommonStrings.FMAIN_LOAD_LIST + " " + CommonStrings.FMAIN_LOAD_LIST_ORG_STATUS;
				// These four RefreshList calls return no status that is checked, so they cannot
				// abort the load through a result code.
				ListOrganizationStatus.RefreshList();

				SplasherStartup.Status = CommonStrings.FMAIN_LOAD_LIST + " " + CommonStrings.FMAIN_LOAD_LIST_PDA_SESSION;
				_List_PDASession.RefreshList();

				SplasherStartup.Status = CommonStrings.FMAIN_LOAD_LIST + " " + CommonStrings.FMAIN_LOAD_LIST_DISABLED_SHIFT;
				_List_DisabledShift.RefreshList();

				SplasherStartup.Status = CommonStrings.FMAIN_LOAD_LIST + " " + CommonStrings.FMAIN_LOAD_LIST_ORG_CURRENCY;
				ListOrganizationCurrency.RefreshList();


				// Period payment functions are refreshed before the payment configurations that
				// follow.
				var paymentKeyFunctionsList = ListPeriodPaymentFunction.Get();
					paymentKeyFunctionsList.Refresh();

				var paymentConfigsList = ListPeriodPayment.Get();
					// Refresh is called with an empty string; its meaning is defined by
					// ListPeriodPayment.
					paymentConfigsList.Refresh("");


				SplasherStartup.Status = CommonStrings.FMAIN_LOAD_LIST + " параметров стоимости действий";
				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.GlobalParameters), true)) throw new Exception(CommonStrings.ERROR_CONNECTION);

				// OrganizationConfigParameter is requested a second time here after
				// GlobalParameters, without clearing ListOrgConfParam again.
				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.OrganizationConfigParameter), true)) throw new Exception(CommonStrings.ERROR_CONNECTION);
				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.OrgBuyOrderParam), true)) throw new Exception(CommonStrings.ERROR_CONNECTION);
				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.PayConfigValue), true)) throw new Exception(CommonStrings.ERROR_CONNECTION);
				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.ConfigClassReferenceType), true)) throw new Exception(CommonStrings.ERROR_CONNECTION);
				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.ConfigLevelReferenceType), true)) throw new Exception(CommonStrings.ERROR_CONNECTION);
				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.Currency), true)) throw new Exception(CommonStrings.ERROR_CONNECTION);

				SplasherStartup.Status = CommonStrings.FMAIN_LOAD_LIST + " доступных городов";
				ListOrganizationCity.Get().RemoveAll();
				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.OrgCity), true))
					throw new Exception(CommonStrings.ERROR_CONNECTION);

				// Starts RefreshCacheUnconfirmedChangesThread in the background without waiting
				// for it; loading continues on the current thread.
				new Thread(ListStaff.RefreshCacheUnconfirmedChangesThread).Start();


				SplasherStartup.Status = CommonStrings.FMAIN_LOAD_LIST + " счетов сотрудников";
				// Staff and driver accounts are requested one after another, and each failure
				// throws.
				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.StaffAccount), true))
					throw new Exception(CommonStrings.ERROR_CONNECTION);

				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.DriverAccount), true))
					throw new Exception(CommonStrings.ERROR_CONNECTION);

				SplasherStartup.Status = CommonStrings.FMAIN_LOAD_LIST + " доп.услуг водителей";
				ListDriverAddServices.Get().RemoveAll();
				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.DriverAddService), true))
					throw new Exception(CommonStrings.ERROR_CONNECTION);

				ListDriverInvite.Get().RemoveAll();
				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.DriverInvite), true))
					throw new Exception(CommonStrings.ERROR_CONNECTION);

				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.DriverQueueForOrder), true))
					throw new Exception(CommonStrings.ERROR_CONNECTION);

				SplasherStartup.Status = CommonStrings.FMAIN_LOAD_LIST + " региональных тарифов";
				ListAreaTariff.Get().RemoveAll();
				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.AreaTariff), true))
					throw new Exception(CommonStrings.ERROR_CONNECTION);

				// MainOffice is requested without clearing a local list first.
				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.MainOffice), true))
					throw new Exception(CommonStrings.ERROR_CONNECTION);

				ListRestrictedOrganizations.Get().RemoveAll();
				if (0 != Commander.Instance.action(new PCGetReference(JsonReferenceType.RestrictedOrgamization), true))
					throw new Exception(CommonStrings.ERROR_CONNECTION);

				SplasherStartup.Status = "";
				// Evaluates the IsAllowedCity getter for each Order in _List_Orders; the local is
				// never used, so anything this loop achieves comes from the getter itself.
				foreach (EST_BASE obj in _List_Orders.FindAll())
				{
					Order order1 = obj as Order;
					if (order1 != null)
					{
						bool isAllowedCity = order1.IsAllowedCity;
					}
				}

				// Starts the same cache-refresh method on another new thread after all references
				// have been requested.
				new Thread(ListStaff.RefreshCacheUnconfirmedChangesThread).Start();

				SplasherStartup.Status = "";
			}
			finally
			{
				// Runs after a completed load and after an ERROR_CONNECTION throw, but the splash
				// is closed here only when Initialized is set.
				if (Initialized)
				{
					// Waits 100 ms before closing the splash.
					Thread.Sleep(100);
					SplasherStartup.Close();
				}
			}
		}
		#endregion
	}
}

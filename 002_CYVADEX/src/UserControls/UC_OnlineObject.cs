/*
 * A WinForms control that shows a live list of staff and drivers, driver shifts, organizations or
 * user shifts, together with a toolbar whose buttons depend on the chosen object type. The
 * constructor builds the toolbar, the right-click menu and the first button state. _InitList
 * creates a hosted UC_ObjectList the first time it is called with null, and refreshes rows after
 * that. Every toolbar button sends its click to event_tSB_Control_Click, which dispatches on the
 * T_ObjectAction stored in the button's Tag. Filter state is kept in four untyped fields, oParam1
 * to oParam4, which are handed to the list. Selection, key and mouse events from the list update
 * stCurObject, re-evaluate the buttons through _Init_Buttons, and drive shift start and end,
 * driver locking, calls and export.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using CYVADEX.App;
using CYVADEX.Core.Interfaces;
using CYVADEX.CYVADEXControls;
using CYVADEX.Forms;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Events;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using Clock = cyvadex.core.Utils.Clock;
using CommonStrings = LocalizationStrings.CommonStrings;
using CYVADEXControls = CYVADEX.CYVADEXControls;
using Font = System.Drawing.Font;

namespace CYVADEX.UserControls
{
	/// <summary>
	/// Implements IUserControl. The hosting form talks to it through _Refresh, SetFocus, Caption,
	/// DbObjectType and the four public events.
	/// </summary>
	public class UCOnlineObject : UserControl, IUserControl
	{
		/// <summary>
		/// Chooses which toolbar is built, which data list is loaded and how a selected row's id is
		/// turned into a driver id. The driver Refresh buttons reassign it among Staff, Driver and
		/// DriverShift without rebuilding the toolbar.
		/// </summary>
		private EnumDBObjectType _dbObjectType;
		/// <summary>
		/// Stays null until the first _InitList(null), so most handlers check it before use. The
		/// row-refresh path of _InitList and SetFocus expect it to exist already.
		/// </summary>
		private UC_ObjectList oObjectList;

		/// <summary>
		/// Raised for every key the list reports, before this control handles the key. The call
		/// handlers also raise it with Escape after a call is placed.
		/// </summary>
		public event KeyEventHandler KeyDownEventHandler;
		/// <summary>
		/// Raised with up=false and ActiveCaption on a plain selection. It is raised with up=true
		/// and PaleGreen after a lock or a shift end that leaves open orders.
		/// </summary>
		public event EH_OrdersByDriverHandler_OnPopup PopupOrdersByDriverShift;
		public event ST_ObjectEventHandler SelectionChanged;
		/// <summary>
		/// Raised after an organization status change has refreshed the current row.
		/// </summary>
		public event _EH_ListChangedEventHandler ListChanged;

		/// <summary>
		/// InitializeComponent must run first, because _Init fills tS_Control and tS_ComboBox.
		/// _dbObjectType must be set before _Init, because _Init_Control switches on it.
		/// </summary>
		public UCOnlineObject(EnumDBObjectType dbObjectType) : base()
		{
			InitializeComponent();

			_dbObjectType = dbObjectType;
			_Init();
		}

		/// <summary>
		/// Adds the class name in front of every debug message at the given level.
		/// </summary>
		private void Debug(int _iDebugLevel, string _sText)
		{
			_T_Log._MessageDebug(_iDebugLevel, "class UC_OnlineObject: " + _sText);
		}

		#region Items
		/// <summary>
		/// Built once per object type by _Init_CMenu. It may be null, which is why event_MouseClick
		/// calls it with ?..
		/// </summary>
		ContextMenu.CYVADEX_ContextMenu _cmenu;
		/// <summary>
		/// Reused for the F4 list of a driver's phone numbers and cleared before each use.
		/// </summary>
		readonly ContextMenuStrip cmenucall = new ContextMenuStrip();
		/// <summary>
		/// Reused for the public phones of the selected organization and cleared before each use.
		/// </summary>
		readonly ContextMenuStrip cmenuorgcall = new ContextMenuStrip();

		/// <summary>
		/// The last row reported by the list's selection event. The hotkeys and context-menu
		/// actions work on it, and a null value stops all hotkey actions.
		/// </summary>
		EST_BASE stCurObject;
		/// <summary>
		/// The data list handed to UC_ObjectList. It is chosen again on every full reload.
		/// </summary>
		private ListBaseOld lBase;
		Timer timerGridRefresh = new Timer();

		#endregion Items

		#region Init

		/// <summary>
		/// The order matters: _Init_Buttons looks up toolbar items by name, and the row-count label
		/// it indexes without a check must already exist. Passing null hides or disables every
		/// button that needs a selection.
		/// </summary>
		private void _Init()
		{
			_Init_Control();
			_Init_CMenu();
			_Init_Buttons(null);
		}

		#region _Init_Control

		/// <summary>
		/// Rebuilds the toolbar for the current _dbObjectType. Every item gets a Name, usually its
		/// caption string, so that _Init_Buttons and the click handler can find it again with
		/// Items[name]. The constructor and the DbObjectType setter call it.
		/// </summary>
		private void _Init_Control()
		{
			Debug(5, "exec _Init_Control");

			// Clearing first keeps a rebuild after a type change from adding the buttons twice.
			tS_Control.Items.Clear();
			tS_ComboBox.Visible = false;

			ToolStripItem item;

			// Staff, Driver and DriverShift share one toolbar. Which of the two checkable view
			// buttons is checked decides the type the Refresh handler switches to.
			switch (_dbObjectType)
			{
				case EnumDBObjectType.Staff:
				case EnumDBObjectType.Driver:
				case EnumDBObjectType.DriverShift:
					// This view button is checked on start only for the Driver type. With
					// CheckOnClick, its Checked state has already flipped by the time Click
					// reaches the handler.
					item = new ToolStripButton(_T_Options.PW_DRIVER_NON_SHIFT_CAPTION_STRING)
					{
						Name = _T_Options.PW_DRIVER_NON_SHIFT_CAPTION_STRING,
						ToolTipText = _T_Options.PW_DRIVER_NON_SHIFT_CAPTION_STRING,
						DisplayStyle = ToolStripItemDisplayStyle.Image,
						Tag = new T_ObjectAction(ET_ActionType.Refresh, EnumDBObjectType.Driver),
						Image = _T_Options.PW_DRIVER_SHIFT_STATE_2_IMAGE
					};
					item.Click += event_tSB_Control_Click;
					((ToolStripButton)item).CheckOnClick = true;
					((ToolStripButton)item).Checked = (_dbObjectType == EnumDBObjectType.Driver);
					tS_Control.Items.Add(item);

					// This view button is checked on start only for the DriverShift type.
					item = new ToolStripButton(_T_Options.PW_DRIVER_SHIFT_CAPTION_STRING)
					{
						Name = _T_Options.PW_DRIVER_SHIFT_CAPTION_STRING,
						ToolTipText = _T_Options.PW_DRIVER_SHIFT_CAPTION_STRING,
						DisplayStyle = ToolStripItemDisplayStyle.Image,
						Tag = new T_ObjectAction(ET_ActionType.Refresh, EnumDBObjectType.DriverShift),
						Image = _T_Options.PW_DRIVER_SHIFT_STATE_4_IMAGE
					};
					item.Click += event_tSB_Control_Click;
					((ToolStripButton)item).CheckOnClick = true;
					((ToolStripButton)item).Checked = (_dbObjectType == EnumDBObjectType.DriverShift);
					tS_Control.Items.Add(item);

					// Ends all shifts after a confirmation. _Init_Buttons shows it only while the
					// list is limited to the own office, that is while the ALL button is
					// unchecked.
					item = new ToolStripButton(_T_Options.DB_ACTION_DRIVER_SHIFT_END_ALL.sCaption)
					{
						Alignment = ToolStripItemAlignment.Right,
						DisplayStyle = ToolStripItemDisplayStyle.Image,
						Name = _T_Options.DB_ACTION_DRIVER_SHIFT_END_ALL.sCaption,
						Image = _T_Options.DB_ACTION_DRIVER_SHIFT_END_ALL.image,
						ToolTipText = _T_Options.DB_ACTION_DRIVER_SHIFT_END_ALL.ToString(),
						Tag = new T_ObjectAction(ET_ActionType.Delete, EnumDBObjectType.DriverShift)
					};
					item.Click += event_tSB_Control_Click;
					tS_Control.Items.Add(item);

					// By default the list is filtered to the current office. The ALL button sets
					// this to an empty string to show every office.
					oParam1 = Global.OfficeId;
					// The ALL button appears only when more than one enabled login office exists.
					// It uses CheckedChanged, so the Checked assignment in _Init_Buttons would
					// call the handler again if it ever disagreed with oParam1. CheckedChanged
					// fires only when the value actually changes.
					if (ListOffice.EnabledLoginCount("") > 1)
					{
						item = new ToolStripButton(CommonStrings.ALL)
						{
							Name = _T_Options.DB_ACTION_DRIVER_OWN_OFFICE.sCaption,
							ToolTipText = _T_Options.DB_ACTION_DRIVER_OWN_OFFICE.sCaption,
							DisplayStyle = ToolStripItemDisplayStyle.Text,
							Tag = new T_ObjectAction(ET_ActionType.Filter, _dbObjectType)
						};
						((ToolStripButton)item).CheckOnClick = true;
						((ToolStripButton)item).CheckedChanged += event_tSB_Control_Click;
						tS_Control.Items.Add(item);
					}

					// Lock button. _Init_Buttons shows it only for a selected driver who is not
					// yet driver-locked.
					item = new ToolStripButton(_T_Options.PR_CN_STAFF_DENIED_SHIFT_STRING)
					{
						ToolTipText = _T_Options.PR_CN_STAFF_DENIED_SHIFT_STRING,
						Name = _T_Options.PR_CN_STAFF_DENIED_SHIFT_STRING,
						DisplayStyle = ToolStripItemDisplayStyle.Image,
						Tag = new T_ObjectAction(ET_ActionType.Lock, _dbObjectType)
					};
					item.Click += event_tSB_Control_Click;
					item.Image = Properties.Resources.status_3;
					item.ImageTransparentColor = Color.White;
					tS_Control.Items.Add(item);
					
					// Unlock button. _Init_Buttons shows it only for a selected driver who is
					// locked.
					item = new ToolStripButton(_T_Options.PR_CN_STAFF_ACCESS_SHIFT_STRING)
					{
						ToolTipText = _T_Options.PR_CN_STAFF_ACCESS_SHIFT_STRING,
						Name = _T_Options.PR_CN_STAFF_ACCESS_SHIFT_STRING,
						DisplayStyle = ToolStripItemDisplayStyle.Image,
						Tag = new T_ObjectAction(ET_ActionType.Unlock, _dbObjectType)
					};
					item.Click += event_tSB_Control_Click;
					item.Image = Properties.Resources.status_4;
					item.ImageTransparentColor = Color.White;
					tS_Control.Items.Add(item);
					
					// Opens the message list for the selected driver. It is visible only with a
					// selection and the MESSAGE_SET right.
					item = new ToolStripButton(_T_Options.DB_ACTION_SET_MESSAGE.sCaption)
					{
						Alignment = ToolStripItemAlignment.Left,
						DisplayStyle = ToolStripItemDisplayStyle.Image,
						ImageScaling = ToolStripItemImageScaling.None,
						Name = _T_Options.DB_ACTION_SET_MESSAGE.sCaption,
						Image = _T_Options.DB_ACTION_SET_MESSAGE.image,
						ToolTipText = _T_Options.DB_ACTION_SET_MESSAGE.ToString(),
						Tag = new T_ObjectAction(ET_ActionType.SetMessage, EnumDBObjectType.DriverShift)
					};
					item.Click += event_tSB_Control_Click;
					tS_Control.Items.Add(item);
					
					// Online toggle. The handler sets oParam2 to "1" when it is checked and to
					// null when it is not, and _Init_Buttons checks it again from that value.
					item = new ToolStripButton(CommonStrings.ONLINE)
					{
						Name = _T_Options.DB_ACTION_DRIVER_SHIFT_ONLINE.sCaption,
						ToolTipText = _T_Options.DB_ACTION_DRIVER_SHIFT_ONLINE.sCaption,
						DisplayStyle = ToolStripItemDisplayStyle.Text,
						Tag = new T_ObjectAction(ET_ActionType.Online, _dbObjectType)
					};
					((ToolStripButton)item).CheckOnClick = true;
					((ToolStripButton)item).CheckedChanged += event_tSB_Control_Click;
					tS_Control.Items.Add(item);
					
					// Car export for the selected driver. It is visible only while a row is
					// selected.
					item = new ToolStripButton(_T_Options.DB_ACTION_OPEN_OFFFICE_EXPORT.sCaption)
					{
						Alignment = ToolStripItemAlignment.Left,
						DisplayStyle = ToolStripItemDisplayStyle.Image,
						ImageScaling = ToolStripItemImageScaling.None,
						Name = _T_Options.DB_ACTION_OPEN_OFFFICE_EXPORT.sCaption,
						Image = _T_Options.DB_ACTION_OPEN_OFFFICE_EXPORT.image,
						ToolTipText = _T_Options.DB_ACTION_OPEN_OFFFICE_EXPORT.ToString(),
						Tag = new T_ObjectAction(ET_ActionType.OpenOfficeExport, EnumDBObjectType.DriverShift)
					};
					item.Click += event_tSB_Control_Click;
					tS_Control.Items.Add(item);
					break;

				// The organization view adds country and city filters and three checkable status
				// buttons whose combined value goes into oParam2.
				case EnumDBObjectType.Organization:
					tS_ComboBox.Visible = true;
					
					// Starts at 1, which matches the ORG_IS_AUTO button being checked on start.
					// The bit values are 1 for auto, 2 for not auto and 4 for local.
					oParam2 = 1;
					oParam3 = Global.CurrentOrganizationId;

					Office currentOrganization = ListOffice.CurrentOffice;

					List<City> listCity = new List<City>();
					List<Country> listContry = new List<Country>();

					// A global-level organization sees every allowable city. Any other level sees
					// only the cities of allowable organizations it supervises.
					if (currentOrganization.Organization.OrganizationLevel == EnumOrganizationLevel.Global)
					{
						foreach (var city in ListAllowableCity.Get())
						{
							if (!listCity.Contains(city))
							{
								listCity.Add(city);
							}
						}
					}
					else
					{
						// Collects each supervised organization's city id once, and only those
						// cities are taken from the allowable city list below.
						List<string> listCityId = new List<string>();
						foreach (var virtuallyOrganization in ListOrganization.GetAllowableOrganization())
						{
							if (ListOrganization.IsSupervised(virtuallyOrganization.Id))
							{
								if (!listCityId.Contains(virtuallyOrganization.CityId))
								{
									listCityId.Add(virtuallyOrganization.CityId);
								}
							}
						}

						foreach (City city in ListAllowableCity.FindAll(false, true))
						{
							if (listCityId.Contains(city.Id))
							{
								listCity.Add(city);
							}
						}
					}
					// the country list offers the countries of the cities found, on either level
					foreach (City city in listCity)
					{
						if (!listContry.Contains(city.Country))
						{
							listContry.Add(city.Country);
						}
					}
					// In this view oParam1 holds the list of cities, not an office id string. The
					// string cast in _Init_Buttons is reached only when the own-office button
					// exists, and this branch never adds it.
					oParam1 = listCity;

					// A change of organization status refreshes the current row and raises
					// ListChanged.
					ListOrganizationStatus.OnChange += ListOrganizationStatus_OnChange;
					
					// Checked on start, which matches oParam2 = 1 above. Each of the three status
					// buttons uses CheckedChanged and rebuilds the mask when toggled.
					item = new ToolStripButton(CommonStrings.ORG_IS_AUTO)
					{
						Name = CommonStrings.ORG_IS_AUTO,
						ToolTipText = CommonStrings.ORG_IS_AUTO_TOOLTIP,
						DisplayStyle = ToolStripItemDisplayStyle.Text,
						Tag = new T_ObjectAction(ET_ActionType.Refresh, _dbObjectType)
					};
					((ToolStripButton)item).CheckOnClick = true;
					((ToolStripButton)item).Checked = true;
					((ToolStripButton)item).CheckedChanged += event_tSB_Control_Click;
					tS_Control.Items.Add(item);

					item = new ToolStripButton(CommonStrings.ORG_NOT_IS_AUTO)
					{
						Name = CommonStrings.ORG_NOT_IS_AUTO,
						ToolTipText = CommonStrings.ORG_NOT_IS_AUTO_TOOLTIP,
						DisplayStyle = ToolStripItemDisplayStyle.Text,
						Tag = new T_ObjectAction(ET_ActionType.Refresh, _dbObjectType)
					};
					((ToolStripButton)item).CheckOnClick = true;
					((ToolStripButton)item).CheckedChanged += event_tSB_Control_Click;
					tS_Control.Items.Add(item);

					item = new ToolStripButton(CommonStrings.ORG_IS_LOCAL)
					{
						Name = CommonStrings.ORG_IS_LOCAL,
						ToolTipText = CommonStrings.ORG_IS_LOCAL_TOOLTIP,
						DisplayStyle = ToolStripItemDisplayStyle.Text,
						Tag = new T_ObjectAction(ET_ActionType.Refresh, _dbObjectType)
					};
					((ToolStripButton)item).CheckOnClick = true;
					((ToolStripButton)item).CheckedChanged += event_tSB_Control_Click;
					tS_Control.Items.Add(item);
					
					// Calls a public phone of the selected organization. _Init_Buttons enables it
					// only when such a phone exists.
					item = new ToolStripButton(CommonStrings.ORG_CALL)
					{
						Name = CommonStrings.ORG_CALL,
						ToolTipText = CommonStrings.ORG_CALL_TOOLTIP,
						DisplayStyle = ToolStripItemDisplayStyle.Image,
						ImageScaling = ToolStripItemImageScaling.None,
						Tag = new T_ObjectAction(ET_ActionType.Call, _dbObjectType),
						Image = Properties.Resources.CityPhone
					};
					item.Click += event_tSB_Control_Click;
					tS_Control.Items.Add(item);

					tsiCB_country.ComboBox.Width = 120;
					tsiCB_country.Width = 120;
					tsiCB_country.ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
					// Countries are listed in their own sort order. The city combo is sorted the
					// same way in the country handler.
					listContry.Sort();
					foreach (Country country in listContry)
					{
						tsiCB_country.ComboBox.Items.Add(country);
					}
					// When the country changes, the city combo is refilled with only that
					// country's cities. The current organization's city is chosen if the country
					// matches, otherwise the first city. Each country here came from a city in
					// listCity, so index 0 always exists.
					tsiCB_country.ComboBox.SelectedValueChanged += (sender, e) =>
					{
						List<City> listLocalCity = new List<City>();

						foreach (var city in listCity)
						{
							var settings = (Country) tsiCB_country.ComboBox.SelectedItem;
							if (city.Country == settings)
							{
								listLocalCity.Add(city);
							}
						}
						listLocalCity.Sort();

						// ToolStripComboBox.Items is the hosted ComboBox's item collection, so
						// this clears the same list that is filled below.
						tsiCB_city.Items.Clear();
						foreach (City city in listLocalCity)
						{
							tsiCB_city.ComboBox.Items.Add(city);
						}

						if ((Country) tsiCB_country.ComboBox.SelectedItem == currentOrganization.City.Country)
						{
							tsiCB_city.ComboBox.SelectedItem = currentOrganization.City;
						}
						else
						{
							tsiCB_city.ComboBox.SelectedIndex = 0;
						}
					};
					// This fills the city combo through the country handler. The city handler is
					// attached only further down, so filling the combo here does not rebuild the
					// list yet.
					tsiCB_country.ComboBox.SelectedItem = currentOrganization.City.Country;
					tS_ComboBox.Items.Add(tsiCB_country);

					
					tsiCB_city.ComboBox.Width = 120;
					tsiCB_city.Width = 120;
					tsiCB_city.ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
					// A new city becomes oParam4, the list is reloaded with it, and the combo is
					// locked when only one city is offered.
					tsiCB_city.ComboBox.SelectedValueChanged += (sender, e) =>
					{
						oParam4 = ((City)tsiCB_city.ComboBox.SelectedItem).Id;

						_InitList(null);
						if (tsiCB_city.ComboBox.Items.Count == 1)
						{
							tsiCB_city.ComboBox.Enabled = false;
						}
						else
						{
							tsiCB_city.ComboBox.Enabled = true;
						}
					};
					// If this changes the selection, the city handler runs and creates the list
					// through _InitList(null).
					tsiCB_city.ComboBox.SelectedItem = currentOrganization.City;
					tS_ComboBox.Items.Add(tsiCB_city);

					// oParam4 is set directly as well, so it holds the city id even if the
					// assignment above raised no change event.
					oParam4 = ((City)tsiCB_city.ComboBox.SelectedItem).Id;
					
					// The whole combo strip is hidden when there is only one country and one city
					// to choose from. Otherwise only a single-entry country combo is disabled.
					if (tsiCB_city.ComboBox.Items.Count == 1 && tsiCB_country.ComboBox.Items.Count == 1 )
					{
						tS_ComboBox.Visible = false;
					}
					else
					{
						tS_ComboBox.Visible = true;

						if (tsiCB_country.ComboBox.Items.Count == 1)
						{
							tsiCB_country.ComboBox.Enabled = false;
						}
						else
						{
							tsiCB_country.ComboBox.Enabled = true;
						}
					}
					break;

				// In the user-shift view the only button puts the current user's shift on a dinner
				// break. _Init_Buttons disables it when the user has no shift or is already at
				// dinner.
				case EnumDBObjectType.UserShift:
					item = new ToolStripButton(CommonStrings.USER_SHIFT_STATUS_DINNER)
					{
						Name = CommonStrings.USER_SHIFT_STATUS_DINNER,
						ToolTipText = CommonStrings.USER_SHIFT_STATUS_DINNER_ON,
						DisplayStyle = ToolStripItemDisplayStyle.Image,
						Tag = new T_ObjectAction(ET_ActionType.Refresh, EnumDBObjectType.UserShift),
						Image = Properties.Resources.staff_status_dinner
					};
					item.Click += event_tSB_Control_Click;
					tS_Control.Items.Add(item);
					break;
			}
			// Added for every type. _Init_Buttons indexes it by name without checking that it
			// exists.
			item = new ToolStripLabel
			{
				ToolTipText = _T_Options.PR_CN_ROW_COUNT,
				Name = _T_Options.PR_CN_ROW_COUNT,
				DisplayStyle = ToolStripItemDisplayStyle.Text,
				Alignment = ToolStripItemAlignment.Right
			};
			tS_Control.Items.Add(item);

			// Resets the column filters of the list. It stays hidden until the list holds at least
			// one filter, and it is the only item tagged with EnumDBObjectType.None.
			item = new ToolStripButton(CommonStrings.FILTER_RESET)
			{
				ToolTipText = _T_Options.PR_CN_FILTER_RESET,
				Name = _T_Options.PR_CN_FILTER_RESET,
				DisplayStyle = ToolStripItemDisplayStyle.Text,
				Tag = new T_ObjectAction(ET_ActionType.Filter, EnumDBObjectType.None)
			};
			item.Click += event_tSB_Control_Click;
			item.Alignment = ToolStripItemAlignment.Right;
			item.Visible = false;
			tS_Control.Items.Add(item);
		}

		/// <summary>
		/// Reloads the row that is currently selected before it tells listeners that the list has
		/// changed.
		/// </summary>
		private void ListOrganizationStatus_OnChange()
		{
			if (oObjectList != null)
			{
				_Refresh(oObjectList._prpCurrentObject);
			}

			if (ListChanged != null)
			{
				ListChanged(this);
			}
		}

		/// <summary>
		/// Creates the right-click menu for the current type in its Default state. A driver menu
		/// also passes its orders popup on, and any chosen item makes the list redraw its rows
		/// through RefreshRow(-1).
		/// </summary>
		private void _Init_CMenu()
		{
			Debug(5, "exec _Init_ContextMenu");
			
			_cmenu = CYVADEX.UserControls.ContextMenu.CYVADEX_ContextMenu.Create(_dbObjectType, CYVADEX.UserControls.ContextMenu.EnumContextMenuState.Default);
			if (_cmenu != null)
			{
				ContextMenu.ContextMenuDriver cContextMenuDriver = _cmenu as ContextMenu.ContextMenuDriver;
				if (cContextMenuDriver != null)
				{
					cContextMenuDriver.PopupOrdersByDriverShift += (name, id, up, error, text) =>
					{
						if (PopupOrdersByDriverShift != null)
						{
							PopupOrdersByDriverShift(name, id, up, error, text);
						}
					};
				}
				
				_cmenu.MenuItemSelected += delegate(object sender, EventArgs args)
				{
					if (oObjectList != null)
					{
						oObjectList.RefreshRow(-1);
					}
				};
			}
		}

		/// <summary>
		/// Sets the visible, enabled and checked state of every toolbar item from the list's
		/// filters and row count, from the oParam fields and from the selected object. Passing null
		/// treats the list as having no selection. It runs after every refresh, selection and
		/// button action.
		/// </summary>
		private void _Init_Buttons(EST_BASE _stBase)
		{
			Debug(5, "exec _Init_Buttons");

			if (oObjectList != null && tS_Control.Items.ContainsKey(_T_Options.PR_CN_FILTER_RESET))
			{
				// The reset button shows only while filters exist. Its tooltip then lists them,
				// for example two filters Name=A and City=B give "<reset text> (Name: A; City:
				// B)".
				tS_Control.Items[_T_Options.PR_CN_FILTER_RESET].Visible = oObjectList.listFilter.Count > 0;
				if (tS_Control.Items[_T_Options.PR_CN_FILTER_RESET].Visible)
				{
					string tooltip = "";
					foreach (DataGridViewFilter item in oObjectList.listFilter)
					{
						tooltip += (tooltip.Length == 0 ? "" : "; ") + item.sColumnName + ": " + item.oValue;
					}
					tooltip = " (" + tooltip + ")";
					tS_Control.Items[_T_Options.PR_CN_FILTER_RESET].ToolTipText = _T_Options.PR_CN_FILTER_RESET + tooltip;
				}
			}

			// Shows "-1" until the list exists.
			tS_Control.Items[_T_Options.PR_CN_ROW_COUNT].Text = oObjectList == null ? "-1" : oObjectList._getRowCount().ToString(CultureInfo.InvariantCulture);
            if (tS_Control.Items.ContainsKey(_T_Options.DB_ACTION_DRIVER_OWN_OFFICE.sCaption))
			{
				((ToolStripButton)tS_Control.Items[_T_Options.DB_ACTION_DRIVER_OWN_OFFICE.sCaption]).Checked = oParam1 == null || ((string)oParam1).Length == 0;
			}
			if (tS_Control.Items.ContainsKey(_T_Options.DB_ACTION_SET_MESSAGE.sCaption))
			{
				tS_Control.Items[_T_Options.DB_ACTION_SET_MESSAGE.sCaption].Visible = _stBase != null && Access.CheckAction(EnumDBAction.MESSAGE_SET);
				tS_Control.Items[_T_Options.DB_ACTION_SET_MESSAGE.sCaption].Enabled = _stBase != null && Access.CheckAction(EnumDBAction.MESSAGE_SET);
			}
			if (tS_Control.Items.ContainsKey(_T_Options.DB_ACTION_DRIVER_SHIFT_ONLINE.sCaption))
			{
				((ToolStripButton)tS_Control.Items[_T_Options.DB_ACTION_DRIVER_SHIFT_ONLINE.sCaption]).Checked = oParam2 != null && ((string)oParam2) == "1";
			}
			if (tS_Control.Items.ContainsKey(_T_Options.DB_ACTION_OPEN_OFFFICE_EXPORT.sCaption))
			{
				tS_Control.Items[_T_Options.DB_ACTION_OPEN_OFFFICE_EXPORT.sCaption].Visible = _stBase != null;
			}
			if (tS_Control.Items.ContainsKey(_T_Options.DB_ACTION_DRIVER_SHIFT_END_ALL.sCaption)
			    && tS_Control.Items.ContainsKey(_T_Options.DB_ACTION_DRIVER_OWN_OFFICE.sCaption))
			{
				// End-all-shifts is offered only while the list is limited to the own office.
				tS_Control.Items[_T_Options.DB_ACTION_DRIVER_SHIFT_END_ALL.sCaption].Visible = !((ToolStripButton)tS_Control.Items[_T_Options.DB_ACTION_DRIVER_OWN_OFFICE.sCaption]).Checked;
			}
			
			switch (_dbObjectType)
			{
				case EnumDBObjectType.Staff:
				case EnumDBObjectType.Driver:
					Staff staff = null;
					if (_stBase != null)
					{
						// The selected row is looked up again in the shared staff list, so the
						// lock state read here is the list's current one.
						staff = ListStaff.Get().Find(_stBase.Id);
					}
					if (tS_Control.Items.ContainsKey(_T_Options.PR_CN_STAFF_DENIED_SHIFT_STRING))
					{
						// Lock is offered to a driver who is not driver-locked. Unlock is offered
						// when either the driver lock or the PDA lock is set.
						tS_Control.Items[_T_Options.PR_CN_STAFF_DENIED_SHIFT_STRING].Visible = staff != null && !staff.IsDriverLocked;
						tS_Control.Items[_T_Options.PR_CN_STAFF_DENIED_SHIFT_STRING].Enabled = staff != null && !staff.IsDriverLocked;
					}
					if (tS_Control.Items.ContainsKey(_T_Options.PR_CN_STAFF_ACCESS_SHIFT_STRING))
					{
						tS_Control.Items[_T_Options.PR_CN_STAFF_ACCESS_SHIFT_STRING].Visible = staff != null && (staff.IsDriverLocked || staff.IsPDALocked);
						tS_Control.Items[_T_Options.PR_CN_STAFF_ACCESS_SHIFT_STRING].Enabled = staff != null && (staff.IsDriverLocked || staff.IsPDALocked);
					}
					break;
				
				case EnumDBObjectType.DriverShift:
					DriverShift driverShift = null;
					if (_stBase != null)
					{
						driverShift = ListDriverShift.Get().Find(_stBase.Id);
					}
					if (tS_Control.Items.ContainsKey(_T_Options.PR_CN_STAFF_DENIED_SHIFT_STRING))
					{
						// For a shift row the driver behind the shift is checked. Here only the
						// driver lock counts for Unlock.
						tS_Control.Items[_T_Options.PR_CN_STAFF_DENIED_SHIFT_STRING].Visible = driverShift != null && driverShift.Driver != null && !driverShift.Driver.IsDriverLocked;
						tS_Control.Items[_T_Options.PR_CN_STAFF_DENIED_SHIFT_STRING].Enabled = driverShift != null && driverShift.Driver != null && !driverShift.Driver.IsDriverLocked;
					}
					if (tS_Control.Items.ContainsKey(_T_Options.PR_CN_STAFF_ACCESS_SHIFT_STRING))
					{
						tS_Control.Items[_T_Options.PR_CN_STAFF_ACCESS_SHIFT_STRING].Visible = driverShift != null && driverShift.Driver != null && driverShift.Driver.IsDriverLocked;
						tS_Control.Items[_T_Options.PR_CN_STAFF_ACCESS_SHIFT_STRING].Enabled = driverShift != null && driverShift.Driver != null && driverShift.Driver.IsDriverLocked;
					}
					break;
				
				case EnumDBObjectType.UserShift:
					// Enabled only when the logged-in user has a shift that is not already at
					// dinner.
					_ST_UserShift _stUserShift = _List_UserShift.getByUserId(Global.UserId);
					if (tS_Control.Items.ContainsKey(CommonStrings.USER_SHIFT_STATUS_DINNER))
					{
						tS_Control.Items[CommonStrings.USER_SHIFT_STATUS_DINNER].Enabled = _stUserShift != null && _stUserShift.UserShiftStatus != _ET_UserShiftStatus.Dinner;	
					}
					break;

				case EnumDBObjectType.Organization:
					if (tS_Control.Items.ContainsKey(CommonStrings.ORG_CALL))
					{
						bool flag = false;
						// Scans every organization phone for a public one that belongs to the
						// selected organization. The first match is enough to enable the call
						// button.
						if (_stBase != null && _stBase.Id.Length != 0)
						{
							Organization organization = ListOrganization.Get().Find(_stBase.Id);
							foreach (var item in ListOrganizationPhone.FindAll())
							{
								if (item.OrganizationId == organization.Id && item.IsPublic_())
								{
									flag = true;
									break;
								}
							}
						}
						tS_Control.Items[CommonStrings.ORG_CALL].Enabled = flag;
					}
					break;
			}
		}

		/// <summary>
		/// A full reload: the list is rebuilt from the oParam fields and the buttons are reset with
		/// no selection.
		/// </summary>
		public void _Refresh()
		{
			_Refresh(null);
		}

		/// <summary>
		/// A null object reloads the whole list. A non-null object only refreshes that object's
		/// row, and the buttons are then judged against it.
		/// </summary>
		private void _Refresh(EST_BASE _stBase)
		{
			_InitList(_stBase);
			_Init_Buttons(_stBase);
		}

		/// <summary>
		/// With null, picks the data list for the type. It creates the list control the first time,
		/// or re-initialises it with the new data and the oParam values, and then loads it. With an
		/// object, it asks the existing list to refresh that one row.
		/// </summary>
		private void _InitList(EST_BASE _stBase)
		{
			if (_stBase == null)
			{
				switch (_dbObjectType)
				{
					case EnumDBObjectType.Staff:
					case EnumDBObjectType.Driver:
						lBase = ListStaff.Get();
						break;

					case EnumDBObjectType.DriverShift:
						lBase = ListDriverShift.Get();
						break;

					case EnumDBObjectType.Organization:
						lBase = ListOrganization.Get();
						break;
					
					case EnumDBObjectType.UserShift:
						// The user-shift view gets a new list object on every full reload instead
						// of a shared one.
						lBase = new _List_UserShift();
						break;
				}
				if (oObjectList == null)
				{
					// The list reads these by position, so the order oParam1 to oParam4 must be
					// kept.
					List<object> oParam = new List<object>();
					oParam.Add(oParam1);
					oParam.Add(oParam2);
					oParam.Add(oParam3);
					oParam.Add(oParam4);

					oObjectList = new UC_ObjectList(_dbObjectType, lBase, oParam)
					{
						Parent = this,
						Dock = DockStyle.Fill
					};
					// Docked controls are laid out in reverse z-order. Bringing the list to the
					// front makes it take the space left below the two tool strips.
					oObjectList.BringToFront();

					oObjectList._SelectionChanged += event_SelectionChanged;
					oObjectList._ObjectChanged += event_ObjectChanged;
					oObjectList._MouseClick += event_MouseClick;
					oObjectList._MouseDoubleClick += event_MouseDoubleClick;
					oObjectList._KeyDown += event_KeyDown;

					// Automatic row selection is turned off for Staff, Driver, DriverShift and
					// UserShift, so only the organization view keeps the list's default.
					if (_dbObjectType == EnumDBObjectType.Staff)
					{
						oObjectList._AutoSelect = false;
					}
					if (_dbObjectType == EnumDBObjectType.Driver)
					{
						oObjectList._AutoSelect = false;
					}
					if (_dbObjectType == EnumDBObjectType.DriverShift)
					{
						oObjectList._AutoSelect = false;
					}
					if (_dbObjectType == EnumDBObjectType.UserShift)
					{
						oObjectList._AutoSelect = false;
					}
				}
				else
				{
					// The existing control is kept and given the new data list and filter values.
					// This is how a type change or a filter toggle takes effect.
					oObjectList._Init(_dbObjectType, lBase);
					oObjectList.SetParam(oParam1, oParam2, oParam3, oParam4);
				}
				oObjectList._Init();
				return;
			}

			// Staff, driver, shift and user-shift rows are refreshed with Refresh. Car and
			// organization rows use Update.
			switch (_dbObjectType)
			{
				case EnumDBObjectType.Staff:
					oObjectList._Refresh(ET_ActionType.Refresh, _stBase);
					break;
				case EnumDBObjectType.Driver:
				case EnumDBObjectType.DriverShift:
					oObjectList._Refresh(ET_ActionType.Refresh, _stBase);
					break;
				case EnumDBObjectType.Car:
					oObjectList._Refresh(ET_ActionType.Update, _stBase);
					break;
				case EnumDBObjectType.Organization:
					oObjectList._Refresh(ET_ActionType.Update, _stBase);
					break;
				
				case EnumDBObjectType.UserShift:
					oObjectList._Refresh(ET_ActionType.Refresh, _stBase);
					break;
			}
		}

		#endregion _Init_Control

		#endregion Init

		/// <summary>
		/// Needs the list to exist already.
		/// </summary>
		public void SetFocus()
		{
			oObjectList._SetFocus();
		}

		public string Caption
		{
			get { return oObjectList.Text; }
		}

		/// <summary>
		/// The setter rebuilds the toolbar and reloads the list only when the type really changes.
		/// The same value does nothing.
		/// </summary>
		public EnumDBObjectType DbObjectType
		{
			get
			{
				return _dbObjectType;
			}

			set
			{
				if (_dbObjectType != value)
				{
					_dbObjectType = value;

					_Init_Control();
					_Refresh();
				}
			}
		}
		
		#region Events

		#region CYVADEX_ToolStripButton_Click

		/// <summary>
		/// The single handler for every toolbar button. It reads the T_ObjectAction from the
		/// sender's Tag, so the sender must be a ToolStripButton that carries such a tag.
		/// </summary>
		private void event_tSB_Control_Click(object sender, EventArgs e)
		{
			Debug(3, "exec event_tSB_Object_Click");

			T_ObjectAction oParam = (T_ObjectAction)((ToolStripButton)sender).Tag;
			switch (oParam.ActionType)
			{
			case ET_ActionType.Online:
				switch (oParam.DbObjectType)
				{
					case EnumDBObjectType.Staff:
					case EnumDBObjectType.Driver:
					case EnumDBObjectType.DriverShift:
                        // Reloads the list with the online filter on or off.
                        oParam2 = ((ToolStripButton)sender).Checked ? "1" : null;
						_InitList(null);
						_Init_Buttons(null);
						break;
				}
				break;
			case ET_ActionType.Filter:
				switch (oParam.DbObjectType)
				{
					case EnumDBObjectType.Staff:
					case EnumDBObjectType.Driver:
					case EnumDBObjectType.DriverShift:
                        // A checked ALL button clears the office filter, and an unchecked one
                        // limits the list back to the current office.
                        oParam1 = ((ToolStripButton)sender).Checked ? "" : Global.OfficeId;
						_InitList(null);
						_Init_Buttons(null);
						break;

					// The reset button clears every column filter and updates the current row,
					// then hides itself through _Init_Buttons.
					case EnumDBObjectType.None:
						if (oObjectList == null)
						{
							return;
						}

						oObjectList.listFilter.Clear();
						oObjectList._Refresh(ET_ActionType.Update, oObjectList._prpCurrentObject);
						_Init_Buttons(oObjectList._prpCurrentObject);
						break;
				}
				break;

			case ET_ActionType.Update:
				_Refresh();
				break;

			case ET_ActionType.Refresh:
				switch (oParam.DbObjectType)
				{
					case EnumDBObjectType.Staff:
					case EnumDBObjectType.Driver:
					case EnumDBObjectType.DriverShift:
						// Both view buttons checked, or neither, gives Staff. Only the non-shift
						// button gives Driver, and only the shift button gives DriverShift. For
						// example, checking the shift button while the non-shift button is on
						// gives Staff. The field is set directly, so the toolbar is not rebuilt.
						if (((ToolStripButton)tS_Control.Items[_T_Options.PW_DRIVER_NON_SHIFT_CAPTION_STRING]).Checked
							&& ((ToolStripButton)tS_Control.Items[_T_Options.PW_DRIVER_SHIFT_CAPTION_STRING]).Checked
							|| !((ToolStripButton)tS_Control.Items[_T_Options.PW_DRIVER_NON_SHIFT_CAPTION_STRING]).Checked && !((ToolStripButton)tS_Control.Items[_T_Options.PW_DRIVER_SHIFT_CAPTION_STRING]).Checked
							)
						{
							_dbObjectType = EnumDBObjectType.Staff;
						}
						else if (((ToolStripButton)tS_Control.Items[_T_Options.PW_DRIVER_NON_SHIFT_CAPTION_STRING]).Checked)
						{
							_dbObjectType = EnumDBObjectType.Driver;
						}
						else if (((ToolStripButton)tS_Control.Items[_T_Options.PW_DRIVER_SHIFT_CAPTION_STRING]).Checked)
						{
							_dbObjectType = EnumDBObjectType.DriverShift;
						}

						_Refresh();
						break;
					
					case EnumDBObjectType.UserShift:
						// Does nothing when the current user has no shift. Otherwise it sets the
						// dinner status and reloads.
						_ST_UserShift _stUserShift = _List_UserShift.getByUserId(Global.UserId);
						if (_stUserShift == null)
						{
							return;
						}

						_List_UserShift.SetUserShiftStatus(_stUserShift.Id, _ET_UserShiftStatus.Dinner);
						_Refresh();
						break;
					
					case EnumDBObjectType.Organization:
						// Adds the checked buttons' bits into one value. Auto and local checked
						// gives 1 + 4 = 5, and nothing checked gives 0.
						oParam2 = ((((ToolStripButton)tS_Control.Items[CommonStrings.ORG_IS_AUTO]).Checked) ? 1 : 0)
							+ ((((ToolStripButton)tS_Control.Items[CommonStrings.ORG_NOT_IS_AUTO]).Checked) ? 2 : 0)
							+ ((((ToolStripButton)tS_Control.Items[CommonStrings.ORG_IS_LOCAL]).Checked) ? 4 : 0);

						_Refresh();
						break;
				}
				break;

			case ET_ActionType.Delete:
				switch (oParam.DbObjectType)
				{
					case EnumDBObjectType.Staff:
					case EnumDBObjectType.DriverShift:
						// The default button is No, so pressing Enter does not end every shift.
						DialogResult dialog = MessageBox.Show(TopLevelControl, CommonStrings.DRIVER_SHIFT_END_ALL_CONFIRM, CommonStrings.DRIVER_SHIFT_END_ALL, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
						if (dialog == DialogResult.Yes)
						{
							ListDriverShift.end_AllDriverShift();
							_Refresh();
						}
						break;

					default:
						break;
				}
				break;

			case ET_ActionType.SetMessage:
				// Turns the selected row into a driver id. A shift row is mapped through its shift
				// id. No selection, or a failed lookup, leaves the id empty and nothing happens.
				string sDriverId = "";
				switch (_dbObjectType)
				{
					case EnumDBObjectType.Staff:
					case EnumDBObjectType.Driver:
						if (oObjectList != null && oObjectList._prpCurrentObject != null)
						{
							sDriverId = oObjectList._prpCurrentObject.Id;
						}
						break;
					case EnumDBObjectType.DriverShift:
						if (oObjectList != null && oObjectList._prpCurrentObject != null)
						{
							try
							{
								sDriverId = ListDriverShift.get_DriverIdByDriverShiftId(oObjectList._prpCurrentObject.Id);
							}
							catch (Exception ex)
							{
								Console.WriteLine("CYVADEX.UC_OnlineObject::event_tSB_Control_Click[" + ex.Message + "]");
							}
						}
						break;
				}
				if (sDriverId.Length == 0)
				{
					return;
				}

				Staff stStaff = ListStaff.Get().Find(sDriverId);

				// Opens the message list for that driver as a modal dialog.
				var frmMessageList = new FormMessageList(stStaff.prpCallsignNameFull, "-1", stStaff.Id, "");
				frmMessageList.ShowDialog(this);
				break;

			case ET_ActionType.Call:
				// Lists the selected organization's public phones. A single phone is dialled at
				// once, several are offered in a menu at the mouse position, and none does
				// nothing.
				if (_dbObjectType == EnumDBObjectType.Organization && oObjectList != null && oObjectList._prpCurrentObject != null)
				{
					Organization organization = ListOrganization.Get().Find(oObjectList._prpCurrentObject.Id);
					cmenuorgcall.Items.Clear();
					foreach (_ST_OrganizationPhone organizationPhone in ListOrganizationPhone.FindAll())
					{
						if (organizationPhone.OrganizationId == organization.Id && organizationPhone.IsPublic_())
						{
							ToolStripMenuItem item = new ToolStripMenuItem
							{
								Text = organizationPhone.NumberFrendly,
								Enabled = true,
								BackColor = Color.Yellow
							};
							item.Click += item_cmenuorgcall_Click;
							item.Tag = organizationPhone;
							cmenuorgcall.Items.Add(item);
						}
					}
					if (cmenuorgcall.Items.Count == 1)
					{
						item_cmenuorgcall_Click(cmenuorgcall.Items[0], EventArgs.Empty);
					}
					else if (cmenuorgcall.Items.Count > 1)
					{
						cmenuorgcall.Show(Cursor.Position);
					}
				}
				break;

			// Finds the driver in the same way as the message action. For an open shift only that
			// shift's car is offered. Otherwise the driver's assigned cars are offered, plus every
			// public car when the driver works without a car. A single candidate is exported at
			// once.
			case ET_ActionType.OpenOfficeExport:
				string sDriverId2 = "";
				switch (_dbObjectType)
				{
					case EnumDBObjectType.Staff:
					case EnumDBObjectType.Driver:
						if (oObjectList != null && oObjectList._prpCurrentObject != null)
						{
							sDriverId2 = oObjectList._prpCurrentObject.Id;
						}
						break;
					case EnumDBObjectType.DriverShift:
						if (oObjectList != null && oObjectList._prpCurrentObject != null)
						{
							try
							{
								sDriverId2 = ListDriverShift.get_DriverIdByDriverShiftId(oObjectList._prpCurrentObject.Id);
							}
							catch (Exception ex)
							{
								Console.WriteLine("CYVADEX.UC_OnlineObject::event_tSB_Control_Click[" + ex.Message + "]");
							}
						}
						break;
				}
				
				try
				{
					if (sDriverId2.Length != 0)
					{
						Staff staff = ListStaff.Get().Find(sDriverId2);

						if (staff != null && staff.IsDriver)
						{
							List<EST_BASE> _lDriverCar = new List<EST_BASE>();
							
							// add current shift car
							if (staff.DriverShift != null && staff.DriverShift.EndDate == null)
							{
								DriverCar stDriverCarInfo = ListDriverCar.Find(sDriverId2, staff.DriverShift.CarId);
								if (stDriverCarInfo != null)
								{
									_lDriverCar.Add(stDriverCarInfo);
								}
							}
							
							// if not - show existings
							if (_lDriverCar.Count == 0)
							{
								_lDriverCar = ListDriverCar.getDriverCar(sDriverId2, "");
								if (staff.IsWithoutCar_())
								{
									List<Car> lCarAll = ListCar.FindAll(EnumCarProperties.IsPublic, true);
									lCarAll.Sort(ListCar.CompareCarByFleetNumber);
									foreach (Car stCar in lCarAll)
									{
										// Public cars are added as driver-car pairs. A pair
										// already in the list, by DriverCar ==, is skipped.
										DriverCar stItemCar = new DriverCar { DriverId = sDriverId2, CarId = stCar.Id };
										bool bItemExist = false;
										foreach (EST_BASE oCyvadexCar in _lDriverCar)
										{
											if ((DriverCar)oCyvadexCar == stItemCar)
											{
												bItemExist = true;
												break;
											}
										}
										if (bItemExist == false)
										{
											_lDriverCar.Add(stItemCar);
										}
									}
								}
							}
							
							ESTControls.CYVADEX_ContextMenuStrip contextMenuStrip = new ESTControls.CYVADEX_ContextMenuStrip();
							bool bIsOnShiftItem = false;
							int iNormalItem = 0;
							ToolStripMenuItem item;
							foreach (DriverCar stDriverCarInfo in _lDriverCar)
							{
								item = new ESTControls.CYVADEX_ToolStripMenuItem();
								try
								{
									Car stCar = ListCar.Get().Find(stDriverCarInfo.CarId);
									if (stCar == null)
									{
										continue;
									}
									item.Text = string.Format("{0} {1} /{2}/",
										stCar.FleetNumber,
										(stCar.Model == null ? "" : stCar.Model.ShortName) + " " + stCar.CarColorShortName,
										stCar.RegnumFrendly);
									// Cars already on a shift are coloured red and hidden until
									// ALL_CARS is chosen. iNormalItem counts only the entries that
									// are visible.
									bool bIsOnShift = stCar.IsOnShift;
									item.BackColor = bIsOnShift ? Color.Red : Color.Yellow;
									item.Visible = !bIsOnShift;
									if (bIsOnShift)
									{
										bIsOnShiftItem = true;
									}
									else
									{
										iNormalItem++;
									}
								}
								catch (Exception ex)
								{
									_T_Log._SetLastAction(EnumLogType.Error, "UC_TopInfo::event_cm_DriverItem_Click:CP1:<" + ex.Message + ">");
								}
								// The click handler reads the car id from Name and the driver from
								// Tag.
								item.Name = stDriverCarInfo.CarId;
								item.Enabled = true;
								item.Click += event_cm_StaffCarItem_Click;
								item.Tag = staff;
								// The default car is shown in bold where the font allows it and is
								// put at the top of the menu.
								if (stDriverCarInfo.IsDefault)
								{
									if (item.Font.FontFamily.IsStyleAvailable(FontStyle.Bold))
									{
										item.Font = new Font(item.Font, FontStyle.Bold);
									}
									contextMenuStrip.Items.Insert(0, item);
								}
								else
								{
									contextMenuStrip.Items.Add(item);
								}
							}
							if (_lDriverCar.Count != 0)
							{
								// With one candidate, its menu entry is run directly and no menu
								// is shown.
								if (_lDriverCar.Count == 1)
								{
									event_cm_StaffCarItem_Click(contextMenuStrip.Items[0], EventArgs.Empty);
								}
								else
								{
									// Hidden on-shift cars get an ALL_CARS entry that reveals
									// them, and that entry counts toward the height.
									if (bIsOnShiftItem)
									{
										item = new ToolStripMenuItem
										{
											Text = CommonStrings.ALL_CARS + " >>>",
											Name = CommonStrings.ALL_CARS,
											Enabled = true
										};
										item.Click += event_cm_StaffCarItem_Click;
										contextMenuStrip.Items.Add(item);
										iNormalItem++;
									}
									contextMenuStrip.AutoSize = false;
									// 22 pixels for each visible entry plus 5. For example, three
									// free cars plus ALL_CARS give 22*4+5 = 93.
									contextMenuStrip.Height = 22 * iNormalItem + 5;
									contextMenuStrip.Show(oObjectList, 0, 0);
									contextMenuStrip.Items[0].Select();
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					_T_Log._SetLastAction(EnumLogType.Error, "UC_TopInfo::event_cm_DriverItem_Click:CP2:<" + ex.Message + ">");
				}

				break;

			// Resolves the driver and asks for lock details in FLockDriver. On OK it sends a lock
			// command whose callback reports whether the driver still has orders. A result of 0 is
			// success. Below -20000 the error is only logged, and any other non-zero result is
			// thrown and shown in a message box.
			case ET_ActionType.Lock:
				string sDriverId1L = "";
				switch (_dbObjectType)
				{
					case EnumDBObjectType.Staff:
					case EnumDBObjectType.Driver:
						if (oObjectList != null && oObjectList._prpCurrentObject != null)
						{
							sDriverId1L = oObjectList._prpCurrentObject.Id;
						}
						break;
					case EnumDBObjectType.DriverShift:
						if (oObjectList != null && oObjectList._prpCurrentObject != null)
						{
							try
							{
								sDriverId1L = ListDriverShift.get_DriverIdByDriverShiftId(oObjectList._prpCurrentObject.Id);
							}
							catch (Exception ex)
							{
								Console.WriteLine("CYVADEX.UC_OnlineObject::event_tSB_Control_Click[" + ex.Message + "]");
							}
						}
						break;
				}
				if (sDriverId1L.Length == 0)
				{
					return;
				}
				Staff stLDriver = ListStaff.Get().Find(sDriverId1L);

				FLockDriver frm = new FLockDriver(sDriverId1L);
				if (DialogResult.OK != frm.ShowDialog(this))
				{
					return;
				}

				try
				{
					// Cleared before the command, so only this command's callback can set it.
					bExistOrder = false;
					PCLockDriver cPCLockDriver = new PCLockDriver
					{
						DriverId = frm.DriverId,
						DriverLockTypeId = frm.DriverLockType,
						LockDescription = frm.DriverLockDescription,
						LockDate = frm.LockDate,
						UnlockDate = frm.UnlockDate,
						CancelOrder = frm.CancelOrder
					};

					JsonCommandResult oJsonCommandResult;
					int iResult = Global.Commander.action(cPCLockDriver, true, pcLockDriver_CallBack, out oJsonCommandResult);
					if (iResult != 0)
					{
						// The sign is flipped to get the error number. For example, -20100 is
						// logged as error 20100, while -5 throws InternalException(5) into the
						// catch below.
						if (iResult < -20000)
						{
							_T_Log._SetLastAction(EnumLogType.Error, CommonStrings.DRIVER_CALLSIGN + " - " + stLDriver.prpCallsignName + ": " + CommonStrings.DRIVER_NOT_LOCKED + " (" +
							                                              Global.get_OracleErrorText(new InternalException(-iResult, oJsonCommandResult)) + ")");
						}
						else
						{
							throw new InternalException(-iResult, oJsonCommandResult);
						}
						return;
					}
					else
					{
						_T_Log._SetLastAction(EnumLogType.Info, CommonStrings.DRIVER_CALLSIGN + " - " + stLDriver.prpCallsignName + ": " + CommonStrings.DRIVER_LOCKED + " (" +
						                                         frm.DriverLock.prpLockDescription + ")");

						// If the callback reported orders and the driver still has a shift, the
						// user is told, and the orders popup is raised marked as locked.
						if (bExistOrder && ListDriverShift.get_DriverShiftIdByDriverId(frm.DriverId).Length != 0)
						{
							MessageBox.Show(this, CommonStrings.DRIVER_LOCK_MESSAGE_1 + " " + ListStaff.Get().Find(frm.DriverId).prpCallsignName + " " +
							                        CommonStrings.DRIVER_LOCK_MESSAGE_2, Text,
								MessageBoxButtons.OK, MessageBoxIcon.Information);
							if (PopupOrdersByDriverShift != null)
							{
								PopupOrdersByDriverShift(stLDriver.prpCallsignName, stLDriver.OfficeId, true, Color.PaleGreen, CommonStrings.DRIVER_LOCKED + " (" + frm.DriverLock.prpLockDescription + ")");
							}
						}
					}
					
					// Refreshes the current row so the new lock state shows, then re-evaluates
					// Lock and Unlock.
					if (oObjectList != null)
					{
						oObjectList._Refresh(ET_ActionType.Update, oObjectList._prpCurrentObject);
						_Init_Buttons(oObjectList._prpCurrentObject);
					}
				}
				catch (InternalException ex)
				{
					MessageBox.Show(CommonStrings.DRIVER_CALLSIGN + " - " + stLDriver.prpCallsignNameFull + ": " + CommonStrings.DRIVER_NOT_LOCKED + "\r\n" +
							Global.get_OracleErrorText(ex),
						Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				catch (Exception ex)
				{
					MessageBox.Show(CommonStrings.DRIVER_CALLSIGN + " - " + stLDriver.prpCallsignName + ": " + CommonStrings.DRIVER_NOT_LOCKED + "\r\n" +
						ex.Message,
						Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				break;

			// Unlocks the resolved driver, and only if that staff member is a driver. Every
			// non-zero result is logged: below -20000 with the generic unlock text, otherwise with
			// the command's error text as well. Success is logged and the row is refreshed.
			case ET_ActionType.Unlock:
				string sDriverId1D = "";
				switch (_dbObjectType)
				{
					case EnumDBObjectType.Staff:
					case EnumDBObjectType.Driver:
						if (oObjectList != null && oObjectList._prpCurrentObject != null)
						{
							sDriverId1D = oObjectList._prpCurrentObject.Id;
						}
						break;
					case EnumDBObjectType.DriverShift:
						if (oObjectList != null && oObjectList._prpCurrentObject != null)
						{
							try
							{
								sDriverId1D = ListDriverShift.get_DriverIdByDriverShiftId(oObjectList._prpCurrentObject.Id);
							}
							catch (Exception ex)
							{
								Console.WriteLine("CYVADEX.UC_OnlineObject::event_tSB_Control_Click[" + ex.Message + "]");
							}
						}
						break;
				}
				if (sDriverId1D.Length == 0)
				{
					return;
				}

				Staff stDDriver = ListStaff.Get().Find(sDriverId1D);
				if (stDDriver == null || !stDDriver.IsDriver)
				{
					return;
				}

				PCUnlockDriver cPCUnlockDriver = new PCUnlockDriver
				{
					DriverId = stDDriver.Id,
					DriverLockId = null
				};

				JsonCommandResult oJsonCommandResultD;
				int iResultD = Global.Commander.action(cPCUnlockDriver, true, out oJsonCommandResultD);
				if (iResultD != 0)
				{
					if (iResultD < -20000)
					{
						_T_Log._SetLastAction(EnumLogType.Error, CommonStrings.DRIVER_CALLSIGN + " - " + stDDriver.prpCallsignName + ": " + CommonStrings.DRIVER_NOT_UNLOCKED + " (" +
						                                              Global.get_OracleErrorText(-iResultD, CommonStrings.DRIVER_UNLOCK_ERROR) + ")");
					}
					else
					{
						_T_Log._SetLastAction(EnumLogType.Error, Global.get_OracleErrorText(-iResultD, CommonStrings.DRIVER_UNLOCK_ERROR + "\r\n" + oJsonCommandResultD.ErrOraText));
					}
				}
				else
				{
					_T_Log._SetLastAction(EnumLogType.Info, CommonStrings.DRIVER_CALLSIGN + " - " + stDDriver.prpCallsignName + ": " +
					                                         CommonStrings.DRIVER_UNLOCKED);

					if (oObjectList != null)
					{
						oObjectList._Refresh(ET_ActionType.Update, oObjectList._prpCurrentObject);
						_Init_Buttons(oObjectList._prpCurrentObject);
					}
				}                              

				break;
			}
		}

		#endregion CYVADEX_ToolStripButton_Click

		/// <summary>
		/// Handles the export car menu. ALL_CARS shows the hidden on-shift cars, hides itself,
		/// resizes the menu and shows it again. Any other entry exports the staff member from Tag
		/// with the car id from Name.
		/// </summary>
		private void event_cm_StaffCarItem_Click(object sender, EventArgs e)
		{
			if (sender == null)
			{
				return;
			}
			var oParentMenu = (ContextMenuStrip)((ToolStripMenuItem)sender).Owner;
			var staff = (Staff) ((ToolStripMenuItem) sender).Tag;

			string sCarId = ((ToolStripMenuItem)sender).Name;
			if (!string.IsNullOrEmpty(sCarId))
			{
				if (sCarId == CommonStrings.ALL_CARS)
				{
					// Counts the entries it makes visible and then subtracts one. The menu is
					// shown again only when the result is positive, with a height of 22 per entry
					// plus 5.
					int iNormalItem = 0;
					foreach (ToolStripMenuItem item in oParentMenu.Items)
					{
						if (!item.Visible)
						{
							item.Visible = true;
							iNormalItem++;
						}
					}
					((ToolStripMenuItem)sender).Visible = false;
					iNormalItem--;
					if (iNormalItem > 0)
					{
						oParentMenu.Height = 22 * iNormalItem + 5;
						oParentMenu.Show(oObjectList, 0, 0);
						oParentMenu.Items[0].Select();
					}
				}
				else
				{
					Export.OpenOfficeExport(staff, sCarId);
				}
			}
		}

		/// <summary>
		/// Runs a chosen context-menu action on stCurObject. The Tag type picks the action: an
		/// EnumDBAction, an Area for setting the parking place, or a StaffStatus for setting the
		/// shift status.
		/// </summary>
		private void event_cmenuItem_Click(object sender, EventArgs e)
		{
			EST_BASE stBase = stCurObject;
			if (((ToolStripMenuItem)sender).Tag.GetType() == typeof(EnumDBAction))
			{
				switch ((EnumDBAction)((ToolStripMenuItem)sender).Tag)
				{
					case EnumDBAction.DRIVER_SHIFT_BEGIN:
						// Begin and end reuse the key handler with a made-up hotkey, so its access
						// checks and dialogs apply here as well.
						event_KeyDown(sender, new KeyEventArgs(_T_Options.DB_ACTION_DRIVER_SHIFT_BEGIN.kHotkey));
						break;
					case EnumDBAction.DRIVER_SHIFT_END:
						event_KeyDown(sender, new KeyEventArgs(_T_Options.DB_ACTION_DRIVER_SHIFT_END.kHotkey));
						break;
					case EnumDBAction.DRIVER_SHIFT_UNSET_STATUS:
						try
						{
							string sDriverShiftId = "";
							// A Staff row is mapped to its current shift id, and a shift row uses
							// its own id. Any other row, or a driver with no shift, leaves the id
							// empty and nothing happens.
							if (stBase is Staff)
							{
								sDriverShiftId = ListDriverShift.get_DriverShiftIdByDriverId(stBase.Id);
							}
							else if (stBase is DriverShift)
							{
								sDriverShiftId = stBase.Id;
							}
							if (sDriverShiftId.Length != 0)
							{
								ListDriverShift.unset_DriverShiftStatus(sDriverShiftId);
								if (stBase is Staff)
								{
									// The row is refreshed as the same kind of object the view
									// shows.
									_Refresh(stBase);
								}
								else if (stBase is DriverShift)
								{
									_Refresh(ListDriverShift.Get().Find(sDriverShiftId));
								}
							}
						}
						catch (InternalException ex)
						{
							_T_Log._SetLastAction(EnumLogType.Error, CommonStrings.UNSET_DRIVER_SHIFT_STATUS + ": " + Global.get_OracleErrorText(ex));
						}
						catch (Exception ex)
						{
							_T_Log._SetLastAction(EnumLogType.Error, CommonStrings.UNSET_DRIVER_SHIFT_STATUS + ": " + ex.Message);
						}
						break;
				}
			}
			else if (((ToolStripMenuItem)sender).Tag.GetType() == typeof(Area))
			{
				try
				{
					DriverShift stDriverShift = null;
					if (stBase is Staff)
					{
						stDriverShift = ListDriverShift.get_DriverShiftInfoByDriverId(stBase.Id);
					}
					else if (stBase is DriverShift)
					{
						stDriverShift = ListDriverShift.Get().Find(stBase.Id);
					}
					if (stDriverShift != null)
					{
						// Sets the parking area for the driver's shift, refreshes the row and logs
						// the driver, car plate and area name.
						_List_DriverParking.set_DriverParking(stDriverShift.Id, ((Area)((ToolStripMenuItem)sender).Tag).Id);
						if (stBase is Staff)
						{
							_Refresh(stBase);
						}
						else
						{
							_Refresh(ListDriverShift.Get().Find(stBase.Id));
						}
						Car stCar = ListCar.Get().Find(stDriverShift.CarId);
						_T_Log._SetLastAction(EnumLogType.Info, CommonStrings.DRIVER_CALLSIGN + " - " +
						                                         ListStaff.Get().Find(stDriverShift.DriverId).prpCallsignName +
						                                         " (" + CommonStrings.CAR + " - " + (stCar == null ? "" : stCar.RegnumFrendly) + "): " +
						                                         CommonStrings.SET_DRIVER_PARKING + " (" +
						                                         ((Area)((ToolStripMenuItem)sender).Tag).Name + ")");
					}
				}
				catch (InternalException ex)
				{
					_T_Log._SetLastAction(EnumLogType.Error, CommonStrings.SET_DRIVER_PARKING + ": " + Global.get_OracleErrorText(ex));
				}
				catch (Exception ex)
				{
					_T_Log._SetLastAction(EnumLogType.Error, CommonStrings.SET_DRIVER_PARKING + ": " + ex.Message);
				}
			}
			else if (((ToolStripMenuItem)sender).Tag.GetType() == typeof(StaffStatus))
			{
				try
				{
					string sDriverShiftId = "";
					if (stBase is Staff)
					{
						sDriverShiftId = ListDriverShift.get_DriverShiftIdByDriverId(stBase.Id);
					}
					else if (stBase is DriverShift)
					{
						sDriverShiftId = stBase.Id;
					}
					if (sDriverShiftId.Length != 0)
					{
						ListDriverShift.set_DriverShiftStatus(sDriverShiftId, ((StaffStatus)((ToolStripMenuItem)sender).Tag).Id);
						if (stBase is Staff)
						{
							_Refresh(stBase);
						}
						else
						{
							_Refresh(ListDriverShift.Get().Find(sDriverShiftId));
						}
					}
				}
				catch (InternalException ex)
				{
					_T_Log._SetLastAction(EnumLogType.Error, CommonStrings.SET_DRIVER_SHIFT_STATUS + ": " + Global.get_OracleErrorText(ex));
				}
				catch (Exception ex)
				{
					_T_Log._SetLastAction(EnumLogType.Error, CommonStrings.SET_DRIVER_SHIFT_STATUS + ": " + ex.Message);
				}
			}
		}


		/// <summary>
		/// Name carries the driver id. A driver who already has a shift id has that shift undone
		/// when the Shift state flag is set, and the row is refreshed. Otherwise the driver's cars
		/// are collected and offered for starting a shift, and a single candidate is started
		/// directly.
		/// </summary>
		private void event_cm_DriverItem_Click(object sender, EventArgs e)
		{
			string sDriverId = ((ToolStripMenuItem) sender).Name;
			if (string.IsNullOrEmpty(sDriverId))
			{
				return;
			}
			if (sDriverId == CommonStrings.CANCEL)
			{
				return;
			}

			string sDriverShiftId = ListDriverShift.get_DriverShiftIdByDriverId(sDriverId);
            if (sDriverShiftId.Length != 0)
			{
                Staff stStaff = ListStaff.Get().Find(sDriverId);
                // Checks the Shift bit within the combined state flags.
                if ((stStaff.prpState & EnumDriverState.Shift) == EnumDriverState.Shift)
				{
                    ListDriverShift.undo_DriverShift(sDriverShiftId, true);
				}
				switch (_dbObjectType)
				{
					case EnumDBObjectType.Staff:
					case EnumDBObjectType.Driver:
						stStaff = ListStaff.Get().Find(sDriverId);
						_Refresh(stStaff);
						break;
					case EnumDBObjectType.DriverShift:
						DriverShift stDriverShift = ListDriverShift.Get().Find(sDriverShiftId);
						_Refresh(stDriverShift);
						break;
				}
				return;
			}

			List<EST_BASE> _lDriverCar = ListDriverCar.getDriverCar(sDriverId, "");

			// A driver who works without a car may take any public car, and pairs already in the
			// list are skipped as in the export path.
			if (sDriverId.Length != 0 && ListStaff.Get().Find(sDriverId).IsWithoutCar_())
			{
				List<Car> lCarAll = ListCar.FindAll(EnumCarProperties.IsPublic, true);
				lCarAll.Sort(ListCar.CompareCarByFleetNumber);
				foreach (Car stCar in lCarAll)
				{
					DriverCar stItemCar = new DriverCar { DriverId = sDriverId, CarId = stCar.Id };
					bool bItemExist = false;
					foreach (EST_BASE oCyvadexCar in _lDriverCar)
					{
						if ((DriverCar)oCyvadexCar == stItemCar)
						{
							bItemExist = true;
							break;
						}
					}
					if (bItemExist == false)
					{
						_lDriverCar.Add(stItemCar);
					}
				}
			}

			// With no candidate car a shift cannot start, so only an error message is shown.
			if (_lDriverCar.Count == 0)
			{
				MessageBox.Show(CommonStrings.SET_DRIVER_SHIFT_ERROR_7);
				return;
			}
			
			ContextMenuStrip contextMenuStrip = new ContextMenuStrip
			{
				AutoClose = true
			};

			bool bIsOnShiftItem = false;
			ToolStripMenuItem item;
			foreach (DriverCar stDriverCarInfo in _lDriverCar)
			{
				item = new ToolStripMenuItem();
				
				try
				{
					Car stCar = ListCar.Get().Find(stDriverCarInfo.CarId);
					if (stCar == null)
					{
						continue;
					}
					
					item.Text = string.Format("{0} {1} /{2}/",
						stCar.FleetNumber,
						(stCar.Model == null ? "" : stCar.Model.ShortName) + " " + stCar.CarColorShortName,
						stCar.RegnumFrendly);

					bool bIsOnShift = stCar.IsOnShift;
					item.BackColor = bIsOnShift ? Color.Red : Color.Yellow;
					item.Visible = !bIsOnShift;
					if (bIsOnShift)
					{
						bIsOnShiftItem = true;
					}
				}
				catch (Exception ex)
				{
					_T_Log._SetLastAction(EnumLogType.Error, "UC_TopInfo::event_cm_DriverItem_Click:CP1:<" + ex.Message + ">");
				}
				
				item.Name = stDriverCarInfo.CarId;
				item.Enabled = true;
				item.Click += event_cm_CarItem_Click;
				// event_cm_CarItem_Click reads the driver id from Tag.
				item.Tag = sDriverId;
				if (stDriverCarInfo.IsDefault)
				{
					if (item.Font.FontFamily.IsStyleAvailable(FontStyle.Bold))
					{
						item.Font = new Font(item.Font, FontStyle.Bold);
					}
					contextMenuStrip.Items.Insert(0, item);
				}
				else
				{
					contextMenuStrip.Items.Add(item);
				}
			}

			// Starts at once only when the single candidate car was found and its entry was added.
			if (_lDriverCar.Count == 1 && contextMenuStrip.Items.Count == 1)
			{
				event_cm_CarItem_Click(contextMenuStrip.Items[0], EventArgs.Empty);
				return;
			}

			// With hidden on-shift cars, the ALL_CARS entry is added and the menu is shown. The
			// Cancel entry below is then appended and the menu is shown again.
			if (bIsOnShiftItem)
			{
				item = new ToolStripMenuItem
				{
					Text = CommonStrings.ALL_CARS + " >>>",
					Name = CommonStrings.ALL_CARS,
					Enabled = true
				};
				item.Click += event_cm_CarItem_Click;
				contextMenuStrip.Items.Add(item);
				contextMenuStrip.Show(oObjectList, 0, 0);
				contextMenuStrip.Items[0].Select();
			}
			// Cancel is always the last entry, and choosing it does nothing.
			item = new ToolStripMenuItem
			{
				Text = CommonStrings.CANCEL,
				Name = CommonStrings.CANCEL,
				Enabled = true
			};
			item.Click += event_cm_CarItem_Click;
			contextMenuStrip.Items.Add(item);
			contextMenuStrip.Show(oObjectList, 0, 0);
			contextMenuStrip.Items[0].Select();
		}


		/// <summary>
		/// ALL_CARS shows every hidden car, hides itself and opens the menu again. A real car id
		/// starts a shift without forcing. An empty name or Cancel does nothing.
		/// </summary>
		private void event_cm_CarItem_Click(object sender, EventArgs e)
		{
			var oParentMenu = (ContextMenuStrip) ((ToolStripMenuItem) sender).Owner;
			string sDriverId = (string) ((ToolStripMenuItem) sender).Tag;

			string sCarId = ((ToolStripMenuItem) sender).Name;
			if (string.IsNullOrEmpty(sCarId) || sCarId == CommonStrings.CANCEL)
			{
				return;
			}

			if (CommonStrings.ALL_CARS == sCarId)
			{
				foreach (ToolStripMenuItem item in oParentMenu.Items)
				{
					if (!item.Visible)
					{
						item.Visible = true;
					}
				}
				((ToolStripMenuItem)sender).Visible = false;
				oParentMenu.Show(oObjectList, 0, 0);
				return;
			}

			BeginDriverShift(sDriverId, sCarId, false);
		}

		/// <summary>
		/// Starts a shift on the given car. Unless forced, a public car's rentals for today are
		/// checked first. A rental active for another person blocks the start. With no own rental,
		/// a future rental asks to force the start and otherwise a Yes/No question is asked. An own
		/// active rental skips every question.
		/// </summary>
		private void BeginDriverShift(string _sDriverId, string _sCarId, bool _bForce)
		{
			try
			{
				Car stCar = ListCar.Get().Find(_sCarId);

				// Applies only to a public car that is found and whose id matches exactly. Other
				// cars go straight to the start call.
				if (stCar != null && stCar.Id == _sCarId && stCar.IsPublic_() && !_bForce)
				{
					// Reloads the rentals for this car and the database date before they are read.
					_List_Rent.RefreshList("", _sCarId, Clock.DBDateTime.Date);

					bool bIsUser = false;
					bool bIsUserOther = false;
					bool bExistFutureRent = false;
					foreach (_ST_StaffRent _stStaffRent in _List_Rent.FindAll("", _sCarId))
					{
						// A rental is active when it has no begin date or has begun, and has no
						// end date or has not yet ended. For example, a rental from 08:00 to 20:00
						// is active at 12:00.
						if (!_stStaffRent.BeginDate.HasValue || _stStaffRent.BeginDate.Value <= Clock.DBDateTime)
						{
							if (!_stStaffRent.EndDate.HasValue || _stStaffRent.EndDate.Value > Clock.DBDateTime)
							{
								if (_stStaffRent.StaffId == _sDriverId)
								{
									bIsUser = true;
								}
								else
								{
									bIsUserOther = true;
									_T_Log._MessageDebug(0, CommonStrings.BEGIN_DRIVER_SHIFT_E1 + " " + _stStaffRent.Serialize());
								}
							}
						}

						// Any rental that begins later than now counts as a future rental, whether
						// or not another rental is active.
						if (_stStaffRent.BeginDate.HasValue)
						{
							if (_stStaffRent.BeginDate.Value > Clock.DBDateTime)
							{
								bExistFutureRent = true;
							}
						}
					}
					// An active rental by someone else takes priority over every other case and
					// stops the start.
					if (bIsUserOther)
					{
						MessageBox.Show(TopLevelControl, CommonStrings.BEGIN_DRIVER_SHIFT_E1 + " " + CommonStrings.BEGIN_DRIVER_SHIFT_E2,
							CommonStrings.BEGIN_DRIVER_SHIFT,
							MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}
					else if ((!bIsUser) && bExistFutureRent)
					{
						if (DialogResult.OK == MessageBox.Show(TopLevelControl, CommonStrings.BEGIN_DRIVER_SHIFT_Q1,
							CommonStrings.BEGIN_DRIVER_SHIFT,
							MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2))
						{
							_bForce = true;
						}
						else
						{
							return;
						}
					}
					else if ((!bIsUser)
					         && DialogResult.Yes !=
					         MessageBox.Show(TopLevelControl, CommonStrings.BEGIN_DRIVER_SHIFT_Q2,
						         CommonStrings.BEGIN_DRIVER_SHIFT,
						         MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
					{
						return;
					}
				}

				// An empty shift id means no shift was started, so nothing is refreshed.
				string sDriverShiftId = ListStaff.Get().BeginDriverShift(_sDriverId, _sCarId, _bForce);
				if (string.IsNullOrEmpty(sDriverShiftId))
				{
					return;
				}

				switch (_dbObjectType)
				{
					case EnumDBObjectType.Staff:
					case EnumDBObjectType.Driver:
						var stStaff = ListStaff.Get().Find(_sDriverId);
						_Refresh(stStaff);
						break;

					case EnumDBObjectType.DriverShift:
						var stDriverShift = ListDriverShift.Get().Find(sDriverShiftId);
						_Refresh(stDriverShift);
						break;
				}
			}
			catch (InternalException ex)
			{
				// Error 20526 on a start that was not forced asks once and then retries with
				// force. Because the retry passes true, a second 20526 goes to the branches below.
				if (ex.Number == 20526 && !_bForce)
				{
					if (DialogResult.OK == MessageBox.Show(TopLevelControl, CommonStrings.BEGIN_DRIVER_SHIFT_Q1,
					                                       CommonStrings.SET_DRIVER_SHIFT, MessageBoxButtons.OKCancel,
					                                       MessageBoxIcon.Information, MessageBoxDefaultButton.Button2))
					{
						BeginDriverShift(_sDriverId, _sCarId, true);
					}
				}
				else if (ex.Number >= 20000)
				{
					// Errors numbered 20000 and above show the message that was last logged.
					EnumLogType eLogType = default(EnumLogType);
					string sMsg = "";
					_T_Log.GetLastAction(ref eLogType, ref sMsg);
					MessageBox.Show(this, sMsg, 
						CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				else
				{
					_T_Log._SetLastAction(EnumLogType.Error, "UC_OnlineObject::BeginDriverShift::ORACLE ERROR::<" + ex.Message + ">");
				}
			}
			catch (Exception ex)
			{
				_T_Log._SetLastAction(EnumLogType.Error, "UC_OnlineObject::BeginDriverShift::ERROR::<" + ex.Message + ">");
			}
			finally
			{
				// Whatever the outcome, a stored focus target gets the focus back and is cleared.
				if (cPreviuosFocused != null)
				{
					cPreviuosFocused.Focus();
					cPreviuosFocused = null;
				}
			}
		}
		
		/// <summary>
		/// Remembers the row and re-evaluates the buttons. For staff and shift views it then raises
		/// the orders popup for that driver, and it always passes the selection on. A null row only
		/// updates the buttons.
		/// </summary>
		private void event_SelectionChanged(EST_BASE _stBase)
		{
			stCurObject = _stBase;

			_Init_Buttons(stCurObject);

			if (_stBase == null)
			{
				return;
			}

			// A shift row is mapped to its driver. Organization and user-shift rows leave this
			// null, so no popup is raised for them.
			Staff stStaff = null;
			switch (_dbObjectType)
			{
				case EnumDBObjectType.Staff:
				case EnumDBObjectType.Driver:
					stStaff = ListStaff.Get().Find(_stBase.Id);
					break;
				case EnumDBObjectType.DriverShift:
					string sDriverId = ListDriverShift.get_DriverIdByDriverShiftId(_stBase.Id);
					stStaff = ListStaff.Get().Find(sDriverId);
					break;
			}
			if (PopupOrdersByDriverShift != null && stStaff != null)
			{
				PopupOrdersByDriverShift(stStaff.prpCallsignName, stStaff.OfficeId, false, SystemColors.ActiveCaption, "");
			}

			if (SelectionChanged != null)
			{
				SelectionChanged(_stBase);
			}
		}

		private void event_ObjectChanged(ET_ActionType _oActionType, EST_BASE _stBase)
		{
		}

		/// <summary>
		/// Acts only on a right click on a row. Driver views give the menu the staff object, and a
		/// shift row is first mapped to its driver. Other views give it the row itself.
		/// </summary>
		private void event_MouseClick(EST_BASE _stBase, MouseButtons _button, Point _location)
		{
			
			if (_stBase == null)
			{
				return;
			}

			if (_button != MouseButtons.Right)
			{
				return;
			}
			
			EST_BASE bObject = null;
			switch (_dbObjectType)
			{
				case EnumDBObjectType.Staff:
				case EnumDBObjectType.Driver:
				case EnumDBObjectType.DriverNonShift:
					bObject = ListStaff.Get().Find(_stBase.Id);
					break;
				case EnumDBObjectType.DriverShift:
					string sDriverId = ListDriverShift.get_DriverIdByDriverShiftId(_stBase.Id);
					bObject = ListStaff.Get().Find(sDriverId);
					break;
				default:
					bObject = _stBase;
					break;
			}

			_cmenu?.Init(bObject);
			_cmenu?.Show(_location, oObjectList);
		}

		/// <summary>
		/// A left double-click re-evaluates the buttons for the list's current row.
		/// </summary>
		private void event_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				_Init_Buttons(oObjectList._prpCurrentObject);
			}
		}

		/// <summary>
		/// Passes each key to the host first. Escape gives the focus back to the stored control.
		/// Every other action needs a selection: the begin and end hotkeys, each checked against
		/// the user's rights, and F4 for calling the driver.
		/// </summary>
		private void event_KeyDown(object sender, KeyEventArgs e)
		{
			if (KeyDownEventHandler != null)
			{
				KeyDownEventHandler(sender, e);
			}

			if (e.KeyCode == Keys.Escape)
			{
				if (cPreviuosFocused != null)
				{
					cPreviuosFocused.Focus();
					cPreviuosFocused = null;
				}
			}

			if (stCurObject == null)
			{
				return;
			}
			EST_BASE bObject = stCurObject;

			if ((e.KeyCode == _T_Options.DB_ACTION_DRIVER_SHIFT_BEGIN.kHotkey) && Access.CheckAction(EnumDBAction.DRIVER_SHIFT_BEGIN))
			{
				switch (_dbObjectType)
				{
					case EnumDBObjectType.Staff:
					case EnumDBObjectType.Driver:
						Staff stStaff = ListStaff.Get().Find(bObject.Id);
						_DriverShift_Begin(stStaff);
						break;
					case EnumDBObjectType.DriverShift:
						Staff stDriver = ListStaff.Get().Find(ListDriverShift.get_DriverIdByDriverShiftId(bObject.Id));
						_DriverShift_Begin(stDriver);
						break;
				}
				
				return;
			}
			
			// For a driver who is on shift and confirms, end_DriverShift is called first with
			// false. If that returns true, a second question asks whether to call it again with
			// true, and success then raises the orders popup. The shift row is refreshed
			// afterwards.
			if ((e.KeyCode == _T_Options.DB_ACTION_DRIVER_SHIFT_END.kHotkey) && Access.CheckAction(EnumDBAction.DRIVER_SHIFT_END))
			{
				switch (_dbObjectType)
				{
				case EnumDBObjectType.Staff:
					Staff stStaff = ListStaff.Get().Find(bObject.Id);
					Staff stSelDriver = stStaff;
					if (((stSelDriver.prpState & EnumDriverState.Shift) == EnumDriverState.Shift)
						&& DialogResult.OK == MessageBox.Show((CommonStrings.END_DRIVER_SHIFT_QUESTION_1 + " " + stSelDriver.prpCallsignName + " " + CommonStrings.END_DRIVER_SHIFT_QUESTION_2).Trim() + "?", _T_Options.DB_ACTION_DRIVER_SHIFT_END.sCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
					{
						string sDriverShiftId = ListDriverShift.get_DriverShiftIdByDriverId(bObject.Id);
						bool bEnd = true;
						if (ListDriverShift.end_DriverShift(sDriverShiftId, false))
						{
							if (DialogResult.Yes != MessageBox.Show(CommonStrings.END_DRIVER_SHIFT_QUESTION_3, _T_Options.DB_ACTION_DRIVER_SHIFT_END.sCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
							{
								bEnd = false;
							}
							if (bEnd && ListDriverShift.end_DriverShift(sDriverShiftId, true))
							{
								if (PopupOrdersByDriverShift != null)
								{
									PopupOrdersByDriverShift(stSelDriver.prpCallsignName, stSelDriver.OfficeId, true, Color.PaleGreen, CommonStrings.END_DRIVER_SHIFT_ERROR);
								}
							}
							else
							{
								_Refresh(stStaff);
							}
						}
						else
						{
							_Refresh(stStaff);
						}
						if (sDriverShiftId.Length != 0)
						{
							_Refresh(ListDriverShift.FindDriverShift(sDriverShiftId, 0L));
						}
					}
					break;
				case EnumDBObjectType.DriverShift:
					Staff _stStaff = ListStaff.Get().Find(ListDriverShift.get_DriverIdByDriverShiftId(bObject.Id));
					Staff _stSelDriver = _stStaff;
					if (((_stSelDriver.prpState & EnumDriverState.Shift) == EnumDriverState.Shift)
						&& DialogResult.OK == MessageBox.Show((CommonStrings.END_DRIVER_SHIFT_QUESTION_1 + " " + _stSelDriver.prpCallsignName + " " + CommonStrings.END_DRIVER_SHIFT_QUESTION_2).Trim() + "?", CommonStrings.END_DRIVER_SHIFT, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
					{
						bool bEnd = true;
						if (ListDriverShift.end_DriverShift(bObject.Id, false))
						{
							if (DialogResult.Yes != MessageBox.Show(CommonStrings.END_DRIVER_SHIFT_QUESTION_3, _T_Options.DB_ACTION_DRIVER_SHIFT_END.sCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
							{
								bEnd = false;
							}
							if (bEnd && ListDriverShift.end_DriverShift(bObject.Id, true))
							{
								if (PopupOrdersByDriverShift != null)
								{
									PopupOrdersByDriverShift(_stSelDriver.prpCallsignName, _stSelDriver.OfficeId, true, Color.PaleGreen, CommonStrings.END_DRIVER_SHIFT_ERROR);
								}
							}
						}
						_Refresh(ListDriverShift.FindDriverShift(bObject.Id, 0L));
					}
					break;
				}
				
				return;
			}
			
			// Matches F4 whatever modifier keys are held.
			if ((e.KeyCode & Keys.KeyCode) == Keys.F4)
			{
				switch (_dbObjectType)
				{
					case EnumDBObjectType.Staff:
					case EnumDBObjectType.Driver:
					case EnumDBObjectType.DriverShift:
						Staff stStaff;
						
						if (_dbObjectType == EnumDBObjectType.DriverShift)
						{
							stStaff = ListStaff.Get().Find(ListDriverShift.get_DriverIdByDriverShiftId(bObject.Id));
						}
						else
						{
							stStaff = ListStaff.Get().Find(bObject.Id);
						}

						// Offers up to three of the driver's numbers in display form: mobile,
						// alternative and home. A single number is dialled at once, and several
						// are shown in a menu at the top-left corner of the key's sender.
						cmenucall.Items.Clear();
						if (!string.IsNullOrEmpty(stStaff.PhoneMobile))
						{
							ToolStripMenuItem item = new ToolStripMenuItem
							{
								Text = ListPhoneNumberPattern.convert_DBToPattern(stStaff.PhoneMobile, stStaff.Organization.CityId, stStaff.Organization),
								Enabled = true,
								BackColor = Color.Yellow
							};
							item.Click += item_cmenucall_Click;
							item.Tag = stStaff;
							cmenucall.Items.Add(item);
						}
						if (!string.IsNullOrEmpty(stStaff.PhoneMobileAlternative))
						{
							ToolStripMenuItem item = new ToolStripMenuItem
							{
								Text = ListPhoneNumberPattern.convert_DBToPattern(stStaff.PhoneMobileAlternative, stStaff.Organization.CityId, stStaff.Organization),
								Enabled = true,
								BackColor = Color.Yellow
							};
							item.Click += item_cmenucall_Click;
							item.Tag = stStaff;
							cmenucall.Items.Add(item);
						}
						if (!string.IsNullOrEmpty(stStaff.PhoneHome))
						{
							ToolStripMenuItem item = new ToolStripMenuItem
							{
								Text = ListPhoneNumberPattern.convert_DBToPattern(stStaff.PhoneHome, stStaff.Organization.CityId, stStaff.Organization),
								Enabled = true
							};
							item.Click += item_cmenucall_Click;
							item.BackColor = Color.Yellow;
							item.Tag = stStaff;
							cmenucall.Items.Add(item);
						}
						if (cmenucall.Items.Count == 1)
						{
							item_cmenucall_Click(cmenucall.Items[0], EventArgs.Empty);
						}
						else if (cmenucall.Items.Count > 1)
						{
							cmenucall.Show((Control)sender, new Point(0, 0));
						}
						break;
				}
			}
		}

		/// <summary>
		/// Dials a public organization phone stored in Tag. The dialling prefix is taken from the
		/// phone's organization if it is supervised, and otherwise from the current office's
		/// organization. If that organization has no prefix, the current office's organization is
		/// tried.
		/// </summary>
		private void item_cmenuorgcall_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem item = (ToolStripMenuItem) sender;
			_ST_OrganizationPhone organizationPhone = null;
			// Starts empty, so the first prefix lookup below always runs.
			string sCode = "";

			if (item.Tag != null && item.Tag.GetType() == typeof(_ST_OrganizationPhone))
			{
				organizationPhone = (_ST_OrganizationPhone) item.Tag;
			}

			if (organizationPhone == null)
			{
				return;
			}

			string sOrganizationId = "";
			if (organizationPhone.Organization != null && ListOrganization.IsSupervised(organizationPhone.OrganizationId))
			{
				sOrganizationId = organizationPhone.OrganizationId;
			}

			if (sOrganizationId.Length == 0)
			{
				sOrganizationId = ListOffice.CurrentOffice.OrganizationId;
			}

			if (string.IsNullOrEmpty(sCode))
			{
				AllowableOrganization stAllowableOrganization = ListOrganization.GetAllowableOrganization(sOrganizationId);
				if (stAllowableOrganization != null)
				{
					sCode = stAllowableOrganization.DriverPhonePrefix;
				}
			}
			if (string.IsNullOrEmpty(sCode) && sOrganizationId != ListOffice.CurrentOffice.OrganizationId)
			{
				AllowableOrganization stAllowableOrganization = ListOrganization.GetAllowableOrganization(ListOffice.CurrentOffice.OrganizationId);
				if (stAllowableOrganization != null)
				{
					sCode = stAllowableOrganization.DriverPhonePrefix;
				}
			}
			if (KeyDownEventHandler != null)
			{
				// Tells the host to act as if Escape had been pressed before the call starts.
				KeyDownEventHandler(null, new KeyEventArgs(Keys.Escape));
			}

			string sPhone = organizationPhone.Number;
			PhoneNumberPattern pattern;
			// Turns the stored number into database form using the phone organization's city, or
			// no city when there is no organization.
			sPhone = ListPhoneNumberPattern.convert_PatternToDB(sPhone, organizationPhone.Organization == null ? null : organizationPhone.Organization.CityId, organizationPhone.Organization, out pattern);
			
			_T_GLOBAL.ucPhoneLine.action_MakeCall(sPhone, sCode);
		}
		
		/// <summary>
		/// Dials the number shown in the menu entry. The display text is turned back into database
		/// form using the staff member's city and organization. The prefix is chosen the same way
		/// as for organization calls.
		/// </summary>
		private void item_cmenucall_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem item = (ToolStripMenuItem)sender;
			Staff staff = null;
			string sCode = "";
			string sCityId = "";

			if (item.Tag != null && item.Tag is Staff)
			{
				staff = (Staff) item.Tag;
			}

			if (staff != null && staff.Organization != null && staff.Organization.City != null)
			{
				sCityId = staff.Organization.City.Id;
			}

			string sOrganizationId = "";
			if (staff != null && staff.Organization != null && ListOrganization.IsSupervised(staff.OrganizationId))
			{
				sOrganizationId = staff.OrganizationId;
			}

			if (sOrganizationId.Length == 0)
			{
				sOrganizationId = ListOffice.CurrentOffice.OrganizationId;
			}
			
			string sPhone = ListPhoneNumberPattern.convert_PatternToDB(item.Text, sCityId, ListOrganization.Get().Find(sOrganizationId));

			if (string.IsNullOrEmpty(sCode))
			{
				AllowableOrganization stAllowableOrganization = ListOrganization.GetAllowableOrganization(sOrganizationId);
				if (stAllowableOrganization != null)
				{
					sCode = stAllowableOrganization.DriverPhonePrefix;
				}
			}
			if (string.IsNullOrEmpty(sCode) && sOrganizationId != ListOffice.CurrentOffice.OrganizationId)
			{
				AllowableOrganization stAllowableOrganization = ListOrganization.GetAllowableOrganization(ListOffice.CurrentOffice.OrganizationId);
				if (stAllowableOrganization != null)
				{
					sCode = stAllowableOrganization.DriverPhonePrefix;
				}
			}
			if (KeyDownEventHandler != null)
			{
				KeyDownEventHandler(null, new KeyEventArgs(Keys.Escape));
			}
			
			_T_GLOBAL.ucPhoneLine.action_MakeCall(sPhone, sCode);
		}

		/// <summary>
		/// A driver on shift who answers Yes has the shift undone through
		/// event_cm_DriverItem_Click. A driver with no state flags who answers OK goes through car
		/// selection and a new shift. Every other case does nothing.
		/// </summary>
		private void _DriverShift_Begin(Staff _stDriver)
		{
			if (((_stDriver.prpState & EnumDriverState.Shift) == EnumDriverState.Shift)
			    &&
			    (DialogResult.Yes ==
			     MessageBox.Show(CommonStrings.BEGIN_DRIVER_SHIFT_Q3, _T_Options.DB_ACTION_DRIVER_SHIFT_BEGIN.sCaption,
			                     MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)))
			{
				// A temporary menu entry carries the driver id in Name, as the handler expects.
				ToolStripMenuItem thisItem = new ToolStripMenuItem { Name = _stDriver.Id };
				event_cm_DriverItem_Click(thisItem, EventArgs.Empty);
			}
			else if (_stDriver.prpState == EnumDriverState.None)
			{
				if (DialogResult.OK ==
					MessageBox.Show((CommonStrings.SET_DRIVER_SHIFT_Q1 + " " + _stDriver.prpCallsignName + " " + CommonStrings.SET_DRIVER_SHIFT_Q2).Trim() + "?",
									_T_Options.DB_ACTION_DRIVER_SHIFT_BEGIN.sCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
				{
					ToolStripMenuItem thisItem = new ToolStripMenuItem { Name = _stDriver.Id };
					event_cm_DriverItem_Click(thisItem, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Reads the lock command's reply. If the reply is a List&lt;object&gt;, the first bool in
		/// it becomes bExistOrder. Any other reply leaves it false.
		/// </summary>
		private void pcLockDriver_CallBack(object _obj)
		{
			bExistOrder = false;
			if (_obj == null || _obj.GetType() != typeof(List<Object>))
			{
				return;
			}
			foreach (object o in (List<Object>) _obj)
			{
				if (o != null)
				{
					if (o.GetType() == typeof (bool))
					{
						bExistOrder = (bool) o;
						break;
					}
				}
			}
		}

		#endregion Events

		#region Private

		/// <summary>
		/// Filter values passed to the list by position. For driver views, oParam1 is the office
		/// id, with empty meaning all offices, and oParam2 is "1" or null for online. For
		/// organizations, oParam1 is the city list, oParam2 the status bit mask, oParam3 the
		/// current organization id and oParam4 the chosen city id.
		/// </summary>
		private object oParam1;
		private object oParam2;
		private object oParam3;
		private object oParam4;

		/// <summary>
		/// When set, it gets the focus back and is cleared on Escape and at the end of
		/// BeginDriverShift.
		/// </summary>
		private Control cPreviuosFocused;
		/// <summary>
		/// Set by pcLockDriver_CallBack while a lock command runs and read right after it returns.
		/// </summary>
		private bool bExistOrder;
		private IContainer components;
		private ToolStrip tS_ComboBox;
		private ToolStrip tS_Control;

		/// <summary>
		/// Created together with the control, so the organization branch can set them up before
		/// adding them to tS_ComboBox.
		/// </summary>
		private ToolStripComboBox tsiCB_country = new ToolStripComboBox();
		private ToolStripComboBox tsiCB_city = new ToolStripComboBox();
		private OpenFileDialog openFileDialog1;

		#endregion Private

		/// <summary>
		/// Stops and releases the grid timer and the designer components only when disposing and
		/// components is not null. The base class disposes in every case.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				if (timerGridRefresh != null)
				{
					timerGridRefresh.Stop();
					timerGridRefresh.Dispose();
					timerGridRefresh = null;
				}

				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			tS_ComboBox = new ToolStrip();
			openFileDialog1 = new OpenFileDialog();
			tS_Control = new ToolStrip();
			SuspendLayout();
			// 
			// tS_ComboBox
			// 
			tS_ComboBox.Location = new Point(0, 0);
			tS_ComboBox.Name = "tS_ComboBox";
			tS_ComboBox.Size = new Size(243, 25);
			tS_ComboBox.TabIndex = 1;
			tS_ComboBox.Visible = false;
			// 
			// openFileDialog1
			// 
			openFileDialog1.FileName = "openFileDialog1";
			// 
			// tS_Control
			// 
			tS_Control.Location = new Point(0, 25);
			tS_Control.Name = "tS_Control";
			tS_Control.Size = new Size(243, 25);
			tS_Control.TabIndex = 0;
			tS_Control.Text = "toolStrip1";
			// 
			// UCOnlineObject
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(tS_Control);
			Controls.Add(tS_ComboBox);
			Name = "UCOnlineObject";
			Size = new Size(243, 406);
			ResumeLayout(false);
			PerformLayout();

		}

		#endregion
	}
}

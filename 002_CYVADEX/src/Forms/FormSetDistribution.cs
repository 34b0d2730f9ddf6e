/*
 * Dialog that builds one broadcast message and sends it to drivers, staff, call-office customers
 * or explicit phone lists. Init fills the city combo. A city selection fills the organizations and
 * picks a cell phone mask. An organization selection fills the office combos and the signature
 * list. The message-type radio buttons swap the parameter panel, and each edit re-runs
 * CheckButtonSend to gate the Send button. Sending goes to Commander either as a count-then-send
 * pair of _JSON_PCSetDistribution commands, or as chunked _JSON_PCSendBroadcastSMS commands.
 * Callbacks report back through the shared iCount field and jsonAutoResetEvent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.IO;

using CYVADEX.Core;
using cyvadex.core.Data;
using cyvadex.core.Storages;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using cyvadex.core.Utils;
using cyvadex.core.Commands;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace CYVADEX.Forms
{
      public class FormSetDistribution : DevComponents.DotNetBar.Office2007Form
      {
            /// <summary>
            /// Applies the blue Office 2007 color table, builds the controls, then runs Init, which
            /// needs the combos to exist already.
            /// </summary>
            public FormSetDistribution()
            {
                  // Set before InitializeComponent so the controls created there pick up the
                  // scheme.
                  DevComponents.DotNetBar.RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(this, DevComponents.DotNetBar.Rendering.eOffice2007ColorScheme.Blue);

                  InitializeComponent();
                  this.Icon = CYVADEX.Properties.Resources.cyvadex_taxi;
                  // Selecting a city inside Init raises the city combo's SelectedIndexChanged,
                  // which is wired to comboBoxEx_City_SelectionChangeCommitted, so the
                  // organization and office lists cascade from here.
                  Init();
            }

            /// <summary>
            /// Fills the city combo with the cities the current user may broadcast to, and
            /// preselects the current office's city.
            /// </summary>
            private void Init()
            {
                  groupPanel_SMSSignature.Enabled = true;
                  comboBoxEx_City.Items.Clear();
                  // Collects the distinct city ids of allowable organizations that
                  // ListOrganization reports as supervised; the Contains check keeps each id once.
                  List<string> arAllowableOrgCity = new List<string>();
                  foreach (AllowableOrganization AO in ListOrganization.GetAllowableOrganization())
                  {
                        if (ListOrganization.IsSupervised(AO.Id) && !arAllowableOrgCity.Contains(AO.CityId))
                              arAllowableOrgCity.Add(AO.CityId);
                  }
                  List<City> arCity = new List<City>();
                  foreach (City _city in ListAllowableCity.FindAll(true, true))
                  {
                        // A city from ListAllowableCity qualifies if a supervised organization
                        // sits in it, or unconditionally when the current office's organization id
                        // is the literal "777".
                        if (arAllowableOrgCity.Contains(_city.Id) || ListOffice.CurrentOffice.OrganizationId == "777")
                              arCity.Add(_city);
                  }
                  // Сортировка
                  arCity.Sort(City.CompareByName);
                  // With one city or none there is nothing to choose, so the combo is locked.
                  comboBoxEx_City.Enabled = (arCity.Count > 1);
                  foreach (City _city in arCity) // Городов может быть больше из-за разности DISTINCT
                  {
                        // Selecting the current office's city here raises the cascade; when no
                        // city matches, the index stays -1 until the single-item rule below.
                        int _index = comboBoxEx_City.Items.Add(_city);
                        if ((_city.Id == ListOffice.CurrentOffice.CityId))
                              comboBoxEx_City.SelectedIndex = _index;
                  }

                  // A lone city is auto-selected so the organization list still gets filled; with
                  // two or more and no match, the user must choose.
                  if ((comboBoxEx_City.Items.Count == 1) && (comboBoxEx_City.SelectedIndex == -1))
                        comboBoxEx_City.SelectedIndex = 0;

                  // Enables the fourth driver-state radio button; the designer leaves its enabled
                  // state to the resources.
                  checkBoxX_DriverState_3.Enabled = true;
            }
            /// <summary>
            /// Currently selected city, or null when the combo has no selection; several handlers
            /// depend on it.
            /// </summary>
            private City City
            {
                  get
                  {
                        if (this.comboBoxEx_City.SelectedItem == null)
                              return null;
                        return (City)this.comboBoxEx_City.SelectedItem;
                  }
            }

            /// <summary>
            /// Currently selected organization, or null. CheckButtonSend disables Send while this
            /// is null.
            /// </summary>
            private Organization Org
            {
                  get
                  {
                        if (this.comboBoxEx_Organization.SelectedItem == null)
                              return null;
                        return (Organization)this.comboBoxEx_Organization.SelectedItem;
                  }
            }

            /// <summary>
            /// Wired to SelectedIndexChanged, so it runs for programmatic selections as well as
            /// user ones. It rebuilds the organization list for the chosen city and picks the phone
            /// mask used by new phone boxes and the file loader.
            /// </summary>
            private void comboBoxEx_City_SelectionChangeCommitted(object sender, EventArgs e)
            {
                  // Cleared even when no city is selected, so a stale organization list never
                  // survives a city change.
                  comboBoxEx_Organization.Items.Clear();

                  // Если город не выбран, то до маски по-умолчанию
                  if (City != null)
                  {
                        List<Organization> arOrg = new List<Organization>();
                        foreach (AllowableOrganization AO in ListOrganization.GetAllowableOrganization())
                        {
                              // Under the "777" organization every allowable organization is
                              // listed, whatever its city.
                              if ((AO.CityId != City.Id) && (ListOffice.CurrentOffice.OrganizationId != "777"))
                                    continue;

                              // Only supervised organizations are offered, matching the filter
                              // used for cities in Init.
                              if (ListOrganization.IsSupervised(AO.Id))
                                    arOrg.Add(AO.Organization);
                        }
                        // Сортировка
                        arOrg.Sort(ListOrganization.CompareOrganization);
                        // The combo stays disabled when there is at most one organization, but the
                        // single one is still auto-selected below.
                        comboBoxEx_Organization.Enabled = (arOrg.Count > 1);
                        foreach (Organization _org in arOrg) // Городов может быть больше из-за разности DISTINCT
                        {
                              int _index = comboBoxEx_Organization.Items.Add(_org);
                              // Selecting an item here raises
                              // comboBoxEx_Org_SelectionChangeCommitted, which fills the office
                              // combos and the signature list.
                              if ((_org.Id == ListOffice.CurrentOffice.OrganizationId))
                                    comboBoxEx_Organization.SelectedIndex = _index;
                        }
                        if ((comboBoxEx_Organization.Items.Count == 1) && (comboBoxEx_Organization.SelectedIndex == -1))
                              comboBoxEx_Organization.SelectedIndex = 0;

                        // Takes the mask of the first cell-phone pattern whose country matches the
                        // city. If no pattern matches, sPhoneMask keeps its previous value.
                        foreach (PhoneNumberPattern PNP in ListPhoneNumberPattern.FindAll())
                        {
                              if ((PNP.PhoneType != EnumPhoneType.Cell))
                                    continue;

                              if (PNP.CountryId != City.CountryId)
                                    continue;

                              // Поиск предустановки
                              sPhoneMask = PNP.Mask;
                              break;
                        }
                  }
                  else
                        sPhoneMask = "0 (000) 000-00-00";
            }

            /// <summary>
            /// Wired to the organization combo's SelectedIndexChanged. It fills the driver-office,
            /// call-office and link-office combos with the selected organization's offices, then
            /// refreshes signatures.
            /// </summary>
            private void comboBoxEx_Org_SelectionChangeCommitted(object sender, EventArgs e)
            {
                  // Placeholder office named with the localized "all" string, inserted at the top
                  // of a list when it has more than one real office.
                  Office fakeOffice = new Office();
                  fakeOffice.Name = LocalizationStrings.CommonStrings.ALL;

                  // All three lists are cleared first, so with no organization they stay empty and
                  // Send is disabled by its office checks.
                  comboBoxEx_DriverOffice.Items.Clear();
                  comboBoxEx_OfficeCall.Items.Clear();
                  comboBoxEx_LinkOfficeCall.Items.Clear();
                  // Если город не выбран, или город не выбран
                  // Заными загружаем список
                  if (Org != null)
                  {
                        // Offices flagged IsCallOffice go to both the call-office and link-office
                        // lists; every other office goes to the driver-office list.
                        foreach (Office _office in ListOffice.Get())
                        {
                              if (Org != null)
                              {
                                    if (Org.Id != _office.OrganizationId)
                                          continue;
                              }
                              else
                              {
                                    if (!ListOrganization.IsSupervised(_office.OrganizationId))
                                          continue;
                              }

                              if (_office.IsCallOffice)
                              {
                                    comboBoxEx_OfficeCall.Items.Add(_office);
                                    comboBoxEx_LinkOfficeCall.Items.Add(_office);
                              }
                              else
                                    comboBoxEx_DriverOffice.Items.Add(_office);
                        }
                        // Добавляем пункт Все
                        if (comboBoxEx_DriverOffice.Items.Count > 1)
                        {
                              // The placeholder is added only when there is a real choice; with
                              // one office that office is selected directly by the fallback below.
                              fakeOffice.ShortName = "1";
                              comboBoxEx_DriverOffice.Items.Insert(0, fakeOffice);
                              comboBoxEx_DriverOffice.SelectedIndex = 0;
                        }
                        // The link-office list never gets the placeholder, because a link needs
                        // one concrete office.
                        if (comboBoxEx_OfficeCall.Items.Count > 1)
                        {
                              fakeOffice.ShortName = null;
                              comboBoxEx_OfficeCall.Items.Insert(0, fakeOffice);
                              comboBoxEx_OfficeCall.SelectedIndex = 0;
                        }

                        // Fallbacks select the first item in any list that has items but no
                        // selection, which also raises that combo's SelectedIndexChanged.
                        if ((comboBoxEx_DriverOffice.Items.Count > 0) && (comboBoxEx_DriverOffice.SelectedIndex == -1))
                              comboBoxEx_DriverOffice.SelectedIndex = 0;
                        if ((comboBoxEx_OfficeCall.Items.Count > 0) && (comboBoxEx_OfficeCall.SelectedIndex == -1))
                              comboBoxEx_OfficeCall.SelectedIndex = 0;
                        if ((comboBoxEx_LinkOfficeCall.Items.Count > 0) && (comboBoxEx_LinkOfficeCall.SelectedIndex == -1))
                              comboBoxEx_LinkOfficeCall.SelectedIndex = 0;
                  }
                  // Подтягиваем подпись
                  InitSMSSignature();
            }

            /// <summary>
            /// Rebuilds the preview text, recounts its length in 70-character parts, shows the
            /// count in the text panel's title, and re-evaluates the Send button.
            /// </summary>
            private void textBoxX_SMS_TextChanged(object sender, EventArgs e)
            {
                  // For the link message type the invite link is appended on a new line, so the
                  // length counted below includes it.
                  textBoxX_SMSText.Text = textBoxX_SMS.Text + (checkBoxX_MT3.Checked ? " \r\n" + textBoxX_Link.Text : "");

                  string smsText = textBoxX_SMSText.Text;
                  // Every line break is folded to a single "\r" so that "\r\n" counts as one
                  // character, not two.
                  smsText = smsText.Replace("\r\n", "\r").Replace("\n", "\r");
                  iLength = smsText.Length;

                  int iTmpLength;
                  // Example: 150 characters gives 2 full parts and a remainder of 10, so iCount
                  // becomes 3. 70 characters gives 1 part and remainder 0, so iCount stays 1.
                  int iCount = Math.DivRem(iLength, 70, out iTmpLength);
                  // A partial last part counts as a whole part.
                  if (iTmpLength > 0) iCount += 1;

                  // The title starts from the text panel's caption but is written to
                  // groupPanel_70, so the count is appended afresh each time instead of piling up.
                  string _tmpTitle = groupPanel_TextMessage.Text;
                  if (iLength > 0)
                  {
                        _tmpTitle += " (";
                        // The part count is shown only for several parts or an exact fit. Example:
                        // 150 characters shows 3 parts and 60 remaining; 30 characters shows just
                        // 40 remaining.
                        if ((iCount > 1) || (iTmpLength == 0)) 
                              _tmpTitle = _tmpTitle + LocalizationStrings.CommonStrings.INVITE_MESSAGE_1 + ": " + iCount;
                        if (iTmpLength != 0)
                        {
                              if ((iCount > 1) || (iTmpLength == 0)) _tmpTitle += ", ";
                              _tmpTitle = _tmpTitle + LocalizationStrings.CommonStrings.INVITE_MESSAGE_2 + ": " + (70 - iTmpLength);
                        }
                        _tmpTitle += ")";
                  }
                  // iLength is also read by CheckButtonSend, which disables sending above 70.
                  groupPanel_70.Text = _tmpTitle;
                  CheckButtonSend();
            }

            /// <summary>
            /// The start-time picker is usable only when the message is not sent immediately.
            /// </summary>
            private void checkBoxX_Now_CheckedChanged(object sender, EventArgs e)
            {
                  dTP_Start.Enabled = !checkBoxX_Now.Checked;
            }
            /// <summary>
            /// Result number written by the command callbacks and read by the send handler after a
            /// call returns. Null means no usable Int64 came back.
            /// </summary>
            Int64? iCount = null;
            /// <summary>
            /// Callback for _JSON_PCSendBroadcastSMS: takes the first Int64 in the returned object
            /// list as iCount.
            /// </summary>
            private void _json_PCSendBroadcastSMS_CallBack(object _obj)
            {
                  try
                  {
                        iCount = null;
                        // Any payload that is null or not a List<object> leaves iCount null, which
                        // callers treat as no result.
                        if (_obj == null) return;
                        if (_obj.GetType() != typeof(List<object>)) return;
                        foreach (object obj in (List<object>)_obj)
                        {
                              if (obj == null) continue;
                              if (obj.GetType() != typeof(Int64)) continue;
                              iCount = (Int64)obj;
                              break;
                        }
                  }
                  finally
                  {
                        // Signalled in finally so a waiter wakes up even when the payload is empty
                        // or has an unexpected shape.
                        jsonAutoResetEvent.Set();
                  }
            }

            /// <summary>
            /// Callback for _JSON_PCSetDistribution: stores the first Int64 of the reply in iCount
            /// and wakes buttonX_Send_Click, which blocks on jsonAutoResetEvent.
            /// </summary>
            private void _json_PCSetDistribution_CallBack(object _obj)
            {
                  try
                  {
                        iCount = null;
                        if (_obj == null) return;
                        if (_obj.GetType() != typeof(List<object>)) return;
                        foreach (object obj in (List<object>)_obj)
                        {
                              if (obj == null) continue;
                              if (obj.GetType() != typeof(Int64)) continue;
                              iCount = (Int64)obj;
                              break;
                        }
                  }
                  finally
                  {
                        jsonAutoResetEvent.Set();
                  }
            }

            /// <summary>
            /// Sends the broadcast. Types 0 to 3 make two server calls, a count-only request and
            /// then the real send. Types 4 and 5 send the collected phone list in chunks. Errors
            /// are caught here and shown in a message box.
            /// </summary>
            private void buttonX_Send_Click(object sender, EventArgs e)
            {
                  // Distribution needs a live server connection; offline mode stops with an
                  // information message.
                  if (Global.IsOffline)
                  {
                        MessageBox.Show(this, LocalizationStrings.CommonStrings.SMS_DISTRIBUTION_INFO_ONLINE, LocalizationStrings.CommonStrings.SMS_DISTRIBUTION, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                  }

                  // Organizations listed by ListRestrictedOrganizations may not broadcast at all.
                  if ((Org != null) && (Org.Id.Length > 0) && ListRestrictedOrganizations.IsRestrictedOrganization(Org.Id))
                  {
                        MessageBox.Show(this, LocalizationStrings.CommonStrings.SMS_DISTRIBUTION_FORBIDDEN, LocalizationStrings.CommonStrings.SMS_DISTRIBUTION, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                  }

                  try
                  {
                        // The message type is the index of the first checked type box; when none
                        // of MT1 to MT5 is checked the type is 0.
                        int iMT = 0;
                        if (checkBoxX_MT1.Checked) iMT = 1;
                        else if (checkBoxX_MT2.Checked) iMT = 2;
                        else if (checkBoxX_MT3.Checked) iMT = 3;
                        else if (checkBoxX_MT4.Checked) iMT = 4;
                        else if (checkBoxX_MT5.Checked) iMT = 5;
                        
                        // Type 0 targets drivers and needs a driver office, even if that is the
                        // "all" placeholder.
                        if ((iMT == 0) && (comboBoxEx_DriverOffice.SelectedItem == null)) return;

                        // Delay in whole seconds from the database clock to the chosen start.
                        // Example: start 10:05:30, clock 10:00:00.4 gives 329.6 seconds, floored
                        // to 329. It stays null for an immediate send or a start time already
                        // past.
                        Int64? iDelay = null;
                        if ((!checkBoxX_Now.Checked) && (dTP_Start.Value > Clock.DBDateTime))
                              iDelay = (Int64)Math.Floor(dTP_Start.Value.Subtract(Clock.DBDateTime).TotalSeconds);

                        // Driver state is 0 when only the first radio is checked; the same
                        // first-checked rule gives staff state, while device profile stays null
                        // for its "Null" option.
                        int iDriverState = 0;
                        if (checkBoxX_DriverState_1.Checked)
                              iDriverState = 1;
                        else if (checkBoxX_DriverState_2.Checked)
                              iDriverState = 2;
                        else if (checkBoxX_DriverState_3.Checked)
                              iDriverState = 3;

                        int? iWithDeviceProfile = null;
                        if (checkBoxX_WithDeviceProfile_0.Checked)
                              iWithDeviceProfile = 0;
                        else if (checkBoxX_WithDeviceProfile_1.Checked)
                              iWithDeviceProfile = 1;

                        int iStaffState = 0;
                        if (checkBoxX_StaffState_1.Checked)
                              iStaffState = 1;
                        else if (checkBoxX_StaffState_2.Checked)
                              iStaffState = 2;

                        // Преобраловываем сообщение в формат для отправки
                        string sNewLine = "";
                        // Builds sNewLine as the preview text with every "\n" dropped and "\r"
                        // kept. Example: "ab\r\ncd" becomes "ab\rcd". Type 3 sends this as its
                        // text.
                        int iIndexOfNewLine = 0;
                        for (int i = 0; i < textBoxX_SMSText.Text.Length; i++)
                        {
                              // Each pass copies up to the next "\n" and sets i to it, so the
                              // loop's i++ steps past the newline itself.
                              iIndexOfNewLine = textBoxX_SMSText.Text.IndexOf("\n", i);
                              if (iIndexOfNewLine >= 0)
                              {
                                    sNewLine += textBoxX_SMSText.Text.Substring(i, iIndexOfNewLine - i);
                                    i = iIndexOfNewLine;
                              }
                              else
                              {
                                    sNewLine += textBoxX_SMSText.Text.Substring(i);
                                    break;
                              }
                        }

                        // Если не sms
                        Int64 iFullCount = 0;
                        // Types 0 to 3 let the server select the recipients; types 4 and 5 send
                        // explicit phone numbers.
                        if (iMT < 4)
                        {
                              MessageBox.Show(this, LocalizationStrings.CommonStrings.SMS_DISTRIBUTION_COUNT, LocalizationStrings.CommonStrings.SMS_DISTRIBUTION, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                              // First command only asks the server how many recipients match
                              // (OnlyCount is true), so the user can confirm before anything is
                              // sent.
                              _JSON_PCSetDistribution _cmd = new _JSON_PCSetDistribution();
                              // The signature is passed only when a real item is selected;
                              // CheckButtonSend already requires one for Send to be enabled.
                              if ((comboBoxEx_SMSSignature.SelectedIndex != -1) && (comboBoxEx_SMSSignature.SelectedItem != null))
                                    _cmd.SmsSignature = (comboBoxEx_SMSSignature.SelectedItem as String);
                              if ((Org != null) && (Org.Id.Length > 0))
                                    _cmd.OrganizationId = Org.Id;
                              _cmd.MessagingType = iMT;
                              _cmd.Text = textBoxX_SMS.Text;
                              // Each type adds its own filters. Type 0: driver state, office,
                              // device profile and pause. Type 1: staff state. Type 2: call
                              // office, contractor flag, order count and period. Type 3: link
                              // office and the newline-stripped text.
                              switch (iMT)
                              {
                                    case 0:
                                          _cmd.DriverState = iDriverState;
                                          // An office with an empty Id is not sent as a filter, so
                                          // the "all" placeholder leaves the office unrestricted.
                                          if (((Office)comboBoxEx_DriverOffice.SelectedItem).Id.Length > 0)
                                                _cmd.DriverOfficeId = ((Office)comboBoxEx_DriverOffice.SelectedItem).Id;
                                          _cmd.WithDeviceProfile = iWithDeviceProfile;

                                          // Optional numeric inputs are sent only when they hold a
                                          // value; a cleared input leaves the command field unset.
                                          if (integerInput_PauseInWorking.ValueObject != null)
                                                _cmd.PauseInWorking = integerInput_PauseInWorking.Value;
                                          break;
                                    case 1:
                                          _cmd.StaffState = iStaffState;
                                          break;
                                    case 2:
                                          if (((Office)comboBoxEx_OfficeCall.SelectedItem).Id.Length > 0)
                                                _cmd.OfficeCallId = ((Office)comboBoxEx_OfficeCall.SelectedItem).Id;
                                          // Sent as 1 or 0 rather than a bool.
                                          _cmd.WithoutContractor = (checkBoxX_WithoutContractor.Checked ? 1 : 0);
                                          if (integerInput_OrderCount.ValueObject != null)
                                                _cmd.OrderCount = integerInput_OrderCount.Value;
                                          if (integerInput_Period.ValueObject != null)
                                                _cmd.Period = integerInput_Period.Value;
                                          break;
                                    case 3:
                                          if (((Office)comboBoxEx_LinkOfficeCall.SelectedItem).Id.Length > 0)
                                                _cmd.OfficeCallId = ((Office)comboBoxEx_LinkOfficeCall.SelectedItem).Id;
                                          _cmd.WithoutContractor = 0;
                                          // Type 3 replaces the raw text with sNewLine, which
                                          // includes the appended link.
                                          _cmd.Text = sNewLine;
                                          break;
                              }
                              _cmd.Delay = iDelay;
                              _cmd.OnlyCount = true;

                              // iCount and the event are reset before each call, so a stale result
                              // or signal from an earlier call cannot be mistaken for this one.
                              iCount = null;
                              jsonAutoResetEvent.Reset();
                              JsonCommandResult _res;
                              // A non-zero return means the command did not start; it is rethrown
                              // as InternalException with the code negated and the result
                              // attached.
                              int _result = Commander.Instance.action(_cmd, false, new delegate_JSON_ActionResult(_json_PCSetDistribution_CallBack), out _res);
                              if (_result != 0) throw new InternalException(-_result, _res);
                              // Blocks the UI thread for up to 600 seconds (600 × 1000 ms) until
                              // the callback signals. On timeout iCount is still null and the
                              // check below raises the error.
                              jsonAutoResetEvent.WaitOne(600 * 1000, false);
                              if (iCount == null)
                                    throw new Exception(LocalizationStrings.CommonStrings.SMS_DISTRIBUTION_ERROR_2);
                              iFullCount = (Int64)iCount;

                              // The user confirms with the server's count; No is the default
                              // button, and any answer but Yes ends without sending.
                              if (DialogResult.Yes != MessageBox.Show(this, LocalizationStrings.CommonStrings.SMS_DISTRIBUTION_CONFIRMATION + " " + iCount + " " + LocalizationStrings.CommonStrings.PCS + "?", LocalizationStrings.CommonStrings.SMS_DISTRIBUTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                                    return;

                              // The second command is rebuilt from the same controls and differs
                              // only in OnlyCount being false.
                              _cmd = new _JSON_PCSetDistribution();
                              if ((comboBoxEx_SMSSignature.SelectedIndex != -1) && (comboBoxEx_SMSSignature.SelectedItem != null))
                                    _cmd.SmsSignature = (comboBoxEx_SMSSignature.SelectedItem as String);
                              if ((Org != null) && (Org.Id.Length > 0))
                                    _cmd.OrganizationId = Org.Id;
                              _cmd.MessagingType = iMT;
                              _cmd.Text = textBoxX_SMS.Text;
                              switch (iMT)
                              {
                                    case 0:
                                          _cmd.DriverState = iDriverState;
                                          if (((Office)comboBoxEx_DriverOffice.SelectedItem).Id.Length > 0)
                                                _cmd.DriverOfficeId = ((Office)comboBoxEx_DriverOffice.SelectedItem).Id;
                                          _cmd.WithDeviceProfile = iWithDeviceProfile;

                                          if (integerInput_PauseInWorking.ValueObject != null)
                                                _cmd.PauseInWorking = integerInput_PauseInWorking.Value;
                                          break;
                                    case 1:
                                          _cmd.StaffState = iStaffState;
                                          break;
                                    case 2:
                                          if (((Office)comboBoxEx_OfficeCall.SelectedItem).Id.Length > 0)
                                                _cmd.OfficeCallId = ((Office)comboBoxEx_OfficeCall.SelectedItem).Id;
                                          _cmd.WithoutContractor = (checkBoxX_WithoutContractor.Checked ? 1 : 0);
                                          if (integerInput_OrderCount.ValueObject != null)
                                                _cmd.OrderCount = integerInput_OrderCount.Value;
                                          if (integerInput_Period.ValueObject != null)
                                                _cmd.Period = integerInput_Period.Value;
                                          break;
                                    case 3:
                                          if (((Office)comboBoxEx_LinkOfficeCall.SelectedItem).Id.Length > 0)
                                                _cmd.OfficeCallId = ((Office)comboBoxEx_LinkOfficeCall.SelectedItem).Id;
                                          _cmd.WithoutContractor = 0;
                                          _cmd.Text = sNewLine;
                                          break;
                              }
                              _cmd.Delay = iDelay;
                              _cmd.OnlyCount = false;

                              iCount = null;
                              jsonAutoResetEvent.Reset();
                              // Same wait pattern as the count request; here the callback's number
                              // becomes iFullCount and is shown in the final message.
                              _result = Commander.Instance.action(_cmd, false, new delegate_JSON_ActionResult(_json_PCSetDistribution_CallBack), out _res);
                              if (_result != 0) throw new InternalException(-_result, _res);
                              jsonAutoResetEvent.WaitOne(600 * 1000, false);
                              if (iCount == null)
                                    throw new Exception(LocalizationStrings.CommonStrings.SMS_DISTRIBUTION_ERROR_1);
                              iFullCount = (Int64)iCount;
                        }
                        else
                        {
                              // если sms с телефонами
                              if (iMT == 4)
                              {
                                    // Собираем список
                                    lPhonesList.Clear();
                                    // Type 4 collects only phone boxes whose mask is fully filled;
                                    // partial entries are skipped silently. Type 5 uses
                                    // lPhonesList as loaded from the file.
                                    foreach (EST_ObjectTag objTag in listMTB)
                                    {
                                          MaskedTextBoxAdv _mtb = (MaskedTextBoxAdv)objTag.Tag1;
                                          if (!_mtb.MaskCompleted) continue;
                                          lPhonesList.Add(_mtb.Text);
                                    }
                              }

                              // Проверяем выборку
                              int iPhones = lPhonesList.Count;
                              // An empty selection ends without a message.
                              if (iPhones == 0)
                                    return;

                              if (DialogResult.Yes != MessageBox.Show(this, LocalizationStrings.CommonStrings.SMS_DISTRIBUTION_CONFIRMATION + " " + iPhones + " " + LocalizationStrings.CommonStrings.PCS + "?", LocalizationStrings.CommonStrings.SMS_DISTRIBUTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                                    return;

                              // Sends the numbers in chunks. iFrom is the first index not yet sent
                              // and iCPart the current chunk size, starting with the whole list.
                              List<string> _listPhones = new List<string>();
                              int iFrom = 0, iCPart = iPhones;
                              // Если частей больше чем 0
                              while (iCPart > 0)
                              {
                                    // Выбираем часть
                                    _listPhones.Clear();
                                    // GetRange copies the chunk, so the conversion below changes
                                    // only _listPhones and leaves lPhonesList as entered.
                                    _listPhones.AddRange(lPhonesList.GetRange(iFrom, iCPart));
                                    
                                    for (int i = 0; i < _listPhones.Count; i++)
                                    {
                                          // Each number is converted from its display pattern to
                                          // the database form for the selected city and
                                          // organization; this needs a selected city.
                                          _listPhones[i] = ListPhoneNumberPattern.convert_PatternToDB(_listPhones[i], City.Id, Org);
                                    }

                                    // A fresh command is built for every chunk and retry.
                                    _JSON_PCSendBroadcastSMS _cmd = new _JSON_PCSendBroadcastSMS();
                                    if ((Org != null) && (Org.Id.Length > 0))
                                          _cmd.OrganizationId = Org.Id;
                                    // The broadcast command always uses messaging type 2, whether
                                    // the numbers came from the boxes (type 4) or from a file
                                    // (type 5).
                                    _cmd.MessagingType = 2;
                                    _cmd.PhonesList = _listPhones.ToArray();
                                    // Only the message text is sent, without the link line; "\r\n"
                                    // pairs are folded to "\r".
                                    _cmd.Text = textBoxX_SMS.Text.Replace("\r\n", "\r");
                                    _cmd.Delay = iDelay;
                                    _cmd.OnlyCount = false;
                                    if ((comboBoxEx_SMSSignature.SelectedIndex != -1) && (comboBoxEx_SMSSignature.SelectedItem != null))
                                          _cmd.SmsSignature = (comboBoxEx_SMSSignature.SelectedItem as String);

                                    iCount = null;
                                    System.Console.WriteLine(_cmd.Serialize());
                                    JsonCommandResult _res;
                                    // Called with true as the second argument and no wait on
                                    // jsonAutoResetEvent; iCount is read right after action
                                    // returns.
                                    int _result = Commander.Instance.action(_cmd, true, new delegate_JSON_ActionResult(_json_PCSendBroadcastSMS_CallBack), out _res);
                                    // On -6550 the chunk is halved and retried from the same
                                    // iFrom. Example with 5000 numbers: 5000 fails, then 2500 is
                                    // sent, then the remaining 2500 is tried whole.
                                    if (_result == -6550)
                                    {
                                          // Уменьшаем размер части
                                          iCPart = iCPart / 2;
                                          // Chunks are never halved below 1000; at that point the
                                          // error reports how many numbers were already sent
                                          // (iFrom) and the total.
                                          if (iCPart < 1000)
                                                throw new Exception(LocalizationStrings.CommonStrings.SMS_DISTRIBUTION_WARNING_1 +
                                                                    LocalizationStrings.CommonStrings.SMS_DISTRIBUTION_WARNING_2 + " " +
                                                                    iFrom + " " + LocalizationStrings.CommonStrings.SMS_DISTRIBUTION_WARNING_3 + " " +
                                                                    lPhonesList.Count);
                                          // Goes back to the loop test with the smaller chunk;
                                          // iFrom is not advanced, so no number is skipped.
                                          continue;
                                    }
                                    else if (_result < -20000) throw new InternalException(-_result, _res);
                                    else if (_result != 0) throw new Exception(LocalizationStrings.CommonStrings.SMS_DISTRIBUTION_ERROR_1);

                                    // After a successful chunk the next one is everything that
                                    // remains, not the halved size.
                                    iFrom += iCPart;
                                    iCPart = iPhones - iFrom;
                                    // Per-chunk results are added up; a chunk without a number
                                    // adds nothing.
                                    if (iCount != null)
                                          iFullCount += (Int64)iCount;
                              }
                        }

                        // Builds the completion message from a number of seconds. Example: 125 is
                        // shown by TimeSpan.FromSeconds as 00:02:05.
                        string sResult; 
                        // An immediate or already-due send reports iCount, the last result; a
                        // scheduled send reports the start time and the iFullCount total.
                        if (checkBoxX_Now.Checked || (dTP_Start.Value <= Clock.DBDateTime))
                              sResult = LocalizationStrings.CommonStrings.SMS_DISTRIBUTION_COMPLETE_1 + ". " + LocalizationStrings.CommonStrings.SMS_DISTRIBUTION_COMPLETE_3 + ": " + TimeSpan.FromSeconds((Int64)iCount) + ".";
                        else
                              sResult = LocalizationStrings.CommonStrings.SMS_DISTRIBUTION_COMPLETE_2 + " " + dTP_Start.Value.ToString("dd.MM.yyyy HH:mm") + ". " + LocalizationStrings.CommonStrings.SMS_DISTRIBUTION_COMPLETE_3 + ": " + TimeSpan.FromSeconds(iFullCount) + ".";
                        MessageBox.Show(this, sResult, LocalizationStrings.CommonStrings.SMS_DISTRIBUTION, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                  }
                  catch (InternalException ee)
                  {
                        // InternalException carries the server error, which
                        // Global.get_OracleErrorText turns into text for the user.
                        MessageBox.Show(this, LocalizationStrings.CommonStrings.SMS_DISTRIBUTION_ERROR_3 + ".\r\n" + Global.get_OracleErrorText(ee), LocalizationStrings.CommonStrings.SMS_DISTRIBUTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                  }
                  catch (Exception ee)
                  {
                        // All other failures, including timeouts and the chunk limit, show their
                        // own message.
                        MessageBox.Show(this, LocalizationStrings.CommonStrings.SMS_DISTRIBUTION_ERROR_3 + ".\r\n" + ee.Message, LocalizationStrings.CommonStrings.SMS_DISTRIBUTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                  }
            }

            /// <summary>
            /// Enables Send only when every rule for the current message type holds; it is called
            /// after each relevant edit.
            /// </summary>
            private void CheckButtonSend()
            {
                  // This check maps only MT1 to MT4. With MT5 checked the type stays 0, so the
                  // driver-office rule applies.
                  int iMT = 0;
                  if (checkBoxX_MT1.Checked) iMT = 1;
                  else if (checkBoxX_MT2.Checked) iMT = 2;
                  else if (checkBoxX_MT3.Checked) iMT = 3;
                  else if (checkBoxX_MT4.Checked) iMT = 4;

                  // Rules: non-empty text of at most 70 characters and an organization. Type 0
                  // needs a driver office. Type 2 needs order count and period both empty or both
                  // set. Type 3 needs a link office. Type 4 needs a completed first phone box. A
                  // signature must always be selected.
                  buttonX_Send.Enabled = textBoxX_SMS.Text.Length > 0 && iLength >= 0 && iLength <= 70 && Org != null &&
                                         (iMT != 0 || comboBoxEx_DriverOffice.SelectedItem != null) &&
                                         (iMT != 2 || (integerInput_OrderCount.ValueObject == null && integerInput_Period.ValueObject == null) || (integerInput_OrderCount.ValueObject != null && integerInput_Period.ValueObject != null)) &&
                                         (iMT != 3 || comboBoxEx_LinkOfficeCall.SelectedItem != null) && 
                                         (iMT != 4 || (listMTB.Count > 0 && ((MaskedTextBoxAdv)listMTB[0].Tag1).MaskCompleted)) &&
                                         (comboBoxEx_SMSSignature.SelectedIndex != -1);
            }
            #region MessageType

            /// <summary>
            /// Shared CheckedChanged handler for all six type boxes. Being radio-styled, checking
            /// one box unchecks its siblings and raises the event for each; the handler reads
            /// whichever box is checked, so the sender does not matter.
            /// </summary>
            private void checkBoxX_MT0_CheckedChanged(object sender, EventArgs e)
            {
                  // Each branch shows one parameter panel, hides the others and resets the message
                  // text.
                  if (checkBoxX_MT0.Checked)
                  {
                        panelEx_MT0.Visible = true;

                        panelEx_MT1.Visible = false;
                        panelEx_MT2.Visible = false;
                        panelEx_MT3.Visible = false;
                        panelEx_PhonesList.Visible = false;
                        groupPanel_FromFile.Visible = false;
                        textBoxX_SMS.Text = "";
                  }
                  else if (checkBoxX_MT1.Checked)
                  {
                        panelEx_MT1.Visible = true;

                        panelEx_MT0.Visible = false;
                        panelEx_MT2.Visible = false;
                        panelEx_MT3.Visible = false;
                        panelEx_PhonesList.Visible = false;
                        groupPanel_FromFile.Visible = false;
                        textBoxX_SMS.Text = "";
                  }
                  else if (checkBoxX_MT2.Checked)
                  {
                        panelEx_MT2.Visible = true;

                        panelEx_MT0.Visible = false;
                        panelEx_MT1.Visible = false;
                        panelEx_MT3.Visible = false;
                        panelEx_PhonesList.Visible = false;
                        groupPanel_FromFile.Visible = false;
                        textBoxX_SMS.Text = "";

                  // Re-runs the call-office handler so signatures follow the now visible panel;
                  // InitSMSSignature picks its filter from panel visibility.
                  comboBoxEx_OfficeCall_SelectedIndexChanged(null, EventArgs.Empty);
                  }
                  else if (checkBoxX_MT3.Checked)
                  {
                        panelEx_MT3.Visible = true;

                        panelEx_MT0.Visible = false;
                        panelEx_MT1.Visible = false;
                        panelEx_MT2.Visible = false;
                        panelEx_PhonesList.Visible = false;
                        groupPanel_FromFile.Visible = false;
                        textBoxX_SMS.Text = LocalizationStrings.CommonStrings.SMS_DISTRIBUTION_LINK_TEXT;

                  // Recomputes the invite link and preview for the selected link office.
                  comboBoxEx_LinkOfficeCall_SelectedIndexChanged(null, EventArgs.Empty);
                  }
                  else if (checkBoxX_MT4.Checked)
                  {
                  // The phone list restarts with exactly one empty box on each switch to this
                  // type.
                  panelEx_PhonesList.Visible = true;
                        // Очищаем список
                        ClearPhoneList();
                        AddPhone();

                        panelEx_MT0.Visible = false;
                        panelEx_MT1.Visible = false;
                        panelEx_MT2.Visible = false;
                        panelEx_MT3.Visible = false;
                        groupPanel_FromFile.Visible = false;
                        textBoxX_SMS.Text = "";
                  }
                  else if (checkBoxX_MT5.Checked)
                  {
                        // Clears the loaded-file display; lPhonesList itself is refilled on the
                        // next load.
                        groupPanel_FromFile.Visible = true;
                        textBoxX_PhoneList.Text = "";
                        label_PhoneCount.Text = "";

                        panelEx_MT0.Visible = false;
                        panelEx_MT1.Visible = false;
                        panelEx_MT2.Visible = false;
                        panelEx_MT3.Visible = false;
                        panelEx_PhonesList.Visible = false;
                        textBoxX_SMS.Text = "";
                  }
            }

            /// <summary>
            /// The period makes sense only with a non-zero order count, so it is disabled and
            /// cleared when the count is empty or 0.
            /// </summary>
            private void integerInput_OrderCount_ValueObjectChanged(object sender, EventArgs e)
            {
                  if ((integerInput_OrderCount.ValueObject == null) || (integerInput_OrderCount.Value == 0))
                  {
                        labelX_Period.Enabled = false;
                        integerInput_Period.Enabled = false;
                        integerInput_Period.ValueObject = null;
                  }
                  else
                  {
                        labelX_Period.Enabled = true;
                        integerInput_Period.Enabled = true;
                  }
            }

            /// <summary>
            /// A new call office changes which office numbers and signatures are offered.
            /// </summary>
            private void comboBoxEx_OfficeCall_SelectedIndexChanged(object sender, EventArgs e)
            {
                  InitSMSSignature();
                  CheckButtonSend();
            }

            /// <summary>
            /// Builds the invite link for the selected call office and refreshes the preview,
            /// signatures and Send state.
            /// </summary>
            private void comboBoxEx_LinkOfficeCall_SelectedIndexChanged(object sender, EventArgs e)
            {
                  // With no selection the link is cleared and the preview is left as it was.
                  if (comboBoxEx_LinkOfficeCall.SelectedIndex == -1)
                  {
                        textBoxX_Link.Text = "";
                        return;
                  }
                Office _office = ((Office)comboBoxEx_LinkOfficeCall.SelectedItem);

                  // Whether the domain link applies is a per-organization config flag looked up by
                  // ListOrgConfParam under key "1185".
                  bool bUseDomen = ListOrgConfParam.IsEnableConfig("1185", _office.OrganizationId);
                  // The domain text is a global parameter found by key "1163"; the local fallback
                  // text is used when that parameter is missing.
                  GlobalParam gpDomen = ListGlobalParams.Get().GetByConfig("1163");
                  string sDomen = "Домен не найден ";
                  if (gpDomen != null)
                        sDomen = gpDomen.ConfigValue;
                  // A domain link is sDomen followed by the office's RefCode. It needs the
                  // organization flag, the CYVADEX_3870 version check and a non-empty RefCode.
                  if (bUseDomen && VersionControl.CYVADEX_3870.IsValid(null) &&
                        !string.IsNullOrEmpty(_office.RefCode) && !string.IsNullOrEmpty(sDomen))
                  {
                        textBoxX_Link.Text = sDomen + _office.RefCode;
                  }
                  else
                  {
                        // Otherwise the server is asked for the invite URL through PCGetInviteURL,
                        // whose callback stores it in sInviteURL.
                        JsonCommandResult _jcr;
                        PCGetInviteURL _cmd = new PCGetInviteURL();
                        _cmd.CallOfficeId = _office.Id;
                        int _result = Commander.Instance.action(_cmd, true, new delegate_JSON_ActionResult(_json_PCGetInviteURL_CallBack), out _jcr);
                        // sInviteURL is read right after action returns; a non-zero result leaves
                        // the link empty.
                        textBoxX_Link.Text = (_result == 0 ? sInviteURL : "");
                  }
                  // The preview is rebuilt here directly; iLength is updated only by the next edit
                  // of the message text.
                  textBoxX_SMSText.Text = textBoxX_SMS.Text + " \n" + textBoxX_Link.Text;
                  InitSMSSignature();
                  CheckButtonSend();
            }

            /// <summary>
            /// Rebuilds the signature choices: the organization's own signature, then for
            /// call-office types the phone numbers and signatures of the matching call offices,
            /// with duplicates skipped.
            /// </summary>
            private void InitSMSSignature()
            {
                  string sOffID = null,
                         sOrgID = null;
                  // The filter follows the visible panel: type 2 uses the selected call office,
                  // type 3 the link office, any other panel the whole organization.
                  if (panelEx_MT2.Visible)
                  {
                        sOffID = comboBoxEx_OfficeCall.SelectedItem is Office ? (comboBoxEx_OfficeCall.SelectedItem as Office).Id : null;
                  }
                  else if (panelEx_MT3.Visible)
                  {
                        sOffID = comboBoxEx_LinkOfficeCall.SelectedItem is Office ? (comboBoxEx_LinkOfficeCall.SelectedItem as Office).Id : null;
                  }
                  else
                  {
                        sOrgID = (Org == null ? null : Org.Id);
                  }

                  // The list is rebuilt from scratch, so the previous selection is lost unless one
                  // of the values below is selected again.
                  comboBoxEx_SMSSignature.Items.Clear();
                  // The organization signature goes through convert_PatternToDB so it matches the
                  // stored phone format, and it is preselected.
                  if (Org != null && !string.IsNullOrEmpty(Org.SMSSignature))
                  {
                        PhoneNumberPattern _pattern;
                        string sSignature = ListPhoneNumberPattern.convert_PatternToDB(Org.SMSSignature, Org.CityId, Org, out _pattern);
                        if (!comboBoxEx_SMSSignature.Items.Contains(sSignature))
                              comboBoxEx_SMSSignature.Items.Add(sSignature);

                        comboBoxEx_SMSSignature.SelectedItem = sSignature;
                  }

                  // Driver and staff messages offer only the organization signature.
                  if (panelEx_MT0.Visible || panelEx_MT1.Visible)
                        return;

                  // A null or empty sOffID or sOrgID filters nothing, so with no office selected
                  // every call office in ListOffice is scanned.
                  foreach (Office _office in ListOffice.Get())
                  {
                        if (!string.IsNullOrEmpty(sOffID) && sOffID != _office.Id)
                              continue;
                        if (!string.IsNullOrEmpty(sOrgID) && sOrgID != _office.OrganizationId)
                              continue;
                        if ((_office.IsCallOffice))
                        {
                              // Each phone id of the office is resolved through ListOfficePhone;
                              // unknown ids and empty numbers are skipped.
                              foreach (String s in _office.ListPhone)
                              {
                                    OfficePhone _officePhone = ListOfficePhone.Find(s);
                                    if (_officePhone != null && _officePhone.Number.Length > 0)
                                    {
                                          PhoneNumberPattern _pattern;
                                          string sSignature = ListPhoneNumberPattern.convert_PatternToDB(_officePhone.Number, _office.CityId, _office.Organization, out _pattern);
                                          if (!comboBoxEx_SMSSignature.Items.Contains(sSignature))
                                                comboBoxEx_SMSSignature.Items.Add(sSignature);
                                    }
                              }
                              // An office's own signature overrides the current selection, so the
                              // last matching office with a signature ends up selected.
                              if (!string.IsNullOrEmpty(_office.SMSSignature))
                              {
                                    PhoneNumberPattern _pattern;
                                    string sSignature = ListPhoneNumberPattern.convert_PatternToDB(_office.SMSSignature, _office.CityId, _office.Organization, out _pattern);
                                    if (!comboBoxEx_SMSSignature.Items.Contains(sSignature))
                                          comboBoxEx_SMSSignature.Items.Add(sSignature);
                                    comboBoxEx_SMSSignature.SelectedItem = sSignature;
                              }
                        }
                  }
            }


            /// <summary>
            /// Invite URL stored by _json_PCGetInviteURL_CallBack; empty when the reply had no
            /// string.
            /// </summary>
            string sInviteURL = "";
            /// <summary>
            /// Takes the first string in the reply's object list; other element types and a null or
            /// non-list payload leave it empty.
            /// </summary>
            void _json_PCGetInviteURL_CallBack(object _obj)
            {
                  sInviteURL = "";
                  if (_obj == null) return;
                  if (_obj.GetType() != typeof(List<object>)) return;
                  foreach (object obj in (List<object>)_obj)
                  {
                        if (obj == null) continue;
                        if (obj.GetType() != typeof(string)) continue;
                        sInviteURL = (string)obj;
                        break;
                  }
            }
            #endregion

            #region Дополнительно (телефоны)

            // фикс дубликата maskedTextBoxAdv - имя
            private List<EST_ObjectTag> listMTB = new List<EST_ObjectTag>();
            // Расставить поля телефонов
            private void RefreshPhonesList()
            {
                  // Lays out the phone boxes in rows of three below label_Anchor and makes each
                  // one visible.
                  int iCol = 0, iRow = 0;
                  foreach (EST_ObjectTag objTag in listMTB)
                  {
                        MaskedTextBoxAdv _mtb = (MaskedTextBoxAdv)objTag.Tag1;

                        // Each column is 156 pixels wide (125 box + 31 gap) and each row 26 high
                        // (20 + 6). Example: the fifth box (column 1, row 1) sits at x 159, y
                        // anchor+26.
                        _mtb.Location = new Point(3 + iCol * (125 + 31), label_Anchor.Location.Y + iRow * (20 + 6));
                        if (!_mtb.Visible)
                              _mtb.Visible = true;

                        iCol++;
                        if (iCol == 3)
                        {
                              iCol = 0;
                              iRow++;
                        }
                  }
            }

            /// <summary>
            /// Removes every phone box, detaching and disposing it; the loop runs backwards so
            /// RemoveAt does not shift the entries still to visit.
            /// </summary>
            private void ClearPhoneList()
            {
                  for (int i = listMTB.Count - 1; i >= 0; i--)
                  {
                        MaskedTextBoxAdv _mtb = (MaskedTextBoxAdv)listMTB[i].Tag1;
                        listMTB.RemoveAt(i);
                        _mtb.Parent = null;
                        _mtb.Dispose();
                  }
            }

            // Удалить телефон
            private void DeletePhone(Object sender)
            {
                  // Only an exact MaskedTextBoxAdv is accepted; the keyboard path sends the inner
                  // control's parent, which satisfies this.
                  if (sender == null) return;
                  if (sender.GetType() != typeof(MaskedTextBoxAdv)) return;

                  // Matches by reference, removes the box, relays out the rest, then disposes it.
                  for (int i = 0; i < listMTB.Count; i++)
                  {
                        MaskedTextBoxAdv _mtb = ((MaskedTextBoxAdv)listMTB[i].Tag1);
                        if (_mtb != sender) continue;

                        // Removal happens before RefreshPhonesList so the remaining boxes close
                        // the gap.
                        listMTB.RemoveAt(i);
                        RefreshPhonesList();
                        _mtb.Parent = null;
                        _mtb.Dispose();

                        // Устанавливаем фокус на последней маске
                        if (listMTB.Count > 0)
                              ((MaskedTextBoxAdv)listMTB[listMTB.Count - 1].Tag1).Focus();
                        break;
                  }
            }
            // Фикс дубликата имени
            private int iTabIndex;
            // Добавить телефон
            private void AddPhone()
            {
                  AddPhone("");
            }

            /// <summary>
            /// Creates one phone box with the current sPhoneMask and optional initial text, and
            /// registers it in listMTB.
            /// </summary>
            private void AddPhone(String _sPhone)
            {
                  // Добавляем телефон
                  MaskedTextBoxAdv mtb = new MaskedTextBoxAdv();
                  // The "+" and "-" custom buttons add and remove boxes; their shortcuts are off,
                  // so the keypad keys are handled in MaskedTextBox_KeyUp.
                  mtb.BackgroundStyle.Class = "TextBoxBorder";
                  mtb.ButtonClear.DisplayPosition = 1;
                  mtb.ButtonCustom.Shortcut = eShortcut.None;
                  mtb.ButtonCustom.Text = "+";
                  mtb.ButtonCustom.Visible = true;
                  mtb.ButtonCustom2.Shortcut = eShortcut.None;
                  mtb.ButtonCustom2.Text = "-";
                  mtb.ButtonCustom2.Visible = true;
                  mtb.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
                  mtb.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
                  mtb.Location = new System.Drawing.Point(3, 3);
                  // The mask is read when the box is created, so boxes made before a city change
                  // keep the old mask.
                  mtb.Mask = sPhoneMask;
                  // The tick count keeps each generated control name distinct.
                  mtb.Name = "maskedTextBoxAdv " + DateTime.Now.Ticks;
                  mtb.Size = new System.Drawing.Size(125, 20);
                  mtb.Style = eDotNetBarStyle.StyleManagerControlled;
                  // Tab order follows creation order; iTabIndex keeps growing and is not reset
                  // when boxes are removed.
                  mtb.TabIndex = iTabIndex++;
                  mtb.Text = _sPhone;
                  mtb.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
                  mtb.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
                  mtb.ButtonCustom2Click += new EventHandler(maskedTextBoxAdv_ButtonCustom2Click);
                  mtb.ButtonCustomClick += new EventHandler(maskedTextBoxAdv_ButtonCustomClick);
                  mtb.TextChanged += new EventHandler(maskedTextBoxAdv_TextChanged);
                  mtb.Parent = panelEx_PhonesList;
                  mtb.MaskedTextBox.KeyUp += MaskedTextBox_KeyUp;
                  // Created hidden; RefreshPhonesList positions it and makes it visible.
                  mtb.Visible = false;

                  listMTB.Add(new EST_ObjectTag(mtb));
                  // Only an empty new box triggers layout and focus; a box created with a number
                  // stays hidden until the next RefreshPhonesList.
                  if (String.IsNullOrEmpty(_sPhone))
                  {
                        RefreshPhonesList();
                        mtb.Focus();
                  }
            }

            /// <summary>
            /// Numeric keypad + adds a box and - removes the current one. The parent of the inner
            /// text box is passed as sender so DeletePhone finds it in listMTB.
            /// </summary>
            void MaskedTextBox_KeyUp(object sender, KeyEventArgs e)
            {
                  if (sender == null) return;
                  switch (e.KeyCode & Keys.KeyCode)
                  {
                        case Keys.Add:
                              maskedTextBoxAdv_ButtonCustomClick(((Control)sender).Parent, EventArgs.Empty);
                              break;
                        case Keys.Subtract:
                              maskedTextBoxAdv_ButtonCustom2Click(((Control)sender).Parent, EventArgs.Empty);
                              break;
                  }
            }

            private void maskedTextBoxAdv_ButtonCustomClick(object sender, EventArgs e)
            {
                  AddPhone();
            }

            /// <summary>
            /// Removes the clicked box, except that the last remaining box is kept.
            /// </summary>
            private void maskedTextBoxAdv_ButtonCustom2Click(object sender, EventArgs e)
            {
                  // Нельзя удалить последний телефон в списке
                  if (listMTB.Count <= 1) return;
                  DeletePhone(sender);
            }

            /// <summary>
            /// Completing or clearing a number can change the Send rule for type 4.
            /// </summary>
            private void maskedTextBoxAdv_TextChanged(object sender, EventArgs e)
            {
                  CheckButtonSend();
            }
            #endregion

            #region Дополнительно (из файла)
            /// <summary>
            /// Phone numbers to send for types 4 and 5; type 4 refills it from the boxes at send
            /// time, type 5 from the loaded file.
            /// </summary>
            private List<string> lPhonesList = new List<string>();
            /// <summary>
            /// Loads phone numbers from a chosen file, parsing it once per cell-phone pattern that
            /// fits the selected city's country, and shows the result and count.
            /// </summary>
            private void buttonX_LoadFromFile_Click(object sender, EventArgs e)
            {
                  OpenFileDialog openFileDialog1 = new OpenFileDialog();
                  openFileDialog1.Filter = "Text files|*.txt|All files|*.*";
                  openFileDialog1.FilterIndex = 1;
                  openFileDialog1.CheckFileExists = true;
                  openFileDialog1.RestoreDirectory = true;
                  if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
                  {
                        Cursor _tmpCrs = Cursor.Current;
                        try
                        {
                              Cursor.Current = Cursors.WaitCursor;
                              StringBuilder sbRes = new StringBuilder();
                              // Replaced, not appended to, on every load.
                              lPhonesList.Clear();
                              // Opened read-only with read sharing and a 1 MB buffer; the same
                              // stream is handed to each pattern's loader in turn.
                              using (FileStream objfilestream = new FileStream(openFileDialog1.FileName, FileMode.Open, FileAccess.Read, FileShare.Read, (1024 * 1024)))
                              {
                                    foreach (PhoneNumberPattern PNP in ListPhoneNumberPattern.FindAll())
                                    {
                                          if (PNP.PhoneType != EnumPhoneType.Cell) continue;
                                          // A pattern with both CityId and CountryId empty applies
                                          // everywhere; otherwise its country must match the
                                          // selected city's.
                                          if (!string.IsNullOrEmpty(PNP.CityId) || !string.IsNullOrEmpty(PNP.CountryId))
                                          {
                                                if (PNP.CountryId != City.CountryId) continue;
                                          }
                                          
                                          // sPhoneMask ends up as the mask of the last pattern
                                          // used.
                                          sPhoneMask = PNP.Mask;
                                          // Each pattern's numbers are added in order; a null
                                          // result adds nothing.
                                          List<string> arr = new _LoadByPattern().LoadPhoneNumbers(objfilestream, PNP);

                                          if (arr != null)
                                          {
                                                lPhonesList.AddRange(arr);
                                                for (int i = 0; i < arr.Count; i++)
                                                {
                                                      sbRes.Append(arr[i] + ", ");
                                                }
                                          }

                                          // Keeps the window painting while several patterns are
                                          // processed.
                                          Application.DoEvents();
                                    }
                              }

                              // Drops the trailing ", " left after the last number.
                              if (sbRes.Length > 0)
                                    sbRes.Length -= 2;
                              textBoxX_PhoneList.Text = sbRes.ToString();
                              label_PhoneCount.Text = LocalizationStrings.CommonStrings.SMS_DISTRIBUTION_LOADED + ": " + lPhonesList.Count;
                              Cursor.Current = _tmpCrs;
                        }
                        catch (System.Exception ExceptionE)
                        {
                              // The cursor is restored on failure too, before the error dialog.
                              Cursor.Current = _tmpCrs;
                              MessageBox.Show("Error: Could not read file from disk.\r\nOriginal error: " + ExceptionE.Message);
                        }
                  }
            }
            #endregion

            #region Дополнительно (параметры)
            /// <summary>
            /// A driver-office choice is needed for type 0, so the Send state is rechecked.
            /// </summary>
            private void comboBoxEx_DriverOffice_SelectedIndexChanged(object sender, EventArgs e)
            {
                  CheckButtonSend();
            }

            /// <summary>
            /// Send needs a selected signature, so each change rechecks it.
            /// </summary>
            private void comboBoxEx_SMSSignature_SelectedIndexChanged(object sender, EventArgs e)
            {
                  CheckButtonSend();
            }
            #endregion

            /// <summary>
            /// Input mask for phone boxes, set from cell phone patterns by the city handler and the
            /// file loader.
            /// </summary>
            private string sPhoneMask = "";
            /// <summary>
            /// Starts unsignalled; Reset before each call, then set by a callback in its finally
            /// block.
            /// </summary>
            private AutoResetEvent jsonAutoResetEvent = new AutoResetEvent(false);
            /// <summary>
            /// Length of the normalized preview text; set by textBoxX_SMS_TextChanged and checked
            /// against 70 by CheckButtonSend.
            /// </summary>
            private int iLength = 70;

            /// <summary>
            /// Disposes designer components and closes the wait event; base.Dispose runs last.
            /// </summary>
            protected override void Dispose(Boolean disposing)
            {
                  if (disposing && (components != null))
                  {
                        components.Dispose();
                  }
                  // The field is set to null after Close, so a second Dispose skips it.
                  if (disposing && (jsonAutoResetEvent != null))
                  {
                        jsonAutoResetEvent.Close();
                        jsonAutoResetEvent = null;
                  }
                  base.Dispose(disposing);
            }

            #region Компоненты формы

            /// <summary>
            /// Container for designer components; it may stay null, which Dispose allows for.
            /// </summary>
            private System.ComponentModel.IContainer components = null;
            private System.Windows.Forms.DateTimePicker dTP_Start;
            private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Now;
            private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
            private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_MT2;
            private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_MT1;
            private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_MT0;
            private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_SMS;
            private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_70;
            private DevComponents.DotNetBar.Controls.GroupPanel groupPanel3;
            private DevComponents.DotNetBar.ButtonX buttonX_Send;
            private DevComponents.DotNetBar.PanelEx panelEx_MT0;
            private DevComponents.DotNetBar.Controls.GroupPanel groupPanel4;
            private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_DriverState_2;
            private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_DriverState_1;
            private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_DriverState_0;
            private DevComponents.DotNetBar.Controls.GroupPanel groupPanel5;
            private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_DriverOffice;
            private DevComponents.DotNetBar.Controls.GroupPanel groupPanel6;
            private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_WithDeviceProfile_0;
            private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_WithDeviceProfile_1;
            private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_WithDeviceProfile_Null;
            private DevComponents.DotNetBar.PanelEx panelEx_MT1;
            private DevComponents.DotNetBar.Controls.GroupPanel groupPanel9;
            private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_StaffState_2;
            private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_StaffState_1;
            private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_StaffState_0;
            private DevComponents.DotNetBar.PanelEx panelEx_MT2;
            private DevComponents.DotNetBar.Controls.GroupPanel groupPanel11;
            private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_OfficeCall;
            private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_WithoutContractor;
            private DevComponents.DotNetBar.LabelX labelX1;
            private DevComponents.Editors.IntegerInput integerInput_PauseInWorking;
            private DevComponents.DotNetBar.LabelX labelX_Period;
            private DevComponents.Editors.IntegerInput integerInput_Period;
            private DevComponents.DotNetBar.LabelX labelX2;
            private DevComponents.Editors.IntegerInput integerInput_OrderCount;
            private DevComponents.DotNetBar.PanelEx panelEx_MT3;
            private DevComponents.DotNetBar.Controls.GroupPanel groupPanel7;
            private DevComponents.DotNetBar.LabelX labelX3;
            private DevComponents.DotNetBar.ButtonX buttonX_CopyLink;
            private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_Link;
            private DevComponents.DotNetBar.Controls.GroupPanel groupPanel8;
            private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_LinkOfficeCall;
            private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_TextMessage;
            private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_SMSText;
            private DevComponents.DotNetBar.Controls.GroupPanel groupPanel12;
            private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_Organization;
            private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_City;
            private DevComponents.DotNetBar.Controls.GroupPanel groupPanel13;
            private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_SMSSignature;
            private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_SMSSignature;
            private DevComponents.DotNetBar.Controls.GroupPanel panelEx_PhonesList;
            private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_MT4;
            private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_MT3;
            private DevComponents.DotNetBar.ButtonX buttonX_LoadFromFile;
            private System.Windows.Forms.Label label_PhoneCount;
            private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_MT5;
            private System.Windows.Forms.Label label_Anchor;
            private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_FromFile;
            private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_PhoneList;
            private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_DriverState_3;

            /// <summary>
            /// Gives a GroupPanel the shared Office 2007 look: gradient background, 1-pixel solid
            /// borders on all sides, rounded corners of diameter 4 and a centered caption.
            /// </summary>
            private static void InitGroupPanelStyle(DevComponents.DotNetBar.Controls.GroupPanel panel)
            {
                  panel.CanvasColor = System.Drawing.SystemColors.Control;
                  panel.ColorSchemeStyle = eDotNetBarStyle.Office2007;
                  panel.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
                  panel.Style.BackColorGradientAngle = 90;
                  panel.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
                  panel.Style.BorderBottom = eStyleBorderType.Solid;
                  panel.Style.BorderBottomWidth = 1;
                  panel.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
                  panel.Style.BorderLeft = eStyleBorderType.Solid;
                  panel.Style.BorderLeftWidth = 1;
                  panel.Style.BorderRight = eStyleBorderType.Solid;
                  panel.Style.BorderRightWidth = 1;
                  panel.Style.BorderTop = eStyleBorderType.Solid;
                  panel.Style.BorderTopWidth = 1;
                  panel.Style.Class = "";
                  panel.Style.CornerDiameter = 4;
                  panel.Style.CornerType = eCornerType.Rounded;
                  panel.Style.TextAlignment = eStyleTextAlignment.Center;
                  panel.Style.TextColorSchemePart = eColorSchemePart.PanelText;
                  panel.Style.TextLineAlignment = eStyleTextAlignment.Near;
                  panel.StyleMouseDown.Class = "";
                  panel.StyleMouseOver.Class = "";
            }

            /// <summary>
            /// Gives a PanelEx single-line borders and a vertical gradient taken from the style
            /// manager's color scheme.
            /// </summary>
            private static void InitPanelExStyle(DevComponents.DotNetBar.PanelEx panel)
            {
                  panel.CanvasColor = System.Drawing.SystemColors.Control;
                  panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
                  panel.Style.Alignment = System.Drawing.StringAlignment.Center;
                  panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
                  panel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
                  panel.Style.Border = eBorderType.SingleLine;
                  panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
                  panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
                  panel.Style.GradientAngle = 90;
            }

            /// <summary>
            /// Reads a button's position, image and text from resource keys formed as name +
            /// ".DisplayPosition", ".Image" and ".Text"; the resources must hold all three.
            /// </summary>
            private static void InitInputButton(System.ComponentModel.ComponentResourceManager resources, DevComponents.Editors.InputButtonSettings button, string name)
            {
                  button.DisplayPosition = (int)resources.GetObject(name + ".DisplayPosition");
                  button.Image = (System.Drawing.Image)resources.GetObject(name + ".Image");
                  button.Text = resources.GetString(name + ".Text");
            }

            /// <summary>
            /// Applies resources to a text box and sets up both custom buttons from keys under its
            /// name.
            /// </summary>
            private static void InitTextBox(System.ComponentModel.ComponentResourceManager resources, DevComponents.DotNetBar.Controls.TextBoxX textBox, string name)
            {
                  resources.ApplyResources(textBox, name);
                  textBox.Border.Class = "TextBoxBorder";
                  InitInputButton(resources, textBox.ButtonCustom, name + ".ButtonCustom");
                  InitInputButton(resources, textBox.ButtonCustom2, name + ".ButtonCustom2");
                  textBox.Name = name;
            }

            /// <summary>
            /// Configures an integer editor from resources with all five input buttons, up/down
            /// arrows, F2 for free text and a range of 0 to 1000.
            /// </summary>
            private static void InitIntegerInput(System.ComponentModel.ComponentResourceManager resources, DevComponents.Editors.IntegerInput input, string name)
            {
                  resources.ApplyResources(input, name);
                  input.AutoOverwrite = true;
                  input.BackgroundStyle.Class = "DateTimeInputBackground";
                  InitInputButton(resources, input.ButtonClear, name + ".ButtonClear");
                  InitInputButton(resources, input.ButtonCustom, name + ".ButtonCustom");
                  InitInputButton(resources, input.ButtonCustom2, name + ".ButtonCustom2");
                  InitInputButton(resources, input.ButtonDropDown, name + ".ButtonDropDown");
                  InitInputButton(resources, input.ButtonFreeText, name + ".ButtonFreeText");
                  input.ButtonFreeText.Shortcut = eShortcut.F2;
                  input.MaxValue = 1000;
                  input.MinValue = 0;
                  input.Name = name;
                  input.ShowUpDown = true;
            }

            /// <summary>
            /// Combos are DropDownList, so only listed items can be chosen, and they show each
            /// item's Text.
            /// </summary>
            private static void InitComboBox(System.ComponentModel.ComponentResourceManager resources, DevComponents.DotNetBar.Controls.ComboBoxEx comboBox, string name)
            {
                  resources.ApplyResources(comboBox, name);
                  comboBox.DisplayMember = "Text";
                  comboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
                  comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                  comboBox.FormattingEnabled = true;
                  comboBox.Name = name;
                  comboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            }

            /// <summary>
            /// Radio style makes the checked boxes in one container mutually exclusive.
            /// </summary>
            private static void InitRadioCheckBox(System.ComponentModel.ComponentResourceManager resources, DevComponents.DotNetBar.Controls.CheckBoxX checkBox, string name)
            {
                  resources.ApplyResources(checkBox, name);
                  checkBox.BackColor = System.Drawing.Color.Transparent;
                  checkBox.BackgroundStyle.Class = "";
                  checkBox.CheckBoxStyle = eCheckBoxStyle.RadioButton;
                  checkBox.Name = name;
                  checkBox.Style = eDotNetBarStyle.StyleManagerControlled;
            }

            /// <summary>
            /// Common setup for orange action buttons.
            /// </summary>
            private static void InitButton(System.ComponentModel.ComponentResourceManager resources, DevComponents.DotNetBar.ButtonX button, string name)
            {
                  resources.ApplyResources(button, name);
                  button.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
                  button.ColorTable = eButtonColor.OrangeWithBackground;
                  button.Name = name;
                  button.Style = eDotNetBarStyle.StyleManagerControlled;
            }

            /// <summary>
            /// Labels get word wrap and the names and text stored in the resources.
            /// </summary>
            private static void InitLabel(System.ComponentModel.ComponentResourceManager resources, DevComponents.DotNetBar.LabelX label, string name)
            {
                  resources.ApplyResources(label, name);
                  label.BackgroundStyle.Class = "";
                  label.Name = name;
                  label.WordWrap = true;
            }

            /// <summary>
            /// Builds and nests all controls from resources and wires their events. Defaults:
            /// immediate send, type 0, any device profile, first driver and staff states, order
            /// count 30, period 60 in steps of 30, without contractor checked. The city and
            /// organization combos wire SelectedIndexChanged to the *SelectionChangeCommitted
            /// methods, so programmatic selections cascade too.
            /// </summary>
            private void InitializeComponent()
            {
                  System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSetDistribution));
                  this.dTP_Start = new System.Windows.Forms.DateTimePicker();
                  this.checkBoxX_Now = new DevComponents.DotNetBar.Controls.CheckBoxX();
                  this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
                  this.checkBoxX_MT3 = new DevComponents.DotNetBar.Controls.CheckBoxX();
                  this.checkBoxX_MT4 = new DevComponents.DotNetBar.Controls.CheckBoxX();
                  this.checkBoxX_MT2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
                  this.checkBoxX_MT5 = new DevComponents.DotNetBar.Controls.CheckBoxX();
                  this.checkBoxX_MT1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
                  this.checkBoxX_MT0 = new DevComponents.DotNetBar.Controls.CheckBoxX();
                  this.textBoxX_SMS = new DevComponents.DotNetBar.Controls.TextBoxX();
                  this.groupPanel_70 = new DevComponents.DotNetBar.Controls.GroupPanel();
                  this.groupPanel3 = new DevComponents.DotNetBar.Controls.GroupPanel();
                  this.buttonX_Send = new DevComponents.DotNetBar.ButtonX();
                  this.panelEx_MT0 = new DevComponents.DotNetBar.PanelEx();
                  this.labelX1 = new DevComponents.DotNetBar.LabelX();
                  this.integerInput_PauseInWorking = new DevComponents.Editors.IntegerInput();
                  this.groupPanel6 = new DevComponents.DotNetBar.Controls.GroupPanel();
                  this.checkBoxX_WithDeviceProfile_0 = new DevComponents.DotNetBar.Controls.CheckBoxX();
                  this.checkBoxX_WithDeviceProfile_1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
                  this.checkBoxX_WithDeviceProfile_Null = new DevComponents.DotNetBar.Controls.CheckBoxX();
                  this.groupPanel5 = new DevComponents.DotNetBar.Controls.GroupPanel();
                  this.comboBoxEx_DriverOffice = new DevComponents.DotNetBar.Controls.ComboBoxEx();
                  this.groupPanel4 = new DevComponents.DotNetBar.Controls.GroupPanel();
                  this.checkBoxX_DriverState_3 = new DevComponents.DotNetBar.Controls.CheckBoxX();
                  this.checkBoxX_DriverState_2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
                  this.checkBoxX_DriverState_1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
                  this.checkBoxX_DriverState_0 = new DevComponents.DotNetBar.Controls.CheckBoxX();
                  this.panelEx_MT1 = new DevComponents.DotNetBar.PanelEx();
                  this.groupPanel9 = new DevComponents.DotNetBar.Controls.GroupPanel();
                  this.checkBoxX_StaffState_2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
                  this.checkBoxX_StaffState_1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
                  this.checkBoxX_StaffState_0 = new DevComponents.DotNetBar.Controls.CheckBoxX();
                  this.panelEx_MT2 = new DevComponents.DotNetBar.PanelEx();
                  this.labelX_Period = new DevComponents.DotNetBar.LabelX();
                  this.integerInput_Period = new DevComponents.Editors.IntegerInput();
                  this.labelX2 = new DevComponents.DotNetBar.LabelX();
                  this.integerInput_OrderCount = new DevComponents.Editors.IntegerInput();
                  this.checkBoxX_WithoutContractor = new DevComponents.DotNetBar.Controls.CheckBoxX();
                  this.groupPanel11 = new DevComponents.DotNetBar.Controls.GroupPanel();
                  this.comboBoxEx_OfficeCall = new DevComponents.DotNetBar.Controls.ComboBoxEx();
                  this.panelEx_MT3 = new DevComponents.DotNetBar.PanelEx();
                  this.groupPanel_TextMessage = new DevComponents.DotNetBar.Controls.GroupPanel();
                  this.textBoxX_SMSText = new DevComponents.DotNetBar.Controls.TextBoxX();
                  this.groupPanel7 = new DevComponents.DotNetBar.Controls.GroupPanel();
                  this.labelX3 = new DevComponents.DotNetBar.LabelX();
                  this.buttonX_CopyLink = new DevComponents.DotNetBar.ButtonX();
                  this.textBoxX_Link = new DevComponents.DotNetBar.Controls.TextBoxX();
                  this.groupPanel8 = new DevComponents.DotNetBar.Controls.GroupPanel();
                  this.comboBoxEx_LinkOfficeCall = new DevComponents.DotNetBar.Controls.ComboBoxEx();
                  this.groupPanel12 = new DevComponents.DotNetBar.Controls.GroupPanel();
                  this.comboBoxEx_City = new DevComponents.DotNetBar.Controls.ComboBoxEx();
                  this.comboBoxEx_Organization = new DevComponents.DotNetBar.Controls.ComboBoxEx();
                  this.groupPanel13 = new DevComponents.DotNetBar.Controls.GroupPanel();
                  this.groupPanel_SMSSignature = new DevComponents.DotNetBar.Controls.GroupPanel();
                  this.comboBoxEx_SMSSignature = new DevComponents.DotNetBar.Controls.ComboBoxEx();
                  this.panelEx_PhonesList = new DevComponents.DotNetBar.Controls.GroupPanel();
                  this.label_Anchor = new System.Windows.Forms.Label();
                  this.label_PhoneCount = new System.Windows.Forms.Label();
                  this.buttonX_LoadFromFile = new DevComponents.DotNetBar.ButtonX();
                  this.groupPanel_FromFile = new DevComponents.DotNetBar.Controls.GroupPanel();
                  this.textBoxX_PhoneList = new DevComponents.DotNetBar.Controls.TextBoxX();
                  this.groupPanel1.SuspendLayout();
                  this.groupPanel_70.SuspendLayout();
                  this.groupPanel3.SuspendLayout();
                  this.panelEx_MT0.SuspendLayout();
                  ((System.ComponentModel.ISupportInitialize)(this.integerInput_PauseInWorking)).BeginInit();
                  this.groupPanel6.SuspendLayout();
                  this.groupPanel5.SuspendLayout();
                  this.groupPanel4.SuspendLayout();
                  this.panelEx_MT1.SuspendLayout();
                  this.groupPanel9.SuspendLayout();
                  this.panelEx_MT2.SuspendLayout();
                  ((System.ComponentModel.ISupportInitialize)(this.integerInput_Period)).BeginInit();
                  ((System.ComponentModel.ISupportInitialize)(this.integerInput_OrderCount)).BeginInit();
                  this.groupPanel11.SuspendLayout();
                  this.panelEx_MT3.SuspendLayout();
                  this.groupPanel_TextMessage.SuspendLayout();
                  this.groupPanel7.SuspendLayout();
                  this.groupPanel8.SuspendLayout();
                  this.groupPanel12.SuspendLayout();
                  this.groupPanel13.SuspendLayout();
                  this.groupPanel_SMSSignature.SuspendLayout();
                  this.panelEx_PhonesList.SuspendLayout();
                  this.groupPanel_FromFile.SuspendLayout();
                  this.SuspendLayout();
                  // 
                  // dTP_Start
                  // 
                  resources.ApplyResources(this.dTP_Start, "dTP_Start");
                  this.dTP_Start.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
                  this.dTP_Start.Name = "dTP_Start";
                  // 
                  // checkBoxX_Now
                  // 
                  resources.ApplyResources(this.checkBoxX_Now, "checkBoxX_Now");
                  this.checkBoxX_Now.BackColor = System.Drawing.Color.Transparent;
                  this.checkBoxX_Now.BackgroundStyle.Class = "";
                  this.checkBoxX_Now.Checked = true;
                  this.checkBoxX_Now.CheckState = System.Windows.Forms.CheckState.Checked;
                  this.checkBoxX_Now.CheckValue = "Y";
                  this.checkBoxX_Now.Name = "checkBoxX_Now";
                  this.checkBoxX_Now.CheckedChanged += new System.EventHandler(this.checkBoxX_Now_CheckedChanged);
                  // 
                  // groupPanel1
                  // 
                  resources.ApplyResources(this.groupPanel1, "groupPanel1");
                  this.groupPanel1.Controls.Add(this.checkBoxX_MT3);
                  this.groupPanel1.Controls.Add(this.checkBoxX_MT4);
                  this.groupPanel1.Controls.Add(this.checkBoxX_MT2);
                  this.groupPanel1.Controls.Add(this.checkBoxX_MT5);
                  this.groupPanel1.Controls.Add(this.checkBoxX_MT1);
                  this.groupPanel1.Controls.Add(this.checkBoxX_MT0);
                  this.groupPanel1.Name = "groupPanel1";
                  InitGroupPanelStyle(this.groupPanel1);
                  // 
                  // checkBoxX_MT3 .. checkBoxX_MT0
                  // 
                  InitRadioCheckBox(resources, this.checkBoxX_MT3, "checkBoxX_MT3");
                  this.checkBoxX_MT3.CheckedChanged += new System.EventHandler(this.checkBoxX_MT0_CheckedChanged);
                  InitRadioCheckBox(resources, this.checkBoxX_MT4, "checkBoxX_MT4");
                  this.checkBoxX_MT4.CheckedChanged += new System.EventHandler(this.checkBoxX_MT0_CheckedChanged);
                  InitRadioCheckBox(resources, this.checkBoxX_MT2, "checkBoxX_MT2");
                  this.checkBoxX_MT2.CheckedChanged += new System.EventHandler(this.checkBoxX_MT0_CheckedChanged);
                  InitRadioCheckBox(resources, this.checkBoxX_MT5, "checkBoxX_MT5");
                  this.checkBoxX_MT5.CheckedChanged += new System.EventHandler(this.checkBoxX_MT0_CheckedChanged);
                  InitRadioCheckBox(resources, this.checkBoxX_MT1, "checkBoxX_MT1");
                  this.checkBoxX_MT1.CheckedChanged += new System.EventHandler(this.checkBoxX_MT0_CheckedChanged);
                  InitRadioCheckBox(resources, this.checkBoxX_MT0, "checkBoxX_MT0");
                  this.checkBoxX_MT0.Checked = true;
                  this.checkBoxX_MT0.CheckState = System.Windows.Forms.CheckState.Checked;
                  this.checkBoxX_MT0.CheckValue = "Y";
                  this.checkBoxX_MT0.CheckedChanged += new System.EventHandler(this.checkBoxX_MT0_CheckedChanged);
                  // 
                  // textBoxX_SMS
                  // 
                  InitTextBox(resources, this.textBoxX_SMS, "textBoxX_SMS");
                  this.textBoxX_SMS.TextChanged += new System.EventHandler(this.textBoxX_SMS_TextChanged);
                  // 
                  // groupPanel_70
                  // 
                  resources.ApplyResources(this.groupPanel_70, "groupPanel_70");
                  this.groupPanel_70.Controls.Add(this.textBoxX_SMS);
                  this.groupPanel_70.Name = "groupPanel_70";
                  InitGroupPanelStyle(this.groupPanel_70);
                  // 
                  // groupPanel3
                  // 
                  resources.ApplyResources(this.groupPanel3, "groupPanel3");
                  this.groupPanel3.Controls.Add(this.dTP_Start);
                  this.groupPanel3.Controls.Add(this.checkBoxX_Now);
                  this.groupPanel3.Name = "groupPanel3";
                  InitGroupPanelStyle(this.groupPanel3);
                  // 
                  // buttonX_Send
                  // 
                  InitButton(resources, this.buttonX_Send, "buttonX_Send");
                  this.buttonX_Send.Click += new System.EventHandler(this.buttonX_Send_Click);
                  // 
                  // panelEx_MT0
                  // 
                  resources.ApplyResources(this.panelEx_MT0, "panelEx_MT0");
                  this.panelEx_MT0.Controls.Add(this.labelX1);
                  this.panelEx_MT0.Controls.Add(this.integerInput_PauseInWorking);
                  this.panelEx_MT0.Controls.Add(this.groupPanel6);
                  this.panelEx_MT0.Controls.Add(this.groupPanel5);
                  this.panelEx_MT0.Controls.Add(this.groupPanel4);
                  this.panelEx_MT0.Name = "panelEx_MT0";
                  InitPanelExStyle(this.panelEx_MT0);
                  // 
                  // labelX1
                  // 
                  InitLabel(resources, this.labelX1, "labelX1");
                  // 
                  // integerInput_PauseInWorking
                  // 
                  InitIntegerInput(resources, this.integerInput_PauseInWorking, "integerInput_PauseInWorking");
                  // 
                  // groupPanel6
                  // 
                  resources.ApplyResources(this.groupPanel6, "groupPanel6");
                  this.groupPanel6.Controls.Add(this.checkBoxX_WithDeviceProfile_0);
                  this.groupPanel6.Controls.Add(this.checkBoxX_WithDeviceProfile_1);
                  this.groupPanel6.Controls.Add(this.checkBoxX_WithDeviceProfile_Null);
                  this.groupPanel6.Name = "groupPanel6";
                  InitGroupPanelStyle(this.groupPanel6);
                  // 
                  // checkBoxX_WithDeviceProfile_*
                  // 
                  InitRadioCheckBox(resources, this.checkBoxX_WithDeviceProfile_0, "checkBoxX_WithDeviceProfile_0");
                  InitRadioCheckBox(resources, this.checkBoxX_WithDeviceProfile_1, "checkBoxX_WithDeviceProfile_1");
                  InitRadioCheckBox(resources, this.checkBoxX_WithDeviceProfile_Null, "checkBoxX_WithDeviceProfile_Null");
                  this.checkBoxX_WithDeviceProfile_Null.Checked = true;
                  this.checkBoxX_WithDeviceProfile_Null.CheckState = System.Windows.Forms.CheckState.Checked;
                  this.checkBoxX_WithDeviceProfile_Null.CheckValue = "Y";
                  // 
                  // groupPanel5
                  // 
                  resources.ApplyResources(this.groupPanel5, "groupPanel5");
                  this.groupPanel5.Controls.Add(this.comboBoxEx_DriverOffice);
                  this.groupPanel5.Name = "groupPanel5";
                  InitGroupPanelStyle(this.groupPanel5);
                  // 
                  // comboBoxEx_DriverOffice
                  // 
                  InitComboBox(resources, this.comboBoxEx_DriverOffice, "comboBoxEx_DriverOffice");
                  this.comboBoxEx_DriverOffice.SelectedIndexChanged += new System.EventHandler(this.comboBoxEx_DriverOffice_SelectedIndexChanged);
                  // 
                  // groupPanel4
                  // 
                  resources.ApplyResources(this.groupPanel4, "groupPanel4");
                  this.groupPanel4.Controls.Add(this.checkBoxX_DriverState_3);
                  this.groupPanel4.Controls.Add(this.checkBoxX_DriverState_2);
                  this.groupPanel4.Controls.Add(this.checkBoxX_DriverState_1);
                  this.groupPanel4.Controls.Add(this.checkBoxX_DriverState_0);
                  this.groupPanel4.Name = "groupPanel4";
                  InitGroupPanelStyle(this.groupPanel4);
                  // 
                  // checkBoxX_DriverState_*
                  // 
                  InitRadioCheckBox(resources, this.checkBoxX_DriverState_3, "checkBoxX_DriverState_3");
                  InitRadioCheckBox(resources, this.checkBoxX_DriverState_2, "checkBoxX_DriverState_2");
                  InitRadioCheckBox(resources, this.checkBoxX_DriverState_1, "checkBoxX_DriverState_1");
                  InitRadioCheckBox(resources, this.checkBoxX_DriverState_0, "checkBoxX_DriverState_0");
                  this.checkBoxX_DriverState_0.Checked = true;
                  this.checkBoxX_DriverState_0.CheckState = System.Windows.Forms.CheckState.Checked;
                  this.checkBoxX_DriverState_0.CheckValue = "Y";
                  // 
                  // panelEx_MT1
                  // 
                  resources.ApplyResources(this.panelEx_MT1, "panelEx_MT1");
                  this.panelEx_MT1.Controls.Add(this.groupPanel9);
                  this.panelEx_MT1.Name = "panelEx_MT1";
                  InitPanelExStyle(this.panelEx_MT1);
                  // 
                  // groupPanel9
                  // 
                  resources.ApplyResources(this.groupPanel9, "groupPanel9");
                  this.groupPanel9.Controls.Add(this.checkBoxX_StaffState_2);
                  this.groupPanel9.Controls.Add(this.checkBoxX_StaffState_1);
                  this.groupPanel9.Controls.Add(this.checkBoxX_StaffState_0);
                  this.groupPanel9.Name = "groupPanel9";
                  InitGroupPanelStyle(this.groupPanel9);
                  // 
                  // checkBoxX_StaffState_*
                  // 
                  InitRadioCheckBox(resources, this.checkBoxX_StaffState_2, "checkBoxX_StaffState_2");
                  InitRadioCheckBox(resources, this.checkBoxX_StaffState_1, "checkBoxX_StaffState_1");
                  InitRadioCheckBox(resources, this.checkBoxX_StaffState_0, "checkBoxX_StaffState_0");
                  this.checkBoxX_StaffState_0.Checked = true;
                  this.checkBoxX_StaffState_0.CheckState = System.Windows.Forms.CheckState.Checked;
                  this.checkBoxX_StaffState_0.CheckValue = "Y";
                  // 
                  // panelEx_MT2
                  // 
                  resources.ApplyResources(this.panelEx_MT2, "panelEx_MT2");
                  this.panelEx_MT2.Controls.Add(this.labelX_Period);
                  this.panelEx_MT2.Controls.Add(this.integerInput_Period);
                  this.panelEx_MT2.Controls.Add(this.labelX2);
                  this.panelEx_MT2.Controls.Add(this.integerInput_OrderCount);
                  this.panelEx_MT2.Controls.Add(this.checkBoxX_WithoutContractor);
                  this.panelEx_MT2.Controls.Add(this.groupPanel11);
                  this.panelEx_MT2.Name = "panelEx_MT2";
                  InitPanelExStyle(this.panelEx_MT2);
                  // 
                  // labelX_Period
                  // 
                  InitLabel(resources, this.labelX_Period, "labelX_Period");
                  // 
                  // integerInput_Period
                  // 
                  InitIntegerInput(resources, this.integerInput_Period, "integerInput_Period");
                  this.integerInput_Period.Increment = 30;
                  this.integerInput_Period.Value = 60;
                  // 
                  // labelX2
                  // 
                  InitLabel(resources, this.labelX2, "labelX2");
                  // 
                  // integerInput_OrderCount
                  // 
                  InitIntegerInput(resources, this.integerInput_OrderCount, "integerInput_OrderCount");
                  this.integerInput_OrderCount.Value = 30;
                  this.integerInput_OrderCount.ValueObjectChanged += new System.EventHandler(this.integerInput_OrderCount_ValueObjectChanged);
                  // 
                  // checkBoxX_WithoutContractor
                  // 
                  resources.ApplyResources(this.checkBoxX_WithoutContractor, "checkBoxX_WithoutContractor");
                  this.checkBoxX_WithoutContractor.BackgroundStyle.Class = "";
                  this.checkBoxX_WithoutContractor.Checked = true;
                  this.checkBoxX_WithoutContractor.CheckState = System.Windows.Forms.CheckState.Checked;
                  this.checkBoxX_WithoutContractor.CheckValue = "Y";
                  this.checkBoxX_WithoutContractor.Name = "checkBoxX_WithoutContractor";
                  this.checkBoxX_WithoutContractor.Style = eDotNetBarStyle.StyleManagerControlled;
                  // 
                  // groupPanel11
                  // 
                  resources.ApplyResources(this.groupPanel11, "groupPanel11");
                  this.groupPanel11.Controls.Add(this.comboBoxEx_OfficeCall);
                  this.groupPanel11.Name = "groupPanel11";
                  InitGroupPanelStyle(this.groupPanel11);
                  // 
                  // comboBoxEx_OfficeCall
                  // 
                  InitComboBox(resources, this.comboBoxEx_OfficeCall, "comboBoxEx_OfficeCall");
                  this.comboBoxEx_OfficeCall.SelectedIndexChanged += new System.EventHandler(this.comboBoxEx_OfficeCall_SelectedIndexChanged);
                  // 
                  // panelEx_MT3
                  // 
                  resources.ApplyResources(this.panelEx_MT3, "panelEx_MT3");
                  this.panelEx_MT3.Controls.Add(this.groupPanel_TextMessage);
                  this.panelEx_MT3.Controls.Add(this.groupPanel7);
                  this.panelEx_MT3.Controls.Add(this.groupPanel8);
                  this.panelEx_MT3.Name = "panelEx_MT3";
                  InitPanelExStyle(this.panelEx_MT3);
                  // 
                  // groupPanel_TextMessage
                  // 
                  resources.ApplyResources(this.groupPanel_TextMessage, "groupPanel_TextMessage");
                  this.groupPanel_TextMessage.Controls.Add(this.textBoxX_SMSText);
                  this.groupPanel_TextMessage.Name = "groupPanel_TextMessage";
                  InitGroupPanelStyle(this.groupPanel_TextMessage);
                  // 
                  // textBoxX_SMSText
                  // 
                  InitTextBox(resources, this.textBoxX_SMSText, "textBoxX_SMSText");
                  this.textBoxX_SMSText.ReadOnly = true;
                  // 
                  // groupPanel7
                  // 
                  resources.ApplyResources(this.groupPanel7, "groupPanel7");
                  this.groupPanel7.Controls.Add(this.labelX3);
                  this.groupPanel7.Controls.Add(this.buttonX_CopyLink);
                  this.groupPanel7.Controls.Add(this.textBoxX_Link);
                  this.groupPanel7.Name = "groupPanel7";
                  InitGroupPanelStyle(this.groupPanel7);
                  // 
                  // labelX3
                  // 
                  InitLabel(resources, this.labelX3, "labelX3");
                  this.labelX3.TextAlignment = System.Drawing.StringAlignment.Center;
                  // 
                  // buttonX_CopyLink
                  // 
                  InitButton(resources, this.buttonX_CopyLink, "buttonX_CopyLink");
                  // 
                  // textBoxX_Link
                  // 
                  InitTextBox(resources, this.textBoxX_Link, "textBoxX_Link");
                  this.textBoxX_Link.ReadOnly = true;
                  // 
                  // groupPanel8
                  // 
                  resources.ApplyResources(this.groupPanel8, "groupPanel8");
                  this.groupPanel8.Controls.Add(this.comboBoxEx_LinkOfficeCall);
                  this.groupPanel8.Name = "groupPanel8";
                  InitGroupPanelStyle(this.groupPanel8);
                  // 
                  // comboBoxEx_LinkOfficeCall
                  // 
                  InitComboBox(resources, this.comboBoxEx_LinkOfficeCall, "comboBoxEx_LinkOfficeCall");
                  this.comboBoxEx_LinkOfficeCall.SelectedIndexChanged += new System.EventHandler(this.comboBoxEx_LinkOfficeCall_SelectedIndexChanged);
                  // 
                  // groupPanel12
                  // 
                  resources.ApplyResources(this.groupPanel12, "groupPanel12");
                  this.groupPanel12.Controls.Add(this.comboBoxEx_City);
                  this.groupPanel12.Name = "groupPanel12";
                  InitGroupPanelStyle(this.groupPanel12);
                  // 
                  // comboBoxEx_City
                  // 
                  InitComboBox(resources, this.comboBoxEx_City, "comboBoxEx_City");
                  this.comboBoxEx_City.SelectedIndexChanged += new System.EventHandler(this.comboBoxEx_City_SelectionChangeCommitted);
                  // 
                  // comboBoxEx_Organization
                  // 
                  InitComboBox(resources, this.comboBoxEx_Organization, "comboBoxEx_Organization");
                  this.comboBoxEx_Organization.SelectedIndexChanged += new System.EventHandler(this.comboBoxEx_Org_SelectionChangeCommitted);
                  // 
                  // groupPanel13
                  // 
                  resources.ApplyResources(this.groupPanel13, "groupPanel13");
                  this.groupPanel13.Controls.Add(this.comboBoxEx_Organization);
                  this.groupPanel13.Name = "groupPanel13";
                  InitGroupPanelStyle(this.groupPanel13);
                  // 
                  // groupPanel_SMSSignature
                  // 
                  resources.ApplyResources(this.groupPanel_SMSSignature, "groupPanel_SMSSignature");
                  this.groupPanel_SMSSignature.Controls.Add(this.comboBoxEx_SMSSignature);
                  this.groupPanel_SMSSignature.Name = "groupPanel_SMSSignature";
                  InitGroupPanelStyle(this.groupPanel_SMSSignature);
                  // 
                  // comboBoxEx_SMSSignature
                  // 
                  InitComboBox(resources, this.comboBoxEx_SMSSignature, "comboBoxEx_SMSSignature");
                  this.comboBoxEx_SMSSignature.SelectedIndexChanged += new System.EventHandler(this.comboBoxEx_SMSSignature_SelectedIndexChanged);
                  // 
                  // panelEx_PhonesList
                  // 
                  resources.ApplyResources(this.panelEx_PhonesList, "panelEx_PhonesList");
                  this.panelEx_PhonesList.Controls.Add(this.label_Anchor);
                  this.panelEx_PhonesList.Name = "panelEx_PhonesList";
                  InitGroupPanelStyle(this.panelEx_PhonesList);
                  // 
                  // label_Anchor
                  // 
                  resources.ApplyResources(this.label_Anchor, "label_Anchor");
                  this.label_Anchor.BackColor = System.Drawing.Color.Transparent;
                  this.label_Anchor.Name = "label_Anchor";
                  // 
                  // label_PhoneCount
                  // 
                  resources.ApplyResources(this.label_PhoneCount, "label_PhoneCount");
                  this.label_PhoneCount.BackColor = System.Drawing.Color.Transparent;
                  this.label_PhoneCount.Name = "label_PhoneCount";
                  // 
                  // buttonX_LoadFromFile
                  // 
                  InitButton(resources, this.buttonX_LoadFromFile, "buttonX_LoadFromFile");
                  this.buttonX_LoadFromFile.Click += new System.EventHandler(this.buttonX_LoadFromFile_Click);
                  // 
                  // groupPanel_FromFile
                  // 
                  resources.ApplyResources(this.groupPanel_FromFile, "groupPanel_FromFile");
                  this.groupPanel_FromFile.Controls.Add(this.buttonX_LoadFromFile);
                  this.groupPanel_FromFile.Controls.Add(this.textBoxX_PhoneList);
                  this.groupPanel_FromFile.Controls.Add(this.label_PhoneCount);
                  this.groupPanel_FromFile.Name = "groupPanel_FromFile";
                  InitGroupPanelStyle(this.groupPanel_FromFile);
                  // 
                  // textBoxX_PhoneList
                  // 
                  InitTextBox(resources, this.textBoxX_PhoneList, "textBoxX_PhoneList");
                  this.textBoxX_PhoneList.ReadOnly = true;
                  // 
                  // FormSetDistribution
                  // 
                  resources.ApplyResources(this, "$this");
                  this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                  this.Controls.Add(this.buttonX_Send);
                  this.Controls.Add(this.groupPanel_SMSSignature);
                  this.Controls.Add(this.groupPanel13);
                  this.Controls.Add(this.groupPanel12);
                  this.Controls.Add(this.groupPanel3);
                  this.Controls.Add(this.groupPanel_70);
                  this.Controls.Add(this.groupPanel1);
                  this.Controls.Add(this.panelEx_MT2);
                  this.Controls.Add(this.panelEx_MT1);
                  this.Controls.Add(this.panelEx_MT0);
                  this.Controls.Add(this.groupPanel_FromFile);
                  this.Controls.Add(this.panelEx_PhonesList);
                  this.Controls.Add(this.panelEx_MT3);
                  this.DoubleBuffered = true;
                  this.KeyPreview = true;
                  this.MaximizeBox = false;
                  this.Name = "FormSetDistribution";
                  this.groupPanel1.ResumeLayout(false);
                  this.groupPanel1.PerformLayout();
                  this.groupPanel_70.ResumeLayout(false);
                  this.groupPanel3.ResumeLayout(false);
                  this.panelEx_MT0.ResumeLayout(false);
                  ((System.ComponentModel.ISupportInitialize)(this.integerInput_PauseInWorking)).EndInit();
                  this.groupPanel6.ResumeLayout(false);
                  this.groupPanel6.PerformLayout();
                  this.groupPanel5.ResumeLayout(false);
                  this.groupPanel4.ResumeLayout(false);
                  this.groupPanel4.PerformLayout();
                  this.panelEx_MT1.ResumeLayout(false);
                  this.groupPanel9.ResumeLayout(false);
                  this.groupPanel9.PerformLayout();
                  this.panelEx_MT2.ResumeLayout(false);
                  this.panelEx_MT2.PerformLayout();
                  ((System.ComponentModel.ISupportInitialize)(this.integerInput_Period)).EndInit();
                  ((System.ComponentModel.ISupportInitialize)(this.integerInput_OrderCount)).EndInit();
                  this.groupPanel11.ResumeLayout(false);
                  this.panelEx_MT3.ResumeLayout(false);
                  this.groupPanel_TextMessage.ResumeLayout(false);
                  this.groupPanel7.ResumeLayout(false);
                  this.groupPanel8.ResumeLayout(false);
                  this.groupPanel12.ResumeLayout(false);
                  this.groupPanel13.ResumeLayout(false);
                  this.groupPanel_SMSSignature.ResumeLayout(false);
                  this.panelEx_PhonesList.ResumeLayout(false);
                  this.panelEx_PhonesList.PerformLayout();
                  this.groupPanel_FromFile.ResumeLayout(false);
                  this.ResumeLayout(false);
            }

            #endregion
      }
}

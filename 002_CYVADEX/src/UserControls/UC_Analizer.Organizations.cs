/*
 * Event handlers for the report analyzer's filters, grids and layout. Checking an organization
 * stores it in OrderCountOrganization or CanceledOrderCountOrganization and then rebuilds that
 * report's checkbox panels of services and offices from ListService, ListOffice and
 * ListOrganization. Country and city combo boxes are refilled from ListOrganizationCity, and the
 * offices box is refilled when the organization changes. Resizing the main tab control lays out
 * the grid or inner tab control chosen by the current etMode. Shared grid, keyboard and focus
 * handlers keep a total row on top after sorting, close the main form's docked panels on click,
 * and let Enter move focus forward and start the report.
 */
#region using
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using cyvadex.core.Utils;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using CYVADEX.Forms;

using ListDataGridView = System.Windows.Forms.DataGridView;

using DevComponents.DotNetBar.Controls;

using CYVADEX.ESTControls;


using CYVADEX;
using CYVADEX.App;
using DevComponents.DotNetBar;
#endregion
namespace CYVADEX.UserControls
{
    /// <summary>
    /// Форма отображения отчетов по диапазону данных из базы данных
    /// </summary>
    public partial class UC_Analizer : UserControl
    {
        #region CheckBoxX_Organization_CheckedChanged
        /// <summary>
        /// Выбор компании и отображение дополнительных компонентов управления для выбранной компании
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxX_Organization_CheckedChanged(object sender, EventArgs e)
        {
            // Acts only when a CheckBoxX (exact type, not a subclass) becomes checked and its Tag
            // is exactly an Organization; unchecking leaves the stored organization and all three
            // panels as they were.
            if (sender == null || sender.GetType() != typeof(CheckBoxX) ||
                !((CheckBoxX)sender).Checked ||
                ((CheckBoxX)sender).Tag == null ||
                ((CheckBoxX)sender).Tag.GetType() != typeof(cyvadex.core.Data.Organization))
            {
                return;
            }

            // Stored before the rebuilds because each of the office filters below compares against
            // this field rather than a local.
            OrderCountOrganization = (cyvadex.core.Data.Organization)((CheckBoxX)sender).Tag;

            #region Услуги
            // index counts the checkboxes added to the current panel and drives both vertical
            // position and TabIndex; height_control is the row pitch in pixels. The same locals
            // are reset and reused for each of the three panels.
            int index = 0,
                currentLine = 0,
                wDelta = 0,
                index_X = 0,
                tabIndex = 0,
                height_control = 23;

            wDelta = 160;

            // очистка услуг
            for (int i = groupPanel_Service.Controls.Count - 1; i >= 0; i--)
            {
                // Walks backwards so RemoveAt does not shift controls that are still to be
                // visited; only EST_CheckBox items whose Tag is a Service are removed, so any
                // other child controls of the panel stay.
                Control control = groupPanel_Service.Controls[i];
                if (control.GetType() == typeof(CYVADEX.ESTControls.EST_CheckBox) &&
                    control.Tag != null &&
                    control.Tag.GetType() == typeof(cyvadex.core.Data.Service))
                {
                    groupPanel_Service.Controls.RemoveAt(i);
                }
            }

            // Every known service is a candidate; the nested loops below keep only those listed by
            // some office of the chosen organization.
            List<cyvadex.core.Data.Service> services = ListService.FindAll();

            foreach (Service service in services)
            {
                bool isAllowableServiceBd = false;
                // ListOffice.Get() is enumerated again for each service, so the work grows with
                // the number of services times the number of offices.
                foreach (Office office in ListOffice.Get())
                {
                    // Call offices, offices of other organizations, organizations that fail
                    // IsSupervised and offices with no service dictionary cannot make a service
                    // allowable. Example: a service listed only by a call office of the chosen
                    // organization gets no checkbox.
                    if (office.IsCallOffice ||
                        OrderCountOrganization == null ||
                        OrderCountOrganization.Id != office.OrganizationId ||
                        !ListOrganization.IsSupervised(office.OrganizationId) ||
                        office.AllowableServiceDictionary == null)
                    {
                        continue;
                    }

                    // The dictionary keys are ignored; a ServiceId match in any of its lists is
                    // enough, and the three break checks stop the list, dictionary and office
                    // loops at the first match.
                    foreach (KeyValuePair<string, List<cyvadex.core.Data.OfficeService>> kvp in office.AllowableServiceDictionary)
                    {
                        foreach (cyvadex.core.Data.OfficeService officeService in kvp.Value)
                        {
                            if (officeService.ServiceId == service.Id)
                            {
                                isAllowableServiceBd = true;
                                break;
                            }
                        }

                        if (isAllowableServiceBd)
                        {
                            break;
                        }
                    }
                    if (isAllowableServiceBd)
                    {
                        break;
                    }
                }
                if (isAllowableServiceBd)
                {
                    // index is incremented before use, so the first checkbox gets currentLine 0
                    // and TabIndex 1.
                    index++;
                    currentLine = index - 1;

                    EST_CheckBox control = new EST_CheckBox();
                    control.AutoSize = true;
                    control.BackColor = Color.Transparent;
                    // index_X stays 0, so all checkboxes form one column 23 pixels apart, from
                    // the top of the panel's display area (under its caption). The third one
                    // lands 3 + 23*2 = 49 below it.
                    control.Location = new Point(3 + wDelta * index_X, groupPanel_Service.DisplayRectangle.Y + 3 + height_control * currentLine);
                    // The Name carries the service Id, and Tag holds the Service object itself,
                    // which is what the removal loop above matches on the next rebuild.
                    control.Name = "esT_CheckBox_Service_" + service.Id;
                    control.TabIndex = index;
                    control.Text = service.Name;
                    control.UseVisualStyleBackColor = true;
                    control.Tag = service;
                    groupPanel_Service.Controls.Add(control);
                }
            }
            // Panel height is the display area's top plus 19 plus 23 per checkbox, with a
            // minimum of 157. The service panel has no upper cap or
            // scrolling, unlike the office panels.
            if (groupPanel_Service.DisplayRectangle.Y + 19 + height_control * index > 157)
            {
                // Example: with a display-area top of 20 and 8 services, 20 + 19 + 184 = 223 is
                // used; with 5 services the sum is 154, so the 157 floor applies.
                groupPanel_Service.Size = new Size(groupPanel_Service.Size.Width, groupPanel_Service.DisplayRectangle.Y + 19 + height_control * index);
            }
            else
            {
                groupPanel_Service.Size = new Size(groupPanel_Service.Size.Width, 157);
            }

            #endregion

            #region Отдел
            // The call offices panel restarts the counters, so its checkboxes begin again at the
            // top row with TabIndex 1.
            index = 0;
            currentLine = 0;
            wDelta = 0;
            index_X = 0;
            tabIndex = 0;
            height_control = 23;

            wDelta = 160;

            // очистка отделов
            for (int i = groupPanel_OfficeCall.Controls.Count - 1; i >= 0; i--)
            {
                // Only EST_CheckBox children whose Tag is exactly an Office are removed; other
                // children of the panel stay.
                Control control = groupPanel_OfficeCall.Controls[i];
                if (control.GetType() == typeof(CYVADEX.ESTControls.EST_CheckBox) &&
                    control.Tag != null &&
                    control.Tag.GetType() == typeof(Office))
                {
                    groupPanel_OfficeCall.Controls.RemoveAt(i);
                }
            }
            foreach (Office office in ListOffice.Get())
            {
                // Unlike the service filter, no AllowableServiceDictionary is needed: every call
                // office of the chosen organization, if that organization passes IsSupervised,
                // gets a checkbox.
                if (office.IsCallOffice &&
                    OrderCountOrganization != null &&
                    OrderCountOrganization.Id == office.OrganizationId &&
                    ListOrganization.IsSupervised(office.OrganizationId))
                {
                    index++;
                    currentLine = index - 1;

                    EST_CheckBox control = new EST_CheckBox();
                    control.AutoSize = true;
                    control.BackColor = Color.Transparent;
                    control.Location = new Point(3 + wDelta * index_X, groupPanel_OfficeCall.DisplayRectangle.Y + 3 + height_control * currentLine);
                    control.Name = "esT_CheckBox_OfficeCall_" + office.Id;
                    control.TabIndex = index;
                    control.Text = office.Name;
                    control.UseVisualStyleBackColor = true;
                    control.Tag = office;
                    groupPanel_OfficeCall.Controls.Add(control);
                }
            }
            if (groupPanel_OfficeCall.DisplayRectangle.Y + 19 + height_control * index > 157)
            {
                groupPanel_OfficeCall.Size = new Size(groupPanel_OfficeCall.Size.Width, groupPanel_OfficeCall.DisplayRectangle.Y + 19 + height_control * index);
            }
            else
            {
                groupPanel_OfficeCall.Size = new Size(groupPanel_OfficeCall.Size.Width, 157);
            }

            // Caps the panel at 400 pixels and turns on scrolling so rows past the cap stay
            // reachable. Example: with a display-area top of 20 and 20 call offices the computed
            // height is 20 + 19 + 460 = 499, so it becomes 400 with scrolling; a later, shorter
            // rebuild switches AutoScroll off again.
            if (groupPanel_OfficeCall.Height > 400)
            {
                groupPanel_OfficeCall.Height = 400;
                groupPanel_OfficeCall.AutoScroll = true;
            }
            else
            {
                groupPanel_OfficeCall.AutoScroll = false;
            }
            // Requests a repaint after the size and scroll changes.
            groupPanel_OfficeCall.Invalidate();
            #endregion

            #region Физ.  офисы

            // Third panel: offices that are not call offices, with the same counters, removal
            // rule, sizing and 400-pixel cap as the call offices panel.
            index = 0;
            currentLine = 0;
            wDelta = 0;
            index_X = 0;
            tabIndex = 0;
            height_control = 23;

            wDelta = 160;

            // очистка Расчетных Офисов
            for (int i = groupPanel_Office.Controls.Count - 1; i >= 0; i--)
            {
                Control control = groupPanel_Office.Controls[i];
                if (control.GetType() == typeof(CYVADEX.ESTControls.EST_CheckBox) &&
                    control.Tag != null &&
                    control.Tag.GetType() == typeof(Office))
                {
                    groupPanel_Office.Controls.RemoveAt(i);
                }
            }

            foreach (Office office in ListOffice.Get())
            {
                // The complement of the call offices test, so each office of the chosen,
                // supervised organization lands in exactly one of the two office panels.
                if (office.IsCallOffice == false &&
                    OrderCountOrganization != null &&
                    OrderCountOrganization.Id == office.OrganizationId &&
                    ListOrganization.IsSupervised(office.OrganizationId))
                {
                    index++;
                    currentLine = index - 1;

                    EST_CheckBox control = new EST_CheckBox();
                    control.AutoSize = true;
                    control.BackColor = Color.Transparent;
                    control.Location = new Point(3 + wDelta * index_X, groupPanel_Office.DisplayRectangle.Y + 3 + height_control * currentLine);
                    control.Name = "esT_CheckBox_Office_" + office.Id;
                    control.TabIndex = index;
                    control.Text = office.Name;
                    control.UseVisualStyleBackColor = true;
                    control.Tag = office;
                    groupPanel_Office.Controls.Add(control);
                }
            }

            // The physical offices panel is enabled here once an organization is chosen; the other
            // two panels have no such step.
            groupPanel_Office.Enabled = true;
            if (groupPanel_Office.DisplayRectangle.Y + 19 + height_control * index > 157)
            {
                groupPanel_Office.Size = new Size(groupPanel_Office.Size.Width, groupPanel_Office.DisplayRectangle.Y + 19 + height_control * index);
            }
            else
            {
                groupPanel_Office.Size = new Size(groupPanel_Office.Size.Width, 157);
            }

            if (groupPanel_Office.Height > 400)
            {
                groupPanel_Office.Height = 400;
                groupPanel_Office.AutoScroll = true;
            }
            else
            {
                groupPanel_Office.AutoScroll = false;
            }
            groupPanel_Office.Invalidate();

            #endregion
        }

        /// <summary>
        /// Same rebuild as the handler above for the canceled-order report: it stores
        /// CanceledOrderCountOrganization and fills only that report's service and call offices
        /// panels, with no physical offices panel.
        /// </summary>
        private void checkBoxX_CanceledOrderCount_Organization_CheckedChanged(object sender, EventArgs e)
        {
            if (sender == null || sender.GetType() != typeof(CheckBoxX) ||
                !((CheckBoxX)sender).Checked ||
                ((CheckBoxX)sender).Tag == null ||
                ((CheckBoxX)sender).Tag.GetType() != typeof(cyvadex.core.Data.Organization))
            {
                return;
            }

            // Each filter in this handler reads this field, so it has to be set before the
            // rebuilds.
            CanceledOrderCountOrganization = (cyvadex.core.Data.Organization)((CheckBoxX)sender).Tag;

            #region Услуги
            int index = 0,
                currentLine = 0,
                wDelta = 0,
                index_X = 0,
                tabIndex = 0,
                height_control = 23;

            wDelta = 160;

            // очистка услуг
            for (int i = groupPanel_CanceledOrderCount_Service.Controls.Count - 1; i >= 0; i--)
            {
                Control control = groupPanel_CanceledOrderCount_Service.Controls[i];
                if (control.GetType() == typeof(CYVADEX.ESTControls.EST_CheckBox) &&
                    control.Tag != null &&
                    control.Tag.GetType() == typeof(cyvadex.core.Data.Service))
                {
                    groupPanel_CanceledOrderCount_Service.Controls.RemoveAt(i);
                }
            }

            List<cyvadex.core.Data.Service> services = ListService.FindAll();

            foreach (Service service in services)
            {
                bool isAllowableServiceBd = false;
                foreach (Office office in ListOffice.Get())
                {
                    if (office.IsCallOffice ||
                        CanceledOrderCountOrganization == null ||
                        CanceledOrderCountOrganization.Id != office.OrganizationId ||
                        !ListOrganization.IsSupervised(office.OrganizationId) ||
                        office.AllowableServiceDictionary == null)
                    {
                        continue;
                    }

                    foreach (KeyValuePair<string, List<cyvadex.core.Data.OfficeService>> kvp in office.AllowableServiceDictionary)
                    {
                        foreach (cyvadex.core.Data.OfficeService officeService in kvp.Value)
                        {
                            if (officeService.ServiceId == service.Id)
                            {
                                isAllowableServiceBd = true;
                                break;
                            }
                        }

                        if (isAllowableServiceBd)
                        {
                            break;
                        }
                    }
                    if (isAllowableServiceBd)
                    {
                        break;
                    }
                }
                if (isAllowableServiceBd)
                {
                    index++;
                    currentLine = index - 1;

                    EST_CheckBox control = new EST_CheckBox();
                    control.AutoSize = true;
                    control.BackColor = Color.Transparent;
                    // Positions here start 3 pixels from the panel's own origin rather than from
                    // DisplayRectangle.Y as in the handler above.
                    control.Location = new Point(3 + wDelta * index_X, 3 + height_control * currentLine);
                    control.Name = "esT_CheckBox_CanceledOrderCount_Service_" + service.Id;
                    control.TabIndex = index;
                    control.Text = service.Name;
                    control.UseVisualStyleBackColor = true;
                    control.Tag = service;
                    groupPanel_CanceledOrderCount_Service.Controls.Add(control);
                }
            }
            // Height is 19 plus 23 per checkbox with a floor of 157 and no cap. Example: 6
            // services give 19 + 138 = 157, which is not above 157, so the floor applies; 7 give
            // 180.
            if (19 + height_control * index > 157)
            {
                groupPanel_CanceledOrderCount_Service.Size = new Size(groupPanel_CanceledOrderCount_Service.Size.Width, 19 + height_control * index);
            }
            else
            {
                groupPanel_CanceledOrderCount_Service.Size = new Size(groupPanel_CanceledOrderCount_Service.Size.Width, 157);
            }

            #endregion

            #region Отдел
            index = 0;
            currentLine = 0;
            wDelta = 0;
            index_X = 0;
            tabIndex = 0;
            height_control = 23;

            wDelta = 160;

            // очистка отделов
            for (int i = groupPanel_CanceledOrderCount_OfficeCall.Controls.Count - 1; i >= 0; i--)
            {
                Control control = groupPanel_CanceledOrderCount_OfficeCall.Controls[i];
                if (control.GetType() == typeof(CYVADEX.ESTControls.EST_CheckBox) &&
                    control.Tag != null &&
                    control.Tag.GetType() == typeof(Office))
                {
                    groupPanel_CanceledOrderCount_OfficeCall.Controls.RemoveAt(i);
                }
            }
            foreach (Office office in ListOffice.Get())
            {
                // Call offices of the chosen organization, if it passes IsSupervised, each tagged
                // with its Office so the removal loop finds it next time.
                if (office.IsCallOffice &&
                    CanceledOrderCountOrganization != null &&
                    CanceledOrderCountOrganization.Id == office.OrganizationId &&
                    ListOrganization.IsSupervised(office.OrganizationId))
                {
                    index++;
                    currentLine = index - 1;

                    EST_CheckBox control = new EST_CheckBox();
                    control.AutoSize = true;
                    control.BackColor = Color.Transparent;
                    control.Location = new Point(3 + wDelta * index_X, 3 + height_control * currentLine);
                    control.Name = "esT_CheckBox_CanceledOrderCount_OfficeCall_" + office.Id;
                    control.TabIndex = index;
                    control.Text = office.Name;
                    control.UseVisualStyleBackColor = true;
                    control.Tag = office;
                    groupPanel_CanceledOrderCount_OfficeCall.Controls.Add(control);
                }
            }
            if (19 + height_control * index > 157)
            {
                groupPanel_CanceledOrderCount_OfficeCall.Size = new Size(groupPanel_CanceledOrderCount_OfficeCall.Size.Width, 19 + height_control * index);
            }
            else
            {
                groupPanel_CanceledOrderCount_OfficeCall.Size = new Size(groupPanel_CanceledOrderCount_OfficeCall.Size.Width, 157);
            }

            // Same 400-pixel cap and scrolling switch as the call offices panel of the order-count
            // report.
            if (groupPanel_CanceledOrderCount_OfficeCall.Height > 400)
            {
                groupPanel_CanceledOrderCount_OfficeCall.Height = 400;
                groupPanel_CanceledOrderCount_OfficeCall.AutoScroll = true;
            }
            else
            {
                groupPanel_CanceledOrderCount_OfficeCall.AutoScroll = false;
            }
            groupPanel_CanceledOrderCount_OfficeCall.Invalidate();
            #endregion

        }
        #endregion

        #region Заполнение 
        /// <summary>
        /// Возвращает индек таба по его Tag
        /// </summary>
        /// <param name="_etMode"></param>
        /// <returns></returns>
        private int GetTabIndex( _ET_AnalizerMode _etMode)
        {
            // Linear search over tabControl1 pages for the first whose Tag equals the requested
            // mode; pages with a null Tag are skipped. When no page matches it returns 0, the same
            // value as a match on the first page, so callers cannot tell the two apart.
            int tabIndex = 0;
            for (int i = 0; i < tabControl1.TabPages.Count; i++ )
            {
                // A non-null Tag has to hold a boxed mode value for this unboxing cast to succeed.
                if(tabControl1.TabPages[i].Tag != null &&
                    (_ET_AnalizerMode)tabControl1.TabPages[i].Tag == _etMode)
                {
                    tabIndex = i;
                    break;
                }
            }

            return tabIndex;
        }

        #endregion

        #region Контроллы
        /// <summary>
        /// Вызывает клик по кнопке Сформировать для соответствующего db 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _onControlKeyDown(object sender, KeyEventArgs e)
        {
            // Enter on anything but a plain Button (exact type) acts like Tab: focus moves to the
            // next tab stop, or the previous one with Shift, descending into containers and
            // wrapping at the end.
            if (e.KeyCode == Keys.Return && 
                ActiveControl.GetType() != typeof(System.Windows.Forms.Button))
            {
            	SelectNextControl(ActiveControl, !e.Shift, true, true, true);
                // Handled keeps Enter from also being processed as a normal key press.
                e.Handled = true;

                // ActiveControl is read after the move, so landing on button_Make by Enter builds
                // the report at once; Enter pressed on a Button is left unhandled here.
                if(ActiveControl == button_Make)
                {
                    button_Make_Click(sender, EventArgs.Empty);
                }
            }
        }
        #endregion

        #region _dGV
        private void dGV_MouseDown(object sender, MouseEventArgs e)
        {
            // Exact type test: a form derived from FMain counts as no main form.
            FMain f = TopLevelControl != null && TopLevelControl.GetType() == typeof(FMain)? (FMain)TopLevelControl : null;
            if(f != null)
            {
                // Clicking a grid closes the right and left docked panels of the main form, if they
                // are visible. Both are cast to UC_UserControlPW. Nothing happens when the control
                // is hosted outside FMain.
                UC_UserControlPW _UserControlPW = (UC_UserControlPW)f.oDockManager.Get(ET_Align.Right);
                if (_UserControlPW.Visible)
                {
                    _UserControlPW._Close(sender, e);
                }
                
                _UserControlPW = (UC_UserControlPW)f.oDockManager.Get(ET_Align.Left);
                if (_UserControlPW.Visible)
                {
                    _UserControlPW._Close(sender, e);
                }
            }
        }

        private void dGV_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Only moving a frozen column triggers dGV_MoveColumnDivider; the sender is cast to
            // DataGridView, which throws for any other sender type.
            if(sender != null && e.Column.Frozen)
            {
                dGV_MoveColumnDivider((ListDataGridView)sender);
            }
        }

        #region cbOrganization_SelectionChangeCommitted_ToRefreshCountry
        /// <summary>
        /// Обновление списка стран
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbOrganization_SelectionChangeCommitted_ToRefreshCountry(object sender, EventArgs e)
        {
            // Any exception is logged, and cbCountry is left in whatever state it had reached.
            try
            {
                //Список стран
                cbCountry.Items.Clear();

                // cbCountry is cleared before the organization is read, so a selection that is not
                // an Organization leaves the country list empty.
                Organization org = comboBox_Organization.SelectedItem as Organization;

                // обновить список стран
                if (org == null)
                {
                    return;
                }
  
                List<Country> countrys = new List<Country>();
                
                // Collects each country of the organization's cities once, in first-seen order;
                // Contains relies on Country's equality. Example: cities in countries A, B, A give
                // the list A, B.
                foreach (City city_to in ListOrganizationCity.GetCityOrg(org.Id))
                {
                    Country country_to = city_to.Country;
                    if (!countrys.Contains(country_to))
                    {
                        countrys.Add(country_to);
                    }
                }

                foreach ( Country country in countrys )
                {
                    cbCountry.Items.Add(country);
                }

                // With no cities the list is empty and SelectedIndex 0 throws, which the catch
                // logs; otherwise the first country is preselected and the box is enabled only
                // when there is more than one country.
                cbCountry.SelectedIndex = 0;
                cbCountry.Enabled = cbCountry.Items.Count > 1? true: false;
            }
            catch (Exception ex)
            {
                string strExMessage = "<ucAnalizer::cbOrganization_SelectionChangeCommitted_ToRefreshAllowableCity> " + ex.Message;
                Global.Logger.MessageError(strExMessage);
            }
        }
        #endregion

        private void DataGridView_Sorted(Object sender, EventArgs e)
        {
            try
            {
                // Runs after a grid sort and moves the row tagged as the total back to the top.
                var dGV = sender as ListDataGridView;
                if(dGV == null)
                {
                    return;
                }

                DataGridViewRow row_Total = null;

                foreach (DataGridViewRow row in dGV.Rows)
                {
                    // == on object is a reference comparison, so only a row whose Tag is that same
                    // string instance counts; the first such row is taken.
                    if(row.Tag == (object)LocalizationStrings.CommonStrings.TOTAL)
                    {
                        row_Total = row;
                        break;
                    }
                }

                // Remove followed by Insert at 0 moves the row to the top; its Frozen flag is set
                // during the move and cleared afterwards.
                if(row_Total != null)
                {
                    row_Total.Frozen = true;

                    dGV.Rows.Remove(row_Total);
                    dGV.Rows.Insert(0, row_Total);

                    row_Total.Frozen = false;
                }
            }
            catch (Exception ex)
            {
                // Failures here are logged and not rethrown, so a sort is never interrupted by
                // this handler.
                Global.Logger.MessageException(EnumLogType.Error, ex);
            }
        }

        #region события одного контрола для всех котроллов внутри UserControl
        private void _onControlEnter(object sender, EventArgs e)
        {
            // Passes the control that gained focus; the Leave handler passes null, so
            // setBorderPanel receives one control or none.
            _T_BorderPanel.setBorderPanel(sender);
        }
        #endregion
        #region события одного контрола для всех котроллов внутри UserControl
        private void _onControlLeave(object sender, EventArgs e)
        {
            _T_BorderPanel.setBorderPanel(null);
        }
        #endregion
        #endregion

        #region comboBox_Driver_Format
        /// <summary>
        /// Форматирование водителей для отображения в combobox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_Driver_Format(object sender, ListControlConvertEventArgs e)
        {
            // Only Staff items flagged IsDriver get custom text, callsign then full name separated
            // by a space; other items keep the text the combo box would show without this handler.
            if(e.ListItem != null && e.ListItem.GetType() == typeof(Staff) && ((Staff)e.ListItem).IsDriver)
            {
               e.Value = ((Staff)e.ListItem).prpCallsignNameFull + " " + ((Staff)e.ListItem).prpFullName;
            }
        }
        #endregion

        #region tabControl1_SizeChanged
        private void tabControl1_SizeChanged(object sender, EventArgs e)
        {
            // Layout depends on etMode and the selected tab's size; without a selected tab there
            // is nothing to measure, so the method returns.
            _ET_AnalizerMode etMode = this.etMode;
            if(tabControl1.SelectedTab == null)
            {
                return;
            }

            ListDataGridView gV = null;
            switch(etMode)
            {
                case _ET_AnalizerMode.ReportPartnerProgram:
                    // These two grids sit at (10, 70) with a 16 by 70 pixel margin and skip the
                    // shared layout below, because gV stays null for them.
                    dGV_ReportPartnerProgram.Size = new Size(tabControl1.SelectedTab.Width - 16, tabControl1.SelectedTab.Height - 70);
                    dGV_ReportPartnerProgram.Location = new Point(10, 70);
                    break;
                case _ET_AnalizerMode.TopActivityClient:
                    dGV_TopActivityClient.Size = new Size(tabControl1.SelectedTab.Width - 16, tabControl1.SelectedTab.Height - 70);
                    dGV_TopActivityClient.Location = new Point(10, 70);
                    break;
                case _ET_AnalizerMode.DriverOrderCount:
					gV = dGV_DriverOrderCount;
                    break;
                case _ET_AnalizerMode.DriverOrder:
					gV = dGV_DriverOrder;
                    break;
                case _ET_AnalizerMode.OrgSellOrderCount:
					gV = dGV_OrgSellOrderCount;
                    break;
                case _ET_AnalizerMode.OrgBuyOrderCount:
					gV = dGV_OrgBuyOrderCount;
                    break;
                case _ET_AnalizerMode.OrgSellOrder:
					gV = dGV_OrgSellOrder;
                    break;
                case _ET_AnalizerMode.OrgBuyOrder:
					gV = dGV_OrgBuyOrder;
                    break;
                case _ET_AnalizerMode.OrgBuyUnsetDriver:
					gV = dGV_OrgBuyUnsetDriver;
                    break;
                case _ET_AnalizerMode.OrgBuyCancelOrder:
					gV = dGV_OrgBuyCancelOrder;
                    break;
                case _ET_AnalizerMode.DispatcherAction:
					gV = dGV_DispatcherAction;
                    break;
                case _ET_AnalizerMode.DriverBarterOrderCount:
					gV = dGV_DriverBarterOrderCount;
                    break;
                case _ET_AnalizerMode.DriverBarterOrder:
					gV = dGV_DriverBarterOrder;
                    break;
                case _ET_AnalizerMode.ContractorOrderCount:
					gV = dGV_ContractorOrderCount;
                    break;
                case _ET_AnalizerMode.ContractorOrder:
					gV = dGV_ContractorOrder;
                    break;
                case _ET_AnalizerMode.OrgMultiCashPayStaff:
					gV = dGV_OrgMultiCashPayStaff;
                    break;
                case _ET_AnalizerMode.OrgMultiCashPay:
					gV = dGV_OrgMultiCashPay;
                    break;
                // For modes with an inner tab control, gV is still set here, but the second switch
                // returns before gV is used.
                case _ET_AnalizerMode.OrderCount:
					gV = dGV_OrderCount;
                    break;
                case _ET_AnalizerMode.CanceledOrderCount:
					gV = dGV_CanceledOrderCount;
                    break;
                case _ET_AnalizerMode.SMSReaction:
					gV = dGV_SMSReaction;
                    break;
                case _ET_AnalizerMode.CountActiveDriver:
					gV = dGV_CountActiveDriver;
                    break;
                case _ET_AnalizerMode.InexPayCount:
					gV = dGV_InexPayCount;
                    break;
                case _ET_AnalizerMode.DriverCar:
					gV = dGV_DriverCar;
                    break;
                case _ET_AnalizerMode.InterParamValues:
					gV = dGV_InterParamValues;
                    break;               
                case _ET_AnalizerMode.Driver:
					gV = dGV_Driver;
                    break;
                case _ET_AnalizerMode.DialPrefix:
                    gV = dGV_DialPrefix;
                    break;
                case _ET_AnalizerMode.StaffPeriodPayment:
					gV = dGV_StaffPeriodPayment;
                    break;
                case _ET_AnalizerMode.StaffRent:
					gV = dGV_StaffRent;
                    break;
                case _ET_AnalizerMode.CallStat:
					gV = dGV_CallStat;
                    break;
                case _ET_AnalizerMode.StaffPaying:
                    gV = dGV_StaffPaying;
                    break;
                case _ET_AnalizerMode.AutoassignOffers:
                    gV = dGV_AutosetDriversCount;
                    break;
                case _ET_AnalizerMode.AutoassignOffersByOrganization:
                    gV = dGV_AutosetDriversByOrg;
                    break;
                case _ET_AnalizerMode.AutoassignOffersByDriver:
                    gV = dGV_AutosetDriversByDriver;
                    break;
            }

            // Modes with their own inner tab control resize that control to fill the tab below a
            // 33-pixel top band and return, so gV is not resized for them.
            switch (etMode)
            {
                case _ET_AnalizerMode.OrderCount:
                    tabControlOrderCount.Size = new Size(tabControl1.SelectedTab.Width - 6, tabControl1.SelectedTab.Height - 36);
                    tabControlOrderCount.Location = new Point(3, 33);
                    return;
                case _ET_AnalizerMode.CanceledOrderCount:
                    tabControlCanceledOrdedCount.Size = new Size(tabControl1.SelectedTab.Width - 6, tabControl1.SelectedTab.Height - 36);
                    tabControlCanceledOrdedCount.Location = new Point(3, 33);
                    return;
                case _ET_AnalizerMode.InexPayCount:
                    tabControlInexPayCount.Size = new Size(tabControl1.SelectedTab.Width - 6, tabControl1.SelectedTab.Height - 36);
                    tabControlInexPayCount.Location = new Point(3, 33);
                    return;

                case _ET_AnalizerMode.SMSReaction:
                    tabControl_SMSReaction.Size = new Size(tabControl1.SelectedTab.Width - 6, tabControl1.SelectedTab.Height - 36);
                    tabControl_SMSReaction.Location = new Point(3, 33);
                    return;

                case _ET_AnalizerMode.CountActiveDriver:
                    tabControl_CountActiveDriver.Size = new Size(tabControl1.SelectedTab.Width - 6, tabControl1.SelectedTab.Height - 36);
                    tabControl_CountActiveDriver.Location = new Point(3, 33);
                    return;

                case _ET_AnalizerMode.AutoassignOffers:
                    tabControlAutosetDriversCount.Size = new Size(tabControl1.SelectedTab.Width - 6, tabControl1.SelectedTab.Height - 36);
                    tabControlAutosetDriversCount.Location = new Point(3, 33);
                    return;
                default:
                    break;
            }

            // A mode matched by neither switch leaves gV null, and nothing more is laid out.
            if (gV != null)
            {
                // && binds tighter than ||, so the grid starts at y = 33 when (a multi-cash mode,
                // or IsSupervised("") returning false) holds and the mode is neither
                // DriverOrderCount nor AutoassignOffersByDriver, or when the mode is
                // InterParamValues, Driver, DialPrefix or StaffRent. Every other mode starts at y
                // = 59, leaving 26 more pixels above the grid.
                if ((etMode == _ET_AnalizerMode.OrgMultiCashPay || etMode == _ET_AnalizerMode.OrgMultiCashPayStaff ||
                    !ListOrganization.IsSupervised("")) &&
                    etMode != _ET_AnalizerMode.DriverOrderCount && etMode != _ET_AnalizerMode.AutoassignOffersByDriver ||
                    etMode == _ET_AnalizerMode.InterParamValues || etMode == _ET_AnalizerMode.Driver || etMode == _ET_AnalizerMode.DialPrefix || etMode == _ET_AnalizerMode.StaffRent)
                {
                    gV.Size = new Size(tabControl1.SelectedTab.Width - 6, tabControl1.SelectedTab.Height - 36);
                    gV.Location = new Point(3, 33);
                }
                else
                {
                    // Example: on an 800 by 600 tab, DriverOrderCount gives a 794 by 538 grid at
                    // (3, 59), while Driver gives 794 by 564 at (3, 33).
                    gV.Size = new Size(tabControl1.SelectedTab.Width - 6, tabControl1.SelectedTab.Height - 62);
                    gV.Location = new Point(3, 59);
                }
            }
        }
        #endregion

        private void cbOrganization_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The first entry resets the office box to its first item and disables it; if no
            // office is selected, the method returns without touching it.
            if (cbOrganization.SelectedIndex == 0)
            {
                if (cbOffices.SelectedIndex == -1)
                {
                    return;
                }

                cbOffices.SelectedIndex = 0;
                cbOffices.Enabled = false;
                return;
            }

            // Any other organization clears the office list and refills it for the current mode
            // through InitComboBoxesWithOfficesForTop.
            cbOffices.Items.Clear();
            InitComboBoxesWithOfficesForTop(etMode);
        }

        /// <summary>
        /// Заполнение списков стран и городов по Tag комбобокса
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cb_ParentChanged(object sender, EventArgs e)
        {
            try
            {
                // Shared by the country and city combo boxes: the Tag string picks which list to
                // build, and a combo box with no parent is skipped.
                ComboBox comboBox = sender as ComboBox;
                if (comboBox == null || comboBox.Parent == null)
                {
                    return;
                }

                // A null Tag throws here and an unknown Tag throws below; both land in the catch,
                // which only logs.
                string tag = comboBox.Tag.ToString();
                switch (tag)
                {
                    case "Country":
                        comboBox.Items.Clear();
                        // Countries are the keys of the working-cities dictionary, in its
                        // enumeration order.
                        foreach (KeyValuePair<Country, List<City>> kvp in ListOrganizationCity.GetWorkingCities())
                        {
                            comboBox.Items.Add(kvp.Key);
                        }

                        // With a single country, its label and box are hidden and the city label
                        // and box move left into their place.
                        if (comboBox.Items.Count == 1)
                        {
                            labelCountry.Visible = false;
                            cbCountryTradeParams.Visible = false;
                            labelCity.Left = labelCountry.Left;
                            cbCityTradeParams.Left = cbCountryTradeParams.Left;
                        }
                        break;
                    case "City":
                        comboBox.Items.Clear();
                        // A selected "Все" entry is a string, so the as cast gives null and the
                        // city list holds only "Все".
                        Country country = cbCountryTradeParams.SelectedItem as Country;
                        if (country == null)
                        {
                            comboBox.Items.Add("Все");
                            break;
                        }

                        List<City> cities = null;
                        // A country missing from the dictionary adds no cities, which leads to the
                        // lone "Все" entry below.
                        if (ListOrganizationCity.GetWorkingCities().TryGetValue(country, out cities))
                        {
                            foreach (City city in cities)
                            {
                                comboBox.Items.Add(city);
                            }
                        }

                        if (comboBox.Items.Count == 0)
                        {
                            comboBox.Items.Add("Все");
                        }
                        break;
                    default:
                        throw new Exception("Неизвестный Tag:'" + tag + "'");
                }

                // "Все" is prepended only when there are at least two real entries. Example: 3
                // cities give 4 entries with "Все" selected and the box enabled; one city gives
                // that city selected and the box disabled.
                if (comboBox.Items.Count > 1)
                {
                    comboBox.Items.Insert(0, "Все");
                }

                // An empty country list leaves nothing selected; every other list gets its first
                // entry selected.
                comboBox.SelectedIndex = comboBox.Items.Count > 0 ? 0 : -1;
                comboBox.Enabled = comboBox.Items.Count > 1;
            }
            catch (Exception ex)
            {
                Global.Logger.MessageException(EnumLogType.Error, ex);
            }
        }

        private void cbCountryTradeParams_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Rebuilds the city list for the newly committed country by passing the city box to
            // the shared filler; that filler never reads the null EventArgs.
            cb_ParentChanged(cbCityTradeParams, null);
        }
    }
}

/*
 * Manages the address part of the order-taking panel: clearing its inputs, loading an existing
 * order's pickup and destination addresses for editing, and building or removing rows of extra
 * destination addresses at run time. Each extra row is one entry in listAddressTo, an
 * EST_ObjectTag whose Tag1 is the OrderAddress, Tag2 holds the street box, house box, "+" and "-"
 * buttons, Tag3 holds the number label, hint label, house label and warning picture, and Tag4
 * holds the intercity checkbox. stOrder.OrderAddressList is kept in step with listAddressTo:
 * buttonMoreAddressTo_Click adds the model address and then calls InsertAddressTo, and
 * RemoveAddresTo removes both. Only the newest row has enabled "+" and "-" buttons, and
 * buttonMoreAddressTo does that job while there are no rows. init_EditOrder must set stOrder
 * before it calls Init_AddressTo, because Init_AddressTo reads stOrder as well as its argument.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CYVADEX.App;
using CYVADEX.UserControls;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Utils;
using Storages = cyvadex.core.Storages;

namespace CYVADEX.UserControls
{
    /// <summary>
    /// Панель создания/редактирования заказа
    /// </summary>
    public partial class UCOrderTake : UserControl
    {
        /// <summary>
        /// Очистить все
        /// </summary>
        private void Clear()
        {
            // Empties the pickup, info, idle-time, balance and contractor-card fields before their
            // colours and labels are reset below.
            EST_tB_AdditionalPhone.Clear();
            EST_CB_Street.Clear();
            EST_CB_House.Clear();
            EST_tB_Flat.Clear();
            EST_tB_Porch.Clear();
            EST_tB_AddressInfo.Clear();
            EST_tB_Info.Clear();
            EST_tB_IdleTime.Clear();
            est_tb_ClientBalanceWithOrder.Clear();
            EST_tb_ContractorCard.Clear();

            // The pickup hint is filled again only by init_EditOrder, from the pickup address
            // type.
            label_HintFrom.Text = "";

            // Removes every extra destination row and empties the fixed destination boxes.
            // RemoveAddresTo may also trim stOrder.OrderAddressList if it still matches the row
            // count.
            ClearAddressTo();

            // Sets the backgrounds back to white, so no highlighting from the previous order
            // carries over to a new one.
            EST_tB_AdditionalPhone.BackColor = Color.White;
            EST_CB_Street.BackColor = Color.White;
            EST_CB_House.BackColor = Color.White;

            // init_EditOrder switches this label to private house, cottage or hostel by building
            // type, so it is returned to the default house caption here.
            label_House.Text = LocalizationStrings.CommonStrings.HOUSE;
            label_House.ForeColor = Color.Black;
            label_Flat.BackColor = Color.Transparent;
            EST_tB_Flat.BackColor = Color.White;
            EST_tB_Porch.BackColor = Color.White;
            EST_tB_AddressInfo.BackColor = Color.White;
            EST_tB_Info.BackColor = Color.White;

            EST_CB_Street_to.BackColor = Color.White;
            EST_CB_House_to.BackColor = Color.White;

            // DateTime.MinValue is the value used here for an empty advance time.
            est_AdvanceTime.Value = DateTime.MinValue;
            EST_tB_IdleTime.BackColor = Color.White;
            est_tb_ClientBalanceWithOrder.BackColor = Color.White;
            bralaFen_ServiceLevel.BackColor = Color.White;
            EST_TB_AdditionalService.BackColor = Color.White;
            EST_tb_ContractorCard.BackColor = Color.White;

            // The idle-time panel is always shown as the opposite of the advance checkbox, so
            // after unchecking it becomes visible.
            chB_Advance.Checked = false;
            panel_IdleTime.Visible = !chB_Advance.Checked;
            chB_Advance.BackColor = Color.Transparent;

            estTB_TimeHint.Text = "";
            // The hint's Tag holds a TimeSpan, which is reset to zero together with the text.
            estTB_TimeHint.Tag = TimeSpan.Zero;
            panelPhoneName.Visible = false;
        }

        /// <summary>
        /// Очистить доп. адреса
        /// </summary>
        private void ClearAddressTo()
        {
            // Rows are removed from the last one down, so every call removes the current last row
            // and no later entry shifts. For 3 rows the indices are 2, 1, 0. The final removal
            // re-enables buttonMoreAddressTo and focuses EST_CB_Street_to.
            for (int i = listAddressTo.Count - 1; i >= 0; --i)
                RemoveAddresTo(i);

            EST_CB_Street_to.Clear();
            EST_CB_House_to.Clear();

            label_HintTo.Text = "";

            // Set here as well so the add button is enabled even when there were no rows to
            // remove.
            buttonMoreAddressTo.Enabled = true;
        }

        /// <summary>
        /// Добавить доп. адрес
        /// </summary>
        private void buttonMoreAddressTo_Click(object sender, EventArgs e)
        {
            // Shared Click handler for buttonMoreAddressTo and every row's "+" button. It adds a
            // new empty OrderAddress to the order and a matching row of controls.
            try
            {
                // With no rows, the main add button is the only way to add one, so a disabled
                // button means adding is blocked.
                if (listAddressTo.Count == 0 && !buttonMoreAddressTo.Enabled)
                    return;

                // With rows, only the last row's "+" button (Tag2.Tag3) decides. Earlier rows have
                // it disabled by InsertAddressTo.
                if (listAddressTo.Count > 0 && !((Button)((Core.EST_ObjectTag)listAddressTo[listAddressTo.Count - 1].Tag2).Tag3).Enabled)
                    return;

                if (listAddressTo.Count > 0)
                {
                    // Refuses to add another row while the last one has both street and house
                    // empty. If either control is missing from the tag, this check does not block.
                    var tagLastAdress = listAddressTo[listAddressTo.Count - 1].Tag2 as Core.EST_ObjectTag;

                    if (tagLastAdress == null)
                    {
                        Global.Logger.MessageDebug(0, "<ucOrderTake::buttonMoreAddressTo_Click> Пустой Tag2 в stAdressTo");
                        return;
                    }

                    var customControlStreet = tagLastAdress.Tag1 as CYVADEX.ESTControls.BralaFen;
                    var customControlHouse = tagLastAdress.Tag2 as CYVADEX.ESTControls.BralaFen;

                    if (customControlStreet != null && string.IsNullOrEmpty(customControlStreet.Text) && customControlHouse != null && string.IsNullOrEmpty(customControlHouse.Text))
                    {
                        Global.Logger.MessageDebug(0, "<ucOrderTake::buttonMoreAddressTo_Click> Пустой адрес в доп адресе");
                        return;
                    }
                }

                // The model entry is added first and the UI row second, so
                // stOrder.OrderAddressList and listAddressTo keep equal counts. RemoveAddresTo
                // relies on that.
                var stAddressPhone = new OrderAddress();
                stOrder.OrderAddressList.Add(stAddressPhone);
                InsertAddressTo(stAddressPhone);

                // Focuses the street box of the last row. InsertAddressTo swallows its own
                // exceptions, so this is the new row only when the insert succeeded.
                if (listAddressTo.Count > 0)
                    ((CYVADEX.ESTControls.BralaFen)((Core.EST_ObjectTag)listAddressTo[listAddressTo.Count - 1].Tag2).Tag1).Focus();
            }
            catch (Exception exception)
            {
                // Errors are logged with the method prefix and not shown to the user.
                var msg = "<ucOrderTake::buttonMoreAddressTo_Click> " + exception.Message;
                Global.Logger.MessageError(msg);
            }
        }

        /// <summary>
        /// Добавление доп. адреса в контроллы
        /// </summary>
        private void InsertAddressTo(OrderAddress _stAddressPhone)
        {
            // Builds one extra destination row for the given address. Its position comes from the
            // current row count n: inputs at y = 24 + (n + 1) * 59 and labels at (n + 1) * 59. For
            // n = 0 that is y = 83 with tab indexes 6 and 7; for n = 1 it is y = 142 with tab
            // indexes 8 and 9.
            try
            {
                // для оператора показывать данные адреса только на чтение
                bool IsContractorOnlyRead = !string.IsNullOrEmpty(stOrder.OrganizationSellerId) && !Storages.ListOrganization.IsSupervised(stOrder.OrganizationSellerId);
                bool IsTarif = !string.IsNullOrEmpty(stOrder.IdContractorClientTariff);

                // The panel is scrolled to its top label first. With AutoScroll, a child's
                // Location is taken relative to the scrolled view, so the computed coordinates
                // only line up from this position.
                panelAddressTo.ScrollControlIntoView(label_AddressTo);

                // The street box copies font, size and left edge from the fixed destination street
                // box. Its pattern allows up to 50 letters, digits, spaces and common address
                // punctuation, which matches MaxTextLength 50.
                var customControlStreet = new CYVADEX.ESTControls.BralaFen
                {
                    Location = new Point(EST_CB_Street_to.Left, 24 + (listAddressTo.Count + 1) * 59),
                    Font = EST_CB_Street_to.Font,
                    Size = EST_CB_Street_to.Size,
                    TabIndex = (listAddressTo.Count + 3) * 2,
                    Tag = new Core.EST_ObjectTag(_ET_OrderComponents.to_Address_Street, listAddressTo.Count),
                    AutoShow = true,
                    MaxTextLength = 50,

                    RxList = new System.Collections.Generic.List<_ST_Regex>()
                    {
                        new _ST_Regex("^[\\w\\s\\,\\-\\(\\)\\.\\\\\\/'`]{0,50}$", false),
                    },
                    Enabled = !IsContractorOnlyRead || !IsTarif
                };
                // The row uses the same handlers as the fixed controls, and the Tag (component,
                // row index) tells them which row raised the event. Only the street box also gets
                // evSelectedIndexChanged.
                customControlStreet.Enter += new EventHandler(EST_control_FocusEnter);
                customControlStreet.Leave += new EventHandler(EST_control_Leave);
                customControlStreet.TextChanged += new EventHandler(EST_control_TextChanged);
                customControlStreet.KeyDown += new KeyEventHandler(EST_control_KeyDown);
                customControlStreet.evChoiceComplete += EST_control_ChoiceComplete;
                customControlStreet.evSelectedIndexChanged += new EventHandler(EST_control_evSelectedIndexChanged);

                // The house pattern comes from LocalizedValues by the city's country id, and an
                // empty id is used when the order or city is null.
                var customControlHouse = new CYVADEX.ESTControls.BralaFen
                {
                    Location = new Point(EST_CB_House_to.Left, 24 + (listAddressTo.Count + 1) * 59),
                    Font = EST_CB_House_to.Font,
                    Size = EST_CB_House_to.Size,
                    TabIndex = (listAddressTo.Count + 3) * 2 + 1,
                    Tag = new Core.EST_ObjectTag(_ET_OrderComponents.to_Address_House, listAddressTo.Count),
                    AutoShow = true,
                    MaxTextLength = 20,
                    RxList = LocalizedValues.HouseRegex(stOrder != null && stOrder.City != null ? stOrder.City.CountryId : ""),
                    Enabled = !IsContractorOnlyRead || !IsTarif
                };
                customControlHouse.Enter += new EventHandler(EST_control_FocusEnter);
                customControlHouse.Leave += new EventHandler(EST_control_Leave);
                customControlHouse.TextChanged += new EventHandler(EST_control_TextChanged);
                customControlHouse.KeyDown += new KeyEventHandler(EST_control_KeyDown);
                customControlHouse.evChoiceComplete += EST_control_ChoiceComplete;

                // The "+" button re-enters buttonMoreAddressTo_Click. It is kept out of the tab
                // order so tabbing moves only between street and house boxes.
                var buttonAddOne = new Button
                {
                    Location = new Point(buttonMoreAddressTo.Left, 24 + (listAddressTo.Count + 1) * 59),
                    Font = buttonMoreAddressTo.Font,
                    Size = buttonMoreAddressTo.Size,
                    UseVisualStyleBackColor = true,
                    TabStop = false,
                    Text = "+",
                    Tag = new Core.EST_ObjectTag(_ET_OrderComponents.to_Address_House, listAddressTo.Count),
                    Enabled = !IsContractorOnlyRead || !IsTarif
                };
                buttonAddOne.Click += new EventHandler(buttonMoreAddressTo_Click);

                // The "-" button sits 6 px right of the add button. Its Tag2 is the row index that
                // buttonAddressToDelete_Click reads.
                var buttonMinusOne = new Button
                {
                    Location = new Point(buttonMoreAddressTo.Right + 6, 24 + (listAddressTo.Count + 1) * 59),
                    Font = buttonMoreAddressTo.Font,
                    Size = buttonMoreAddressTo.Size,
                    UseVisualStyleBackColor = true,
                    TabStop = false,
                    Text = "-",
                    Tag = new Core.EST_ObjectTag(_ET_OrderComponents.to_Address_House, listAddressTo.Count),
                    Enabled = !IsContractorOnlyRead || !IsTarif
                };
                buttonMinusOne.Click += new EventHandler(buttonAddressToDelete_Click);

                // The first extra row is numbered 2, the second 3, and so on, after the caption of
                // the fixed destination label.
                var labelAdressOne = new Label
                {
                    AutoSize = true,
                    Location = new Point(label_AddressTo.Left, (listAddressTo.Count + 1) * 59),
                    Font = label_AddressTo.Font,
                    Text = label_AddressTo.Text + @" " + (listAddressTo.Count + 2)
                };

                // Starts with the fixed hint's text and style. The address type check below
                // overwrites the text.
                var labelHintOne = new Label
                {
                    AutoSize = label_HintTo.AutoSize,
                    Size = label_HintTo.Size,
                    Location = new Point(label_HintTo.Left, (listAddressTo.Count + 1) * 59),
                    Font = label_HintTo.Font,
                    ForeColor = label_HintTo.ForeColor,
                    Text = label_HintTo.Text
                };

                // The per-row intercity checkbox is created hidden. Its Enabled state depends only
                // on the read-only flag, not on the tariff.
                var ccheckBox_InterCityTo = new CheckBox
                {
                    Tag = new Core.EST_ObjectTag(_ET_OrderComponents.IsInterCityTo, listAddressTo.Count),
                    AutoSize = true,
                    BackColor = checkBox_InterCityTo.BackColor,
                    Font = checkBox_InterCityTo.Font,
                    Location = new Point(checkBox_InterCityTo.Left, (listAddressTo.Count + 1) * 59),
                    Name = @"checkoBox_InterCityTo" + (listAddressTo.Count + 1).ToString(System.Globalization.CultureInfo.InvariantCulture),
                    TabStop = false,
                    Text = checkBox_InterCityTo.Text,
                    UseVisualStyleBackColor = false,
                    Enabled = !IsContractorOnlyRead,
                    Visible = false
                };

                var labelHouseTo = new Label
                {
                    AutoSize = true,
                    Location = new Point(label_HouseTo.Left, (listAddressTo.Count + 1) * 59),
                    Font = label_HouseTo.Font,
                    Text = LocalizationStrings.CommonStrings.HOUSE
                };

                // A warning icon with the coordinate-error tooltip is added to every row, placed 1
                // px above the row's input line.
                var pictureBoxCoordTo = new PictureBox
                {
                    Image = CYVADEX.Properties.Resources.warning1,
                    Location = new Point(pictureBox_CoordTo.Left, -1 + (listAddressTo.Count + 1) * 59),
                    Name = @"pictureBox_CoordTo" + (listAddressTo.Count).ToString(System.Globalization.CultureInfo.InvariantCulture),
                    Size = new Size(24, 24),
                    SizeMode = PictureBoxSizeMode.StretchImage,
                    TabStop = false,
                    Visible = true
                };
                toolTip1.SetToolTip(pictureBoxCoordTo, LocalizationStrings.CommonStrings.COORD_ERROR_TOOLTIP);

                // Only the newest row may add or be deleted, so the previous last row's "+" and
                // "-" are disabled, or the main add button for the first row. Deletion therefore
                // always hits the last row, and the index stored in each "-" button stays equal to
                // its position.
                if (listAddressTo.Count > 0)
                {
                    ((Button)((Core.EST_ObjectTag)listAddressTo[listAddressTo.Count - 1].Tag2).Tag3).Enabled = false;
                    ((Button)((Core.EST_ObjectTag)listAddressTo[listAddressTo.Count - 1].Tag2).Tag4).Enabled = false;
                }
                else
                    buttonMoreAddressTo.Enabled = false;

                // Grouped as listed in the overview. RemoveAddresTo and the click handlers cast
                // these slots by position, so the order here must not change.
                var tagControlsTo = new Core.EST_ObjectTag(customControlStreet, customControlHouse, buttonAddOne, buttonMinusOne);
                var tagHintTo = new Core.EST_ObjectTag(labelAdressOne, labelHintOne, labelHouseTo, pictureBoxCoordTo);
                var tagMiscTo = new Core.EST_ObjectTag(ccheckBox_InterCityTo);
                listAddressTo.Add(new Core.EST_ObjectTag(_stAddressPhone, tagControlsTo, tagHintTo, tagMiscTo));

                // Wraps the address for display and filtering. The filter type below depends on
                // whether the address type is known.
                var stAdr = new cyvadex.core.Data._ST_AddressFilter(_stAddressPhone);

                // Unknown address: no filter and an "address unknown" hint. Street address: the
                // full address, plus the quick-address name in brackets when its class is
                // OBJECT_NAME. Any other type: empty hint.
                if (_stAddressPhone.AddressType == EnumAddressType.Unknown)
                {
                    stAdr.FilterType = cyvadex.core.Data._ET_AddressFilterType.None;

                    labelHintOne.Text = LocalizationStrings.CommonStrings.ADDRESS_UNKNOWN;
                }
                else
                {
                    stAdr.FilterType = cyvadex.core.Data._ET_AddressFilterType.Department;
                    if (stAdr.AddressType == EnumAddressType.Street)
                    {
                        if (stOrder != null)
                            labelHintOne.Text = stAdr.FullAddress2(stOrder.Organization?.SettlementId);
                        QuickAddressType quickOne = null;
                        if (stAdr.QuickAddressTypeId != null)
                        {
                            quickOne = Storages.ListQuickAddressType.Find(stAdr.QuickAddressTypeId);
                        }

                        if (quickOne != null && quickOne.Class == EnumQuickAddressClass.OBJECT_NAME)
                        {
                            labelHintOne.Text += " (" + quickOne.Name + ")";
                        }
                    }
                    else
                        labelHintOne.Text = "";


                }

                // Выбираем улицу
                customControlStreet.Items.Clear();
                // The stored address becomes the only item, shown green and marked complete.
                // Selecting index 0 then makes the street box show it as an already chosen value
                // rather than typed text.
                var itemOne = new _ST_BralaFenItem(stAdr.get_AddressFrendly(stOrder.Organization?.SettlementId), stAdr.FullStreetWithSufix(stOrder.Organization?.SettlementId), stAdr, Color.LightGreen)
                {
                    bComplete = true
                };
                customControlStreet.Items.Add(itemOne);
                customControlStreet.SelectedIndex = 0;
                customControlStreet.IsCompleted = true;
                set_ControlColor(customControlStreet);

                // Выбираем дом
                customControlHouse.Text = _stAddressPhone.HouseFull;
                set_ControlColor(customControlHouse);

                // An intercity extra address also checks the order-level intercity box. Nothing
                // here ever unchecks it.
                ccheckBox_InterCityTo.Checked = _stAddressPhone.IsInterCity_();
                if (_stAddressPhone.IsInterCity_())
                    chB_InterCity.Checked = true;

                // The controls are attached to the panel only after they are fully configured. The
                // icon and checkbox are then raised to the top of the z-order.
                var panel = panelAddressTo;
                customControlStreet.Parent = panel;
                customControlHouse.Parent = panel;
                buttonAddOne.Parent = panel;
                buttonMinusOne.Parent = panel;
                labelAdressOne.Parent = panel;
                labelHintOne.Parent = panel;
                labelHouseTo.Parent = panel;
                pictureBoxCoordTo.Parent = panel;
                ccheckBox_InterCityTo.Parent = panel;
                pictureBoxCoordTo.BringToFront();
                ccheckBox_InterCityTo.BringToFront();

                // While bInit is set the new row is not scrolled into view, so the view stays
                // where it was.
                if (!bInit)
                    panelAddressTo.ScrollControlIntoView(customControlStreet);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Удаление доп. адреса
        /// </summary>
        private void buttonAddressToDelete_Click(object sender, EventArgs e)
        {
            // Removed rows get their Tag set to null, so a click arriving on such a button is
            // ignored.
            if (((Control)sender).Tag == null)
                return;

            if (!((Control)sender).Enabled)
                return;

            // Tag2 of the button's tag is the row index assigned when the row was created.
            int i = (int)((Core.EST_ObjectTag)((Control)sender).Tag).Tag2;
            RemoveAddresTo(i);

            // get_Route is called after every deletion through this button, but not for removals
            // made by ClearAddressTo.
            get_Route();
        }

        /// <summary>
        /// Удаление доп. адреса
        /// </summary>
        private void RemoveAddresTo(int _i)
        {
            // The model entry is removed only while both lists have equal length and the index is
            // in range. Before that, AddAdditionalAddressToAdditionalList receives the index of
            // the last model address, not _i. With 3 addresses and _i = 2 both are 2.
            if (
                stOrder.OrderAddressList.Count == listAddressTo.Count
                && _i < stOrder.OrderAddressList.Count
            )
            {
                AddAdditionalAddressToAdditionalList(stOrder.OrderAddressList.Count - 1);
                stOrder.OrderAddressList.RemoveAt(_i);
            }

            // An index beyond the rows leaves the UI untouched. This can happen after only the
            // model entry was removed.
            if (_i >= listAddressTo.Count)
                return;

            ((CYVADEX.ESTControls.BralaFen)((Core.EST_ObjectTag)listAddressTo[_i].Tag2).Tag1).Parent = null;
            ((CYVADEX.ESTControls.BralaFen)((Core.EST_ObjectTag)listAddressTo[_i].Tag2).Tag1).Tag = null;
            ((CYVADEX.ESTControls.BralaFen)((Core.EST_ObjectTag)listAddressTo[_i].Tag2).Tag1).Dispose();
            ((CYVADEX.ESTControls.BralaFen)((Core.EST_ObjectTag)listAddressTo[_i].Tag2).Tag2).Parent = null;
            ((CYVADEX.ESTControls.BralaFen)((Core.EST_ObjectTag)listAddressTo[_i].Tag2).Tag2).Tag = null;
            ((CYVADEX.ESTControls.BralaFen)((Core.EST_ObjectTag)listAddressTo[_i].Tag2).Tag2).Dispose();
            ((Button)((Core.EST_ObjectTag)listAddressTo[_i].Tag2).Tag3).Parent = null;
            ((Button)((Core.EST_ObjectTag)listAddressTo[_i].Tag2).Tag3).Tag = null;
            ((Button)((Core.EST_ObjectTag)listAddressTo[_i].Tag2).Tag3).Dispose();
            ((Button)((Core.EST_ObjectTag)listAddressTo[_i].Tag2).Tag4).Parent = null;
            ((Button)((Core.EST_ObjectTag)listAddressTo[_i].Tag2).Tag4).Tag = null;
            ((Button)((Core.EST_ObjectTag)listAddressTo[_i].Tag2).Tag4).Dispose();
            ((Label)((Core.EST_ObjectTag)listAddressTo[_i].Tag3).Tag1).Parent = null;
            ((Label)((Core.EST_ObjectTag)listAddressTo[_i].Tag3).Tag1).Tag = null;
            ((Label)((Core.EST_ObjectTag)listAddressTo[_i].Tag3).Tag1).Dispose();
            ((Label)((Core.EST_ObjectTag)listAddressTo[_i].Tag3).Tag2).Parent = null;
            ((Label)((Core.EST_ObjectTag)listAddressTo[_i].Tag3).Tag2).Tag = null;
            ((Label)((Core.EST_ObjectTag)listAddressTo[_i].Tag3).Tag2).Dispose();
            ((Label)((Core.EST_ObjectTag)listAddressTo[_i].Tag3).Tag3).Parent = null;
            ((Label)((Core.EST_ObjectTag)listAddressTo[_i].Tag3).Tag3).Tag = null;
            ((Label)((Core.EST_ObjectTag)listAddressTo[_i].Tag3).Tag3).Dispose();
            ((PictureBox)((Core.EST_ObjectTag)listAddressTo[_i].Tag3).Tag4).Parent = null;
            ((PictureBox)((Core.EST_ObjectTag)listAddressTo[_i].Tag3).Tag4).Tag = null;
            ((PictureBox)((Core.EST_ObjectTag)listAddressTo[_i].Tag3).Tag4).Dispose();
            ((CheckBox)((Core.EST_ObjectTag)listAddressTo[_i].Tag4).Tag1).Parent = null;
            ((CheckBox)((Core.EST_ObjectTag)listAddressTo[_i].Tag4).Tag1).Tag = null;
            ((CheckBox)((Core.EST_ObjectTag)listAddressTo[_i].Tag4).Tag1).Dispose();

            // Each control was detached, had its Tag cleared and was disposed above. The entry
            // itself is removed last because those steps read through it.
            listAddressTo.RemoveAt(_i);

            // The new last row gets its "+" and "-" back and takes the focus. With no rows left,
            // the main add button is re-enabled and the fixed destination street is focused.
            if (_i > 0)
            {
                ((Button)((Core.EST_ObjectTag)listAddressTo[_i - 1].Tag2).Tag3).Enabled = true;
                ((Button)((Core.EST_ObjectTag)listAddressTo[_i - 1].Tag2).Tag4).Enabled = true;
                ((CYVADEX.ESTControls.BralaFen)((Core.EST_ObjectTag)listAddressTo[_i - 1].Tag2).Tag1).Focus();
            }
            else
            {
                buttonMoreAddressTo.Enabled = true;
                EST_CB_Street_to.Focus();
            }
        }

        /// <summary>
        /// Установка данных в заказ при редактировании
        /// </summary>
        private void init_EditOrder(Order _stOrder)
        {

            // stOrder refers to the passed order itself. stOrderOrig receives a copy, which
            // IsReadyToTake compares against at the end.
            stOrder = _stOrder;
            stOrderOrig.CopyOf(_stOrder);

            // для оператора показывать данные адреса только на чтение
            bool IsContractorOnlyRead = !string.IsNullOrEmpty(stOrder.OrganizationSellerId) && !Storages.ListOrganization.IsSupervised(stOrder.OrganizationSellerId);
            bool IsTarif = !string.IsNullOrEmpty(stOrder.IdContractorClientTariff);

            // Only Free, IN_POOL_BY_TIME and IN_POOL count as not finished, and only then are the
            // service and car fields editable.
            var IsNotFinished = (stOrder.Status == EnumOrderStatus.Free) || (stOrder.Status == EnumOrderStatus.IN_POOL_BY_TIME) || (stOrder.Status == EnumOrderStatus.IN_POOL);

            // The same rule as in InsertAddressTo: the address fields are locked only for a
            // read-only seller with a client tariff. Address info and order info stay editable in
            // every case.
            EST_CB_Street.Enabled = !IsContractorOnlyRead || !IsTarif;
            EST_CB_House.Enabled = !IsContractorOnlyRead || !IsTarif;
            EST_tB_Flat.Enabled = !IsContractorOnlyRead || !IsTarif;
            EST_tB_Porch.Enabled = !IsContractorOnlyRead || !IsTarif;
            EST_tB_AddressInfo.Enabled = true;

            EST_tB_Info.Enabled = true;

            EST_CB_Street_to.Enabled = !IsContractorOnlyRead || !IsTarif;
            EST_CB_House_to.Enabled = !IsContractorOnlyRead || !IsTarif;
            // The intercity and women-only options depend on the read-only flag alone.
            chB_InterCity.Enabled = !IsContractorOnlyRead;
            chB_OnlyWoman.Enabled = !IsContractorOnlyRead;
            checkBox_InterCityFrom.Enabled = !IsContractorOnlyRead;

            checkBox_InterCityTo.Enabled = !IsContractorOnlyRead;

            EST_CB_Service.Enabled = IsNotFinished;
            // The service level is also locked when the tariff has a contractor or a client tariff
            // is set.
            bralaFen_ServiceLevel.Enabled = IsNotFinished && string.IsNullOrEmpty(stOrder.Tariff.ContractorId) && string.IsNullOrEmpty(stOrder.IdContractorClientTariff);
            EST_CB_CarKind.Enabled = IsNotFinished;
            EST_CB_CarClass.Enabled = IsNotFinished;

            // Адрес подачи
            Init_PhoneName();

            EST_tB_AdditionalPhone.Text = stOrder.PhoneReply.NumberFrendly;

            // The pickup filter starts as Department and is set again below from the address type.
            var stAdr = new cyvadex.core.Data._ST_AddressFilter(stOrder.AddressFrom)
            {
                FilterType = cyvadex.core.Data._ET_AddressFilterType.Department
            };

            // The street and house boxes each receive a single item, so index 0 is always the one
            // selected.
            int firstIndex = 0;

            // Выбираем улицу
            _ST_BralaFenItem itemOne;
            // The same hint rules as for extra rows: unknown, street with an optional object name,
            // or empty.
            if (stOrder.AddressFrom.AddressType == EnumAddressType.Unknown)
            {
                stAdr.FilterType = cyvadex.core.Data._ET_AddressFilterType.None;
                label_HintFrom.Text = LocalizationStrings.CommonStrings.ADDRESS_UNKNOWN;
            }
            else
            {
                stAdr.FilterType = cyvadex.core.Data._ET_AddressFilterType.Department;
                if (stAdr.AddressType == EnumAddressType.Street)
                {
                    label_HintFrom.Text = stAdr.FullAddress2(stOrder.Organization?.SettlementId);

                    QuickAddressType quickOne = null;
                    if (stAdr.QuickAddressTypeId != null)
                    {
                        quickOne = Storages.ListQuickAddressType.Find(stAdr.QuickAddressTypeId);
                    }

                    if (quickOne != null && quickOne.Class == EnumQuickAddressClass.OBJECT_NAME)
                    {
                        label_HintFrom.Text += " (" + quickOne.Name + ")";
                    }
                }
                else
                    label_HintFrom.Text = "";
            }

            EST_CB_Street.Items.Clear();
            itemOne = new _ST_BralaFenItem(stAdr.get_AddressFrendly(stOrder.Organization?.SettlementId), stAdr.FullStreetWithSufix(stOrder.Organization?.SettlementId), stAdr, Color.LightGreen);
            EST_CB_Street.Items.Add(itemOne);
            EST_CB_Street.SelectedIndex = firstIndex;
            EST_CB_Street.IsCompleted = true;
            set_ControlColor(EST_CB_Street);

            // A house list item is built only when the address has a ParentId. The house text is
            // set in both cases right after.
            if (!string.IsNullOrEmpty(stAdr.ParentId))
            {
                // Выбираем дом
                EST_CB_House.Items.Clear();
                itemOne = new _ST_BralaFenItem(
                    stAdr.HouseFull,
                    stAdr.HouseFull,
                    stAdr,
                    Color.White);
                EST_CB_House.Items.Add(itemOne);

                EST_CB_House.SelectedIndex = firstIndex;
                EST_CB_House.IsCompleted = true;
            }
            EST_CB_House.Text = stOrder.AddressFrom.HouseFull;
            set_ControlColor(EST_CB_House);

            // The house caption follows the building type, with plain house for every other type.
            switch (stOrder.AddressFrom.BuildingType)
            {
                case EnumBuildingType.STATE_HOUSE:
                    label_House.Text = LocalizationStrings.CommonStrings.PRIVATE_HOUSE;
                    break;

                case EnumBuildingType.Kotedzh:
                    label_House.Text = LocalizationStrings.CommonStrings.COTTAGE;
                    break;

                case EnumBuildingType.Hostel:
                    label_House.Text = LocalizationStrings.CommonStrings.HOSTEL;
                    break;

                default:
                    label_House.Text = LocalizationStrings.CommonStrings.HOUSE;
                    break;
            }
            // The flat caption reads business premises for offices and apartment otherwise.
            label_Flat.Text = stOrder.AddressFrom.IsOffice ? LocalizationStrings.CommonStrings.BUSINESS_PREMISES : LocalizationStrings.CommonStrings.APARTMENT;
            EST_CB_House.IsCompleted = true;

            EST_tB_Flat.Text = stOrder.AddressFrom.Flat;
            EST_tB_Porch.Text = stOrder.AddressFrom.Porch;
            EST_tB_AddressInfo.Text = stOrder.AddressFrom.Info;

            ShowArea();

            // Дополнительные адреса
            EST_tB_Info.Text = stOrder.Info;

            // Fills the fixed destination and one extra row per stored address. It reads stOrder,
            // which now points to this same order.
            Init_AddressTo(_stOrder);

            // For an advance order the idle-time panel is hidden and the stored time is shifted by
            // the city's hour offset, or 0 without a city. TimeTo 10:00 with offset 3 shows 13:00.
            if (_stOrder.IsAdvance)
            {
                chB_Advance.Enabled = true;
                chB_Advance.Checked = true;
                panel_IdleTime.Visible = !chB_Advance.Checked;
                est_AdvanceTime.Value = stOrder.TimeTo.AddHours(stOrder.City == null ? 0 : stOrder.City.TimeZoneOffset);
                est_AdvanceTime.Enabled = true;
                estTB_TimeHint.Visible = true;
            }
            else
            {
                // The advance checkbox stays enabled either way, so an order can be switched to
                // advance while editing.
                chB_Advance.Enabled = true;
                est_AdvanceTime.Enabled = false;
                estTB_TimeHint.Visible = false;
            }

            // Checks the order in Edit mode against the original copy and moves focus to the first
            // reported problem.
            var errorMode = Storages._List_Orders.IsReadyToTake(stOrder, stOrderOrig, _ET_UC_TakeOrderMode.Edit);
            TrySetFocusToError(errorMode);
        }

        private void Init_AddressTo(Order _stOrder)
        {
            // A cancelled free-time order whose original remaining time is under 10 minutes gets
            // no destination: the hint and street items are cleared and no extra rows are built.
            // At 7 minutes this branch returns; at 12 minutes loading continues.
            if (
                (_stOrder.Status == EnumOrderStatus.Cancel)
                && (_stOrder.TimeType == EnumOrderTimeType.FREE)
                && _stOrder.GetOrigRemainderTime(Clock.DBDateTimeLast) < TimeSpan.FromMinutes(10)
            )
            {
                label_HintTo.Text = "";
                EST_CB_Street_to.Items.Clear();
                return;
            }
            // Выбираем улицу
            var stAdrTo = new cyvadex.core.Data._ST_AddressFilter(stOrder.AddressTo);

            // The fixed destination is shown as one green completed item with a hint, following
            // the same rules as the pickup address.
            _ST_BralaFenItem itemOne;
            if (stOrder.AddressTo.AddressType == EnumAddressType.Unknown)
            {
                stAdrTo.FilterType = cyvadex.core.Data._ET_AddressFilterType.None;

                label_HintTo.Text = LocalizationStrings.CommonStrings.ADDRESS_UNKNOWN;
            }
            else
            {
                stAdrTo.FilterType = cyvadex.core.Data._ET_AddressFilterType.Department;
                if (stAdrTo.AddressType == EnumAddressType.Street)
                {
                    label_HintTo.Text = stAdrTo.FullAddress2(stOrder.Organization?.SettlementId);

                    QuickAddressType quickOne = null;
                    if (stAdrTo.QuickAddressTypeId != null)
                    {
                        quickOne = Storages.ListQuickAddressType.Find(stAdrTo.QuickAddressTypeId);
                    }

                    if (quickOne != null && quickOne.Class == EnumQuickAddressClass.OBJECT_NAME)
                    {
                        label_HintTo.Text += " (" + quickOne.Name + ")";
                    }
                }
                else
                    label_HintTo.Text = "";

            }

            EST_CB_Street_to.Items.Clear();
            itemOne = new _ST_BralaFenItem(stAdrTo.get_AddressFrendly(stOrder.Organization?.SettlementId), stAdrTo.FullStreetWithSufix(stOrder.Organization?.SettlementId), stAdrTo, Color.LightGreen);
            EST_CB_Street_to.Items.Add(itemOne);
            EST_CB_Street_to.SelectedIndex = 0;
            EST_CB_Street_to.IsCompleted = true;
            set_ControlColor(EST_CB_Street_to);

            // Выбираем дом
            EST_CB_House_to.Text = stOrder.AddressTo.HouseFull;
            set_ControlColor(EST_CB_House_to);

            // InsertAddressTo does not add to OrderAddressList, so building rows from the existing
            // list keeps the model and row counts equal.
            foreach (var group in _stOrder.OrderAddressList)
            {
                InsertAddressTo(group);
            }
        }

        /// <summary>
        /// Инициализация панели
        /// </summary>
        void Init()
        {
            // EST_CB_Street is the starting value for cPreviousControl.
            cPreviousControl = EST_CB_Street;

            // Установка данных в контролы
            Init_CYVADEX_Controls();
            Init_Controls();
            
            // Adds the eleven transfer-sum buttons to transferSumButtons. Each gets the
            // ClientUsesTransferSum component tag, the shared click handler, system flat style and
            // a stretched background.
            transferSumButtons.Add(button_transfer_sum_1);
            transferSumButtons.Add(button_transfer_sum_2);
            transferSumButtons.Add(button_transfer_sum_3);
            transferSumButtons.Add(button_transfer_sum_4);
            transferSumButtons.Add(button_transfer_sum_5);
            transferSumButtons.Add(button_transfer_sum_6);
            transferSumButtons.Add(button_transfer_sum_7);
            transferSumButtons.Add(button_transfer_sum_8);
            transferSumButtons.Add(button_transfer_sum_9);
            transferSumButtons.Add(button_transfer_sum_10);
            transferSumButtons.Add(button_transfer_sum_11);
            foreach (var item in transferSumButtons)
            {
                item.Tag = new Core.EST_ObjectTag(_ET_OrderComponents.ClientUsesTransferSum);
                item.Click += button_transfer_sum_CheckedChanged;
                item.FlatStyle = FlatStyle.System;
                item.BackgroundImageLayout = ImageLayout.Stretch;
            }
        }
    }
}

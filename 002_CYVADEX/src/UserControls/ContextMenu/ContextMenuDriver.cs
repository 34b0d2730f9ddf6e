/*
 * Builds and runs the right-click menu for a staff member who is a driver. A single shared
 * instance creates its items once, filtered by access rights, and Init shows or hides them for the
 * current driver's state. Every clickable item goes to cMenuItem_Click, which acts on the runtime
 * type of the item's Tag: an EnumDBAction starts or ends a shift or clears a status, an Area sets
 * parking, a StaffStatus sets a shift status, and a string shows the driver on the map. Starting a
 * shift passes through DriverShift_Begin, event_cm_DriverItem_Click (which builds a second pop-up
 * listing cars), event_cm_CarItem_Click and BeginDriverShift, which checks rentals of public cars
 * before opening the shift. Failures in the data calls are caught inside these handlers and either
 * logged or shown in message boxes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using CYVADEX.Properties;
using App = CYVADEX.App;
using System.Drawing;
using LocalizationStrings;

namespace CYVADEX.UserControls.ContextMenu
{
    /// <summary>
    /// Класс работает с контектсным меню для сотрудника-водителя
    /// </summary>
    public class ContextMenuDriver : CYVADEX_ContextMenu
    {
        /// <summary>
        /// Backing field for Instance. It is created on first access and then reused, so the menu
        /// items are built only once per process.
        /// </summary>
        private static ContextMenuDriver _instance;
        /// <summary>
        /// Set to true only as the last step of CreateItems. Init waits on it before reading or
        /// changing the items.
        /// </summary>
        private bool _isCreatedItems = false;

        /// <summary>
        /// Lazily creates the one instance. The private constructor keeps other code from creating
        /// a second menu.
        /// </summary>
        public static ContextMenuDriver Instance => _instance ?? (_instance = new ContextMenuDriver());

        /// <summary>
        /// Raised after a shift has been ended in both steps. It passes the callsign, office id,
        /// the flag true, PaleGreen and the END_DRIVER_SHIFT_ERROR text.
        /// </summary>
        public event EH_OrdersByDriverHandler_OnPopup PopupOrdersByDriverShift;

        /// <summary>
        /// The current item viewed as a Staff. It is null when the base class holds some other kind
        /// of item, and Init and the click handler both stop in that case.
        /// </summary>
        public Staff Staff => CurrentItem as Staff;

        // Функции :
        //------------------------------------------------------------------------------------------------------
        private ContextMenuDriver()
        {
            // Items are built only here, so access rights are read once when the instance is
            // created, not each time the menu opens.
            CreateItems();
        }
        //------------------------------------------------------------------------------------------------------
        private void CreateItems()
        {
            // Measures how long building takes. The elapsed time is logged at the end in seconds,
            // rounded to two places; for example, 0.456 s is logged as 0.46.
            var timer = new Stopwatch();
            timer.Start();
            // Each action item is added only if the current user may perform that action. Its Tag
            // holds the EnumDBAction that Init and cMenuItem_Click later switch on.
            if (Access.CheckAction(EnumDBAction.DRIVER_SHIFT_BEGIN))
            {
                var item = new ToolStripMenuItem
                {
                    Text = App._T_Options.DB_ACTION_DRIVER_SHIFT_BEGIN.sCaption,
                    Tag = App._T_Options.DB_ACTION_DRIVER_SHIFT_BEGIN.enumDBAction,
                    Image = App._T_Options.DB_ACTION_DRIVER_SHIFT_BEGIN.image,
                    Enabled = true
                };
                // All leaf items share one handler, which tells them apart by the type of their
                // Tag.
                item.Click += cMenuItem_Click;
                Cmenu.Items.Add(item);
            }
            if (Access.CheckAction(EnumDBAction.DRIVER_SHIFT_END))
            {
                var item = new ToolStripMenuItem
                {
                    Text = App._T_Options.DB_ACTION_DRIVER_SHIFT_END.sCaption,
                    Tag = App._T_Options.DB_ACTION_DRIVER_SHIFT_END.enumDBAction,
                    Image = App._T_Options.DB_ACTION_DRIVER_SHIFT_END.image,
                    Enabled = true
                };
                item.Click += cMenuItem_Click;
                Cmenu.Items.Add(item);
            }
            // The parking item itself has no Click handler. Only its submenu entries act when
            // clicked.
            if (Access.CheckAction(EnumDBAction.DRIVER_PARKING_SET_PARKING))
            {
                var item = new ToolStripMenuItem
                {
                    Text = App._T_Options.DB_ACTION_DRIVER_SET_PARKING.sCaption,
                    Tag = App._T_Options.DB_ACTION_DRIVER_SET_PARKING.enumDBAction,
                    Image = App._T_Options.DB_ACTION_DRIVER_SET_PARKING.image,
                    Enabled = true
                };
                Cmenu.Items.Add(item);
                // For each district this list gets two entries: first a district holding its
                // stands as a submenu, then a clickable copy of the district with no submenu. Init
                // picks between them by DropDownItems.Count.
                var stations = new List<ToolStripMenuItem>();
                // Districts are fetched with empty filters. Their stands are fetched in the inner
                // loop by the district's Id.
                foreach (Area area in ListArea.FindAll(EnumAreaType.District, "", ""))
                {
                    var stand = new ToolStripMenuItem
                    {
                        Text = area.Name,
                        Tag = area,
                        Image = null,
                        Enabled = true
                    };
                    stations.Add(stand);
                    var stands = new List<ToolStripMenuItem>();
                    foreach (Area subitem in ListArea.FindAll(EnumAreaType.Stand, area.Id, null))
                    {
                        // A null entry from the stand search is skipped so it does not become an
                        // empty menu item.
                        if (subitem == null)
                        {
                            continue;
                        }
                        var substand = new ToolStripMenuItem
                        {
                            Text = subitem.Name,
                            Tag = subitem,
                            Image = CellContent.parking_stand,
                            Enabled = true
                        };
                        // Stand items carry their Area as Tag, so clicking one sets parking to
                        // that stand.
                        substand.Click += cMenuItem_Click;
                        stands.Add(substand);
                    }
                    // The submenu is attached to the first district entry before the variable is
                    // reused.
                    stand.DropDownItems.AddRange(stands.ToArray());
                    // Second entry for the same district. It has no submenu and its own Click
                    // handler, so the district itself can be picked as the parking place.
                    stand = new ToolStripMenuItem
                    {
                        Text = area.Name,
                        Tag = area,
                        Image = CellContent.parking_stand,
                        Enabled = true
                    };
                    stand.Click += cMenuItem_Click;
                    stations.Add(stand);
                }
                // The two-per-district entries are added in order, one pair per district.
                item.DropDownItems.AddRange(stations.ToArray());
            }
            if (Access.CheckAction(EnumDBAction.DRIVER_SHIFT_SET_STATUS))
            {
                var item = new ToolStripMenuItem
                {
                    Text = App._T_Options.DB_ACTION_DRIVER_SHIFT_SET_STATUS.sCaption,
                    Tag = App._T_Options.DB_ACTION_DRIVER_SHIFT_SET_STATUS.enumDBAction,
                    Image = App._T_Options.DB_ACTION_DRIVER_SHIFT_SET_STATUS.image,
                    Enabled = true
                };
                Cmenu.Items.Add(item);
                // One submenu entry is made per driver-shift status. Its Tag is the StaffStatus,
                // so a click is routed to set_DriverShiftStatus.
                foreach (EST_BASE element in ListStaffStatus.FindAll(EnumStaffStatusType.DriverShift))
                {
                    var staffstatus = (StaffStatus) element;
                    var subitem = new ToolStripMenuItem
                    {
                        Text = staffstatus.Description,
                        Tag = staffstatus
                    };
                    // Status ids "2", "3" and "4" get the matching resource images. Any other id
                    // gets no image.
                    switch (staffstatus.Id)
                    {
                        case "2":
                            subitem.Image = Resources.staff_status_dinner;
                            break;
                        case "3":
                            subitem.Image = Resources.staff_status_repair;
                            break;
                        case "4":
                            subitem.Image = Resources.staff_status_wheel;
                            break;
                        default:
                            subitem.Image = null;
                            break;
                    }
                    subitem.Enabled = true;
                    subitem.Click += cMenuItem_Click;
                    item.DropDownItems.Add(subitem);
                }
                // The unset-status item is added only under the same access check as the
                // set-status item. It goes at top level, after it.
                item = new ToolStripMenuItem
                {
                    Text = App._T_Options.DB_ACTION_DRIVER_SHIFT_UNSET_STATUS.sCaption,
                    Tag = App._T_Options.DB_ACTION_DRIVER_SHIFT_UNSET_STATUS.enumDBAction,
                    Image = App._T_Options.DB_ACTION_DRIVER_SHIFT_UNSET_STATUS.image
                };
                item.Click += cMenuItem_Click;
                item.Enabled = true;
                Cmenu.Items.Add(item);
            }
            // The map item is added whatever the access rights. Its Tag is a string, so Init
            // handles it in the non-action branch and cMenuItem_Click handles it in the string
            // branch.
            var menuItem = new ToolStripMenuItem
            {
                Text = "Отобразить на карте",
                Tag = "ShowMap"
            };
            menuItem.Click += cMenuItem_Click;
            Cmenu.Items.Add(menuItem);
            // Only now may Init go on past its wait loop.
            _isCreatedItems = true;
            Global.Logger.MessageDebug("ContextMenuDriver: " + Math.Round(timer.Elapsed.TotalSeconds, 2) + " sec");
        }
        //------------------------------------------------------------------------------------------------------
        public override void Init(EST_BASE cyvadexItem)
        {
            // The base call sets CurrentItem, which Staff reads in the next step.
            base.Init(cyvadexItem);
            // For a non-driver, or when no staff member is selected, all top-level items are
            // hidden and nothing else changes. Submenu visibility stays as it was left by the last
            // driver shown.
            if (Staff == null || !Staff.IsDriver)
            {
                foreach (ToolStripMenuItem hiddenItem in Cmenu.Items)
                {
                    hiddenItem.Visible = false;
                }
                return;
            }
            // Blocks the calling thread in 100 ms steps until CreateItems has finished.
            while (!_isCreatedItems)
            {
                Thread.Sleep(100);
            }
            // May be null when the driver has no shift. The map item and the parking rules below
            // depend on that.
            DriverShift driverShift = ListDriverShift.get_DriverShiftInfoByDriverId(Staff.Id);

            // The state is a flag set, so each test masks one flag. The begin test accepts either
            // Closed or None; the other tests require Shift, or look at Locked.
            EnumDriverState cur_dr_state = Staff.prpState;
            // A driver with no linked cars can neither begin nor end a shift, nor set parking,
            // from this menu.
            bool EnabledOrder = Staff.listCar.Count > 0;
            bool EnabledFrDriverBegin = ((cur_dr_state & EnumDriverState.Closed) == EnumDriverState.Closed);
            bool EnabledFrDriverEnd = ((cur_dr_state & EnumDriverState.None) == EnumDriverState.None);
            bool Enabled = ((cur_dr_state & EnumDriverState.Shift) == EnumDriverState.Shift);
            bool isDriverLocked = ((cur_dr_state & EnumDriverState.Locked) == EnumDriverState.Locked);

            var items = Cmenu.Items;
            foreach (ToolStripMenuItem item in items)
            {
                if (item.Tag is EnumDBAction)
                {
                    var action = (EnumDBAction)item.Tag;
                    if (action == App._T_Options.DB_ACTION_DRIVER_SHIFT_BEGIN.enumDBAction)
                    {
                        // Begin shift is shown when the driver has cars, the state has the Closed
                        // or None flag, and the driver is not locked.
                        item.Visible = EnabledOrder && (EnabledFrDriverBegin || EnabledFrDriverEnd) && !Staff.IsDriverLocked;
                    }
                    else if (action == App._T_Options.DB_ACTION_DRIVER_SHIFT_END.enumDBAction)
                    {
                        // End shift needs cars and an open Shift flag, plus either not both the
                        // None and Locked flags.
                        item.Visible = EnabledOrder && (!EnabledFrDriverEnd || !isDriverLocked) && Enabled;
                    }
                    else if (action == App._T_Options.DB_ACTION_DRIVER_SET_PARKING.enumDBAction)
                    {
                        // Parking is offered during a shift only when the None flag test fails. A
                        // locked driver also needs the order state SetDriver.
                        bool b = EnabledOrder && !EnabledFrDriverEnd && Enabled && (isDriverLocked && Staff.prpOrderState == EnumOrderStatus.SetDriver || !isDriverLocked);
                        item.Visible = b;
                        if (b)
                        {
                            foreach (ToolStripMenuItem subItem in item.DropDownItems)
                            {
                                // Picks which of each district's two entries to show. The plain
                                // entry shows for a locked driver in SetDriver state, or for an
                                // unlocked driver whose shift status id is not "0". The entry with
                                // stands shows only for an unlocked driver whose status id is "0".
                                // Both also need an office and a city matching the district's
                                // CityId. For example, an unlocked driver with status "0" sees
                                // only the entries with stands; with status "2" the driver sees
                                // only the plain districts.
                                b = (((subItem.DropDownItems.Count == 0) && ((isDriverLocked && (Staff.prpOrderState == EnumOrderStatus.SetDriver)) || (!isDriverLocked && ((driverShift != null) && (driverShift.DriverStatusId != "0")))))
                                    || ((subItem.DropDownItems.Count != 0) && !isDriverLocked && ((driverShift != null) && (driverShift.DriverStatusId == "0")))) && (Staff.Office != null) && (Staff.CityId == ((Area)subItem.Tag).CityId);
                                subItem.Visible = b;
                            }
                        }
                    }
                    else if (action == App._T_Options.DB_ACTION_DRIVER_SHIFT_SET_STATUS.enumDBAction)
                    {
                        // Setting a status needs an open shift and an unlocked driver. Clearing
                        // one, below, needs only the open shift.
                        item.Visible = Enabled && !isDriverLocked;
                    }
                    else if (action == App._T_Options.DB_ACTION_DRIVER_SHIFT_UNSET_STATUS.enumDBAction)
                    {
                        item.Visible = Enabled;
                    }
                }
                else
                {
                    // Items whose Tag is not an EnumDBAction (here, the map item) are usable only
                    // while the driver has a shift record.
                    item.Visible = driverShift != null;
                    item.Enabled = driverShift != null;
                }
            }
        }
        //------------------------------------------------------------------------------------------------------
        protected override void cMenuItem_Click(object sender, EventArgs e)
        {
            // The early return below comes before the try block, so in that case the base click
            // handler is not called.
            var ctItem = sender as ToolStripMenuItem;
            if ((ctItem == null) || Staff == null || !Staff.IsDriver)
            {
                return;
            }
            try
            {
                // The Tag type chooses the branch. A null Tag throws here, and the outer catch
                // logs it.
                if (ctItem.Tag.GetType() == typeof(EnumDBAction))
                {
                    EnumDBAction ctItemType = (EnumDBAction)ctItem.Tag;
                    switch (ctItemType)
                    {
                        case EnumDBAction.DRIVER_SHIFT_BEGIN:
                            // Access is checked again at click time. This covers rights that
                            // changed after the items were built.
                            if (Access.CheckAction(EnumDBAction.DRIVER_SHIFT_BEGIN))
                            {
                                DriverShift_Begin(Staff);
                            }
                            break;
                        case EnumDBAction.DRIVER_SHIFT_END:
                            // A shift is ended in two stages. The call with false must succeed
                            // before the second question is asked, and only a Yes answer leads to
                            // the call with true and then the event.
                            if (Access.CheckAction(EnumDBAction.DRIVER_SHIFT_END) && ((Staff.prpState & EnumDriverState.Shift) == EnumDriverState.Shift))
                            {
                                if (MessageBox.Show((CommonStrings.END_DRIVER_SHIFT_QUESTION_1 + " " + Staff.prpCallsignName + " " + CommonStrings.END_DRIVER_SHIFT_QUESTION_2).Trim() + "?",
                                        App._T_Options.DB_ACTION_DRIVER_SHIFT_END.sCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) ==
                                    DialogResult.OK)
                                {
                                    string sDriverShiftInfoId = ListDriverShift.get_DriverShiftIdByDriverId(Staff.Id);
                                    bool ier = true;
                                    if (ListDriverShift.end_DriverShift(sDriverShiftInfoId, false))
                                    {
                                        if (
                                            MessageBox.Show(CommonStrings.END_DRIVER_SHIFT_QUESTION_3, App._T_Options.DB_ACTION_DRIVER_SHIFT_END.sCaption,
                                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                                        {
                                            ier = false;
                                        }
                                        if (ier && ListDriverShift.end_DriverShift(sDriverShiftInfoId, true))
                                        {
                                            if (PopupOrdersByDriverShift != null)
                                            {
                                                PopupOrdersByDriverShift(Staff.prpCallsignName, Staff.OfficeId, true, Color.PaleGreen, CommonStrings.END_DRIVER_SHIFT_ERROR);
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        case EnumDBAction.DRIVER_SHIFT_UNSET_STATUS:
                            // Errors here are logged as the last action and not rethrown, so the
                            // outer catch never sees them.
                            try
                            {
                                string shiftId = ListDriverShift.get_DriverShiftIdByDriverId(Staff.Id);
                                if (!string.IsNullOrEmpty(shiftId))
                                {
                                    ListDriverShift.unset_DriverShiftStatus(shiftId);
                                }
                            }
                            catch (InternalException ex)
                            {
                                App._T_Log._SetLastAction(EnumLogType.Error, CommonStrings.UNSET_DRIVER_SHIFT_STATUS + ": " + Global.get_OracleErrorText(ex));
                            }
                            catch (Exception ex)
                            {
                                App._T_Log._SetLastAction(EnumLogType.Error, CommonStrings.UNSET_DRIVER_SHIFT_STATUS + ": " + ex.Message);
                            }
                            break;
                    }
                }
                else if (ctItem.Tag.GetType() == typeof(Area))
                {
                    // Both the district and the stand entries carry an Area, so either one sets
                    // parking, using the shift's id and the area's id.
                    try
                    {
                        var driverShiftInfo = ListDriverShift.get_DriverShiftInfoByDriverId(Staff.Id);
                        if (driverShiftInfo == null)
                        {
                            // Returning here still runs the finally block, so the base click
                            // handler runs.
                            return;
                        }
                        _List_DriverParking.set_DriverParking(driverShiftInfo.Id, ((Area)ctItem.Tag).Id);
                        // The car may be missing. The log line then shows an empty registration
                        // number instead of failing.
                        var car = ListCar.Get().Find(driverShiftInfo.CarId);
                        App._T_Log._SetLastAction(EnumLogType.Info, CommonStrings.DRIVER_CALLSIGN + " - " + ListStaff.Get().Find(driverShiftInfo.DriverId).prpCallsignName + " (" + CommonStrings.CAR + " - " + (car == null ? "" : car.RegnumFrendly) + "): " + CommonStrings.SET_DRIVER_PARKING + " (" + ((Area)ctItem.Tag).Name + ")");
                    }
                    catch (InternalException ex)
                    {
                        App._T_Log._SetLastAction(EnumLogType.Error, CommonStrings.SET_DRIVER_PARKING + ": " + Global.get_OracleErrorText(ex));
                    }
                    catch (Exception ex)
                    {
                        App._T_Log._SetLastAction(EnumLogType.Error, CommonStrings.SET_DRIVER_PARKING + ": " + ex.Message);
                    }
                }
                else if (ctItem.Tag.GetType() == typeof(StaffStatus))
                {
                    try
                    {
                        string shiftId = ListDriverShift.get_DriverShiftIdByDriverId(Staff.Id);
                        // Without a shift id there is nothing to attach the status to, so the
                        // click does nothing apart from the finally block.
                        if (string.IsNullOrEmpty(shiftId))
                        {
                            return;
                        }
                        ListDriverShift.set_DriverShiftStatus(shiftId, ((StaffStatus)ctItem.Tag).Id);
                    }
                    catch (InternalException ex)
                    {
                        App._T_Log._SetLastAction(EnumLogType.Error, CommonStrings.SET_DRIVER_SHIFT_STATUS + ": " + Global.get_OracleErrorText(ex));
                    }
                    catch (Exception ex)
                    {
                        App._T_Log._SetLastAction(EnumLogType.Error, CommonStrings.SET_DRIVER_SHIFT_STATUS + ": " + ex.Message);
                    }
                }
                else if (ctItem.Tag.GetType() == typeof(string))
                {
                    switch (ctItem.Tag as string)
                    {
                        case "ShowMap":
                            var driverShiftInfo = ListDriverShift.get_DriverShiftInfoByDriverId(Staff.Id);
                            if (driverShiftInfo == null)
                            {
                                return;
                            }
                            TopInfoPresenter.ShowDriverOnMap(driverShiftInfo);
                            break;
                        default:
                            // Any other string Tag ends up in the outer catch and is logged. The
                            // base handler still runs.
                            throw new Exception("Неизвестный тип события контекстного меню: ContextMenuDriver = '" + ctItem.Tag + "'");
                    }
                }
            }
            catch (Exception ex)
            {
                Global.Logger.MessageException(EnumLogType.Error, ex);
            }
            finally
            {
                // Runs after every branch, including the early returns inside the try block.
                base.cMenuItem_Click(sender, e);
            }
        }
        //------------------------------------------------------------------------------------------------------
        private void DriverShift_Begin(Staff _stDriver)
        {
            // Tests the None flag first. The Closed branch below only matches when the state
            // equals Closed exactly, so any other state makes the click do nothing.
            if ((_stDriver.prpState & EnumDriverState.None) == EnumDriverState.None)
            {
                if (MessageBox.Show(CommonStrings.BEGIN_DRIVER_SHIFT_Q3, App._T_Options.DB_ACTION_DRIVER_SHIFT_BEGIN.sCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    // A throwaway menu item is made only to carry the driver id in Name, because
                    // event_cm_DriverItem_Click reads its driver from the sender.
                    var cmItemShift = new ToolStripMenuItem
                    {
                        Name = _stDriver.Id
                    };
                    event_cm_DriverItem_Click(cmItemShift, EventArgs.Empty);
                }
            }
            else if (_stDriver.prpState == EnumDriverState.Closed)
            {
                if (MessageBox.Show((CommonStrings.SET_DRIVER_SHIFT_Q1 + " " + _stDriver.prpCallsignName + " " + CommonStrings.SET_DRIVER_SHIFT_Q2).Trim() + "?",
                        App._T_Options.DB_ACTION_DRIVER_SHIFT_BEGIN.sCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
                {
                    var cmItemShift = new ToolStripMenuItem
                    {
                        Name = _stDriver.Id
                    };
                    event_cm_DriverItem_Click(cmItemShift, EventArgs.Empty);
                }
            }
        }
        //------------------------------------------------------------------------------------------------------
        private void event_cm_DriverItem_Click(object sender, EventArgs e)
        {
            // The id comes from the sender's Name. An empty name, or one equal to the cancel text,
            // stops here.
            var driverId = ((ToolStripMenuItem) sender).Name;
            if (String.IsNullOrEmpty(driverId)) return;
            if (driverId == CommonStrings.CANCEL) return;

            // A driver who already has a shift id gets no car menu. If the None flag is set, that
            // shift is undone with true; otherwise nothing happens.
            var shiftId = ListDriverShift.get_DriverShiftIdByDriverId(driverId);
            // водитель сменный. Проверка факта окончания
            if (!String.IsNullOrEmpty(shiftId))
            {
                var staff = ListStaff.Get().Find(driverId);
                if ((staff.prpState & EnumDriverState.None) == EnumDriverState.None)
                    ListDriverShift.undo_DriverShift(shiftId, true);
                return;
            }
            List<EST_BASE> carList;
            carList = ListDriverCar.getDriverCar(driverId, "");
            // A driver marked as without a car is also offered every public car, sorted by fleet
            // number. A car is skipped when an equal DriverCar is already in the list.
            if (!String.IsNullOrEmpty(driverId) && ListStaff.Get().Find(driverId).IsWithoutCar_())
            {
                List<Car> cars = ListCar.FindAll(EnumCarProperties.IsPublic, true);
                cars.Sort(ListCar.CompareCarByFleetNumber);

                foreach (Car publicCar in cars)
                {
                    var driverCar = new DriverCar { DriverId = driverId, CarId = publicCar.Id };
                    var alreadyExists = false;
                    foreach (DriverCar existingDriverCar in carList)
                    {
                        if (existingDriverCar == driverCar)
                        {
                            alreadyExists = true;
                            break;
                        }
                    }
                    if (!alreadyExists)
                        carList.Add(driverCar);
                }
            }
            // Without any candidate car no shift can begin, so the user is told and the method
            // stops.
            if (carList.Count == 0)
            {
                MessageBox.Show(CommonStrings.SET_DRIVER_SHIFT_ERROR_7);
                return;
            }

            ToolStripMenuItem cm_Item;

            var cm_Cars = new ContextMenuStrip
            {
                AutoClose = true
            };

            // Becomes true when at least one listed car is already on shift. Those cars start
            // hidden, and an extra all-cars entry is added to reveal them.
            bool bBusyCar = false;
            foreach (DriverCar driverCar in carList)
            {
                cm_Item = new ToolStripMenuItem();
                try
                {
                    var car = ListCar.Get().Find(driverCar.CarId);
                    // A car id that is no longer in the car list is skipped and no menu entry is
                    // added for it.
                    if (car == null)
                    {
                        continue;
                    }
                    cm_Item.Text = String.Format("{0} {1} /{2}/",
                        car.FleetNumber,
                        (car.Model == null ? "" : car.Model.ShortName) + " " + car.CarColorShortName,
                        car.RegnumFrendly);
                    bool driverInShift = car.IsOnShift;
                    // Cars on shift are painted red and hidden; free cars are yellow and visible.
                    cm_Item.BackColor = driverInShift ? Color.Red : Color.Yellow;
                    cm_Item.Visible = !driverInShift;
                    if (driverInShift)
                    {
                        bBusyCar = true;
                    }
                }
                catch (Exception ex)
                {
                    // If reading car details fails, the item is still added below with its car id,
                    // but without text or colour.
                    App._T_Log._SetLastAction(EnumLogType.Debug, "UC_TopInfo::event_cm_DriverItem_Click:CP1:<" + ex.Message + ">");
                }
                cm_Item.Name = driverCar.CarId;
                cm_Item.Enabled = true;
                cm_Item.Click += event_cm_CarItem_Click;
                // The driver id travels in Tag and the car id in Name. event_cm_CarItem_Click
                // reads both back from the clicked item.
                cm_Item.Tag = driverId;
                if (driverCar.IsDefault)
                {
                    if (cm_Item.Font.FontFamily.IsStyleAvailable(FontStyle.Bold))
                    {
                        cm_Item.Font = new Font(cm_Item.Font, FontStyle.Bold);
                    }
                    // The driver's default car is moved to the top and bolded when the font
                    // supports bold, so it is the entry selected below.
                    cm_Cars.Items.Insert(0, cm_Item);
                }
                else
                {
                    cm_Cars.Items.Add(cm_Item);
                }
            }
            // With one candidate the shift begins at once, without a menu. The count comes from
            // carList, so it includes a car skipped above when it was not found.
            if (carList.Count == 1)
            {
                event_cm_CarItem_Click(cm_Cars.Items[0], EventArgs.Empty);
            }
            else
            {
                if (bBusyCar)
                {
                    // The all-cars entry has no Tag. Its name is the text that
                    // event_cm_CarItem_Click checks to unhide the busy cars.
                    cm_Item = new ToolStripMenuItem
                    {
                        Text = CommonStrings.ALL_CARS + " >>>",
                        Name = CommonStrings.ALL_CARS,
                        Enabled = true
                    };
                    cm_Item.Click += event_cm_CarItem_Click;
                    cm_Cars.Items.Add(cm_Item);
                    if (Parent != null)
                    {
                        // The menu is shown here and then shown again below after Cancel is added,
                        // both at the location where the driver menu was last opened.
                        cm_Cars.Show(Parent, LastScreenLocation);
                    }
                    else
                    {
                        cm_Cars.Show(LastScreenLocation);
                    }

                    cm_Cars.Items[0].Select();
                }

                // Cancel closes the choice. Its Name matches the check in event_cm_CarItem_Click,
                // which then does nothing.
                cm_Item = new ToolStripMenuItem
                {
                    Text = CommonStrings.CANCEL,
                    Name = CommonStrings.CANCEL,
                    Enabled = true
                };
                cm_Item.Click += event_cm_CarItem_Click;
                cm_Cars.Items.Add(cm_Item);
                if (Parent != null)
                {
                    cm_Cars.Show(Parent, LastScreenLocation);
                }
                else
                {
                    cm_Cars.Show(LastScreenLocation);
                }

                // Selecting the first entry (the default car when there is one) lets the keyboard
                // confirm it at once.
                cm_Cars.Items[0].Select();
            }
        }
        //------------------------------------------------------------------------------------------------------
        private void event_cm_CarItem_Click(object sender, EventArgs e)
        {
            // The sender must be an item placed in a ContextMenuStrip. The direct call from
            // event_cm_DriverItem_Click passes such an item.
            var cm_Cars = (ContextMenuStrip) ((ToolStripMenuItem) sender).Owner;
            var driverId = (string) ((ToolStripMenuItem) sender).Tag;
            var carId = ((ToolStripMenuItem) sender).Name;
            if (String.IsNullOrEmpty(carId) || carId == CommonStrings.CANCEL) return;
            // The all-cars entry unhides every car, including busy ones, hides itself and shows
            // the menu again without a parent control.
            if (CommonStrings.ALL_CARS == carId)
            {
                foreach (ToolStripMenuItem item in cm_Cars.Items)
                {
                    if (!item.Visible)
                    {
                        item.Visible = true;
                    }
                }
                ((ToolStripMenuItem) sender).Visible = false;
                cm_Cars.Show(LastScreenLocation);
                return;
            }
            // The first attempt never forces. BeginDriverShift asks before forcing.
            BeginDriverShift(driverId, carId, false);
        }
        //------------------------------------------------------------------------------------------------------
        private void BeginDriverShift(string _sDriverId, string _sCarId, bool _bForce)
        {
            try
            {
                var car = ListCar.Get().Find(_sCarId);
                // Rental checks apply only to public cars and only when not forced. The Id
                // comparison also rejects a lookup that returned another car.
                if ((car != null) && (car.Id == _sCarId) && (car.IsPublic_() && !_bForce))
                {
                    // Reloads rentals of this car for the database's current date before they are
                    // read.
                    _List_Rent.RefreshList("", _sCarId, Clock.DBDateTime.Date);
                    var blIsDriverRent = false;
                    var blIsAnotherRents = false;
                    var blIsFuture = false;
                    foreach (_ST_StaffRent rentInfo in _List_Rent.FindAll("", _sCarId))
                    {
                        // A rental is active when it has begun (or has no start) and has not ended
                        // (or has no end). For example, another driver's rental from 08:00 to
                        // 20:00 blocks a shift started at 12:00.
                        if (((rentInfo.BeginDate == null) || (rentInfo.BeginDate <= Clock.DBDateTime)) &&
                            ((rentInfo.EndDate == null) || (rentInfo.EndDate > Clock.DBDateTime)))
                        {
                            if (rentInfo.StaffId == _sDriverId)
                            {
                                blIsDriverRent = true;
                            }
                            else
                            {
                                blIsAnotherRents = true;
                                App._T_Log._MessageDebug(0, CommonStrings.BEGIN_DRIVER_SHIFT_E1 + " " + rentInfo.Serialize());
                            }
                        }
                        // A rental starting after now only marks a future booking. It does not
                        // block on its own.
                        if ((rentInfo.BeginDate != null) && (rentInfo.BeginDate > Clock.DBDateTime))
                        {
                            blIsFuture = true;
                        }
                    }
                    // An active rental by someone else always stops the shift. Details of that
                    // rental were logged in the loop.
                    if (blIsAnotherRents)
                    {
                        MessageBox.Show(CommonStrings.BEGIN_DRIVER_SHIFT_E1 + " " + CommonStrings.BEGIN_DRIVER_SHIFT_E2, CommonStrings.BEGIN_DRIVER_SHIFT,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    // With no own rental but a future one, OK turns on force and the shift is
                    // opened anyway. Cancel aborts.
                    if (!blIsDriverRent && blIsFuture)
                    {
                        if (DialogResult.OK ==
                            MessageBox.Show(CommonStrings.BEGIN_DRIVER_SHIFT_Q1, CommonStrings.BEGIN_DRIVER_SHIFT, MessageBoxButtons.OKCancel,
                                MessageBoxIcon.Information, MessageBoxDefaultButton.Button2))
                        {
                            _bForce = true;
                        }
                        else
                        {
                            return;
                        }
                    }
                    else if (!blIsDriverRent)
                        if (MessageBox.Show(CommonStrings.BEGIN_DRIVER_SHIFT_Q2, CommonStrings.BEGIN_DRIVER_SHIFT, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                        {
                            return;
                        }
                }
                // Opens the shift with the chosen car and the force flag as it now stands.
                ListStaff.Get().BeginDriverShift(_sDriverId, _sCarId, _bForce);
            }
            catch (InternalException ex)
            {
                // For error number 20526 on an unforced attempt, the user may retry once with
                // force. If the forced retry fails with the same number, it falls into the next
                // branch.
                if ((ex.Number == 20526) && !_bForce)
                {
                    if (DialogResult.OK ==
                        MessageBox.Show(CommonStrings.BEGIN_DRIVER_SHIFT_Q1, CommonStrings.SET_DRIVER_SHIFT, MessageBoxButtons.OKCancel, MessageBoxIcon.Information,
                            MessageBoxDefaultButton.Button2))
                        BeginDriverShift(_sDriverId, _sCarId, true);
                }
                else if (ex.Number >= 20000)
                {
                    // Errors numbered 20000 and above show the text of the last logged action, not
                    // the exception message.
                    EnumLogType outLastLogType = 0;
                    var outLastLogMessage = "";
                    App._T_Log.GetLastAction(ref outLastLogType, ref outLastLogMessage);
                    MessageBox.Show(outLastLogMessage, CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    App._T_Log._SetLastAction(EnumLogType.Debug, "UC_OnlineObject::BeginDriverShift::ORACLE ERROR::<" + ex.Message + ">");
                }
            }
            catch (Exception ex)
            {
                App._T_Log._SetLastAction(EnumLogType.Debug, "UC_OnlineObject::BeginDriverShift::ERROR::<" + ex.Message + ">");
            }
            finally
            {
                // Runs on every path, including the early returns. A forced retry passes through
                // it once in the inner call and again in the outer one.
                base.cMenuItem_Click(null, null);
            }
        }
    }
}

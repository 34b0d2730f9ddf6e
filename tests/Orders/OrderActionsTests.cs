using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CYVADEX.App;
using CYVADEX.Core;
using CYVADEX.CYVADEXControls;
using CYVADEX.ESTControls;
using CYVADEX.Forms;
using CYVADEX.UserControls;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using TelteRioServer;
using Xunit;

namespace Tests.Orders
{
    /// <summary>Jobs 4, 5, 7, 8 and 9 in the main window, after the login against the stand-in server,
    /// as a dispatcher works the accepted list.</summary>
    [Collection("Global")]
    public class OrderActionsTests : IDisposable
    {
        private readonly TelteRioServer.Server server = new TelteRioServer.Server(new Dispatcher(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "demo.json"))));
        private readonly FMain main;

        public OrderActionsTests()
        {
            Settings.JSONServerTemp = Commander.Instance.IP = "127.0.0.1";
            Settings.JSONPortTemp = Commander.Instance.Port = server.Start(0);
            _T_ORACLE_CON.sLogin = "dispatcher";
            _T_ORACLE_CON.sPassword = "demo";
            Global.OfficeId = "1";
            Assert.True(Commander.Instance.Connect(Commander.Instance.IP, Commander.Instance.Port));
            Assert.Equal(0, Commander.Instance.action(new PCGetSalt { Login = _T_ORACLE_CON.sLogin }, true));
            Assert.Equal(0, Commander.Instance.action_Login(_T_ORACLE_CON.sLogin, _T_ORACLE_CON.sPasswordHash, Global.OfficeId, out JsonCommandResult r));
            Global.RoleId = "1";
            Global.Commander = Commander.Instance; // as FMain sets it before the rights are read
            Access.Refresh(); // the user's rights, read once per program start (another test may have read none)
            typeof(ListPhoneNumberPattern).GetMethod("_Refresh", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new ListPhoneNumberPattern(), null); // and the phone patterns
            _List_Orders.RemoveAll();
            // the order lists of main windows other tests made stop following the orders (the program makes one)
            typeof(_List_Orders).GetField("OnChange", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            main = new FMain();
            main.Show();
            Pump(() => _List_Orders.Find("1") != null);
        }

        public void Dispose()
        {
            typeof(Commander).GetEvent("evConnected").RemoveEventHandler(Commander.Instance, Delegate.CreateDelegate(typeof(_EH_JSONCommanderConnected), main, "cmd_evConnected"));
            typeof(Commander).GetEvent("evOracleMainSessionKilled").RemoveEventHandler(Commander.Instance, Delegate.CreateDelegate(typeof(_EH_JSONCommanderConnected), main, "cmd_evOracleMainSessionKilled"));
            _T_BorderPanel.setBorderPanel(null); // the one focus frame of the program is not disposed with this window
            main.Dispose();
            Commander.Instance.close();
            _T_ORACLE_CON.ShedullerStop();
            server.Stop();
        }

        private static T Field<T>(object _o, string _name) =>
            (T)_o.GetType().GetField(_name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(_o);

        private UC_OrdersList Accepted => Field<UC_OrdersList>(main, "ucOrder_Accepted");
        private UCTopInfo TopInfo => Field<UCTopInfo>(main, "ucTopInfo");

        /// <summary>Counts the async void operations the program starts (a mode change sends the user shift status so),
        /// whose ends come back through the context the test runs in.</summary>
        class Operations : SynchronizationContext
        {
            public readonly SynchronizationContext inner = Current;
            public int Open;
            public override void OperationStarted() => Interlocked.Increment(ref Open);
            public override void OperationCompleted() => Interlocked.Decrement(ref Open);
            public override void Post(SendOrPostCallback d, object state) => inner.Post(d, state);
        }

        /// <summary>Does what the user does and pumps the window's messages until what it started has ended.</summary>
        private static void Settled(Action _do)
        {
            var operations = new Operations();
            SynchronizationContext.SetSynchronizationContext(operations);
            _do();
            SynchronizationContext.SetSynchronizationContext(operations.inner);
            Pump(() => operations.Open == 0);
        }

        /// <summary>Pumps the window's messages until the condition holds (20 s at most: a loaded machine answers and pushes slowly).</summary>
        private static void Pump(Func<bool> _until)
        {
            for (int i = 0; i < 400 && !_until(); i++) { Application.DoEvents(); Thread.Sleep(50); }
        }

        /// <summary>A new order taken as the take panel sends it, and picked in the accepted list.</summary>
        private Order TakeAndSelect(string _phone, EnumServiceType _service = EnumServiceType.None)
        {
            var order = new Order { CityId = "1", OfficeCallId = "1", ServiceType = _service };
            order.Phone.Number = _phone;
            order.AddressFrom.ParentId = "1";
            order.AddressFrom.AddressType = EnumAddressType.Base;
            Assert.True(_List_Orders.action_Take(order).IsEmpty);
            var grid = Field<CYVADEX_DataGridView>(Accepted, "dGV_Orders");
            Accepted._Refresh();
            grid.Focus();
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(x => ((Order)((EST_ObjectTag)x.Tag).Tag1).Id == order.Id).Cells[0];
            Application.DoEvents();
            return _List_Orders.Find(order.Id);
        }

        // Jobs 4, 8: each row of an order list shows its own order (a new row's cells get their own values).
        [Fact]
        public void EachRowOfAListShowsItsOwnOrder()
        {
            var order = new Order { CityId = "1", OfficeCallId = "1" };
            order.Phone.Number = "5553334444";
            order.AddressFrom.ParentId = "4";
            order.AddressFrom.AddressType = EnumAddressType.Base;
            Assert.True(_List_Orders.action_Take(order).IsEmpty);
            Accepted._Refresh();
            var rows = Field<CYVADEX_DataGridView>(Accepted, "dGV_Orders").Rows.Cast<DataGridViewRow>().ToList();
            string From(string _id) => ((cyvadex.core.Gui.Cell)rows.Single(x => ((Order)((EST_ObjectTag)x.Tag).Tag1).Id == _id).Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value).sText;
            Assert.Contains("Main", From("1"));
            Assert.Contains("Park", From(order.Id));
        }

        // Job 4: a copy opens the take panel with the pickup it copies (the order's stored address).
        [Fact]
        public void ACopyShowsThePickup()
        {
            var order = TakeAndSelect("5551112222");
            order.AddressFrom.Id = "7";
            main.SetMode(_ET_MainFormMode.CopyOrder, order);
            Assert.Contains("Main", Field<BralaFen>(Field<UCOrderTake>(main, "ucOrderTake"), "EST_CB_Street").Text);
        }

        // Job 4: Home on an order and F9 with nothing changed goes back to the lists, the order unlocked, and sends
        // nothing (the pickup's blank note reads as the panel writes it): the order keeps its change number.
        [Fact]
        public void AnEditWithNothingChangedGoesBackToTheLists()
        {
            var grid = Field<CYVADEX_DataGridView>(Accepted, "dGV_Orders");
            grid.Focus();
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(x => ((Order)((EST_ObjectTag)x.Tag).Tag1).Id == "1").Cells[0];
            EditWithNothingChanged(_List_Orders.Find("1")); // its pickup has no note
        }

        // Job 4: the same on an order taken here with no pickup note: the take sends no note, so the order's blank
        // note is the one the panel writes and F9 sends no change (the take sent an empty one, read as a changed note).
        [Fact]
        public void AnEditWithNothingChangedOfAnOrderTakenHereSendsNoChange()
        {
            var order = TakeAndSelect("5554446666", EnumServiceType.Taxi); // with its service, as the panel takes it
            Assert.Equal(0, Commander.Instance.action(new PCGetSalt { Login = _T_ORACLE_CON.sLogin }, true)); // the taken order's push is read
            Assert.True(string.IsNullOrEmpty(order.AddressFrom.Info));
            EditWithNothingChanged(order);
        }

        /// <summary>Home on the picked order and F9 with no edit: back to the lists, the order unlocked, its change number kept.</summary>
        private void EditWithNothingChanged(Order _order)
        {
            ListService.Refresh(); // as the program's start reads it, after the references
            long scn = _order.SCN;
            Settled(() => main.ucOrder_KeyUp(Accepted, new KeyEventArgs(Keys.Home)));
            Assert.Equal(_ET_MainFormMode.EditOrder, main.Mode);
            Settled(() => typeof(FMain).GetMethod("FMain_KeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { main, new KeyEventArgs(Keys.F9) }));
            Assert.Equal(_ET_MainFormMode.ViewOrders, main.Mode);
            Assert.Null(Field<UCOrderTake>(main, "ucOrderTake").Lock);
            Assert.Equal(0, Commander.Instance.action(new PCGetSalt { Login = _T_ORACLE_CON.sLogin }, true)); // a push is read before the next answer
            Assert.Equal(scn, _List_Orders.Find(_order.Id).SCN);
        }

        // Job 3: a new order of an organization on tariff 2.0 chooses its service level's additional services.
        [Fact]
        public void ANewOrderOnTariffTwoZeroChoosesAdditionalServices()
        {
            ListOrganization.Get().Find("1").TariffTwoZeroEnabled = true;
            ListServiceLevelElement.Get().Add(new ServiceLevelElement { Id = "1", AddServiceAcronym = "child-seat", IdServiceLevel = "1", IdOrganization = "1", CityId = "1" });
            try
            {
                Settled(() => main.SetMode(_ET_MainFormMode.TakeOrder, null));
                var choose = Field<Button>(Field<UCOrderTake>(main, "ucOrderTake"), "buttonMoreAdditionalService");
                string offered = null;
                var answer = new System.Windows.Forms.Timer { Interval = 300 };
                answer.Tick += (s, e) => Application.OpenForms.OfType<FormChooseAdditionalService>().ToList().ForEach(x => { offered = x.Controls.OfType<DevComponents.DotNetBar.Controls.CheckBoxX>().Single().Text; x.Close(); });
                answer.Start();
                choose.PerformClick();
                answer.Stop();
                Assert.Equal("Child seat", offered);
            }
            finally
            {
                ListOrganization.Get().Find("1").TariffTwoZeroEnabled = false;
                ListServiceLevelElement.Get().Remove("1");
            }
        }

        // Job 3: a call office chosen (F10) moves the new order to the office's organization, whose
        // service level the take panel then offers; F9 on it sends nothing and puts the focus on the
        // phone while it has none, then on the pickup's street.
        [Fact]
        public void ACallOfficeChosenMovesTheOrderToItsOrganization()
        {
            Settled(() => main.SetMode(_ET_MainFormMode.TakeOrder, null));
            var offices = Field<ComboBox>(TopInfo, "comboBox_OfficeCall");
            Settled(() => offices.SelectedItem = offices.Items.Cast<Office>().Single(x => x.Id == "3"));
            var take = Field<UCOrderTake>(main, "ucOrderTake");
            Assert.Equal("3", take.get_Order().OrganizationId);
            Assert.Equal("Comfort (Comfort tariff)", Field<BralaFen>(take, "bralaFen_ServiceLevel").Text);
            Action f9 = () => typeof(FMain).GetMethod("FMain_KeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { main, new KeyEventArgs(Keys.F9) });
            Settled(f9);
            var phone = Field<EST_TextBox>(TopInfo, "CYVADEX_tb_PhoneNum");
            Assert.True(phone.ContainsFocus);
            phone.Text = "9876543";
            Settled(() => TopInfo.GetType().GetMethod("cyvadex_Control_ChoiceComplete", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(TopInfo, new object[] { phone, true }));
            Settled(f9);
            Assert.Equal(_ET_MainFormMode.TakeOrder, main.Mode);
            Assert.True(Field<Control>(take, "EST_CB_Street").ContainsFocus);
        }

        // Job 3: a district chosen while a stand of another district is chosen becomes the new order's area.
        [Fact]
        public void ADistrictChosenAfterAStandOfAnotherBecomesTheOrdersArea()
        {
            var stand = new Area { AreaId = "s1", AreaTypeId = EnumAreaType.Stand, ParentAreaId = "1", AreaName = "Rank", IdCity = "1" };
            ListArea.Add(stand);
            try
            {
                Settled(() => main.SetMode(_ET_MainFormMode.TakeOrder, null));
                var take = Field<UCOrderTake>(main, "ucOrderTake");
                Action<string, string> choose = (box, id) =>
                {
                    Field<ComboBox>(take, box).SelectedItem = Field<ComboBox>(take, box).Items.Cast<Area>().Single(a => a.Id == id);
                    typeof(UCOrderTake).GetMethod(box + "_SelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(take, new object[] { Field<ComboBox>(take, box), EventArgs.Empty });
                };
                // the area chosen by hand, which the take sends as the pickup's area
                choose("CB_Stand", "s1");
                Assert.Equal("s1", take.get_Order().AddressFrom.AreaIdManual);
                choose("CB_District", "2");
                Assert.Equal("2", take.get_Order().AddressFrom.AreaIdManual);
            }
            finally { ListArea.Remove(stand); }
        }

        // Job 5: the number of a caller with a current order, typed into a new order, opens the filter of the caller's orders.
        [Fact]
        public void ACallersNumberOpensTheFilterOfItsOrders()
        {
            Settled(() => main.SetMode(_ET_MainFormMode.TakeOrder, null));
            var phone = Field<EST_TextBox>(TopInfo, "CYVADEX_tb_PhoneNum");
            phone.Text = "1112233"; // order 1's phone in the city's pattern
            Settled(() => TopInfo.GetType().GetMethod("cyvadex_Control_ChoiceComplete", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(TopInfo, new object[] { phone, true }));
            Assert.Equal(_ET_MainFormMode.ViewFilterOrders, main.Mode);
        }

        // Job 3: the look-up of a caller's bad story that the server cannot answer (the connection is
        // down) ends; it is not sent again and again (on the window's thread, which it held).
        [Fact]
        public void ABadStoryLookUpTheServerCannotAnswerEnds()
        {
            typeof(Commander).GetField("stop", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Commander.Instance, true); // each command fails at once, as with the connection down
            var lookUp = new Thread(() => typeof(UCTopInfo).GetMethod("RefreshBadStory", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(TopInfo, new object[] { new OrderPhone { Number = "74951234567" }, "", false })) { IsBackground = true };
            lookUp.Start();
            Assert.True(lookUp.Join(5000));
        }

        // Job 3: a caller's number with a bad story, typed into a new order, shows the story in the top panel.
        [Fact]
        public void ACallersBadStoryIsShownInTheTopPanel()
        {
            Assert.Equal(0, Commander.Instance.action(new _JSON_PCSetBadStory { PhoneNumber = "74951234567", CancelDescription = "Did not pay" }, true));
            Settled(() => main.SetMode(_ET_MainFormMode.TakeOrder, null));
            var phone = Field<EST_TextBox>(TopInfo, "CYVADEX_tb_PhoneNum");
            phone.Text = "4951234567";
            Settled(() => TopInfo.GetType().GetMethod("cyvadex_Control_ChoiceComplete", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(TopInfo, new object[] { phone, true }));
            Assert.Equal(1, Field<DataGridView>(TopInfo, "dGV_BadStory").RowCount);
        }

        // Job 5: the extended filter's period reads from left to right: the begin's date and time
        // under their label, then the end's.
        [Fact]
        public void TheExtendedFiltersPeriodReadsFromBeginToEnd()
        {
            Func<string, Control> c = name => Field<Control>(TopInfo, name);
            foreach (var side in new[] { "Begin", "End" })
                Assert.True(c("label_ExtFilter" + side).Left == c("ExtFilter_Date" + side).Left && c("ExtFilter_Date" + side).Left == c("ExtFilter_Time" + side).Left
                    && c("label_ExtFilter" + side).Bottom <= c("ExtFilter_Date" + side).Top && c("label_ExtFilter" + side).Text == side, side);
            Assert.True(c("ExtFilter_DateBegin").Right < c("ExtFilter_DateEnd").Left);
        }

        // Job 5: when the selected order is cancelled (its dialog and the wait splash take the focus
        // meanwhile), the top panel shows the order selected in its place.
        [Fact]
        public void TheTopPanelFollowsTheSelectionWhenAnOrderIsCancelled()
        {
            var order = TakeAndSelect("5551112222");
            Assert.Equal(order.Id, TopInfo.get_Order().Id);
            var answer = new System.Windows.Forms.Timer { Interval = 300 };
            answer.Tick += (s, e) =>
            {
                foreach (var form in Application.OpenForms.OfType<form_OrderCancel>().ToList())
                {
                    Field<ComboBox>(form, "cB_Text").SelectedIndex = 1;
                    Field<Button>(form, "bYes").PerformClick();
                }
            };
            answer.Start();
            Accepted.make_ActionOrderCancel(order);
            answer.Stop();
            Pump(() => TopInfo.get_Order()?.Id == "1");
            Assert.Equal("1", TopInfo.get_Order()?.Id);
        }

        // Job 5: a list whose only row is the order (the driver-set list, order 2 with its driver) brings it into the
        // top panel when it gets the focus (mono selects that row while the list has none, so a click changes no selection).
        [Fact]
        public void AListWhoseOnlyRowIsTheOrderBringsItIntoTheTopPanel()
        {
            var grid = Field<CYVADEX_DataGridView>(Field<UC_OrdersList>(main, "ucOrder_SetDriver"), "dGV_Orders");
            Pump(() => grid.RowCount == 1);
            grid.Focus();
            Pump(() => TopInfo.get_Order()?.Id == "2");
            Assert.Equal("2", TopInfo.get_Order()?.Id);
        }

        // Job 7: an accepted order is offered the cancel types.
        [Fact]
        public void AnAcceptedOrderIsOfferedTheCancelTypes()
        {
            using (var form = new form_OrderCancel(_List_Orders.Find("1")))
                Assert.Contains(Field<ComboBox>(form, "cB_Text").Items.Cast<object>(), x => x.ToString() == "Client refused");
        }

        // Job 9: an accepted order's menu opens the order's messages.
        [Fact]
        public void TheOrderMenuOpensTheOrdersMessages()
        {
            TakeAndSelect("5551112222");
            var item = Field<ContextMenuStrip>(Accepted, "_contextMenu").Items.Cast<ToolStripItem>().Single(x => (x.Tag as EST_ObjectTag)?.Tag1 == _T_Options.DB_ACTION_SET_MESSAGE);
            bool opened = false;
            var close = new System.Windows.Forms.Timer { Interval = 300 };
            close.Tick += (s, e) => Application.OpenForms.OfType<FormMessageList>().ToList().ForEach(x => { opened = true; x.Close(); });
            close.Start();
            Assert.True(item.Available);
            Settled(() => item.PerformClick());
            close.Stop();
            Assert.True(opened);
        }

        // Jobs 5, 9: End in the accepted list takes the order's idle time in minutes, typed into its row and sent with Return.
        [Fact]
        public void EndSetsTheIdleTimeInTheAcceptedList()
        {
            var grid = Field<CYVADEX_DataGridView>(Accepted, "dGV_Orders");
            Pump(() => grid.RowCount == 1);
            grid.Focus();
            Settled(() => Accepted.action_KeyUp(new KeyEventArgs(Keys.End)));
            var splash = typeof(SplasherAction).GetField("mySplashThread", BindingFlags.NonPublic | BindingFlags.Static);
            Pump(() => splash.GetValue(null) == null);
            // the keys as the grid gets them (mono's grid sends them on to the cell's editing box)
            var wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (var key in new[] { (0x0102 /* WM_CHAR */, '1'), (0x0102, '5'), (0x0100 /* WM_KEYDOWN */, '\r') })
                wndProc.Invoke(grid, new object[] { System.Windows.Forms.Message.Create(grid.Handle, key.Item1, (IntPtr)key.Item2, IntPtr.Zero) });
            Pump(() => _List_Orders.Find("1").IdleTime > DateTime.Now.AddMinutes(10));
            Assert.InRange(_List_Orders.Find("1").IdleTime, DateTime.Now.AddMinutes(10), DateTime.Now.AddMinutes(16));
            // an edit ended without Return, as the focus leaves (here of the pickup cell, which a click makes current), keeps the order in the list
            grid.CurrentCell = grid.Rows[0].Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name];
            Settled(() => Accepted.action_KeyUp(new KeyEventArgs(Keys.End)));
            Pump(() => splash.GetValue(null) == null);
            Field<Control>(TopInfo, "CYVADEX_tb_OrderAccept").Focus(); // a box that picks no order (the on-sale list would pick order 3, whose message to this user opens a dialog)
            Application.DoEvents();
            Accepted._Refresh();
            Assert.Equal(1, grid.RowCount);
            // an edit left with Escape (mono's grid reports no end of it) leaves the list following the orders: a new one is listed
            grid.Focus();
            Settled(() => Accepted.action_KeyUp(new KeyEventArgs(Keys.End)));
            Pump(() => splash.GetValue(null) == null);
            wndProc.Invoke(grid, new object[] { System.Windows.Forms.Message.Create(grid.Handle, 0x0100 /* WM_KEYDOWN */, (IntPtr)Keys.Escape, IntPtr.Zero) });
            Assert.False(grid.IsCurrentCellInEditMode);
            TakeAndSelect("5551112222");
        }

        // Job 7: F6 on an order the server flagged (demo order 1's time expired) opens its cancel form; No there
        // opens the form that clears its cancel description.
        [Fact]
        public void F6OnAFlaggedOrderOffersItsCancel()
        {
            var grid = Field<CYVADEX_DataGridView>(Accepted, "dGV_Orders");
            grid.Focus();
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(x => ((Order)((EST_ObjectTag)x.Tag).Tag1).Id == "1").Cells[0];
            Application.DoEvents();
            var opened = new System.Collections.Generic.List<Type>();
            var close = new System.Windows.Forms.Timer { Interval = 200 };
            close.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(x => x is FormOrderCancel2 || x is FormOrderClearCancelDescription).ToList()
                .ForEach(x => { opened.Add(x.GetType()); x.DialogResult = DialogResult.No; });
            close.Start();
            Settled(() => Accepted.action_KeyUp(new KeyEventArgs(Keys.F6)));
            close.Stop();
            Assert.Equal(new[] { typeof(FormOrderCancel2), typeof(FormOrderClearCancelDescription) }, opened);
        }

        // Job 9: the client card opens on its phone box and lists the caller's pays with their pay types; a pay's
        // menu credits a bonus for its order, which the account's balance then holds.
        [Fact]
        public void TheClientCardCreditsABonusForAPaysOrder()
        {
            ListPayType.RefreshList(); // loaded once, on first use, in the program (another test may have loaded none)
            using (var card = new FormClientCard(main))
            {
                card.Show();
                var phone = Field<EST_TextBox>(card, "EST_tB_PhoneNum");
                Assert.Same(phone, card.ActiveControl);
                phone.Text = "84951112233";
                var totals = Field<DataGridView>(card, "dGV_ClientPayTotal");
                Click(card, totals, totals.Rows.Cast<DataGridViewRow>().Single(x => x.Tag is _ST_PayTotal).Index, "dGV_PayTotal_MouseDoubleClick", MouseButtons.Left);
                var pays = Field<DataGridView>(card, "dGV_ClientPay");
                Click(card, pays, pays.Rows.Cast<DataGridViewRow>().Single(x => (x.Tag as Pay)?.OrderId == "1").Index, "dGV_ClientPay_MouseClick", MouseButtons.Right);
                var menu = Field<ContextMenuStrip>(card, "cmenu");
                Assert.True(menu.Visible && menu.Items[2].Enabled);
                var answer = new System.Windows.Forms.Timer { Interval = 300 };
                answer.Tick += (s, e) => Application.OpenForms.OfType<FormClientBonusOrderHands>().ToList().ForEach(x =>
                {
                    Field<TextBox>(x, "textBox_BonusSum").Text = "100";
                    Field<Button>(x, "button_Yes").PerformClick();
                });
                answer.Start();
                menu.Items[2].PerformClick();
                answer.Stop();
                menu.Close();
                Assert.Equal(string.Format("{0:N} ", 250m), Field<TextBox>(card, "tB_Balance").Text);
            }
        }

        // Job 13: the client card's total rows add up its pays' sums and counts (a pay of 200 in, one of 50 out).
        [Fact]
        public void TheClientCardsTotalRowsAddUpItsPays()
        {
            ListPayType.RefreshList(); // loaded once, on first use, in the program (another test may have loaded none)
            using (var card = new FormClientCard(main))
            {
                card.Show();
                Field<EST_TextBox>(card, "EST_tB_PhoneNum").Text = "84951112233";
                var totals = Field<DataGridView>(card, "dGV_ClientPayTotal");
                var total = totals.Rows.Cast<DataGridViewRow>().Single(x => x.Tag as string == global::LocalizationStrings.CommonStrings.TOTAL);
                Assert.Equal(new object[] { 50d, 200d, 2 }, new[] { _T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB, _T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR, _T_Options.CN_ACCOUNT_PAY_COUNT }.Select(x => total.Cells[x.Name].Value));
                Click(card, totals, total.Index, "dGV_PayTotal_MouseDoubleClick", MouseButtons.Left); // all the pays listed
                var pays = Field<DataGridView>(card, "dGV_ClientPay");
                total = pays.Rows.Cast<DataGridViewRow>().Single(x => x.Tag as string == global::LocalizationStrings.CommonStrings.TOTAL);
                Assert.Equal(new object[] { 50d, 200d }, new[] { _T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB, _T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR }.Select(x => total.Cells[x.Name].Value));
            }
        }

        /// <summary>A click of the mouse on the middle of the grid's row, handed to the card's handler of it.</summary>
        private static void Click(Form _card, DataGridView _grid, int _row, string _handler, MouseButtons _button)
        {
            var cell = _grid.GetCellDisplayRectangle(_grid.Columns[_T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name].Index, _row, false);
            _card.GetType().GetMethod(_handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(_card, new object[] { _grid, new MouseEventArgs(_button, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0) });
        }

        // Job 8: OK on the unset-driver dialog while no reason is chosen (none preselected) asks for one.
        [Fact]
        public void UnsettingADriverWithNoReasonChosenAsksForOne()
        {
            using (var unset = new FOrderUnsetDriver("101"))
            {
                typeof(FOrderUnsetDriver).GetMethod("b_OK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(unset, new object[] { null, EventArgs.Empty });
                Assert.Equal(DialogResult.None, unset.DialogResult);
            }
        }

        // Job 8: set for sale puts an accepted order up for sale, and F5 on it opens the form that takes it off.
        [Fact]
        public void SetForSalePutsAnAcceptedOrderUpForSale()
        {
            var order = TakeAndSelect("5551112222");
            var close = new System.Windows.Forms.Timer { Interval = 200 };
            bool opened = false;
            close.Tick += (s, e) => Application.OpenForms.OfType<FOrderSetForSale>().ToList().ForEach(x => { opened = true; x.Close(); });
            close.Start();
            Accepted.make_ActionOrderSetForSale(order, EnumDBAction.ORDER_SET_FOR_SALE);
            close.Stop();
            Pump(() => _List_Orders.Find(order.Id).Status == EnumOrderStatus.AcceptedToSale);
            Assert.Equal(EnumOrderStatus.AcceptedToSale, _List_Orders.Find(order.Id).Status);
            // our own sale stays in the working list
            var working = Field<CYVADEX_DataGridView>(Field<UC_OrdersList>(main, "ucOrder_Working"), "dGV_Orders");
            Pump(() => working.RowCount == 1);
            Assert.Equal(order.Id, ((Order)((EST_ObjectTag)working.Rows[0].Tag).Tag1).Id);
            // F5's default action on it opens the form that takes it off sale
            close.Start();
            Accepted.make_Action(_List_Orders.Find(order.Id), _List_OrderAction.get_DefaultAction(EnumOrderStatus.AcceptedToSale));
            close.Stop();
            Assert.True(opened);
        }

        // Job 8: a sold order (no car of its own) shows in the top panel with the car of its driver's shift.
        // Job 10: a status given to a driver in his shift is stored, the status bar and set driver's warning name it;
        // its No leaves the callsign box, with the keys, for another callsign.
        [Fact]
        public void ADriversStatusIsNamedInTheSetDriverWarning()
        {
            ListStaffStatus.RefreshList(); // asked on first use, which may have been another test's server
            ListDriverShift.set_DriverShiftStatus("2", ListStaffStatus.FindAll(EnumStaffStatusType.DriverShift).Single(s => s.Description == "Car repair").Id);
            EnumLogType type = EnumLogType.Info;
            string action = "";
            _T_Log.GetLastAction(ref type, ref action);
            Assert.EndsWith("(Car repair).", action);
            Pump(() => ListDriverShift.Get().Find("2").DriverStatus?.Description == "Car repair");
            using (var warning = new FormSetDriverWarning(ListStaff.Get().Find("13")))
                Assert.Contains("'Car repair'", Field<Label>(warning, "label1").Text);
            var order = TakeAndSelect("5551112222");
            var splash = typeof(SplasherAction).GetField("mySplashThread", BindingFlags.NonPublic | BindingFlags.Static);
            Pump(() => splash.GetValue(null) == null); // as the sell test, once the wait splash is gone
            Pump(() => Accepted.make_ActionPrepare(order, EnumDBAction.ORDER_SET_DRIVER)); // and the accept time has passed by the server's clock
            Accepted.make_ActionOrderSetDriver(order, EnumDBAction.ORDER_SET_DRIVER);
            var no = new System.Windows.Forms.Timer { Interval = 200 };
            no.Tick += (s, e) => Application.OpenForms.OfType<FormSetDriverWarning>().ToList().ForEach(x => Field<Button>(x, "button_No").PerformClick());
            no.Start();
            typeof(UCTopInfo).GetMethod("event_cm_DriverShiftItem_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(TopInfo, new object[] { new ToolStripMenuItem { Name = "13" }, EventArgs.Empty });
            no.Stop();
            Pump(() => TopInfo.CYVADEX_tb_Callsign.Focused); // the focus comes through the window's messages
            Assert.True(TopInfo.SetDriverWorking);
            Assert.True(TopInfo.CYVADEX_tb_Callsign.Focused);
        }

        // Job 10: the top panel's driver tab, opened on a driver without an account after one with an
        // account, shows no account or balance of the driver before.
        [Fact]
        public void ADriverWithoutAnAccountShowsNoneOfTheDriverBefore()
        {
            ListDriverAccount.Get().Add(new DriverAccount("{\"driver-account\":{\"driver-account-id\":\"d13\",\"account-id\":\"A13\",\"staff-id\":\"13\",\"account-saldo\":500}}"));
            try
            {
                Settled(() => TopInfo.RefreshDriverInfo("13", true));
                Assert.Contains("A13", Field<Control>(TopInfo, "label_Account").Text);
                Settled(() => TopInfo.RefreshDriverInfo("12", true));
                Assert.DoesNotContain("A13", Field<Control>(TopInfo, "label_Account").Text);
                Assert.DoesNotContain("500", Field<Control>(TopInfo, "label_Balance").Text);
            }
            finally { ListDriverAccount.Get().Remove("d13"); }
        }

        // Job 6: a distance typed on closing an order prices the trip by the tariff (the sum's lock starts closed):
        // 12.1 km count as 13, Demo Taxi's 100 for 2 km and 20 a further km; the box holds only what the form reads.
        [Fact]
        public void ADistanceTypedOnClosingPricesTheTrip()
        {
            using (var close = new FormOrderClose(_List_Orders.Find("2")))
            {
                var distance = Field<Control>(close, "cyvadexTB_Distance");
                distance.Text = "12.1";
                typeof(FormOrderClose).GetMethod("_Validated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(close, new object[] { distance, EventArgs.Empty });
                Assert.Equal("320", Field<Control>(close, "cyvadexTB_Price").Text);
                // typed key by key, the boxes take no comma, which the form would read as no distance or price
                void Typed(Control _box, string _text)
                {
                    _box.Text = "";
                    foreach (char c in _text)
                        typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_box, new object[] { System.Windows.Forms.Message.Create(_box.Handle, 0x0102 /* WM_CHAR */, (IntPtr)c, IntPtr.Zero) });
                }
                Typed(distance, "4,5");
                Assert.Equal("45", distance.Text);
                var price = Field<Control>(close, "cyvadexTB_Price");
                typeof(FormOrderClose).GetMethod("buttonSumLock_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(close, new object[] { null, EventArgs.Empty }); // the lock opened
                Typed(price, "350,5");
                Assert.Equal("3505", price.Text);
            }
        }

        // Job 6: an order of a city three hours ahead of the server, closed now, ends now also after a field is left;
        // only its date boxes show the city's time.
        [Fact]
        public void AnOrderOfACityAheadClosedNowEndsNow()
        {
            var city = _List_Orders.Find("2").City;
            var zone = city.TimeZoneName;
            city.TimeZoneName = "+03:00";
            try
            {
                using (var close = new FormOrderClose(_List_Orders.Find("2")))
                {
                    var distance = Field<Control>(close, "cyvadexTB_Distance");
                    distance.Text = "12.1";
                    typeof(FormOrderClose).GetMethod("_Validated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(close, new object[] { distance, EventArgs.Empty });
                    Assert.InRange(close.TripEnd, Clock.DBDateTime.AddMinutes(-1), Clock.DBDateTime.AddMinutes(1)); // closed now
                    Assert.Equal(close.TripEnd.AddHours(3), Field<EST_DatePicker>(close, "cyvadexDP_DateEnd").Value);
                }
            }
            finally { city.TimeZoneName = zone; }
        }

        [Fact]
        public void ASoldOrderShowsTheCarOfItsDriversShift()
        {
            _List_Orders.action_SellOrder(_List_Orders.Find("2"), "2", "2");
            Pump(() => _List_Orders.Find("2").Status == EnumOrderStatus.Sold);
            TopInfo.Init(_ET_MainFormMode.ViewOrders, _List_Orders.Find("2").Clone());
            Assert.StartsWith("Vesta white", TopInfo.label_AutoInfo.Text);
        }

        // Jobs 5, 10: the top panel's first driver box shows the order's queue's first callsign, in a font its inside
        // (within the border) holds: mono draws no line taller than that.
        [Fact]
        public void TheTopPanelsDriverBoxShowsTheQueuesCallsign()
        {
            TopInfo.Init(_ET_MainFormMode.ViewOrders, _List_Orders.Find("1").Clone());
            var box = Field<Label>(TopInfo, "label_DriverParking1");
            Assert.Equal("102", box.Text);
            Assert.True(TextRenderer.MeasureText(box.Text, box.Font).Height <= box.ClientSize.Height);
        }

        // Job 8: to sell, the buyer's callsign box has the focus once the wait splash is gone.
        [Fact]
        public void SellGivesTheCallsignBoxTheFocus()
        {
            var order = TakeAndSelect("5551112222");
            Accepted.make_ActionOrderSell(order);
            var splash = typeof(SplasherAction).GetField("mySplashThread", BindingFlags.NonPublic | BindingFlags.Static);
            Pump(() => splash.GetValue(null) == null);
            Pump(() => TopInfo.CYVADEX_tb_Callsign.Focused);
            Assert.True(TopInfo.CYVADEX_tb_Callsign.Focused);
        }

        // Job 9: a sum typed with a dot on correcting a cashless order is read as typed, also in a culture whose
        // decimal separator is the dot (where a comma groups thousands).
        [Fact]
        public void ACorrectedSumTypedWithADotIsReadAsTyped()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            try
            {
                using (var correct = new FormCorrectCashlessOrder(_List_Orders.Find("1")))
                {
                    Field<Control>(correct, "estTB_ContractorHandsSum").Text = "150.50";
                    Assert.Equal(150.50m, correct.ContractorHandsSum);
                    Field<Control>(correct, "estTB_DriverHandsSum").Text = "150.50";
                    Assert.Equal(150.50m, correct.DriverHandsSum);
                }
            }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
        }

        // Job 4: a copy of an order with no organization shows the pickup it copies.
        [Fact]
        public void ACopyOfAnOrderWithoutAnOrganizationShowsThePickup()
        {
            var order = TakeAndSelect("5551113333");
            order.AddressFrom.Id = "7";
            order.OrganizationId = "";
            main.SetMode(_ET_MainFormMode.CopyOrder, order);
            Assert.Contains("Main", Field<BralaFen>(Field<UCOrderTake>(main, "ucOrderTake"), "EST_CB_Street").Text);
        }

        // Job 4: a copy of an order whose tariff's contractor is in the list shows the client's gender.
        [Fact]
        public void ACopyShowsTheClientsGender()
        {
            var order = TakeAndSelect("5551116666");
            order.Tariff.ContractorId = "1"; // the cash tariff, first in the list
            order.Phone.ClientGender = 1;
            main.SetMode(_ET_MainFormMode.CopyOrder, order);
            Assert.Equal(2, Field<BralaFen>(TopInfo, "CYVADEX_cb_Gender").SelectedIndex); // the combo's first item is no gender
        }

        // Job 4: an edited order whose idle time box holds text that is no number is read, its idle time kept.
        [Fact]
        public void AnEditWithAnIdleTimeThatIsNoNumberIsRead()
        {
            var order = _List_Orders.Find("1");
            Settled(() => main.SetMode(_ET_MainFormMode.EditOrder, order));
            var take = Field<UCOrderTake>(main, "ucOrderTake");
            Field<Control>(take, "EST_tB_IdleTime").Text = "ab";
            Assert.Equal(order.IdleTime, take.get_Order().IdleTime);
        }

        // Job 3: a contractor card the card list does not hold leaves the client's names empty.
        [Fact]
        public void AContractorCardNotInTheListLeavesTheNamesEmpty()
        {
            Settled(() => main.SetMode(_ET_MainFormMode.TakeOrder, null));
            TopInfo.get_Order().ContractorCardId = "c404";
            TopInfo.notify_ChangeOrder(ChangeOrderFlag.FromInt64(137438953472L));
            Assert.Equal("", Field<Control>(TopInfo, "CYVADEX_tb_CustomerLastName").Text);
        }

        // Job 5: the payment tab left and chosen again on the same order reads its payments again (leaving cleared them).
        [Fact]
        public void ThePaymentTabChosenAgainReadsThePaymentsAgain()
        {
            var order = TakeAndSelect("5551115555");
            var tabs = Field<TabControl>(TopInfo, "tabControl_Right");
            var pay = Field<TabPage>(TopInfo, "tp_Payment");
            if (pay.Parent == null) tabs.TabPages.Insert(1, pay);
            tabs.SelectedTab = pay;
            tabs.SelectedIndex = 0;
            typeof(UCTopInfo).GetMethod("RefreshOrderPay", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(TopInfo, new object[] { null }); // as a new order's panel clears it
            var said = new StringWriter();
            var console = Console.Out;
            Console.SetOut(said);
            try { tabs.SelectedTab = pay; }
            finally { Console.SetOut(console); }
            Assert.Contains("pc-get-order-pay", said.ToString());
        }

        // Job 6: the online button of the drivers panel keeps only the drivers online.
        [Fact]
        public void TheDriversPanelsOnlineButtonKeepsTheOnlineDrivers()
        {
            var panels = Field<System.Collections.IEnumerable>(Field<object>(Field<object>(main, "oDockManager"), "_panelRight"), "listUC");
            var panel = panels.OfType<UCOnlineObject>().First(x => x.DbObjectType == EnumDBObjectType.Driver);
            panel._Refresh(); // as its tab shown does
            var grid = Field<DataGridView>(Field<UC_ObjectList>(panel, "oObjectList"), "my_dGV_ObjectList");
            Pump(() => grid.RowCount > 0);
            int before = grid.RowCount;
            ((ToolStripButton)Field<ToolStrip>(panel, "tS_Control").Items[_T_Options.DB_ACTION_DRIVER_SHIFT_ONLINE.sCaption]).Checked = true;
            Pump(() => grid.RowCount < before);
            Assert.True(grid.RowCount < before);
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CYVADEX.App;
using CYVADEX.Core;
using CYVADEX.CYVADEXControls;
using CYVADEX.UserControls;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Gui;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using TelteRioServer;
using Xunit;

namespace Tests.Cyvadex
{
    [Collection("Global")]
    public class OrdersListTests
    {
        static CYVADEX_DataGridView Grid(UC_OrdersList _list) =>
            (CYVADEX_DataGridView)typeof(UC_OrdersList).GetField("dGV_Orders", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_list);

        // A list redraws a cell only when its image id changes: orders that show different status icons differ in id.
        [Fact]
        public void OrdersWithDifferentStatusIconsHaveDifferentIconIds()
        {
            var own = CellContent.get_OrderStatusImage(new Order { Status = cyvadex.core.Enums.EnumOrderStatus.SetDriver });
            var bought = CellContent.get_OrderStatusImage(new Order { Status = cyvadex.core.Enums.EnumOrderStatus.SetDriver, OrganizationBuyerId = "3" });
            Assert.NotSame(own.Image, bought.Image);
            Assert.NotEqual(own.Id, bought.Id);

            var failedCall = CellContent.get_OrderStatusImage(new Order { Status = cyvadex.core.Enums.EnumOrderStatus.Waiting, CallCountUnsuccess = 1 });
            var call = CellContent.get_OrderStatusImage(new Order { Status = cyvadex.core.Enums.EnumOrderStatus.Waiting, CallCountSuccess = 1 });
            Assert.NotSame(failedCall.Image, call.Image);
            Assert.NotEqual(failedCall.Id, call.Id);
        }

        [Fact]
        public void OrderGridShowsTheOrdersPushedIntoTheOrderListWithTheOptionsColumnsAndFollowsTheirState()
        {
            var server = new TelteRioServer.Server(new Dispatcher(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "demo.json"))));
            try
            {
                Global.Commander = Commander.Instance;
                Global.OfficeId = "1";
                Assert.True(Commander.Instance.Connect("127.0.0.1", server.Start(0)));
                _T_ORACLE_CON.sPassword = "demo";
                Assert.Equal(0, Commander.Instance.action(new PCGetSalt { Login = "dispatcher" }, true));
                Assert.Equal(0, Commander.Instance.action_Login("dispatcher", _T_ORACLE_CON.sPasswordHash, "1", out JsonCommandResult r));
                foreach (var reference in new[] { JsonReferenceType.Organization, JsonReferenceType.AllowableOrganization, JsonReferenceType.AllowableService }) // as FMain loads them
                    Assert.Equal(0, Commander.Instance.action(new PCGetReference(reference), true));
                _List_Orders.RemoveAll();
                using (var form = new Form())
                {
                    var list = new UC_OrdersList(_ET_OrderListType.Accepted) { Dock = DockStyle.Top };
                    var driverSet = new UC_OrdersList(_ET_OrderListType.DriverAssign) { Dock = DockStyle.Fill };
                    form.Controls.AddRange(new Control[] { driverSet, list });
                    form.Show();
                    var grid = Grid(list);
                    Assert.Empty(grid.Rows);

                    // the orders come as the program asks for them; the list follows _List_Orders
                    Assert.Equal(0, Commander.Instance.action(new PCGetReference(JsonReferenceType.Order), true));
                    var row = grid.Rows.Cast<DataGridViewRow>().Single();
                    Assert.Equal("1", ((Order)((EST_ObjectTag)row.Tag).Tag1).Id);
                    Assert.StartsWith("st. Main", ((Cell)row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value).sText);
                    Assert.NotNull(grid.Columns[_T_Options.CN_ORDER_STATE_1.Name]);

                    // a driver set on the order moves it to the driver-set list
                    Assert.Equal(0, Commander.Instance.action(new _JSON_PCSetDriver { OrderId = "1", DriverId = "12" }, true));
                    Assert.Empty(grid.Rows);
                    Assert.Contains(Grid(driverSet).Rows.Cast<DataGridViewRow>(), x => ((Order)((EST_ObjectTag)x.Tag).Tag1).Id == "1");
                }
            }
            finally
            {
                Commander.Instance.close();
                server.Stop();
            }
        }
    }
}

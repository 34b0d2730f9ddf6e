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
        [Fact]
        public void OrderGridShowsTheOrdersPushedIntoTheOrderListWithTheOptionsColumns()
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
                Assert.Equal(0, Commander.Instance.action(new PCGetReference(JsonReferenceType.AllowableOrganization), true));
                _List_Orders.RemoveAll();
                using (var form = new Form())
                {
                    var list = new UC_OrdersList(_ET_OrderListType.Accepted) { Dock = DockStyle.Fill };
                    form.Controls.Add(list);
                    form.Show();
                    var grid = (CYVADEX_DataGridView)typeof(UC_OrdersList).GetField("dGV_Orders", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list);
                    Assert.Equal(0, grid.Rows.Count);

                    // the orders come as the program asks for them; the list follows _List_Orders
                    Assert.Equal(0, Commander.Instance.action(new PCGetReference(JsonReferenceType.Order), true));
                    var row = grid.Rows.Cast<DataGridViewRow>().Single();
                    Assert.Equal("1", ((Order)((EST_ObjectTag)row.Tag).Tag1).Id);
                    Assert.StartsWith("Main st.", ((Cell)row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value).sText);
                    Assert.NotNull(grid.Columns[_T_Options.CN_ORDER_STATE_1.Name]);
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

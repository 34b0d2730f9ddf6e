using System.Reflection;
using System.Windows.Forms;
using CYVADEX.App;
using CYVADEX.ESTControls;
using cyvadex.core.Enums;
using cyvadex.core.Utils;
using Xunit;

namespace Tests.Cyvadex
{
    public class CyvadexTests
    {
        static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        [Fact]
        public void LogWritesMessagesUpToItsDebugLevelAndKeepsTheLastAction()
        {
            var grid = new DataGridView();
            var lastAction = new ToolStripTextBox();
            ((_T_Log)Global.Logger).Init(1, grid, lastAction);

            Global.Logger.MessageDebug(1, "shown");
            Global.Logger.MessageDebug(2, "skipped");
            _T_Log._SetLastAction(EnumLogType.Error, "order refused");

            var rows = new System.Collections.Generic.List<DataGridViewRow>();
            foreach (DataGridViewRow row in grid.Rows) rows.Add(row);
            Assert.Contains(rows, r => Equals(r.Cells[3].Value, "shown") && Equals(r.Tag, EnumLogType.Debug));
            Assert.DoesNotContain(rows, r => Equals(r.Cells[3].Value, "skipped"));
            Assert.Contains(rows, r => Equals(r.Cells[3].Value, "order refused") && Equals(r.Tag, EnumLogType.Error));
            Assert.Equal("order refused", lastAction.Text);
            EnumLogType type = EnumLogType.None; string text = "";
            _T_Log.GetLastAction(ref type, ref text);
            Assert.Equal(EnumLogType.Error, type);
        }

        [Fact]
        public void BralaFenFiltersItsItemsAsTypedAndReportsTheChoice()
        {
            using (var form = new Form())
            {
                var box = new BralaFen { Width = 200 };
                form.Controls.Add(box);
                form.Show();
                box.DataSource = new[] { new _ST_BralaFenItem("Lenina", "L"), new _ST_BralaFenItem("Mira", "M"), new _ST_BralaFenItem("Lesnaya", "S") };
                bool? reported = null;
                box.evChoiceComplete += (s, ok) => reported = ok;

                box.Focus();
                Field<TextBox>(box, "textBox").Text = "le";
                var list = Field<ListBox>(box, "listBox");
                Assert.Equal(new[] { "Lenina", "Lesnaya" }, new[] { list.Items[0].ToString(), list.Items[1].ToString() });
                Assert.Equal(2, list.Items.Count);

                var keyDown = box.GetType().GetMethod("OnTextKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
                keyDown.Invoke(box, new object[] { null, new KeyEventArgs(Keys.Down) });
                keyDown.Invoke(box, new object[] { null, new KeyEventArgs(Keys.Down) });
                keyDown.Invoke(box, new object[] { null, new KeyEventArgs(Keys.Enter) });

                Assert.False(reported); // a choice, not a validation: the owner moves on
                Assert.Equal("S", box.SelectedItemTag);
                Assert.Equal("Lesnaya", box.Text);
                Assert.True(box.IsCompleted);
            }
        }

        // Versions: of two with the same leading parts, the one with more parts is the greater.
        [Fact]
        public void AVersionWithMorePartsIsGreaterThanItsLeadingParts()
        {
            var longer = new _T_Version("1.2.5");
            var shorter = new _T_Version("1.2");
            Assert.True(longer > shorter);
            Assert.True(shorter < longer);
            Assert.True(longer >= shorter);
            Assert.False(longer <= shorter);
        }

        // Self-update: the restore after a copy that failed at its second file puts the
        // program's files back as they were: the one replaced from its backup, the one not reached kept.
        [Fact]
        public void AFailedUpdateCopyIsRestoredToTheOldFiles()
        {
            string root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            string unpacked = System.IO.Path.Combine(root, "unpacked"), program = System.IO.Path.Combine(root, "program");
            System.IO.Directory.CreateDirectory(unpacked);
            System.IO.Directory.CreateDirectory(program);
            foreach (var name in new[] { "CYVADEX.dll", "TelteRio.exe" })
            {
                System.IO.File.WriteAllText(System.IO.Path.Combine(unpacked, name), "new");
                System.IO.File.WriteAllText(System.IO.Path.Combine(program, name), "old");
            }
            System.IO.File.Copy(System.IO.Path.Combine(program, "CYVADEX.dll"), System.IO.Path.Combine(program, "CYVADEX.dll.backup"));
            System.IO.File.Copy(System.IO.Path.Combine(unpacked, "CYVADEX.dll"), System.IO.Path.Combine(program, "CYVADEX.dll"), true);
            try
            {
                _T_CheckVersion.Restore(unpacked, program);
                Assert.Equal("old", System.IO.File.ReadAllText(System.IO.Path.Combine(program, "CYVADEX.dll")));
                Assert.Equal("old", System.IO.File.ReadAllText(System.IO.Path.Combine(program, "TelteRio.exe")));
            }
            finally
            {
                System.IO.Directory.Delete(root, true);
            }
        }
    }
}

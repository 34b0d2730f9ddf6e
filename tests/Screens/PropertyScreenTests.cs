using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using cyvadex.core.Data;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using CYVADEX.UserControls;
using Xunit;

namespace Tests.Screens
{
    public class PropertyScreenTests
    {
        /// <summary>A server that has nothing to send: the directories the screen reads stay empty.</summary>
        class EmptyServer : ICommander
        {
            public int action(BaseCommand _cmdVal, bool _bForeground, delegate_JSON_ActionResult _fnCallback, out JsonCommandResult cmdRes) { cmdRes = null; return 0; }
            public int action(BaseCommand _cmdVal, bool _bForeground) { return 0; }
            public int action(BaseCommand _cmdVal, bool _bForeground, out JsonCommandResult cmdRes) { cmdRes = null; return 0; }
            public int action(BaseCommand _cmdVal, bool _bForeground, delegate_JSON_ActionResult _fnCallback) { return 0; }
            public JavaServerInfo ServerInfo => null;
            public string LocalSchema { get; set; }
            public Task<CommanderResult> AsyncAction(BaseCommand _cmdVal, delegate_JSON_ActionResult _fnCallback = null) { throw new NotSupportedException(); }
        }

        // Car models (job 11): a model without a name is reported incorrect to the directory
        // form, which then does not save it; a name makes it correct again.
        [Fact]
        public void CarModelNameIsRequired()
        {
            if (Global.Commander == null) Global.Commander = new EmptyServer();
            var uc = new UC_CarModelProperty();
            var stored = new CarModel { Id = "7", Name = "Camry", ShortName = "Cam", BrandId = "1", TypeId = "1", CarNameTypeId = "1", CategoryId = "1" };
            ListCarModel.Get().Add(stored);
            uc.InitProperties((CarModel)stored.CopyOf(), false);
            bool? modified = null, correct = null;
            uc.OnChanged += (m, c) => { modified = m; correct = c; };
            var name = uc.Controls.Find("textBox_Name", true).OfType<TextBoxBase>().Single();

            name.Text = "";
            Assert.True(modified);
            Assert.False(correct);

            name.Text = "Corolla";
            Assert.True(correct);
        }
    }
}

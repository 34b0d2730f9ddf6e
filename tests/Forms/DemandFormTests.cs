using System.Linq;
using System.Windows.Forms;
using cyvadex.core.Data;
using CYVADEX.Forms;
using Xunit;

namespace Tests.Forms
{
    [Collection("Global")]
    public class DemandFormTests
    {
        // Demands (job 13): confirming a demand with fines is refused while the fines together
        // exceed the demand's sum.
        [Fact]
        public void ConfirmRefusesFinesOverTheSum()
        {
            var form = new FormDemandAction(new _ST_Demand { PaySum = 1000 }, _ET_DemandState.Confirmed);
            var ok = form.Controls.Find("button_OK", true).Single();
            var fine = form.Controls.Find("textBox_DriverFineSum", true).Single();
            Assert.True(ok.Enabled);

            fine.Text = "1200";
            Assert.False(ok.Enabled);
        }

        // Demands (job 13): a delivered demand without an order, opened to be declined, shows
        // its comment and its OK below it, within the window.
        [Fact]
        public void ADemandWithoutAnOrderShowsItsCommentAndOk()
        {
            using (var form = new FormDemandAction(new _ST_Demand { PaySum = 300 }, _ET_DemandState.NotConfirmed))
            {
                var ok = form.Controls.Find("button_OK", true).Single();
                var comments = form.Controls.Find("textBox_Comments", true).Single();
                Assert.True(ok.Enabled);
                Assert.True(comments.Parent.Bottom <= ok.Top && ok.Bottom <= ok.Parent.ClientSize.Height);
            }
        }

        // Client card (job 13): a client is saved without an e-mail (none given is not a wrong
        // one); a wrong one is refused.
        [Fact]
        public void ClientCardSavesWithoutAnEmail()
        {
            if (cyvadex.core.Utils.Global.Commander == null) cyvadex.core.Utils.Global.Commander = new Tests.Screens.PropertyScreenTests.EmptyServer();
            var form = new FormClientCard(null);
            var save = form.Controls.Find("button_Save", true).Single();
            form.Controls.Find("textBox_ClientFirstName", true).Single().Text = "Ivan";
            Assert.True(save.Enabled);

            form.Controls.Find("textBox_ClientEmail", true).Single().Text = "ivan@";
            Assert.False(save.Enabled);
        }
    }
}

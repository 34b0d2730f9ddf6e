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
        // Demands: confirming a demand with fines is refused while the fines together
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

        // Demands: a delivered demand without an order, opened to be declined, shows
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

        // Driver card's photos: a picture is viewed in the whole window under its tool
        // bar, whose tools are all on the bar.
        [Fact]
        public void APictureFillsTheViewerUnderItsTools()
        {
            var png = new System.IO.MemoryStream();
            new System.Drawing.Bitmap(300, 400).Save(png, System.Drawing.Imaging.ImageFormat.Png);
            using (var form = new FormViewPicture(png.ToArray(), System.Drawing.Size.Empty, "Photo", 0))
            {
                form.Show();
                var picture = form.Controls.Find("pictureBox1", true).Single();
                var tools = (ToolStrip)form.Controls.Find("toolStrip1", true).Single();
                Assert.True(picture.Width == form.ClientSize.Width && picture.Top >= tools.Bottom && picture.Height > form.ClientSize.Height * 9 / 10);
                Assert.DoesNotContain(tools.Items.Cast<ToolStripItem>(), i => i.Available && i.IsOnOverflow);
            }
        }

        // Staff photo: a part cut from a photo shown in a low window starts at the row
        // chosen (a band across the photo at that row is the top of the part).
        [Fact]
        public void ACutPartStartsAtTheRowChosen()
        {
            var photo = new System.Drawing.Bitmap(999, 1000);
            using (var g = System.Drawing.Graphics.FromImage(photo))
            {
                g.Clear(System.Drawing.Color.White);
                g.FillRectangle(System.Drawing.Brushes.Black, 0, 750, 999, 10);
            }
            var png = new System.IO.MemoryStream();
            photo.Save(png, System.Drawing.Imaging.ImageFormat.Png);
            using (var form = new FormViewPicture(png.ToArray(), new System.Drawing.Size(3, 4), "Photo", 1))
            {
                form.Show();
                var tools = form.Controls.Find("panelTools", true).Single();
                form.ClientSize = new System.Drawing.Size(form.ClientSize.Width, tools.Height + 40); // the photo is shown 40 high
                Application.DoEvents();
                var picture = form.Controls.Find("pictureBox1", true).Single();
                Assert.Equal(40, picture.Height);
                ((ToolStripButton)((ToolStrip)form.Controls.Find("toolStrip1", true).Single()).Items["toolStripButton_SelectComplete"]).Checked = true;
                System.Action<string, int, int> mouse = (name, x, y) => typeof(FormViewPicture).GetMethod(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(form, new object[] { picture, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
                mouse("pictureBox1_MouseDown", 0, 30); // the band's row, 750 of 1000
                mouse("pictureBox1_MouseMove", 3, 34);
                mouse("pictureBox1_MouseUp", 3, 34);

                using (var part = new System.Drawing.Bitmap(new System.IO.MemoryStream(form.SelectedPicture)))
                    Assert.True(part.GetPixel(part.Width / 2, 2).GetBrightness() < 0.5f);
            }
        }

        // Client card: a client is saved without an e-mail (none given is not a wrong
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

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using cyvadex.core.Data;
using CYVADEX;
using CYVADEX.ESTControls;
using Xunit;

namespace Tests.Controls
{
    /// <summary>EST_TextBox as the order, filter, organization, phone-line and report boxes set it up,
    /// typed into key by key (WM_CHAR, as mono's text box gets a key).</summary>
    public class TextBoxTests
    {
        class Box : EST_TextBox
        {
            public Box(List<PhoneNumberPattern> patterns, bool overwrite = true)
            {
                InsertKeyMode = overwrite ? InsertKeyMode.Overwrite : InsertKeyMode.Default;
                TextMaskFormat = MaskFormat.IncludePromptAndLiterals;
                PhList = patterns;
                new Form { Controls = { this } }.Show();
                Focus();
            }

            public string Type(string keys)
            {
                foreach (char c in keys)
                {
                    var m = System.Windows.Forms.Message.Create(Handle, 0x0102 /* WM_CHAR */, (IntPtr)c, IntPtr.Zero);
                    WndProc(ref m);
                }
                return Text;
            }
        }

        // Job 3 (and the phone line, the organization phone): a phone typed left to right is that
        // phone, with the demo's unmasked pattern as with a server's masked one.
        [Fact]
        public void APhoneIsTypedLeftToRight()
        {
            Assert.Equal("4957778899", new Box(new List<PhoneNumberPattern> { new PhoneNumberPattern("1", 1, "Phone", "^[0-9]{10}$", "[0-9]{1,10}", "", "") }).Type("4957778899"));
            Assert.Equal("495-777-88-99", new Box(new List<PhoneNumberPattern> { new PhoneNumberPattern("1", 1, "Phone", "^[0-9]{10}$", "[0-9]{1,10}", "000-000-00-00", "-") }).Type("4957778899"));
        }

        // Job 21 (the phone line's number to dial): a number that outgrows the city pattern's mask
        // into the long distance one, and a last digit mistyped and erased.
        [Fact]
        public void ANumberToDialIsTypedAcrossPatterns()
        {
            var box = new Box(new List<PhoneNumberPattern> { new PhoneNumberPattern("3", 1, "City", "^[0-9]{7}$", "[0-9]{1,7}", "000-00-00", "-"), new PhoneNumberPattern("2", 1, "Phone", "^8[0-9]{10}$", "8[0-9]{0,10}", "0-000-000-00-00", "-") }, false);
            Assert.Equal("8-495-111-22-33", box.Type("84951112234\b3"));
        }

        // Job 3: the take price, which the top panel shows as the empty price box's hint, is seen on the screen.
        [Fact]
        public void AnEmptyBoxShowsItsHint()
        {
            var box = new Box(null) { TextHint = "350", BackColor = Color.White, Width = 80 };
            box.Refresh();
            using (var shot = new Bitmap(box.Width, box.Height))
            {
                using (var g = Graphics.FromImage(shot))
                    g.CopyFromScreen(box.PointToScreen(Point.Empty), Point.Empty, box.Size);
                Assert.NotEmpty(Enumerable.Range(0, box.Width * box.Height).Select(i => shot.GetPixel(i % box.Width, i / box.Width).GetBrightness()).Where(x => x > 0.2 && x < 0.8)); // grey text (not the black caret or frame)
            }
        }

        // Jobs 5 and 14: a time box (the extended filter's, the reports') starts at its "00:00" and
        // a time typed over it from the start is that time.
        [Fact]
        public void ATimeBoxHoldsItsTimeAndATypedOne()
        {
            var box = new Box(new List<PhoneNumberPattern> { new PhoneNumberPattern("", 0, "time", "^\\d{4}$", "^[\\d_]{0,4}$", "00:00", ":") }) { Text = "00:00" };
            Assert.Equal("00:00", box.Text);
            box.SelectionStart = 0;
            Assert.Equal("23:59", box.Type("2359"));
        }

        // Job 6: a sum typed into FormOrderClose's price box, whose value is selected when the box
        // is entered, replaces that value.
        [Fact]
        public void ATypedSumReplacesTheSelectedOne()
        {
            var box = new Box(null, false) { RxList = CYVADEX.App.LocalizedValues.SumRegex(null), Text = "350" };
            box.SelectAll();
            Assert.Equal("450", box.Type("450"));
        }

        // A drop-down list opened under a box, released, leaves the box to its own form.
        [Fact]
        public void ADropDownReleasedLeavesItsBox()
        {
            var box = new Box(null);
            new CYVADEX.CYVADEXControls.CYVADEX_DropDown_DataGrid(box).Dispose();
            Assert.False(box.IsDisposed);
        }

        // A grid's idle-time edit gives its editor the cell's pattern list on each edit: the same
        // list given again keeps its patterns, and a digit is taken.
        [Fact]
        public void ThePatternListGivenAgainKeepsItsPatterns()
        {
            var patterns = new List<_ST_Regex> { new _ST_Regex(@"^\d{1,2}$", false) };
            var box = new Box(null, false) { RxList = patterns };
            box.RxList = patterns;
            Assert.Equal("5", box.Type("5"));
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using CYVADEX.Forms;
using Xunit;

namespace Tests.Forms
{
    [Collection("Global")]
    public class StopListFormTests
    {
        /// <summary>A server that knows one phone: every number asked for is that phone.</summary>
        class PhoneServer : ICommander
        {
            public int action(BaseCommand _cmdVal, bool _bForeground, delegate_JSON_ActionResult _fnCallback, out JsonCommandResult cmdRes) { cmdRes = null; return action(_cmdVal, _bForeground, _fnCallback); }
            public int action(BaseCommand _cmdVal, bool _bForeground) { return 0; }
            public int action(BaseCommand _cmdVal, bool _bForeground, out JsonCommandResult cmdRes) { cmdRes = null; return 0; }
            public int action(BaseCommand _cmdVal, bool _bForeground, delegate_JSON_ActionResult _fnCallback)
            {
                if (_cmdVal is cyvadex.core.Commands.PCGetPhone && _fnCallback != null)
                    _fnCallback(new List<object> { new PhoneNumber { Id = "77" } });
                return 0;
            }
            public JavaServerInfo ServerInfo => null;
            public string LocalSchema { get; set; }
            public Task<CommanderResult> AsyncAction(BaseCommand _cmdVal, delegate_JSON_ActionResult _fnCallback = null) { throw new NotSupportedException(); }
        }

        /// <summary>A server link that fails on every command (not a server error).</summary>
        class BrokenLink : ICommander
        {
            public int action(BaseCommand _cmdVal, bool _bForeground, delegate_JSON_ActionResult _fnCallback, out JsonCommandResult cmdRes) { throw new System.IO.IOException("link lost"); }
            public int action(BaseCommand _cmdVal, bool _bForeground) { throw new System.IO.IOException("link lost"); }
            public int action(BaseCommand _cmdVal, bool _bForeground, out JsonCommandResult cmdRes) { throw new System.IO.IOException("link lost"); }
            public int action(BaseCommand _cmdVal, bool _bForeground, delegate_JSON_ActionResult _fnCallback) { throw new System.IO.IOException("link lost"); }
            public JavaServerInfo ServerInfo => null;
            public string LocalSchema { get; set; }
            public Task<CommanderResult> AsyncAction(BaseCommand _cmdVal, delegate_JSON_ActionResult _fnCallback = null) { throw new NotSupportedException(); }
        }

        // SMS distributions: a refresh whose request fails on the link leaves the form's tool bar and
        // buttons usable, as a refused one does.
        [Fact]
        public void ADistributionsRefreshThatFailsLeavesTheFormUsable()
        {
            var server = Tests.Screens.ReportTests.LogIn();
            try
            {
                Assert.Equal(0, CYVADEX.Core.Commander.Instance.action(new cyvadex.core.Commands.PCGetReference(JsonReferenceType.AllowableCity), true));
                using (var form = new FormDistribution())
                {
                    var refresh = (ToolStripButton)form.Controls.Find("cToolStrip1", true).OfType<ToolStrip>().Single().Items["toolStripButton_Refresh"];
                    Assert.True(refresh.Enabled); // the demo organization's list read
                    Global.Commander = new BrokenLink();
                    refresh.PerformClick();
                    Assert.True(refresh.Enabled && form.Controls.Find("cPanel2", true).Single().Enabled);
                }
            }
            finally
            {
                Global.Commander = CYVADEX.Core.Commander.Instance;
                CYVADEX.Core.Commander.Instance.close();
                server.Stop();
            }
        }

        // SMS stop list: a city number typed in a country pattern (stored with the country
        // code in place of the trunk code) is found by the server and can be added.
        [Fact]
        public void ATypedCityNumberCanBeAdded()
        {
            var server = Global.Commander;
            PhoneNumberPattern pattern = null;
            Global.Commander = new PhoneServer();
            try
            {
                ListCountry.Get().Add("{\"country-id\":\"s15\",\"country-name\":\"Stopland\",\"trunk-code\":\"8\",\"country-phone-code\":\"7\"}");
                ListAllowableCity.Get().Add(new City { Id = "s15", CountryId = "s15", CityName = "Stop City" });
                ListOrganization.Get().Add(new Organization { Id = "s15", CityId = "s15", TownId = "s15" });
                pattern = new PhoneNumberPattern { Id = "s15", Name = "City", CountryId = "s15", PhoneType = EnumPhoneType.City,
                    RegexStr = "^8[0-9]{10}$", Filter = "8[0-9]{0,10}", Mask = "0-000-000-00-00", MaskSeparator = "-" };
                new ListPhoneNumberPattern()._Add(pattern);
                var form = new FormStopListProperty(new _ST_StopList { OrganizationId = "s15" });
                var ok = form.Controls.Find("buttonX_OK", true).Single();
                Assert.False(ok.Enabled);

                form.Controls.Find("CYVADEX_tB_PhoneNum", true).Single().Text = "84951112233";
                Assert.True(ok.Enabled);
            }
            finally
            {
                if (pattern != null) ListPhoneNumberPattern.Remove(pattern);
                Global.Commander = server;
            }
        }

        // The same with a city pattern (algorithm 1) of no separator: the number typed is kept, with its country code.
        [Fact]
        public void ANumberTypedInACityPatternWithoutSeparatorCanBeAdded()
        {
            var server = Global.Commander;
            PhoneNumberPattern pattern = null;
            Global.Commander = new PhoneServer();
            try
            {
                ListCountry.Get().Add("{\"country-id\":\"s16\",\"country-name\":\"Stopland\",\"trunk-code\":\"8\",\"country-phone-code\":\"7\"}");
                ListAllowableCity.Get().Add(new City { Id = "s16", CountryId = "s16", CityName = "Stop Town" });
                ListOrganization.Get().Add(new Organization { Id = "s16", CityId = "s16", TownId = "s16" });
                pattern = new PhoneNumberPattern { Id = "s16", Name = "Town", CityId = "s16", PhoneType = EnumPhoneType.City, AlgorythmTypeId = "1",
                    RegexStr = "^[0-9]{7}$", Filter = "[0-9]{0,7}", Mask = "0000000", MaskSeparator = "" };
                new ListPhoneNumberPattern()._Add(pattern);
                Assert.Equal("71112233", ListPhoneNumberPattern.convert_PatternToDB("1112233", "s16", ListOrganization.Get().Find("s16")));
                var form = new FormStopListProperty(new _ST_StopList { OrganizationId = "s16" });
                form.Controls.Find("CYVADEX_tB_PhoneNum", true).Single().Text = "1112233";
                Assert.True(form.Controls.Find("buttonX_OK", true).Single().Enabled);
            }
            finally
            {
                if (pattern != null) ListPhoneNumberPattern.Remove(pattern);
                Global.Commander = server;
            }
        }
    }
}

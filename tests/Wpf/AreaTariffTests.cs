using System.Linq;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using wpf_project.gui.ViewModels;
using Xunit;

namespace Tests.Wpf
{
    public class AreaTariffTests
    {
        // Area tariffs (AreaTariffSettingsForm's view): the pairs follow the tariffs the
        // server pushes (as it answers a Save, or another desktop saves): a pushed tariff shows its
        // pair as set, a removed one as unset; a tick not saved yet stays.
        [Fact]
        public void PairsFollowPushedTariffsAndKeepUnsavedTicks()
        {
            // what the main window has loaded when it opens the form (as SmsSettingsTests sets it)
            ListOffice.Get().Add("{\"office-id\":\"1\",\"city-id\":\"1\",\"organization-id\":\"1\"}");
            ListOrganization.Get().Add("{\"organization-id\":\"1\",\"city-id\":\"1\",\"name\":\"Taxi\"}");
            ListOrganization.AddAllowableOrganization(new AllowableOrganization { Id = "1", CityId = "1" });
            ListAllowableCity.Get().Add(new City { Id = "1", CityName = "Town" });
            Global.OfficeId = "1";
            var areas = new[] { "d71", "d72" }.Select(id => new Area { AreaId = id, AreaName = id, AreaTypeId = EnumAreaType.District, IdCity = "1" }).ToList();
            areas.ForEach(ListArea.Add);
            var pushed = new AreaTariff { Id = "t71", OfficeId = "1", CityId = "1", AreaFromId = "d71", AreaToId = "d72" };
            try
            {
                var model = new AreaTariffViewModel(null);
                model.City = model.Cities.Single(c => c.Id == "1");
                model.Tariffs.Single(t => t.AreaFrom.Id == "d72" && t.AreaTo.Id == "d71").IsSet = true; // ticked, not saved
                ListAreaTariff.Get().Add(pushed);
                Assert.True(model.Tariffs.Single(t => t.AreaFrom.Id == "d71" && t.AreaTo.Id == "d72").IsSet);
                ListAreaTariff.Get().Remove(pushed.Id);
                Assert.False(model.Tariffs.Single(t => t.AreaFrom.Id == "d71" && t.AreaTo.Id == "d72").IsSet);
                Assert.True(model.Tariffs.Single(t => t.AreaFrom.Id == "d72" && t.AreaTo.Id == "d71").IsSet);
                Assert.Equal(1, model.Tariffs.Count(t => t.IsChanged));
            }
            finally
            {
                ListAreaTariff.Get().Remove(pushed.Id);
                areas.ForEach(a => new ListArea()._Remove(a));
            }
        }
    }
}

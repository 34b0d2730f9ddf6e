using System.Collections.Generic;
using System.Linq;
using cyvadex.core.Data;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using wpf_project.core.mvvm.model;
using Xunit;

namespace Tests.Wpf
{
    public class SmsSettingsTests
    {
        // What SmsDisabledForm puts into Global.Storage before it opens the view: organization 1, its office
        // and city, package "p" and the SMS groups given.
        static void PutInStorage(params SmsGroupModel[] _groups)
        {
            ListOffice.Get().Add("{\"office-id\":\"1\",\"city-id\":\"1\",\"organization-id\":\"1\"}");
            ListOrganization.Get().Add("{\"organization-id\":\"1\",\"city-id\":\"1\",\"name\":\"Taxi\"}");
            ListOrganization.AddAllowableOrganization(new AllowableOrganization { Id = "1", CityId = "1" });
            Global.OfficeId = "1";
            Global.Storage.Put("CityModels", new List<CityModel> { new CityModel(new City { Id = "1", CityName = "Town" }) });
            Global.Storage.Put("SmsPackageModels", new List<SmsPackageModel> { new SmsPackageModel(new SmsPackage { Id = "p", Name = "Base" }) });
            Global.Storage.Put("SmsGroupModels", new List<SmsGroupModel>(_groups));
        }

        [Fact]
        public void ToggledSmsGroupCountsAsChangeUntilCancelled()
        {
            PutInStorage(
                new SmsGroupModel(new SmsGroup { Id = "g1", Name = "Arrival", SmsPackageId = "p" }, new SmsDisabled { OrganizationId = "1", SmsGroupId = "g1", IsDisabled = false }),
                new SmsGroupModel(new SmsGroup { Id = "g2", Name = "Car set", SmsPackageId = "p" }, new SmsDisabled { OrganizationId = "1", SmsGroupId = "g2", IsDisabled = false }));

            var model = new SmsSettingsModel();
            Assert.Equal("1", model.Organization.Id);
            Assert.Equal(2, model.SmsPackage.EnabledCount);
            Assert.False(model.CancelCommand.CanExecute(null));

            model.SmsGroupItemsByPackage[0].IsDisabled = true;
            Assert.Equal(1, model.SmsPackage.EnabledCount);
            Assert.Equal(1, model.SmsPackage.DisabledCount);
            Assert.True(model.CancelCommand.CanExecute(null));

            model.CancelCommand.Execute(null);
            Assert.False(model.SmsGroupItemsByPackage[0].IsDisabled);
            Assert.Equal(2, model.SmsPackage.EnabledCount);
            Assert.False(model.CancelCommand.CanExecute(null));
        }

        [Fact]
        public void UnsavedToggleIsUndoneWhenAnotherOrganizationIsSelected()
        {
            PutInStorage(
                new SmsGroupModel(new SmsGroup { Id = "g1", Name = "Arrival", SmsPackageId = "p" }, new SmsDisabled { OrganizationId = "1", SmsGroupId = "g1", IsDisabled = false }),
                new SmsGroupModel(new SmsGroup { Id = "g1", Name = "Arrival", SmsPackageId = "p" }, new SmsDisabled { OrganizationId = "2", SmsGroupId = "g1", IsDisabled = false }));
            ListOrganization.Get().Add("{\"organization-id\":\"2\",\"city-id\":\"1\",\"name\":\"Cab\"}");
            ListOrganization.AddAllowableOrganization(new AllowableOrganization { Id = "2", CityId = "1" });
            try
            {
                var model = new SmsSettingsModel();
                var taxi = model.Organization;
                model.SmsGroupItemsByPackage[0].IsDisabled = true;

                // Leaving the organization unsaved and coming back shows its stored state.
                model.Organization = model.OrganizationItems.Single(o => o.Id == "2");
                model.Organization = taxi;
                Assert.False(model.SmsGroupItemsByPackage[0].IsDisabled);
                Assert.Equal(1, model.SmsPackage.EnabledCount);
            }
            finally
            {
                ListOrganization.RemoveAllowableOrganization("2");
                ListOrganization.Get().Remove("2");
            }
        }
    }
}

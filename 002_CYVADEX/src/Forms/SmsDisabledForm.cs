/*
 * Hosts a WPF SMS settings view inside a WinForms window and prepares the data around it. The
 * constructor builds city, SMS type, package and group models from stored records and puts them
 * into Global.Storage under fixed keys. Load then creates an ElementHost, fills the window with it
 * and gives it a new SmsSettingsView whose DataContext is a fresh SmsSettingsViewModel. Because
 * the constructor runs before Load, those storage entries already exist when the view model is
 * created.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using wpf_project.Views;
using wpf_project.gui.ViewModels;
using cyvadex.core.Utils;
using cyvadex.core.Storages;
using cyvadex.core.Data;

namespace CYVADEX.Forms
{
    public partial class SmsDisabledForm : FormWPF
    {
        public SmsDisabledForm()
        {
            InitializeComponent();

            Icon = CYVADEX.Properties.Resources.cyvadex_taxi;

            // Получение списка городов, для выбора
            List<CityModel> cityModels = new List<CityModel>();

            List<string> cities = new List<string>();
            // Each city id is collected once, in the order the allowable organizations yield them,
            // so two organizations in the same city give one entry.
            foreach (var allowableOrganizationModels in ListOrganization.GetAllowableModels())
            {
                if (!cities.Contains(allowableOrganizationModels.CityId))
                    cities.Add(allowableOrganizationModels.CityId);
            }

            foreach (var city_key in cities)
            {
                // Ids with no matching allowable city are skipped, so the model list can be
                // shorter than the id list. CityModels is stored even when the list is empty.
                var cm = ListAllowableCity.Get().Find(city_key);
                if (cm != null)
                {
                    cityModels.Add(new CityModel(cm));
                }
            }
            Global.Storage.Put<List<CityModel>>("CityModels", cityModels);



            // Загрузка списка Sms-шаблонов
            var smsTypes = Global.Storage.Get<SortedList<string, SmsType>>("sms-type");
            // When no SMS types are stored, nothing is put under SmsTypeModels. The package list
            // below follows the same rule.
            if (smsTypes != null)
            {
                var smsTypesModels = new List<SmsTypeModel>();
                foreach (SmsType type in smsTypes.Values)
                {
                    smsTypesModels.Add(new SmsTypeModel(type));
                }
                Global.Storage.Put<List<SmsTypeModel>>("SmsTypeModels", smsTypesModels);
            }



            // Загрузка списка Sms-пакетов
            var smsPackages = Global.Storage.Get<SortedList<string, SmsPackage>>("sms-package");
            var smsPackageModels = new List<SmsPackageModel>();
            if (smsPackages != null)
            {
                foreach (SmsPackage package in smsPackages.Values)
                {
                    smsPackageModels.Add(new SmsPackageModel(package));
                }
                Global.Storage.Put<List<SmsPackageModel>>("SmsPackageModels", smsPackageModels);
            }



            // Загрузка списка Sms-групп 
            var smsGroups = Global.Storage.Get<SortedList<string, SmsGroup>>("sms-group");
            var smsDisabled = Global.Storage.Get<SortedList<string, SmsDisabled>>("disabled-sms");
            var smsGroupModels = new List<SmsGroupModel>();
            // Group models are only built when both groups and disabled flags are stored. One
            // model is made per organization and group pair, so 2 organizations and 3 groups give
            // 6 models.
            if (smsGroups != null && smsDisabled != null)
            {
                foreach (AllowableOrganization aorg in ListOrganization.GetAllowableOrganization())
                {
                    var org = ListOrganization.Get().Find(aorg.Id);
                    // An allowable organization with no full record is skipped together with all
                    // of its groups.
                    if (org == null)
                        continue;

                    foreach (SmsGroup gr in smsGroups.Values)
                    {
                        SmsDisabled sd;
                        // The lookup key is the Id of a throwaway SmsDisabled built from the
                        // organization and group ids. A pair with no stored entry defaults to not
                        // disabled.
                        if (!smsDisabled.TryGetValue(new SmsDisabled { OrganizationId = aorg.Id, SmsGroupId = gr.Id }.Id, out sd))
                            sd = new SmsDisabled { OrganizationId = aorg.Id, SmsGroupId = gr.Id, IsDisabled = false };

                        // The group is copied so that ReadOnly can be forced for organizations
                        // that may not change SMS settings, without altering the shared stored
                        // group.
                        SmsGroup g = new SmsGroup{ Id = gr.Id, Name = gr.Name, Descr = gr.Descr, ReadOnly = gr.ReadOnly, SmsPackageId = gr.SmsPackageId };
                        if (!org.AllowChangeSmsDisabled)
                            g.ReadOnly = true;

                        smsGroupModels.Add(new SmsGroupModel(g, sd));
                    }
                }
                Global.Storage.Put<List<SmsGroupModel>>("SmsGroupModels", smsGroupModels);
            }
        }


        private void SmsDisabledForm_Load(object sender, EventArgs e)
        {
            ctrlHost = new System.Windows.Forms.Integration.ElementHost();
            ctrlHost.Dock = DockStyle.Fill;
            Controls.Add(ctrlHost);

            wpfSmsSettingControl = new wpf_project.Views.SmsSettingsView();
            wpfSmsSettingControl.InitializeComponent();
            wpfSmsSettingControl.DataContext = new SmsSettingsViewModel();

            ctrlHost.Child = wpfSmsSettingControl;
            // BringToFront keeps the host above any controls already on the form.
            ctrlHost.BringToFront();
        }
    }
}

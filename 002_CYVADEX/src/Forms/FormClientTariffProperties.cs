/*
 * Lets the user create or edit a client tariff for a city, an organization and a service type. The
 * constructor stores the tariff to edit (null means a new one), and InitControls fills the service
 * and city lists and, when editing, copies the tariff's values into the fields. Choosing a city
 * refills the organization list. The minimum km/minutes pair and the per-km/per-minute cost pair
 * can be linked at a 2:1 ratio, so typing in one box rewrites its partner. Every edit reruns
 * CheckButtonSave to decide whether Save is enabled, and Save builds a fresh tariff from the
 * controls and sends it through Global.Commander.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using cyvadex.core;
using cyvadex.core.Data;
using cyvadex.core.Utils;
using cyvadex.core.Commands;
using cyvadex.core.Storages;
using CYVADEX.Properties;

namespace CYVADEX.Forms
{
    public partial class FormClientTariffProperties : Form
    {
        
        /// <summary>
        /// Tariff being edited, or null when creating a new one; InitControls and the city handler
        /// both read it to preselect values.
        /// </summary>
        private TariffClient_old stTariffClientOld;
        
        public FormClientTariffProperties(TariffClient_old _stTariffClientOld)
        {
            InitializeComponent();
            this.Icon = Resources.est_taxi;
            // Must be set before InitControls: selecting the tariff's city there fires the city
            // combo's SelectedIndexChanged, whose handler reads this field to preselect the
            // organization.
            stTariffClientOld = _stTariffClientOld;
            InitControls();

        }

        private void InitControls()
        {
            // Save starts enabled here and is recomputed by CheckButtonSave whenever a field or
            // combo with a handler changes.
            button_Save.Enabled = true;
            cPanel_EditTariffClient.Enabled = true;

            //наполним дропдаун видов услуг
            
            comboBox_Service.Items.Clear();

            foreach (Service st in ListService.FindAll())
            {
                // Only services whose ParentId is "1" are offered; any other service is skipped.
                if (st.ParentId != "1") continue;
                comboBox_Service.Items.Add(st);
            }
            // For user "1", an extra service entry is appended. It is registered in ListService
            // only when ListService.Find for SKoles returns null.
            if(Global.UserId == "1")
            {
                Service s = new Service();
                s.Id = "16";
                s.Name = "С колес";
                comboBox_Service.Items.Add(s);
                if (ListService.Find(cyvadex.core.Enums.EnumServiceType.SKoles)== null)
                {
                    ListService.Add(s);
                }
            }
            //наполним комбобокс городов
            toolStripComboBox_City.Items.Clear();
            // Distinct ids of cities that have at least one allowable organization which
            // ListOrganization.IsSupervised accepts.
            List<string> city_temp = new List<string>();
            //перейдем от списка доступных организаций к списку городов пользователя
            foreach (AllowableOrganization stOrg in ListOrganization.GetAllowableOrganization())
            {
                if ((ListOrganization.IsSupervised(stOrg.Id)) && !city_temp.Contains(stOrg.CityId))
                {
                    city_temp.Add(stOrg.CityId);
                }
            }
            
            //А тут список всех возможных городов
            List<City> all_city = new List<City>();
            foreach (City stCity in ListAllowableCity.FindAll(false, true))
            {
                // A city is kept when it has such an organization, or for every city when the
                // current office's OrganizationId is "777".
                if (city_temp.Contains(stCity.Id) || ListOffice.CurrentOffice.OrganizationId == "777")
                {
                    all_city.Add(stCity);
                }
            }
            
            

            //Отсортируем
            all_city.Sort(City.CompareByName);

            //и добавим в дропдаун
            foreach (City c in all_city)
            {
                int i = toolStripComboBox_City.Items.Add(c);
                if (stTariffClientOld != null)
                {//если редактируем, выберем город тарифа
                    if (c.Id == stTariffClientOld.CityId)
                    {
                        // Setting SelectedIndex raises SelectedIndexChanged, so the organization
                        // list is filled at this point and the tariff's organization is selected
                        // there.
                        toolStripComboBox_City.SelectedIndex = i;
                    }
                }


            }

            //если в комбобоксе только один город и ничего не выбрано, выберем его
            if (toolStripComboBox_City.Items.Count == 1)
                if (toolStripComboBox_City.SelectedIndex == -1)
                    toolStripComboBox_City.SelectedIndex = 0;

            //если же находимся в режиме редактирования-заполним данные
            if (stTariffClientOld != null)
            {
                //вид услуги
                for (int i = 0; i < comboBox_Service.Items.Count; i++)
                {
                    // If ServiceType is null, no entry matches and the service combo stays
                    // unselected.
                    if (stTariffClientOld.ServiceType != null)
                    {
                        if (stTariffClientOld.ServiceType.Value == ((Service)comboBox_Service.Items[i]).ServiceType)
                        {
                            comboBox_Service.SelectedIndex = i;
                            break;
                        }
                    }
                }

                // Null tariff values are shown as empty boxes, which CheckButtonSave treats as
                // invalid until the user fills them.
                textBox_MinimumSum.Text = stTariffClientOld.MinimumSum != null ?stTariffClientOld.MinimumSum.ToString() : "";

                int MinimumKM = stTariffClientOld.MinimumKM != null
                                    ?
                                        stTariffClientOld.MinimumKM.Value
                                    :
                                        0;

                int MinimumMin = stTariffClientOld.MinimumTime != null
                                    ?
                                        stTariffClientOld.MinimumTime.Value
                                    :
                                        0;

                // ImageIndex 0 (the image keyed ButtonLock.png) means linked. The pair counts as
                // linked when minutes are exactly twice the km or km equals minutes/2 rounded;
                // Math.Round on decimal rounds halves to even, so km 4 with minutes 9 (4.5 rounds
                // to 4) is linked, while km 5 with minutes 9 is not. Both null gives 0 and 0,
                // which is linked.
                if (MinimumKM * 2 == MinimumMin || MinimumKM == (int)Math.Round((decimal)MinimumMin / 2)){
                    buttonLinkMinimum.ImageIndex = 0;
                }
                else
                {
                    buttonLinkMinimum.ImageIndex = 1;
                }
                

                // Filling these boxes fires their TextChanged handlers, but the boxes are not
                // focused, so the link does not rewrite the partner box.
                textBox_MinimumKM.Text = stTariffClientOld.MinimumKM != null ? stTariffClientOld.MinimumKM.ToString() : "";
                textBox_MinimumMin.Text = stTariffClientOld.MinimumTime != null ? stTariffClientOld.MinimumTime.ToString() : "";

                decimal CostKm = stTariffClientOld.CostKM != null
                                    ?
                                        stTariffClientOld.CostKM.Value
                                    :
                                        0;

                decimal CostMin = stTariffClientOld.CostTime != null
                                    ?
                                        stTariffClientOld.CostTime.Value
                                    :
                                        0;

                
                // Linked when the per-minute cost is half the per-km cost, either exactly or after
                // rounding to two decimals; CostKm 10.01 gives 5.005, which rounds to even as
                // 5.00, so CostMin 5.00 counts as linked.
                if (CostMin * 2 == CostKm || CostMin == Math.Round(CostKm / 2, 2))
                {
                    buttonLinkCost.ImageIndex = 0;
                }
                else
                {
                    buttonLinkCost.ImageIndex = 1;
                }
                

                textBox_CostKm.Text = stTariffClientOld.CostKM != null ? stTariffClientOld.CostKM.ToString() : "";
                textBox_CostMin.Text = stTariffClientOld.CostTime != null ? stTariffClientOld.CostTime.ToString() : "";
                textBox_CostAdditionalAddress.Text = stTariffClientOld.CostAdditionalAddress != null ? stTariffClientOld.CostAdditionalAddress.ToString() : "";

                textBox_MaxSumForSlowSpeed.Text = stTariffClientOld.UseDownTimeByWay != null ? stTariffClientOld.UseDownTimeByWay.ToString() : "";

                // The stored priority is 1-based while the combo index is 0-based: 1 maps to index
                // 0 and 2 to index 1; null or any value outside 1..2 falls back to index 1.
                if (stTariffClientOld.MinOrderCloseSumPriority == null)
                {
                    comboBox_MinOrderCloseSumPriority.SelectedIndex = 1;
                }
                else if (stTariffClientOld.MinOrderCloseSumPriority.Value <= 2 && stTariffClientOld.MinOrderCloseSumPriority.Value >= 1)
                {
                    comboBox_MinOrderCloseSumPriority.SelectedIndex = stTariffClientOld.MinOrderCloseSumPriority.Value - 1;
                }
                else
                {
                    comboBox_MinOrderCloseSumPriority.SelectedIndex = 1;
                }
            }
            else
            {
                // New tariff: everything blank, both pairs linked, priority index 1, so Save stays
                // disabled until CheckButtonSave sees valid input.
                comboBox_Service.SelectedIndex = -1;
                textBox_MinimumSum.Text = "";
                buttonLinkMinimum.ImageIndex = 0;
                textBox_MinimumKM.Text = "";
                textBox_MinimumMin.Text = "";
                buttonLinkCost.ImageIndex = 0;
                textBox_CostKm.Text = "";
                textBox_CostMin.Text = "";
                textBox_CostAdditionalAddress.Text = "";
                textBox_MaxSumForSlowSpeed.Text = "";
                comboBox_MinOrderCloseSumPriority.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// Currently selected city, or null when nothing is selected; the toolbar combo only ever
        /// holds City objects added by InitControls.
        /// </summary>
        private City City
        {
            get
            {
                

                if (this.toolStripComboBox_City.SelectedItem == null)
                    return null;
                else
                    return (City)this.toolStripComboBox_City.SelectedItem;
            }
        }

        /// <summary>
        /// Currently selected organization, or null; the combo is filled only by the city handler.
        /// </summary>
        private Organization Org
        {
            get
            {
                if (this.toolStripComboBox_Org.SelectedItem == null)
                    return null;
                else
                    return (Organization)this.toolStripComboBox_Org.SelectedItem;
            }
        }

        /// <summary>
        /// Wired to the city combo's SelectedIndexChanged, so it runs on programmatic selection in
        /// InitControls as well as on user choice. The organization list is cleared first, so a
        /// previous city's organizations never remain.
        /// </summary>
        private void comboBox_City_SelectionChangeCommitted(object sender, EventArgs e)
        {
            toolStripComboBox_Org.Items.Clear();
            //наполним дропдаун организаций со всех доступных организаций в городе
            if (City != null)
            {

                List<Organization> orgs = new List<Organization>();
                foreach (AllowableOrganization st in ListOrganization.GetAllowableOrganization())
                {
                    // Same rule as for cities: organizations of the selected city, or of any city
                    // when the current office's OrganizationId is "777", and only those
                    // IsSupervised accepts.
                    if (st.CityId == City.Id || ListOffice.CurrentOffice.OrganizationId == "777")
                    {//только если есть право выставлять клиентский тариф
                        if (ListOrganization.IsSupervised(st.Id))
                        {
                            orgs.Add(st.Organization);
                        }
                    }
                }
                orgs.Sort(ListOrganization.CompareOrganization);

                foreach (Organization o in orgs)
                {
                    int i = toolStripComboBox_Org.Items.Add(o);
                    if (stTariffClientOld != null)
                    {//если редактируем, выберем организацию тарифа
                        if (o.Id == stTariffClientOld.OrganizationId)
                        {
                            toolStripComboBox_Org.SelectedIndex = i;
                        }
                    }
                }

                // A lone organization is selected automatically unless the tariff's organization
                // was already selected above.
                if (toolStripComboBox_Org.Items.Count == 1)
                    if (toolStripComboBox_Org.SelectedIndex == -1)
                        toolStripComboBox_Org.SelectedIndex = 0;

            }
        }

        /// <summary>
        /// Builds a new tariff object from the controls rather than changing stTariffClientOld; a
        /// field whose text does not parse is left unset instead of failing.
        /// </summary>
        private void button_Save_Click(object sender, EventArgs e)
        {
            try
            {
                TariffClient_old stTariff = new TariffClient_old();
                PCSaveClientTariff_old st = new PCSaveClientTariff_old();

                if (Org != null)
                    stTariff.OrganizationId = Org.Id;


                if (City != null)
                    stTariff.CityId = City.Id;

                if (comboBox_Service.SelectedItem != null)
                    stTariff.ServiceType = ((Service)comboBox_Service.SelectedItem).ServiceType;

                decimal c;
                int x;

                // TryParse uses the current culture, so the decimal separator the user types must
                // match it.
                if (decimal.TryParse(textBox_MinimumSum.Text, out c))
                    stTariff.MinimumSum = c;

                if (int.TryParse(textBox_MinimumKM.Text, out x))
                    stTariff.MinimumKM = x;

                if (int.TryParse(textBox_MinimumMin.Text, out x))
                    stTariff.MinimumTime = x;

                if (decimal.TryParse(textBox_CostKm.Text, out c))
                    stTariff.CostKM = c;

                if (decimal.TryParse(textBox_CostMin.Text, out c))
                    stTariff.CostTime = c;

                if (decimal.TryParse(textBox_CostAdditionalAddress.Text, out c))
                    stTariff.CostAdditionalAddress = c;

                if (decimal.TryParse(textBox_MaxSumForSlowSpeed.Text, out c))
                    stTariff.UseDownTimeByWay = c;

                if (comboBox_MinOrderCloseSumPriority.SelectedIndex != -1)
                    stTariff.MinOrderCloseSumPriority = comboBox_MinOrderCloseSumPriority.SelectedIndex + 1;

                st.TariffClientOld = stTariff;

                JsonCommandResult c_result;
                // A nonzero return from the command is treated as failure and raised with its sign
                // flipped together with the command result, so it is reported by the
                // InternalException branch below.
                int i = Global.Commander.action(st, true, out c_result);
                if (i != 0)
                    throw new InternalException(-i, c_result);

                // Setting DialogResult closes a modally shown form; on any failure the form stays
                // open with the user's input intact.
                DialogResult = DialogResult.OK;
            }
            catch (InternalException ex) {
                // InternalException text comes from Global.get_OracleErrorText; any other
                // exception shows its own Message.
                MessageBox.Show(this, LocalizationStrings.CommonStrings.CLIENT_TARIFF_SAVE_ERROR + "\r\n"
                    + LocalizationStrings.CommonStrings.ERROR + ": " + Global.get_OracleErrorText(ex)
                    , LocalizationStrings.CommonStrings.CLIENT_TARIFF_SAVE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, LocalizationStrings.CommonStrings.CLIENT_TARIFF_SAVE_ERROR + "\r\n"
                    + LocalizationStrings.CommonStrings.ERROR + ": " + ex.Message
                    , LocalizationStrings.CommonStrings.CLIENT_TARIFF_SAVE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Toggles the minimum pair between linked (image 0) and unlinked (image 1); it does not
        /// recompute either box.
        /// </summary>
        private void buttonLinkMinimum_Click(object sender, EventArgs e)
        {
            if (buttonLinkMinimum.ImageIndex == 0)
            {
                buttonLinkMinimum.ImageIndex = 1;
            }
            else
            {
                buttonLinkMinimum.ImageIndex = 0;
            }
        }

        private void textBox_MinimumKM_TextChanged(object sender, EventArgs e)
        {

            // The Focused check restricts rewriting to the user's own typing. It also stops a
            // ping-pong: the partner's TextChanged fires, but the partner is not focused, so it
            // does not write back. Example: typing 7 km sets minutes to 14.
            if (buttonLinkMinimum.ImageIndex == 0 && textBox_MinimumKM.Focused == true)
            {
                int i;
                if (int.TryParse(textBox_MinimumKM.Text, out i))
                {
                    textBox_MinimumMin.Text = (i * 2).ToString();
                }
                else
                {
                    // Unparsable or empty km clears minutes, so Save then stays disabled until
                    // both are valid.
                    textBox_MinimumMin.Text = "";
                }
            }

            this.CheckButtonSave();
        }

        private void textBox_MinimumMin_TextChanged(object sender, EventArgs e)
        {
            if (buttonLinkMinimum.ImageIndex == 0 && textBox_MinimumMin.Focused == true)
            {
                int t;
                if (int.TryParse(textBox_MinimumMin.Text, out t))
                {
                    // Minutes are halved and rounded half to even: 15 becomes 7.5 and then 8,
                    // while 13 becomes 6.5 and then 6.
                    textBox_MinimumKM.Text = ((int)Math.Round((decimal)t / 2)).ToString();
                }
                else
                {
                    textBox_MinimumKM.Text = "";
                }
            }

            this.CheckButtonSave();
        }

        private void buttonLinkCost_Click(object sender, EventArgs e)
        {
            if (buttonLinkCost.ImageIndex == 0)
            {
                buttonLinkCost.ImageIndex = 1;
            }
            else
            {
                buttonLinkCost.ImageIndex = 0;
            }
        }

        private void textBox_CostKm_TextChanged(object sender, EventArgs e)
        {
            // Same linking rule for costs: typing a per-km cost writes half of it, rounded to two
            // decimals, as the per-minute cost; 12.35 gives 6.175, which rounds to even as 6.18.
            if (buttonLinkCost.ImageIndex == 0 && textBox_CostKm.Focused == true)
            {
                decimal i;
                if (decimal.TryParse(textBox_CostKm.Text, out i))
                {
                    textBox_CostMin.Text = Math.Round(i / 2, 2).ToString();
                }
                else
                {
                    textBox_CostMin.Text = "";
                }
            }

            this.CheckButtonSave();
        }

        private void textBox_CostMin_TextChanged(object sender, EventArgs e)
        {
            if (buttonLinkCost.ImageIndex == 0 && textBox_CostMin.Focused == true)
            {
                decimal i;
                if (decimal.TryParse(textBox_CostMin.Text, out i))
                {
                    // The reverse direction doubles without rounding: a per-minute cost of 3.1
                    // gives 6.2 per km.
                    textBox_CostKm.Text = (i * 2).ToString();
                }
                else
                {
                    textBox_CostKm.Text = "";
                }
            }

            this.CheckButtonSave();
        }

        /// <summary>
        /// Enables Save only when an organization, city and service are chosen, all seven text
        /// boxes parse (km and minutes as int, the rest as decimal) and a priority is selected; the
        /// else-if chain stops at the first failing check.
        /// </summary>
        private void CheckButtonSave()
        {
            decimal d1, d2;
            int i;
            bool enabled = true;

            if (this.Org == null)
            {
                enabled = false;
            }
            else if (this.City == null)
            {
                enabled = false;
            }
            else if (comboBox_Service.SelectedItem == null)
            {
                enabled = false;
            }
            else if (!decimal.TryParse(textBox_MinimumSum.Text, out d1))
            {
                enabled = false;
            }
            else if (!int.TryParse(textBox_MinimumKM.Text, out i))
            {
                enabled = false;
            }
            else if (!int.TryParse(textBox_MinimumMin.Text, out i))
            {
                enabled = false;
            }
            else if (!decimal.TryParse(textBox_CostKm.Text, out d1))
            {
                enabled = false;
            }
            else if (!decimal.TryParse(textBox_CostMin.Text, out d1))
            {
                enabled = false;
            }
            else if (!decimal.TryParse(textBox_CostAdditionalAddress.Text, out d1))
            {
                enabled = false;
            }
            else if (!decimal.TryParse(textBox_MaxSumForSlowSpeed.Text, out d1))
            {
                enabled = false;
            }
            else if (comboBox_MinOrderCloseSumPriority.SelectedIndex == -1)
            {
                enabled = false;
            }

            // A tariff with both costs zero is rejected even if all else is valid; CostKm 0 with
            // CostMin 0.5 still enables Save.
            if(enabled && decimal.TryParse(textBox_CostKm.Text, out d1) && decimal.TryParse(textBox_CostMin.Text, out d2) && d1 == 0 && d2 == 0)
            {
                enabled = false;
            }

            this.button_Save.Enabled = enabled;
        }

        /// <summary>
        /// Each remaining handler below only re-evaluates the Save button after its control
        /// changes.
        /// </summary>
        private void comboBox_Service_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.CheckButtonSave();
        }

        private void textBox_MinimumSum_TextChanged(object sender, EventArgs e)
        {
            this.CheckButtonSave();
        }

        private void comboBox_MinOrderCloseSumPriority_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.CheckButtonSave();
        }

        private void textBox_MaxSumForSlowSpeed_TextChanged(object sender, EventArgs e)
        {
            this.CheckButtonSave();
        }

        private void textBox_CostAdditionalAddress_TextChanged(object sender, EventArgs e)
        {
            this.CheckButtonSave();
        }
    }
}

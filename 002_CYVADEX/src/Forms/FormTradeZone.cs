/*
 * Lets the user pick a city and an organization, shows the city's towns with their settlements as
 * a two-level checkable tree built from that organization's stored trade zones, and saves the
 * checked set back. The constructor fills the city combo. Selecting a city fills the organization
 * combo, and selecting an organization rebuilds the tree. Check events keep towns and their
 * settlements consistent, and the save button compares the tree with a snapshot taken after the
 * last rebuild before writing. The bAutoCheck flag is shared by every handler that sets Checked in
 * code, so the check events they raise do not cascade back into the handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CYVADEX.CYVADEXControls;
using cyvadex.core.Data;
using cyvadex.core.Storages;
using CYVADEX.App;
using LocalizationStrings;
using CYVADEX.ESTControls;

namespace CYVADEX.Forms
{
    public partial class FormTradeZone : Form
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public FormTradeZone()
        {
            // InitializeComponent has to run first because InitControls inserts items into
            // cToolStrip1 and selects combo items. Those selections raise SelectedIndexChanged, so
            // the organization list and the tree can already be built during construction.
            InitializeComponent();
            this.Icon = Properties.Resources.cyvadex_taxi;
            InitControls();
        }

        #region *--(табло управления)--*
        // НАДПИСЬ ГОРОДА НА ТАБЛО УПРАВЛЕНИЯ
        private cLabel cLabelCity;
        // НАДПИСЬ ОРГАНИЗАЦИИ НА ТАБЛО УПРАВЛЕНИЯ
        private cLabel cLabelOrg;

        /// <summary>
        /// инициализация компонент панели управления
        /// </summary>
        private void InitControls()
        {
            // название города --->табло управления
            cLabelCity = new cLabel()
            {
                Font = new Font(this.Font, FontStyle.Bold),
                BackColor = Color.Transparent,
                TextAlign = ContentAlignment.MiddleLeft,
                Text = CommonStrings.CITY,
            };
            // название города --->табло управления
            cToolStrip1.Items.Insert(0, new ToolStripControlHost(cLabelCity));

            // название организации --->табло управления
            cLabelOrg = new cLabel()
            {
                Font = new Font(this.Font, FontStyle.Bold),
                BackColor = Color.Transparent,
                TextAlign = ContentAlignment.MiddleLeft,
                Text = CommonStrings.ORGANIZATION,
            };
            // название организации --->табло управления
            cToolStrip1.Items.Insert(2, new ToolStripControlHost(cLabelOrg));

            // чекбокс Режим справочника --->табло управления
            cToolStrip1.Items.Insert(4, new ToolStripControlHost(checkBox_FilterOn));
            // After the three inserts the strip reads [city label, city combo, org label, org
            // combo, checkbox host, toolStripButton1, toolStripButtonSetTradeZone]. Index 4 is
            // therefore the checkbox host, and it is hidden.
            cToolStrip1.Items[4].Visible = false;

            toolStripComboBox_City.Items.Clear();
            listCity = new List<City>();
            // Cities that List.Contains reports as equal to one already added are skipped, so each
            // city appears in the combo once.
            foreach (City city in ListAllowableCity.Get())
            {
                if (!listCity.Contains(city))
                    listCity.Add(city);
            }
            listCity.Sort(City.CompareByName);
            // The city combo and its label are shown only when there is a choice to make. With a
            // single city both stay hidden, but that city is still selected below.
            toolStripComboBox_City.Enabled = listCity.Count > 1;
            cLabelCity.Visible = toolStripComboBox_City.Enabled;
            toolStripComboBox_City.Visible = toolStripComboBox_City.Enabled;

            // заполнение комбо-бокса с городами
            foreach (City city in listCity)
            {
                var iNewItem = toolStripComboBox_City.Items.Add(city);
                // Preselects the current office's city. Setting SelectedIndex raises
                // SelectedIndexChanged, which runs comboBox_City_SelectionChangeCommitted and
                // fills the organization combo.
                if (city.Id == ListOffice.CurrentOffice.CityId)
                {
                    toolStripComboBox_City.SelectedIndex = iNewItem;
                }
            }
            // If the only city is not the office's city, it is selected anyway so that the
            // organization combo still gets filled.
            if (toolStripComboBox_City.Items.Count == 1 && toolStripComboBox_City.SelectedIndex == -1)
            {
                toolStripComboBox_City.SelectedIndex = 0;
            }
        }
        #endregion

        #region *--(отрисовка - tableLayoutPanelExternal)--*
        /// <summary>
        /// изменение размеров панели управления
        /// </summary>
        private void cToolStrip1_SizeChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region *--(условия доступности кнопок)--*
        // TREETRADEZONEORIGIN - КЛОНИРОВАННОЕ СОДЕРЖИМОЕ ЭЛЕМЕНТА ДЕРЕВО ГОРОДА И ЭЛЕМЕНТОВ ДЕРЕВО ПРИ ЗАГРУЗКЕ ФОРМЫ "ЗОНЫ ВЫПОЛНЕНИЯ ЗАКАЗОВ"
        private List<TreeNode> TreeTradeZoneOrigin { get; set; }

        /// <summary>
        /// Keeps root (town) and child (settlement) check marks consistent after the user ticks or
        /// unticks a node.
        /// </summary>
        private void treeView_TradeZone_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Setting Checked in code raises AfterCheck again. While bAutoCheck is set, those
            // nested events return here, so only the node the user clicked drives the update.
            if (bAutoCheck)
                return;
            try
            {
                bAutoCheck = true;

                // A root node pushes its state down to all of its descendants.
                if (e.Node.Parent == null)
                {
                    SetChildrenChecked(e.Node, e.Node.Checked);
                }
                else
                {
                    // A child node can only change its parent. Unticking one settlement unticks
                    // the town but leaves the other settlements as they are, because the guard
                    // stops the town's own AfterCheck from clearing them.
                    if (e.Node.Checked)
                    {
                        SetRootChecked(e.Node);
                    }
                    else
                    {
                        SetRootUnchecked(e.Node);
                    }
                }

                // Refreshes the checkbox while bAutoCheck is still set, so
                // checkBox_FilterOn_CheckedChanged returns at once instead of clearing the tree.
                CheckFilterOn();
            }
            finally
            {
                bAutoCheck = false;
            }
        }

        /// <summary>
        /// ЭЛЕМЕНТУ (TREENODE) ДЕРЕВА УСТАНАВЛИВАЕТ АТРИБУТ (TREENODE) CHECKED
        /// </summary>
        /// <param name="treeNode">ЭЛЕМЕНТ (TREENODE) ДЕРЕВА</param>
        /// <param name="bChecked">ЗНАЧЕНИЕ АТРИБУТА (TREENODE) CHECKED</param>
        private void SetChildrenChecked(TreeNode treeNode, bool bChecked)
        {
            // Recurses through every level. Each assignment raises AfterCheck, which returns
            // immediately under the caller's guard.
            foreach (TreeNode tn in treeNode.Nodes)
            {
                tn.Checked = bChecked;
                SetChildrenChecked(tn, bChecked);
            }
        }

        /// <summary>
        /// ЭЛЕМЕНТУ (TREENODE) ДЕРЕВА УСТАНАВЛИВАЕТ АТРИБУТ (TREENODENODE) CHECKED = TRUE, ЕСЛИ ВСЕ ОСТАЛЬНЫЕ ЭЛЕМЕНТЫ В ДАННОМ РОДИТЕЛЕ ТАКЖЕ TRUE
        /// </summary>
        /// <param name="treeNode">ЭЛЕМЕНТ (TREENODE) ДЕРЕВА</param>
        private void SetRootChecked(TreeNode treeNode)
        {
            // Nothing to do for a root node or when the parent is already checked.
            if (treeNode.Parent == null || treeNode.Parent.Checked)
                return;
            bool isUnchecked = false;
            foreach (TreeNode tn in treeNode.Parent.Nodes)
            {
                if (!tn.Checked)
                {
                    isUnchecked = true;
                    break;
                }
            }
            // The parent becomes checked only when all of its children are checked. For example,
            // with 2 of 3 settlements ticked, ticking the third ticks the town.
            treeNode.Parent.Checked = !isUnchecked;
        }

        /// <summary>
        /// ЭЛЕМЕНТУ (TREENODE) ДЕРЕВА УСТАНАВЛИВАЕТ АТРИБУТ (TREENODE) CHECKED = FALSE, ЕСЛИ У ПРЕДЫДУЩЕГО ЗНАЧЕНИЕ CHECKED = TRUE
        /// </summary>
        /// <param name="treeNode">ЭЛЕМЕНТ (TREENODE) ДЕРЕВА</param>
        private void SetRootUnchecked(TreeNode treeNode)
        {
            // Any unchecked child makes a checked parent unchecked.
            if (treeNode.Parent != null && treeNode.Parent.Checked)
                treeNode.Parent.Checked = false;
        }
        #endregion

        #region *--(комбо-боксы - тулбар)--*
        /// <summary>
        /// Выбранный город в панели управления 
        /// </summary>
        private City City
        {
            // Returns null when nothing is selected, so callers test City for null rather than
            // catching a failed cast.
            get
            {
                if (toolStripComboBox_City.SelectedItem == null)
                    return null;
                return (City) toolStripComboBox_City.SelectedItem;
            }
        }

        /// <summary>
        /// Выбранная организация в панели управления 
        /// </summary>
        private Organization Org
        {
            get
            {
                if (toolStripComboBox_Org.SelectedItem == null)
                    return null;
                return (Organization)toolStripComboBox_Org.SelectedItem;
            }
        }

        /// <summary>
        /// Обработчик события выбора города в комбо-боксе
        /// </summary>
        private void comboBox_City_SelectionChangeCommitted(object sender, EventArgs e)
        {
                // Clears the snapshot so the next tree rebuild records a fresh baseline.
                TreeTradeZoneOrigin = null;
                toolStripComboBox_Org.Items.Clear();
                if (City == null)
                    return;
                List<Organization> listOrg = new List<Organization>();
                // Keeps only organizations that pass ListOrganization.IsSupervised and report that
                // they work in the selected city.
                foreach (AllowableOrganization allowableOrg in ListOrganization.GetAllowableOrganization())
                {
                    if (!ListOrganization.IsSupervised(allowableOrg.Id))
                        continue;
                    if (allowableOrg.Organization.IsWorkingInThisCity(City.Id))
                        listOrg.Add(allowableOrg.Organization);
                }
                listOrg.Sort(ListOrganization.CompareOrganization);
                // The combo is enabled only when there is more than one organization. It and its
                // label stay visible if either combo is enabled, so with one city and one
                // organization both toolbar pickers are hidden.
                toolStripComboBox_Org.Enabled = listOrg.Count > 1;
                cLabelOrg.Visible = toolStripComboBox_Org.Enabled || toolStripComboBox_City.Enabled;
                toolStripComboBox_Org.Visible = toolStripComboBox_Org.Enabled || toolStripComboBox_City.Enabled;

                // заполнение комбо-бокса с организациями
                foreach (Organization org in listOrg)
                {
                    var iNewItem = toolStripComboBox_Org.Items.Add(org);
                    // Preselects the current office's organization. SelectedIndexChanged then
                    // triggers RefreshTreeView.
                    if (org.Id == ListOffice.CurrentOffice.OrganizationId)
                    {
                        toolStripComboBox_Org.SelectedIndex = iNewItem;
                    }
                }
                // A lone organization is selected even when it does not match the office, so the
                // tree still gets built.
                if (toolStripComboBox_Org.Items.Count == 1 && toolStripComboBox_Org.SelectedIndex == -1)
                {
                    toolStripComboBox_Org.SelectedIndex = 0;
                }
        }

        /// <summary>
        /// Обработчик события - выбор организации в выпадающем списке
        /// </summary>
        private void comboBox_Org_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Any organization change discards the baseline, because RefreshTreeView builds a new
            // tree and records a new snapshot.
            TreeTradeZoneOrigin = null;
            RefreshTreeView();
        }

        #endregion

        #region *--(дерево зон обслуживания)--*
        /// <summary>
        /// Обновление содержимого элемента Деревья
        /// </summary>
        private void RefreshTreeView()
        {
            // The tree is cleared before the null check, so no organization means an empty tree.
            treeView_TradeZone.Nodes.Clear();

            if (Org == null) return;
            
            //поиск всех районов города
            List<Town> towns = ListTown.FindAll(City.Id);
            towns.Sort(Town.CompareByName);

            // True when the organization has no stored trade zone for this city at all. Such a
            // city is treated as fully allowed, and every node is checked below.
            bool isAllowFullCity = ListTradeZone.FindAll(Org.Id).Count(tz => ((TradeZone) tz).CityId.Equals(City.Id)) == 0;

            foreach (Town town in towns)
            {
                // A zone stored under the town's SettlementId means the whole town is allowed.
                TradeZone tradeZone = ListTradeZone.Find(Org.Id, town.SettlementId, City.Id);
                if(isAllowFullCity && tradeZone != null)
                    isAllowFullCity = false;

                //добавление зон исполнения заказов
                TreeNode treeNodeTown = new TreeNode 
                { 
                    Name = "town_" + town.SettlementId, 
                    Text = town.ToString(), 
                    Tag = town, 
                    Checked = (tradeZone != null)
                };

                // Добавление узла - район в дерево                
                treeView_TradeZone.Nodes.Add(treeNodeTown);

                //поиск всех населенных пунктов района
                List<EST_BASE> settlements = ListSettlement.FindAll(town.SettlementId);
                // Settlements are listed under their town, sorted by name.
                settlements.Sort(Settlement.CompareByName);

                bool blexpand = false;
                foreach (Settlement settlement in settlements)
                {
                    tradeZone = ListTradeZone.Find(Org.Id, settlement.Id, City.Id);
                    if(isAllowFullCity && tradeZone != null)
                        isAllowFullCity = false;

                    //добавление зон исполнения заказов
                    TreeNode treeNodeSettlement = new TreeNode 
                    { 
                        Name = "settlement_" + settlement.Id,
                        Text = settlement.ToString(), 
                        Tag = settlement, 
                        Checked = ((treeNodeTown.Checked) || (tradeZone != null))
                    };

                    // Добавление узла - населенный пункт
                    treeNodeTown.Nodes.Add(treeNodeSettlement);

                    // Records whether any settlement under this town is ticked.
                    if (treeNodeSettlement.Checked && !blexpand)
                        blexpand = true;
                }
                // Only partly allowed towns are expanded, so their individual ticks are visible.
                // Fully allowed and empty towns stay collapsed.
                if (!treeNodeTown.Checked && blexpand)
                    treeNodeTown.Expand();

                // In the full-city case each town and all of its settlements are checked as they
                // are added.
                if (isAllowFullCity)
                {
                    TreeTradeZoneOrigin = null;
                    treeNodeTown.Checked = true;
                    SetChildrenChecked(treeNodeTown, true);
                }
            }

            // The baseline is reset after building. With a null snapshot, CheckButtonSetTradeZone
            // clones the tree as just loaded and returns false.
            TreeTradeZoneOrigin = null;
            CheckButtonSetTradeZone();
            try
            {
                // The guard keeps checkBox_FilterOn_CheckedChanged from clearing the freshly
                // loaded tree when CheckFilterOn changes the checkbox.
                bAutoCheck = true;
                CheckFilterOn();
            }
            finally
            {
                bAutoCheck = false;
            }

        }

        /// <summary>
        /// Enables and checks checkBox_FilterOn when any town or settlement is ticked, and disables
        /// and unchecks it when nothing is.
        /// </summary>
        private void CheckFilterOn()
        {
            bool isAllowFullCity = true;
            foreach (TreeNode towntn in treeView_TradeZone.Nodes)
            {
                if ((towntn.Tag is Town) && towntn.Checked)
                {
                    isAllowFullCity = false;
                    break;
                }
                foreach (TreeNode setttn in towntn.Nodes)
                {
                    if ((setttn.Tag is Settlement) && setttn.Checked)
                    {
                        isAllowFullCity = false;
                        break;
                    }
                }
                // The inner break leaves only the settlement loop, so this second test is what
                // ends the town loop.
                if (!isAllowFullCity)
                {
                    break;
                }
            }
            checkBox_FilterOn.Enabled = !isAllowFullCity;
            checkBox_FilterOn.Checked = !isAllowFullCity;
        }

        /// <summary>
        /// Проверка несохраненных значений дерева областей применения
        /// </summary>
        private bool CheckButtonSetTradeZone()
        {
            // With no organization, an empty Id, or no permission for INTER_PARAM_SET, this
            // reports no unsaved changes, and saving then stops at the first validation.
            if (Org == null || string.IsNullOrEmpty(Org.Id) || 
                !Access.CheckAction(cyvadex.core.Enums.EnumDBAction.INTER_PARAM_SET))
                return false;
            // The first call after a reset only records the baseline.
            if (TreeTradeZoneOrigin == null)
            {
                // клонирование содержимого элемента Дерево в экземпляр переменной (List<TreeNode>) TREETRADEZONEORIGIN
                TreeTradeZoneOrigin = new List<TreeNode>();
                foreach (TreeNode tn in treeView_TradeZone.Nodes)
                {
                    // TreeNode.Clone copies the node together with its child nodes, so later ticks
                    // in the tree do not alter the snapshot.
                    TreeTradeZoneOrigin.Add((TreeNode)tn.Clone());
                }
                return false;
            }
            // если при сравнении отличается хотя бы одна пара соотвествуюших друг другу ЭЛЕМЕНТОВ (TreeNode), значит в форме есть несохраненные данные
            for (int i = 0; i < treeView_TradeZone.Nodes.Count; i++)
            {
                if (treeView_TradeZone.Nodes[i].Checked != TreeTradeZoneOrigin[i].Checked)
                {
                    return true;
                }
                for (int j = 0; j < treeView_TradeZone.Nodes[i].Nodes.Count; j++)
                {
                    if (treeView_TradeZone.Nodes[i].Nodes[j].Checked != TreeTradeZoneOrigin[i].Nodes[j].Checked)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        #region *--(нажатие на кнопку Сохранить)--*
        /// <summary>
        /// Обработчик события кнопки Сохранить
        /// </summary>
        private void btn_Save_Click(object sender, EventArgs e)
        {
            try
            {
                // Set when any town or any settlement is ticked.
                var blok = false;
                foreach (TreeNode item in treeView_TradeZone.Nodes)
                {
                    if (item.Checked)
                    {
                        blok = true;
                        break;
                    }
                    foreach (TreeNode subitem in item.Nodes)
                    {
                        if (subitem.Checked)
                        {
                            blok = true;
                            break;
                        }
                    }
                }
                // Unchanged data is reported before the empty-selection case. Both messages reach
                // the generic catch below.
                if (!CheckButtonSetTradeZone())
                    throw new Exception("Нет несохраненных изменений фильтра покупки заказов");
                if (!blok)
                    throw new Exception("Покупка заказов должна быть разрешена хотя бы для одного населенного пункта в городе");

                SplasherAction.Show("");

                // создаем контейнер для добавления в него выбранных пользователем районов и населенных пунктов
                List<string> lisSettlementId = new List<string>();
                // Counts only settlements found under root nodes whose Tag is not a Town.
                int count_set_town = 0;
                foreach (TreeNode node in treeView_TradeZone.Nodes)
                {
                    // A ticked town is saved as the single Id of the town. Otherwise only its
                    // ticked settlements are saved.
                    if (node.Tag is Town)
                    {
                        if (node.Checked) 
                            //если район отмечен, то сохраняем только район 
                            lisSettlementId.Add((node.Tag as Town).SettlementId);
                        else
                        {
                            //если район не отмечен, то  добавляем только тех детей - населенные пункты, которые отмечены пользователем 
                            foreach (TreeNode PointTown in node.Nodes)
                            {
                                if (PointTown.Checked)
                                {
                                    lisSettlementId.Add((PointTown.Tag as Settlement).Id);
                                }
                            }
                        }
                    }
                    else
                    {
                        foreach (TreeNode subnode in node.Nodes)
                        {
                            if (subnode.Tag is Settlement)
                            {
                                if (subnode.Checked) 
                                    lisSettlementId.Add((subnode.Tag as Settlement).Id);
                                count_set_town++;
                            }
                        }
                    }
                }
                // если выбраны все населенные пункты, то из списка удаляем все, так как доступ к выполнению заказов разрешен для всего города сразу
                if ((count_set_town == lisSettlementId.Count)||treeView_TradeZone.Nodes.Cast<TreeNode>().All(n => n.Checked))
                    lisSettlementId.Clear();
                // The resulting Id list is stored for the selected organization and city.
                ListTradeZone.SetTradeZone(Org.Id, City.Id, lisSettlementId);
                // Removes whatever ListTradeZone.Find returns for every settlement and town of the
                // city, then calls GetTradeZone, so the rebuild below reads the newly stored
                // zones.
                foreach (Town town in ListTown.FindAll(City.Id))
                {
                    foreach (Settlement settlement in ListSettlement.FindAll(town.SettlementId))
                    {
                        ListTradeZone.Remove(ListTradeZone.Find(Org.Id, settlement.Id, City.Id));
                    }
                    ListTradeZone.Remove(ListTradeZone.Find(Org.Id, town.SettlementId, City.Id));
                }
                ListTradeZone.GetTradeZone(Org.Id, City.Id);
                // This compares against the old snapshot and its result is not used.
                // RefreshTreeView then takes a new baseline.
                CheckButtonSetTradeZone();
                RefreshTreeView();
            }
            catch (InternalException ie)
            {
                // An InternalException gets its stack trace and a Hand icon. Other exceptions,
                // including the validation messages above, show only their text.
                MessageBox.Show(ie.Message + " \r\n" + ie.StackTrace, CommonStrings.ERROR, MessageBoxButtons.OK,
                                MessageBoxIcon.Hand);
                CYVADEX.App._T_Log._MessageError("FormTradeZone.SetTradeZone <" + ie.Message + ">");
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                CYVADEX.App._T_Log._MessageError("FormTradeZone.SetTradeZone <" + err.Message + ">");
            }
            finally
            {
                // Runs on every path, including a validation throw that happens before the splash
                // is shown.
                SplasherAction.Close();
            }
        }
        #endregion

        #region *--(прочее - тулбар и форма)--*
        /// <summary>
        /// Обработчик события чекбокса Режим справочника
        /// </summary>
        private void checkBox_FilterOn_CheckedChanged(object sender, EventArgs e)
        {
            // Only a real user action reaches this point. The checkbox is enabled only while
            // something is ticked, so unticking it clears the whole selection.
            if (bAutoCheck)
                return;
            try
            {
                bAutoCheck = true;
                // Under the guard, each assignment leaves AfterCheck without side effects. The two
                // nested loops cover both tree levels.
                foreach (TreeNode nodeCity in treeView_TradeZone.Nodes)
                {
                    nodeCity.Checked = false;
                    foreach (TreeNode nodeTown in nodeCity.Nodes)
                        nodeTown.Checked = false;
                }
                // Leaves the checkbox in the same state that CheckFilterOn gives an empty tree.
                checkBox_FilterOn.Enabled = false;
                checkBox_FilterOn.Checked = false;
            }
            finally
            {
                bAutoCheck = false;
            }
        }
        #endregion
    }
}

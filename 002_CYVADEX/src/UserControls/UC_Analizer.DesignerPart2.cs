using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;

namespace CYVADEX.UserControls
{
    public partial class UC_Analizer : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The pages between the contractor order count and the cashless payments: contractor
        /// orders, dispatcher actions, the two multi-cash pages and the order count (its settings
        /// page with the filter panels, its graph and its data). Layout and text come from the
        /// resources, as in the other parts; the grids are set up like the other report grids.
        /// </summary>
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_Analizer));
            foreach (DataGridView grid in new[] { dGV_ContractorOrderCount, dGV_ContractorOrder, dGV_DispatcherAction, dGV_OrgMultiCashPayStaff, dGV_OrgMultiCashPay, dGV_OrderCount })
            {
                grid.AllowUserToAddRows = false;
                grid.AllowUserToDeleteRows = false;
                grid.AllowUserToOrderColumns = true;
                grid.AllowUserToResizeRows = false;
                grid.Name = FieldName(grid);
                if (grid != dGV_ContractorOrderCount)
                    resources.ApplyResources(grid, grid.Name);
                // The order-count grid fills its own page; tabControl1_SizeChanged places the others under the filter rows.
                if (grid == dGV_OrderCount)
                    grid.Dock = DockStyle.Fill;
                grid.BackgroundColor = System.Drawing.Color.White;
                grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
                grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                grid.MultiSelect = false;
                grid.ReadOnly = true;
                grid.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
                grid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
                grid.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
                grid.RowTemplate.Height = 17;
                grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            // 
            // tabPageContractorOrder
            // 
            this.tabPageContractorOrder.Controls.Add(this.button4);
            this.tabPageContractorOrder.Controls.Add(this.dGV_ContractorOrder);
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // tabPageDispatcherAction
            // 
            this.tabPageDispatcherAction.Controls.Add(this.dGV_DispatcherAction);
            this.tabPageDispatcherAction.Controls.Add(this.comboBox_OrganizationOwner);
            this.tabPageDispatcherAction.Controls.Add(this.label_OrganizationOwner);
            // 
            // comboBox_OrganizationOwner
            // 
            this.comboBox_OrganizationOwner.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_OrganizationOwner.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_OrganizationOwner, "comboBox_OrganizationOwner");
            this.comboBox_OrganizationOwner.Name = "comboBox_OrganizationOwner";
            // 
            // label_OrganizationOwner
            // 
            resources.ApplyResources(this.label_OrganizationOwner, "label_OrganizationOwner");
            this.label_OrganizationOwner.Name = "label_OrganizationOwner";
            // 
            // tabPageOrgMultiCashPayStaff, tabPageOrgMultiCashPay
            // 
            this.tabPageOrgMultiCashPayStaff.Controls.Add(this.dGV_OrgMultiCashPayStaff);
            this.tabPageOrgMultiCashPay.Controls.Add(this.button12);
            this.tabPageOrgMultiCashPay.Controls.Add(this.dGV_OrgMultiCashPay);
            // 
            // button12
            // 
            resources.ApplyResources(this.button12, "button12");
            this.button12.Name = "button12";
            this.button12.UseVisualStyleBackColor = true;
            this.button12.Click += new System.EventHandler(this.button12_Click);
            foreach (TabPage page in new[] { tabPageContractorOrder, tabPageDispatcherAction, tabPageOrgMultiCashPayStaff, tabPageOrgMultiCashPay,
                                             tabPageOrderCount, tabPageOrderCountSettings, tabPageOrderCountGraph, tabPageOrderCountData })
            {
                page.Name = FieldName(page);
                resources.ApplyResources(page, page.Name);
                page.UseVisualStyleBackColor = true;
            }
            // 
            // tabPageOrderCount
            // 
            this.tabPageOrderCount.Controls.Add(this.tabControlOrderCount);
            // 
            // tabControlOrderCount
            // 
            this.tabControlOrderCount.Controls.Add(this.tabPageOrderCountSettings);
            this.tabControlOrderCount.Controls.Add(this.tabPageOrderCountGraph);
            this.tabControlOrderCount.Controls.Add(this.tabPageOrderCountData);
            resources.ApplyResources(this.tabControlOrderCount, "tabControlOrderCount");
            this.tabControlOrderCount.Name = "tabControlOrderCount";
            this.tabControlOrderCount.SelectedIndex = 0;
            // 
            // tabPageOrderCountSettings
            // 
            this.tabPageOrderCountSettings.Controls.AddRange(new Control[] {
                this.label7, this.label6, this.cbGroupOrderCount, this.groupPanel_Organization, this.groupPanel_OrderSource,
                this.groupPanel_PDAStatus, this.groupPanel_NewClient, this.groupPanel_OrderStatus, this.groupPanel_Service,
                this.groupPanel_City, this.groupPanel_OfficeCall, this.groupPanel_Office, this.groupPanel_TradeStatus,
                this.groupPanel_PeriodBinWidth, this.comboBox_OrderCountFilterDate });
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.cbGroupOrderCount.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbGroupOrderCount.FormattingEnabled = true;
            resources.ApplyResources(this.cbGroupOrderCount, "cbGroupOrderCount");
            this.cbGroupOrderCount.Name = "cbGroupOrderCount";
            this.comboBox_OrderCountFilterDate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_OrderCountFilterDate.FormattingEnabled = true;
            // The three date filters, as on the cancelled-orders page (FilterDate is the index).
            this.comboBox_OrderCountFilterDate.Items.AddRange(new object[] {
                resources.GetString("comboBox_CanceledOrderCount_FilterDate.Items"),
                resources.GetString("comboBox_CanceledOrderCount_FilterDate.Items1"),
                resources.GetString("comboBox_CanceledOrderCount_FilterDate.Items2") });
            resources.ApplyResources(this.comboBox_OrderCountFilterDate, "comboBox_OrderCountFilterDate");
            this.comboBox_OrderCountFilterDate.Name = "comboBox_OrderCountFilterDate";
            // 
            // the filter panels and their boxes (order sources carry the source's number in Tag)
            // 
            this.groupPanel_OrderSource.Controls.AddRange(new Control[] { this.cyvaDex_CheckBox1, this.cyvaDex_CheckBox4, this.cyvaDex_CheckBox2, this.cyvaDex_CheckBox3 });
            this.groupPanel_PDAStatus.Controls.AddRange(new Control[] { this.cyvaDex_CheckBox_PDAStatusNone, this.cyvaDex_CheckBox_PDAStatus2, this.cyvaDex_CheckBox_PDAStatus1 });
            this.groupPanel_NewClient.Controls.AddRange(new Control[] { this.cyvaDex_CheckBox_NewClient2, this.cyvaDex_CheckBox_NewClient1 });
            this.groupPanel_OrderStatus.Controls.AddRange(new Control[] { this.cyvaDex_CheckBox_OrderStatus99, this.cyvaDex_CheckBox_OrderStatus100 });
            this.groupPanel_TradeStatus.Controls.AddRange(new Control[] { this.cyvaDex_CheckBox_TradeStatus1, this.cyvaDex_CheckBox_TradeStatus4, this.cyvaDex_CheckBox_TradeStatus2 });
            this.groupPanel_PeriodBinWidth.Controls.AddRange(new Control[] { this.radioButton_PeriodBinWidth_Month, this.radioButton_PeriodBinWidth_Hour, this.radioButton_PeriodBinWidth_Week, this.radioButton_PeriodBinWidth_Day });
            this.cyvaDex_CheckBox1.Tag = ((int)cyvadex.core.Enums.EnumOrderSource.AppDisp).ToString();
            this.cyvaDex_CheckBox2.Tag = ((int)cyvadex.core.Enums.EnumOrderSource.AppClient).ToString();
            this.cyvaDex_CheckBox3.Tag = ((int)cyvadex.core.Enums.EnumOrderSource.SiteCYVADEX).ToString();
            this.cyvaDex_CheckBox4.Tag = ((int)cyvadex.core.Enums.EnumOrderSource.SiteMobile).ToString();
            foreach (GroupPanel panel in new[] { groupPanel_Organization, groupPanel_OrderSource, groupPanel_PDAStatus, groupPanel_NewClient, groupPanel_OrderStatus,
                                                 groupPanel_Service, groupPanel_City, groupPanel_OfficeCall, groupPanel_Office, groupPanel_TradeStatus, groupPanel_PeriodBinWidth })
            {
                panel.Name = FieldName(panel);
                resources.ApplyResources(panel, panel.Name);
                panel.CanvasColor = System.Drawing.SystemColors.Control;
                panel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
                panel.Style.Class = "";
                panel.StyleMouseDown.Class = "";
                panel.StyleMouseOver.Class = "";
                foreach (Control box in panel.Controls)
                {
                    box.Name = FieldName(box);
                    resources.ApplyResources(box, box.Name);
                    box.BackColor = System.Drawing.Color.Transparent;
                }
            }
            // 
            // tabPageOrderCountGraph
            // 
            this.tabPageOrderCountGraph.Controls.Add(this.zedGraph1);
            resources.ApplyResources(this.zedGraph1, "zedGraph1");
            this.zedGraph1.Dock = DockStyle.Fill;
            this.zedGraph1.Name = "zedGraph1";
            this.zedGraph1.ScrollGrace = 0D;
            this.zedGraph1.ScrollMaxX = 0D;
            this.zedGraph1.ScrollMaxY = 0D;
            this.zedGraph1.ScrollMaxY2 = 0D;
            this.zedGraph1.ScrollMinX = 0D;
            this.zedGraph1.ScrollMinY = 0D;
            this.zedGraph1.ScrollMinY2 = 0D;
            // 
            // tabPageOrderCountData
            // 
            this.tabPageOrderCountData.Controls.Add(this.dGV_OrderCount);
        }

        /// <summary>
        /// The designer names each control after its field.
        /// </summary>
        private string FieldName(Control _control)
        {
            return typeof(UC_Analizer).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .First(f => f.GetValue(this) == _control).Name;
        }
    }
}

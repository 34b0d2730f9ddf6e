namespace CYVADEX.Forms
{
    partial class FormTradeZone
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                cPanel1.Dispose();
                cToolStrip1.Dispose();
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private CYVADEX.ESTControls.cPanel cPanel1;
        private CYVADEX.ESTControls.cToolStrip cToolStrip1;
        private SysaZa.Controls.CPanel cPanel3;
        private System.Windows.Forms.TreeView treeView_TradeZone;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox_City;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox_Org;
        private System.Windows.Forms.ToolStripButton toolStripButtonSetTradeZone;
        private CYVADEX.ESTControls.cCheckBox checkBox_FilterOn;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private CYVADEX.ESTControls.cButton btn_Save;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTradeZone));
            cPanel1 = new CYVADEX.ESTControls.cPanel();
            btn_Save = new CYVADEX.ESTControls.cButton();
            checkBox_FilterOn = new CYVADEX.ESTControls.cCheckBox();
            cPanel3 = new SysaZa.Controls.CPanel();
            treeView_TradeZone = new System.Windows.Forms.TreeView();
            cToolStrip1 = new CYVADEX.ESTControls.cToolStrip();
            toolStripComboBox_City = new System.Windows.Forms.ToolStripComboBox();
            toolStripComboBox_Org = new System.Windows.Forms.ToolStripComboBox();
            toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            toolStripButtonSetTradeZone = new System.Windows.Forms.ToolStripButton();
            cPanel1.SuspendLayout();
            cPanel3.SuspendLayout();
            cToolStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // cPanel1
            // 
            cPanel1.BackColor = System.Drawing.Color.FromArgb(196, 205, 211);
            cPanel1.Controls.Add(btn_Save);
            cPanel1.Controls.Add(checkBox_FilterOn);
            cPanel1.Controls.Add(cPanel3);
            cPanel1.Controls.Add(cToolStrip1);
            resources.ApplyResources(cPanel1, "cPanel1");
            cPanel1.FrameStyle = CYVADEX.ESTControls.FrameStyle.InnerFrameWithToolStrip;
            cPanel1.Name = "cPanel1";
            cPanel1.SkinStyle = CYVADEX.ESTControls._ET_SkinStyle.Day;
            // 
            // btn_Save
            // 
            resources.ApplyResources(btn_Save, "btn_Save");
            btn_Save.BackColor = System.Drawing.Color.FromArgb(196, 205, 211);
            btn_Save.Name = "btn_Save";
            btn_Save.UseVisualStyleBackColor = false;
            btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // checkBox_FilterOn
            // 
            resources.ApplyResources(checkBox_FilterOn, "checkBox_FilterOn");
            checkBox_FilterOn.BackColor = System.Drawing.Color.Transparent;
            checkBox_FilterOn.Name = "checkBox_FilterOn";
            checkBox_FilterOn.UseVisualStyleBackColor = false;
            checkBox_FilterOn.CheckedChanged += new System.EventHandler(this.checkBox_FilterOn_CheckedChanged);
            // 
            // cPanel3
            // 
            cPanel3.Controls.Add(treeView_TradeZone);
            resources.ApplyResources(cPanel3, "cPanel3");
            cPanel3.Name = "cPanel3";
            // 
            // treeView_TradeZone
            // 
            treeView_TradeZone.BackColor = System.Drawing.Color.FromArgb(196, 205, 211);
            treeView_TradeZone.CheckBoxes = true;
            resources.ApplyResources(treeView_TradeZone, "treeView_TradeZone");
            treeView_TradeZone.HideSelection = false;
            treeView_TradeZone.Name = "treeView_TradeZone";
            treeView_TradeZone.Nodes.AddRange(new System.Windows.Forms.TreeNode[] { (System.Windows.Forms.TreeNode)(resources.GetObject("treeView_TradeZone.Nodes")), (System.Windows.Forms.TreeNode)(resources.GetObject("treeView_TradeZone.Nodes1")) });
            treeView_TradeZone.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView_TradeZone_AfterCheck);
            // 
            // cToolStrip1
            // 
            resources.ApplyResources(cToolStrip1, "cToolStrip1");
            cToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            cToolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            cToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripComboBox_City, toolStripComboBox_Org, toolStripButton1, toolStripButtonSetTradeZone });
            cToolStrip1.Name = "cToolStrip1";
            cToolStrip1.SkinStyle = CYVADEX.ESTControls._ET_SkinStyle.Day;
            cToolStrip1.SizeChanged += new System.EventHandler(this.cToolStrip1_SizeChanged);
            // 
            // toolStripComboBox_City
            // 
            toolStripComboBox_City.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(toolStripComboBox_City, "toolStripComboBox_City");
            toolStripComboBox_City.Margin = new System.Windows.Forms.Padding(1, 0, 5, 0);
            toolStripComboBox_City.Name = "toolStripComboBox_City";
            toolStripComboBox_City.SelectedIndexChanged += new System.EventHandler(this.comboBox_City_SelectionChangeCommitted);
            // 
            // toolStripComboBox_Org
            // 
            toolStripComboBox_Org.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(toolStripComboBox_Org, "toolStripComboBox_Org");
            toolStripComboBox_Org.Margin = new System.Windows.Forms.Padding(1, 0, 5, 0);
            toolStripComboBox_Org.Name = "toolStripComboBox_Org";
            toolStripComboBox_Org.SelectedIndexChanged += new System.EventHandler(this.comboBox_Org_SelectionChangeCommitted);
            // 
            // toolStripButton1
            // 
            toolStripButton1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            toolStripButton1.Margin = new System.Windows.Forms.Padding(1, 0, 5, 0);
            toolStripButton1.Name = "toolStripButton1";
            resources.ApplyResources(toolStripButton1, "toolStripButton1");
            // 
            // toolStripButtonSetTradeZone
            // 
            toolStripButtonSetTradeZone.Name = "toolStripButtonSetTradeZone";
            resources.ApplyResources(toolStripButtonSetTradeZone, "toolStripButtonSetTradeZone");
            // 
            // FormTradeZone
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(cPanel1);
            KeyPreview = true;
            MaximizeBox = false;
            Name = "FormTradeZone";
            cPanel1.ResumeLayout(false);
            cPanel1.PerformLayout();
            cPanel3.ResumeLayout(false);
            cToolStrip1.ResumeLayout(false);
            cToolStrip1.PerformLayout();
            ResumeLayout(false);

        }

        #endregion

        private bool bAutoCheck;
        private System.Collections.Generic.List<cyvadex.core.Data.City> listCity;
    }
}

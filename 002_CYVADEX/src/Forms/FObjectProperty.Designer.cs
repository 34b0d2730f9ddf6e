namespace CYVADEX.Forms
{
    partial class FObjectProperty
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
                if (userControl != null) userControl.Dispose();
                if (ucObjectList != null) ucObjectList.Dispose();
                userControl = null;
                ucObjectList = null;
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FObjectProperty));
            this.panelLeft = new System.Windows.Forms.Panel();
            this.toolStrip_Bottom = new System.Windows.Forms.ToolStrip();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripComboBox2 = new System.Windows.Forms.ToolStripComboBox();
            this.tS_Control = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripComboBox1 = new System.Windows.Forms.ToolStripComboBox();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.bConfirmChanges = new System.Windows.Forms.Button();
            this.bSave = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.bClose = new System.Windows.Forms.Button();
            this.bAdd = new System.Windows.Forms.Button();
            this.panelUC = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pictureBox_alert = new System.Windows.Forms.PictureBox();
            this.panelLeft.SuspendLayout();
            this.toolStrip_Bottom.SuspendLayout();
            this.tS_Control.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_alert)).BeginInit();
            this.SuspendLayout();
            // 
            // panelLeft
            // 
            resources.ApplyResources(this.panelLeft, "panelLeft");
            this.panelLeft.Controls.Add(this.toolStrip_Bottom);
            this.panelLeft.Controls.Add(this.tS_Control);
            this.panelLeft.Name = "panelLeft";
            // 
            // toolStrip_Bottom
            // 
            resources.ApplyResources(this.toolStrip_Bottom, "toolStrip_Bottom");
            this.toolStrip_Bottom.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip_Bottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton2,
            this.toolStripComboBox2});
            this.toolStrip_Bottom.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip_Bottom.Name = "toolStrip_Bottom";
            this.toolStrip_Bottom.TabStop = true;
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
            this.toolStripButton2.Name = "toolStripButton2";
            // 
            // toolStripComboBox2
            // 
            this.toolStripComboBox2.Name = "toolStripComboBox2";
            resources.ApplyResources(this.toolStripComboBox2, "toolStripComboBox2");
            // 
            // tS_Control
            // 
            this.tS_Control.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tS_Control.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripComboBox1});
            this.tS_Control.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            resources.ApplyResources(this.tS_Control, "tS_Control");
            this.tS_Control.Name = "tS_Control";
            this.tS_Control.TabStop = true;
            this.tS_Control.Enter += new System.EventHandler(this.tS_Control_Enter);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.Name = "toolStripButton1";
            // 
            // toolStripComboBox1
            // 
            this.toolStripComboBox1.Name = "toolStripComboBox1";
            resources.ApplyResources(this.toolStripComboBox1, "toolStripComboBox1");
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.pictureBox_alert);
            this.panelButtons.Controls.Add(this.panel3);
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.TabStop = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.bConfirmChanges);
            this.panel3.Controls.Add(this.bSave);
            this.panel3.Controls.Add(this.bCancel);
            this.panel3.Controls.Add(this.bClose);
            this.panel3.Controls.Add(this.bAdd);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // bConfirmChanges
            // 
            resources.ApplyResources(this.bConfirmChanges, "bConfirmChanges");
            this.bConfirmChanges.Name = "bConfirmChanges";
            this.bConfirmChanges.UseVisualStyleBackColor = true;
            this.bConfirmChanges.Click += new System.EventHandler(this.bConfirmChanges_Click);
            // 
            // bSave
            // 
            resources.ApplyResources(this.bSave, "bSave");
            this.bSave.Name = "bSave";
            this.bSave.UseVisualStyleBackColor = true;
            this.bSave.Click += new System.EventHandler(this.bSave_Click);
            this.bSave.Enter += new System.EventHandler(this.bSave_Enter);
            // 
            // bCancel
            // 
            resources.ApplyResources(this.bCancel, "bCancel");
            this.bCancel.Name = "bCancel";
            this.bCancel.UseVisualStyleBackColor = true;
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            this.bCancel.MouseHover += new System.EventHandler(this.bCancel_MouseHover);
            // 
            // bClose
            // 
            resources.ApplyResources(this.bClose, "bClose");
            this.bClose.Name = "bClose";
            this.bClose.UseVisualStyleBackColor = true;
            this.bClose.Click += new System.EventHandler(this.bClose_Click);
            // 
            // bAdd
            // 
            resources.ApplyResources(this.bAdd, "bAdd");
            this.bAdd.Name = "bAdd";
            this.bAdd.UseVisualStyleBackColor = true;
            this.bAdd.Click += new System.EventHandler(this.bClose_Click);
            // 
            // panelUC
            // 
            resources.ApplyResources(this.panelUC, "panelUC");
            this.panelUC.Name = "panelUC";
            // 
            // pictureBox_alert
            // 
            this.pictureBox_alert.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_alert.BackgroundImage = global::CYVADEX.Properties.Resources.alert_16_px;
            resources.ApplyResources(this.pictureBox_alert, "pictureBox_alert");
            this.pictureBox_alert.Cursor = System.Windows.Forms.Cursors.Help;
            this.pictureBox_alert.Name = "pictureBox_alert";
            this.pictureBox_alert.TabStop = false;
            // 
            // FObjectProperty
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelUC);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.panelLeft);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "FObjectProperty";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Shown += new System.EventHandler(this.FObjectProperty_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FObjectProperty_KeyDown);
            this.panelLeft.ResumeLayout(false);
            this.panelLeft.PerformLayout();
            this.toolStrip_Bottom.ResumeLayout(false);
            this.toolStrip_Bottom.PerformLayout();
            this.tS_Control.ResumeLayout(false);
            this.tS_Control.PerformLayout();
            this.panelButtons.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_alert)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.ToolStrip tS_Control;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox1;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Panel panel3;
        public System.Windows.Forms.Button bSave;
        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.Button bClose;
        private System.Windows.Forms.Panel panelUC;
        private System.Windows.Forms.ToolStrip toolStrip_Bottom;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox2;
        private System.Windows.Forms.Button bAdd;
        public System.Windows.Forms.Button bConfirmChanges;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PictureBox pictureBox_alert;
    }
}

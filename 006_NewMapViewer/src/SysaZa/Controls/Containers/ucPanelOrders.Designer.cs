namespace SysaZa.Controls.Containers
{
    partial class ucPanelOrders
    {
        /// <summary>
        /// Контейнер компонентов контрола
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освобождение используемых ресурсов
        /// </summary>
        /// <param name="disposing">Нужно ли освобождать управляемые ресурсы</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tT_Info = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // ucPanelOrders
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.CausesValidation = false;
            this.DoubleBuffered = true;
            this.Name = "ucPanelOrders";
            this.Size = new System.Drawing.Size(322, 287);
            this.Resize += new System.EventHandler(this.ucPanelOrganizations_Resize);
            this.MouseEnter += new System.EventHandler(this.ucPanelOrganizations_MouseEnter);
            this.p_All.MouseEnter += new System.EventHandler(this.p_All_MouseEnter);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ToolTip tT_Info;
    }
}

namespace SysaZa.Controls
{
    partial class ucTab3D
    {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ucTab3D
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "ucTab3D";
            this.Size = new System.Drawing.Size(82, 134);
            this.MouseLeave += new System.EventHandler(this.ucTab3D_MouseLeave);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ucTab3D_Paint);
            this.Validated += new System.EventHandler(this.ucTab3D_Validated);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ucTab3D_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ucTab3D_MouseUp);
            this.MouseEnter += new System.EventHandler(this.ucTab3D_MouseEnter);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

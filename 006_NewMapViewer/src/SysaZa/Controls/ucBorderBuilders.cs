/*
 * Empty user control that turns on AutoSize with font scaling, so it grows past its 350 by 52
 * default to fit children.
 */
using System.Drawing;

using System.Drawing.Imaging;



using System.Windows.Forms;

namespace SysaZa.Controls
{
	public class ucBorderBuilders : UserControl
	{
		private System.ComponentModel.IContainer components = null;

		public ucBorderBuilders()
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			base.SuspendLayout();
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.AutoSize = true;
			base.Name = "ucBorderBuilders";
			base.Size = new System.Drawing.Size(350, 52);
			base.ResumeLayout(false);
		}
	}
}

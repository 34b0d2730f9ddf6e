/*
 * Adds only designer setup to ucRound3D: font-based autoscaling and a default size of 325 by 115.
 */
using System.Drawing;


using System.Windows.Forms;

namespace SysaZa.Controls
{
	public class ucPanel3DWithCaption : ucRound3D
	{
		private System.ComponentModel.IContainer components = null;

		public ucPanel3DWithCaption()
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
			base.Name = "ucPanel3DWithCaption";
			base.Size = new System.Drawing.Size(325, 115);
			base.ResumeLayout(false);
		}
	}
}

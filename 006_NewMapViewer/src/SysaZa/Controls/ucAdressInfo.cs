/*
 * Shows an address as one or two blue underlined link lines next to a home icon, and reports
 * clicks through OnClickAdress. On each resize the text is taken from pBuilding, or else from
 * pAdress's building, or else from pAdress's street string. The text is word-wrapped by measured
 * pixel width, and the control height switches between 20 and 36. A click on the icon or on either
 * label raises the event with the stored address data.
 */
using SelneRio.AddressList;
using SelneRio.ObjectImplementation;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SysaZa.Controls
{
	public class ucAdressInfo : UserControl
	{
		/// <summary>
		/// Reported on click, and used as the text source on resize when pBuilding is null.
		/// </summary>
		private SelneRio.AddressList.CAdressBuilding pAdress = null;

		/// <summary>
		/// When set, it is the first choice for the shown text, and its first address is reported
		/// on click.
		/// </summary>
		private SelneRio.ObjectImplementation.CBuildingObject pBuilding = null;

		private IContainer components = null;

		private PictureBox pB_Icon;

		private Label l_AdressLine1;

		private Label l_AdressLine2;

		/// <summary>
		/// Raised by clicks on the icon or either label; while it has no handlers, clicks do
		/// nothing.
		/// </summary>
		public event ucAdressInfo.OnClickAdressHandle OnClickAdress;

		public ucAdressInfo()
		{
			this.InitializeComponent();
		}

		private void l_Adress_Click(object sender, EventArgs e)
		{
			if (this.OnClickAdress == null)
			{
				return;
			}
			// Both checks run on their own, so with both fields set the handlers are called twice:
			// first with pAdress, then with the building's first address.
			if (this.pAdress != null)
			{
				this.OnClickAdress(this.pAdress);
			}
			if (this.pBuilding != null && this.pBuilding.ListAdresses != null && this.pBuilding.ListAdresses.Count > 0)
			{
				this.OnClickAdress(this.pBuilding.ListAdresses[0]);
			}
		}

		private void pB_Icon_Click(object sender, EventArgs e)
		{
			if (this.OnClickAdress == null)
			{
				return;
			}
			if (this.pAdress != null)
			{
				this.OnClickAdress(this.pAdress);
			}
			if (this.pBuilding != null && this.pBuilding.ListAdresses != null && this.pBuilding.ListAdresses.Count > 0)
			{
				this.OnClickAdress(this.pBuilding.ListAdresses[0]);
			}
		}

		/// <summary>
		/// The text fits the width right of the icon minus 20 pixels, which is 271 at the default
		/// width of 312. If wrapping gives zero lines, as for an empty string, the labels and the
		/// height stay unchanged.
		/// </summary>
		private void SetTextAdress(string _sText)
		{
			string[] linesFromText = this.GetLinesFromText(_sText, this.l_AdressLine1, this.Width - this.l_AdressLine1.Left - 20);
			if (linesFromText.Length == 1)
			{
				this.l_AdressLine1.Text = _sText;
				this.l_AdressLine2.Visible = false;
				this.Height = 20;
				return;
			}
			if (linesFromText.Length > 1)
			{
				this.l_AdressLine1.Text = linesFromText[0].Trim();
				// Line two takes all the remaining text, not just the second wrapped line, so
				// anything beyond two lines stays on it.
				this.l_AdressLine2.Text = _sText.Remove(0, linesFromText[0].Length).Trim();
				this.l_AdressLine2.Visible = true;
				this.Height = 36;
			}
		}

		/// <summary>
		/// Greedy wrap: each word plus a space is measured in the control's font and starts a new
		/// line once the running width would pass the limit. For example, three 40-pixel words at a
		/// limit of 100 give lines of two words and one word.
		/// </summary>
		private string[] GetLinesFromText(string _sText, Control _pControl, int _iWidth)
		{
			string text = _sText;
			string[] separator = new string[]
			{
				" "
			};
			string[] array = text.Split(separator, StringSplitOptions.None);
			if (array.Length < 1)
			{
				return new string[0];
			}
			float num = 0f;
			System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
			Graphics graphics = _pControl.CreateGraphics();
			string text2 = "";
			for (int i = 0; i < array.Length; i++)
			{
				SizeF sizeF = graphics.MeasureString(array[i] + " ", _pControl.Font);
				if (num + sizeF.Width > _iWidth)
				{
					list.Add(text2);
					text2 = array[i] + " ";
					num = sizeF.Width;
				}
				else
				{
					num += sizeF.Width;
					text2 = text2 + array[i] + " ";
				}
			}
			// A last chunk of one character, such as the lone space from an empty string, is
			// dropped.
			if (text2.Length > 1)
			{
				list.Add(text2);
			}
			graphics.Dispose();
			return list.ToArray();
		}

		private void ucAdressInfo_Resize(object sender, EventArgs e)
		{
			if (this.pBuilding != null)
			{
				this.SetTextAdress(this.pBuilding.FullAdressesString);
				return;
			}
			if (this.pAdress != null)
			{
				if (this.pAdress.Building != null)
				{
					this.SetTextAdress(this.pAdress.Building.FullAdressesString);
					return;
				}
				this.SetTextAdress(this.pAdress.StreetBuilding);
			}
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
			this.pB_Icon = new PictureBox();
			this.l_AdressLine1 = new Label();
			this.l_AdressLine2 = new Label();
			((System.ComponentModel.ISupportInitialize)this.pB_Icon).BeginInit();
			base.SuspendLayout();
			this.pB_Icon.BackgroundImage = SysaZa.Properties.Resources.gohome;
			this.pB_Icon.Cursor = Cursors.Hand;
			this.pB_Icon.Image = SysaZa.Properties.Resources.gohome;
			this.pB_Icon.Location = new Point(2, 2);
			this.pB_Icon.Name = "pB_Icon";
			this.pB_Icon.Padding = new Padding(2);
			this.pB_Icon.Size = new Size(17, 15);
			this.pB_Icon.SizeMode = PictureBoxSizeMode.Zoom;
			this.pB_Icon.TabIndex = 0;
			this.pB_Icon.TabStop = false;
			this.pB_Icon.Click += new EventHandler(this.pB_Icon_Click);
			this.l_AdressLine1.AutoSize = true;
			this.l_AdressLine1.Cursor = Cursors.Hand;
			this.l_AdressLine1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Underline, GraphicsUnit.Point, 204);
			this.l_AdressLine1.ForeColor = Color.Blue;
			this.l_AdressLine1.Location = new Point(21, 2);
			this.l_AdressLine1.Name = "l_AdressLine1";
			this.l_AdressLine1.Size = new Size(67, 13);
			this.l_AdressLine1.TabIndex = 1;
			this.l_AdressLine1.Text = "1256375237";
			this.l_AdressLine1.Click += new EventHandler(this.l_Adress_Click);
			this.l_AdressLine2.AutoSize = true;
			this.l_AdressLine2.Cursor = Cursors.Hand;
			this.l_AdressLine2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Underline, GraphicsUnit.Point, 204);
			this.l_AdressLine2.ForeColor = Color.Blue;
			this.l_AdressLine2.Location = new Point(2, 18);
			this.l_AdressLine2.Name = "l_AdressLine2";
			this.l_AdressLine2.Size = new Size(67, 13);
			this.l_AdressLine2.TabIndex = 2;
			this.l_AdressLine2.Text = "1256375237";
			this.l_AdressLine2.Click += new EventHandler(this.l_Adress_Click);
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.LightYellow;
			base.Controls.Add(this.l_AdressLine2);
			base.Controls.Add(this.l_AdressLine1);
			base.Controls.Add(this.pB_Icon);
			this.ForeColor = SystemColors.ButtonFace;
			base.Name = "ucAdressInfo";
			base.Size = new Size(312, 36);
			base.Resize += new EventHandler(this.ucAdressInfo_Resize);
			((System.ComponentModel.ISupportInitialize)this.pB_Icon).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		public delegate void OnClickAdressHandle(SelneRio.AddressList.CAdressBuilding _pAdress);
	}
}

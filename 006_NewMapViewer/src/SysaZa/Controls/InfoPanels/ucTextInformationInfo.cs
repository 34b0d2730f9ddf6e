/*
 * Draws a small label bubble: a text box with a short arrow whose tip points at a given
 * parent-coordinate point. The constructor stores text, colors and font, then CalculateBorderPath
 * measures the text, builds a seven-point outline, shifts it to control coordinates and sizes and
 * places the control. The Paint handler fills that region, strokes the same path and draws the
 * text at the control's origin.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using SelneRio.CoordinateScale;

namespace SysaZa.Controls.InfoPanels
{
	/// <summary>
	/// Контрол текстовой информации
	/// </summary>
	public class ucTextInformationInfo : UserControl
	{
		public ucTextInformationInfo(string _sTextInfo, Point _pLocationArrow, Font _pFontTextInfo, Color _pColorTextInfo, Color _pColorBorder)
		{
			InitializeComponent();
			sTextInfo = String.Copy(_sTextInfo);
			pLocationArrow = _pLocationArrow;
			// A null font keeps the default 8-point generic sans serif.
			if (_pFontTextInfo != null)
			{
				pFontTextInfo = _pFontTextInfo;
			}
			pColorTextInfo = _pColorTextInfo;
			pColorBorder = _pColorBorder;
			// Shape and position are computed once, from the text measured with the chosen font.
			CalculateBorderPath();
			this.Paint += ucTextInformationInfo_Paint;
		}

		/// <summary>
		/// Points run tip, left arrow base, box bottom-left, top-left, top-right, bottom-right,
		/// right arrow base; the box pads the text 3 px on each side and is 6 px taller than it,
		/// and the arrow is 4 px wide at the base and 10 px high. Example: text 100x13, tip
		/// (200,150) gives top-left (147,121) and a 106x29 control.
		/// </summary>
		private Region CalculateBorderPath()
		{
			SizeF stSIze = this.CreateGraphics().MeasureString(sTextInfo, pFontTextInfo);
			
			GraphicsPath pPath = new GraphicsPath();
			Point[] _pPoints = new Point[7];
			_pPoints[0] = new Point(pLocationArrow.X, pLocationArrow.Y);
			_pPoints[1] = new Point(pLocationArrow.X - iWidthStartArrow / 2, pLocationArrow.Y - iHeightArrow);
			_pPoints[2] = new Point(pLocationArrow.X - (int)(stSIze.Width / 2) - 3, pLocationArrow.Y - iHeightArrow);
			_pPoints[3] = new Point(pLocationArrow.X - (int)(stSIze.Width / 2) - 3, pLocationArrow.Y - iHeightArrow - (int)stSIze.Height - 6);
			_pPoints[4] = new Point(pLocationArrow.X + (int)(stSIze.Width / 2 + 3), pLocationArrow.Y - iHeightArrow - (int)stSIze.Height - 6);
			_pPoints[5] = new Point(pLocationArrow.X + (int)(stSIze.Width / 2 + 3), pLocationArrow.Y - iHeightArrow);
			_pPoints[6] = new Point(pLocationArrow.X + iWidthStartArrow / 2, pLocationArrow.Y - iHeightArrow);
			pPath.StartFigure();
			pPath.AddLines(_pPoints);
			pPath.CloseFigure();
			// Translates the path so the box's top-left becomes (0,0), matching the control
			// location set to that point below.
			using (Matrix pShift = new Matrix(1, 0, 0, 1, -_pPoints[3].X, -_pPoints[3].Y))
			{
				pPath.Transform(pShift);
			}
			pBorderPath = pPath;
			this.Region = new Region(pPath);
			
			this.Height = iHeightArrow + (int)stSIze.Height + 6;
			this.Width = (int)stSIze.Width + 6;
			this.Location = _pPoints[3];
			
			return this.Region;
		}
		
		public void SetLocationInLocal(CLocalCoordinate _pPosition, COperationAboveCoords _pOAC)
		{ }

		
		/// <summary>
		/// Background fills the region, the 3 px border pen is centered on the outline, and the
		/// text starts at the box's top-left.
		/// </summary>
		void ucTextInformationInfo_Paint(object sender, PaintEventArgs e)
		{
			using (Brush pBackground = new SolidBrush(pBackColor))
			{
				e.Graphics.FillRegion(pBackground, this.Region);
			}
			using (Pen pNewBorder = new Pen(pColorBorder, (float)iWidthBorder))
			{
				e.Graphics.DrawPath(pNewBorder, pBorderPath);
			}
			using (Brush pFontBrush = new SolidBrush(pColorTextInfo))
			{
				e.Graphics.DrawString(sTextInfo, pFontTextInfo, pFontBrush, 0f, 0f);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ucTextInformationInfo
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Name = "ucTextInformationInfo";
			this.Size = new Size(383, 150);
			this.ResumeLayout(false);
		}
		
		string sTextInfo = "";
		
		Point pLocationArrow = Point.Empty;
		Color pBackColor = Color.White;
		Font pFontTextInfo = new Font(FontFamily.GenericSansSerif, 8.0f);
		Color pColorTextInfo = Color.Black;
		Color pColorBorder = Color.Red;
		int iWidthBorder = 3;
		int iWidthStartArrow = 4;
		int iHeightArrow = 10;
		
		CLocalCoordinate pLocalPosition = CLocalCoordinate.Empty;

		GraphicsPath pBorderPath;

		private IContainer components;
	}
}

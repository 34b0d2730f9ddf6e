/*
 * Panel that paints itself as a filled, outlined rounded rectangle, optionally with one straight
 * side. Each Paint rebuilds the shared GraphicsPath from the current size, the corner size and the
 * stored alignment. It then fills the path with FillColor and outlines it with BorderColor.
 * Subclasses can subscribe to protected events raised when the fill or border colour changes. A
 * tooltip whose title doubles as its text is shown while the mouse is over the panel.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SysaZa.Controls
{
	public class ucPanelRound : UserControl
	{
		/// <summary>
		/// Width and height of the ellipse whose quarter arcs form each corner. They are clamped
		/// only when set, not again when the control is resized later.
		/// </summary>
		protected int iRoundWidth = 1;

		protected int iRoundHeight = 1;

		protected Color clFillColor = SystemColors.Control;

		protected Color clBorderColor = Color.Black;

		/// <summary>
		/// Reused across paints; each RefreshPath call resets it before adding new segments.
		/// </summary>
		protected GraphicsPath pPathDraw = new GraphicsPath();

		protected ToolTip pCurToolTip = new ToolTip();

		/// <summary>
		/// Side to keep straight. It starts as AnchorStyles.None, which rounds all four corners.
		/// </summary>
		private AnchorStyles pAlign;

		private System.ComponentModel.IContainer components = null;

		public int RoundWidth
		{
			get
			{
				return this.iRoundWidth;
			}
			set
			{
				// Negative values become 0, and values above the current Width become Width;
				// RoundHeight applies the same rule against Height.
				if (value < 0)
				{
					this.iRoundWidth = 0;
					return;
				}
				this.iRoundWidth = value;
				if (this.iRoundWidth > base.Width)
				{
					this.iRoundWidth = base.Width;
				}
			}
		}

		public int RoundHeight
		{
			get
			{
				return this.iRoundHeight;
			}
			set
			{
				if (value < 0)
				{
					this.iRoundHeight = 0;
					return;
				}
				this.iRoundHeight = value;
				if (this.iRoundHeight > base.Height)
				{
					this.iRoundHeight = base.Height;
				}
			}
		}

		public Color FillColor
		{
			get
			{
				return this.clFillColor;
			}
			set
			{
				// OnFillColorChanged is raised only when the value actually differs.
				if (this.clFillColor != value)
				{
					this.clFillColor = value;
					if (this.OnFillColorChanged != null)
					{
						this.OnFillColorChanged(this.clFillColor);
					}
				}
			}
		}

		public Color BorderColor
		{
			get
			{
				return this.clBorderColor;
			}
			set
			{
				// The value is stored even when equal, but OnRepaintControl is raised only on an
				// actual change.
				bool flag = false;
				if (this.clBorderColor != value)
				{
					flag = true;
				}
				this.clBorderColor = value;
				if (flag && this.OnRepaintControl != null)
				{
					this.OnRepaintControl();
				}
			}
		}

		public ToolTip CurToolTip
		{
			get
			{
				return this.pCurToolTip;
			}
			set
			{
				// Null installs a new ToolTip, so this setter never leaves the field null.
				if (value == null)
				{
					this.pCurToolTip = new ToolTip();
					return;
				}
				this.pCurToolTip = value;
			}
		}

		public string TextToolTip
		{
			get
			{
				if (this.pCurToolTip == null)
				{
					return "";
				}
				return this.pCurToolTip.ToolTipTitle;
			}
			set
			{
				// Null or empty input is ignored, so this setter cannot clear an existing title.
				if (!string.IsNullOrEmpty(value))
				{
					if (this.pCurToolTip == null)
					{
						this.pCurToolTip = new ToolTip();
					}
					this.pCurToolTip.ToolTipTitle = value;
				}
			}
		}

		public ucPanelRound()
		{
			this.InitializeComponent();
		}

		protected event ucPanelRound.OnRepaintControlHandle OnRepaintControl;

		private void ucPanelRound_Paint(object sender, PaintEventArgs e)
		{
			// Rebuilding the path on every paint keeps the outline in step with the current size.
			this.RefreshPath(this.pAlign);
			Brush brush = new SolidBrush(this.clFillColor);
			Pen pen = new Pen(this.clBorderColor);
			if (this.pPathDraw != null)
			{
				e.Graphics.FillPath(brush, this.pPathDraw);
				e.Graphics.DrawPath(pen, this.pPathDraw);
			}
			else
			{
				e.Graphics.FillRectangle(brush, e.ClipRectangle);
				e.Graphics.DrawRectangle(pen, e.ClipRectangle);
			}
			brush.Dispose();
			pen.Dispose();
		}

		/// <summary>
		/// Adds four quarter arcs clockwise from the top-left corner. The -1 offsets keep the right
		/// and bottom strokes on the last pixel column and row inside the control.
		/// </summary>
		protected void RefreshPath()
		{
			this.pPathDraw.Reset();
			this.pPathDraw.AddArc(0, 0, this.iRoundWidth, this.iRoundHeight, 180f, 90f);
			this.pPathDraw.AddArc(base.Width - this.iRoundWidth - 1, 0, this.iRoundWidth, this.iRoundHeight, 270f, 90f);
			this.pPathDraw.AddArc(base.Width - this.iRoundWidth - 1, base.Height - this.iRoundHeight - 1, this.iRoundWidth, this.iRoundHeight, 0f, 90f);
			this.pPathDraw.AddArc(0, base.Height - this.iRoundHeight - 1, this.iRoundWidth, this.iRoundHeight, 90f, 90f);
			this.pPathDraw.CloseFigure();
		}

		/// <summary>
		/// Stores the alignment for later paints. A single anchor side is drawn straight; for
		/// example, Left gives a straight left edge with both right corners rounded. None or any
		/// combination of sides falls to the default and rounds all four corners.
		/// </summary>
		protected void RefreshPath(AnchorStyles _pAlign)
		{
			this.pAlign = _pAlign;
			this.pPathDraw.Reset();
			switch (_pAlign)
			{
			case AnchorStyles.Left:
				this.pPathDraw.AddLine(0, base.Height - 1, 0, 0);
				this.pPathDraw.AddArc(base.Width - this.iRoundWidth - 1, 0, this.iRoundWidth, this.iRoundHeight, 270f, 90f);
				this.pPathDraw.AddArc(base.Width - this.iRoundWidth - 1, base.Height - this.iRoundHeight - 1, this.iRoundWidth, this.iRoundHeight, 0f, 90f);
				break;
			case AnchorStyles.Top:
				this.pPathDraw.AddLine(0, 0, base.Width - 1, 0);
				this.pPathDraw.AddArc(base.Width - this.iRoundWidth - 1, base.Height - this.iRoundHeight - 1, this.iRoundWidth, this.iRoundHeight, 0f, 90f);
				this.pPathDraw.AddArc(0, base.Height - this.iRoundHeight - 1, this.iRoundWidth, this.iRoundHeight, 90f, 90f);
				break;
			case AnchorStyles.Bottom:
				this.pPathDraw.AddArc(0, 0, this.iRoundWidth, this.iRoundHeight, 180f, 90f);
				this.pPathDraw.AddArc(base.Width - this.iRoundWidth - 1, 0, this.iRoundWidth, this.iRoundHeight, 270f, 90f);
				this.pPathDraw.AddLine(base.Width - 1, base.Height - 1, 0, base.Height - 1);
				break;
			case AnchorStyles.Right:
				this.pPathDraw.AddArc(0, 0, this.iRoundWidth, this.iRoundHeight, 180f, 90f);
				this.pPathDraw.AddLine(base.Width - 1, 0, base.Width - 1, base.Height - 1);
				this.pPathDraw.AddArc(0, base.Height - this.iRoundHeight - 1, this.iRoundWidth, this.iRoundHeight, 90f, 90f);
				break;
			default:
				this.RefreshPath();
				break;
			}
			// Consecutive arcs and lines are joined automatically; closing adds the last edge back
			// to the first point.
			this.pPathDraw.CloseFigure();
		}

		protected event ucPanelRound.OnFillColorChangedHandle OnFillColorChanged;

		private void ucPanelRound_MouseEnter(object sender, EventArgs e)
		{
			// The title is also used as the tooltip text, so a tooltip appears only after
			// TextToolTip has been given a non-empty value.
			if (this.pCurToolTip != null && !string.IsNullOrEmpty(this.pCurToolTip.ToolTipTitle))
			{
				this.pCurToolTip.Active = true;
				this.pCurToolTip.SetToolTip(this, this.pCurToolTip.ToolTipTitle);
			}
		}

		private void ucPanelRound_MouseLeave(object sender, EventArgs e)
		{
			if (this.pCurToolTip != null)
			{
				// Deactivating hides the tooltip until the next MouseEnter.
				this.pCurToolTip.Active = false;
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
			base.SuspendLayout();
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Name = "ucPanelRound";
			base.Size = new Size(416, 101);
			base.MouseLeave += new EventHandler(this.ucPanelRound_MouseLeave);
			base.Paint += new PaintEventHandler(this.ucPanelRound_Paint);
			base.MouseEnter += new EventHandler(this.ucPanelRound_MouseEnter);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Handler types for the protected events, which only this class and its subclasses can
		/// subscribe to.
		/// </summary>
		protected delegate void OnFillColorChangedHandle(Color _clFillColor);

		protected delegate void OnRepaintControlHandle();
	}
}

/*
 * Implements a map callout: a rounded rectangle with a triangular arrow whose tip sits on a point
 * of the parent, plus a small toolbar with close, minimize and pin buttons. CalcBorderPath does
 * the main work. It stores the rectangle size and tip, asks CalcAngleArrow which corner the tip
 * should occupy, builds the outline, then sizes and moves the control so that corner lands on the
 * tip. It leaves the region in pCurRegion, which each caller then assigns to Region. The
 * constructors, SetLocation and IsShort all go through it, choosing pSizeShort or pSizeNormal by
 * bIsShort, and button clicks change state that is reported through public events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using SelneRio;
using SelneRio.CoordinateScale;
using SysaZa.Properties;

namespace SysaZa.Controls.InfoPanels
{
	public class ucInfoTabOnMap : UserControl
	{
		#region Events
		/// <summary>
		/// Событие возникает, если курсор попадает или покидает пределы контрола.
		/// </summary>
		public event OnControlContainsCursorHandle OnControlContainsCursor;
		/// <summary>
		/// Обработчик события
		/// </summary>
		/// <param name="_bContains">Пересек ли курсор контрол</param>
		public delegate void OnControlContainsCursorHandle(bool _bContains);
				
		/// <summary>
		/// Chooses the corner the arrow tip occupies from iWidthRect, iHeightRect and pPosEndArrow,
		/// so CalcBorderPath must set those first. The Down cases put the bubble above the tip,
		/// chosen when the tip's Y leaves room for rectangle plus arrow height; the Right cases put
		/// it left of the tip when the parent is too narrow on its right. Example with defaults
		/// (250x80, indents 20), tip (300,150), parent width 500: 150 &gt;= 100 and 500 &lt; 570,
		/// so eRightDown.
		/// </summary>
		private _e_AngleArrow CalcAngleArrow(Size _pSizeParent)
		{
			if (pPosEndArrow.Y >= iIndentHeightArrow + iHeightRect)
			{
				if (_pSizeParent.Width < iIndentWidthArrow + iWidthRect + pPosEndArrow.X)
				{
					return _e_AngleArrow.eRightDown;
				}
				else
				{
					return _e_AngleArrow.eLeftDown;
				}
			}
			else
			{
				// Tip too near the top: the bubble hangs below it, staying to the right only while
				// the parent is wider than tip X plus rectangle and indent.
				if (_pSizeParent.Width > iIndentWidthArrow + iWidthRect + pPosEndArrow.X)
				{
					return _e_AngleArrow.eLeftUp;
				}
				else
				{
					return _e_AngleArrow.eRightUp;
				}
			}
		}
		#endregion
		#region Свойства
				
		/// <summary>
		/// Top-left of the control in parent coordinates, as last computed by CalcBorderPath.
		/// </summary>
		public Point PointLocation { get { return pPointLocation; } }
		public CLocalCoordinate LocalEndArrow { get { return pLocalEndArrow; } }
		public Point PosEndArrow { get { return pPosEndArrow; } }
		
		public int WidthRect { get { return iWidthRect; } }
		public int HeightRect { get { return iHeightRect; } }
		
		/// <summary>
		/// Region of the last outline; CalcBorderPath only fills it, and callers copy it into
		/// Region afterwards.
		/// </summary>
		protected Region pCurRegion;
		/// <summary>
		/// Свойство видимости кнопки сворачивания
		/// </summary>
		public bool IsMinimizeButton
		{
			get 
			{
				return tSB_Minimize.Visible; 
			}
			// Each visible button adds 15 px to the toolbar width, so all three give 45, the width
			// set in InitializeComponent. The toolbar is moved back to the rectangle's corner only
			// on the next CalcBorderPath.
			set
			{
				tSB_Minimize.Visible = value;
				int iWidthButton = 0;
				if (tSB_Minimize.Visible)
				{
					iWidthButton += 15;
				}
				if (tSB_Close.Visible)
				{
					iWidthButton += 15;
				}
				if (tSB_Set.Visible)
				{
					iWidthButton += 15;
				}
				tS_Top.Width = iWidthButton;
			}
		}
		
		/// <summary>
		/// Свойство видимости кнопки закрытия
		/// </summary>
		public bool IsCloseButton
		{
			get 
			{
				return tSB_Close.Visible; 
			}
			// Same width rule as IsMinimizeButton: 15 px per visible button.
			set
			{
				tSB_Close.Visible = value;
				int iWidthButton = 0;
				if (tSB_Minimize.Visible)
				{
					iWidthButton += 15;
				}
				if (tSB_Close.Visible)
				{
					iWidthButton += 15;
				}
				if (tSB_Set.Visible)
				{
					iWidthButton += 15;
				}
				tS_Top.Width = iWidthButton;
			}
		}
		
		/// <summary>
		/// Свойство видимости кнопки закрепления
		/// </summary>
		public bool IsSetButton
		{
			get 
			{
				return tSB_Set.Visible; 
			}
			// Same width rule as IsMinimizeButton: 15 px per visible button.
			set
			{
				tSB_Set.Visible = value;
				int iWidthButton = 0;
				if (tSB_Minimize.Visible)
				{
					iWidthButton += 15;
				}
				if (tSB_Close.Visible)
				{
					iWidthButton += 15;
				}
				if (tSB_Set.Visible)
				{
					iWidthButton += 15;
				}
				tS_Top.Width = iWidthButton;
			}
		}
		
		/// <summary>
		/// Свойство, отвечающее за сокращенное сведение информации
		/// </summary>
		public bool IsShort
		{
			get
			{
				return bIsShort;
			}
			// Icon and tooltip follow the new value on every assignment, but the outline is
			// rebuilt and OnShortInfoChanged raised only when the value actually changes.
			set
			{
				bool temp = false;
				if (bIsShort != value)
				{
					temp = true;
				}
				bIsShort = value;
				if (bIsShort)
				{
					tSB_Minimize.Image = Properties.Resources.MaximizeMiniButton;
					tSB_Minimize.ToolTipText = "Развернуть";
				}
				else
				{
					tSB_Minimize.Image = Properties.Resources.MinimizeMiniButton;
					tSB_Minimize.ToolTipText = "Свернуть";
				}
				if (temp)
				{
					if (bIsShort)
					{
						// pSizeShort is 80x40 and pSizeNormal 250x80; the tip stays put, and the
						// corner is chosen again for the new size, so the bubble may flip sides.
						CalcBorderPath(pPosEndArrow, pSizeShort, pParent.Size);
					}
					else
					{
						CalcBorderPath(pPosEndArrow, pSizeNormal, pParent.Size);
					}
					this.Region = pCurRegion;
					if (OnShortInfoChanged != null)
					{
						OnShortInfoChanged(bIsShort);
					}
				}
			}
		}
		
		#region Закрепление окна
		/// <summary>
		/// Свойство, отвечающее за закрепление контрола на карте
		/// </summary>
		public bool IsSet
		{
			get
			{
				return bIsSet;
			}
			// Unlike IsShort, OnSetChange is raised on every assignment, even when the value is
			// unchanged.
			set
			{
				bIsSet = value;
				if (bIsSet)
				{
					tSB_Set.Image = Properties.Resources.SetMiniButton;
					tSB_Set.ToolTipText = "Открепить";
				}
				else
				{
					tSB_Set.Image = Properties.Resources.UnSetMiniButton;
					tSB_Set.ToolTipText = "Закрепить";
				}
				if (OnSetChange != null)
				{
					OnSetChange(bIsSet);
				}
			}
		}
		public ToolStripButton ButtonSet
		{
			get
			{
				return tSB_Set;
			}
		}

		#endregion
		#endregion
		#region Закрытые данные
		
		/// <summary>
		/// Current rectangle size, overwritten by each CalcBorderPath; the arrow indents add 20 px
		/// on each axis, so the control is 270x100 at the default size.
		/// </summary>
		protected int iWidthRect = 250;
		protected int iHeightRect = 80;
		/// <summary>
		/// Corner radius; arcs are drawn in boxes twice this size (20x20).
		/// </summary>
		protected int iRoundWidth = 10;
		protected int iRoundHeight = 10;
		protected int iIndentHeightArrow = 20;
		protected int iIndentWidthArrow = 20;
		
		protected Point pPointLocation = Point.Empty;
		
		/// <summary>
		/// Arrow tip in parent coordinates; pLocalEndArrow holds the matching position in
		/// CLocalCoordinate form.
		/// </summary>
		protected Point pPosEndArrow = Point.Empty;
		private CLocalCoordinate pLocalEndArrow;
		
		protected Rectangle pRectWithRound = Rectangle.Empty;
		protected Rectangle pRectWithoutRound = Rectangle.Empty;
		protected GraphicsPath pBorderPath;
		/// <summary>
		/// Container whose Size decides on which side the bubble is placed; every outline rebuild
		/// reads it.
		/// </summary>
		protected Control pParent;
		
		/// <summary>
		/// Rectangle sizes used by SetLocation and IsShort for the minimized and normal states.
		/// </summary>
		public Size pSizeShort = new Size(80, 80 / 2);
		public Size pSizeNormal = new Size(250, 80);
		
		protected bool bIsShort;
		protected bool bIsSet;

		private IContainer components;
		private ToolStrip tS_Top;
		private ToolStripButton tSB_Close;
		private ToolStripButton tSB_Minimize;
		private ToolStripButton tSB_Set;
		#endregion	
		#region Инициализация класса
		public ucInfoTabOnMap()
		{
			InitializeComponent();
			this.MouseEnter += ucInfoTabOnMap_MouseEnter;
			this.MouseLeave += ucInfoTabOnMap_MouseLeave;
		}
		
		public ucInfoTabOnMap(Control _pParent)
		{
			InitializeComponent();

			this.MouseEnter += ucInfoTabOnMap_MouseEnter;
			this.MouseLeave += ucInfoTabOnMap_MouseLeave;
			pParent = _pParent;
			// Initial shape: 200x100 rectangle with the tip at the parent's origin. With tip Y 0
			// there is no room above, so the bubble hangs below, on the right unless the parent is
			// 220 px wide or narrower.
			CalcBorderPath(new Point(0, 0), new Size(200, 100), pParent.Size);
			this.Region = pCurRegion;
			pLocalEndArrow = new CLocalCoordinate(0, 0);
		}
		
		/// <summary>
		/// Конструктор
		/// </summary>
		public ucInfoTabOnMap(Point _pPosEndArrow, Size _pSizeControl, Control _pParent, CLocalCoordinate _pLocalEndArrow)
		{
			InitializeComponent();
			this.MouseEnter += ucInfoTabOnMap_MouseEnter;
			this.MouseLeave += ucInfoTabOnMap_MouseLeave;
			pPosEndArrow = _pPosEndArrow;
			pParent = _pParent;
			// Stores the result of CreateCopy rather than the argument itself, then builds the
			// first outline at the given size.
			pLocalEndArrow = _pLocalEndArrow.CreateCopy();
			CalcBorderPath(_pPosEndArrow, _pSizeControl, pParent.Size);
			this.Region = pCurRegion;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: a toolbar of 15-px buttons with close and minimize right-aligned; its
		/// location is later replaced by CalcBorderPath.
		/// </summary>
		private void InitializeComponent()
		{
			this.tS_Top = new ToolStrip();
			this.tSB_Close = new ToolStripButton();
			this.tSB_Minimize = new ToolStripButton();
			this.tSB_Set = new ToolStripButton();
			this.tS_Top.SuspendLayout();
			this.SuspendLayout();
			// 
			// tS_Top
			// 
			this.tS_Top.AutoSize = false;
			this.tS_Top.BackColor = Color.Transparent;
			this.tS_Top.Dock = DockStyle.None;
			this.tS_Top.GripStyle = ToolStripGripStyle.Hidden;
			this.tS_Top.Items.AddRange(new ToolStripItem[] { this.tSB_Close, this.tSB_Minimize, this.tSB_Set });
			this.tS_Top.Location = new Point(175, 0);
			this.tS_Top.Name = "tS_Top";
			this.tS_Top.Padding = new Padding(0);
			this.tS_Top.Size = new Size(45, 15);
			this.tS_Top.TabIndex = 0;
			// 
			// tSB_Close
			// 
			this.tSB_Close.Alignment = ToolStripItemAlignment.Right;
			this.tSB_Close.AutoSize = false;
			this.tSB_Close.BackColor = Color.LightGray;
			this.tSB_Close.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tSB_Close.Image = Properties.Resources.CloseMiniButton;
			this.tSB_Close.ImageTransparentColor = Color.Magenta;
			this.tSB_Close.Margin = new Padding(0, 0, 0, 1);
			this.tSB_Close.Name = "tSB_Close";
			this.tSB_Close.Size = new Size(15, 13);
			this.tSB_Close.ToolTipText = "Закрыть";
			this.tSB_Close.Click += new EventHandler(this.tSB_Close_Click);
			// 
			// tSB_Minimize
			// 
			this.tSB_Minimize.Alignment = ToolStripItemAlignment.Right;
			this.tSB_Minimize.AutoSize = false;
			this.tSB_Minimize.BackColor = Color.LightGray;
			this.tSB_Minimize.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tSB_Minimize.Image = Properties.Resources.MinimizeMiniButton;
			this.tSB_Minimize.ImageTransparentColor = Color.Magenta;
			this.tSB_Minimize.Margin = new Padding(0);
			this.tSB_Minimize.Name = "tSB_Minimize";
			this.tSB_Minimize.Size = new Size(15, 13);
			this.tSB_Minimize.ToolTipText = "Свернуть";
			this.tSB_Minimize.Click += new EventHandler(this.tSB_Minimize_Click);
			// 
			// tSB_Set
			// 
			this.tSB_Set.AutoSize = false;
			this.tSB_Set.BackColor = Color.LightGray;
			this.tSB_Set.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tSB_Set.Image = Properties.Resources.SetMiniButton;
			this.tSB_Set.ImageTransparentColor = Color.Magenta;
			this.tSB_Set.Margin = new Padding(0);
			this.tSB_Set.Name = "tSB_Set";
			this.tSB_Set.Size = new Size(15, 15);
			this.tSB_Set.Click += new EventHandler(this.tSB_Set_Click);
			// 
			// ucInfoTabOnMap
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.LightGray;
			this.Controls.Add(this.tS_Top);
			this.Name = "ucInfoTabOnMap";
			this.Size = new Size(250, 80);
			this.tS_Top.ResumeLayout(false);
			this.tS_Top.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
		#region Методы отображения слоев
		/// <summary>
		/// Установка параметров слоя при пересчете координат (событие OnRendererChanged)
		/// </summary>
		/// <param name="_pPosEndArrow">Экранные координаты обекта для стрелочки</param>
		/// <param name="_pLocalEndArrow">Локальные координаты объекта для стрелочки</param>
		public void SetLocation(Point _pPosEndArrow, CLocalCoordinate _pLocalEndArrow)
		{
			// Repositions the callout for a new tip, keeping the current short or normal size; the
			// corner is chosen again, so the bubble can flip sides near the parent's edges.
			pLocalEndArrow = _pLocalEndArrow.CreateCopy();
			pPosEndArrow = _pPosEndArrow;
			if (bIsShort)
			{
				CalcBorderPath(pPosEndArrow, pSizeShort, pParent.Size);
			}
			else
			{
				CalcBorderPath(pPosEndArrow, pSizeNormal, pParent.Size);
			}
			this.Region = pCurRegion;
		}
		#endregion
		#region Обработка событий
		
		private void ucInfoTabOnMap_Resize(object sender, EventArgs e)
		{
			
			CalcBorderPath(pPosEndArrow, new Size(iWidthRect + iIndentWidthArrow, iHeightRect + iIndentHeightArrow), pParent.Size);
			this.Region = pCurRegion;
		}
		
		/// <summary>
		/// Reports false on leave and true on enter, only when a handler is attached.
		/// </summary>
		private void ucInfoTabOnMap_MouseLeave(object sender, System.EventArgs e)
		{
			if (OnControlContainsCursor != null)
			{
				OnControlContainsCursor(false);
			}
		}
		
		private void ucInfoTabOnMap_MouseEnter(object sender, System.EventArgs e)
		{
			if (OnControlContainsCursor != null)
			{
				OnControlContainsCursor(true);
			}
		}
		#endregion
		#region Работа с формами
		/// <summary>
		/// Вычисление пути границы контрола
		/// </summary>
		protected void CalcBorderPath(Point _pEndArrow, Size _pSizeRect, Size _pSizeParent)
		{
			// Size and tip must be stored before CalcAngleArrow runs, since it reads these fields.
			iWidthRect = _pSizeRect.Width;
			iHeightRect = _pSizeRect.Height;
			
			GraphicsPath pPath = new GraphicsPath();
			pPosEndArrow = _pEndArrow;
			_e_AngleArrow eAngle = CalcAngleArrow(_pSizeParent);
			
			// Each AddArc sweeps 90 degrees inside a box twice the radius; GraphicsPath joins
			// consecutive segments with straight lines, and those joins form the rectangle's
			// sides.
			int iDoubleRoundWidth = 2 * iRoundWidth;
			int iDoubleRoundHeight = 2 * iRoundHeight;
			
			// In each case the figure starts at the tip, runs along one arrow edge into the
			// rectangle, traces the three corners away from the tip as arcs and returns to the
			// tip, so the arrow replaces the corner nearest the tip.
			pPath.StartFigure();
			switch (eAngle)
			{
				// Tip at the control's bottom-left (0, height plus indent); the rectangle fills
				// the upper right.
				case _e_AngleArrow.eLeftDown:
					pPath.AddLine(0, iHeightRect + iIndentHeightArrow, iIndentWidthArrow, iHeightRect - iRoundHeight);
					pPath.AddArc(iIndentWidthArrow, 0, iDoubleRoundWidth, iDoubleRoundHeight, 180, 90);
					pPath.AddArc(iIndentWidthArrow + iWidthRect - iDoubleRoundWidth, 0, iDoubleRoundWidth, iDoubleRoundHeight, 270, 90);
					pPath.AddArc(iIndentWidthArrow + iWidthRect - iDoubleRoundWidth, iHeightRect - iDoubleRoundHeight, iDoubleRoundWidth, iDoubleRoundHeight, 0, 90);
					pPath.AddLine(iIndentWidthArrow + iRoundWidth, iHeightRect, 0, iHeightRect + iIndentHeightArrow);
					// Moves the control up by its full height so the bottom-left corner lands on
					// the tip: tip (100,150) at 250x80 gives location (100,50).
					pPointLocation = new Point(_pEndArrow.X, _pEndArrow.Y - iIndentHeightArrow - iHeightRect);
					
					pRectWithRound = new Rectangle(iIndentWidthArrow, 0, iWidthRect, iHeightRect);
					// Toolbar sits inside the top-right rounded corner, inset by the corner radius
					// and 1 px below the top.
					tS_Top.Location = new Point(iIndentWidthArrow + iWidthRect - iRoundWidth - tS_Top.Width, 1);
					break;
				// Tip at the top-left (0,0), so the control's location is the tip itself and the
				// rectangle starts after both indents.
				case _e_AngleArrow.eLeftUp:
					pPath.AddLine(0, 0, iIndentWidthArrow + iRoundWidth, iIndentHeightArrow);
					pPath.AddArc(iIndentWidthArrow + iWidthRect - iDoubleRoundWidth, iIndentHeightArrow, iDoubleRoundWidth, iDoubleRoundHeight, 270, 90);
					pPath.AddArc(iIndentWidthArrow + iWidthRect - iDoubleRoundWidth, iHeightRect - iDoubleRoundHeight + iIndentHeightArrow, iDoubleRoundWidth, iDoubleRoundHeight, 0, 90);
					pPath.AddArc(iIndentWidthArrow, iIndentHeightArrow + iHeightRect - iDoubleRoundHeight, iDoubleRoundWidth, iDoubleRoundHeight, 90, 90);
					pPath.AddLine(iIndentWidthArrow, iIndentHeightArrow + iRoundWidth, 0, 0);
					pPointLocation = _pEndArrow;
					
					pRectWithRound = new Rectangle(iIndentWidthArrow, iIndentHeightArrow, iWidthRect, iHeightRect);
					tS_Top.Location = new Point(iIndentHeightArrow + iWidthRect - iRoundWidth - tS_Top.Width, iIndentHeightArrow + 1);
					break;
				// Tip at the top-right (width plus indent, 0); the control shifts left by its full
				// width.
				case _e_AngleArrow.eRightUp:
					pPath.AddLine(iWidthRect + iIndentWidthArrow, 0, iWidthRect, iIndentHeightArrow + iRoundHeight);
					pPath.AddArc(iWidthRect - iDoubleRoundWidth, iHeightRect - iDoubleRoundHeight + iIndentHeightArrow, iDoubleRoundWidth, iDoubleRoundHeight, 0, 90);
					pPath.AddArc(0, iIndentHeightArrow + iHeightRect - iDoubleRoundHeight, iDoubleRoundWidth, iDoubleRoundHeight, 90, 90);
					pPath.AddArc(0, iIndentHeightArrow, iDoubleRoundWidth, iDoubleRoundHeight, 180, 90);
					pPath.AddLine(iWidthRect - iRoundWidth, iIndentHeightArrow, iWidthRect + iIndentWidthArrow, 0);
					pPointLocation = new Point(_pEndArrow.X - iIndentWidthArrow - iWidthRect, _pEndArrow.Y);
					
					pRectWithRound = new Rectangle(0, iIndentHeightArrow, iWidthRect, iHeightRect);
					tS_Top.Location = new Point(iWidthRect - iRoundWidth - tS_Top.Width, iIndentHeightArrow + 1);
					break;
				// Tip at the bottom-right; the control shifts left and up by its full size, e.g.
				// tip (300,150) at 250x80 gives location (30,50).
				case _e_AngleArrow.eRightDown:
					pPath.AddLine(iWidthRect + iIndentWidthArrow, iHeightRect + iIndentHeightArrow, iWidthRect - iRoundWidth, iHeightRect);
					pPath.AddArc(0, iHeightRect - iDoubleRoundHeight, iDoubleRoundWidth, iDoubleRoundHeight, 90, 90);
					pPath.AddArc(0, 0, iDoubleRoundWidth, iDoubleRoundHeight, 180, 90);
					pPath.AddArc(iWidthRect - iDoubleRoundWidth, 0, iDoubleRoundWidth, iDoubleRoundHeight, 270, 90);
					pPath.AddLine(iWidthRect, iHeightRect - iRoundHeight, iWidthRect + iIndentWidthArrow, iHeightRect + iIndentHeightArrow);
					pPointLocation = new Point(_pEndArrow.X - iIndentWidthArrow - iWidthRect, _pEndArrow.Y - iIndentHeightArrow - iHeightRect);
					
					pRectWithRound = new Rectangle(0, 0, iWidthRect, iHeightRect);
					tS_Top.Location = new Point(iWidthRect - iRoundWidth - tS_Top.Width, 1);
					break;
			}
			pPath.CloseFigure();
			// Control size is the rectangle plus both indents, whichever corner holds the tip.
			this.Width = iIndentWidthArrow + iWidthRect;
			this.Height = iIndentHeightArrow + iHeightRect;
			this.Location = pPointLocation;
			pBorderPath = pPath;
			// The new Region is only stored here; the control's shape changes when the caller
			// assigns it to Region.
			pCurRegion = new Region(pPath);
		}
		#endregion
		#region Обработка событий WindowsForms элементов
		/// <summary>
		/// Hides rather than disposes, then raises OnNeedInvalidateMap if subscribed.
		/// </summary>
		void tSB_Close_Click(object sender, EventArgs e)
		{
			this.Visible = false;
			if (OnNeedInvalidateMap != null)
			{
				OnNeedInvalidateMap();
			}
		}
		
		/// <summary>
		/// Toggles through IsShort so the outline rebuild and event take place.
		/// </summary>
		void tSB_Minimize_Click(object sender, EventArgs e)
		{
			IsShort = !IsShort;
		}
		
		/// <summary>
		/// Toggles through IsSet, which updates the icon and raises OnSetChange.
		/// </summary>
		void tSB_Set_Click(object sender, EventArgs e)
		{
			IsSet = !IsSet;
		}
		/// <summary>
		/// Событие вызывается, если нужно обновить графическую подложку
		/// </summary>
		public event OnNeedInvalidateMapHandle OnNeedInvalidateMap;
		/// <summary>
		/// Событие вызывается, если размеры информационного контрола изменились
		/// </summary>
		public event OnShortInfoChangedHandle OnShortInfoChanged;
		/// <summary>
		/// Обработчик события обновления графической подложки
		/// </summary>
		public delegate void OnNeedInvalidateMapHandle();
		/// <summary>
		/// Обработчик события изменения размеров контрола
		/// </summary>
		public delegate void OnShortInfoChangedHandle(bool _bShort);
		/// <summary>
		/// Событие закрепления, открепления окна
		/// </summary>
		public event OnSetChangeHandle OnSetChange;
		/// <summary>
		/// Обработчик события закрепления, открепления окна
		/// </summary>
		/// <param name="_bSet">Закреплен данный контрол или нет</param>
		public delegate void OnSetChangeHandle(bool _bSet); 
		#endregion
	}
}

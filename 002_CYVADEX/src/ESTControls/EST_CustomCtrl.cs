/*
 * Skins two WinForms containers with bitmap resources chosen by a SkinStyle property.
 * cSplitContainer paints its splitter bar from tiled end-cap and middle images. cToolStrip draws a
 * two-tone title over a background image and passes its style on to a nested renderer, which
 * paints separators, shadowed item text and three-part button backgrounds. Setting SkinStyle is
 * what loads the images, and Default clears them so the stock painting is used. Each class
 * releases its images in Dispose(bool), behind a flag that makes any later call do nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CYVADEX.ESTControls
{
  /// <summary>
  /// 분할 창 - SplitContainer
  /// </summary>
  public class cSplitContainer : SplitContainer, _I_Controls, IDisposable
  {
    /// <summary>
    /// Horizontal splitter pieces: a left cap, a middle tile repeated along the bar, and a right
    /// cap. They stay null unless SkinStyle is Day or Night.
    /// </summary>
    private Bitmap SplitterHLeft = null;
    private Bitmap SplitterHMiddle = null;
    private Bitmap SplitterHRight = null;

    /// <summary>
    /// Vertical counterparts, drawn from top to bottom.
    /// </summary>
    private Bitmap SplitterVTop = null;
    private Bitmap SplitterVMiddle = null;
    private Bitmap SplitterVBottom = null;

    /// <summary>
    /// Current skin. OnPaint and OnPaintBackground branch on it.
    /// </summary>
    _ET_SkinStyle etSkinStyle;

    /// <summary>
    /// Set on the first Dispose(bool), so the images are disposed and the base is called at most
    /// once.
    /// </summary>
    private bool bDisposed = false;

    [System.ComponentModel.DefaultValue(0)]
    public _ET_SkinStyle SkinStyle
    {
      // Night assigns the same _Day resources as Day, so both paint alike. Default and any other
      // value null all six images, and the paint overrides then defer to the base. Nothing is
      // invalidated here, so a change shows on the next repaint.
      set
      {
        etSkinStyle = value;
        switch ( etSkinStyle )
        {
          case _ET_SkinStyle.Day:
            SplitterHLeft   = Properties.Resources.SplitterHLeft_Day;
            SplitterHMiddle = Properties.Resources.SplitterHMiddle_Day;
            SplitterHRight  = Properties.Resources.SplitterHRight_Day;
            SplitterVTop    = Properties.Resources.SplitterVTop_Day;
            SplitterVMiddle = Properties.Resources.SplitterVMiddle_Day;
            SplitterVBottom = Properties.Resources.SplitterVBottom_Day;
            break;

          case _ET_SkinStyle.Night:
            SplitterHLeft   = Properties.Resources.SplitterHLeft_Day;
            SplitterHMiddle = Properties.Resources.SplitterHMiddle_Day;
            SplitterHRight  = Properties.Resources.SplitterHRight_Day;
            SplitterVTop    = Properties.Resources.SplitterVTop_Day;
            SplitterVMiddle = Properties.Resources.SplitterVMiddle_Day;
            SplitterVBottom = Properties.Resources.SplitterVBottom_Day;
            break;

          case _ET_SkinStyle.Default:
          default:
            SplitterHLeft   = null;
            SplitterHMiddle = null;
            SplitterHRight  = null;
            SplitterVTop    = null;
            SplitterVMiddle = null;
            SplitterVBottom = null;
            break;
        }
      }
      get { return etSkinStyle; }
    }

    public cSplitContainer() : base()
    {
      // Keeps the bar at least 6 pixels wide, the same 6-pixel step OnPaint uses for its caps and
      // tiles.
      if (SplitterWidth < 6)
      {
        SplitterWidth = 6;
      }

      // UserPaint plus ResizeRedraw sends every resize through OnPaint, and double buffering draws
      // it off-screen first.
      SetStyle(ControlStyles.AllPaintingInWmPaint, true);
      SetStyle(ControlStyles.DoubleBuffer, true);
      SetStyle(ControlStyles.UserPaint, true);
      SetStyle(ControlStyles.ResizeRedraw, true);
      UpdateStyles();
    }

    protected override void OnPaintBackground(PaintEventArgs e)
    {
      // With a skin, the background is not painted at all and OnPaint's images are the only
      // drawing. Default keeps the normal background.
      switch ( etSkinStyle )
      {
        case _ET_SkinStyle.Day:
        case _ET_SkinStyle.Night:
          break;

        default:
          base.OnPaintBackground(e);
          return;
      }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      switch ( etSkinStyle )
      {
        case _ET_SkinStyle.Day:
        case _ET_SkinStyle.Night:
          break;

        default:
          base.OnPaint(e);
          return;
      }

      // A vertical bar separates left and right panels, so the pieces stack down the bar at its
      // Left. For a bar 40 high: the top cap is at y 0, tiles at 6, 12, 18, 24 and 30 (the loop
      // runs while f3 < 34), and the bottom cap at 34.
      if ( Orientation == Orientation.Vertical )
      {
        e.Graphics.DrawImage(SplitterVTop, SplitterRectangle.Left, 0);

        for ( float f3 = 6; f3 < SplitterRectangle.Height - 6; f3 += 6 )
        {
          e.Graphics.DrawImage(SplitterVMiddle, SplitterRectangle.Left, f3);
        }

        e.Graphics.DrawImage(
          SplitterVBottom,
          SplitterRectangle.Left, SplitterRectangle.Height - 6);
      }
      else
      {
        // A horizontal bar is laid left to right at its Top, with the same 6-pixel stepping on x.
        // For a width of 30: tiles at 6, 12 and 18, and the right cap at 24.
        e.Graphics.DrawImage(SplitterHLeft, 0, SplitterRectangle.Top);

        for ( float f3 = 6; f3 < SplitterRectangle.Width - 6; f3 += 6 )
        {
          e.Graphics.DrawImage(SplitterHMiddle, f3, SplitterRectangle.Top);
        }

        e.Graphics.DrawImage(
          SplitterHRight,
          SplitterRectangle.Width - 6, SplitterRectangle.Top);
      }
    }

    /// <summary>
    /// Runs the guarded cleanup and skips finalization.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// The bitmaps are disposed only on an explicit dispose, and their fields are nulled so nothing
    /// draws them afterwards.
    /// </summary>
    protected override void Dispose(bool _bDisposing)
    {
      if (!bDisposed)
      {
        if (_bDisposing)
        {
          if (SplitterHLeft != null)
            SplitterHLeft.Dispose();
          if (SplitterHMiddle != null)
            SplitterHMiddle.Dispose();
          if (SplitterHRight != null)
            SplitterHRight.Dispose();
          if (SplitterVTop != null)
            SplitterVTop.Dispose();
          if (SplitterVMiddle != null)
            SplitterVMiddle.Dispose();
          if (SplitterVBottom != null)
            SplitterVBottom.Dispose();

          SplitterHLeft   = null;
          SplitterHMiddle = null;
          SplitterHRight  = null;
          SplitterVTop    = null;
          SplitterVMiddle = null;
          SplitterVBottom = null;
        }

        bDisposed = true;
        base.Dispose(_bDisposing);
      }
    }
  }

  /// <summary>
  /// 도구 모음 - ToolStrip
  /// </summary>
  public class cToolStrip : ToolStrip, _I_Controls, IDisposable
  {
    /// <summary>
    /// Guards Dispose(bool) so the renderer and base are released once.
    /// </summary>
    private bool _bDisposed = false;

    /// <summary>
    /// Redeclared so the designer default matches the constructor's 10, 20, 0, 0. Padding.Top also
    /// places the title drawn in OnPaintBackground.
    /// </summary>
    [System.ComponentModel.DefaultValue(typeof(System.Windows.Forms.Padding), "10, 20, 0, 0")]
    public new System.Windows.Forms.Padding Padding
    {
      get { return (base.Padding); }
      set { base.Padding = value; }
    }

    _ET_SkinStyle etSkinStyle;

    [System.ComponentModel.DefaultValue(0)]
    public _ET_SkinStyle SkinStyle
    {
      // Day and Night both use ToolStripBG_Day, and Default removes the image. The style is then
      // pushed to the renderer through _I_Controls, so the renderer must implement it, as
      // cToolStripRenderer does, or the cast throws.
      set
      {
        etSkinStyle = value;
        switch ( etSkinStyle )
        {
          case _ET_SkinStyle.Day:
            BackgroundImage = Properties.Resources.ToolStripBG_Day;
            break;

          case _ET_SkinStyle.Night:
            BackgroundImage = Properties.Resources.ToolStripBG_Day;
            break;

          case _ET_SkinStyle.Default:
          default:
            BackgroundImage = null;
            break;
        }

        if ( Renderer != null )
        {
          ((_I_Controls) this.Renderer).SkinStyle = etSkinStyle;
        }
      }
      get { return etSkinStyle; }
    }

    public cToolStrip() : base()
    {
      // Builds a fixed 400 by 60 bar docked at the top, with no grip and 32-pixel images. The
      // 20-pixel top padding leaves a band for the title. The renderer made here has no images
      // until SkinStyle is set.
      AutoSize = false;
      GripStyle = ToolStripGripStyle.Hidden;
      ImageScalingSize = new Size(32, 32);
      Padding = new Padding(10, 20, 0, 0);
      Size = new Size(400, 60);
      Dock = DockStyle.Top;
      Renderer = new cToolStripRenderer();
    }

    protected override void OnPaintBackground(PaintEventArgs e)
    {
      base.OnPaintBackground(e);

      // The title is drawn over whatever background the base painted, using high-quality text and
      // image settings.
      Graphics g = e.Graphics;
      g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
      g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
      g.PixelOffsetMode   = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
      g.SmoothingMode     = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

      // draw title string
      using ( StringFormat format = new StringFormat(StringFormatFlags.NoClip) )
      {
        format.LineAlignment = StringAlignment.Near;
        format.Alignment     = StringAlignment.Near;

        // 타이틀 폰트
        using ( Font fontTitle = new Font("Tahoma", 11, FontStyle.Bold, GraphicsUnit.Pixel ) )
        {
          // With the default top padding of 20, y is (20 - 12) / 2 = 4, so the 11-pixel title sits
          // inside the padded band above the items. The width is the control width less 14.
          int y = (Padding.Top - 12) / 2;

          Rectangle r1 = new Rectangle(
            this.Padding.Left, y,
            this.Size.Width - 14, 11
            );

          // r2 is one pixel lower. The light shadow is drawn there first, then the dark text at r1
          // on top, which gives an embossed look.
          Rectangle r2 = new Rectangle(
            this.Padding.Left, y + 1,
            this.Size.Width - 14, 11
            );

          using ( SolidBrush brush = new SolidBrush(Color.FromArgb(241, 244, 246)) )
          {
            g.DrawString(Text, fontTitle, brush, r2, format);
          }

          using ( SolidBrush brush = new SolidBrush(Color.FromArgb(87, 101, 115)) )
          {
            g.DrawString(Text, fontTitle, brush, r1, format);
          }
        }
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// If the renderer is disposable, as cToolStripRenderer is, its images are released and the
    /// reference is dropped before the base disposes the strip.
    /// </summary>
    protected override void Dispose(bool bDisposing)
    {
      if (!_bDisposed)
      {
        if (bDisposing)
        {
          IDisposable disposableRenderer = Renderer as IDisposable;
          if (disposableRenderer != null)
          {
            disposableRenderer.Dispose();
            Renderer = null;
          }
        }

        _bDisposed = true;
        base.Dispose(bDisposing);
      }
    }

    /// <summary>
    /// Paints items from the images the owning strip's SkinStyle loads. With no images, separators
    /// and button backgrounds draw nothing.
    /// </summary>
    internal class cToolStripRenderer : System.Windows.Forms.ToolStripRenderer, _I_Controls, IDisposable
    {
      private Image imgToolStripSeparator = null;

      private Image imgButtonBGDownLeft   = null;
      private Image imgButtonBGDownCenter = null;
      private Image imgButtonBGDownRight  = null;

      private Image imgButtonBGOverLeft   = null;
      private Image imgButtonBGOverCenter = null;
      private Image imgButtonBGOverRight  = null;

      _ET_SkinStyle etSkinStyle;

      private bool bDisposed = false;

      [System.ComponentModel.DefaultValue(0)]
      public _ET_SkinStyle SkinStyle
      {
        set
        {
          // Same pattern as the strip: Night reuses the Day images, and Default nulls all seven,
          // which turns off the separator and button-background drawing.
          etSkinStyle = value;
          switch ( etSkinStyle )
          {
            case _ET_SkinStyle.Day:
              this.imgToolStripSeparator = Properties.Resources.ToolStripSeparator_Day;

              imgButtonBGDownLeft = Properties.Resources.ToolStripButtonBGDownLeft_Day;
              imgButtonBGDownCenter = Properties.Resources.ToolStripButtonBGDownCenter_Day;
              imgButtonBGDownRight = Properties.Resources.ToolStripButtonBGDownRight_Day;

              imgButtonBGOverLeft = Properties.Resources.ToolStripButtonBGOverLeft_Day;
              imgButtonBGOverCenter = Properties.Resources.ToolStripButtonBGOverCenter_Day;
              imgButtonBGOverRight = Properties.Resources.ToolStripButtonBGOverRight_Day;
              break;

            case _ET_SkinStyle.Night:
              this.imgToolStripSeparator = Properties.Resources.ToolStripSeparator_Day;

              imgButtonBGDownLeft = Properties.Resources.ToolStripButtonBGDownLeft_Day;
              imgButtonBGDownCenter = Properties.Resources.ToolStripButtonBGDownCenter_Day;
              imgButtonBGDownRight = Properties.Resources.ToolStripButtonBGDownRight_Day;

              imgButtonBGOverLeft = Properties.Resources.ToolStripButtonBGOverLeft_Day;
              imgButtonBGOverCenter = Properties.Resources.ToolStripButtonBGOverCenter_Day;
              imgButtonBGOverRight = Properties.Resources.ToolStripButtonBGOverRight_Day;
              break;

            default:
            case _ET_SkinStyle.Default:
              this.imgToolStripSeparator = null;

              imgButtonBGDownLeft = null;
              imgButtonBGDownCenter = null;
              imgButtonBGDownRight = null;

              imgButtonBGOverLeft = null;
              imgButtonBGOverCenter = null;
              imgButtonBGOverRight = null;
              break;
          }
        }
        get { return etSkinStyle; }
      }

      /// <summary>
      /// Turns TextFormatFlags alignment into a StringFormat for DrawString. Horizontally, Right
      /// wins over HorizontalCenter and anything else is Near; vertically, Bottom wins over
      /// VerticalCenter and anything else is Near. Left and Top are zero flags, so they fall to the
      /// Near branches. For example, Right | VerticalCenter gives Far and Center.
      /// </summary>
      private void SetAlign(TextFormatFlags TextFormat, StringFormat format)
      {
        if ( (TextFormat & TextFormatFlags.Right) == TextFormatFlags.Right )
        {
          if ( (TextFormat & TextFormatFlags.Bottom) == TextFormatFlags.Bottom )
          {
            format.Alignment     = StringAlignment.Far;
            format.LineAlignment = StringAlignment.Far;
          }
          else if ( (TextFormat & TextFormatFlags.VerticalCenter) == TextFormatFlags.VerticalCenter )
          {
            format.Alignment     = StringAlignment.Far;
            format.LineAlignment = StringAlignment.Center;
          }
          else
          {
            format.Alignment     = StringAlignment.Far;
            format.LineAlignment = StringAlignment.Near;
          }
        }
        else if ( (TextFormat & TextFormatFlags.HorizontalCenter) == TextFormatFlags.HorizontalCenter )
        {
          if ( (TextFormat & TextFormatFlags.Bottom) == TextFormatFlags.Bottom )
          {
            format.Alignment     = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Far;
          }
          else if ( (TextFormat & TextFormatFlags.VerticalCenter) == TextFormatFlags.VerticalCenter )
          {
            format.Alignment     = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
          }
          else
          {
            format.Alignment     = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Near;
          }
        }
        else
        {
          if ( (TextFormat & TextFormatFlags.Bottom) == TextFormatFlags.Bottom )
          {
            format.Alignment     = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Far;
          }
          else if ( (TextFormat & TextFormatFlags.VerticalCenter) == TextFormatFlags.VerticalCenter )
          {
            format.Alignment     = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Center;
          }
          else
          {
            format.Alignment     = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Near;
          }
        }
      }

      /// <summary>
      /// The separator image is drawn at (2, 0) in the separator's own coordinates. There is no
      /// fallback drawing when no skin is loaded.
      /// </summary>
      protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
      {
        if ( null != imgToolStripSeparator )
          e.Graphics.DrawImage(imgToolStripSeparator, 2, 0);
      }

      /// <summary>
      /// A selected menu item gets a translucent light blue fill (alpha 100) over its content
      /// rectangle before the base renders it.
      /// </summary>
      protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
      {
        Brush brush = new SolidBrush(Color.FromArgb(100, Color.LightBlue));
        if ( e.Item.Selected )
        {
          e.Graphics.FillRectangle(brush, e.Item.ContentRectangle);
        }

        base.OnRenderMenuItemBackground(e);
      }

      /// <summary>
      /// Uses the same shadow technique as the strip title: light text one pixel down, then the
      /// main color at the real position.
      /// </summary>
      protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
      {
        using ( StringFormat format = new StringFormat() )
        {
          this.SetAlign(e.TextFormat, format);

          Graphics g = e.Graphics;
          g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
          g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
          g.PixelOffsetMode   = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
          g.SmoothingMode     = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

          Rectangle r1 = new Rectangle(
            e.TextRectangle.Left,
            e.TextRectangle.Top,
            e.TextRectangle.Width,
            e.TextRectangle.Height
            );

          Rectangle r2 = new Rectangle(
            e.TextRectangle.Left,
            e.TextRectangle.Top + 1,
            e.TextRectangle.Width,
            e.TextRectangle.Height
            );

          string s = e.Text + ' ';

          using ( SolidBrush brush = new SolidBrush(Color.FromArgb(241, 244, 246)) )
          {
            g.DrawString(s, e.TextFont, brush, r2, format);
          }

          // Enabled text uses the slate color unless the item carries its own color that is
          // neither Black nor that slate. For example, Red stays red, while Black becomes slate.
          // Disabled text is drawn in a lighter gray.
          if ( e.Item.Enabled )
          {
            Color c = Color.FromArgb(87, 101, 115);

            // 색상 설정되어 있으면 설정된 색상을 표시
            if (Color.Black != e.TextColor && c != e.TextColor)
              c = e.TextColor;

            using ( SolidBrush brush = new SolidBrush(c) )
            {
              g.DrawString(s, e.TextFont, brush, r1, format);
            }
          }
          else
          {
            using ( SolidBrush brush = new SolidBrush(Color.FromArgb(150, 164, 178)) )
            {
              g.DrawString(s, e.TextFont, brush, r1, format);
            }
          }
        }
      }

      /// <summary>
      /// Pressed is tested before Selected, so a pressed button under the mouse shows the down
      /// images. Positions are relative to the item: the left cap at 0, center tiles every 3 pixels
      /// from 3 while below width - 3, and the right cap at width - 3. For a width of 20, tiles are
      /// at 3, 6, 9, 12 and 15, and the cap at 17. An idle button draws nothing, and the base is
      /// never called.
      /// </summary>
      protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
      {
        if ( e.Item.Pressed )
        {
          if ( null != imgButtonBGDownLeft &&
               null != imgButtonBGDownCenter &&
               null != imgButtonBGDownRight )
          {
            e.Graphics.DrawImage(imgButtonBGDownLeft, 0, 0);

            for ( float f3 = 3; f3 < e.Item.Bounds.Width - 3; f3 += 3 )
            {
              e.Graphics.DrawImage(imgButtonBGDownCenter, f3, 0);
            }

            e.Graphics.DrawImage(
              imgButtonBGDownRight,
              e.Item.Bounds.Width - 3, 0);
          }
        }
        else if ( e.Item.Selected )
        {
          if ( null != imgButtonBGOverLeft &&
               null != imgButtonBGOverCenter &&
               null != imgButtonBGOverRight )
          {
            e.Graphics.DrawImage(imgButtonBGOverLeft, 0, 0);

            for ( float f3 = 3; f3 < e.Item.Bounds.Width - 3; f3 += 3 )
            {
              e.Graphics.DrawImage(imgButtonBGOverCenter, f3, 0);
            }

            e.Graphics.DrawImage(
              imgButtonBGOverRight,
              e.Item.Bounds.Width - 3, 0);
          }
        }
      }

      /// <summary>
      /// Drop-down buttons share the plain button background.
      /// </summary>
      protected override void OnRenderDropDownButtonBackground(ToolStripItemRenderEventArgs e)
      {
        this.OnRenderButtonBackground(e);
      }

      public void Dispose()
      {
        Dispose(true);
        GC.SuppressFinalize(this);
      }

      /// <summary>
      /// Releases all seven images on an explicit dispose and sets the flag so a repeat call does
      /// nothing.
      /// </summary>
      private void Dispose(bool _bDisposing)
      {
        if (!bDisposed)
        {
          if (_bDisposing)
          {
            if (imgToolStripSeparator != null)
              imgToolStripSeparator.Dispose();
            if (imgButtonBGDownLeft != null)
              imgButtonBGDownLeft.Dispose();
            if (imgButtonBGDownCenter != null)
              imgButtonBGDownCenter.Dispose();
            if (imgButtonBGDownRight != null)
              imgButtonBGDownRight.Dispose();
            if (imgButtonBGOverLeft != null)
              imgButtonBGOverLeft.Dispose();
            if (imgButtonBGOverCenter != null)
              imgButtonBGOverCenter.Dispose();
            if (imgButtonBGOverRight != null)
              imgButtonBGOverRight.Dispose();
          }

          bDisposed = true;
        }
      }
    }
  }
}

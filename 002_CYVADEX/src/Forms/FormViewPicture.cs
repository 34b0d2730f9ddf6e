/*
 * Shows an image held as a byte array, scaled to the window, and in mode 1 lets the user rotate it
 * in quarter turns and drag a crop rectangle, optionally locked to an aspect ratio. The
 * constructor decodes the bytes into the full-resolution image and sizes the window to a
 * 750-pixel-high client area. Each resize rebuilds drawArea as the display-size copy and puts a
 * clone of it in the picture box. The mouse handlers draw a dashed rectangle on that clone, and
 * SelectedPicture maps the rectangle back onto the full-resolution image and encodes the crop as
 * JPEG.
 */
namespace CYVADEX.Forms {
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Vista de imagen del informe.
    /// </summary>
    public sealed class FormViewPicture : Form 
    {
        /// <summary>
        /// BLOB de la imagen a mostrar.
        /// </summary>
        private byte[] picture;

        /// <summary>
        /// Image with original resolution.
        /// </summary>
        private Bitmap image;

        /// <summary>
        /// Images for rotation only.
        /// </summary>
        private Bitmap tempImage;

        /// <summary>
        /// Stream where to save selected image.
        /// </summary>
        private MemoryStream myImage;
            
        /// <summary>
        /// Rectangle that select photo part.
        /// </summary>
        private Rectangle selectedRect = Rectangle.Empty;

        /// <summary>
        /// Image that is painted in picture box.
        /// </summary>
        private Bitmap drawArea;

        /// <summary>
        /// True while a photo part is being selected.
        /// </summary>
        private bool  bResizing;

        /// <summary>
        /// Image ratio width x height.
        /// </summary>
        private Size defaultRatio;

        /// <summary>
        /// Type of view: 0 - view and save to disk, 1 - rotate and crop.
        /// </summary>
        private int iViewType;

        /// <summary>
        /// Container for the controls.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Picture box with loaded image.
        /// </summary>
        private PictureBox pictureBox1;

        /// <summary>
        /// Panel for tool buttons.
        /// </summary>
        private Panel panelTools;

        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton_Save;
        private ToolStripButton toolStripButton_RotateLeft;
        private ToolStripButton toolStripButton_RotateRight;
        private ToolStripButton toolStripButton_SelectComplete;
        private ToolStripButton toolStripButton_SaveToDisk;
        private ToolStripComboBox toolStripComboBox_Ratio;

        /// <summary>
        /// Initializes a new instance of the FormViewPicture class. 
        /// </summary>
        public FormViewPicture(byte[] _picture, Size _size, string _sCaption, int _iViewType) {
            // Must run first, because the tool buttons and combo box used below are created here.
            this.InitializeComponent();
            this.Icon = Properties.Resources.est_taxi;

            this.picture = _picture;
            this.defaultRatio = _size;

            this.iViewType = _iViewType;
            this.Text = _sCaption;

            // Mode 1 shows the rotate, crop and save buttons, and mode 0 shows only save-to-disk;
            // any other mode value hides all of them.
            this.toolStripButton_RotateLeft.Visible = this.iViewType == 1;
            this.toolStripButton_RotateRight.Visible = this.iViewType == 1;
            this.toolStripButton_SelectComplete.Visible = this.iViewType == 1;
            this.toolStripButton_Save.Visible = this.iViewType == 1;
            this.toolStripButton_SaveToDisk.Visible = this.iViewType == 0;

            // The handler is attached before the items are filled, so setting SelectedIndex at the
            // end fires it and fills defaultRatio from item 0.
            this.toolStripComboBox_Ratio.SelectedIndexChanged += this.ToolStripComboBoxRatioOnSelectedIndexChanged;
            this.toolStripComboBox_Ratio.Items.Clear();
            // An empty size gives a blank first item, which parses to no ratio (free selection); a
            // given size such as 3 x 4 becomes the only item and parses back to the same ratio.
            if (this.defaultRatio.IsEmpty) {
                this.toolStripComboBox_Ratio.Items.Add("");
                this.toolStripComboBox_Ratio.Items.Add("1 x 1");
                this.toolStripComboBox_Ratio.Items.Add("3 x 4");
                this.toolStripComboBox_Ratio.Items.Add("4 x 3");
            } else {
                this.toolStripComboBox_Ratio.Items.Add(string.Format("{0} x {1}", this.defaultRatio.Width, this.defaultRatio.Height));
                this.toolStripComboBox_Ratio.Enabled = false;
            }
            this.toolStripComboBox_Ratio.SelectedIndex = 0;
            this.toolStripComboBox_Ratio.Visible = this.iViewType == 1;

            MemoryStream myStreamNew = null;
            try {
                //resize image to form size
                myStreamNew = new MemoryStream(this.picture);
                this.image = new Bitmap(myStreamNew);

                if (this.image.Height != 0 && this.image.Width != 0) {
                    //Getting the resolution
                    float ratio = ((float)this.image.Width / (float)this.image.Height) * 750;
                    this.ClientSize = new Size((int)ratio, 750 + this.panelTools.Height);

                    // Square with side max(width, height), so the image fits in either orientation
                    // while RotatePicture draws it; for 1200 x 900 the side is 1200.
                    this.tempImage = new Bitmap(Math.Max(this.image.Height, this.image.Width), Math.Max(this.image.Height, this.image.Width));
                    this.tempImage.SetResolution(this.image.HorizontalResolution, this.image.VerticalResolution);
                }
            } catch (Exception myEx) {
                // The exception is tagged and not rethrown, so the form still opens, with image
                // and tempImage left null.
                myEx.Source = "ResizeImage";
            } finally {
                if (myStreamNew != null) {
                    myStreamNew.Dispose();
                }
            }
            // Centres the window on the primary monitor, with a fixed horizontal offset.
            this.Location = new Point((SystemInformation.PrimaryMonitorSize.Width - this.Width + 48) / 2, (SystemInformation.PrimaryMonitorSize.Height - this.Height) / 2);
        }

        /// <summary>
        /// Change selected ratio.
        /// </summary>
        /// <param name="_sender"></param>
        /// <param name="_eventArgs"></param>
        private void ToolStripComboBoxRatioOnSelectedIndexChanged(object _sender, EventArgs _eventArgs) {
            // Accepts only "W x H" with both parts positive integers: "4 x 3" gives index 1, width
            // 4 and height 3, while the blank item has no " x " and clears the ratio.
            string sValue = (string)this.toolStripComboBox_Ratio.SelectedItem;

            int i = sValue.IndexOf(" x ", StringComparison.Ordinal);
            int width;
            int height;
            if (i > 0 && int.TryParse(sValue.Substring(0, i), out width) && width > 0 && int.TryParse(sValue.Substring(i + 3), out height) && height > 0) {
                this.defaultRatio = new Size {
                    Width = width, 
                    Height = height
                };
            } else {
                this.defaultRatio = Size.Empty;
            }
        }

        private void FormViewPicture_Load(object sender, EventArgs e)
        {
            // The designer creates the form minimized, and it is restored here once loading is
            // done.
            this.WindowState = FormWindowState.Normal;
        }

        private void FormViewPicture_SizeChanged(object sender, EventArgs e) {
            // While the form is minimized the picture box has no area, so nothing is drawn and the
            // shown image is dropped.
            if (this.picture == null || this.picture.Length == 0 || this.pictureBox1.Width <= 0 || this.pictureBox1.Height <= 0) {
                this.pictureBox1.Image = null;
                return;
            }

            // resize image to form size
            if (this.drawArea != null) {
                this.drawArea.Dispose();
            }
            // drawArea keeps the unmarked display-size image: dashed edges are erased by copying
            // pixels back from it, and SelectedPicture uses its size as the scale to full
            // resolution.
            this.drawArea = App._T_Options.ResizeImage(this.image, this.pictureBox1.Width, this.pictureBox1.Height);

            if (this.pictureBox1.Image != null) {
                this.pictureBox1.Image.Dispose();
            }
            // The box gets a clone, so drawing the selection never alters drawArea.
            this.pictureBox1.Image = this.drawArea == null ? null : (Bitmap)this.drawArea.Clone();
        }

        /// <summary>
        /// Erases the previous rectangle by copying its four one-pixel edge strips back from
        /// drawArea; unless only clearing, it then moves the far corner to the given point, applies
        /// the ratio lock and draws the new dashed edges.
        /// </summary>
        private void DrawRectangle(Point _pointFinish, bool _bOnlyClear) {
            Bitmap bitmap = (Bitmap)this.pictureBox1.Image;

            Graphics gr = Graphics.FromImage(bitmap);
            Pen blackPen = new Pen(Color.DeepSkyBlue) {
                DashStyle = System.Drawing.Drawing2D.DashStyle.Dash
            };
            // A rectangle with zero width and zero height has nothing to erase.
            if (this.selectedRect.Width != 0  ||  this.selectedRect.Height != 0)
            {
                //Erase the previously selected rectangle
                Rectangle rect = new Rectangle(this.selectedRect.X, this.selectedRect.Y, this.selectedRect.Width, 1);
                gr.DrawImage(this.drawArea, rect, rect, GraphicsUnit.Pixel);

                rect = new Rectangle(this.selectedRect.X, this.selectedRect.Y, 1, this.selectedRect.Height);
                gr.DrawImage(this.drawArea, rect, rect, GraphicsUnit.Pixel);

                // The far edges are built from the far corner, with a signed extent one pixel
                // longer than the side, so the corner pixel is covered for any drag direction:
                // X=10, Y=20, W=30, H=40 gives a strip at x 40 from y 61 with height -41, covering
                // rows 20 to 61.
                rect = new Rectangle(
                        this.selectedRect.X + this.selectedRect.Width,
                        this.selectedRect.Y + this.selectedRect.Height + (this.selectedRect.Height > 0 ? 1 : 0),
                        1,
                        -this.selectedRect.Height - (this.selectedRect.Height > 0 ? 1 : -1));
                gr.DrawImage(this.drawArea, rect, rect, GraphicsUnit.Pixel);

                rect = new Rectangle(
                        this.selectedRect.X + this.selectedRect.Width + (this.selectedRect.Width > 0 ? 1 : 0),
                        this.selectedRect.Y + this.selectedRect.Height,
                        -this.selectedRect.Width - (this.selectedRect.Width > 0 ? 1 : -1),
                        1);
                gr.DrawImage(this.drawArea, rect, rect, GraphicsUnit.Pixel);
            }

            // The clear-only path leaves selectedRect unchanged; callers reset or re-anchor it
            // themselves.
            if (_bOnlyClear) {
                //Assigns the new image to the PictureBox
                this.pictureBox1.Image = bitmap;
                gr.Dispose();
                return;
            }

                //Update selecting
                this.selectedRect.Width = _pointFinish.X - this.selectedRect.X;
                this.selectedRect.Height = _pointFinish.Y - this.selectedRect.Y;

                //Updating the position of the finish coordinate
                if (!this.defaultRatio.IsEmpty) {
                    // If the drag is narrower than the target ratio, the height is derived from
                    // the width, otherwise the width from the height, and the drag's sign is kept.
                    // With 3 x 4 and a drag of 60 x 40, the width becomes 40*3/4 = 30. With a drag
                    // of 31 x 100, the height becomes 31/3*4 = 40 through integer division. A zero
                    // height gives an infinite or undefined ratio, so it takes the second branch
                    // and the width becomes 0.
                    float oldRatio = Math.Abs((float) this.selectedRect.Width/this.selectedRect.Height);
                    float newRatio = (float) this.defaultRatio.Width/this.defaultRatio.Height;

                    if (oldRatio < newRatio){
                        this.selectedRect.Height = Math.Abs(this.selectedRect.Width) / this.defaultRatio.Width * this.defaultRatio.Height * (_pointFinish.Y - this.selectedRect.Y < 0 ? -1 : 1);
                    } else {
                        this.selectedRect.Width  = Math.Abs(this.selectedRect.Height) * this.defaultRatio.Width / this.defaultRatio.Height * (_pointFinish.X - this.selectedRect.X < 0 ? -1 : 1);
                    }
                }

                //Draw a new rectangle
                gr.DrawLine(blackPen, this.selectedRect.X, this.selectedRect.Y, this.selectedRect.X, this.selectedRect.Y + this.selectedRect.Height);
                gr.DrawLine(blackPen, this.selectedRect.X, this.selectedRect.Y, this.selectedRect.X + this.selectedRect.Width, this.selectedRect.Y);
                gr.DrawLine(blackPen, this.selectedRect.X + this.selectedRect.Width, this.selectedRect.Y + this.selectedRect.Height, this.selectedRect.X + this.selectedRect.Width, this.selectedRect.Y);
                gr.DrawLine(blackPen, this.selectedRect.X + this.selectedRect.Width, this.selectedRect.Y + this.selectedRect.Height, this.selectedRect.X, this.selectedRect.Y + this.selectedRect.Height);
            
            //Assigns the new image to the PictureBox
            this.pictureBox1.Image = bitmap;
            gr.Dispose();
        }

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e) {
            // A selection starts only with the left button while crop mode is checked, and not
            // while a drag is already under way.
            if (e.Button != MouseButtons.Left || !this.toolStripButton_SelectComplete.Checked) {
                return;
            }
            if (this.bResizing) {
                return;
            }
            // Clears the old outline before the anchor moves to the press point.
            this.DrawRectangle(Point.Empty, true);
            this.selectedRect.X = e.X;
            this.selectedRect.Y = e.Y;
            this.bResizing = true;
        }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e) {
            if (!this.bResizing) {
                return;
            }
            Point currentPoint = new Point(e.X, e.Y);
            // Each move erases the last outline and draws the new one.
            this.DrawRectangle(currentPoint, false);
        }

        private void buttonComplete_Click(object sender, EventArgs e)
        {
        }

        public byte[] SelectedPicture {
            get {
                // With no finished, non-empty selection the current bytes are returned unchanged;
                // after a rotation these are the rotated JPEG.
                if (this.bResizing || this.selectedRect.Width == 0 || this.selectedRect.Height == 0) {
                    return this.picture;
                }

                byte[] bytes = null;
                Bitmap selectionBitmap = null;
                //BITMAP vo formate jpeg

                this.myImage = null;

                try {
                    // Display coordinates are scaled to full resolution: with an image 2000 wide
                    // shown 1000 wide, a selection at X=100 with width 200 becomes x 200 with
                    // width 400.
                    float width = (float) this.image.Width / this.drawArea.Width * this.selectedRect.Width;
                    float height;
                    if (this.defaultRatio.IsEmpty) {
                        height = (float) this.image.Height / this.drawArea.Height * this.selectedRect.Height;
                    } else {
                        // With a locked ratio the height comes from the scaled width, so the crop
                        // keeps the ratio exactly: a width of 400 with 3 x 4 gives 533.33, rounded
                        // to 533.
                        height = Math.Abs(width) / this.defaultRatio.Width * this.defaultRatio.Height * Math.Sign(this.selectedRect.Height);
                    }

                    float cropX = (float) this.image.Width / this.drawArea.Width  * this.selectedRect.X;
                    float cropY = (float) this.image.Height / this.drawArea.Height * this.selectedRect.Y;

                    width = (float)Math.Round(width);
                    height = (float)Math.Round(height);
                    cropX = (float)Math.Round(cropX);
                    cropY = (float)Math.Round(cropY);

                    selectionBitmap = new Bitmap((int) Math.Abs(width), (int) Math.Abs(height));
                    selectionBitmap.SetResolution(this.image.VerticalResolution, this.image.HorizontalResolution);

                    Graphics selectionGraphic = Graphics.FromImage(selectionBitmap);
                    Rectangle dest = new Rectangle(0, 0, selectionBitmap.Width, selectionBitmap.Height);
                    // For a negative extent the source origin moves back by its size, so cropX 600
                    // with width -400 reads columns 200 to 600.
                    Rectangle source = new Rectangle((int) (width < 0 ? cropX + width : cropX) , 
                                                        (int) (height < 0 ? cropY + height : cropY), 
                                                        (int) Math.Abs(width),
                                                        (int) Math.Abs(height));

                    selectionGraphic.DrawImage(this.image, dest, source, GraphicsUnit.Pixel);
                    selectionGraphic.Dispose();
                    this.myImage = new MemoryStream();
                    // The crop is always encoded as JPEG, whatever format the input had.
                    selectionBitmap.Save(this.myImage, System.Drawing.Imaging.ImageFormat.Jpeg);

                    bytes = new byte[this.myImage.Length];
                    this.myImage.Position = 0;
                    this.myImage.Read(bytes, 0, bytes.Length);
                } catch (Exception myEx) {
                    myEx.Source = "SelectedPicture";
                    Console.WriteLine("SelectedPicture " + myEx.Message);
                } finally {
                    if (selectionBitmap != null) {
                        selectionBitmap.Dispose();
                    }
                    if (this.myImage != null) {
                        this.myImage.Dispose();
                        this.myImage = null;
                    }
                }
                // Stays null if any step threw, for example a zero-size crop after rounding.
                return bytes;
            }
        }

        private void buttonRotate1_Click(object sender, EventArgs e) {
            // A 270-degree turn followed by a shift down by the old width maps (x, y) to (y, W -
            // x), so the result fills an H x W box at the origin.
            this.RotatePicture(270, 0, this.image.Width);
        }

        private void buttonRotate2_Click(object sender, EventArgs e) {
            // A 90-degree turn followed by a shift right by the old height maps (x, y) to (H - y,
            // x), which also lands in the top-left H x W box.
            this.RotatePicture(90, this.image.Height, 0);
        }

        private void RotatePicture(float angle, float x, float y) {
            // Unchecking crop mode also clears bResizing through the CheckedChanged handler, and
            // any selection is discarded because it would not match the rotated image.
            this.toolStripButton_SelectComplete.Checked = false;
            this.selectedRect = System.Drawing.Rectangle.Empty;
            
            Graphics g = null;

            if (this.myImage != null) {
                this.myImage.Dispose();
            }
            this.myImage = null;

            try {
                int iWidth = this.image.Width;
                int iHeight = this.image.Height;
                g = Graphics.FromImage(this.tempImage);
                g.DrawImage(this.image, 0, 0);
                g.TranslateTransform(x, y);
                g.RotateTransform(angle);
                g.DrawImage(this.image, 0, 0);
                this.image.Dispose();

                // The new image swaps width and height and takes only the top-left H x W part of
                // the square tempImage, where the rotated drawing landed.
                this.image = new Bitmap(iHeight, iWidth);
                this.image.SetResolution(this.tempImage.VerticalResolution, this.tempImage.HorizontalResolution);

                g.Dispose();

                g = Graphics.FromImage(this.image);
                g.DrawImage(this.tempImage, 0, 0);

                this.myImage = new MemoryStream();
                this.image.Save(this.myImage, System.Drawing.Imaging.ImageFormat.Jpeg);

                // picture is replaced with a fresh JPEG of the rotated image, so SelectedPicture
                // and save-to-disk both see the rotation.
                this.picture = null;
                this.picture = new byte[this.myImage.Length];
                this.myImage.Position = 0;
                this.myImage.Read(this.picture, 0, this.picture.Length);
            
                if (this.image.Width != 0 && this.image.Height != 0) {
                    //Getting the resolution
                    float ratio = ((float)this.image.Width / (float)this.image.Height) * 750;
                    this.ClientSize = new Size((int)ratio, 750 + this.panelTools.Height);
                    // Called directly because a square image keeps the same client size, so no
                    // SizeChanged event would rebuild drawArea.
                    this.FormViewPicture_SizeChanged(this, EventArgs.Empty);
                }

            } catch (Exception myEx) {
                myEx.Source = "ResizeImage";
                Console.WriteLine("RotatePicture " + myEx.Message + "\r\n" + myEx.StackTrace);
            } finally {
                if (this.myImage != null) {
                    this.myImage.Dispose();
                    this.myImage = null;
                }
                if (g != null) {
                    g.Dispose();
                    g = null;
                }
            }
        }

        private void buttonSaveAs_Click(object sender, EventArgs e) {
            // When the form was opened with ShowDialog, setting the result closes it, and the
            // caller can then read SelectedPicture.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Handles the KeyUp event of the FormViewPicture control.
        /// </summary>
        private void FormViewPicture_KeyUp(object sender, KeyEventArgs e) {
            // Escape during a drag leaves crop mode, erases the outline and empties the rectangle,
            // so SelectedPicture returns the uncropped bytes.
            if ((e.KeyCode & Keys.KeyCode) == Keys.Escape && this.bResizing) {
                this.toolStripButton_SelectComplete.Checked = false;

                this.DrawRectangle(Point.Empty, true);
                this.selectedRect = System.Drawing.Rectangle.Empty;
            }
        }

        /// <summary>
        /// Switch selection mode on and off.
        /// </summary>
        private void toolStripButton_SelectComplete_CheckedChanged(object sender, EventArgs e) {
            // Leaving crop mode also ends any drag in progress.
            if (this.toolStripButton_SelectComplete.Checked) {
                Cursor.Current = Cursors.Cross;
            } else {
                this.bResizing = false;
                Cursor.Current = Cursors.Default;
            }
        }

        private void toolStripButton_SaveToDisk_Click(object sender, EventArgs e) {
            SaveFileDialog saveFileDialog = new SaveFileDialog {
                   Filter = "Image files|*.jpg;*.jpeg;*.png|All files|*.*", 
                   FilterIndex = 1, 
                   RestoreDirectory = true,
            };

            if (saveFileDialog.ShowDialog(this) != DialogResult.OK) {
                return;
            }
            
            Stream fileStream = saveFileDialog.OpenFile();
            try {
                // Writes the stored bytes as they are, so the file keeps their own format whatever
                // extension was chosen.
                fileStream.Write(this.picture, 0, this.picture.Length);
            } finally {
                fileStream.Close();
            }
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e) {
            if (e.Button != MouseButtons.Left || !this.toolStripButton_SelectComplete.Checked) {
                return;
            }
            if (!this.bResizing) {
                return;
            }
            // bResizing is cleared but selectedRect is kept, which is what SelectedPicture crops;
            // crop mode is switched off, so a new selection needs the button again.
            this.bResizing = false;

            this.toolStripButton_SelectComplete.Checked = false;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Clean up any resources being used..
        /// </summary>
        protected override void Dispose(bool disposing) {
            try {
                // Only the designer's component container is disposed here before the base form
                // cleanup.
                if (disposing && this.components != null) {
                    this.components.Dispose();
                }
            } finally {
                base.Dispose(disposing);
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormViewPicture));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelTools = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_SaveToDisk = new System.Windows.Forms.ToolStripButton();
            this.toolStripComboBox_Ratio = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripButton_RotateLeft = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_RotateRight = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_SelectComplete = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Save = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelTools.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
            // 
            // panelTools
            // 
            resources.ApplyResources(this.panelTools, "panelTools");
            this.panelTools.Controls.Add(this.toolStrip1);
            this.panelTools.Name = "panelTools";
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_SaveToDisk,
            this.toolStripComboBox_Ratio,
            this.toolStripButton_RotateLeft,
            this.toolStripButton_RotateRight,
            this.toolStripButton_SelectComplete,
            this.toolStripButton_Save});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripButton_SaveToDisk
            // 
            resources.ApplyResources(this.toolStripButton_SaveToDisk, "toolStripButton_SaveToDisk");
            this.toolStripButton_SaveToDisk.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_SaveToDisk.Image = global::CYVADEX.Properties.Resources.save;
            this.toolStripButton_SaveToDisk.Name = "toolStripButton_SaveToDisk";
            this.toolStripButton_SaveToDisk.Click += new System.EventHandler(this.toolStripButton_SaveToDisk_Click);
            // 
            // toolStripComboBox_Ratio
            // 
            resources.ApplyResources(this.toolStripComboBox_Ratio, "toolStripComboBox_Ratio");
            this.toolStripComboBox_Ratio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_Ratio.Name = "toolStripComboBox_Ratio";
            // 
            // toolStripButton_RotateLeft
            // 
            resources.ApplyResources(this.toolStripButton_RotateLeft, "toolStripButton_RotateLeft");
            this.toolStripButton_RotateLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_RotateLeft.Image = global::CYVADEX.Properties.Resources.rotate_left;
            this.toolStripButton_RotateLeft.Name = "toolStripButton_RotateLeft";
            this.toolStripButton_RotateLeft.Click += new System.EventHandler(this.buttonRotate1_Click);
            // 
            // toolStripButton_RotateRight
            // 
            resources.ApplyResources(this.toolStripButton_RotateRight, "toolStripButton_RotateRight");
            this.toolStripButton_RotateRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_RotateRight.Image = global::CYVADEX.Properties.Resources.rotate_right;
            this.toolStripButton_RotateRight.Name = "toolStripButton_RotateRight";
            this.toolStripButton_RotateRight.Click += new System.EventHandler(this.buttonRotate2_Click);
            // 
            // toolStripButton_SelectComplete
            // 
            resources.ApplyResources(this.toolStripButton_SelectComplete, "toolStripButton_SelectComplete");
            this.toolStripButton_SelectComplete.CheckOnClick = true;
            this.toolStripButton_SelectComplete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_SelectComplete.Image = global::CYVADEX.Properties.Resources.crop_ok;
            this.toolStripButton_SelectComplete.Name = "toolStripButton_SelectComplete";
            this.toolStripButton_SelectComplete.CheckedChanged += new System.EventHandler(this.toolStripButton_SelectComplete_CheckedChanged);
            this.toolStripButton_SelectComplete.Click += new System.EventHandler(this.buttonComplete_Click);
            // 
            // toolStripButton_Save
            // 
            resources.ApplyResources(this.toolStripButton_Save, "toolStripButton_Save");
            this.toolStripButton_Save.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Save.Image = global::CYVADEX.Properties.Resources.save_photo;
            this.toolStripButton_Save.Name = "toolStripButton_Save";
            this.toolStripButton_Save.Click += new System.EventHandler(this.buttonSaveAs_Click);
            // 
            // FormViewPicture
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.panelTools);
            this.MinimizeBox = false;
            this.Name = "FormViewPicture";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.FormViewPicture_Load);
            this.SizeChanged += new System.EventHandler(this.FormViewPicture_SizeChanged);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormViewPicture_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelTools.ResumeLayout(false);
            this.panelTools.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}

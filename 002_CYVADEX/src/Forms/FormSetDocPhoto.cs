using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using cyvadex.core.Data;
using cyvadex.core.Storages;
using LocalizationStrings;

namespace CYVADEX.Forms
{
    /// <summary>
    /// Adds a document photo (FormDocPhotos): the document type (of the owner's kind, DocType.Class),
    /// the page and the image file. OK hands back the type, page, the photo as JPEG and a small
    /// thumbnail; the caller sends them (PCSetDocPhoto).
    /// </summary>
    public class FormSetDocPhoto : Form
    {
        private const int THUMBNAIL_SIZE = 120;

        private ComboBox cB_DocType;
        private NumericUpDown nUD_Page;
        private Button b_File;
        private PictureBox pB_Photo;
        private Button b_OK;
        private Button b_Cancel;

        public FormSetDocPhoto(string _sOwnerId, int _iDocClass)
        {
            InitializeComponent();
            OwnerId = _sOwnerId;
            foreach (DocType docType in ListDocType.FindAll().Where(t => t.Class == _iDocClass).OrderBy(t => t.Name))
                cB_DocType.Items.Add(docType);
            if (cB_DocType.Items.Count > 0)
                cB_DocType.SelectedIndex = 0;
            CheckButtonOK();
        }

        public string OwnerId { get; private set; }

        public string DocTypeId
        {
            get { return cB_DocType.SelectedItem is DocType ? ((DocType)cB_DocType.SelectedItem).Id : null; }
        }

        public int Page
        {
            get { return (int)nUD_Page.Value; }
        }

        public byte[] DocPhoto { get; private set; }

        public byte[] Thumbnail { get; private set; }

        private void b_File_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = "Images|*.jpg;*.jpeg;*.png;*.bmp;*.gif;*.tif;*.tiff" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                try
                {
                    using (var image = Image.FromFile(dialog.FileName))
                    {
                        DocPhoto = ToJpeg(image);
                        double scale = Math.Min(1.0, (double)THUMBNAIL_SIZE / Math.Max(image.Width, image.Height));
                        using (var thumbnail = new Bitmap(image, Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale))))
                            Thumbnail = ToJpeg(thumbnail);
                    }
                    if (pB_Photo.Image != null)
                        pB_Photo.Image.Dispose();
                    pB_Photo.Image = Image.FromStream(new MemoryStream(DocPhoto));
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            CheckButtonOK();
        }

        private static byte[] ToJpeg(Image _image)
        {
            using (var stream = new MemoryStream())
            {
                _image.Save(stream, ImageFormat.Jpeg);
                return stream.ToArray();
            }
        }

        private void CheckButtonOK()
        {
            b_OK.Enabled = DocTypeId != null && DocPhoto != null;
        }

        private void InitializeComponent()
        {
            cB_DocType = new ComboBox();
            nUD_Page = new NumericUpDown();
            b_File = new Button();
            pB_Photo = new PictureBox();
            b_OK = new Button();
            b_Cancel = new Button();
            SuspendLayout();
            cB_DocType.DropDownStyle = ComboBoxStyle.DropDownList;
            cB_DocType.Location = new Point(12, 12);
            cB_DocType.Size = new Size(250, 21);
            cB_DocType.TabIndex = 0;
            cB_DocType.SelectedIndexChanged += (s, e) => CheckButtonOK();
            nUD_Page.Location = new Point(270, 12);
            nUD_Page.Size = new Size(50, 20);
            nUD_Page.Minimum = 1;
            nUD_Page.Maximum = 99;
            nUD_Page.TabIndex = 1;
            b_File.Location = new Point(328, 11);
            b_File.Size = new Size(44, 23);
            b_File.Text = "...";
            b_File.TabIndex = 2;
            b_File.Click += b_File_Click;
            pB_Photo.Location = new Point(12, 42);
            pB_Photo.Size = new Size(360, 240);
            pB_Photo.SizeMode = PictureBoxSizeMode.Zoom;
            pB_Photo.BorderStyle = BorderStyle.FixedSingle;
            b_OK.Location = new Point(216, 292);
            b_OK.Size = new Size(75, 23);
            b_OK.Text = "OK";
            b_OK.DialogResult = DialogResult.OK;
            b_OK.TabIndex = 3;
            b_Cancel.Location = new Point(297, 292);
            b_Cancel.Size = new Size(75, 23);
            b_Cancel.Text = CommonStrings.CANCEL;
            b_Cancel.DialogResult = DialogResult.Cancel;
            b_Cancel.TabIndex = 4;
            ClientSize = new Size(384, 327);
            Controls.AddRange(new Control[] { cB_DocType, nUD_Page, b_File, pB_Photo, b_OK, b_Cancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = b_OK;
            CancelButton = b_Cancel;
            ResumeLayout(false);
        }
    }
}

using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using cyvadex.core.Interfaces;
using cyvadex.core.Utils;
using cyvadex.core.Data;
using cyvadex.core.Storages;
using cyvadex.core.Commands;
using System.Linq;
using Color = System.Drawing.Color;
using Keys = System.Windows.Forms.Keys;
using Timer = System.Windows.Forms.Timer;
using VersionControl = cyvadex.core.Utils.VersionControl;

namespace CYVADEX.Forms
{
    public class FormDocPhotos : Form
	{
        private PictureBox currentPhoto;  // выделенная фотка (ссылка)
        private string sOwnerId;
        private int iDocType;
        private object objOwner;
        private string sDocPhotoId;
        private int bufferedFileId;
        private IContainer components;
        private Panel panelTools;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton_Add;
        private ToolStripButton toolStripButton_Delete;
        private Panel panel_Thumbnail;
        private ToolStripButton toolStripButton_View;
        private ToolTip tooltip;
        private List<PictureBox> listPhoto = new List<PictureBox>(); //все фотки
        
        public FormDocPhotos(string _sOwnerId, int _iDocType)
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
            
            this.Icon = CYVADEX.Properties.Resources.est_taxi;
            sOwnerId = _sOwnerId;
            iDocType = _iDocType;
            switch (iDocType)
            {
                case ListDocType.enWokerDocs:
                    objOwner = ListStaff.Get().Find(sOwnerId);
                    this.Text = "Документы для сотрудника " + (objOwner == null ? "" : (objOwner as Staff).prpFullName);
                    break;
                case ListDocType.enCarDocs:
                    objOwner = ListCar.Get().Find(sOwnerId);
                    this.Text = "Документы для автомобиля " + (objOwner == null ? "" : (objOwner as Car).ToString());
                    break;
                default:
                    this.Text = "";
                    break;
            }
            GetThumbnail();
        }
		

        void GetThumbnail()
        {
            try
            {
                JsonCommandResult result = null;
                var cmd = new PCGetDocThumbnail { OwnerId = sOwnerId };
                var res = Global.Commander.action(cmd, true, new delegate_JSON_ActionResult(pcGetDocThumbnail_CallBack), out result);
                if (res != 0)
                {
                    throw new InternalException(-res, result);
                }
            }
            catch (InternalException ex)
            {
                App._T_Log._MessageError("get doc thumbnail: " + Global.get_OracleErrorText(ex));
            }
            catch (Exception ex)
            {
                App._T_Log._MessageError("set doc thumbnail: " + ex.Message);
            }
        }

        void pcGetDocThumbnail_CallBack(object _obj)
        {
            if (_obj == null || _obj.GetType() != typeof(System.Collections.Generic.List<object>)) return;
            List<object> objs = (System.Collections.Generic.List<object>)_obj;
            if (objs.Count == 0) return;
            foreach (object obj in objs)
            {
                if (obj is DocThumbnail)
                {
                    CreateThumbnail((DocThumbnail)obj);
                }
            }
        }


        public sealed override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        void FormDocPhotos_Load(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Добавить в превьюшку контейнер группы и превьюшку для фотки
        /// </summary>
        /// <param name="docThumbnail">Данные превьюшки и оригинала фотки</param>
        void CreateThumbnail(DocThumbnail docThumbnail)
        {
            int remainder;
            int quotient = Math.DivRem(listPhoto.Count, 3, out remainder);
            GroupBox gB = new GroupBox
            {
                Location = new Point(6 + 233 * remainder, 230 * quotient),
                Size = new Size(230, 230),
                Text = string.Format("{0} (стр. {1})", docThumbnail.DocType, docThumbnail.Page),
                Parent = panel_Thumbnail
            };
            tooltip.SetToolTip(gB, gB.Text);
            PictureBox pB_Photo = new PictureBox
            {
                Tag = docThumbnail,
                Dock = DockStyle.Fill,
                Parent = gB,
                SizeMode = PictureBoxSizeMode.CenterImage
            };
            pB_Photo.MouseClick += new MouseEventHandler(pB_Photo_MouseClick);
            Bitmap bitmap = App._T_Options.ResizeImage(docThumbnail.Thumbnail, pB_Photo.Width, pB_Photo.Height);
            pB_Photo.Image = bitmap;
            listPhoto.Add(pB_Photo);
        }

        void pB_Photo_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left && sender != null && sender.GetType() == typeof(PictureBox)
                && sender != currentPhoto)
            {
                SelectPhoto((PictureBox)sender);
            }
        }
        /// <summary>
        /// Выделить превьюшку
        /// </summary>
        /// <param name="pictureBox">Присланная для выделения</param>
        void SelectPhoto(PictureBox pictureBox)
        {
            foreach (var item in listPhoto)
            {
                item.BorderStyle = BorderStyle.None;
                GroupBox gB = (GroupBox)item.Parent;
                gB.ForeColor = Color.Black;
            }
            pictureBox.BorderStyle = BorderStyle.Fixed3D;
            GroupBox grB = (GroupBox)pictureBox.Parent;
            grB.ForeColor = Color.BlueViolet;
            currentPhoto = pictureBox;
            panel_Thumbnail.ScrollControlIntoView(grB);
            CheckThumbnailButton();
        }
        /// <summary>
        /// Доступность кнопок в зависимости от того есть ли сам документ
        /// </summary>
        void CheckThumbnailButton()
        {
            toolStripButton_Add.Enabled = !string.IsNullOrEmpty(sOwnerId);
            toolStripButton_Delete.Enabled = (currentPhoto != null && currentPhoto.Tag is DocThumbnail && !string.IsNullOrEmpty((currentPhoto.Tag as DocThumbnail).DocPhotoId));
            toolStripButton_View.Enabled = (currentPhoto != null && currentPhoto.Tag is DocThumbnail && !string.IsNullOrEmpty((currentPhoto.Tag as DocThumbnail).DocPhotoId));
        }

        void toolStripButton_Add_Click(object sender, EventArgs e)
        {
            FormSetDocPhoto form = new FormSetDocPhoto(sOwnerId, iDocType);
            while (System.Windows.Forms.DialogResult.OK == form.ShowDialog())
            {
                bool isSame = false;
                foreach (var item in listPhoto)
                {
                    if (item.Tag is DocThumbnail && (item.Tag as DocThumbnail).DocTypeId == form.DocTypeId && (item.Tag as DocThumbnail).Page == form.Page)
                    {
                        isSame = true;
                        MessageBox.Show(this, "Фото документа с таким типом и номером страницы уже есть");
                        break;
                    }
                }
                if (!isSame)
                {
                    DocThumbnail docThumbnail = new DocThumbnail 
                    { 
                        OwnerId = sOwnerId, 
                        DocTypeId = form.DocTypeId,
                        Page = form.Page,
                        Thumbnail = form.Thumbnail,
                        Photo = form.DocPhoto
                    };
                    SetDocPhoto(docThumbnail);
                    if (!string.IsNullOrEmpty(docThumbnail.DocPhotoId))
                        CreateThumbnail(docThumbnail);
                    break;
                }
            } 
        }

        void SetDocPhoto(DocThumbnail _docThumbnail)
        {
            try
            {
                App.SplasherAction.Show("");

                int objectId = PCBufferize.CreateFile(_docThumbnail.Photo);

                JsonCommandResult result = null;
                var cmd = new PCSetDocPhoto
                {
                    OwnerId = _docThumbnail.OwnerId,
                    DocTypeId = _docThumbnail.DocTypeId,
                    Page = _docThumbnail.Page,
                    Thumbnail = _docThumbnail.Thumbnail,
                    PhotoBufferId = objectId
                };

                sDocPhotoId = null;
                var res = Global.Commander.action(cmd, true, new delegate_JSON_ActionResult(pcSetDocPhoto_CallBack), out result);
                if (res != 0 || string.IsNullOrEmpty(sDocPhotoId))
                {
                    throw new InternalException(-res, result);
                }

                _docThumbnail.DocPhotoId = sDocPhotoId;
            }
            catch (InternalException ex)
            {
                App._T_Log._MessageError("set doc photo: " + Global.get_OracleErrorText(ex));
            }
            catch (Exception ex)
            {
                App._T_Log._MessageError("set doc photo: " + ex.Message);
            }
            finally
            {
                App.SplasherAction.Close();
            }
        }

        void pcSetDocPhoto_CallBack(object _obj)
        {
            if (_obj == null || _obj.GetType() != typeof(System.Collections.Generic.List<object>)) return;
            List<object> objs = (System.Collections.Generic.List<object>)_obj;
            if (objs.Count == 0) return;
            foreach (object obj in objs)
            {
                if (obj is string)
                {
                    sDocPhotoId = (string)obj;
                    return;
                }
            }
        }

        private void toolStripButton_View_Click(object sender, EventArgs e)
        {
            if (currentPhoto == null || !(currentPhoto.Tag is DocThumbnail) || string.IsNullOrEmpty((currentPhoto.Tag as DocThumbnail).DocPhotoId)) return;
            if (VersionControl.REST_92.IsNotValid()) return;
            try
            {
                byte[] buffer = null;
                if ((currentPhoto.Tag as DocThumbnail).Photo == null)
                {
                    App.SplasherAction.Show("");
                    bufferedFileId = 0;
                    JsonCommandResult result = null;
                    var cmd = new PCGetDocPhoto
                    {
                        DocPhotoId = (currentPhoto.Tag as DocThumbnail).DocPhotoId
                    };
                    var res = Global.Commander.action(cmd, true, new delegate_JSON_ActionResult(PCGetDocPhoto_CallBack), out result);
                    if (res != 0)
                    {
                        throw new InternalException( -res,  result);
                    }
                    if (bufferedFileId != 0)
                    {
                        buffer = PCBufferize.GetFile(bufferedFileId);
                    }
                    App.SplasherAction.Close();
                }
                else
                {
                    buffer = (currentPhoto.Tag as DocThumbnail).Photo;
                }

                if (buffer != null && buffer.Length > 0)
                {
                    FormViewPicture form = new FormViewPicture(buffer, Size.Empty, currentPhoto.Parent == null ? "" : currentPhoto.Parent.Text, 0);
                    form.Show();
                }
            }
            catch (InternalException ex)
            {
                App._T_Log._MessageError("button_View error " + Global.get_OracleErrorText(ex));
            }
            catch (Exception ex)
            {
                App._T_Log._MessageError("button_View error " + ex.Message);
            }
            finally
            {
                App.SplasherAction.Close();
            }
        }

        void PCGetDocPhoto_CallBack(object _obj)
        {
            if (_obj == null || _obj.GetType() != typeof(System.Collections.Generic.List<object>)) return;
            List<object> objs = (System.Collections.Generic.List<object>)_obj;
            if (objs.Count == 0) return;
            foreach (object obj in objs)
            {
                if (obj is int)
                {
                    bufferedFileId = (int)obj;
                    return;
                }
            }
        }

        void toolStripButton_Delete_Click(object sender, EventArgs e)
        {

            try
            {
                DocThumbnail docThumbnail = currentPhoto.Tag as DocThumbnail;
                if (docThumbnail != null && !string.IsNullOrEmpty(docThumbnail.DocPhotoId))
                {
                    App.SplasherAction.Show("");

                    JsonCommandResult result = null;
                    var cmd = new PCDeleteDocPhoto
                    {
                        DocPhotoId = docThumbnail.DocPhotoId
                    };
                    var res = Global.Commander.action(cmd, true, out result);
                    if (res != 0)
                    {
                        throw new InternalException(-res, result);
                    }

                    int i = -1;
                    int currentTag = -1;
                    foreach (var pB_Photo in listPhoto)
                    {
                        if (pB_Photo.Tag is DocThumbnail)
                        {
                            i++;
                            if ((pB_Photo.Tag as DocThumbnail).DocPhotoId == docThumbnail.DocPhotoId)
                            {
                                currentTag = i--;
                                pB_Photo.Parent.Parent = null;
                                pB_Photo.Parent.Dispose();
                                pB_Photo.Parent = null;
                                pB_Photo.Dispose();
                            }
                            else if (currentTag != -1)
                            {
                                int remainder;
                                int quotient = Math.DivRem(i, 3, out remainder);
                                pB_Photo.Parent.Location = new Point(6 + 233*remainder, 230*quotient);
                            }
                        }
                    }

                    if (currentTag != -1) listPhoto.RemoveAt(currentTag);

                    App.SplasherAction.Close();
                }
            }
            catch (InternalException ex)
            {
                App._T_Log._MessageError("button_Delete error " + Global.get_OracleErrorText(ex));
            }
            catch (Exception ex)
            {
                App._T_Log._MessageError("button_Delete error " + ex.Message);
            }
            finally
            {
                App.SplasherAction.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDocPhotos));
            this.panelTools = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_Add = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Delete = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_View = new System.Windows.Forms.ToolStripButton();
            this.panel_Thumbnail = new System.Windows.Forms.Panel();
            this.tooltip = new System.Windows.Forms.ToolTip(this.components);
            this.panelTools.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTools
            // 
            this.panelTools.Controls.Add(this.toolStrip1);
            resources.ApplyResources(this.panelTools, "panelTools");
            this.panelTools.Name = "panelTools";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_Add,
            this.toolStripButton_Delete,
            this.toolStripButton_View});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripButton_Add
            // 
            this.toolStripButton_Add.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton_Add, "toolStripButton_Add");
            this.toolStripButton_Add.Name = "toolStripButton_Add";
            this.toolStripButton_Add.Click += new System.EventHandler(this.toolStripButton_Add_Click);
            // 
            // toolStripButton_Delete
            // 
            this.toolStripButton_Delete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton_Delete, "toolStripButton_Delete");
            this.toolStripButton_Delete.Name = "toolStripButton_Delete";
            this.toolStripButton_Delete.Click += new System.EventHandler(this.toolStripButton_Delete_Click);
            // 
            // toolStripButton_View
            // 
            this.toolStripButton_View.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton_View, "toolStripButton_View");
            this.toolStripButton_View.Name = "toolStripButton_View";
            this.toolStripButton_View.Click += new System.EventHandler(this.toolStripButton_View_Click);
            // 
            // panel_Thumbnail
            // 
            resources.ApplyResources(this.panel_Thumbnail, "panel_Thumbnail");
            this.panel_Thumbnail.Name = "panel_Thumbnail";
            // 
            // tooltip
            // 
            this.tooltip.AutomaticDelay = 50;
            this.tooltip.AutoPopDelay = 5000;
            this.tooltip.InitialDelay = 50;
            this.tooltip.ReshowDelay = 10;
            this.tooltip.ShowAlways = true;
            this.tooltip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // FormDocPhotos
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel_Thumbnail);
            this.Controls.Add(this.panelTools);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDocPhotos";
            this.Load += new System.EventHandler(this.FormDocPhotos_Load);
            this.panelTools.ResumeLayout(false);
            this.panelTools.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

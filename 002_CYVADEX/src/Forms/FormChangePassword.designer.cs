namespace CYVADEX.Forms
{
    partial class FormChangePassword
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChangePassword));
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_Password = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_PasswordNew = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_PasswordNewReplay = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.checkBoxX_ShowPassword = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
            this.textBoxX_Login = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.Name = "labelX1";
            // 
            // textBoxX_Password
            // 
            resources.ApplyResources(this.textBoxX_Password, "textBoxX_Password");
            // 
            // 
            // 
            this.textBoxX_Password.Border.Class = "TextBoxBorder";
            this.textBoxX_Password.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_Password.ButtonCustom.DisplayPosition")));
            this.textBoxX_Password.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_Password.ButtonCustom.Image")));
            this.textBoxX_Password.ButtonCustom.Text = resources.GetString("textBoxX_Password.ButtonCustom.Text");
            this.textBoxX_Password.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_Password.ButtonCustom2.DisplayPosition")));
            this.textBoxX_Password.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_Password.ButtonCustom2.Image")));
            this.textBoxX_Password.ButtonCustom2.Text = resources.GetString("textBoxX_Password.ButtonCustom2.Text");
            this.textBoxX_Password.FocusHighlightEnabled = true;
            this.textBoxX_Password.Name = "textBoxX_Password";
            this.textBoxX_Password.UseSystemPasswordChar = true;
            this.textBoxX_Password.WatermarkBehavior = DevComponents.DotNetBar.eWatermarkBehavior.HideOnFocus;
            // 
            // textBoxX_PasswordNew
            // 
            resources.ApplyResources(this.textBoxX_PasswordNew, "textBoxX_PasswordNew");
            // 
            // 
            // 
            this.textBoxX_PasswordNew.Border.Class = "TextBoxBorder";
            this.textBoxX_PasswordNew.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_PasswordNew.ButtonCustom.DisplayPosition")));
            this.textBoxX_PasswordNew.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_PasswordNew.ButtonCustom.Image")));
            this.textBoxX_PasswordNew.ButtonCustom.Text = resources.GetString("textBoxX_PasswordNew.ButtonCustom.Text");
            this.textBoxX_PasswordNew.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_PasswordNew.ButtonCustom2.DisplayPosition")));
            this.textBoxX_PasswordNew.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_PasswordNew.ButtonCustom2.Image")));
            this.textBoxX_PasswordNew.ButtonCustom2.Text = resources.GetString("textBoxX_PasswordNew.ButtonCustom2.Text");
            this.textBoxX_PasswordNew.FocusHighlightEnabled = true;
            this.textBoxX_PasswordNew.Name = "textBoxX_PasswordNew";
            this.textBoxX_PasswordNew.UseSystemPasswordChar = true;
            this.textBoxX_PasswordNew.WatermarkBehavior = DevComponents.DotNetBar.eWatermarkBehavior.HideOnFocus;
            // 
            // textBoxX_PasswordNewReplay
            // 
            resources.ApplyResources(this.textBoxX_PasswordNewReplay, "textBoxX_PasswordNewReplay");
            // 
            // 
            // 
            this.textBoxX_PasswordNewReplay.Border.Class = "TextBoxBorder";
            this.textBoxX_PasswordNewReplay.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_PasswordNewReplay.ButtonCustom.DisplayPosition")));
            this.textBoxX_PasswordNewReplay.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_PasswordNewReplay.ButtonCustom.Image")));
            this.textBoxX_PasswordNewReplay.ButtonCustom.Text = resources.GetString("textBoxX_PasswordNewReplay.ButtonCustom.Text");
            this.textBoxX_PasswordNewReplay.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_PasswordNewReplay.ButtonCustom2.DisplayPosition")));
            this.textBoxX_PasswordNewReplay.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_PasswordNewReplay.ButtonCustom2.Image")));
            this.textBoxX_PasswordNewReplay.ButtonCustom2.Text = resources.GetString("textBoxX_PasswordNewReplay.ButtonCustom2.Text");
            this.textBoxX_PasswordNewReplay.FocusHighlightEnabled = true;
            this.textBoxX_PasswordNewReplay.Name = "textBoxX_PasswordNewReplay";
            this.textBoxX_PasswordNewReplay.UseSystemPasswordChar = true;
            this.textBoxX_PasswordNewReplay.WatermarkBehavior = DevComponents.DotNetBar.eWatermarkBehavior.HideOnFocus;
            // 
            // checkBoxX_ShowPassword
            // 
            resources.ApplyResources(this.checkBoxX_ShowPassword, "checkBoxX_ShowPassword");
            // 
            // 
            // 
            this.checkBoxX_ShowPassword.BackgroundStyle.Class = "";
            this.checkBoxX_ShowPassword.Name = "checkBoxX_ShowPassword";
            this.checkBoxX_ShowPassword.TabStop = false;
            this.checkBoxX_ShowPassword.CheckedChanged += new System.EventHandler(this.esT_CheckBox_ShowPassword_CheckedChanged);
            // 
            // buttonX1
            // 
            resources.ApplyResources(this.buttonX1, "buttonX1");
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Click += new System.EventHandler(this.bOk_Click);
            // 
            // buttonX2
            // 
            resources.ApplyResources(this.buttonX2, "buttonX2");
            this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Click += new System.EventHandler(this.buttonX2_Click);
            // 
            // textBoxX_Login
            // 
            resources.ApplyResources(this.textBoxX_Login, "textBoxX_Login");
            // 
            // 
            // 
            this.textBoxX_Login.Border.Class = "TextBoxBorder";
            this.textBoxX_Login.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_Login.ButtonCustom.DisplayPosition")));
            this.textBoxX_Login.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_Login.ButtonCustom.Image")));
            this.textBoxX_Login.ButtonCustom.Text = resources.GetString("textBoxX_Login.ButtonCustom.Text");
            this.textBoxX_Login.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_Login.ButtonCustom2.DisplayPosition")));
            this.textBoxX_Login.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_Login.ButtonCustom2.Image")));
            this.textBoxX_Login.ButtonCustom2.Text = resources.GetString("textBoxX_Login.ButtonCustom2.Text");
            this.textBoxX_Login.FocusHighlightEnabled = true;
            this.textBoxX_Login.Name = "textBoxX_Login";
            this.textBoxX_Login.ReadOnly = true;
            this.textBoxX_Login.TabStop = false;
            this.textBoxX_Login.WatermarkBehavior = DevComponents.DotNetBar.eWatermarkBehavior.HideOnFocus;
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.Class = "";
            this.labelX2.Name = "labelX2";
            // 
            // labelX3
            // 
            resources.ApplyResources(this.labelX3, "labelX3");
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.Class = "";
            this.labelX3.Name = "labelX3";
            // 
            // labelX4
            // 
            resources.ApplyResources(this.labelX4, "labelX4");
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.Class = "";
            this.labelX4.Name = "labelX4";
            // 
            // FormChangePassword
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonX2;
            this.Controls.Add(this.textBoxX_Login);
            this.Controls.Add(this.buttonX1);
            this.Controls.Add(this.buttonX2);
            this.Controls.Add(this.checkBoxX_ShowPassword);
            this.Controls.Add(this.textBoxX_PasswordNewReplay);
            this.Controls.Add(this.textBoxX_PasswordNew);
            this.Controls.Add(this.textBoxX_Password);
            this.Controls.Add(this.labelX4);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.labelX1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormChangePassword";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FChangePassword_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FChangePassword_KeyPress);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_Password;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_PasswordNew;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_PasswordNewReplay;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_ShowPassword;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private DevComponents.DotNetBar.ButtonX buttonX2;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_Login;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX4;
    }
}

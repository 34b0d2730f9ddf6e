namespace CYVADEX.Forms
{
    partial class FormClientBonusOrderHands
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button button_No;
        private System.Windows.Forms.Button button_Yes;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_BonusSum;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_OrderInfo;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormClientBonusOrderHands));
            panel2 = new System.Windows.Forms.Panel();
            button_No = new System.Windows.Forms.Button();
            button_Yes = new System.Windows.Forms.Button();
            label2 = new System.Windows.Forms.Label();
            textBox_BonusSum = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            label_OrderInfo = new System.Windows.Forms.Label();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // panel2
            // 
            resources.ApplyResources(panel2, "panel2");
            panel2.Controls.Add(button_No);
            panel2.Controls.Add(button_Yes);
            panel2.Name = "panel2";
            // 
            // button_No
            // 
            resources.ApplyResources(button_No, "button_No");
            button_No.DialogResult = System.Windows.Forms.DialogResult.No;
            button_No.Name = "button_No";
            button_No.UseVisualStyleBackColor = true;
            // 
            // button_Yes
            // 
            resources.ApplyResources(button_Yes, "button_Yes");
            button_Yes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            button_Yes.Name = "button_Yes";
            button_Yes.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // textBox_BonusSum
            // 
            resources.ApplyResources(textBox_BonusSum, "textBox_BonusSum");
            textBox_BonusSum.Name = "textBox_BonusSum";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // label_OrderInfo
            // 
            resources.ApplyResources(label_OrderInfo, "label_OrderInfo");
            label_OrderInfo.Name = "label_OrderInfo";
            // 
            // FormClientBonusOrderHands
            // 
            AcceptButton = button_Yes;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = button_No;
            Controls.Add(textBox_BonusSum);
            Controls.Add(label1);
            Controls.Add(label2);
            Controls.Add(label_OrderInfo);
            Controls.Add(panel2);
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormClientBonusOrderHands";
            ShowIcon = false;
            ShowInTaskbar = false;
            KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormClientBonusOrderHands_KeyDown);
            panel2.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
    }
}

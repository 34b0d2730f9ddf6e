namespace CYVADEX.Forms
{
  partial class FormOrderCancel2
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose( bool disposing )
    {
      if ( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FormOrderCancel2 ) );
      this.bNo = new System.Windows.Forms.Button();
      this.lPhone = new System.Windows.Forms.Label();
      this.lFrom = new System.Windows.Forms.Label();
      this.lTo = new System.Windows.Forms.Label();
      this.lCallsign = new System.Windows.Forms.Label();
      this.lCarInfo = new System.Windows.Forms.Label();
      this.pB_DriverStatus = new System.Windows.Forms.PictureBox();
      this.toolTip1 = new System.Windows.Forms.ToolTip( this.components );
      this.label1 = new System.Windows.Forms.Label();
      this.bYes = new System.Windows.Forms.Button();
      this.textBoxFocus = new System.Windows.Forms.TextBox();
      ( (System.ComponentModel.ISupportInitialize)( this.pB_DriverStatus ) ).BeginInit();
      this.SuspendLayout();
      // 
      // bNo
      // 
      this.bNo.DialogResult = System.Windows.Forms.DialogResult.No;
      resources.ApplyResources( this.bNo, "bNo" );
      this.bNo.Name = "bNo";
      this.bNo.UseVisualStyleBackColor = true;
      // 
      // lPhone
      // 
      resources.ApplyResources( this.lPhone, "lPhone" );
      this.lPhone.Name = "lPhone";
      // 
      // lFrom
      // 
      resources.ApplyResources( this.lFrom, "lFrom" );
      this.lFrom.Name = "lFrom";
      // 
      // lTo
      // 
      resources.ApplyResources( this.lTo, "lTo" );
      this.lTo.Name = "lTo";
      // 
      // lCallsign
      // 
      resources.ApplyResources( this.lCallsign, "lCallsign" );
      this.lCallsign.Name = "lCallsign";
      // 
      // lCarInfo
      // 
      resources.ApplyResources( this.lCarInfo, "lCarInfo" );
      this.lCarInfo.Name = "lCarInfo";
      this.lCarInfo.UseCompatibleTextRendering = true;
      // 
      // pB_DriverStatus
      // 
      this.pB_DriverStatus.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources( this.pB_DriverStatus, "pB_DriverStatus" );
      this.pB_DriverStatus.Name = "pB_DriverStatus";
      this.pB_DriverStatus.TabStop = false;
      // 
      // toolTip1
      // 
      this.toolTip1.AutomaticDelay = 50;
      this.toolTip1.AutoPopDelay = 5000;
      this.toolTip1.InitialDelay = 50;
      this.toolTip1.ReshowDelay = 10;
      this.toolTip1.ShowAlways = true;
      this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
      // 
      // label1
      // 
      resources.ApplyResources( this.label1, "label1" );
      this.label1.Name = "label1";
      // 
      // bYes
      // 
      this.bYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
      resources.ApplyResources( this.bYes, "bYes" );
      this.bYes.Name = "bYes";
      this.bYes.UseVisualStyleBackColor = true;
      // 
      // textBoxFocus
      // 
      this.textBoxFocus.BorderStyle = System.Windows.Forms.BorderStyle.None;
      resources.ApplyResources( this.textBoxFocus, "textBoxFocus" );
      this.textBoxFocus.Name = "textBoxFocus";
      this.textBoxFocus.ReadOnly = true;
      // 
      // FormOrderCancel2
      // 
      resources.ApplyResources( this, "$this" );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.bNo;
      this.Controls.Add( this.textBoxFocus );
      this.Controls.Add( this.pB_DriverStatus );
      this.Controls.Add( this.lTo );
      this.Controls.Add( this.lFrom );
      this.Controls.Add( this.lCarInfo );
      this.Controls.Add( this.lCallsign );
      this.Controls.Add( this.label1 );
      this.Controls.Add( this.lPhone );
      this.Controls.Add( this.bYes );
      this.Controls.Add( this.bNo );
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormOrderCancel2";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.KeyUp += new System.Windows.Forms.KeyEventHandler( this.FormOrderCancel2_KeyUp );
      ( (System.ComponentModel.ISupportInitialize)( this.pB_DriverStatus ) ).EndInit();
      this.ResumeLayout( false );
      this.PerformLayout();
    }

    private System.Windows.Forms.Button bNo;
    private System.Windows.Forms.Label lPhone;
    private System.Windows.Forms.Label lFrom;
    private System.Windows.Forms.Label lTo;
    private System.Windows.Forms.Label lCallsign;
    private System.Windows.Forms.Label lCarInfo;
    private System.Windows.Forms.PictureBox pB_DriverStatus;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button bYes;
    private System.Windows.Forms.TextBox textBoxFocus;
  }
}

/*
 * Shows a confirmation dialog for cancelling one order. The constructor builds the designer
 * controls, stores the order, then calls Init. Init fills the phone and route labels, and for
 * statuses where a driver is assigned or the order is in progress it adds the driver's status
 * icon, callsign and car. All statuses then fall through to the same wiring of focus and key
 * handlers. On load a borderless read-only text box takes focus, and from it the arrow keys move
 * to the Yes or No button, whose DialogResult values close the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using CYVADEX.App;

using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Gui;
using cyvadex.core.Storages;


namespace CYVADEX.Forms
{
  /// <summary>
  /// Подтверждение отмены заказа.
  /// </summary>
  public partial class FormOrderCancel2 : Form
  {
    private     Order   stOrder;

    //--
    //-- Конструктор
    //--
    public FormOrderCancel2(Order _stOrder)
    {
      // InitializeComponent must run before Init, because Init writes into the controls it
      // creates.
      InitializeComponent();
      stOrder = _stOrder;
      Init();
    }
    //--
    //-- Инициализация
    //--
    private void Init()
    {
      lPhone.Text = stOrder.PhoneClient.NumberFrendly;
      lFrom.Text = stOrder.AddressFrom.get_AddressFrendly_prefix( ListOffice.CurrentOffice.Organization.SettlementId );
      lTo.Text = stOrder.AddressTo.get_AddressFrendly_prefix( ListOffice.CurrentOffice.Organization.SettlementId );

      lCallsign.Text = "";
      lCarInfo.Text = "";

      switch( stOrder.Status )
      {
        //--
        //-- если едет / ждет / приехал / заказ выполняется
        //--
        case EnumOrderStatus.Execute           :
        case EnumOrderStatus.DriverArrive       :
        case EnumOrderStatus.Waiting           :
        case EnumOrderStatus.NoticeSetDriver        :
        case EnumOrderStatus.SetDriver   :
          try
          {
            // Any exception from these lookups is only logged, so the dialog still opens. Driver
            // fields set before the failure stay as they are, and the rest keep the empty text set
            // above.
            DriverShift   _stDriverShift = ListDriverShift.Get().Find( this.stOrder.DriverShiftId );

            Staff   _stStaff = ListStaff.Get().Find( _stDriverShift.DriverId );
            Cell   _cell_subj = _stStaff.getCell_OrderState();
            if ( _cell_subj.Image != null )
            {
              // A 1 by 1 image in the order-state cell is replaced by the staff member's general
              // state cell. The image and the tooltip shown both come from whichever cell remains.
              if ( _cell_subj.Image.Height == 1 && _cell_subj.Image.Width == 1 )
              {
                _cell_subj = _stStaff.getCell_State();
              }
              pB_DriverStatus.Image = _cell_subj.Image.Image;
            }
            else
              pB_DriverStatus.Image = null;
            toolTip1.SetToolTip( this.pB_DriverStatus, _cell_subj.sToolTip );
            pB_DriverStatus.Invalidate();

            lCallsign.Text = "";
            lCallsign.Text += _stStaff.prpCallsignNameFull;

            // Gives, for example, model short name, colour and "№ 123" with a single space between
            // the parts. A null Model leaves a leading space.
            Car     _stCar = ListCar.Get().Find( _stDriverShift.CarId );
            if ( _stCar == null )
              lCarInfo.Text = "";
            else
              lCarInfo.Text = ( _stCar.Model == null ? "" : _stCar.Model.ShortName ) + " " + _stCar.CarColorShortName + " № " + _stCar.RegnumSimple;
          }
          catch ( Exception _exp )
          {
            _T_Log._SetLastAction( EnumLogType.Info, "FormOrderCancel2::Init::<" + _exp.Message + ">" );
          }
          // Driver statuses jump into the default branch so they get the same handler wiring.
          // Accepted and any other status skip the driver details.
          goto default;
        //----
        case EnumOrderStatus.Accepted        :
        default:
          // Whichever button gains focus is passed to _T_BorderPanel.setBorderPanel, and losing
          // focus passes null.
          this.bYes.Enter += new EventHandler( this._onEnter );
          this.bYes.Leave += new EventHandler( this._onLeave );
          this.bNo.Enter += new EventHandler( this._onEnter );
          this.bNo.Leave += new EventHandler( this._onLeave );
          this.textBoxFocus.Enter += new EventHandler( this.textBoxFocus_Enter );
          this.textBoxFocus.Leave += new EventHandler( this.buttonFocus_Leave );
          this.textBoxFocus.KeyDown += new KeyEventHandler( this.textBoxFocus_KeyDown );
          
          this.Load += new EventHandler( this.from_OrderCancel_Load );
          this.Shown += new EventHandler( this.FormOrderCancel2_Shown );
          break;
      }
    }

    //
    // Текстбокс фокус получил
    //
    private void textBoxFocus_Enter( object sender, EventArgs e )
    {
      textBoxFocus.SelectionLength  = 0;
      // Places the caret in the middle of the text with nothing selected.
      textBoxFocus.SelectionStart   = textBoxFocus.TextLength / 2;
    }
    private void buttonFocus_Leave( object sender, EventArgs e )
    {
      // Once the text box loses focus it is disabled, so arrow-key navigation works only until the
      // first move to a button.
      textBoxFocus.Enabled = false;
    }
    private void _onEnter( object sender, EventArgs e )
    {
      _T_BorderPanel.setBorderPanel( sender );
    }

    private void _onLeave( object sender, EventArgs e )
    {
      _T_BorderPanel.setBorderPanel( null );
    }
    private void FormOrderCancel2_Shown( object sender, System.EventArgs e )
    {
      
    }

    //
    // Загрузка формы
    //
    private void from_OrderCancel_Load(object sender, EventArgs e)
    {
      // Focus starts on the text box rather than on a button, so the arrow keys are handled by
      // textBoxFocus_KeyDown.
      textBoxFocus.Focus();
    }

    //
    // Обработка клавиш
    //
    private void FormOrderCancel2_KeyUp( object sender, KeyEventArgs e )
    {
      // Masking with Keys.KeyCode drops modifier bits, so Escape with Shift or Ctrl also sets
      // Cancel.
      if ( (e.KeyCode & Keys.KeyCode) == Keys.Escape )
        DialogResult = DialogResult.Cancel;
    }

    private void textBoxFocus_KeyDown( object sender, KeyEventArgs e )
    {
      switch ( (e.KeyCode & Keys.KeyCode) )
      {
        case Keys.Left     :
        case Keys.Up        :
          bYes.Focus();
          // Suppressing the key press stops the arrow from also moving the caret in the text box.
          e.SuppressKeyPress = true;
          break;
        case Keys.Right     :
        case Keys.Down      :
          bNo.Focus();
          e.SuppressKeyPress = true;
          break;
      }
    }

  }
}

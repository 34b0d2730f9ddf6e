#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;

using CYVADEX.CYVADEXControls;
using CYVADEX.Core;

using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Commands;
using cyvadex.core.Storages;
using cyvadex.core.Utils;

#endregion

namespace CYVADEX.UserControls
{
  public partial class UCOrderTake : System.Windows.Forms.UserControl
  {
    private void ucOrderList_evKeyUp( object sender, KeyEventArgs e )
    {
      switch( e.KeyCode & Keys.KeyCode )
      {
        case Keys.Tab:
          setFocus();
          break;

        case Keys.Escape:
          ucOrderList_evClose( sender, EventArgs.Empty );
          setFocus();
          break;
      }
    }
    private void ucOrderList_evSelectedChanged( object sender, Order _stOrder )
    {
      if( ucOrderList.ContainsFocus
       && _stOrder!=null )
      {
        Forms.FMain fMain = TopLevelControl!=null
                             && TopLevelControl.GetType()==typeof(Forms.FMain) ? (Forms.FMain)TopLevelControl : null;
        if( fMain!=null )
        {
          Order stOrderSelected = _stOrder.Clone();
          fMain.TopInfo.Init( Forms._ET_MainFormMode.ViewOrders, stOrderSelected, null );
        }
      }
    }
    private void ucOrderList_evClose( object sender, EventArgs e )
    {
      ucOrderList._Clear();
      ucOrderList._Filter = null;
      panelOrderList.Height= 0;
    }
    private void ucOrderList_evOrderListChanged( object sender )
    {
      panelOrderList.Height = ucOrderList.RowCount>0 ? 117 : 0;
    }


    // Дополнительные функции
    private void Init_Controls()
    {
      panel_MousePark.MouseHover                    += new EventHandler(panel_MousePark_MouseHover);    // Наведение мыши на кнопку "Поить за клиента"
      panel_MousePark.MouseLeave                    += new EventHandler(panel_MousePark_MouseLeave);    // Увод мыши с кнопки "Поить за клиента"


      chB_Advance.Tag                     = new EST_ObjectTag( _ET_OrderComponents.Advance_CheckBox ); chB_Advance.Enter                         += EST_control_FocusEnter; chB_Advance.Leave                           += EST_control_Leave; chB_Advance.KeyDown                         += control_KeyDown;
      chB_InterCity.Tag                   = new EST_ObjectTag( _ET_OrderComponents.IsInterCity );      chB_InterCity.Enter                       += EST_control_FocusEnter; chB_InterCity.Leave                         += EST_control_Leave; chB_InterCity.KeyDown                       += control_KeyDown;
      checkBox_InterCityFrom.Tag          = new EST_ObjectTag( _ET_OrderComponents.IsInterCityFrom );  checkBox_InterCityFrom.Enter              += EST_control_FocusEnter; checkBox_InterCityFrom.Leave                += EST_control_Leave; checkBox_InterCityFrom.KeyDown              += control_KeyDown;
      checkBox_InterCityTo.Tag            = new EST_ObjectTag( _ET_OrderComponents.IsInterCityTo );    checkBox_InterCityTo.Enter                += EST_control_FocusEnter; checkBox_InterCityTo.Leave                  += EST_control_Leave; checkBox_InterCityTo.KeyDown                += control_KeyDown;

      chB_OnlyWoman.Tag                   = new EST_ObjectTag( _ET_OrderComponents.OnlyWoman );        chB_OnlyWoman.Enter                       += EST_control_FocusEnter; chB_OnlyWoman.Leave                         += EST_control_Leave; chB_OnlyWoman.KeyDown                       += control_KeyDown;  chB_OnlyWoman.Enabled = true;

      checkBox_IsSpam.Enter                                                                           += EST_control_FocusEnter; checkBox_IsSpam.Leave                                                       += EST_control_Leave; checkBox_IsSpam.KeyDown                                                     += control_KeyDown;  checkBox_IsSpam.Visible = false;   // Пока скроем этот чекбокс

      comboBoxEx_PhoneName.Tag            = new EST_ObjectTag( _ET_OrderComponents.PhoneName );  comboBoxEx_PhoneName.KeyDown  += control_KeyDown;  comboBoxEx_PhoneName.SelectedIndexChanged      += comboBoxEx_PhoneName_SelectedIndexChanged;
  
      EST_tB_PhoneNameLastName.Tag        = new EST_ObjectTag( _ET_OrderComponents.PhoneName );  EST_tB_PhoneNameLastName.Enter += EST_control_FocusEnter;  EST_tB_PhoneNameLastName.Leave += EST_control_Leave;  EST_tB_PhoneNameLastName.KeyDown += control_KeyDown;  EST_tB_PhoneNameLastName.evChoiceComplete   += EST_control_ChoiceComplete;
      EST_tB_PhoneNameFirstName.Tag       = new EST_ObjectTag( _ET_OrderComponents.PhoneName );  EST_tB_PhoneNameFirstName.Enter += EST_control_FocusEnter;  EST_tB_PhoneNameFirstName.Leave += EST_control_Leave;  EST_tB_PhoneNameFirstName.KeyDown += control_KeyDown;  EST_tB_PhoneNameFirstName.evChoiceComplete  += EST_control_ChoiceComplete;
      EST_tB_PhoneNameMiddleName.Tag      = new EST_ObjectTag( _ET_OrderComponents.PhoneName );  EST_tB_PhoneNameMiddleName.Enter += EST_control_FocusEnter; EST_tB_PhoneNameMiddleName.Leave += EST_control_Leave; EST_tB_PhoneNameMiddleName.KeyDown += control_KeyDown; EST_tB_PhoneNameMiddleName.evChoiceComplete += EST_control_ChoiceComplete;

      CB_District.KeyDown                          += new KeyEventHandler(control_KeyDown);
      CB_District.Enter                            += new EventHandler(EST_control_FocusEnter);
      CB_District.Leave                            += new EventHandler(EST_control_Leave);
      CB_District.SelectionChangeCommitted         += new EventHandler(CB_District_SelectionChangeCommitted);

      CB_Stand.KeyDown                             += new KeyEventHandler(control_KeyDown);
      CB_Stand.Enter                               += new EventHandler(EST_control_FocusEnter);
      CB_Stand.Leave                               += new EventHandler(EST_control_Leave);
      CB_Stand.SelectionChangeCommitted            += new EventHandler(CB_Stand_SelectionChangeCommitted);

      buttonMoreAdditionalService.Click            += new EventHandler(buttonMoreAdditionalService_Click);
      timerClientUsesTransferSum.Interval=500;
      timerClientUsesTransferSum.Tick              += new EventHandler(timerClientUsesTransferSum_Tick);
      timerClientUsesTransferSum.Start();

      List<PhoneNumberPattern>                   PhList = new List<PhoneNumberPattern>{ new PhoneNumberPattern( "", 0, "Time and Date", @"^([01]\d|2[0-3])\:([0-5]\d)\ ([0-2]\d|3[01])\.(0\d|1[0-2])\.20\d{2}$", @"^\d{0,12}$", "00:00 00\\.00\\.0000", ": ." ) };
      est_AdvanceTime.PhList                     = PhList;
      est_AdvanceTime.Tag                        = new EST_ObjectTag( _ET_OrderComponents.Advance_Date );      est_AdvanceTime.Enter                                += EST_control_FocusEnter;  est_AdvanceTime.Leave                      += EST_control_Leave;  est_AdvanceTime.KeyDown                    += control_KeyDown;  est_AdvanceTime.TextChanged            += new EventHandler(est_AdvanceTime_TextChanged);

      est_AdvanceTime.Value                      = null!=stOrder ? Clock.DBDateTimeLast.AddHours(null==stOrder.City ? 0 : stOrder.City.TimeZoneOffset) : Clock.DBDateTimeLast;
      est_AdvanceTime.Value                      = est_AdvanceTime.Value.Subtract(new TimeSpan( 0, 0, 0, est_AdvanceTime.Value.Second, est_AdvanceTime.Value.Millisecond ));      // Обнулим секунды в предзаказе
      est_AdvanceTime.Value                      = est_AdvanceTime.Value.AddMinutes( 20 );

      EST_TB_AdditionalService.Tag               = new EST_ObjectTag( _ET_OrderComponents.AdditionalService );  EST_TB_AdditionalService.KeyDown                     += control_KeyDown; buttonMoreAdditionalService.KeyDown       += control_KeyDown;

      EST_tb_ContractorCard.Tag                  = new EST_ObjectTag( _ET_OrderComponents.ContractorCard );     EST_tb_ContractorCard.Enter                          += EST_control_FocusEnter;  EST_tb_ContractorCard.Leave                += EST_control_Leave;  EST_tb_ContractorCard.KeyDown              += control_KeyDown;  EST_tb_ContractorCard.evChoiceComplete        += EST_control_ChoiceComplete; EST_tb_ContractorCard.RxList = new List<_ST_Regex> { new _ST_Regex("[0-9]", false) };
    }

    private void comboBoxEx_PhoneName_SelectedIndexChanged( object sender, EventArgs e )
    {
      if( comboBoxEx_PhoneName.SelectedItem!=null )
      {
        PhoneName phoneName                    = (PhoneName)comboBoxEx_PhoneName.SelectedItem;
        EST_tB_PhoneNameLastName.Text          = phoneName.LastName;
        EST_tB_PhoneNameFirstName.Text         = phoneName.FirstName;
        EST_tB_PhoneNameMiddleName.Text        = phoneName.MiddleName;
        stOrder.PhoneName.PhoneNameId          = phoneName.PhoneNameId;
        stOrder.PhoneName.LastName             = EST_tB_PhoneNameLastName.Text;
        stOrder.PhoneName.FirstName            = EST_tB_PhoneNameFirstName.Text;
        stOrder.PhoneName.MiddleName           = EST_tB_PhoneNameMiddleName.Text;
      }
      System.Console.WriteLine("UC_OrderTake::comboBoxEx_PhoneName_SelectedIndexChanged");
    }

    private void timerClientUsesTransferSum_Tick( object sender, EventArgs e )
    {
      if( panel_ClientUseTransferSum.Visible )
      {
        foreach( Button button in transferSumButtons )
        {       
          if( null!=button
           && button.Visible)
          {
            if( button.ForeColor==System.Drawing.Color.Red )
            {
              button.ForeColor  = System.Drawing.Color.Pink;
            }
            else if( button.ForeColor == System.Drawing.Color.Pink )
            {
              button.ForeColor  = System.Drawing.Color.Red;
            }
          }
        }
      }
    }

    #region Выбор адреса: район и стоянка

    private void CB_Stand_SelectionChangeCommitted( object sender, EventArgs e )
    {
      if( CB_Stand.SelectedItem!=null
       && !string.IsNullOrEmpty(((Area)CB_Stand.SelectedItem ).ParentAreaId) )
      {
        CB_District.SelectedItem   = ListArea.Find(((Area)CB_Stand.SelectedItem).ParentAreaId);
      }
      if( bShowArea )
        return;
      string strNullOrNewAreaId    = stOrder.AddressFrom.AreaId;
      string address_from_area_id  = (strNullOrNewAreaId==null) ? "" :  strNullOrNewAreaId;
      String selectedArea          = null!=CB_Stand.SelectedItem ? ((Area)CB_Stand.SelectedItem).Id : "";
      if( selectedArea.Length==0 )
        selectedArea               = null!=CB_District.SelectedItem ? ((Area)CB_District.SelectedItem).Id : "";
      if( address_from_area_id!=selectedArea )
      {
        stOrder.AddressFrom.AreaId       = selectedArea;
        stOrder.AddressFrom.AreaIdManual = selectedArea;
        RefreshAddressAreaList();
        OnEvChangeOrderProperty( stOrder, ChangeOrderFlag.FromInt64( 33554432L ) );
      }
    }

    /// <summary>
    /// После выбора списка района адреса
    /// В гриде обновим стоянки
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void CB_District_SelectionChangeCommitted( object sender, EventArgs e )
    {
      String               selectedDistrict= CB_District.SelectedItem != null ? ((Area)CB_District.SelectedItem).Id : "";
      String               selectedStand   = CB_Stand.SelectedItem    != null ? ((Area)CB_Stand.SelectedItem).Id : "";

      // Перезагружаем список стоянок из загрузки районов
      CB_Stand.Items.Clear();
      CB_Stand.Items.Add( new Area() );    // нулевой пункт выбора адреса - нету
      // Получить только стоянки относящиея к району
      List<Area>   ListAreaWithTypeStand = ListArea.FindAll( EnumAreaType.Stand, selectedDistrict, stOrder.CityId );
      foreach( Area tmpArea in ListAreaWithTypeStand )
      {
        CB_Stand.Items.Add( tmpArea );
      }
      // Попробуем найти ранее выбранную стоянку, если она отсутствует, то выбор
      bool bIsFind  = false;
      for( int iCurIdx=0; iCurIdx<CB_Stand.Items.Count; iCurIdx++ )
      {
        if( ((Area)CB_Stand.Items[iCurIdx]).Id==selectedStand )
        {
          CB_Stand.SelectedIndex = iCurIdx;
          bIsFind                = true;
          break;
        }
      }
      if( !bIsFind )
      {
        CB_Stand.SelectedIndex   = 0;
      }

      // Записать ordersFrom (области) в Поле класса Order
      if( !bShowArea )
      {
        string   ls_orderAreaFrom     = stOrder.AddressFrom.AreaId;
        string   address_from_area_id = (ls_orderAreaFrom==null) ? "" :  ls_orderAreaFrom;
        String   selectedArea         = null!=CB_Stand.SelectedItem ? ((Area)CB_Stand.SelectedItem).Id : "";
        if( selectedArea.Length==0 )
          selectedArea                = null!=CB_District.SelectedItem ? ((Area)CB_District.SelectedItem).Id : "";
        if( (address_from_area_id!=selectedArea)
         && (0==stOrder.AddressFromParentId.Length /* пустышка */) )
        {
          stOrder.AddressFrom.AreaId       = selectedArea;
          stOrder.AddressFrom.AreaIdManual = selectedArea;
          RefreshAddressAreaList();
          OnEvChangeOrderProperty( stOrder, ChangeOrderFlag.FromInt64( 33554432L ) );
        }
      }
    }

    #endregion

    /// <summary>
    /// Обновить список регионов адреса
    /// </summary>
    private void RefreshAddressAreaList()
    {
      _List_Orders._RefreshAddressAreas( stOrder );
    }

    
    /// <summary>
    /// Инициализация реагирования и зон действия клавиш Enter/Ctrl+Enter для контролов
    /// </summary>
    private void Init_CYVADEX_Controls()
    {
      EST_CB_Street.Tag                     = new EST_ObjectTag( _ET_OrderComponents.from_Address_Street );        EST_CB_Street.AutoShow                          = true;  EST_CB_Street.MaxTextLength                               = 50;  EST_CB_Street.RxList                            = new List<_ST_Regex> { new _ST_Regex(@"^[\w\s\,\-\(\)\.\\\/'`]{0,50}$",      false) };   EST_CB_Street.Enter                                += EST_control_FocusEnter;   EST_CB_Street.Leave                     += EST_control_Leave;   EST_CB_Street.TextChanged               += EST_control_TextChanged;  EST_CB_Street.KeyDown                     += EST_control_KeyDown;  EST_CB_Street.evChoiceComplete               += EST_control_ChoiceComplete;  EST_CB_Street.evSelectedIndexChanged         += EST_control_evSelectedIndexChanged;
      EST_CB_House.Tag                      = new EST_ObjectTag( _ET_OrderComponents.from_Address_House );         EST_CB_House.AutoShow                           = true;  EST_CB_House.MaxTextLength                                =  20;  
      EST_CB_House.Enter                       += EST_control_FocusEnter;   EST_CB_House.Leave                      += EST_control_Leave;   EST_CB_House.TextChanged                += EST_control_TextChanged;  EST_CB_House.KeyDown                      += EST_control_KeyDown;  EST_CB_House.evChoiceComplete                += EST_control_ChoiceComplete;
      EST_tB_Flat.Tag                       = new EST_ObjectTag( _ET_OrderComponents.from_Address_Flat );                                                                                                                                                         EST_tB_Flat.Enter                               += EST_control_FocusEnter;   EST_tB_Flat.Leave                           += EST_control_Leave;   EST_tB_Flat.KeyDown                            += EST_control_KeyDown;  EST_tB_Flat.evChoiceComplete                 += EST_control_ChoiceComplete;
      EST_CB_House.RxList                      = CYVADEX.App.LocalizedValues.HouseRegex(  null!=stOrder && null!=stOrder.City ? stOrder.City.CountryId : "");
      EST_tB_Flat.RxList                       = CYVADEX.App.LocalizedValues.FlatRegex(   null!=stOrder && null!=stOrder.City ? stOrder.City.CountryId : "");
      EST_tB_Porch.Tag                      = new EST_ObjectTag( _ET_OrderComponents.from_Address_Porch );                                                                                                                                                        EST_tB_Porch.Enter                              += EST_control_FocusEnter;   EST_tB_Porch.Leave                          += EST_control_Leave;   EST_tB_Porch.KeyDown                           += EST_control_KeyDown;  EST_tB_Porch.evChoiceComplete                += EST_control_ChoiceComplete;  EST_tB_Porch.PhList     = new List<PhoneNumberPattern>{ new PhoneNumberPattern("1",  1, "nomer1",  @"^\d{1}$",   @"^\d{0,1}$", "0", "" ),
                                                                                                                                                                                                                                                                                                                                                                                                                                                                       new PhoneNumberPattern("2",  2, "nomer2",  @"^\d{2}$",   @"^\d{0,2}$", "00", "" ),
                                                                                                                                                                                                                                                                                                                                                                                                                                                                       new PhoneNumberPattern("3",  3, "poslednij", @"^п$",       @"^п$", "L", "" ),
                                                                                                                                                                                                                                                                                                                                                                                                                                                                       new PhoneNumberPattern("4",  4, "predposlednij",@"^п-п$",    @"^пп$", "L-L", "-" ),
                                                                                                                                                                                                                                                                                                                                                                                                                                                                       new PhoneNumberPattern("5",  5, "uglovoj",    @"^у$",       @"^у$", "L", "" )};
      EST_CB_Street_to.Tag                  = new EST_ObjectTag( _ET_OrderComponents.to_Address_Street );          EST_CB_Street_to.AutoShow                       = true;  EST_CB_Street_to.MaxTextLength                            = 50;  EST_CB_Street_to.RxList                         = new List<_ST_Regex> { new _ST_Regex(@"^[\w\s\,\-\(\)\.\\\/'`]{0,50}$",      false) };   EST_CB_Street_to.Enter                             += EST_control_FocusEnter;   EST_CB_Street_to.Leave                  += EST_control_Leave;   EST_CB_Street_to.TextChanged            += EST_control_TextChanged;  EST_CB_Street_to.KeyDown                  += EST_control_KeyDown;  EST_CB_Street_to.evChoiceComplete            += EST_control_ChoiceComplete;  EST_CB_Street_to.evSelectedIndexChanged      += EST_control_evSelectedIndexChanged;
      EST_CB_House_to.Tag                   = new EST_ObjectTag( _ET_OrderComponents.to_Address_House );          EST_CB_House_to.AutoShow                        = true;  EST_CB_House_to.MaxTextLength                             =  20;  
      EST_CB_House_to.RxList                   = CYVADEX.App.LocalizedValues.HouseRegex(  null!=stOrder && null!=stOrder.City ? stOrder.City.CountryId :"" );
      EST_CB_House_to.Enter                    += EST_control_FocusEnter;   EST_CB_House_to.Leave                   += EST_control_Leave;    EST_CB_House_to.TextChanged             += EST_control_TextChanged;  EST_CB_House_to.KeyDown                   += EST_control_KeyDown;  EST_CB_House_to.evChoiceComplete             += EST_control_ChoiceComplete;  EST_CB_House_to.KeyPress                        += CYVADEX_CB_House_to_KeyPress;

      EST_tB_AddressInfo.MaxTextLength      = 100; EST_tB_AddressInfo.Tag                         = new EST_ObjectTag( _ET_OrderComponents.from_Address_Info );    EST_tB_AddressInfo.RxList                       = new List<_ST_Regex> { new _ST_Regex(@"^[\w\s\,\-\(\)\.\\\/'`]{0,100}$",     false) };  EST_tB_AddressInfo.Enter                        += EST_control_FocusEnter;  EST_tB_AddressInfo.Leave                       += EST_control_Leave;  EST_tB_AddressInfo.KeyDown                       += EST_control_KeyDown;  EST_tB_AddressInfo.evChoiceComplete      += EST_control_ChoiceComplete;

      EST_tB_Info.Tag                       = new EST_ObjectTag( _ET_OrderComponents.Info );                      EST_tB_Info.Enter                               += EST_control_FocusEnter;   EST_tB_Info.Leave                           += EST_control_Leave;    EST_tB_Info.KeyDown                            += EST_control_KeyDown;  EST_tB_Info.evChoiceComplete                 += EST_control_ChoiceComplete;  EST_tB_Info.MaxTextLength                     = 100; EST_tB_Info.RxList                        = new List<_ST_Regex> { new _ST_Regex(@"^[\w\s\,\-\(\)\.\\\/'`]{0,100}$",     false) };

      EST_CB_Service.Tag                    = new EST_ObjectTag( _ET_OrderComponents.Service );                   EST_CB_Service.Enter                            += EST_control_FocusEnter;   EST_CB_Service.Leave                       += EST_control_Leave;    EST_CB_Service.KeyDown                      += EST_control_KeyDown;     EST_CB_Service.evChoiceComplete              += EST_control_ChoiceComplete;  EST_CB_Service.evSelectedIndexChanged        += EST_control_evSelectedIndexChanged;
      bralaFen_ServiceLevel.Tag         = new EST_ObjectTag( _ET_OrderComponents.ServiceLevel );              bralaFen_ServiceLevel.Enter                 += EST_control_FocusEnter;   bralaFen_ServiceLevel.Leave             += EST_control_Leave;    bralaFen_ServiceLevel.KeyDown            += EST_control_KeyDown;     bralaFen_ServiceLevel.evChoiceComplete   += EST_control_ChoiceComplete;   bralaFen_ServiceLevel.evSelectedIndexChanged    += EST_control_evSelectedIndexChanged;

      EST_CB_CarKind.Tag                    = new EST_ObjectTag( _ET_OrderComponents.CarKind );                    EST_CB_CarKind.Enter                            += EST_control_FocusEnter;   EST_CB_CarKind.Leave                          += EST_control_Leave;     EST_CB_CarKind.KeyDown                        += EST_control_KeyDown;     EST_CB_CarKind.evChoiceComplete               += EST_control_ChoiceComplete;     EST_CB_CarKind.evSelectedIndexChanged         += EST_control_evSelectedIndexChanged;
      EST_CB_CarClass.Tag                   = new EST_ObjectTag( _ET_OrderComponents.CarClass );                   EST_CB_CarClass.Enter                           += EST_control_FocusEnter;   EST_CB_CarClass.Leave                         += EST_control_Leave;     EST_CB_CarClass.KeyDown                       += EST_control_KeyDown;     EST_CB_CarClass.evChoiceComplete           += EST_control_ChoiceComplete;     EST_CB_CarClass.evSelectedIndexChanged         += EST_control_evSelectedIndexChanged;

      //Доп телефон
      EST_tB_AdditionalPhone.Tag            = new EST_ObjectTag( _ET_OrderComponents.PhoneAdditional );  EST_tB_AdditionalPhone.Enter += EST_control_FocusEnter;  EST_tB_AdditionalPhone.Leave += EST_control_Leave;  EST_tB_AdditionalPhone.KeyDown += EST_control_KeyDown;  EST_tB_AdditionalPhone.evChoiceComplete += EST_control_ChoiceComplete;
      EST_tB_AdditionalPhone.PhList         = ListPhoneNumberPattern.getList(EnumPhoneType.INPHONE   , ListOffice.CurrentOffice.Organization.TownId, ListOffice.CurrentOffice.Organization.CityId);
      EST_tB_AdditionalPhone.PhList.AddRange( ListPhoneNumberPattern.getList(EnumPhoneType.OUTPHONE  , ListOffice.CurrentOffice.Organization.TownId, ListOffice.CurrentOffice.Organization.CityId) );
      EST_tB_AdditionalPhone.PhList.Sort(new PhonePatternComparer());

      EST_tB_IdleTime.Tag                   = new EST_ObjectTag( _ET_OrderComponents.IdleTime );                  EST_tB_IdleTime.Enter                           += EST_control_FocusEnter;   EST_tB_IdleTime.Leave                        += EST_control_Leave;    EST_tB_IdleTime.KeyDown                       += EST_control_KeyDown;    EST_tB_IdleTime.evChoiceComplete              += EST_control_ChoiceComplete;
      EST_tB_IdleTime.RxList = new List<_ST_Regex> { new _ST_Regex(@"^\d{1,2}$", false) };

      EST_tB_Transfer_Summ.Tag = new EST_ObjectTag(_ET_OrderComponents.BonusSumm); EST_tB_Transfer_Summ.Enter += EST_control_FocusEnter; EST_tB_Transfer_Summ.Leave += EST_control_Leave; EST_tB_Transfer_Summ.KeyDown += EST_control_KeyDown; EST_tB_Transfer_Summ.evChoiceComplete += EST_control_ChoiceComplete;
      EST_tB_Transfer_Summ.RxList = new List<_ST_Regex> { new _ST_Regex(@"^$", false), new _ST_Regex(@"^0\d$", false), new _ST_Regex(@"^00,0$", false), new _ST_Regex(@"^[1-9]\d{1,3},\d{1,2}$", false), new _ST_Regex(@"^[1-9]\d{1,3},$", false), new _ST_Regex(@"^[1-9]\d{1,4}$", false), new _ST_Regex(@"^\d$", false), new _ST_Regex(@"^\d,$", false), new _ST_Regex(@"^\d,\d{1,2}$", false) };
    }


    /// <summary>
    /// Запрет ввода знака +
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void CYVADEX_CB_House_to_KeyPress( object sender, KeyPressEventArgs e )
    {
      if( '+' == e.KeyChar )
      {
        e.Handled = true;
      }
    }
  }
}

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CYVADEX.UserControls
{
    public partial class UC_Analizer : UserControl
    {
        private void InitDataGridView()
        {
            try
            {
                DateTime dtpBegin = DateTime.Today;
                TimeSpan ts;
                DateTime dtpEnd = DateTime.Today.AddDays(-1);

                if (etMode == _ET_AnalizerMode.StaffPaying)
                {
                    if (cyvaDex_MaskedDatePicker_StaffPaying_Start.Value != DateTime.MinValue)
                    {
                        dtpBegin = cyvaDex_MaskedDatePicker_StaffPaying_Start.Value;
                    }
                    else
                    {
                        cyvaDex_MaskedDatePicker_StaffPaying_Start.Focus();
                        return;
                    }

                    if (TimeSpan.TryParse(cyvaDex_TextBox_StaffPaying_Start.Text, out ts))
                    {
                        dtpBegin.Add(ts);
                    }
                    else
                    {
                        cyvaDex_TextBox_StaffPaying_Start.Focus();
                        return;
                    }

                    if (cyvaDex_MaskedDatePicker_StaffPaying_End.Value != DateTime.MinValue)
                    {
                        dtpEnd = cyvaDex_MaskedDatePicker_StaffPaying_End.Value;
                    }
                    else
                    {
                        cyvaDex_MaskedDatePicker_StaffPaying_End.Focus();
                        return;
                    }

                    if (TimeSpan.TryParse(cyvaDex_TextBox_StaffPaying_End.Text, out ts))
                    {
                        dtpEnd.Add(ts);
                    }
                    else
                    {
                        cyvaDex_TextBox_StaffPaying_End.Focus();
                        return;
                    }

                }
                else
                {
                    if (mDP_DateBegin.Value != DateTime.MinValue)
                    {
                        dtpBegin = mDP_DateBegin.Value;
                    }
                    else
                    {
                        mDP_DateBegin.Focus();
                        return;
                    }

                    if (TimeSpan.TryParse(mTB_TimeBegin.Text, out ts))
                    {
                        dtpBegin = dtpBegin.Add(ts);
                    }
                    else
                    {
                        mTB_TimeBegin.Focus();
                        return;
                    }

                    if (mDP_DateEnd.Value != DateTime.MinValue)
                    {
                        dtpEnd = mDP_DateEnd.Value;
                    }
                    else
                    {
                        mDP_DateEnd.Focus();
                        return;
                    }

                    if (TimeSpan.TryParse(mTB_TimeEnd.Text, out ts))
                    {
                        dtpEnd = dtpEnd.Add(ts);
                    }
                    else
                    {
                        mTB_TimeEnd.Focus();
                        return;
                    }
                }

                int i = 0;
                DataGridView dgv = null;

                switch (etMode)
                {
                    case _ET_AnalizerMode.ClientPayCount:

                        dgv = dGV_ReportClientPayCount;
                        dgv.Columns.Clear();

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_CLIENT_PAY_COUNT_CALLOFFICE.Name, App._T_Options.CN_ANALIZER_CLIENT_PAY_COUNT_CALLOFFICE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_CLIENT_PAY_COUNT_CALLOFFICE.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_CLIENT_PAY_COUNT_CALLOFFICE.ToolTipText;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Resizable = DataGridViewTriState.True;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_CLIENT_PAY_COUNT_TYPE_PAY.Name, App._T_Options.CN_ANALIZER_CLIENT_PAY_COUNT_TYPE_PAY.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_CLIENT_PAY_COUNT_TYPE_PAY.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_CLIENT_PAY_COUNT_TYPE_PAY.ToolTipText;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Resizable = DataGridViewTriState.True;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_CLIENT_PAY_COUNT_COUNTPAY.Name, App._T_Options.CN_ANALIZER_CLIENT_PAY_COUNT_COUNTPAY.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_CLIENT_PAY_COUNT_COUNTPAY.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_CLIENT_PAY_COUNT_COUNTPAY.ToolTipText;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Resizable = DataGridViewTriState.True;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_CLIENT_PAY_COUNT_SUM_DEBET.Name, App._T_Options.CN_ANALIZER_CLIENT_PAY_COUNT_SUM_DEBET.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_CLIENT_PAY_COUNT_SUM_DEBET.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_CLIENT_PAY_COUNT_SUM_DEBET.ToolTipText;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Resizable = DataGridViewTriState.True;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_CLIENT_PAY_COUNT_SUM_CREDIT.Name, App._T_Options.CN_ANALIZER_CLIENT_PAY_COUNT_SUM_CREDIT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_CLIENT_PAY_COUNT_SUM_CREDIT.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_CLIENT_PAY_COUNT_SUM_CREDIT.ToolTipText;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Resizable = DataGridViewTriState.True;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_CLIENT_PAY_COUNT_TOTAL.Name, App._T_Options.CN_ANALIZER_CLIENT_PAY_COUNT_TOTAL.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_CLIENT_PAY_COUNT_TOTAL.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_CLIENT_PAY_COUNT_TOTAL.ToolTipText;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Resizable = DataGridViewTriState.True;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_CLIENT_PAY_COUNT_SALDO_START.Name, App._T_Options.CN_ANALIZER_CLIENT_PAY_COUNT_SALDO_START.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_CLIENT_PAY_COUNT_SALDO_START.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_CLIENT_PAY_COUNT_SALDO_START.ToolTipText;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Resizable = DataGridViewTriState.True;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_CLIENT_PAY_COUNT_SALDO_END.Name, App._T_Options.CN_ANALIZER_CLIENT_PAY_COUNT_SALDO_END.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_CLIENT_PAY_COUNT_SALDO_END.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_CLIENT_PAY_COUNT_SALDO_END.ToolTipText;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Resizable = DataGridViewTriState.True;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_CLIENT_PAY_COUNT_SUM_AVILABLE_SUM.Name, App._T_Options.CN_ANALIZER_CLIENT_PAY_COUNT_SUM_AVILABLE_SUM.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_CLIENT_PAY_COUNT_SUM_AVILABLE_SUM.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_CLIENT_PAY_COUNT_SUM_AVILABLE_SUM.ToolTipText;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Resizable = DataGridViewTriState.True;


                        break;
                    case _ET_AnalizerMode.ReportPartnerProgram:

                        dgv = dGV_ReportPartnerProgram;
                        dgv.Columns.Clear();

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_PERIOD.Name, App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_PERIOD.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_PERIOD.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_PERIOD.ToolTipText;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Resizable = DataGridViewTriState.True;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_CALLOFFICE_PHONE.Name, App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_CALLOFFICE_PHONE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_CALLOFFICE_PHONE.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_CALLOFFICE_PHONE.ToolTipText;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Resizable = DataGridViewTriState.True;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_CITY.Name, App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_CITY.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_CITY.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_CITY.ToolTipText;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Resizable = DataGridViewTriState.True;

                        if (cyvadex.core.Utils.VersionControl.CYVADEX_3870.IsValid())
                        {
                            // отмененных заказов
                            i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_CANSEL_ORDERS.Name, App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_CANSEL_ORDERS.Name);
                            dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_CANSEL_ORDERS.Width;
                            dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_CANSEL_ORDERS.ToolTipText;
                            dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                            dgv.Columns[i].Resizable = DataGridViewTriState.True;

                            // исполненных заказов
                            i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_DONE_ORDERS.Name, App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_DONE_ORDERS.Name);
                            dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_DONE_ORDERS.Width;
                            dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_DONE_ORDERS.ToolTipText;
                            dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                            dgv.Columns[i].Resizable = DataGridViewTriState.True;

                            // приглашающий телефон
                            i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_REFERER_PHONE.Name, App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_REFERER_PHONE.Name);
                            dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_REFERER_PHONE.Width;
                            dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_REFERER_PHONE.ToolTipText;
                            dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                            dgv.Columns[i].Resizable = DataGridViewTriState.True;

                            i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_REFCODE.Name, App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_REFCODE.Name);
                            dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_REFCODE.Width;
                            dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_REFCODE.ToolTipText;
                            dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                            dgv.Columns[i].Resizable = DataGridViewTriState.True;
                        }
                        else
                        {
                            i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_COUNT_ORDERS.Name, App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_COUNT_ORDERS.Name);
                            dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_COUNT_ORDERS.Width;
                            dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_COUNT_ORDERS.ToolTipText;
                            dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                            dgv.Columns[i].Resizable = DataGridViewTriState.True;
                        }

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_INCOME_SUM.Name, App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_INCOME_SUM.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_INCOME_SUM.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_INCOME_SUM.ToolTipText;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Resizable = DataGridViewTriState.True;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_COUNT_INVITE_CLIENT.Name, App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_COUNT_INVITE_CLIENT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_COUNT_INVITE_CLIENT.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_PARTNER_PROGRAM_COUNT_INVITE_CLIENT.ToolTipText;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Resizable = DataGridViewTriState.True;


                        break;
                    case _ET_AnalizerMode.TopActivityClient:

                        dgv = dGV_TopActivityClient;
                        dgv.Columns.Clear();

                        i = dgv.Columns.Add(new DataGridViewColumn { HeaderText = "Количество заказов", CellTemplate = new DataGridViewTextBoxCell() });
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].Width = 250;
                        i = dgv.Columns.Add(new DataGridViewColumn() { HeaderText = "Телефон клиента", CellTemplate = new DataGridViewTextBoxCell() });
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Width = 250;
                        dgv.Columns[i].Frozen = true;

                        dgv.Columns[1].DisplayIndex = 0;
                        dgv.Columns[0].DisplayIndex = 1;

                        break;

                    case _ET_AnalizerMode.DriverOrderCount:
                    {
                        dgv = dGV_DriverOrderCount;
                        dgv.Columns.Clear();

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_1_OFFICE.Name, App._T_Options.CN_ANALIZER_1_OFFICE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_1_OFFICE.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_1_OFFICE.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_1_CALLSIGN.Name, App._T_Options.CN_ANALIZER_1_CALLSIGN.Name);
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_1_CALLSIGN.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_1_CALLSIGN.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_1_DRIVER_NAME.Name, App._T_Options.CN_ANALIZER_1_DRIVER_NAME.Name);
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_1_DRIVER_NAME.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_1_DRIVER_NAME.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_1_DRIVER_SHIFT_QUANT.Name, App._T_Options.CN_ANALIZER_1_DRIVER_SHIFT_QUANT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_1_DRIVER_SHIFT_QUANT.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_1_DRIVER_SHIFT_QUANT.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_1_WORK_DRIVER_SHIFT_QUANT.Name, App._T_Options.CN_ANALIZER_1_WORK_DRIVER_SHIFT_QUANT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_1_WORK_DRIVER_SHIFT_QUANT.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_1_WORK_DRIVER_SHIFT_QUANT.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_1_SMS_QUANT.Name, App._T_Options.CN_ANALIZER_1_SMS_QUANT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_1_SMS_QUANT.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_1_SMS_QUANT.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_1_UNSET_DRIVER_QUANT.Name, App._T_Options.CN_ANALIZER_1_UNSET_DRIVER_QUANT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_1_UNSET_DRIVER_QUANT.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_1_UNSET_DRIVER_QUANT.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_1_CANCEL_ORDER_QUANT.Name, App._T_Options.CN_ANALIZER_1_CANCEL_ORDER_QUANT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_1_CANCEL_ORDER_QUANT.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_1_CANCEL_ORDER_QUANT.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_1_OWN_QUANT.Name, App._T_Options.CN_ANALIZER_1_OWN_QUANT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_1_OWN_QUANT.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_1_BUY_QUANT.Name, App._T_Options.CN_ANALIZER_1_BUY_QUANT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_1_BUY_QUANT.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_1_TOTAL_QUANT.Name, App._T_Options.CN_ANALIZER_1_TOTAL_QUANT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_1_TOTAL_QUANT.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_1_PAY_SUM.Name, App._T_Options.CN_ANALIZER_1_PAY_SUM.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_1_PAY_SUM.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_1_PAY_SUM.ToolTipText;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Tag = typeof(float);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_1_PAY_SUM_ORIG.Name, App._T_Options.CN_ANALIZER_1_PAY_SUM_ORIG.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_1_PAY_SUM_ORIG.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_1_PAY_SUM_ORIG.ToolTipText;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Tag = typeof(float);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_1_BARTER_QUANT.Name, App._T_Options.CN_ANALIZER_1_BARTER_QUANT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_1_BARTER_QUANT.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_1_ORDER_PDA_PHONE_QUANT.Name, App._T_Options.CN_ANALIZER_1_ORDER_PDA_PHONE_QUANT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_1_ORDER_PDA_PHONE_QUANT.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_1_ORDER_PDA_PHONE_QUANT.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_1_TRANSFER_FROM_ORDER_COUNT.Name, App._T_Options.CN_ANALIZER_1_TRANSFER_FROM_ORDER_COUNT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_1_TRANSFER_FROM_ORDER_COUNT.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_1_TRANSFER_FROM_ORDER_COUNT.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_1_TRANSFER_TO_ORDER_COUNT.Name, App._T_Options.CN_ANALIZER_1_TRANSFER_TO_ORDER_COUNT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_1_TRANSFER_TO_ORDER_COUNT.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_1_TRANSFER_TO_ORDER_COUNT.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_1_INTER_CITY_COUNT.Name, App._T_Options.CN_ANALIZER_1_INTER_CITY_COUNT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_1_INTER_CITY_COUNT.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_1_INTER_CITY_COUNT.ToolTipText;

                        // по умолчанию сортируем по наименованию подразделения
                        dgv.Sort(dgv.Columns[App._T_Options.CN_ANALIZER_1_OFFICE.Name], ListSortDirection.Ascending);
                        dgv.SortedColumn.HeaderCell.SortGlyphDirection = dgv.SortOrder;

                        dtpEnd = dtpEnd.AddMilliseconds(-1);
                        dtpEnd = Convert.ToDateTime(dtpEnd.ToShortDateString());
                        dtpEnd = dtpEnd.AddHours(dtpBegin.Hour);
                        dtpEnd = dtpEnd.AddMinutes(dtpBegin.Minute);
                        dtpEnd = dtpEnd.AddSeconds(dtpBegin.Second);
                        dtpEnd = dtpEnd.AddMilliseconds(dtpBegin.Millisecond);
                        TimeSpan dif = dtpEnd.Subtract(dtpBegin);

                        for (int j = 0; j <= dif.Days + 1; j++)
                        {
                            DateTime dt = dtpBegin.AddDays(j);

                            i = dgv.Columns.Add(dt.ToShortDateString(), dt.ToShortDateString());
                            dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_1_TOTAL_QUANT.Width;
                            dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                            dgv.Columns[i].Tag = typeof(int);

                            Color defColor = dgv.Columns[i].DefaultCellStyle.BackColor;
                            dgv.Columns[i].DefaultCellStyle.BackColor = GetColorByDayOfWeek(dt.DayOfWeek, defColor);
                            dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        }
                        break;
                    }

                    case _ET_AnalizerMode.DriverOrder:

                        dgv = dGV_DriverOrder;
                        dGV_DriverOrder.Columns.Clear();


                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_2_SERVICE.Name, App._T_Options.CN_ANALIZER_2_SERVICE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_2_SERVICE.Width;
                        dgv.Columns[i].Resizable = DataGridViewTriState.False;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;


                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_2_OFFICE_NAME.Name, App._T_Options.CN_ANALIZER_2_OFFICE_NAME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_2_OFFICE_NAME.Width;
                        dgv.Columns[i].Visible = oParam == null || ((Reports._ST_DriverOrderCount)oParam).DriverId.Length == 0;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_2_CALLSIGN_NAME.Name, App._T_Options.CN_ANALIZER_2_CALLSIGN_NAME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_2_CALLSIGN_NAME.Width;
                        dgv.Columns[i].Visible = oParam == null || ((Reports._ST_DriverOrderCount)oParam).DriverId.Length == 0;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_2_PHONE.Name, App._T_Options.CN_ANALIZER_2_PHONE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_2_PHONE.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_2_ADDRESS_FROM.Name, App._T_Options.CN_ANALIZER_2_ADDRESS_FROM.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_2_ADDRESS_FROM.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_2_ADDRESS_TO.Name, App._T_Options.CN_ANALIZER_2_ADDRESS_TO.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_2_ADDRESS_TO.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_2_PAY_SUM.Name, App._T_Options.CN_ANALIZER_2_PAY_SUM.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_2_PAY_SUM.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_2_PAY_SUM.ToolTipText;
                        dgv.Columns[i].Tag = typeof(float);
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_2_PAY_SUM_ORIG.Name, App._T_Options.CN_ANALIZER_2_PAY_SUM_ORIG.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_2_PAY_SUM_ORIG.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_2_PAY_SUM_ORIG.ToolTipText;
                        dgv.Columns[i].Tag = typeof(float);
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_2_DISTANCE.Name, App._T_Options.CN_ANALIZER_2_DISTANCE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_2_DISTANCE.Width;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_2_IS_TRANSFER_FROM.Name, App._T_Options.CN_ANALIZER_2_IS_TRANSFER_FROM.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_2_IS_TRANSFER_FROM.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_2_IS_TRANSFER_FROM.ToolTipText;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_2_IS_TRANSFER_TO.Name, App._T_Options.CN_ANALIZER_2_IS_TRANSFER_TO.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_2_IS_TRANSFER_TO.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_2_IS_TRANSFER_TO.ToolTipText;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_2_IS_INTER_CITY.Name, App._T_Options.CN_ANALIZER_2_IS_INTER_CITY.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_2_IS_INTER_CITY.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_2_IS_INTER_CITY.ToolTipText;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_2_ORDER_DATE.Name, App._T_Options.CN_ANALIZER_2_ORDER_DATE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_2_ORDER_DATE.Width;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].Tag = typeof(DateTime);
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_2_ORDER_TIME.Name, App._T_Options.CN_ANALIZER_2_ORDER_TIME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_2_ORDER_TIME.Width;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].Tag = typeof(DateTime);
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_2_DRIVER_ARRIVE_DATE.Name, App._T_Options.CN_ANALIZER_2_DRIVER_ARRIVE_DATE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_2_DRIVER_ARRIVE_DATE.Width;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].Tag = typeof(DateTime);
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_2_BEGIN_DT.Name, App._T_Options.CN_ANALIZER_2_BEGIN_DT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_2_BEGIN_DT.Width;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].Tag = typeof(DateTime);
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_2_EXECUTE_DATE.Name, App._T_Options.CN_ANALIZER_2_EXECUTE_DATE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_2_EXECUTE_DATE.Width;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].Tag = typeof(DateTime);
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_2_END_DT.Name, App._T_Options.CN_ANALIZER_2_END_DT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_2_END_DT.Width;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].Tag = typeof(DateTime);
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_2_DOWN_TIME.Name, App._T_Options.CN_ANALIZER_2_DOWN_TIME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_2_DOWN_TIME.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_2_DOWN_TIME.ToolTipText;
                        dgv.Columns[i].Tag = typeof(TimeSpan);
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_2_DOWN_TIME_DURING_THE_WAY.Name, App._T_Options.CN_ANALIZER_2_DOWN_TIME_DURING_THE_WAY.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_2_DOWN_TIME_DURING_THE_WAY.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_2_DOWN_TIME_DURING_THE_WAY.ToolTipText;
                        dgv.Columns[i].Tag = typeof(TimeSpan);
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_2_TOTAL_TIME.Name, App._T_Options.CN_ANALIZER_2_TOTAL_TIME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_2_TOTAL_TIME.Width;
                        dgv.Columns[i].Tag = typeof(TimeSpan);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        break;

                    case _ET_AnalizerMode.OrgSellOrderCount:

                        dgv = dGV_OrgSellOrderCount;
                        dgv.Columns.Clear();


                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_3_SERVICE.Name, App._T_Options.CN_ANALIZER_3_SERVICE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_3_SERVICE.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_3_SERVICE.ToolTipText;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Resizable = DataGridViewTriState.False;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_3_ORGANIZATION_CALLSIGN.Name, App._T_Options.CN_ANALIZER_3_ORGANIZATION_CALLSIGN.Name);
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].Visible = false;
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_3_ORGANIZATION_CALLSIGN.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_3_ORGANIZATION_NAME.Name, App._T_Options.CN_ANALIZER_3_ORGANIZATION_NAME.Name);
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_3_ORGANIZATION_NAME.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_7_ORGANIZATION_CITY.Name, App._T_Options.CN_ANALIZER_7_ORGANIZATION_CITY.Name);
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_7_ORGANIZATION_CITY.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_3_TOTAL_QUANT.Name, App._T_Options.CN_ANALIZER_3_TOTAL_QUANT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_3_TOTAL_QUANT.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                        break;

                    case _ET_AnalizerMode.OrgBuyOrderCount:
                        dgv = dGV_OrgBuyOrderCount;
                        dgv.Columns.Clear();

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_7_SERVICE.Name, App._T_Options.CN_ANALIZER_7_SERVICE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_7_SERVICE.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_7_SERVICE.ToolTipText;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Resizable = DataGridViewTriState.False;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_7_ORGANIZATION_CALLSIGN.Name, App._T_Options.CN_ANALIZER_7_ORGANIZATION_CALLSIGN.Name);
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].Visible = false;
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_7_ORGANIZATION_CALLSIGN.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_7_ORGANIZATION_NAME.Name, App._T_Options.CN_ANALIZER_7_ORGANIZATION_NAME.Name);
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_7_ORGANIZATION_NAME.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_7_ORGANIZATION_CITY.Name, App._T_Options.CN_ANALIZER_7_ORGANIZATION_CITY.Name);
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_7_ORGANIZATION_CITY.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_7_ORDER_COUNT.Name, App._T_Options.CN_ANALIZER_7_ORDER_COUNT.Name);
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_7_ORDER_COUNT.ToolTipText;
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_7_ORDER_COUNT.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_7_UNSET_DRIVER_COUNT.Name, App._T_Options.CN_ANALIZER_7_UNSET_DRIVER_COUNT.Name);
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_7_UNSET_DRIVER_COUNT.ToolTipText;
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_7_UNSET_DRIVER_COUNT.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_7_CANCEL_ORDER_COUNT.Name, App._T_Options.CN_ANALIZER_7_CANCEL_ORDER_COUNT.Name);
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_7_CANCEL_ORDER_COUNT.ToolTipText;
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_7_CANCEL_ORDER_COUNT.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                        // по умолчанию сортируем по позывному организации
                        dgv.Sort(dgv.Columns[App._T_Options.CN_ANALIZER_7_ORGANIZATION_CALLSIGN.Name], ListSortDirection.Ascending);
                        dgv.SortedColumn.HeaderCell.SortGlyphDirection = dgv.SortOrder;

                        break;

                    case _ET_AnalizerMode.OrgSellOrder:

                        dgv = dGV_OrgSellOrder;
                        dgv.Columns.Clear();


                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_8_SERVICE.Name, App._T_Options.CN_ANALIZER_8_SERVICE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_8_SERVICE.Width;
                        dgv.Columns[i].Resizable = DataGridViewTriState.False;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;


                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_8_ORGANIZATION_NAME.Name, App._T_Options.CN_ANALIZER_8_ORGANIZATION_NAME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_8_ORGANIZATION_NAME.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_8_ORGANIZATION_CALLSIGN.Name, App._T_Options.CN_ANALIZER_8_ORGANIZATION_CALLSIGN.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_8_ORGANIZATION_CALLSIGN.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_8_PHONE.Name, App._T_Options.CN_ANALIZER_8_PHONE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_8_PHONE.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_8_ORDER_TIME.Name, App._T_Options.CN_ANALIZER_8_ORDER_TIME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_8_ORDER_TIME.Width;
                        dgv.Columns[i].Tag = typeof(DateTime);
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_8_CLOSE_DT.Name, App._T_Options.CN_ANALIZER_8_CLOSE_DT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_8_CLOSE_DT.Width;
                        dgv.Columns[i].Tag = typeof(DateTime);
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_8_ADDRESS_FROM.Name, App._T_Options.CN_ANALIZER_8_ADDRESS_FROM.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_8_ADDRESS_FROM.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_8_ADDRESS_TO.Name, App._T_Options.CN_ANALIZER_8_ADDRESS_TO.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_8_ADDRESS_TO.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_8_ORDER_INFO.Name, App._T_Options.CN_ANALIZER_8_ORDER_INFO.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_8_ORDER_INFO.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;


                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_8_ORDER_PAY_SUM.Name, App._T_Options.CN_ANALIZER_8_ORDER_PAY_SUM.Name);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_8_ORDER_PAY_SUM.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_8_ORDER_PAY_SUM.ToolTipText;
                        dgv.Columns[i].Tag = typeof(decimal);
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        dgv.Sort(dgv.Columns[App._T_Options.CN_ANALIZER_8_ORDER_TIME.Name], ListSortDirection.Ascending);
                        dgv.SortedColumn.HeaderCell.SortGlyphDirection = dgv.SortOrder;

                        break;

                    case _ET_AnalizerMode.DispatcherAction:

                        dgv = dGV_DispatcherAction;
                        dGV_DispatcherAction.Columns.Clear();

                        i = dGV_DispatcherAction.Columns.Add(App._T_Options.CN_ANALIZER_5_STAFF_NAME.Name, App._T_Options.CN_ANALIZER_5_STAFF_NAME.Name);
                        dGV_DispatcherAction.Columns[i].Width = App._T_Options.CN_ANALIZER_5_STAFF_NAME.Width;
                        dGV_DispatcherAction.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;


                        i = dGV_DispatcherAction.Columns.Add(App._T_Options.CN_ANALIZER_5_TOTAL_ACTION_COUNT.Name, App._T_Options.CN_ANALIZER_5_TOTAL_ACTION_COUNT.Name);
                        dGV_DispatcherAction.Columns[i].Width = App._T_Options.CN_ANALIZER_5_TOTAL_ACTION_COUNT.Width;
                        dGV_DispatcherAction.Columns[i].Frozen = true;
                        dGV_DispatcherAction.Columns[i].Tag = typeof(int);
                        dGV_DispatcherAction.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        break;

                    case _ET_AnalizerMode.CallStat:

                        dgv = dGV_CallStat;
                        dgv.Columns.Clear();

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_25_OFFICE_CALL_NAME.Name, App._T_Options.CN_ANALIZER_25_OFFICE_CALL_NAME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_25_OFFICE_CALL_NAME.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_25_OFFICE_CALL_PRIORITY.Name, App._T_Options.CN_ANALIZER_25_OFFICE_CALL_PRIORITY.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_25_OFFICE_CALL_PRIORITY.Width;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_14_PHONE_NUMBER.Name, App._T_Options.CN_ANALIZER_14_PHONE_NUMBER.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_14_PHONE_NUMBER.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_ORDERS_TAKEN.Name, App._T_Options.CN_ANALIZER_ORDERS_TAKEN.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_ORDERS_TAKEN.Width;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_CONVERSION_PERCENT.Name, App._T_Options.CN_ANALIZER_CONVERSION_PERCENT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_CONVERSION_PERCENT.Width;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_25_TOTAL_CALLS.Name, App._T_Options.CN_ANALIZER_25_TOTAL_CALLS.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_25_TOTAL_CALLS.Width;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_ACCEPTED.Name, App._T_Options.CN_ANALIZER_ACCEPTED.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_ACCEPTED.Width;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_ACCEPTED_PERCENT.Name, App._T_Options.CN_ANALIZER_ACCEPTED_PERCENT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_ACCEPTED_PERCENT.Width;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_MISSED.Name, App._T_Options.CN_ANALIZER_MISSED.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_MISSED.Width;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_MISSED_PERCENT.Name, App._T_Options.CN_ANALIZER_MISSED_PERCENT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_MISSED_PERCENT.Width;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_CANCELED.Name, App._T_Options.CN_ANALIZER_CANCELED.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_CANCELED.Width;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_CANCELED_PERCENT.Name, App._T_Options.CN_ANALIZER_CANCELED_PERCENT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_CANCELED_PERCENT.Width;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_BUSY.Name, App._T_Options.CN_ANALIZER_BUSY.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_BUSY.Width;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_BUSY_PERCENT.Name, App._T_Options.CN_ANALIZER_BUSY_PERCENT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_BUSY_PERCENT.Width;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_TECH_ERROR.Name, App._T_Options.CN_ANALIZER_TECH_ERROR.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_TECH_ERROR.Width;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_TECH_ERROR_PERCENT.Name, App._T_Options.CN_ANALIZER_TECH_ERROR_PERCENT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_TECH_ERROR_PERCENT.Width;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;

                        dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

                        break;

                    case _ET_AnalizerMode.StaffPaying:

                        dgv = dGV_StaffPaying;
                        dgv.Columns.Clear();

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_26_STAFF_NAME.Name, App._T_Options.CN_ANALIZER_26_STAFF_NAME.Name);
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_26_STAFF_NAME.ToolTipText;
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_26_STAFF_NAME.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;


                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_26_PAY_SUM.Name, App._T_Options.CN_ANALIZER_26_PAY_SUM.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_26_PAY_SUM.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_26_PAY_SUM.ToolTipText;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].Tag = typeof(decimal);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;


                        dgv.Sort(dgv.Columns[App._T_Options.CN_ANALIZER_26_STAFF_NAME.Name], ListSortDirection.Ascending);
                        dgv.SortedColumn.HeaderCell.SortGlyphDirection = dgv.SortOrder;

                        break;

                    case _ET_AnalizerMode.OrgBuyOrder:
                        dgv = dGV_OrgBuyOrder;
                        dgv.Columns.Clear();

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_10_SERVICE.Name, App._T_Options.CN_ANALIZER_10_SERVICE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_10_SERVICE.Width;
                        dgv.Columns[i].Resizable = DataGridViewTriState.False;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;


                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_10_ORGANIZATION_NAME.Name, App._T_Options.CN_ANALIZER_10_ORGANIZATION_NAME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_10_ORGANIZATION_NAME.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;


                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_10_ORGANIZATION_CALLSIGN.Name, App._T_Options.CN_ANALIZER_10_ORGANIZATION_CALLSIGN.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_10_ORGANIZATION_CALLSIGN.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_10_PHONE.Name, App._T_Options.CN_ANALIZER_10_PHONE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_10_PHONE.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_10_ORDER_TIME.Name, App._T_Options.CN_ANALIZER_10_ORDER_TIME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_10_ORDER_TIME.Width;
                        dgv.Columns[i].Tag = typeof(DateTime);
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_10_CLOSE_DT.Name, App._T_Options.CN_ANALIZER_10_CLOSE_DT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_10_CLOSE_DT.Width;
                        dgv.Columns[i].Tag = typeof(DateTime);
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_10_ADDRESS_FROM.Name, App._T_Options.CN_ANALIZER_10_ADDRESS_FROM.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_10_ADDRESS_FROM.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_10_ADDRESS_TO.Name, App._T_Options.CN_ANALIZER_10_ADDRESS_TO.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_10_ADDRESS_TO.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_10_ORDER_INFO.Name, App._T_Options.CN_ANALIZER_10_ORDER_INFO.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_10_ORDER_INFO.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        dgv.Sort(dgv.Columns[App._T_Options.CN_ANALIZER_10_ORDER_TIME.Name], ListSortDirection.Ascending);
                        dgv.SortedColumn.HeaderCell.SortGlyphDirection = dgv.SortOrder;

                        break;

                    case _ET_AnalizerMode.OrgBuyUnsetDriver:
                        dgv = dGV_OrgBuyUnsetDriver;

                        dgv.Columns.Clear();

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_15_SERVICE.Name, App._T_Options.CN_ANALIZER_15_SERVICE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_15_SERVICE.Width;
                        dgv.Columns[i].Resizable = DataGridViewTriState.False;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_15_ORGANIZATION_NAME.Name, App._T_Options.CN_ANALIZER_15_ORGANIZATION_NAME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_15_ORGANIZATION_NAME.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_15_ORGANIZATION_CALLSIGN.Name, App._T_Options.CN_ANALIZER_15_ORGANIZATION_CALLSIGN.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_15_ORGANIZATION_CALLSIGN.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_15_PHONE.Name, App._T_Options.CN_ANALIZER_15_PHONE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_15_PHONE.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_15_ORDER_TIME.Name, App._T_Options.CN_ANALIZER_15_ORDER_TIME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_15_ORDER_TIME.Width;
                        dgv.Columns[i].Tag = typeof(DateTime);
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_15_UNSET_DRIVER_DT.Name, App._T_Options.CN_ANALIZER_15_UNSET_DRIVER_DT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_15_UNSET_DRIVER_DT.Width;
                        dgv.Columns[i].Tag = typeof(DateTime);
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_15_UNSET_DRIVER_TYPE.Name, App._T_Options.CN_ANALIZER_15_UNSET_DRIVER_TYPE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_15_UNSET_DRIVER_TYPE.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_15_UNSET_DRIVER_DESCRIPTION.Name, App._T_Options.CN_ANALIZER_15_UNSET_DRIVER_DESCRIPTION.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_15_UNSET_DRIVER_DESCRIPTION.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_15_STATUS.Name, App._T_Options.CN_ANALIZER_15_STATUS.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_15_STATUS.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_15_LAST_CHANGE_STATUS_DT.Name, App._T_Options.CN_ANALIZER_15_LAST_CHANGE_STATUS_DT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_15_LAST_CHANGE_STATUS_DT.Width;
                        dgv.Columns[i].Tag = typeof(DateTime);
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_15_ADDRESS_FROM.Name, App._T_Options.CN_ANALIZER_15_ADDRESS_FROM.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_15_ADDRESS_FROM.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_15_ADDRESS_TO.Name, App._T_Options.CN_ANALIZER_15_ADDRESS_TO.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_15_ADDRESS_TO.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_15_ORDER_INFO.Name, App._T_Options.CN_ANALIZER_15_ORDER_INFO.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_15_ORDER_INFO.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_15_OFFICE_SHORT_NAME.Name, App._T_Options.CN_ANALIZER_15_OFFICE_SHORT_NAME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_15_OFFICE_SHORT_NAME.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_15_CALLSIGN_NAME.Name, App._T_Options.CN_ANALIZER_15_CALLSIGN_NAME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_15_CALLSIGN_NAME.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        dgv.Sort(dgv.Columns[App._T_Options.CN_ANALIZER_15_ORDER_TIME.Name], ListSortDirection.Ascending);
                        dgv.SortedColumn.HeaderCell.SortGlyphDirection = dgv.SortOrder;

                        break;

                    case _ET_AnalizerMode.OrgBuyCancelOrder:
                        dgv = dGV_OrgBuyCancelOrder;
                        dgv.Columns.Clear();

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_16_SERVICE.Name, App._T_Options.CN_ANALIZER_16_SERVICE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_16_SERVICE.Width;
                        dgv.Columns[i].Resizable = DataGridViewTriState.False;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_16_ORGANIZATION_NAME.Name, App._T_Options.CN_ANALIZER_16_ORGANIZATION_NAME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_16_ORGANIZATION_NAME.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_16_ORGANIZATION_CALLSIGN.Name, App._T_Options.CN_ANALIZER_16_ORGANIZATION_CALLSIGN.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_16_ORGANIZATION_CALLSIGN.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_16_PHONE.Name, App._T_Options.CN_ANALIZER_16_PHONE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_16_PHONE.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_16_ORDER_TIME.Name, App._T_Options.CN_ANALIZER_16_ORDER_TIME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_16_ORDER_TIME.Width;
                        dgv.Columns[i].Tag = typeof(DateTime);
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_16_CANCEL_DT.Name, App._T_Options.CN_ANALIZER_16_CANCEL_DT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_16_CANCEL_DT.Width;
                        dgv.Columns[i].Tag = typeof(DateTime);
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_16_CANCEL_TYPE.Name, App._T_Options.CN_ANALIZER_16_CANCEL_TYPE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_16_CANCEL_TYPE.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_16_CANCEL_DESCRIPTION.Name, App._T_Options.CN_ANALIZER_16_CANCEL_DESCRIPTION.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_16_CANCEL_DESCRIPTION.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_16_ADDRESS_FROM.Name, App._T_Options.CN_ANALIZER_16_ADDRESS_FROM.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_16_ADDRESS_FROM.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_16_ADDRESS_TO.Name, App._T_Options.CN_ANALIZER_16_ADDRESS_TO.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_16_ADDRESS_TO.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_16_ORDER_INFO.Name, App._T_Options.CN_ANALIZER_16_ORDER_INFO.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_16_ORDER_INFO.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        dgv.Sort(dgv.Columns[App._T_Options.CN_ANALIZER_16_ORDER_TIME.Name], ListSortDirection.Ascending);
                        dgv.SortedColumn.HeaderCell.SortGlyphDirection = dgv.SortOrder;

                        break;

                    case _ET_AnalizerMode.DriverBarterOrderCount:
                    {
                        dgv = dGV_DriverBarterOrderCount;
                        dgv.Columns.Clear();

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_11_OFFICE_SHORT_NAME.Name, App._T_Options.CN_ANALIZER_11_OFFICE_SHORT_NAME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_11_OFFICE_SHORT_NAME.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_11_CALLSIGN_NAME.Name, App._T_Options.CN_ANALIZER_11_CALLSIGN_NAME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_11_CALLSIGN_NAME.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_11_DRIVER_NAME.Name, App._T_Options.CN_ANALIZER_11_DRIVER_NAME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_11_DRIVER_NAME.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_11_DISTANCE.Name, App._T_Options.CN_ANALIZER_11_DISTANCE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_11_DISTANCE.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].Tag = typeof(decimal);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_11_PAY_SUM.Name, App._T_Options.CN_ANALIZER_11_PAY_SUM.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_11_PAY_SUM.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].Tag = typeof(double);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_11_TOTAL_QUANT.Name, App._T_Options.CN_ANALIZER_11_TOTAL_QUANT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_11_TOTAL_QUANT.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_11_TOTAL_TIME.Name, App._T_Options.CN_ANALIZER_11_TOTAL_TIME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_11_TOTAL_TIME.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].Tag = typeof(TimeSpan);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        dtpEnd = dtpEnd.AddMilliseconds(-1);
                        dtpEnd = Convert.ToDateTime(dtpEnd.ToShortDateString());
                        dtpEnd = dtpEnd.AddHours(dtpBegin.Hour);
                        dtpEnd = dtpEnd.AddMinutes(dtpBegin.Minute);
                        dtpEnd = dtpEnd.AddSeconds(dtpBegin.Second);
                        dtpEnd = dtpEnd.AddMilliseconds(dtpBegin.Millisecond);
                        TimeSpan dif = dtpEnd.Subtract(dtpBegin);

                        for (int j = 0; j <= dif.Days + 1; j++)
                        {
                            DateTime dt = dtpBegin.AddDays(j);

                            i = dgv.Columns.Add(dt.ToShortDateString(), dt.ToShortDateString());
                            dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_11_TOTAL_TIME.Width;
                            dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                            dgv.Columns[i].Tag = typeof(TimeSpan);

                            Color defColor = dgv.Columns[i].DefaultCellStyle.BackColor;
                            dgv.Columns[i].DefaultCellStyle.BackColor = GetColorByDayOfWeek(dt.DayOfWeek, defColor);
                            dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        }

                        break;
                    }

                    case _ET_AnalizerMode.DriverBarterOrder:

                        dgv = dGV_DriverBarterOrder;
                        dgv.Columns.Clear();

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_12_ORDER_TIME.Name, App._T_Options.CN_ANALIZER_12_ORDER_TIME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_12_ORDER_TIME.Width;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].Tag = typeof(DateTime);
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_12_BEGIN_TIME.Name, App._T_Options.CN_ANALIZER_12_BEGIN_TIME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_12_BEGIN_TIME.Width;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].Tag = typeof(DateTime);
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_12_END_TIME.Name, App._T_Options.CN_ANALIZER_12_END_TIME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_12_END_TIME.Width;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].Tag = typeof(DateTime);
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_12_TOTAL_TIME.Name, App._T_Options.CN_ANALIZER_12_TOTAL_TIME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_12_TOTAL_TIME.Width;
                        dgv.Columns[i].Tag = typeof(TimeSpan);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_12_PAY_SUM.Name, App._T_Options.CN_ANALIZER_12_PAY_SUM.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_12_PAY_SUM.Width;
                        dgv.Columns[i].Tag = typeof(double);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_12_DISTANCE.Name, App._T_Options.CN_ANALIZER_12_DISTANCE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_12_DISTANCE.Width;
                        dgv.Columns[i].Tag = typeof(decimal);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_12_DOWN_TIME.Name, App._T_Options.CN_ANALIZER_12_DOWN_TIME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_12_DOWN_TIME.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_12_DOWN_TIME.ToolTipText;
                        dgv.Columns[i].Tag = typeof(TimeSpan);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_12_DOWN_TIME_DURING_THE_WAY.Name, App._T_Options.CN_ANALIZER_12_DOWN_TIME_DURING_THE_WAY.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_12_DOWN_TIME_DURING_THE_WAY.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_12_DOWN_TIME_DURING_THE_WAY.ToolTipText;
                        dgv.Columns[i].Tag = typeof(TimeSpan);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_12_ADDRESS_FROM.Name, App._T_Options.CN_ANALIZER_12_ADDRESS_FROM.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_12_ADDRESS_FROM.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_12_ADDRESS_TO.Name, App._T_Options.CN_ANALIZER_12_ADDRESS_TO.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_12_ADDRESS_TO.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_12_PHONE_NUMBER.Name, App._T_Options.CN_ANALIZER_12_PHONE_NUMBER.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_12_PHONE_NUMBER.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_12_CONTRACTOR_NAME.Name, App._T_Options.CN_ANALIZER_12_CONTRACTOR_NAME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_12_CONTRACTOR_NAME.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_12_CLIENT_NAME.Name, App._T_Options.CN_ANALIZER_12_CLIENT_NAME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_12_CLIENT_NAME.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_12_CALLSIGN_NAME.Name, App._T_Options.CN_ANALIZER_12_CALLSIGN_NAME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_12_CALLSIGN_NAME.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_12_DRIVER_NAME.Name, App._T_Options.CN_ANALIZER_12_DRIVER_NAME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_12_DRIVER_NAME.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        break;

                    case _ET_AnalizerMode.ContractorOrderCount:

                        dgv = dGV_ContractorOrderCount;
                        dgv.Columns.Clear();

                        i = dgv.Columns.Add("IDContragent", App._T_Options.CN_ANALIZER_13_CONTRACTOR_NAME.Name);
                        dgv.Columns[i].Width = 100;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Visible = false;

                        i = dgv.Columns.Add("PayType", App._T_Options.CN_ANALIZER_13_CONTRACTOR_PAY_TYPE.Name);
                        dgv.Columns[i].Width = 100;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Visible = false;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_13_CONTRACTOR_NAME.Name, App._T_Options.CN_ANALIZER_13_CONTRACTOR_NAME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_13_CONTRACTOR_NAME.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_13_CONTRACTOR_PAY_TYPE.Name, App._T_Options.CN_ANALIZER_13_CONTRACTOR_PAY_TYPE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_13_CONTRACTOR_PAY_TYPE.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_13_DISTANCE.Name, App._T_Options.CN_ANALIZER_13_DISTANCE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_13_DISTANCE.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].Tag = typeof(decimal);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_13_PAY_SUM.Name, App._T_Options.CN_ANALIZER_13_PAY_SUM.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_13_PAY_SUM.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].Tag = typeof(double);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_13_DRIVER_SUM.Name, App._T_Options.CN_ANALIZER_13_DRIVER_SUM.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_13_DRIVER_SUM.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_13_DRIVER_SUM.ToolTipText;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].Tag = typeof(double);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_13_INCOME_SUM.Name, App._T_Options.CN_ANALIZER_13_INCOME_SUM.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_13_INCOME_SUM.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_13_INCOME_SUM.ToolTipText;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].Tag = typeof(double);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_13_TOTAL_QUANT.Name, App._T_Options.CN_ANALIZER_13_TOTAL_QUANT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_13_TOTAL_QUANT.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_13_TOTAL_TIME.Name, App._T_Options.CN_ANALIZER_13_TOTAL_TIME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_13_TOTAL_TIME.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].Tag = typeof(TimeSpan);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_13_TOTAL_TIME_ROUND.Name, App._T_Options.CN_ANALIZER_13_TOTAL_TIME_ROUND.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_13_TOTAL_TIME_ROUND.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].Tag = typeof(TimeSpan);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        break;

                    case _ET_AnalizerMode.ContractorOrder:

                        dgv = dGV_ContractorOrder;
                        dgv.Columns.Clear();

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_14_ID_SERVICE.Name, App._T_Options.CN_ANALIZER_14_ID_SERVICE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_14_ID_SERVICE.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_14_ID_SERVICE.ToolTipText;
                        dgv.Columns[i].Resizable = DataGridViewTriState.False;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_14_ORGANIZATION_BUYER.Name, App._T_Options.CN_ANALIZER_14_ORGANIZATION_BUYER.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_14_ORGANIZATION_BUYER.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_14_OFFICE_SHORT_NAME.Name, App._T_Options.CN_ANALIZER_14_OFFICE_SHORT_NAME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_14_OFFICE_SHORT_NAME.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_14_CALLSIGN_NAME.Name, App._T_Options.CN_ANALIZER_14_CALLSIGN_NAME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_14_CALLSIGN_NAME.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_14_DRIVER_NAME.Name, App._T_Options.CN_ANALIZER_14_DRIVER_NAME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_14_DRIVER_NAME.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_14_ORDER_TIME.Name, App._T_Options.CN_ANALIZER_14_ORDER_TIME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_14_ORDER_TIME.Width;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].Tag = typeof(DateTime);
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_14_BEGIN_TIME.Name, App._T_Options.CN_ANALIZER_14_BEGIN_TIME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_14_BEGIN_TIME.Width;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].Tag = typeof(DateTime);
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_14_END_TIME.Name, App._T_Options.CN_ANALIZER_14_END_TIME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_14_END_TIME.Width;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].Tag = typeof(DateTime);
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_14_TOTAL_TIME.Name, App._T_Options.CN_ANALIZER_14_TOTAL_TIME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_14_TOTAL_TIME.Width;
                        dgv.Columns[i].Tag = typeof(TimeSpan);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_14_TOTAL_TIME_ROUND.Name, App._T_Options.CN_ANALIZER_14_TOTAL_TIME_ROUND.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_14_TOTAL_TIME_ROUND.Width;
                        dgv.Columns[i].Tag = typeof(TimeSpan);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_14_DISTANCE.Name, App._T_Options.CN_ANALIZER_14_DISTANCE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_14_DISTANCE.Width;
                        dgv.Columns[i].Tag = typeof(decimal);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_14_DOWN_TIME.Name, App._T_Options.CN_ANALIZER_14_DOWN_TIME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_14_DOWN_TIME.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_14_DOWN_TIME.ToolTipText;
                        dgv.Columns[i].Tag = typeof(TimeSpan);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_14_DOWN_TIME_DURING_THE_WAY.Name, App._T_Options.CN_ANALIZER_14_DOWN_TIME_DURING_THE_WAY.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_14_DOWN_TIME_DURING_THE_WAY.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_14_DOWN_TIME_DURING_THE_WAY.ToolTipText;
                        dgv.Columns[i].Tag = typeof(TimeSpan);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_14_PAY_SUM.Name, App._T_Options.CN_ANALIZER_14_PAY_SUM.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_14_PAY_SUM.Width;
                        dgv.Columns[i].Tag = typeof(double);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_14_DRIVER_SUM.Name, App._T_Options.CN_ANALIZER_14_DRIVER_SUM.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_14_DRIVER_SUM.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_14_DRIVER_SUM.ToolTipText;
                        dgv.Columns[i].Tag = typeof(double);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_14_INCOME_SUM.Name, App._T_Options.CN_ANALIZER_14_INCOME_SUM.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_14_INCOME_SUM.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_14_INCOME_SUM.ToolTipText;
                        dgv.Columns[i].Tag = typeof(double);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_14_ADDRESS_FROM.Name, App._T_Options.CN_ANALIZER_14_ADDRESS_FROM.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_14_ADDRESS_FROM.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_14_ADDRESS_TO.Name, App._T_Options.CN_ANALIZER_14_ADDRESS_TO.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_14_ADDRESS_TO.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_14_PHONE_NUMBER.Name, App._T_Options.CN_ANALIZER_14_PHONE_NUMBER.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_14_PHONE_NUMBER.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_14_CONTRACTOR_NAME.Name, App._T_Options.CN_ANALIZER_14_CONTRACTOR_NAME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_14_CONTRACTOR_NAME.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_14_CLIENT_NAME.Name, App._T_Options.CN_ANALIZER_14_CLIENT_NAME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_14_CLIENT_NAME.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_14_CONTRACTOR_PAY_TYPE.Name, App._T_Options.CN_ANALIZER_14_CONTRACTOR_PAY_TYPE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_14_CONTRACTOR_PAY_TYPE.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_14_HOUR_COST.Name, App._T_Options.CN_ANALIZER_14_HOUR_COST.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_14_HOUR_COST.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_14_HOUR_COST.ToolTipText;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_14_KM_COST.Name, App._T_Options.CN_ANALIZER_14_KM_COST.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_14_KM_COST.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_14_KM_COST.ToolTipText;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_14_MINUTE_IN_DOWN_COST.Name, App._T_Options.CN_ANALIZER_14_MINUTE_IN_DOWN_COST.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_14_MINUTE_IN_DOWN_COST.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_14_MINUTE_IN_DOWN_COST.ToolTipText;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_14_PASSENGER_NAME.Name, App._T_Options.CN_ANALIZER_14_PASSENGER_NAME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_14_PASSENGER_NAME.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_14_PASSENGER_NAME.ToolTipText;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_14_CAR_MODEL.Name, App._T_Options.CN_ANALIZER_14_CAR_MODEL.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_14_CAR_MODEL.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_14_CAR_MODEL.ToolTipText;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_14_REGNUM.Name, App._T_Options.CN_ANALIZER_14_REGNUM.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_14_REGNUM.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_14_REGNUM.ToolTipText;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_14_CAR_CLASS.Name, App._T_Options.CN_ANALIZER_14_CAR_CLASS.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_14_CAR_CLASS.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_14_CAR_CLASS.ToolTipText;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_14_ORDER_INFO.Name, App._T_Options.CN_ANALIZER_14_ORDER_INFO.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_14_ORDER_INFO.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_14_ORDER_INFO.ToolTipText;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        break;

                    case _ET_AnalizerMode.OrgMultiCashPayStaff:
                    {
                        dgv = dGV_OrgMultiCashPayStaff;
                        dgv.Columns.Clear();

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_21_ID_ACCOUNT.Name, App._T_Options.CN_ANALIZER_21_ID_ACCOUNT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_21_ID_ACCOUNT.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_21_ID_ACCOUNT.ToolTipText;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_21_OFFICE_NAME.Name, App._T_Options.CN_ANALIZER_21_OFFICE_NAME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_21_OFFICE_NAME.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_21_OFFICE_NAME.ToolTipText;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_21_CALLSIGN_NAME.Name, App._T_Options.CN_ANALIZER_21_CALLSIGN_NAME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_21_CALLSIGN_NAME.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_21_CALLSIGN_NAME.ToolTipText;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_21_CLIENT_NAME.Name, App._T_Options.CN_ANALIZER_21_CLIENT_NAME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_21_CLIENT_NAME.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_21_CLIENT_NAME.ToolTipText;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_21_COUNT.Name, App._T_Options.CN_ANALIZER_21_COUNT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_21_COUNT.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_21_COUNT.ToolTipText;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_21_DRIVER_SUM.Name, App._T_Options.CN_ANALIZER_21_DRIVER_SUM.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_21_DRIVER_SUM.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_21_DRIVER_SUM.ToolTipText;
                        dgv.Columns[i].Tag = typeof(double);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        dgv.Sort(dgv.Columns[App._T_Options.CN_ANALIZER_21_CLIENT_NAME.Name], ListSortDirection.Ascending);
                        dgv.SortedColumn.HeaderCell.SortGlyphDirection = dgv.SortOrder;

                        dtpEnd = dtpEnd.AddMilliseconds(-1);
                        dtpEnd = Convert.ToDateTime(dtpEnd.ToShortDateString());
                        dtpEnd = dtpEnd.AddHours(dtpBegin.Hour);
                        dtpEnd = dtpEnd.AddMinutes(dtpBegin.Minute);
                        dtpEnd = dtpEnd.AddSeconds(dtpBegin.Second);
                        dtpEnd = dtpEnd.AddMilliseconds(dtpBegin.Millisecond);
                        TimeSpan dif = dtpEnd.Subtract(dtpBegin);

                        for (int j = 0; j <= dif.Days + 1; j++)
                        {
                            DateTime dt = dtpBegin.AddDays(j);

                            i = dgv.Columns.Add(dt.ToShortDateString(), dt.ToShortDateString());
                            dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_21_DRIVER_SUM.Width;
                            dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                            dgv.Columns[i].Tag = typeof(double);

                            Color defColor = dgv.Columns[i].DefaultCellStyle.BackColor;
                            dgv.Columns[i].DefaultCellStyle.BackColor = GetColorByDayOfWeek(dt.DayOfWeek, defColor);
                            dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        }

                        break;
                    }

                    case _ET_AnalizerMode.OrgMultiCashPay:
                        dgv = dGV_OrgMultiCashPay;
                        dgv.Columns.Clear();

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_22_PROCESS_DT.Name, App._T_Options.CN_ANALIZER_22_PROCESS_DT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_22_PROCESS_DT.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_22_PROCESS_DT.ToolTipText;
                        dgv.Columns[i].Tag = typeof(DateTime);
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_22_PAY_DT.Name, App._T_Options.CN_ANALIZER_22_PAY_DT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_22_PAY_DT.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_22_PAY_DT.ToolTipText;
                        dgv.Columns[i].Tag = typeof(DateTime);
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_22_MULTICASH_ORG_NAME.Name, App._T_Options.CN_ANALIZER_22_MULTICASH_ORG_NAME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_22_MULTICASH_ORG_NAME.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_22_MULTICASH_ORG_NAME.ToolTipText;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_22_NUMCHECK.Name, App._T_Options.CN_ANALIZER_22_NUMCHECK.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_22_NUMCHECK.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_22_NUMCHECK.ToolTipText;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_22_DRIVER_SUM.Name, App._T_Options.CN_ANALIZER_22_DRIVER_SUM.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_22_DRIVER_SUM.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_22_DRIVER_SUM.ToolTipText;
                        dgv.Columns[i].Tag = typeof(double);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_22_MULTICASH_NUMBER.Name, App._T_Options.CN_ANALIZER_22_MULTICASH_NUMBER.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_22_MULTICASH_NUMBER.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_22_MULTICASH_NUMBER.ToolTipText;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_22_MULTICASH_ADDRESS.Name, App._T_Options.CN_ANALIZER_22_MULTICASH_ADDRESS.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_22_MULTICASH_ADDRESS.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_22_MULTICASH_ADDRESS.ToolTipText;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        dgv.Sort(dgv.Columns[App._T_Options.CN_ANALIZER_22_PROCESS_DT.Name], ListSortDirection.Ascending);
                        dgv.SortedColumn.HeaderCell.SortGlyphDirection = dgv.SortOrder;

                        break;

                    case _ET_AnalizerMode.OrderCount:

                        dgv = dGV_OrderCount;
                        dgv.Columns.Clear();

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_23_TRADE_STATUS.Name, App._T_Options.CN_ANALIZER_23_TRADE_STATUS.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_23_TRADE_STATUS.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_23_TRADE_STATUS.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_23_ORDER_SOURCE.Name, App._T_Options.CN_ANALIZER_23_ORDER_SOURCE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_23_ORDER_SOURCE.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_23_ORDER_SOURCE.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_23_PDA_STATUS.Name, App._T_Options.CN_ANALIZER_23_PDA_STATUS.Name);
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_23_PDA_STATUS.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_23_PDA_STATUS.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_23_ORDER_STATUS.Name, App._T_Options.CN_ANALIZER_23_ORDER_STATUS.Name);
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_23_ORDER_STATUS.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_23_ORDER_STATUS.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_23_SERVICE.Name, App._T_Options.CN_ANALIZER_23_SERVICE.Name);
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_23_SERVICE.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_23_SERVICE.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_23_SERVICELEVEL.Name, App._T_Options.CN_ANALIZER_23_SERVICELEVEL.Name);
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_23_SERVICELEVEL.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_23_SERVICELEVEL.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_23_OFFICE_CALL.Name, App._T_Options.CN_ANALIZER_23_OFFICE_CALL.Name);
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_23_OFFICE_CALL.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_23_OFFICE_CALL.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_23_IS_NEW_CLIENT.Name, App._T_Options.CN_ANALIZER_23_IS_NEW_CLIENT.Name);
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_23_IS_NEW_CLIENT.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_23_IS_NEW_CLIENT.ToolTipText;


                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_23_OFFICE.Name, App._T_Options.CN_ANALIZER_23_OFFICE.Name);
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_23_OFFICE.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_23_OFFICE.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_23_CITY.Name, App._T_Options.CN_ANALIZER_23_CITY.Name);
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_23_CITY.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_23_CITY.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_23_COUNT.Name, App._T_Options.CN_ANALIZER_23_COUNT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_23_COUNT.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_23_COUNT.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_23_AVG_COUNT.Name, App._T_Options.CN_ANALIZER_23_AVG_COUNT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_23_AVG_COUNT.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Tag = typeof(Double);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_23_AVG_COUNT.ToolTipText;

                        break;

                    case _ET_AnalizerMode.CanceledOrderCount:

                        dgv = dGV_CanceledOrderCount;
                        dgv.Columns.Clear();

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_29_OFFICE_CALL.Name, App._T_Options.CN_ANALIZER_29_OFFICE_CALL.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_29_OFFICE_CALL.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_29_OFFICE_CALL.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_29_SERVICE.Name, App._T_Options.CN_ANALIZER_29_SERVICE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_29_SERVICE.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_29_SERVICE.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_29_CANCEL_CLASS.Name, App._T_Options.CN_ANALIZER_29_CANCEL_CLASS.Name);
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_29_CANCEL_CLASS.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_29_CANCEL_CLASS.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_29_CANCEL_TYPE.Name, App._T_Options.CN_ANALIZER_29_CANCEL_TYPE.Name);
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_29_CANCEL_TYPE.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_29_CANCEL_TYPE.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_29_COUNT.Name, App._T_Options.CN_ANALIZER_29_COUNT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_29_COUNT.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_29_COUNT.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_29_AVG_COUNT.Name, App._T_Options.CN_ANALIZER_29_AVG_COUNT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_29_AVG_COUNT.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Tag = typeof(double);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_29_AVG_COUNT.ToolTipText;

                        break;

                    case _ET_AnalizerMode.InexPayCount:
                        dgv = dGV_InexPayCount;
                        dgv.Columns.Clear();
                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_24_PAY_COUNT_DB.Name, App._T_Options.CN_ANALIZER_24_PAY_COUNT_DB.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_24_PAY_COUNT_DB.Width;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_24_PAY_COUNT_DB.ToolTipText;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Frozen = true;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_24_PAY_COUNT_CR.Name, App._T_Options.CN_ANALIZER_24_PAY_COUNT_CR.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_24_PAY_COUNT_CR.Width;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_24_PAY_COUNT_CR.ToolTipText;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Frozen = true;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_24_PAY_SUM_DB.Name, App._T_Options.CN_ANALIZER_24_PAY_SUM_DB.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_24_PAY_SUM_DB.Width;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_24_PAY_SUM_DB.ToolTipText;
                        dgv.Columns[i].Tag = typeof(double);
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Frozen = true;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_24_PAY_SUM_CR.Name, App._T_Options.CN_ANALIZER_24_PAY_SUM_CR.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_24_PAY_SUM_CR.Width;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_24_PAY_SUM_CR.ToolTipText;
                        dgv.Columns[i].Tag = typeof(double);
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Frozen = true;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_24_PAY_SUM_CR_DB.Name, App._T_Options.CN_ANALIZER_24_PAY_SUM_CR_DB.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_24_PAY_SUM_CR_DB.Width;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_24_PAY_SUM_CR_DB.ToolTipText;
                        dgv.Columns[i].Tag = typeof(double);
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Frozen = true;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_24_PAY_TYPE.Name, App._T_Options.CN_ANALIZER_24_PAY_TYPE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_24_PAY_TYPE.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_24_PAY_TYPE.ToolTipText;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
                        dgv.Columns[i].Frozen = true;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_24_OFFICE_CALL_NAME.Name, App._T_Options.CN_ANALIZER_24_OFFICE_CALL_NAME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_24_OFFICE_CALL_NAME.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_24_OFFICE_CALL_NAME.ToolTipText;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
                        dgv.Columns[i].Frozen = true;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_24_OFFICE_NAME.Name, App._T_Options.CN_ANALIZER_24_OFFICE_NAME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_24_OFFICE_NAME.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_24_OFFICE_NAME.ToolTipText;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
                        dgv.Columns[i].Frozen = true;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_24_SERVICE_NAME.Name, App._T_Options.CN_ANALIZER_24_SERVICE_NAME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_24_SERVICE_NAME.Width;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_24_SERVICE_NAME.ToolTipText;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
                        dgv.Columns[i].Frozen = true;

                        break;

                    case _ET_AnalizerMode.DriverCar:


                        dGV_DriverCar.Columns.Clear();

                        i = dGV_DriverCar.Columns.Add(App._T_Options.CN_REPORT_DRIVER_CAR_OFFICE_NAME.Name, App._T_Options.CN_REPORT_DRIVER_CAR_OFFICE_NAME.Name);
                        dGV_DriverCar.Columns[i].Width = App._T_Options.CN_REPORT_DRIVER_CAR_OFFICE_NAME.Width;
                        dGV_DriverCar.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dGV_DriverCar.Columns[i].Frozen = true;

                        i = dGV_DriverCar.Columns.Add(App._T_Options.CN_REPORT_DRIVER_CAR_CALLSIGN_NAME.Name, App._T_Options.CN_REPORT_DRIVER_CAR_CALLSIGN_NAME.Name);
                        dGV_DriverCar.Columns[i].Width = App._T_Options.CN_REPORT_DRIVER_CAR_CALLSIGN_NAME.Width;
                        dGV_DriverCar.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dGV_DriverCar.Columns[i].Frozen = true;

                        i = dGV_DriverCar.Columns.Add(App._T_Options.CN_REPORT_DRIVER_CAR_DRIVER_NAME.Name, App._T_Options.CN_REPORT_DRIVER_CAR_DRIVER_NAME.Name);
                        dGV_DriverCar.Columns[i].Width = App._T_Options.CN_REPORT_DRIVER_CAR_DRIVER_NAME.Width;
                        dGV_DriverCar.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dGV_DriverCar.Columns[i].Frozen = true;

                        i = dGV_DriverCar.Columns.Add(App._T_Options.CN_REPORT_DRIVER_CAR_CAR_MODEL_NAME.Name, App._T_Options.CN_REPORT_DRIVER_CAR_CAR_MODEL_NAME.Name);
                        dGV_DriverCar.Columns[i].Width = App._T_Options.CN_REPORT_DRIVER_CAR_CAR_MODEL_NAME.Width;
                        dGV_DriverCar.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dGV_DriverCar.Columns[i].Frozen = true;

                        i = dGV_DriverCar.Columns.Add(App._T_Options.CN_REPORT_DRIVER_CAR_CAR_REGNUM.Name, App._T_Options.CN_REPORT_DRIVER_CAR_CAR_REGNUM.Name);
                        dGV_DriverCar.Columns[i].Width = App._T_Options.CN_REPORT_DRIVER_CAR_CAR_REGNUM.Width;
                        dGV_DriverCar.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dGV_DriverCar.Columns[i].Frozen = true;

                        i = dGV_DriverCar.Columns.Add(App._T_Options.CN_REPORT_DRIVER_CAR_CAR_COLOR_NAME.Name, App._T_Options.CN_REPORT_DRIVER_CAR_CAR_COLOR_NAME.Name);
                        dGV_DriverCar.Columns[i].Width = App._T_Options.CN_REPORT_DRIVER_CAR_CAR_COLOR_NAME.Width;
                        dGV_DriverCar.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dGV_DriverCar.Columns[i].Frozen = true;

                        i = dGV_DriverCar.Columns.Add(App._T_Options.CN_REPORT_DRIVER_CAR_IS_DEFAULT.Name, App._T_Options.CN_REPORT_DRIVER_CAR_IS_DEFAULT.Name);
                        dGV_DriverCar.Columns[i].Width = App._T_Options.CN_REPORT_DRIVER_CAR_IS_DEFAULT.Width;
                        dGV_DriverCar.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dGV_DriverCar.Columns[i].Frozen = true;

                        dGV_DriverCar.Sort(dGV_DriverCar.Columns[App._T_Options.CN_REPORT_DRIVER_CAR_OFFICE_NAME.Name], ListSortDirection.Ascending);
                        dGV_DriverCar.SortedColumn.HeaderCell.SortGlyphDirection = dGV_DriverCar.SortOrder;

                        LoadSettings(dGV_DriverCar);

                        break;

                    case _ET_AnalizerMode.InterParamValues:

                        dGV_InterParamValues.Columns.Clear();

                        i = dGV_InterParamValues.Columns.Add(App._T_Options.CN_REPORT_INTER_PARAM_VALUES_ORGANIZATION_CALLSIGN.Name, App._T_Options.CN_REPORT_INTER_PARAM_VALUES_ORGANIZATION_CALLSIGN.Name);
                        dGV_InterParamValues.Columns[i].Width = App._T_Options.CN_REPORT_INTER_PARAM_VALUES_ORGANIZATION_CALLSIGN.Width;
                        dGV_InterParamValues.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dGV_InterParamValues.Columns.Add(App._T_Options.CN_REPORT_INTER_PARAM_VALUES_ORGANIZATION_NAME.Name, App._T_Options.CN_REPORT_INTER_PARAM_VALUES_ORGANIZATION_NAME.Name);
                        dGV_InterParamValues.Columns[i].Width = App._T_Options.CN_REPORT_INTER_PARAM_VALUES_ORGANIZATION_NAME.Width;
                        dGV_InterParamValues.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dGV_InterParamValues.Columns.Add(App._T_Options.CN_REPORT_INTER_PARAM_VALUES_ORGANIZATION2_CALLSIGN.Name, App._T_Options.CN_REPORT_INTER_PARAM_VALUES_ORGANIZATION2_CALLSIGN.Name);
                        dGV_InterParamValues.Columns[i].Width = App._T_Options.CN_REPORT_INTER_PARAM_VALUES_ORGANIZATION2_CALLSIGN.Width;
                        dGV_InterParamValues.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dGV_InterParamValues.Columns.Add(App._T_Options.CN_REPORT_INTER_PARAM_VALUES_ORGANIZATION2_NAME.Name, App._T_Options.CN_REPORT_INTER_PARAM_VALUES_ORGANIZATION2_NAME.Name);
                        dGV_InterParamValues.Columns[i].Width = App._T_Options.CN_REPORT_INTER_PARAM_VALUES_ORGANIZATION2_NAME.Width;
                        dGV_InterParamValues.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dGV_InterParamValues.Columns.Add(App._T_Options.CN_REPORT_INTER_PARAM_VALUES_PARAM_NAME.Name, App._T_Options.CN_REPORT_INTER_PARAM_VALUES_PARAM_NAME.Name);
                        dGV_InterParamValues.Columns[i].Width = App._T_Options.CN_REPORT_INTER_PARAM_VALUES_PARAM_NAME.Width;
                        dGV_InterParamValues.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dGV_InterParamValues.Columns.Add(App._T_Options.CN_REPORT_INTER_PARAM_VALUES_PARAM_VALUE.Name, App._T_Options.CN_REPORT_INTER_PARAM_VALUES_PARAM_VALUE.Name);
                        dGV_InterParamValues.Columns[i].Width = App._T_Options.CN_REPORT_INTER_PARAM_VALUES_PARAM_VALUE.Width;
                        dGV_InterParamValues.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dGV_InterParamValues.Columns.Add(App._T_Options.CN_REPORT_INTER_PARAM_VALUES_SHORT_NAME.Name, App._T_Options.CN_REPORT_INTER_PARAM_VALUES_SHORT_NAME.Name);
                        dGV_InterParamValues.Columns[i].Width = App._T_Options.CN_REPORT_INTER_PARAM_VALUES_SHORT_NAME.Width;
                        dGV_InterParamValues.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        dGV_InterParamValues.Sort(dGV_InterParamValues.Columns[App._T_Options.CN_REPORT_INTER_PARAM_VALUES_ORGANIZATION_CALLSIGN.Name], ListSortDirection.Ascending);
                        dGV_InterParamValues.SortedColumn.HeaderCell.SortGlyphDirection = dGV_InterParamValues.SortOrder;

                        LoadSettings(dGV_InterParamValues);

                        break;

                    case _ET_AnalizerMode.Driver:

                        dgv = dGV_Driver;
                        dgv.Columns.Clear();

                        i = dgv.Columns.Add(App._T_Options.CN_REPORT_DRIVER_ACCEPT_DT.Name, App._T_Options.CN_REPORT_DRIVER_ACCEPT_DT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_REPORT_DRIVER_ACCEPT_DT.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_REPORT_DRIVER_ACCEPT_DT.ToolTipText;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].Tag = typeof(DateTime);

                        i = dgv.Columns.Add(App._T_Options.CN_REPORT_DRIVER_OFFICE_NAME.Name, App._T_Options.CN_REPORT_DRIVER_OFFICE_NAME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_REPORT_DRIVER_OFFICE_NAME.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_REPORT_DRIVER_OFFICE_NAME.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_REPORT_DRIVER_CALLSIGN_NAME.Name, App._T_Options.CN_REPORT_DRIVER_CALLSIGN_NAME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_REPORT_DRIVER_CALLSIGN_NAME.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_REPORT_DRIVER_CALLSIGN_NAME.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_REPORT_DRIVER_DRIVER_NAME.Name, App._T_Options.CN_REPORT_DRIVER_DRIVER_NAME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_REPORT_DRIVER_DRIVER_NAME.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_REPORT_DRIVER_DRIVER_NAME.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_REPORT_DRIVER_IS_PHONE.Name, App._T_Options.CN_REPORT_DRIVER_IS_PHONE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_REPORT_DRIVER_IS_PHONE.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_REPORT_DRIVER_IS_PHONE.ToolTipText;
                        dgv.Columns[i].Tag = typeof(int);

                        i = dgv.Columns.Add(App._T_Options.CN_REPORT_DRIVER_IS_PDA.Name, App._T_Options.CN_REPORT_DRIVER_IS_PDA.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_REPORT_DRIVER_IS_PDA.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_REPORT_DRIVER_IS_PDA.ToolTipText;
                        dgv.Columns[i].Tag = typeof(int);

                        i = dgv.Columns.Add(App._T_Options.CN_REPORT_DRIVER_ACCOUNT_SALDO.Name, App._T_Options.CN_REPORT_DRIVER_ACCOUNT_SALDO.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_REPORT_DRIVER_ACCOUNT_SALDO.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_REPORT_DRIVER_ACCOUNT_SALDO.ToolTipText;
                        dgv.Columns[i].Tag = typeof(Double);

                        i = dgv.Columns.Add(App._T_Options.CN_REPORT_DRIVER_RATE_VALUE.Name, App._T_Options.CN_REPORT_DRIVER_RATE_VALUE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_REPORT_DRIVER_RATE_VALUE.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_REPORT_DRIVER_RATE_VALUE.ToolTipText;
                        dgv.Columns[i].Tag = typeof(int);

                        i = dgv.Columns.Add(App._T_Options.CN_REPORT_DRIVER_RATE_DATE.Name, App._T_Options.CN_REPORT_DRIVER_RATE_DATE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_REPORT_DRIVER_RATE_DATE.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_REPORT_DRIVER_RATE_DATE.ToolTipText;
                        dgv.Columns[i].Tag = typeof(DateTime);

                        i = dgv.Columns.Add(App._T_Options.CN_REPORT_DRIVER_PHONE_HOME.Name, App._T_Options.CN_REPORT_DRIVER_PHONE_HOME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_REPORT_DRIVER_PHONE_HOME.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_REPORT_DRIVER_PHONE_HOME.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_REPORT_DRIVER_PHONE_MOBILE.Name, App._T_Options.CN_REPORT_DRIVER_PHONE_MOBILE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_REPORT_DRIVER_PHONE_MOBILE.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_REPORT_DRIVER_PHONE_MOBILE.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_REPORT_DRIVER_PHONE_MOBILE_ALTENATIVE.Name, App._T_Options.CN_REPORT_DRIVER_PHONE_MOBILE_ALTENATIVE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_REPORT_DRIVER_PHONE_MOBILE_ALTENATIVE.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_REPORT_DRIVER_PHONE_MOBILE_ALTENATIVE.ToolTipText;

                        dgv.Sort(dgv.Columns[App._T_Options.CN_REPORT_DRIVER_OFFICE_NAME.Name], ListSortDirection.Ascending);
                        dgv.SortedColumn.HeaderCell.SortGlyphDirection = dgv.SortOrder;

                        LoadSettings(dgv);

                        break;

                    case _ET_AnalizerMode.AutoassignOffersByOrganization:
                    {
                        dgv = dGV_AutosetDriversByOrg;
                        dgv.Columns.Clear();

                        i = dgv.Columns.Add(App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_CALLSIGN_NAME.Name, App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_CALLSIGN_NAME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_CALLSIGN_NAME.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_CALLSIGN_NAME.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_DRIVER_NAME.Name, App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_DRIVER_NAME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_DRIVER_NAME.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_DRIVER_NAME.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS_ACCEPT.Name, App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS_ACCEPT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS_ACCEPT.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS_ACCEPT.ToolTipText;
                        dgv.Columns[i].Tag = typeof(int);

                        i = dgv.Columns.Add(App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS_DECLINED.Name, App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS_DECLINED.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS_DECLINED.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS_DECLINED.ToolTipText;
                        dgv.Columns[i].Tag = typeof(int);

                        i = dgv.Columns.Add(App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS_EXPIRED.Name, App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS_EXPIRED.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS_EXPIRED.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS_EXPIRED.ToolTipText;
                        dgv.Columns[i].Tag = typeof(int);

                        i = dgv.Columns.Add(App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS_RECALL.Name, App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS_RECALL.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS_RECALL.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS_RECALL.ToolTipText;
                        dgv.Columns[i].Tag = typeof(int);

                        i = dgv.Columns.Add(App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_LOYALITY.Name, App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_LOYALITY.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_LOYALITY.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_LOYALITY.ToolTipText;
                        dgv.Columns[i].Tag = typeof(int);

                        DataGridViewColumn col = dgv.Columns[App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_CALLSIGN_NAME.Name];
                        if (col != null)
                        {
                            dgv.Sort(col, ListSortDirection.Ascending);
                            dgv.SortedColumn.HeaderCell.SortGlyphDirection = dgv.SortOrder;
                        }

                        LoadSettings(dgv);

                        break;
                    }

                    case _ET_AnalizerMode.AutoassignOffersByDriver:
                    {
                        dgv = dGV_AutosetDriversByDriver;
                        dgv.Columns.Clear();

                        i = dgv.Columns.Add(App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_ORDER_ID.Name, App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_ORDER_ID.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_ORDER_ID.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_ORDER_ID.ToolTipText;
                        dgv.Columns[i].Visible = true;

                        i = dgv.Columns.Add(App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS.Name, App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_CREATE_DT.Name, App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_CREATE_DT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_CREATE_DT.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_CREATE_DT.ToolTipText;
                        dgv.Columns[i].Tag = typeof(DateTime);

                        i = dgv.Columns.Add(App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_CHANGE_STATUS_DT.Name, App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_CHANGE_STATUS_DT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_CHANGE_STATUS_DT.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_CHANGE_STATUS_DT.ToolTipText;
                        dgv.Columns[i].Tag = typeof(DateTime);

                        i = dgv.Columns.Add(App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_REACTION_TIME.Name, App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_REACTION_TIME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_REACTION_TIME.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_REACTION_TIME.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_DISTANCE.Name, App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_DISTANCE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_DISTANCE.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_DISTANCE.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_GPS_GROUP.Name, App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_GPS_GROUP.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_GPS_GROUP.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_GPS_GROUP.ToolTipText;

                        DataGridViewColumn col = dgv.Columns[App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_CREATE_DT.Name];
                        if (col != null)
                        {
                            dgv.Sort(col, ListSortDirection.Ascending);
                            dgv.SortedColumn.HeaderCell.SortGlyphDirection = dgv.SortOrder;
                        }

                        LoadSettings(dgv);

                        break;
                    }

                    case _ET_AnalizerMode.DialPrefix:

                        dgv = dGV_DialPrefix;
                        dgv.Columns.Clear();

                        i = dgv.Columns.Add(App._T_Options.CN_REPORT_DIAL_PREFIX_CITY_NAME.Name, App._T_Options.CN_REPORT_DIAL_PREFIX_CITY_NAME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_REPORT_DIAL_PREFIX_CITY_NAME.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_REPORT_DIAL_PREFIX_CITY_NAME.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_REPORT_DIAL_PREFIX_ORGANIZATION_NAME.Name, App._T_Options.CN_REPORT_DIAL_PREFIX_ORGANIZATION_NAME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_REPORT_DIAL_PREFIX_ORGANIZATION_NAME.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_REPORT_DIAL_PREFIX_ORGANIZATION_NAME.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_REPORT_DIAL_PREFIX_CALLOFFICE_NAME.Name, App._T_Options.CN_REPORT_DIAL_PREFIX_CALLOFFICE_NAME.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_REPORT_DIAL_PREFIX_CALLOFFICE_NAME.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_REPORT_DIAL_PREFIX_CALLOFFICE_NAME.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_REPORT_DIAL_PREFIX_PREFIX_TYPE.Name, App._T_Options.CN_REPORT_DIAL_PREFIX_PREFIX_TYPE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_REPORT_DIAL_PREFIX_PREFIX_TYPE.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_REPORT_DIAL_PREFIX_PREFIX_TYPE.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_REPORT_DIAL_PREFIX_PREFIX.Name, App._T_Options.CN_REPORT_DIAL_PREFIX_PREFIX.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_REPORT_DIAL_PREFIX_PREFIX.Width;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_REPORT_DIAL_PREFIX_PREFIX.ToolTipText;

                        if (dgv.Columns.Contains(App._T_Options.CN_REPORT_DIAL_PREFIX_PREFIX.Name))
                        {
                            DataGridViewColumn col = dgv.Columns[App._T_Options.CN_REPORT_DIAL_PREFIX_PREFIX.Name];
                            dgv.Sort(col, ListSortDirection.Ascending);
                            dgv.SortedColumn.HeaderCell.SortGlyphDirection = dgv.SortOrder;
                        }

                        LoadSettings(dgv);

                        break;

                    case _ET_AnalizerMode.StaffPeriodPayment:

                        dGV_StaffPeriodPayment.Columns.Clear();

                        i = dGV_StaffPeriodPayment.Columns.Add(App._T_Options.CN_REPORT_STAFF_PERIOD_PAYMENT_OFFICE_NAME.Name, App._T_Options.CN_REPORT_STAFF_PERIOD_PAYMENT_OFFICE_NAME.Name);
                        dGV_StaffPeriodPayment.Columns[i].Width = App._T_Options.CN_REPORT_STAFF_PERIOD_PAYMENT_OFFICE_NAME.Width;
                        dGV_StaffPeriodPayment.Columns[i].ToolTipText = App._T_Options.CN_REPORT_STAFF_PERIOD_PAYMENT_OFFICE_NAME.ToolTipText;
                        dGV_StaffPeriodPayment.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dGV_StaffPeriodPayment.Columns.Add(App._T_Options.CN_REPORT_STAFF_PERIOD_PAYMENT_CALLSIGN_NAME.Name, App._T_Options.CN_REPORT_STAFF_PERIOD_PAYMENT_CALLSIGN_NAME.Name);
                        dGV_StaffPeriodPayment.Columns[i].Width = App._T_Options.CN_REPORT_STAFF_PERIOD_PAYMENT_CALLSIGN_NAME.Width;
                        dGV_StaffPeriodPayment.Columns[i].ToolTipText = App._T_Options.CN_REPORT_STAFF_PERIOD_PAYMENT_CALLSIGN_NAME.ToolTipText;
                        dGV_StaffPeriodPayment.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dGV_StaffPeriodPayment.Columns.Add(App._T_Options.CN_REPORT_STAFF_PERIOD_PAYMENT_DRIVER_NAME.Name, App._T_Options.CN_REPORT_STAFF_PERIOD_PAYMENT_DRIVER_NAME.Name);
                        dGV_StaffPeriodPayment.Columns[i].Width = App._T_Options.CN_REPORT_STAFF_PERIOD_PAYMENT_DRIVER_NAME.Width;
                        dGV_StaffPeriodPayment.Columns[i].ToolTipText = App._T_Options.CN_REPORT_STAFF_PERIOD_PAYMENT_DRIVER_NAME.ToolTipText;
                        dGV_StaffPeriodPayment.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dGV_StaffPeriodPayment.Columns.Add(App._T_Options.CN_REPORT_STAFF_PERIOD_PAYMENT_PERIOD_PAYMENT.Name, App._T_Options.CN_REPORT_STAFF_PERIOD_PAYMENT_PERIOD_PAYMENT.Name);
                        dGV_StaffPeriodPayment.Columns[i].Width = App._T_Options.CN_REPORT_STAFF_PERIOD_PAYMENT_PERIOD_PAYMENT.Width;
                        dGV_StaffPeriodPayment.Columns[i].ToolTipText = App._T_Options.CN_REPORT_STAFF_PERIOD_PAYMENT_PERIOD_PAYMENT.ToolTipText;
                        dGV_StaffPeriodPayment.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dGV_StaffPeriodPayment.Columns.Add(App._T_Options.CN_REPORT_STAFF_PERIOD_PAYMENT_BEGIN_DT.Name, App._T_Options.CN_REPORT_STAFF_PERIOD_PAYMENT_BEGIN_DT.Name);
                        dGV_StaffPeriodPayment.Columns[i].Width = App._T_Options.CN_REPORT_STAFF_PERIOD_PAYMENT_BEGIN_DT.Width;
                        dGV_StaffPeriodPayment.Columns[i].ToolTipText = App._T_Options.CN_REPORT_STAFF_PERIOD_PAYMENT_BEGIN_DT.ToolTipText;
                        dGV_StaffPeriodPayment.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dGV_StaffPeriodPayment.Columns.Add(App._T_Options.CN_REPORT_STAFF_PERIOD_PAYMENT_END_DT.Name, App._T_Options.CN_REPORT_STAFF_PERIOD_PAYMENT_END_DT.Name);
                        dGV_StaffPeriodPayment.Columns[i].Width = App._T_Options.CN_REPORT_STAFF_PERIOD_PAYMENT_END_DT.Width;
                        dGV_StaffPeriodPayment.Columns[i].ToolTipText = App._T_Options.CN_REPORT_STAFF_PERIOD_PAYMENT_END_DT.ToolTipText;
                        dGV_StaffPeriodPayment.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        dGV_StaffPeriodPayment.Sort(dGV_StaffPeriodPayment.Columns[App._T_Options.CN_REPORT_STAFF_PERIOD_PAYMENT_OFFICE_NAME.Name], ListSortDirection.Ascending);
                        dGV_StaffPeriodPayment.SortedColumn.HeaderCell.SortGlyphDirection = dGV_StaffPeriodPayment.SortOrder;

                        LoadSettings(dGV_StaffPeriodPayment);

                        break;

                    case _ET_AnalizerMode.StaffRent:

                        dGV_StaffRent.Columns.Clear();

                        i = dGV_StaffRent.Columns.Add(App._T_Options.CN_REPORT_STAFF_RENT_OFFICE_NAME.Name, App._T_Options.CN_REPORT_STAFF_RENT_OFFICE_NAME.Name);
                        dGV_StaffRent.Columns[i].Width = App._T_Options.CN_REPORT_STAFF_RENT_OFFICE_NAME.Width;
                        dGV_StaffRent.Columns[i].ToolTipText = App._T_Options.CN_REPORT_STAFF_RENT_OFFICE_NAME.ToolTipText;
                        dGV_StaffRent.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dGV_StaffRent.Columns.Add(App._T_Options.CN_REPORT_STAFF_RENT_CALLSIGN_NAME.Name, App._T_Options.CN_REPORT_STAFF_RENT_CALLSIGN_NAME.Name);
                        dGV_StaffRent.Columns[i].Width = App._T_Options.CN_REPORT_STAFF_RENT_CALLSIGN_NAME.Width;
                        dGV_StaffRent.Columns[i].ToolTipText = App._T_Options.CN_REPORT_STAFF_RENT_CALLSIGN_NAME.ToolTipText;
                        dGV_StaffRent.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dGV_StaffRent.Columns.Add(App._T_Options.CN_REPORT_STAFF_RENT_DRIVER_NAME.Name, App._T_Options.CN_REPORT_STAFF_RENT_DRIVER_NAME.Name);
                        dGV_StaffRent.Columns[i].Width = App._T_Options.CN_REPORT_STAFF_RENT_DRIVER_NAME.Width;
                        dGV_StaffRent.Columns[i].ToolTipText = App._T_Options.CN_REPORT_STAFF_RENT_DRIVER_NAME.ToolTipText;
                        dGV_StaffRent.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dGV_StaffRent.Columns.Add(App._T_Options.CN_REPORT_STAFF_RENT_CAR_MODEL_NAME.Name, App._T_Options.CN_REPORT_STAFF_RENT_CAR_MODEL_NAME.Name);
                        dGV_StaffRent.Columns[i].Width = App._T_Options.CN_REPORT_STAFF_RENT_CAR_MODEL_NAME.Width;
                        dGV_StaffRent.Columns[i].ToolTipText = App._T_Options.CN_REPORT_STAFF_RENT_CAR_MODEL_NAME.ToolTipText;
                        dGV_StaffRent.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dGV_StaffRent.Columns.Add(App._T_Options.CN_REPORT_STAFF_RENT_CAR_REGNUM.Name, App._T_Options.CN_REPORT_STAFF_RENT_CAR_REGNUM.Name);
                        dGV_StaffRent.Columns[i].Width = App._T_Options.CN_REPORT_STAFF_RENT_CAR_REGNUM.Width;
                        dGV_StaffRent.Columns[i].ToolTipText = App._T_Options.CN_REPORT_STAFF_RENT_CAR_REGNUM.ToolTipText;
                        dGV_StaffRent.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dGV_StaffRent.Columns.Add(App._T_Options.CN_REPORT_STAFF_RENT_CAR_COLOR_NAME.Name, App._T_Options.CN_REPORT_STAFF_RENT_CAR_COLOR_NAME.Name);
                        dGV_StaffRent.Columns[i].Width = App._T_Options.CN_REPORT_STAFF_RENT_CAR_COLOR_NAME.Width;
                        dGV_StaffRent.Columns[i].ToolTipText = App._T_Options.CN_REPORT_STAFF_RENT_CAR_COLOR_NAME.ToolTipText;
                        dGV_StaffRent.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dGV_StaffRent.Columns.Add(App._T_Options.CN_REPORT_STAFF_RENT_READ_ONLY.Name, App._T_Options.CN_REPORT_STAFF_RENT_READ_ONLY.Name);
                        dGV_StaffRent.Columns[i].Width = App._T_Options.CN_REPORT_STAFF_RENT_READ_ONLY.Width;
                        dGV_StaffRent.Columns[i].ToolTipText = App._T_Options.CN_REPORT_STAFF_RENT_READ_ONLY.ToolTipText;
                        dGV_StaffRent.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dGV_StaffRent.Columns.Add(App._T_Options.CN_REPORT_STAFF_RENT_BEGIN_DT.Name, App._T_Options.CN_REPORT_STAFF_RENT_BEGIN_DT.Name);
                        dGV_StaffRent.Columns[i].Width = App._T_Options.CN_REPORT_STAFF_RENT_BEGIN_DT.Width;
                        dGV_StaffRent.Columns[i].ToolTipText = App._T_Options.CN_REPORT_STAFF_RENT_BEGIN_DT.ToolTipText;
                        dGV_StaffRent.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        i = dGV_StaffRent.Columns.Add(App._T_Options.CN_REPORT_STAFF_RENT_END_DT.Name, App._T_Options.CN_REPORT_STAFF_RENT_END_DT.Name);
                        dGV_StaffRent.Columns[i].Width = App._T_Options.CN_REPORT_STAFF_RENT_END_DT.Width;
                        dGV_StaffRent.Columns[i].ToolTipText = App._T_Options.CN_REPORT_STAFF_RENT_END_DT.ToolTipText;
                        dGV_StaffRent.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;

                        dGV_StaffRent.Sort(dGV_StaffRent.Columns[App._T_Options.CN_REPORT_STAFF_RENT_OFFICE_NAME.Name], ListSortDirection.Ascending);
                        dGV_StaffRent.SortedColumn.HeaderCell.SortGlyphDirection = dGV_StaffRent.SortOrder;

                        LoadSettings(dGV_StaffRent);

                        break;

                    case _ET_AnalizerMode.SMSReaction:

                        dgv = dGV_SMSReaction;
                        dgv.Columns.Clear();

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_27_INTERVAL.Name, App._T_Options.CN_ANALIZER_27_INTERVAL.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_27_INTERVAL.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_27_INTERVAL.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_27_QUANTITY_CALL.Name, App._T_Options.CN_ANALIZER_27_QUANTITY_CALL.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_27_QUANTITY_CALL.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_27_QUANTITY_CALL.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_27_QUANTITY_SMS.Name, App._T_Options.CN_ANALIZER_27_QUANTITY_SMS.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_27_QUANTITY_SMS.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_27_QUANTITY_SMS.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_27_QUANTITY_MIX.Name, App._T_Options.CN_ANALIZER_27_QUANTITY_MIX.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_27_QUANTITY_MIX.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_27_QUANTITY_MIX.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_27_PERCENT_CALL.Name, App._T_Options.CN_ANALIZER_27_PERCENT_CALL.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_27_PERCENT_CALL.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Tag = typeof(double);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_27_PERCENT_CALL.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_27_PERCENT_SMS.Name, App._T_Options.CN_ANALIZER_27_PERCENT_SMS.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_27_PERCENT_SMS.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Tag = typeof(double);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_27_PERCENT_SMS.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_27_PERCENT_MIX.Name, App._T_Options.CN_ANALIZER_27_PERCENT_MIX.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_27_PERCENT_MIX.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Tag = typeof(double);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_27_PERCENT_MIX.ToolTipText;

                        break;

                    case _ET_AnalizerMode.CountActiveDriver:

                        dgv = dGV_CountActiveDriver;

                        dgv.Columns.Clear();

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_28_OFFICE.Name, App._T_Options.CN_ANALIZER_28_OFFICE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_28_OFFICE.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_28_OFFICE.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_28_DRIVER_AVERAGE.Name, App._T_Options.CN_ANALIZER_28_DRIVER_AVERAGE.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_28_DRIVER_AVERAGE.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Tag = typeof(double);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_28_DRIVER_AVERAGE.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_ANALIZER_28_DRIVER_COUNT.Name, App._T_Options.CN_ANALIZER_28_DRIVER_COUNT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_ANALIZER_28_DRIVER_COUNT.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_ANALIZER_28_DRIVER_COUNT.ToolTipText;
                        dgv.Columns[i].Visible = false;

                        break;

                    case _ET_AnalizerMode.AutoassignOffers:
                        dgv = dGV_AutosetDriversCount;
                        dgv.Columns.Clear();

                        i = dgv.Columns.Add(App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS.Name, App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_COUNT.Name, App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_COUNT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_COUNT.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Tag = typeof(int);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_COUNT.ToolTipText;

                        i = dgv.Columns.Add(App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_AVG_COUNT.Name, App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_AVG_COUNT.Name);
                        dgv.Columns[i].Width = App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_AVG_COUNT.Width;
                        dgv.Columns[i].Frozen = true;
                        dgv.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                        dgv.Columns[i].Tag = typeof(double);
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ToolTipText = App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_AVG_COUNT.ToolTipText;

                        break;
                }

                if (dgv != null)
                {
                    string dgvName = dgv.Name;

                    if (oParam != null && oParam.GetType() == typeof(Reports._ST_DriverOrderCount))
                    {
                        dgv.Name += ((Reports._ST_DriverOrderCount)oParam).DriverId.Length != 0 ? "ByDriver" : "ByDate";
                    }

                    LoadSettings(dgv);

                    dgv.Name = dgvName;
                }

            }
            catch (Exception exc)
            {
                App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, "UC_Analizer::InitDataGridView::[<" + exc.Message + ">]");
            }
        }
    }
}

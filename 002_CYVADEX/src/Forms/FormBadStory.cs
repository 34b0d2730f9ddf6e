/*
 * Runs a Windows Forms window that shows the problem-order history stored for one phone number and
 * lets the user add or delete entries. A phone typed into the masked box reaches
 * CYVADEX_tB_PhoneNum_evChoiceComplete through TextChanged, the Enter key or the box's own
 * completion event. That handler normalises the number, resolves the client into stPhone and then
 * calls LoadBadStory. LoadBadStory sends a PCGetPhoneBadStory command whose callback fills
 * listPhoneBadStory and has BadStoryRefresh rebuild the grid on the UI thread. Adding and deleting
 * entries both end in the same refresh, so the grid reflects the server after each change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using CYVADEX;
using CYVADEX.Core;
using CYVADEX.App;
using CYVADEX.CYVADEXControls;
using CYVADEX.UserControls;

using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Interfaces;
using CYVADEX.ESTControls;

namespace CYVADEX.Forms
{
	/// <summary>
	/// The form owns three pieces of shared state: stPhone (the phone being viewed),
	/// listPhoneBadStory (the last result received) and pcGetPhoneBadStory (the last query command
	/// sent). The constructor, the event handlers and the callback all read or replace these.
	/// </summary>
	public class FormBadStory : Form
	{
		#region Internal variables

		/// <summary>
		/// Holds the last query command sent by LoadBadStory, which the callback passes into
		/// ContextPhoneBadStory. Every text edit in the phone box resets it to null.
		/// </summary>
		private cyvadex.core.Commands.PCGetPhoneBadStory pcGetPhoneBadStory = null;

		#endregion Variables
		#region Internal variables

		// Список плохих историй по выбранному телефонному номеру
		private readonly List<PhoneBadStory> listPhoneBadStory = new List<PhoneBadStory>( );

		#endregion Variables
		#region Variables

		// Телефонный номер по которому проводится поиск истории проблемных заказов
		private OrderPhone stPhone = new OrderPhone( );

		#endregion Variables
		#region Constructor

		/// <summary>
		/// Конструктор.
		/// </summary>
		public FormBadStory( )
		{
			// InitializeComponent must run first because InitControls uses the grid and phone box
			// it creates. It also sets PhList to null, so InitControls has to fill PhList after
			// it.
			InitializeComponent( );
			Icon = global::CYVADEX.Properties.Resources.cyvadex_taxi;
			InitControls( );
		}

		/// <summary>
		/// Инициализация отображаемых элементов.
		///    Создание списка столбцов для таблицы "Плохих историй"
		/// </summary>
		private void InitControls( )
		{
			// Each column uses its option Name both as the column key and as the header text.
			// BadStoryRefresh addresses cells by these same names, so the names must stay unique
			// and match what it writes. Columns.Add returns the new column's index, which the
			// following lines use to set the tooltip, width and sort mode.
			int col = dGV_BadStory.Columns.Add (	_T_Options.CN_BAD_STORY_BEGIN_DT.Name,
													_T_Options.CN_BAD_STORY_BEGIN_DT.Name );
			dGV_BadStory.Columns [ col ].ToolTipText	= _T_Options.CN_BAD_STORY_BEGIN_DT.ToolTipText;
			dGV_BadStory.Columns [ col ].Width			= _T_Options.CN_BAD_STORY_BEGIN_DT.Width;
			dGV_BadStory.Columns [ col ].SortMode		= DataGridViewColumnSortMode.Automatic;

			col = dGV_BadStory.Columns.Add (	_T_Options.CN_BAD_STORY_REASON.Name,
												_T_Options.CN_BAD_STORY_REASON.Name);
			dGV_BadStory.Columns [ col ].ToolTipText	= _T_Options.CN_BAD_STORY_REASON.ToolTipText;
			dGV_BadStory.Columns [ col ].Width			= _T_Options.CN_BAD_STORY_REASON.Width;
			dGV_BadStory.Columns [ col ].SortMode		= DataGridViewColumnSortMode.Automatic;

			col = dGV_BadStory.Columns.Add (	_T_Options.CN_BAD_STORY_PHONE_NUMBER.Name,
												_T_Options.CN_BAD_STORY_PHONE_NUMBER.Name );
			dGV_BadStory.Columns [ col ].ToolTipText	= _T_Options.CN_BAD_STORY_PHONE_NUMBER.ToolTipText;
			dGV_BadStory.Columns [ col ].Width			= _T_Options.CN_BAD_STORY_PHONE_NUMBER.Width;
			dGV_BadStory.Columns [ col ].SortMode		= DataGridViewColumnSortMode.Automatic;

			col = dGV_BadStory.Columns.Add (	_T_Options.CN_BAD_STORY_ORGANIZATION.Name,
												_T_Options.CN_BAD_STORY_ORGANIZATION.Name );
			dGV_BadStory.Columns [ col ].ToolTipText	= _T_Options.CN_BAD_STORY_ORGANIZATION.ToolTipText;
			dGV_BadStory.Columns [ col ].Width			= _T_Options.CN_BAD_STORY_ORGANIZATION.Width;
			dGV_BadStory.Columns [ col ].SortMode		= DataGridViewColumnSortMode.Automatic;

			col = dGV_BadStory.Columns.Add (	_T_Options.CN_BAD_STORY_OFFICE_CALL.Name,
												_T_Options.CN_BAD_STORY_OFFICE_CALL.Name );
			dGV_BadStory.Columns [ col ].ToolTipText	= _T_Options.CN_BAD_STORY_OFFICE_CALL.ToolTipText;
			dGV_BadStory.Columns [ col ].Width			= _T_Options.CN_BAD_STORY_OFFICE_CALL.Width;
			dGV_BadStory.Columns [ col ].SortMode		= DataGridViewColumnSortMode.Automatic;

			col = dGV_BadStory.Columns.Add (	_T_Options.CN_BAD_STORY_EXPIATION_DT.Name,
												_T_Options.CN_BAD_STORY_EXPIATION_DT.Name );
			dGV_BadStory.Columns [ col ].ToolTipText	= _T_Options.CN_BAD_STORY_EXPIATION_DT.ToolTipText;
			dGV_BadStory.Columns [ col ].Width			= _T_Options.CN_BAD_STORY_EXPIATION_DT.Width;
			dGV_BadStory.Columns [ col ].SortMode		= DataGridViewColumnSortMode.Automatic;

			col = dGV_BadStory.Columns.Add (	_T_Options.CN_BAD_STORY_ORG_EXPIATION_DT.Name,
												_T_Options.CN_BAD_STORY_ORG_EXPIATION_DT.Name );
			dGV_BadStory.Columns [ col ].ToolTipText	= _T_Options.CN_BAD_STORY_ORG_EXPIATION_DT.ToolTipText;
			dGV_BadStory.Columns [ col ].Width			= _T_Options.CN_BAD_STORY_ORG_EXPIATION_DT.Width;
			dGV_BadStory.Columns [ col ].SortMode		= DataGridViewColumnSortMode.Automatic;

			col = dGV_BadStory.Columns.Add (	_T_Options.CN_BAD_STORY_DELETE_DT.Name,
												_T_Options.CN_BAD_STORY_DELETE_DT.Name );
			dGV_BadStory.Columns [ col ].ToolTipText	= _T_Options.CN_BAD_STORY_DELETE_DT.ToolTipText;
			dGV_BadStory.Columns [ col ].Width			= _T_Options.CN_BAD_STORY_DELETE_DT.Width;
			dGV_BadStory.Columns [ col ].SortMode		= DataGridViewColumnSortMode.Automatic;

			col = dGV_BadStory.Columns.Add (	_T_Options.CN_BAD_STORY_ADDRESS_NAME.Name,
												_T_Options.CN_BAD_STORY_ADDRESS_NAME.Name );
			dGV_BadStory.Columns [ col ].ToolTipText	= _T_Options.CN_BAD_STORY_ADDRESS_NAME.ToolTipText;
			dGV_BadStory.Columns [ col ].Width			= _T_Options.CN_BAD_STORY_ADDRESS_NAME.Width;
			dGV_BadStory.Columns [ col ].SortMode		= DataGridViewColumnSortMode.Automatic;

			// The tag marks the box as the phone component of an order. Enter is handled in
			// KeyDown, and evChoiceComplete fires when the box reports a complete number.
			CYVADEX_tB_PhoneNum.Tag = new EST_ObjectTag( _ET_OrderComponents.Phone );
			CYVADEX_tB_PhoneNum.KeyDown += new KeyEventHandler( CYVADEX_tB_PhoneNum_KeyDown );
			CYVADEX_tB_PhoneNum.evChoiceComplete += new _EH_ControlChoiceComplete( CYVADEX_tB_PhoneNum_evChoiceComplete );

			// The accepted number patterns are the cell patterns for the current office's town and
			// city, with the local patterns appended. The combined list is then sorted with
			// PhonePatternComparer.
			CYVADEX_tB_PhoneNum.PhList = ListPhoneNumberPattern.getList( EnumPhoneType.Cell,
				ListOffice.CurrentOffice.Organization.TownId, ListOffice.CurrentOffice.Organization.CityId );

			CYVADEX_tB_PhoneNum.PhList.AddRange( ListPhoneNumberPattern.getList( EnumPhoneType.Local,
				ListOffice.CurrentOffice.Organization.TownId, ListOffice.CurrentOffice.Organization.CityId ) );

			CYVADEX_tB_PhoneNum.PhList.Sort( new PhonePatternComparer( ) );

			CYVADEX_tB_PhoneNum.Focus( );
		}

		#endregion Constructor
		/// <summary>
		/// Обработка события ввода полного телефонного номера в поле ввода
		/// </summary>
		/// <param name="_sender">Объект, вызвавший событие</param>
		/// <param name="_bValidated">Номер успешно проверен по списку регулярных выражений</param>
		private void CYVADEX_tB_PhoneNum_evChoiceComplete( object _sender, bool _bValidated )
		{
			PhoneNumberPattern prnEntry;
			// Converts the masked text to its stored form and returns the matching pattern through
			// prnEntry. Leaving the number unchanged returns early here, so repeated text events
			// or Enter presses do not re-query the server.
			string sNewPhoneNumber = ListPhoneNumberPattern.convert_PatternToDB( CYVADEX_tB_PhoneNum.Text, "", null, out prnEntry );
			if ( stPhone.Number == sNewPhoneNumber ) return;				// Ведь ничего не изменилось ?

			// Only numbers that match a cell or local pattern are resolved to a client record,
			// copied into stPhone. Any other input blanks every field, including Number. An empty
			// Number then disables Add and makes LoadBadStory return without querying.
			if( prnEntry != null && ( prnEntry.PhoneType == EnumPhoneType.Cell || prnEntry.PhoneType == EnumPhoneType.Local ) )
			{ // Номер определен и является мобильным или местным, значит можно искать среди клиентов этот номер
				stPhone.CopyOf( ListContractorPhone.get_OrderPhoneByNumber( sNewPhoneNumber, "", "" ) );
			}
			else
			{
				stPhone.Id					= "";
				stPhone.Number				= "";
				stPhone.ClientFirstName		= "";
				stPhone.ClientMiddleName	= "";
				stPhone.ClientLastName		= "";
				stPhone.ClientEmail			= "";
				stPhone.OrganizationName	= "";
			}

			textBox_ClientFirstName		.Text	= stPhone.ClientFirstName;
			textBox_ClientMiddleName		.Text	= stPhone.ClientMiddleName;
			textBox_ClientLastName			.Text	= stPhone.ClientLastName;
			textBox_OrganizationName		.Text	= stPhone.OrganizationName;

			// Adding needs both a resolved number and the BAD_STORY_SET permission.
			button_Add.Enabled = !string.IsNullOrEmpty( stPhone.Number ) && Access.CheckAction( EnumDBAction.BAD_STORY_SET );
			button_Refresh_Click( _sender, EventArgs.Empty );
		}

		private void CYVADEX_tB_PhoneNum_KeyDown( object sender, KeyEventArgs e )
		{
			// Return is routed to the same completion handler. Because of the early return on an
			// unchanged number, pressing Enter again on the same number does nothing.
			if( ( e.KeyCode & Keys.KeyCode ) == Keys.Return )
				CYVADEX_tB_PhoneNum_evChoiceComplete( sender, true );
		}

		/// <summary>
		/// Receives the reply to the query sent by LoadBadStory. A reply that is exactly
		/// List&lt;object&gt; is walked item by item. Each IPhoneBadStory item runs ExecuteGet
		/// against a context holding listPhoneBadStory and the stored command. If any item's
		/// ExecuteGet returns false, the list is cleared and the method returns without touching
		/// the grid. Any other reply leaves the list empty, and the grid is rebuilt empty.
		/// </summary>
		private void _json_PCGetPhoneBadStory_Callback( object _obj )
		{
			listPhoneBadStory.Clear( );
			if( _obj != null && _obj.GetType( ) == typeof( List<object> ) )
			{ // Если список на основе 'List<object>'
				ContextPhoneBadStory ctx = new ContextPhoneBadStory( listPhoneBadStory, pcGetPhoneBadStory );
				foreach( BaseObject obj in ((List<object>) _obj) )
				{
					if( ( obj is IPhoneBadStory ) && ! ( ( IPhoneBadStory ) obj ).ExecuteGet( ctx ) )
					{
						listPhoneBadStory.Clear( );
						return;
					}
				}
			}

			// The callback may arrive on a thread other than the UI thread, so the grid rebuild is
			// marshalled to the grid's thread. EndInvoke blocks the callback thread until
			// BadStoryRefresh has finished; Sleep(0) only gives up the rest of the current time
			// slice first.
			if( dGV_BadStory.InvokeRequired )
			{
				IAsyncResult r = dGV_BadStory.BeginInvoke( ( MethodInvoker ) BadStoryRefresh );
				System.Threading.Thread.Sleep( 0 );
				dGV_BadStory.EndInvoke( r );
			}
			else
				BadStoryRefresh( );
		}

		/// <summary>
		/// Получение данных о плохой истории по телефонному номеру, указанному в поле телефонного номера окна
		/// </summary>
		private void LoadBadStory( )
		{
			// The method does nothing when no number is resolved or the user lacks the
			// BAD_STORY_GET permission. In that case the grid is not cleared.
			if( string.IsNullOrEmpty( stPhone.Number ) )
				return;

			if( !Access.CheckAction( EnumDBAction.BAD_STORY_GET ) )
				return;

			listPhoneBadStory.Clear( );

			// Refresh stays disabled while a query is outstanding. BadStoryRefresh re-enables it,
			// and so does the failure path below.
			button_Refresh.Enabled = false;
			dGV_BadStory.Rows.Clear( );

			try
			{
				JsonCommandResult result;
				int iRes = 0;

				cyvadex.core.Commands.PCGetPhoneBadStory pc = new cyvadex.core.Commands.PCGetPhoneBadStory( );
				pc.PhoneNumber = stPhone.Number;
				pc.AddressId = null;
				// Deleted entries are requested as well. They appear with their delete date and
				// without a state colour.
				pc.WithDeleted = true;

				pcGetPhoneBadStory = pc;

				// A zero return means the command was accepted and rows will arrive through the
				// callback. A non-zero return is negated into an InternalException, which the
				// catch below writes to the log.
				iRes = Commander.Instance.action( pc, false, _json_PCGetPhoneBadStory_Callback, out result );

				if( iRes == 0 ) return;
				button_Refresh.Enabled = true;
				throw new InternalException ( -iRes, result );
			}

			catch( InternalException ex )
			{
				// Query failures are only logged, not shown to the user, unlike failures in
				// button_Delete_Click.
				_T_Log._SetLastAction( EnumLogType.Error, "FormBadStory::LoadBadStory::[" + cyvadex.core.Utils.Global.get_OracleErrorText( ex ) + "]::<Server error>" );
			}

			catch( Exception e )
			{
				_T_Log._SetLastAction( EnumLogType.Error, "FormBadStory::LoadBadStory::[" + e.Message + "]::<Internal program error>" );
			}
		}

		/// <summary>
		/// Экспорт в Excel
		/// </summary>
		/// <param name="sender">Объект, вызвавший событие</param>
		/// <param name="e">Параметры события</param>
		private void buttonExcel2007_Click( object sender, EventArgs e )
		{
			// Export needs a resolved client phone; the Id is empty after a non-cell, non-local
			// number. The file name is the window title plus the number in brackets, e.g. Text
			// "History" and Number "555" give "History (555)". Trim only strips outer whitespace.
			if ( stPhone.Id.Length == 0 ) return;

			string fileName = this.Text + " (";
			fileName += stPhone.Number;
			fileName += ")";
			fileName = fileName.Trim( );

			try
			{
				// The grid is exported as currently shown, including its sort order. Any failure
				// is reported in a message box.
				Export export = new Export( this.dGV_BadStory, "General export", fileName );
				export.Create( );
			}

			catch ( Exception err )
			{
				MessageBox.Show( "Exception caught: " + err.Message );
			}
		}

		/// <summary>
		/// Обработка нажатия кнопки "Обновление"
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_Refresh_Click( object sender, EventArgs e )
		{
			// Used by the button, after a phone change, after a successful add and after a delete.
			LoadBadStory( );
		}

		/// <summary>
		/// Обработка обновления списка данных о проблемных заказах в GUI
		/// </summary>
		private void BadStoryRefresh( )
		{
			// Must run on the UI thread. It rebuilds every grid row from listPhoneBadStory and
			// re-enables Refresh whether or not an exception occurs.
			try
			{
				System.Windows.Forms.DataGridViewRow dgvRow = null;

				dGV_BadStory.Rows.Clear( );

				int row = 0;
				foreach( PhoneBadStory item in listPhoneBadStory )
				{
					dgvRow = new DataGridViewRow( );
					// The tag keeps the source item, so Delete and SelectionChanged can read its
					// Id, DeleteDate and OrganizationId.
					dgvRow.Tag = item;
					row = dGV_BadStory.Rows.Add( dgvRow );

					// Each nullable date is written only when present; otherwise the cell stays
					// empty.
					if( item.BeginDate.HasValue )
						dGV_BadStory [ _T_Options.CN_BAD_STORY_BEGIN_DT.Name, row ].Value = item.BeginDate.Value;
					dGV_BadStory [ _T_Options.CN_BAD_STORY_REASON.Name, row ].Value = item.Reason;
					dGV_BadStory [ _T_Options.CN_BAD_STORY_PHONE_NUMBER.Name, row ].Value = " " + ListPhoneNumberPattern.convert_DBToPattern( item.PhoneNumber, "", null );
					dGV_BadStory [ _T_Options.CN_BAD_STORY_ADDRESS_NAME.Name, row ].Value = item.AddressName;

					// Builds the location suffix of the organization cell from the settlement,
					// then the city, each as "abbreviation name". For example, Org "Org",
					// settlement "s." "A" and city "g." "B" give "Org (s. A, g. B)". With no names
					// at all the cell shows just "Org".
					string temp = "";
					if( !string.IsNullOrEmpty( item.SettlementName ) )
					{
						temp = temp +
							( temp.Length == 0 ? "" : ", " ) +
							item.SettlementSocr + " " +
							item.SettlementName;
					}

					if( !string.IsNullOrEmpty( item.CityName ) )
					{
						temp = temp +
							( temp.Length == 0 ? "" : ", " ) +
							item.CitySocr + " " +
							item.CityName;
					}

					dGV_BadStory [ _T_Options.CN_BAD_STORY_ORGANIZATION.Name, row ].Value = item.OrganizationName +
						( ( temp.Length == 0 ) ? "" : " (" + temp + ")" );

					dGV_BadStory [ _T_Options.CN_BAD_STORY_OFFICE_CALL.Name, row ].Value = item.OfficeName;

					if( item.ExpiationDate.HasValue )
						dGV_BadStory [ _T_Options.CN_BAD_STORY_EXPIATION_DT.Name, row ].Value = item.ExpiationDate.Value;

					if( item.OrgExpiationDate.HasValue )
						dGV_BadStory [ _T_Options.CN_BAD_STORY_ORG_EXPIATION_DT.Name, row ].Value = item.OrgExpiationDate.Value;

					if( item.DeleteDate.HasValue )
						dGV_BadStory [ _T_Options.CN_BAD_STORY_DELETE_DT.Name, row ].Value = item.DeleteDate.Value;

					// Only rows that are not deleted get a state colour. An expiation date gives
					// light green. Otherwise an organization expiation date gives yellow. With
					// neither, the row is tomato. The selection colour is set to match so the
					// state stays visible while the row is selected.
					if( !item.DeleteDate.HasValue )
					{
						if( item.ExpiationDate.HasValue )
						{
							dGV_BadStory.Rows [ row ].DefaultCellStyle.BackColor = Color.LightGreen;
							dGV_BadStory.Rows [ row ].DefaultCellStyle.SelectionBackColor = Color.LightGreen;
						}
						else if( item.OrgExpiationDate.HasValue )
						{
							dGV_BadStory.Rows [ row ].DefaultCellStyle.BackColor = Color.Yellow;
							dGV_BadStory.Rows [ row ].DefaultCellStyle.SelectionBackColor = Color.Yellow;
						}
						else
						{
							dGV_BadStory.Rows [ row ].DefaultCellStyle.BackColor = Color.Tomato;
							dGV_BadStory.Rows [ row ].DefaultCellStyle.SelectionBackColor = Color.Tomato;
						}
					}
				}

				// After filling, rows are ordered newest begin date first.
				dGV_BadStory.Sort( dGV_BadStory.Columns [_T_Options.CN_BAD_STORY_BEGIN_DT.Name], ListSortDirection.Descending );
			}

			catch ( Exception ex )
			{
				_T_Log._SetLastAction( EnumLogType.Error, "FormBadStory::BadStoryRefresh::<" + ex.Message + ">" );
			}

			button_Refresh.Enabled = true;
		}

		/// <summary>
		/// Ввод/изменение телефонного номера в поле телефонного номера окна
		/// </summary>
		/// <param name="sender">Объект, вызвавший событие</param>
		/// <param name="e">Параметры события</param>
		private void CYVADEX_tB_PhoneNum_TextChanged(object sender, EventArgs e)
		{
			// Clearing the stored command comes before the completion handler runs, so every edit
			// re-evaluates the number.
			pcGetPhoneBadStory = null;
			CYVADEX_tB_PhoneNum_evChoiceComplete( sender, true );
		}

		/// <summary>
		/// Обработчик нажатия на кнопку добавления истории проблемных заказов
		/// </summary>
		/// <param name="sender">Объект, вызвавший событие</param>
		/// <param name="e">Параметры события</param>
		private void button1_Add_Click( object sender, EventArgs e )
		{
			// The dialog receives the current phone, and only an OK result triggers a refresh.
			FormBadStorySet f = new FormBadStorySet( stPhone );

			if ( f.ShowDialog ( this ) == DialogResult.OK )
				button_Refresh_Click( sender, e );
		}

		/// <summary>
		/// Обработка нажатия кнопки "Удалить"
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_Delete_Click ( object sender, EventArgs e )
		{
			// These checks mirror dGV_BadStory_SelectionChanged. MultiSelect is off, so only the
			// first selected row matters, and the tag must be exactly a PhoneBadStory.
			if ( dGV_BadStory.SelectedRows.Count == 0 ) return;
			if ( dGV_BadStory.SelectedRows[ 0 ].Tag == null ) return;
			if ( dGV_BadStory.SelectedRows[ 0 ].Tag.GetType ( ) != typeof ( PhoneBadStory ) ) return;

			PhoneBadStory phoneBadStory = ( PhoneBadStory )dGV_BadStory.SelectedRows[ 0 ].Tag;

			// The default button is No; any answer other than Yes cancels the delete.
			if ( MessageBox.Show (	this,
									LocalizationStrings.CommonStrings.BAD_STORY_DELETE_COMPLETED,
									LocalizationStrings.CommonStrings.BAD_STORY_DELETE,
									MessageBoxButtons.YesNo,
									MessageBoxIcon.Question,
									MessageBoxDefaultButton.Button2 ) != DialogResult.Yes ) return;

			try
			{
				cyvadex.core.Commands._JSON_PCDeleteBadStory pc = new cyvadex.core.Commands._JSON_PCDeleteBadStory ( );
				pc.BadStoryId = phoneBadStory.Id;

				JsonCommandResult result;
				// A non-zero return is negated into an InternalException. On success the list is
				// reloaded, so the deleted row reappears with its delete date.
				int iRes = Commander.Instance.action( pc, true, out result );
				if( iRes != 0 ) throw new InternalException ( -iRes, result );

				button_Refresh_Click ( sender, e );
			}

			catch ( InternalException ex )
			{
				// Delete failures are shown to the user. A server error includes the text from
				// get_OracleErrorText.
				MessageBox.Show (	this,
									LocalizationStrings.CommonStrings.BAD_STORY_DELETE_ERROR + "\r\n" +
									LocalizationStrings.CommonStrings.ERROR + ": " + cyvadex.core.Utils.Global.get_OracleErrorText( ex ),
									LocalizationStrings.CommonStrings.BAD_STORY_DELETE,
									MessageBoxButtons.OK,
									MessageBoxIcon.Error );
			}

			catch ( Exception ex )
			{
				MessageBox.Show (	this,
									LocalizationStrings.CommonStrings.BAD_STORY_DELETE_ERROR + "\r\n" +
									LocalizationStrings.CommonStrings.ERROR + ": " + ex.Message,
									LocalizationStrings.CommonStrings.BAD_STORY_DELETE,
									MessageBoxButtons.OK,
									MessageBoxIcon.Error );
			}
		}

		/// <summary>
		/// Обработка изменения выделения
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dGV_BadStory_SelectionChanged ( object sender, System.EventArgs e )
		{
			// Delete is enabled only for a selected row that is tagged with a PhoneBadStory and
			// not yet deleted. The user must also hold BAD_STORY_SET, and the row's organization
			// must pass ListOrganization.IsSupervised. The chained conditions stop at the first
			// false one, so the casts run only after the type check has passed.
			button_Delete.Enabled =
				( dGV_BadStory.SelectedRows.Count == 0 ) ? false :
				( dGV_BadStory.SelectedRows[ 0 ].Tag == null ) ? false :
				( dGV_BadStory.SelectedRows[ 0 ].Tag.GetType ( ) != typeof ( PhoneBadStory ) ) ? false :
				( ( PhoneBadStory )dGV_BadStory.SelectedRows[ 0 ].Tag ).DeleteDate.HasValue ? false :
				Access.CheckAction ( EnumDBAction.BAD_STORY_SET ) &&
				ListOrganization.IsSupervised ( ( ( PhoneBadStory )dGV_BadStory.SelectedRows[ 0 ].Tag ).OrganizationId );
		}

		/// <summary>
		/// Освобождение системных ресурсов, занимаемых формой
		/// </summary>
		/// <param name="disposing">
		/// true если управляемые ресурсы должны быть удалены;
		/// иначе false.
		/// </param>
		protected override void Dispose( bool disposing )
		{
			// Besides the designer components, the form drops its reference to stPhone before the
			// base class disposes the controls.
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			if( disposing && ( stPhone != null ) )
			{
				stPhone = null;
			}
			base.Dispose( disposing );
		}


		#region Designer generated code
		/// <summary>
		/// Требуемый метод для поддержки конструктора — не изменяйте
		/// содержимое этого метода с помощью редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FormBadStory ) );
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.groupBoxAccountPay = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.dGV_BadStory = new System.Windows.Forms.DataGridView();
			this.panel2 = new System.Windows.Forms.Panel();
			this.button_Delete = new System.Windows.Forms.Button();
			this.button_Add = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button_Refresh = new System.Windows.Forms.Button();
			this.label_PhoneOrganizationName = new System.Windows.Forms.Label();
			this.label_PhoneClientName = new System.Windows.Forms.Label();
			this.textBox_OrganizationName = new System.Windows.Forms.TextBox();
			this.textBox_ClientFirstName = new System.Windows.Forms.TextBox();
			this.labelPhone = new System.Windows.Forms.Label();
			this.textBox_ClientMiddleName = new System.Windows.Forms.TextBox();
			this.textBox_ClientLastName = new System.Windows.Forms.TextBox();
			this.CYVADEX_tB_PhoneNum = new CYVADEX.ESTControls.EST_TextBox();
			this.groupBoxAccountPay.SuspendLayout();
			this.panel1.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize ) ( this.dGV_BadStory ) ).BeginInit();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxAccountPay
			// 
			resources.ApplyResources( this.groupBoxAccountPay, "groupBoxAccountPay" );
			this.groupBoxAccountPay.Controls.Add( this.panel1 );
			this.groupBoxAccountPay.Controls.Add( this.panel2 );
			this.groupBoxAccountPay.Name = "groupBoxAccountPay";
			this.groupBoxAccountPay.TabStop = false;
			// 
			// panel1
			// 
			resources.ApplyResources( this.panel1, "panel1" );
			this.panel1.Controls.Add( this.dGV_BadStory );
			this.panel1.Name = "panel1";
			// 
			// dGV_BadStory
			// 
			resources.ApplyResources( this.dGV_BadStory, "dGV_BadStory" );
			this.dGV_BadStory.AllowUserToAddRows = false;
			this.dGV_BadStory.AllowUserToDeleteRows = false;
			this.dGV_BadStory.AllowUserToOrderColumns = true;
			this.dGV_BadStory.AllowUserToResizeRows = false;
			this.dGV_BadStory.BorderStyle = System.Windows.Forms.BorderStyle.None;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dGV_BadStory.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dGV_BadStory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dGV_BadStory.DefaultCellStyle = dataGridViewCellStyle2;
			this.dGV_BadStory.MultiSelect = false;
			this.dGV_BadStory.Name = "dGV_BadStory";
			this.dGV_BadStory.ReadOnly = true;
			this.dGV_BadStory.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dGV_BadStory.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.dGV_BadStory.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dGV_BadStory.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
			this.dGV_BadStory.RowTemplate.Height = 17;
			this.dGV_BadStory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dGV_BadStory.SelectionChanged += new System.EventHandler( this.dGV_BadStory_SelectionChanged );
			// 
			// panel2
			// 
			resources.ApplyResources( this.panel2, "panel2" );
			this.panel2.Controls.Add( this.button_Delete );
			this.panel2.Controls.Add( this.button_Add );
			this.panel2.Name = "panel2";
			// 
			// button_Delete
			// 
			resources.ApplyResources( this.button_Delete, "button_Delete" );
			this.button_Delete.Name = "button_Delete";
			this.button_Delete.UseVisualStyleBackColor = true;
			this.button_Delete.Click += new System.EventHandler( this.button_Delete_Click );
			// 
			// button_Add
			// 
			resources.ApplyResources( this.button_Add, "button_Add" );
			this.button_Add.Name = "button_Add";
			this.button_Add.UseVisualStyleBackColor = true;
			this.button_Add.Click += new System.EventHandler( this.button1_Add_Click );
			// 
			// button2
			// 
			resources.ApplyResources( this.button2, "button2" );
			this.button2.Image = global::CYVADEX.Properties.Resources.Excel2007;
			this.button2.Name = "button2";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler( this.buttonExcel2007_Click );
			// 
			// button_Refresh
			// 
			resources.ApplyResources( this.button_Refresh, "button_Refresh" );
			this.button_Refresh.Name = "button_Refresh";
			this.button_Refresh.UseVisualStyleBackColor = true;
			this.button_Refresh.Click += new System.EventHandler( this.button_Refresh_Click );
			// 
			// label_PhoneOrganizationName
			// 
			resources.ApplyResources( this.label_PhoneOrganizationName, "label_PhoneOrganizationName" );
			this.label_PhoneOrganizationName.Name = "label_PhoneOrganizationName";
			// 
			// label_PhoneClientName
			// 
			resources.ApplyResources( this.label_PhoneClientName, "label_PhoneClientName" );
			this.label_PhoneClientName.Name = "label_PhoneClientName";
			// 
			// textBox_OrganizationName
			// 
			resources.ApplyResources( this.textBox_OrganizationName, "textBox_OrganizationName" );
			this.textBox_OrganizationName.Name = "textBox_OrganizationName";
			this.textBox_OrganizationName.ReadOnly = true;
			// 
			// textBox_ClientFirstName
			// 
			resources.ApplyResources( this.textBox_ClientFirstName, "textBox_ClientFirstName" );
			this.textBox_ClientFirstName.Name = "textBox_ClientFirstName";
			this.textBox_ClientFirstName.ReadOnly = true;
			// 
			// labelPhone
			// 
			resources.ApplyResources( this.labelPhone, "labelPhone" );
			this.labelPhone.Name = "labelPhone";
			// 
			// textBox_ClientMiddleName
			// 
			resources.ApplyResources( this.textBox_ClientMiddleName, "textBox_ClientMiddleName" );
			this.textBox_ClientMiddleName.Name = "textBox_ClientMiddleName";
			this.textBox_ClientMiddleName.ReadOnly = true;
			// 
			// textBox_ClientLastName
			// 
			resources.ApplyResources( this.textBox_ClientLastName, "textBox_ClientLastName" );
			this.textBox_ClientLastName.Name = "textBox_ClientLastName";
			this.textBox_ClientLastName.ReadOnly = true;
			// 
			// CYVADEX_tB_PhoneNum
			// 
			resources.ApplyResources( this.CYVADEX_tB_PhoneNum, "CYVADEX_tB_PhoneNum" );
			this.CYVADEX_tB_PhoneNum.BackColor = System.Drawing.Color.White;
			this.CYVADEX_tB_PhoneNum.CheckRegexOnExit = true;
			this.CYVADEX_tB_PhoneNum.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			this.CYVADEX_tB_PhoneNum.ForeColor = System.Drawing.SystemColors.ControlText;
			this.CYVADEX_tB_PhoneNum.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
			this.CYVADEX_tB_PhoneNum.Name = "CYVADEX_tB_PhoneNum";
			this.CYVADEX_tB_PhoneNum.PhList = null;
			this.CYVADEX_tB_PhoneNum.PhListCurrent = null;
			this.CYVADEX_tB_PhoneNum.RxList = null;
			this.CYVADEX_tB_PhoneNum.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
			this.CYVADEX_tB_PhoneNum.TextOrigin = "";
			this.CYVADEX_tB_PhoneNum.TextChanged += new System.EventHandler( this.CYVADEX_tB_PhoneNum_TextChanged );
			// 
			// FormBadStory
			// 
			resources.ApplyResources( this, "$this" );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.button2 );
			this.Controls.Add( this.textBox_ClientLastName );
			this.Controls.Add( this.textBox_ClientMiddleName );
			this.Controls.Add( this.textBox_ClientFirstName );
			this.Controls.Add( this.textBox_OrganizationName );
			this.Controls.Add( this.button_Refresh );
			this.Controls.Add( this.label_PhoneClientName );
			this.Controls.Add( this.labelPhone );
			this.Controls.Add( this.label_PhoneOrganizationName );
			this.Controls.Add( this.CYVADEX_tB_PhoneNum );
			this.Controls.Add( this.groupBoxAccountPay );
			this.KeyPreview = true;
			this.Name = "FormBadStory";
			this.groupBoxAccountPay.ResumeLayout( false );
			this.panel1.ResumeLayout( false );
			( ( System.ComponentModel.ISupportInitialize ) ( this.dGV_BadStory ) ).EndInit();
			this.panel2.ResumeLayout( false );
			this.ResumeLayout( false );
			this.PerformLayout();

		}

		/// <summary>
		/// Требуется переменная конструктора.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Hosts panel1 with the grid and panel2 with the Add and Delete buttons.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBoxAccountPay;
		/// <summary>
		/// Set up in the designer as read-only, with single full-row selection. Its
		/// SelectionChanged event drives whether Delete is enabled.
		/// </summary>
		private System.Windows.Forms.DataGridView dGV_BadStory;
		/// <summary>
		/// Carries the Excel image and is wired to buttonExcel2007_Click.
		/// </summary>
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button_Refresh;
		/// <summary>
		/// Masked phone input whose pattern list InitControls fills. Its TextChanged event starts
		/// the lookup.
		/// </summary>
		private CYVADEX.ESTControls.EST_TextBox CYVADEX_tB_PhoneNum;
		private System.Windows.Forms.Label label_PhoneOrganizationName;
		private System.Windows.Forms.Label label_PhoneClientName;
		private System.Windows.Forms.TextBox textBox_OrganizationName;
		private System.Windows.Forms.TextBox textBox_ClientFirstName;
		private System.Windows.Forms.Label labelPhone;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button button_Delete;
		private System.Windows.Forms.Button button_Add;
		private System.Windows.Forms.TextBox textBox_ClientMiddleName;
		private System.Windows.Forms.TextBox textBox_ClientLastName;
		#endregion
	}
}

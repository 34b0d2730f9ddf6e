/*
 * Fills the History tab's grid with records found to match the current staff member, tints tabs by
 * what those matches show, offers free callsigns in a BralaFen picker, and manages the staff
 * member's rent periods. RefreshHistoryDataGridView clears the grid, checks that the staff member
 * has enough identifying data, builds a search request and sends it through Commander with a
 * callback. RefreshFindStaffAsync turns the shared listFindStaff into grid rows and stores a Color
 * in tP_History.Tag, which tabC_DrawItem paints behind the tab text. Init_Filter_Callsign gets its
 * candidates from GetFreeCallsigns. The rent buttons open dialogs and then call RefreshRent,
 * passing the rent to reselect.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CYVADEX.App;
using CYVADEX.ESTControls;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using LocalizationStrings;
using CYVADEX.Core;
using CYVADEX.Core.Interfaces;
using CYVADEX.Forms;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using System.Globalization;
using System.Drawing;

namespace CYVADEX.UserControls
{
    public partial class UCStaffProperty : UserControl, IProperty
    {
        private void RefreshFindStaffAsync()
        {
            // With no staff object loaded there is nothing to compare against, so the grid and the
            // tab colour are left untouched.
            if (estObject == null) return;
            Staff staff = (Staff)estObject;
            try
            {
                // The three flags only ever go from false to true during one pass. Once an entry
                // sets a flag, later entries cannot clear it. Together they choose the History tab
                // colour after the loop.
                bool bLastNameEqual = false;
                bool bDismiss = false;
                bool bOnlyDismiss = false;
                // The tooltip text is reused for every comparison column. Each branch assigns it
                // before it is written, so one column's text never carries into the next.
                string s_tt = "";
                int RowIndex = 0;
                foreach (_ST_FindStaff stFindStaff in listFindStaff)
                {
                    // расчитывем цвет заливки
                    if (bLastNameEqual == false)
                    {
                        // The entry counts as a plain match in two cases. One is a different staff
                        // id with no dismiss type (null or empty). The other is dismiss type "1"
                        // with no dismiss info. The staff member's own record with no dismiss type
                        // does not count.
                        if ((stFindStaff.StaffId != staff.Id &&
                             (stFindStaff.StaffDismissTypeId == null || stFindStaff.StaffDismissTypeId.Length == 0)) ||
                            (stFindStaff.StaffDismissTypeId == "1" &&
                             (stFindStaff.DismissInfo == null || stFindStaff.DismissInfo.Length == 0)))
                        {
                            bLastNameEqual = true;
                        }
                    }

                    if (bDismiss == false)
                    {
                        // The entry counts as dismissed when it has type "1" with dismiss info
                        // filled in, or type "3". For example, type "1" with empty info falls
                        // under the check above, not this one.
                        if ((stFindStaff.StaffDismissTypeId == "1" &&
                            stFindStaff.DismissInfo != null && stFindStaff.DismissInfo.Length > 0) ||
                            stFindStaff.StaffDismissTypeId == "3")
                        {
                            bDismiss = true;
                        }
                    }

                    // Type "2" outranks every other flag when the tab colour is chosen below.
                    if (bOnlyDismiss == false)
                        if (stFindStaff.StaffDismissTypeId == "2")
                            bOnlyDismiss = true;

                    {
                        // Rows.Add returns the index of the new empty row. All cells of this entry
                        // are written through that index before the grid is sorted.
                        RowIndex = dGV_History.Rows.Add();

                        {
                            // подразделение
                            Organization stOrganization = ((ListBase<Organization>)ListOrganization.Get()).Find( stFindStaff.OrganizationId );
                            dGV_History[_T_Options.CN_STAFF_HISTORY_ORGANIZATION.Name, RowIndex].Value
                                = stOrganization == null ? "" : stOrganization.Name;

                            // Each comparison field has three states, and the same pattern repeats
                            // for every field below. Null shows the question icon. A value of 1
                            // shows the tick. Any other value, including 0 or 2, shows the cross.
                            // The tooltip is set to the matching text.
                            if ( stFindStaff.LastNameEqual != null )
                            {
                                if ( stFindStaff.LastNameEqual.Value == 1 )
                                {
                                    dGV_History[_T_Options.CN_STAFF_HISTORY_LAST_NAME_EQUAL.Name, RowIndex].Value = Properties.Resources.is_equal_tick;
                                    s_tt = CommonStrings.IS_EQUAL_TICK;
                                }
                                else
                                {
                                    dGV_History[_T_Options.CN_STAFF_HISTORY_LAST_NAME_EQUAL.Name, RowIndex].Value = Properties.Resources.is_equal_cross;
                                    s_tt = CommonStrings.IS_EQUAL_CROSS;
                                }
                            }
                            else
                            {
                                dGV_History[_T_Options.CN_STAFF_HISTORY_LAST_NAME_EQUAL.Name, RowIndex].Value = Properties.Resources.is_equal_question;
                                s_tt = CommonStrings.IS_EQUAL_QUESTION;
                            }
                            dGV_History[_T_Options.CN_STAFF_HISTORY_LAST_NAME_EQUAL.Name, RowIndex].ToolTipText = s_tt;

                            if ( stFindStaff.FirstNameEqual != null )
                            {
                                if ( stFindStaff.FirstNameEqual.Value == 1 )
                                {
                                    dGV_History[_T_Options.CN_STAFF_HISTORY_FIRST_NAME_EQUAL.Name, RowIndex].Value = Properties.Resources.is_equal_tick;
                                    s_tt = CommonStrings.IS_EQUAL_TICK;
                                }
                                else
                                {
                                    dGV_History[_T_Options.CN_STAFF_HISTORY_FIRST_NAME_EQUAL.Name, RowIndex].Value = Properties.Resources.is_equal_cross;
                                    s_tt = CommonStrings.IS_EQUAL_CROSS;
                                }
                            }
                            else
                            {
                                dGV_History[_T_Options.CN_STAFF_HISTORY_FIRST_NAME_EQUAL.Name, RowIndex].Value = Properties.Resources.is_equal_question;
                                s_tt = CommonStrings.IS_EQUAL_QUESTION;
                            }
                            dGV_History[_T_Options.CN_STAFF_HISTORY_FIRST_NAME_EQUAL.Name, RowIndex].ToolTipText = s_tt;

                            if ( stFindStaff.MiddleNameEqual != null )
                            {
                                if ( stFindStaff.MiddleNameEqual.Value == 1 )
                                {
                                    dGV_History[_T_Options.CN_STAFF_HISTORY_MIDDLE_NAME_EQUAL.Name, RowIndex].Value = Properties.Resources.is_equal_tick;
                                    s_tt = CommonStrings.IS_EQUAL_TICK;
                                }
                                else
                                {
                                    dGV_History[_T_Options.CN_STAFF_HISTORY_MIDDLE_NAME_EQUAL.Name, RowIndex].Value = Properties.Resources.is_equal_cross;
                                    s_tt = CommonStrings.IS_EQUAL_CROSS;
                                }
                            }
                            else
                            {
                                dGV_History[_T_Options.CN_STAFF_HISTORY_MIDDLE_NAME_EQUAL.Name, RowIndex].Value = Properties.Resources.is_equal_question;
                                s_tt = CommonStrings.IS_EQUAL_QUESTION;
                            }
                            dGV_History[_T_Options.CN_STAFF_HISTORY_MIDDLE_NAME_EQUAL.Name, RowIndex].ToolTipText = s_tt;

                            if ( stFindStaff.BirthDateEqual != null )
                            {
                                if ( stFindStaff.BirthDateEqual.Value == 1 )
                                {
                                    dGV_History[_T_Options.CN_STAFF_HISTORY_BIRTH_DATE_EQUAL.Name, RowIndex].Value = Properties.Resources.is_equal_tick;
                                    s_tt = CommonStrings.IS_EQUAL_TICK;
                                }
                                else
                                {
                                    dGV_History[_T_Options.CN_STAFF_HISTORY_BIRTH_DATE_EQUAL.Name, RowIndex].Value = Properties.Resources.is_equal_cross;
                                    s_tt = CommonStrings.IS_EQUAL_CROSS;
                                }
                            }
                            else
                            {
                                dGV_History[_T_Options.CN_STAFF_HISTORY_BIRTH_DATE_EQUAL.Name, RowIndex].Value = Properties.Resources.is_equal_question;
                                s_tt = CommonStrings.IS_EQUAL_QUESTION;
                            }
                            dGV_History[_T_Options.CN_STAFF_HISTORY_BIRTH_DATE_EQUAL.Name, RowIndex].ToolTipText = s_tt;

                            if ( stFindStaff.PensionInsuranceEqual != null )
                            {
                                if ( stFindStaff.PensionInsuranceEqual.Value == 1 )
                                {
                                    dGV_History[_T_Options.CN_STAFF_HISTORY_PENSION_INSURANCE_EQUAL.Name, RowIndex].Value = Properties.Resources.is_equal_tick;
                                    s_tt = CommonStrings.IS_EQUAL_TICK;
                                }
                                else
                                {
                                    dGV_History[_T_Options.CN_STAFF_HISTORY_PENSION_INSURANCE_EQUAL.Name, RowIndex].Value = Properties.Resources.is_equal_cross;
                                    s_tt = CommonStrings.IS_EQUAL_CROSS;
                                }
                            }
                            else
                            {
                                dGV_History[_T_Options.CN_STAFF_HISTORY_PENSION_INSURANCE_EQUAL.Name, RowIndex].Value = Properties.Resources.is_equal_question;
                                s_tt = CommonStrings.IS_EQUAL_QUESTION;
                            }
                            dGV_History[_T_Options.CN_STAFF_HISTORY_PENSION_INSURANCE_EQUAL.Name, RowIndex].ToolTipText = s_tt;

                            if ( stFindStaff.TaxNumEqual != null )
                            {
                                if ( stFindStaff.TaxNumEqual.Value == 1 )
                                {
                                    dGV_History[_T_Options.CN_STAFF_HISTORY_TAX_NUM_EQUAL.Name, RowIndex].Value = Properties.Resources.is_equal_tick;
                                    s_tt = CommonStrings.IS_EQUAL_TICK;
                                }
                                else
                                {
                                    dGV_History[_T_Options.CN_STAFF_HISTORY_TAX_NUM_EQUAL.Name, RowIndex].Value = Properties.Resources.is_equal_cross;
                                    s_tt = CommonStrings.IS_EQUAL_CROSS;
                                }
                            }
                            else
                            {
                                dGV_History[_T_Options.CN_STAFF_HISTORY_TAX_NUM_EQUAL.Name, RowIndex].Value = Properties.Resources.is_equal_question;
                                s_tt = CommonStrings.IS_EQUAL_QUESTION;
                            }
                            dGV_History[_T_Options.CN_STAFF_HISTORY_TAX_NUM_EQUAL.Name, RowIndex].ToolTipText = s_tt;

                            if ( stFindStaff.DocSerEqual != null )
                            {
                                if ( stFindStaff.DocSerEqual.Value == 1 )
                                {
                                    dGV_History[_T_Options.CN_STAFF_HISTORY_DOC_SER_EQUAL.Name, RowIndex].Value = Properties.Resources.is_equal_tick;
                                    s_tt = CommonStrings.IS_EQUAL_TICK;
                                }
                                else
                                {
                                    dGV_History[_T_Options.CN_STAFF_HISTORY_DOC_SER_EQUAL.Name, RowIndex].Value = Properties.Resources.is_equal_cross;
                                    s_tt = CommonStrings.IS_EQUAL_CROSS;
                                }
                            }
                            else
                            {
                                dGV_History[_T_Options.CN_STAFF_HISTORY_DOC_SER_EQUAL.Name, RowIndex].Value = Properties.Resources.is_equal_question;
                                s_tt = CommonStrings.IS_EQUAL_QUESTION;
                            }
                            dGV_History[_T_Options.CN_STAFF_HISTORY_DOC_SER_EQUAL.Name, RowIndex].ToolTipText = s_tt;

                            if ( stFindStaff.DocNumEqual != null )
                            {
                                if ( stFindStaff.DocNumEqual.Value == 1 )
                                {
                                    dGV_History[_T_Options.CN_STAFF_HISTORY_DOC_NUM_EQUAL.Name, RowIndex].Value = Properties.Resources.is_equal_tick;
                                    s_tt = CommonStrings.IS_EQUAL_TICK;
                                }
                                else
                                {
                                    dGV_History[_T_Options.CN_STAFF_HISTORY_DOC_NUM_EQUAL.Name, RowIndex].Value = Properties.Resources.is_equal_cross;
                                    s_tt = CommonStrings.IS_EQUAL_CROSS;
                                }
                            }
                            else
                            {
                                dGV_History[_T_Options.CN_STAFF_HISTORY_DOC_NUM_EQUAL.Name, RowIndex].Value = Properties.Resources.is_equal_question;
                                s_tt = CommonStrings.IS_EQUAL_QUESTION;
                            }
                            dGV_History[_T_Options.CN_STAFF_HISTORY_DOC_NUM_EQUAL.Name, RowIndex].ToolTipText = s_tt;

                            if ( stFindStaff.DocDateEqual != null )
                            {
                                if ( stFindStaff.DocDateEqual.Value == 1 )
                                {
                                    dGV_History[_T_Options.CN_STAFF_HISTORY_DOC_DATE_EQUAL.Name, RowIndex].Value = Properties.Resources.is_equal_tick;
                                    s_tt = CommonStrings.IS_EQUAL_TICK;
                                }
                                else
                                {
                                    dGV_History[_T_Options.CN_STAFF_HISTORY_DOC_DATE_EQUAL.Name, RowIndex].Value = Properties.Resources.is_equal_cross;
                                    s_tt = CommonStrings.IS_EQUAL_CROSS;
                                }
                            }
                            else
                            {
                                dGV_History[_T_Options.CN_STAFF_HISTORY_DOC_DATE_EQUAL.Name, RowIndex].Value = Properties.Resources.is_equal_question;
                                s_tt = CommonStrings.IS_EQUAL_QUESTION;
                            }
                            dGV_History[_T_Options.CN_STAFF_HISTORY_DOC_DATE_EQUAL.Name, RowIndex].ToolTipText = s_tt;


                            // The accept and dismiss dates are stored as they come, so a null
                            // dismiss date leaves the cell empty.
                            dGV_History[_T_Options.CN_STAFF_HISTORY_ACCEPT_DT.Name, RowIndex].Value = stFindStaff.AcceptDate;
                            dGV_History[_T_Options.CN_STAFF_HISTORY_DISMISS_DT.Name, RowIndex].Value = stFindStaff.DismissDate;

                            // The dismiss type id is looked up in the dismiss-type list. An
                            // unknown or empty id shows an empty name.
                            _ST_StaffDismissType stStaffDismissType =
                                _List_StaffDismissType.Find( stFindStaff.StaffDismissTypeId );
                            dGV_History[_T_Options.CN_STAFF_HISTORY_DISMISS_TYPE.Name, RowIndex].Value
                                = stStaffDismissType == null ? "" : stStaffDismissType.Name;

                            dGV_History[_T_Options.CN_STAFF_HISTORY_DISMISS_INFO.Name, RowIndex].Value
                                = stFindStaff.DismissInfo;

                            // The row Tag holds a new Staff object with only Id, OrganizationId
                            // and ExistPhoto set. Code that reads the Tag gets no other fields of
                            // the found record from it.
                            Staff stStaffHistory = new Staff() { Id = stFindStaff.StaffId };
                            stStaffHistory.OrganizationId = stFindStaff.OrganizationId;
                            stStaffHistory.ExistPhoto = stFindStaff.ExistPhoto;
                            dGV_History.Rows[RowIndex].Tag = stStaffHistory;
                        }
                    }
                }

                // Sorting happens after all rows are filled, so row 0 afterwards is the match with
                // the earliest accept date, not the first entry in listFindStaff.
                dGV_History.Sort( dGV_History.Columns[_T_Options.CN_STAFF_HISTORY_ACCEPT_DT.Name],
                    System.ComponentModel.ListSortDirection.Ascending );

                // The selection handler is called directly with EventArgs.Empty. Dependent
                // controls are therefore refreshed for the first row whether or not setting
                // Selected raised the event itself.
                if ( dGV_History.RowCount > 0 )
                {
                    dGV_History.Rows[0].Selected = true;
                    dGV_History_SelectionChanged( dGV_History, EventArgs.Empty );
                }

                // The colour priority is red when any entry has type "2", then pale yellow for
                // dismissed entries, then pale green for plain matches. With no flags set, the Tag
                // is null and tabC_DrawItem paints no overlay. For example, one entry of another
                // staff id with no type plus one entry of type "3" gives pale yellow.
                if ( bOnlyDismiss == true )
                    tP_History.Tag = Color.Red;
                else
                    if ( bDismiss == true )
                        tP_History.Tag = Color.FromArgb( 255, 255, 128 );
                    else
                        if ( bLastNameEqual == true )
                            tP_History.Tag = Color.FromArgb( 128, 255, 128 );
                        else
                            tP_History.Tag = null;

                // Invalidate(true) also repaints child controls, so tabC_DrawItem runs again and
                // picks up the new Tag colour.
                tabC.Invalidate( true ); // Redraw control
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clears the history grid first, so the grid is empty even if the search is skipped or
        /// fails.
        /// </summary>
        private void RefreshHistoryDataGridView( Staff _stStaff )
        {
            try
            {
                dGV_History.Rows.Clear();
                // The search runs only if at least one complete identity key exists. The keys are:
                // last name, first name and birth date together; pension insurance; tax number; or
                // passport series and number together. For example, a card with only a last name
                // and a tax number still searches, because the tax number alone is enough.
                if ( ( string.IsNullOrEmpty( _stStaff.LastName ) == true ||
                       string.IsNullOrEmpty( _stStaff.FirstName ) == true ||
                       _stStaff.BirthDate == null ) &&
                     string.IsNullOrEmpty( _stStaff.PensionInsurance ) == true &&
                     string.IsNullOrEmpty( _stStaff.TaxNum ) == true &&
                     ( string.IsNullOrEmpty( _stStaff.PassportSer ) == true ||
                       string.IsNullOrEmpty( _stStaff.PassportNum ) == true ) )
                {
                    // The tabs are repainted so the History tab reflects the now empty grid before
                    // returning.
                    tabC.Invalidate( true );
                    return;
                }
                // In offline mode the grid stays cleared and no request is sent.
                if ( Global.IsOffline == true ) return;


                // Only non-empty strings are copied into the request, so blank fields keep the
                // request's defaults. The middle name is sent even though it takes no part in the
                // check above. The birth date and document date are copied as they are, including
                // null.
                _JSON_PCFindStaff pcFindStaff = new _JSON_PCFindStaff();
                if ( string.IsNullOrEmpty( _stStaff.LastName ) == false ) pcFindStaff.LastName = _stStaff.LastName;
                if ( string.IsNullOrEmpty( _stStaff.FirstName ) == false ) pcFindStaff.FirstName = _stStaff.FirstName;
                if ( string.IsNullOrEmpty( _stStaff.MiddleName ) == false ) pcFindStaff.MiddleName = _stStaff.MiddleName;
                pcFindStaff.BirthDate = _stStaff.BirthDate;
                if ( string.IsNullOrEmpty( _stStaff.PensionInsurance ) == false )
                    pcFindStaff.PensionInsurance = _stStaff.PensionInsurance;
                if ( string.IsNullOrEmpty( _stStaff.TaxNum ) == false )
                    pcFindStaff.TaxNum = _stStaff.TaxNum;
                if ( string.IsNullOrEmpty( _stStaff.PassportSer ) == false )
                    pcFindStaff.DocSer = _stStaff.PassportSer;
                if ( string.IsNullOrEmpty( _stStaff.PassportNum ) == false )
                    pcFindStaff.DocNum = _stStaff.PassportNum;
                pcFindStaff.DocDate = _stStaff.DocDate;

                // The shared result list is emptied before the new request, so matches from an
                // earlier search are not mixed into this one.
                listFindStaff.Clear();

                JsonCommandResult jsonAnswer;
                // The request is sent with a callback. A non-zero return code is rethrown as an
                // InternalException with its sign flipped, and the empty catch below then swallows
                // it, so a failed search leaves the grid empty without a message.
                int iRes = Commander.Instance.action( pcFindStaff, false, _json_PCFindStaff_CallBack, out jsonAnswer );
                if ( iRes != 0 )
                    throw new InternalException( -iRes, jsonAnswer );
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stores the colour for the page in TabColors and repaints the tab control, so
        /// tabControl1_DrawItem can use it.
        /// </summary>
        private void SetTabHeader( TabPage page, Color color )
        {
            TabColors[page] = color;
            tabC.Invalidate();
        }

        private void tabControl1_DrawItem( object sender, DrawItemEventArgs e )
        {
            try
            {
                // Drawing happens only in OwnerDrawFixed mode. A page with no stored colour, or
                // with any stored colour other than LightSalmon, returns without drawing anything
                // here.
                if ( tabC.DrawMode == TabDrawMode.OwnerDrawFixed )
                {
                    TabPage thisTab = tabC.TabPages[e.Index];
                    if ( TabColors.ContainsKey( thisTab ) == false )
                        return;

                    Color c = TabColors[thisTab];
                    if ( c != Color.LightSalmon )
                        return;
                    // A stored LightSalmon is painted as the lighter BlanchedAlmond.
                    c = Color.BlanchedAlmond;

                    Graphics g = e.Graphics;
                    TabPage Tab = (TabPage)tabC.TabPages[e.Index];
                    StringFormat sf = new StringFormat();
                    sf.Alignment = StringAlignment.Center;
                    // The text rectangle starts 3 pixels below the tab bounds and is 3 pixels
                    // shorter, so the centred black text sits a little lower than the filled
                    // background.
                    RectangleF recf = new RectangleF( e.Bounds.X, e.Bounds.Y + 3,
                        e.Bounds.Width, e.Bounds.Height - 3 );
                    SolidBrush sb = new SolidBrush( c );
                    System.Drawing.Drawing2D.LinearGradientBrush lgb = new System.Drawing.Drawing2D.LinearGradientBrush(
                        new Point( 0, e.Bounds.Height + 3 ), new Point( 0, 0 ), SystemColors.ButtonFace, c );

                    if ( tabC.SelectedIndex == e.Index )
                        sb.Color = c;
                    g.FillRectangle( sb, e.Bounds );
                    g.DrawString( Tab.Text, tabC.Font,
                        new SolidBrush( Color.Black ), recf, sf );
                }
            }
            catch( Exception exc )
            {
                // Drawing errors are written to the console and to the logger, and are not
                // rethrown, so one failed tab paint does not stop the others.
                Console.WriteLine( exc.Message + "\r\n" + exc.StackTrace );
                Global.Logger.MessageError( "<ucStaffproperty::tabControl1_DrawItem> " + exc.Message + "\n" + exc.StackTrace );
            }
        }

		/// <summary>
		/// Returns up to ten callsign strings for the current staff member's office. Each one is
		/// the filter followed by a counter that IsEmptyCallSignName reports as free. The list is
		/// ordered by length first.
		/// </summary>
		private List<String> GetFreeCallsigns( String filter, int num = 0 )
		{
			// When num is not given, it is set to the staff count plus 10 if that sum is below
			// 100, otherwise 200. For example, 50 staff give 60, and 95 staff give 200.
			if ( num == 0 )
				num = ( ListStaff.FindAll().Count + 10 < 100 ) ? ( ListStaff.FindAll().Count + 10 ) : 200;


			List<String> existsCallsigns = new List<String>();
			// A non-blank filter is itself the first entry and counts toward the ten.
			if ( !string.IsNullOrWhiteSpace( filter ) )
				existsCallsigns.Add( filter );

			int i = 1;
			// The counter starts at 1 and keeps increasing until ten entries are collected. For
			// filter "5" the candidates are "51", "52" and so on, and only those reported free are
			// kept. Invariant culture keeps the digits plain ASCII whatever the user's locale.
			while ( existsCallsigns.Count < 10 )
			{
				if ( ListStaff.Get().IsEmptyCallSignName( ((Staff)estObject).OfficeId,
					filter + i.ToString( CultureInfo.InvariantCulture ) ) )
					existsCallsigns.Add( filter + i.ToString( CultureInfo.InvariantCulture ) );

				i++;
			}

			// Shorter strings sort first, and strings of equal length are compared
			// case-insensitively. For example, "5" comes before "51", and "59" comes before "510",
			// even though "510" would come first in plain text order.
			existsCallsigns.Sort( ( x, y ) =>
			{
				if ( x.Length > y.Length ) return 1;
				if ( x.Length < y.Length ) return -1;
				return String.Compare( x, 0, y, 0, y.Length, true );
			} );

			return existsCallsigns;
		}

		/// <summary>
		/// Fills the BralaFen drop-down with at most ten numeric callsign suggestions built from
		/// the typed filter.
		/// </summary>
		private void Init_Filter_Callsign( ESTControls.BralaFen ucbralaFen, String sFilter )
		{
			_T_List<_ST_BralaFenItem> listItem = new _T_List<_ST_BralaFenItem>();
			List<String> existsCallsigns = new List<String>();

			try
			{
				long intt = 0;
				// Only a filter that parses as a whole number is kept. Null or text such as "ab"
				// is replaced with an empty string, and the control's filter is reset to match, so
				// suggestions then start from "1".
				if ( null == sFilter || !long.TryParse( sFilter, out intt ) )
				{
					sFilter = "";
					ucbralaFen.Filter = sFilter;
				}

				// A filter that has already reached the control's maximum length cannot take
				// another digit, so it is offered as the only item instead of searching for longer
				// callsigns.
				if ( sFilter.Length < ucbralaFen.MaxTextLength )
					existsCallsigns = GetFreeCallsigns( sFilter );
				else
					existsCallsigns.Add( sFilter );


				for ( int n = 0; n < existsCallsigns.Count; n++ )
				{
					// Each callsign is used as both text and value. Its integer form is passed as
					// well. The item position starts at 1.
					var callsign = existsCallsigns[n];
					listItem.Add( new _ST_BralaFenItem( callsign, callsign,
						Convert.ToInt32( callsign ), Color.Silver, 1, n + 1 ) );

					// The list is capped at ten items, even if more candidates were returned.
					if ( listItem.Count >= 10 )
						break;
				}
				// The data source is set only when every item was built. If Convert.ToInt32
				// throws, for example for a number beyond the int range, the error is logged and
				// the control keeps its previous list.
				ucbralaFen.DataSource = listItem;
			}
			catch ( Exception exc )
			{
				String s_Error = "<ucStaffProperty::Init_Filter_Callsign> " + exc.Message;
				Global.Logger.MessageError( s_Error );
			}
		}
		/// <summary>
		/// Runs when the user finishes choosing a callsign. It writes the control's text into the
		/// staff object, reports the change and validation state through OnChanged, and then
		/// validates the control.
		/// </summary>
		private void EST_CB_Callsign__ChoiceComplete( object sender, bool bValidated )
		{
			try
			{
				// The sender's Tag must hold the EnumStaffProperties value of the field it edits.
				// That value is passed to IsModifyProperty below.
				EnumStaffProperties enm = (EnumStaffProperties)((BralaFen)sender).Tag;
				((Staff)estObject).CallsignName = ((BralaFen)sender).Text;

				// The staff object counts as modified if this property changed or if any property
				// changed. IsCorrectProperty supplies the second argument, whether the record is
				// valid.
				bool bModify = ListStaff.Get().IsModifyProperty( (Staff)estObject, enm );
				if ( OnChanged != null )
					OnChanged(
						bModify || ListStaff.Get().IsModifyProperty( (Staff)estObject ),
						ListStaff.Get().IsCorrectProperty( (Staff)estObject )
						);

				// Validation runs with a new, uncancelled CancelEventArgs. Anything it cancels has
				// no effect on this method.
				_Validating( sender, new System.ComponentModel.CancelEventArgs() );
			}
			catch ( Exception exc )
			{
				// Errors are sent to the logger's remote-server reporting and are not rethrown.
				Global.Logger.MessageExceptionToRemoteServer( exc, "<ucStaffProperty::EST_CB_Callsign__ChoiceComplete>" );
			}
		}

        private void tabC_DrawItem( object sender, DrawItemEventArgs e )
        {
            TabControl tabc = (TabControl)sender;

            // The draw event can arrive for an index that no longer exists, for example while
            // pages are being removed, so it is ignored.
            if ( e.Index >= tabc.TabCount ) return;

            TabPage page = tabc.TabPages[e.Index];

            Rectangle bounds = tabc.GetTabRect( e.Index );
            // The text rectangle is captured before the selected or unselected adjustments to
            // bounds below, so the text stays centred on the original tab rectangle.
            RectangleF rectF = bounds;

            var isSelected = tabc.SelectedIndex == e.Index;

            if ( Application.RenderWithVisualStyles )
            {
                // With visual styles, the selected tab is filled white and extended 2 pixels down.
                // Unselected tabs are shifted down 1 pixel and drawn with the themed normal tab
                // background and a flat edge.
                if ( isSelected )
                {
                    bounds.Height += 2;
                    e.Graphics.FillRectangle( new SolidBrush( Color.White ), bounds );
                }
                else
                {
                    bounds.Y += 1;
                    var renderer = new System.Windows.Forms.VisualStyles.VisualStyleRenderer( System.Windows.Forms.VisualStyles.VisualStyleElement.Tab.TabItem.Normal );
                    renderer.DrawBackground( e.Graphics, bounds );
                    renderer.DrawEdge(e.Graphics, bounds, System.Windows.Forms.VisualStyles.Edges.Diagonal, System.Windows.Forms.VisualStyles.EdgeStyle.Sunken, System.Windows.Forms.VisualStyles.EdgeEffects.Flat);
                }
            }
            else
            {
                // Without visual styles, the selected tab is extended 10 pixels so its fill covers
                // the border under it.
                if ( isSelected ) bounds.Height += 10;

                e.Graphics.FillRectangle( new SolidBrush( SystemColors.Control ), bounds );
            }

            StringFormat flags = new StringFormat();
            flags.Alignment = StringAlignment.Center;
            flags.LineAlignment = StringAlignment.Center;
            flags.FormatFlags = StringFormatFlags.NoWrap;

            Brush textBrush = new SolidBrush( page.ForeColor );

            // A Color in the page Tag, as set by RefreshFindStaffAsync, is painted over the whole
            // tab. On the red fill the text switches to white, while other colours keep the page's
            // own fore colour.
            if ( page.Tag != null && page.Tag.GetType() == typeof( Color ) )
            {
                e.Graphics.FillRectangle( new SolidBrush( (Color)page.Tag ), bounds );
                if( (Color)page.Tag == Color.Red)
                    textBrush = new SolidBrush( Color.White );
            }

            // The text is drawn with this control's font, not the tab control's font. NoWrap keeps
            // long titles on one line.
            e.Graphics.DrawString( page.Text, this.Font, textBrush, rectF, flags );
        }

        // Перед приемом на работу
        private void tSB_Rent_Begin_Click( object sender, EventArgs e )
        {
            // The user needs the rent-set permission; without it the button does nothing.
            if ( Access.CheckAction( EnumDBAction.STAFF_RENT_SET ) == false )
                return;

            BaseObject staff = (BaseObject)estObject;

            if ( staff.Id.Length == 0 )
            {
                // если карточка нового сотрудника еще не сохранена, сохраняем
                StCompleted stCompleted = new StCompleted();
                // OnComplete is called twice for an unsaved card. The first call only checks
                // whether the record is correct. The second, with IsSave set, saves it. An
                // incorrect card stops here, so no rent is created for it.
                OnComplete(stCompleted);
                if ( stCompleted.IsCorrect == true )
                {
                    stCompleted.IsSave = true;
                    OnComplete(stCompleted);
                }
                else return;
            }
            // если сотрудник записан в новую карточку
            if ( staff.Id.Length == 0 ) return;

            _ST_StaffRent stStaffRent = new _ST_StaffRent();
            stStaffRent.StaffId = staff.Id;
            // сразу выставить на след день
            stStaffRent.BeginDate = Clock.DBDateTimeLast.AddDays( 1 ).Date;

            FormStaffRentProperty formStaffRent = new FormStaffRentProperty( stStaffRent );
            // Only on OK is the rent list reloaded, with the new rent passed so its row gets
            // selected.
            if ( formStaffRent.ShowDialog( this ) == DialogResult.OK )
                RefreshRent( stStaffRent );
        }

        /// <summary>
        /// Reloads all rent rows for the current staff member and selects the row whose Id matches
        /// the rent passed in, if that rent is not null.
        /// </summary>
        private void RefreshRent( _ST_StaffRent _stStaffRent )
        {
            Staff staff = (Staff)estObject;

            // The grid is cleared before the null check, so with no staff object it ends up empty.
            dGV_Rent.Rows.Clear();
            if ( staff == null )
            {
                return;
            }

            int iRowIndex = 0;
            int iSelectIndex = -1;

            try
            {
                // The list is refreshed for this staff member using the date chosen in the rent
                // date picker. All loaded rents for the staff id are then shown.
                _List_Rent.RefreshList( staff.Id, "", dateTimePicker_Rent.Value.Date);
                foreach ( _ST_StaffRent stStaffRentLoad in _List_Rent.FindAll( staff.Id, "" ) )
                {
                    iRowIndex = dGV_Rent.Rows.Add();
                    dGV_Rent[_T_Options.CN_STAFF_RENT_BEGIN_DT.Name, iRowIndex].Value = stStaffRentLoad.BeginDate;
                    dGV_Rent[_T_Options.CN_STAFF_RENT_END_DT.Name, iRowIndex].Value = stStaffRentLoad.EndDate;
                    // The car cell shows an empty string when there is no car. Otherwise it shows
                    // the friendly registration number, a space, and the model text, which is
                    // empty when the model is null.
                    dGV_Rent[_T_Options.CN_STAFF_RENT_CAR.Name, iRowIndex].Value 
                        = stStaffRentLoad.Car == null ? "" : stStaffRentLoad.Car.RegnumFrendly 
                        + " "
                        + (stStaffRentLoad.Car.Model == null ? "" : stStaffRentLoad.Car.Model.ToString());
                    dGV_Rent.Rows[iRowIndex].Tag = stStaffRentLoad;
                    // Read-only rents are shown with a light red background and red text when
                    // selected.
                    if (stStaffRentLoad.ReadOnly)
                    {
                        dGV_Rent.Rows[iRowIndex].DefaultCellStyle.BackColor = Color.FromArgb(255, 128, 128);
                        dGV_Rent.Rows[iRowIndex].DefaultCellStyle.SelectionForeColor = Color.FromArgb(255, 0, 0);
                    }
                    if ( _stStaffRent != null && stStaffRentLoad.Id == _stStaffRent.Id ) iSelectIndex = iRowIndex;
                }

                if (dGV_Rent.RowCount > 0)
                {
                    // A row is selected only when the passed rent was found among the loaded rows.
                    if (iSelectIndex >= 0 & dGV_Rent.RowCount >= iSelectIndex)
                        dGV_Rent.Rows[iSelectIndex].Selected = true;
                }
                // The selection handler is called even when no row was selected, so dependent
                // controls are updated for the cleared or unselected grid too.
                dGV_Rent_SelectionChanged( dGV_Rent, EventArgs.Empty );
                // After sorting, the newest start date is on top. The sort runs after selection,
                // and the selected row object moves with it.
                dGV_Rent.Sort( dGV_Rent.Columns[ _T_Options.CN_STAFF_RENT_BEGIN_DT.Name ], System.ComponentModel.ListSortDirection.Descending );
            }
            catch( Exception exc )
            {
                // Load errors are logged and leave whatever rows were added before the failure.
                _T_Log._SetLastAction( EnumLogType.Error, "UC_StaffProperty::RefreshRent[" + exc.Message + "]" );
            }
        }

        private void tSB_Rent_End_Click( object sender, EventArgs e )
        {
            // The button does nothing in four cases: no selected row, a Tag that is not a
            // _ST_StaffRent, an end date that is already at or before the last database time, or a
            // selection list that is null. Because && binds tighter than ||, the last clause
            // applies only when EndDate is not null. An open rent, or one ending in the future,
            // can therefore still be ended.
            if ( dGV_Rent.SelectedRows == null || dGV_Rent.SelectedRows.Count == 0 ||
                dGV_Rent.SelectedRows[0].Tag == null ||
                dGV_Rent.SelectedRows[0].Tag.GetType() != typeof( _ST_StaffRent ) ||
                ((_ST_StaffRent)dGV_Rent.SelectedRows[0].Tag).EndDate != null && ((_ST_StaffRent)dGV_Rent.SelectedRows[0].Tag).EndDate <= Clock.DBDateTimeLast
                )
            {
                return;
            }

            FormChooseDate formChooseDate = new FormChooseDate( CommonStrings.RENT_END );

            if ( DialogResult.OK != formChooseDate.ShowDialog() )
                return;

            try
            {
                // The chosen date is saved through the rent list. The grid is then rebuilt with
                // the same rent passed in, so it stays selected.
                _List_Rent._SetEndDate( (_ST_StaffRent)dGV_Rent.SelectedRows[0].Tag, formChooseDate.Date );
                RefreshRent( (_ST_StaffRent)dGV_Rent.SelectedRows[0].Tag );
            }
            catch ( InternalException exc )
            {
                // Error numbers above 20000 are shown with text from Global's error-text helper
                // and an information icon. Other internal errors show their own message with an
                // error icon.
                if ( exc.Number > 20000 )
                    MessageBox.Show( Global.get_OracleErrorText( exc ),
                        CommonStrings.RENT_END, MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
                else
                    MessageBox.Show( exc.Message, CommonStrings.RENT_END, MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
            catch ( Exception exc2 )
            {
                // Any other failure shows its message under the same rent-end caption.
                MessageBox.Show( exc2.Message, CommonStrings.RENT_END, MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }
    }
}

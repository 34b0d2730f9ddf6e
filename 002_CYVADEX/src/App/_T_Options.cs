/*
 * Holds the shared settings that grid and property screens read: column captions and widths, the
 * default sort column and direction of each list, column descriptors for the analyzer and report
 * grids, action descriptors, images, key bindings and fixed codes. Apart from the consts and the
 * two readonly fields, every member is a public static field with no initializer. Each one
 * therefore reads as null, 0, false, Color.Empty, ListSortDirection.Ascending or its type's
 * default until some code assigns it, so screens must run only after that assignment. Three
 * helpers work on this state and on WinForms controls: get_ServiceImage looks a picture up in
 * hashImage, UniversalSelect selects text in a field being entered, and SelectIncorrectControl
 * walks a control tree in tab order to focus the first field whose property is not correct.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;


namespace CYVADEX.App
{
    public static partial class _T_Options
    {
        /// <summary>
        /// Lookup table behind get_ServiceImage, kept sorted by the enum's underlying value, so a
        /// lookup is a binary search. The readonly modifier fixes only the reference; entries can
        /// still be added or replaced. Filling it with Add throws ArgumentException on a repeated
        /// key, while assigning through the indexer replaces the earlier entry. A kind with no
        /// entry makes get_ServiceImage return null, so every caller must handle null.
        /// </summary>
        private static readonly SortedList<cyvadex.core.Enums.EnumServiceImageType, cyvadex.core.Gui.CellImage> hashImage = new SortedList<cyvadex.core.Enums.EnumServiceImageType, cyvadex.core.Gui.CellImage>();
   
        /// <summary>
        /// An int, so it reads 0 until assigned. The name marks it as a lower bound for an object
        /// width, but nothing in this class compares any width against it or enforces it.
        /// </summary>
        public static int PR_CN_OBJECT_WIDTH_MIN;
        /// <summary>
        /// These four captions are strings, PR_CN_ROW_COUNT included, so they hold text rather than
        /// counts. Being static and mutable, a change made by one screen is seen by every later
        /// reader.
        /// </summary>
        public static string PR_CN_ROW_COUNT;
        public static string PR_CN_FILTER_RESET_CAPTION;
        public static string PR_CN_FILTER_RESET;
        public static string PR_CN_EXPORT_EXCEL;

        /// <summary>
        /// Pattern used for the staff list and for most groups below: a *_STRING field gives a
        /// column's caption and the matching *_WIDTH int gives its width. A width left unassigned
        /// stays 0, so a grid that applies it as-is gets a zero-width column.
        /// </summary>
        public static string PR_CN_STAFF_STRING;
        public static int PR_CN_STAFF_WIDTH;
        
        public static string PR_CN_STAFF_USER_ROLE_NAME_STRING;
        public static int PR_CN_STAFF_USER_ROLE_NAME_WIDTH;
        
        public static string PR_CN_STAFF_USER_PHONE_STRING;
        public static int PR_CN_STAFF_USER_PHONE_WIDTH;
        
        /// <summary>
        /// Caption and command texts for the staff screen. They have no width partners, so they are
        /// window or menu texts rather than column headers, and each is null until assigned.
        /// </summary>
        public static string PR_CN_STAFF_CAPTION;
        public static string PR_CN_STAFF_CAPTION_LOCKS;
        public static string PR_CN_STAFF_CAPTION_PDA;
        public static string PR_CN_STAFF_NEW_STRING;
        public static string PR_CN_STAFF_NEW_DRIVER_STRING;
        public static string PR_CN_STAFF_DENIED_SHIFT_STRING;
        public static string PR_CN_STAFF_ACCESS_SHIFT_STRING;
        public static string PR_CN_STAFF_LOCK_STRING;
        public static string PR_CN_STAFF_UNLOCK_STRING;
        public static string PR_CN_STAFF_DISMISS_STRING;
        public static string PR_CN_STAFF_UNDISMISS_STRING;

        /// <summary>
        /// Caption and width pair for the owner flag column, following the same *_STRING / *_WIDTH
        /// pattern as the columns above it.
        /// </summary>
        public static string PR_CN_STAFF_IS_OWNER_STRING;
        public static int PR_CN_STAFF_IS_OWNER_WIDTH;

        /// <summary>
        /// String here and string elsewhere are the same type, System.String, so mixing the two
        /// spellings changes nothing. The value stays null until assigned, so a grid that sorts by
        /// it must first check for null.
        /// </summary>
        public static String PR_CN_STAFF_SORT_COLUMN;
        /// <summary>
        /// ListSortDirection.Ascending is the enum's zero value, so an unassigned direction reads
        /// as ascending. The same holds for every *_SORT_DIRECTION field in this class.
        /// </summary>
        public static System.ComponentModel.ListSortDirection PR_CN_STAFF_SORT_DIRECTION;

        /// <summary>
        /// Office list: one caption and width pair, then window and command texts, and then the
        /// priority column.
        /// </summary>
        public static string PR_CN_OFFICE_STRING;
        public static int PR_CN_OFFICE_WIDTH;
        
        public static string PR_CN_OFFICE_CAPTION;
        public static string PR_CN_OFFICE_NEW_STRING;
        public static string PR_CN_OFFICE_DELETE_STRING;

        /// <summary>
        /// The priority column is the only office column with a tooltip text beside its caption and
        /// width.
        /// </summary>
        public static string PR_CN_OFFICE_PRIORITY_STRING;
        public static string PR_CN_OFFICE_PRIORITY_TOOLTIP_STRING;
        public static int PR_CN_OFFICE_PRIORITY_WIDTH;

        public static String PR_CN_OFFICE_SORT_COLUMN;
        public static System.ComponentModel.ListSortDirection PR_CN_OFFICE_SORT_DIRECTION;
        
        /// <summary>
        /// Call office list, laid out like the office list: caption and width, window and command
        /// texts, a priority column without a tooltip, and a sort pair.
        /// </summary>
        public static string PR_CN_CALL_OFFICE_STRING;
        public static int PR_CN_CALL_OFFICE_WIDTH;

        public static string PR_CN_CALL_OFFICE_CAPTION;
        public static string PR_CN_CALL_OFFICE_NEW_STRING;
        public static string PR_CN_CALL_OFFICE_DELETE_STRING;
        
        public static string PR_CN_CALL_OFFICE_PRIORITY_STRING;
        public static int PR_CN_CALL_OFFICE_PRIORITY_WIDTH;
        
        public static String PR_CN_CALL_OFFICE_SORT_COLUMN;
        public static System.ComponentModel.ListSortDirection PR_CN_CALL_OFFICE_SORT_DIRECTION;
        
        /// <summary>
        /// Office phone list: caption and width, window caption, new-item text and sort pair. No
        /// delete text is declared for it.
        /// </summary>
        public static string PR_CN_OFFICE_PHONE_STRING;
        public static int PR_CN_OFFICE_PHONE_WIDTH;

        public static string PR_CN_OFFICE_PHONE_CAPTION;
        public static string PR_CN_OFFICE_PHONE_NEW_STRING;
        public static String PR_CN_OFFICE_PHONE_SORT_COLUMN;
        public static System.ComponentModel.ListSortDirection PR_CN_OFFICE_PHONE_SORT_DIRECTION;

        /// <summary>
        /// Window caption of the user shift list. The caption and width pairs that follow describe
        /// its columns, down to the sort pair.
        /// </summary>
        public static string PR_CN_USER_SHIFT_CAPTION;

        public static string PR_CN_USER_SHIFT_STRING;
        public static int PR_CN_USER_SHIFT_WIDTH;

        public static string PR_CN_USER_SHIFT_PHONE_STRING;
        public static int PR_CN_USER_SHIFT_PHONE_WIDTH;

        public static string PR_CN_USER_SHIFT_SOFTWARE_VERSION_STRING;
        public static int PR_CN_USER_SHIFT_SOFTWARE_VERSION_WIDTH;

        public static string PR_CN_USER_SHIFT_IP_ADDRESS_STRING;
        public static int PR_CN_USER_SHIFT_IP_ADDRESS_WIDTH;

        public static string PR_CN_USER_SHIFT_STATUS_STRING;
        public static int PR_CN_USER_SHIFT_STATUS_WIDTH;

        public static string PR_CN_USER_SHIFT_ORGANIZATION_STRING;
        public static int PR_CN_USER_SHIFT_ORGANIZATION_WIDTH;

        public static string PR_CN_USER_SHIFT_CITY_STRING;
        public static int PR_CN_USER_SHIFT_CITY_WIDTH;

        /// <summary>
        /// Declared with the lowercase string keyword, unlike most sort column fields; the type is
        /// the same System.String.
        /// </summary>
        public static string PR_CN_USER_SHIFT_SORT_COLUMN;
        public static System.ComponentModel.ListSortDirection PR_CN_USER_SHIFT_SORT_DIRECTION;
        
        /// <summary>
        /// Caption, column text, width, new-item text and sort pair for the callsign list, declared
        /// together with the driver shift window caption.
        /// </summary>
        public static string PR_CN_DRIVER_SHIFT_CAPTION;
        public static string PR_CN_CALLSIGN_STRING;
        public static string PR_CN_CALLSIGN_CAPTION;
        public static int PR_CN_CALLSIGN_WIDTH;
        public static string PR_CN_CALLSIGN_NEW_STRING;
        public static String PR_CN_CALLSIGN_SORT_COLUMN;
        public static System.ComponentModel.ListSortDirection PR_CN_CALLSIGN_SORT_DIRECTION;

        /// <summary>
        /// Driver list texts and widths. The driver callsign column has its own caption and width
        /// pair, separate from the callsign list above.
        /// </summary>
        public static string PR_CN_DRIVER_STRING;
        public static int PR_CN_DRIVER_WIDTH;
        public static string PR_CN_DRIVER_CAPTION;
        public static string PR_CN_DRIVER_NEW_STRING;
        
        public static string PR_CN_DRIVER_CALLSIGN_STRING;
        public static int PR_CN_DRIVER_CALLSIGN_WIDTH;
        
        public static String PR_CN_DRIVER_SORT_COLUMN;
        public static System.ComponentModel.ListSortDirection PR_CN_DRIVER_SORT_DIRECTION;
        
        /// <summary>
        /// Car list fields. PR_CN_CAR_REF_CAPTION and PR_CN_CAR_CAPTION are two separate strings,
        /// and each must be assigned on its own.
        /// </summary>
        public static string PR_CN_CAR_STRING;
        public static int PR_CN_CAR_WIDTH;
        
        public static string PR_CN_CAR_REF_CAPTION;
        public static string PR_CN_CAR_CAPTION;
        public static string PR_CN_CAR_NEW_STRING;
        public static string PR_CN_CAR_DELETE_STRING;

        public static String PR_CN_CAR_SORT_COLUMN;
        public static System.ComponentModel.ListSortDirection PR_CN_CAR_SORT_DIRECTION;
        
        public static string PR_CN_CAR_BRAND_STRING;
        public static int PR_CN_CAR_BRAND_WIDTH;
        
        public static string PR_CN_CAR_COLOR_STRING;
        public static int PR_CN_CAR_COLOR_WIDTH;
        
        /// <summary>
        /// Car model list: window caption, column caption and width, the car class column pair and
        /// the sort pair.
        /// </summary>
        public static string PR_CN_CAR_MODEL_CAPTION;
        public static string PR_CN_CAR_MODEL_STRING;
        public static int PR_CN_CAR_MODEL_WIDTH;

        /// <summary>
        /// Named without the *_STRING suffix the others use, but still holds a caption that pairs
        /// with the *_WIDTH int below it.
        /// </summary>
        public static string PR_CN_CAR_MODEL_CAR_CLASS;
        public static int PR_CN_CAR_MODEL_CAR_CLASS_WIDTH;
        
        public static String PR_CN_CAR_MODEL_SORT_COLUMN;
        public static System.ComponentModel.ListSortDirection PR_CN_CAR_MODEL_SORT_DIRECTION;

        /// <summary>
        /// Caption and width pair for the default-car flag column.
        /// </summary>
        public static string PR_CN_CAR_IS_DEFAULT_STRING;
        public static int PR_CN_CAR_IS_DEFAULT_WIDTH;

        /// <summary>
        /// Quick address list: caption and width, window and new-item texts, the address column
        /// pair, the sort pair and the delete, lock and unlock texts.
        /// </summary>
        public static string PR_CN_ADDRESS_QUICK_STRING;
        public static int PR_CN_ADDRESS_QUICK_WIDTH;

        public static string PR_CN_ADDRESS_QUICK_CAPTION;
        public static string PR_CN_ADDRESS_QUICK_NEW_STRING;

        public static string PR_CN_ADDRESS_QUICK_ADDRESS;
        public static int PR_CN_ADDRESS_QUICK_ADDRESS_WIDTH;

        public static string PR_CN_ADDRESS_QUICK_SORT_COLUMN;
        public static System.ComponentModel.ListSortDirection PR_CN_ADDRESS_QUICK_SORT_DIRECTION;

        public static string PR_CN_ADDRESS_QUICK_DELETE_STRING;

        public static string PR_CN_ADDRESS_QUICK_LOCK_STRING;
        public static string PR_CN_ADDRESS_QUICK_UNLOCK_STRING;
        
        /// <summary>
        /// Contractor list: caption and width, window and command texts including lock and unlock,
        /// the service column pair and the sort pair.
        /// </summary>
        public static string PR_CN_CONTRACTOR_STRING;
        public static int PR_CN_CONTRACTOR_WIDTH;

        public static string PR_CN_CONTRACTOR_CAPTION;
        public static string PR_CN_CONTRACTOR_NEW_STRING;
        public static string PR_CN_CONTRACTOR_DELETE_STRING;
        public static string PR_CN_CONTRACTOR_LOCK_STRING;
        public static string PR_CN_CONTRACTOR_UNLOCK_STRING;

        /// <summary>
        /// Service column of the contractor list, again named without the *_STRING suffix.
        /// </summary>
        public static string PR_CN_CONTRACTOR_SERVICE;
        public static int PR_CN_CONTRACTOR_SERVICE_WIDTH;

        public static String PR_CN_CONTRACTOR_SORT_COLUMN;
        public static System.ComponentModel.ListSortDirection PR_CN_CONTRACTOR_SORT_DIRECTION;

        /// <summary>
        /// Phone list: caption and width, window and new-item texts, customer name and birth date
        /// columns and the sort pair.
        /// </summary>
        public static string PR_CN_PHONE_STRING;
        public static int PR_CN_PHONE_WIDTH;

        public static string PR_CN_PHONE_CAPTION;
        public static string PR_CN_PHONE_NEW_STRING;

        public static string PR_CN_PHONE_CUSTOMER_NAME;
        public static int PR_CN_PHONE_CUSTOMER_NAME_WIDTH;

        public static string PR_CN_PHONE_CUSTOMER_BIRTH_DATE;
        public static int PR_CN_PHONE_CUSTOMER_BIRTH_DATE_WIDTH;

        public static String PR_CN_PHONE_SORT_COLUMN;
        public static System.ComponentModel.ListSortDirection PR_CN_PHONE_SORT_DIRECTION;

        /// <summary>
        /// Organization list. Its column captions (callsign, status, tariff, city and those below)
        /// drop the *_STRING suffix and pair with *_WIDTH ints the same way.
        /// </summary>
        public static string PR_CN_ORGANIZATION_STRING;
        public static int PR_CN_ORGANIZATION_WIDTH;

        public static string PR_CN_ORGANIZATION_CAPTION;
        public static string PR_CN_ORGANIZATION_NEW_STRING;
        public static string PR_CN_ORGANIZATION_DELETE_STRING;

        public static string PR_CN_ORGANIZATION_CALLSIGN;
        public static int PR_CN_ORGANIZATION_CALLSIGN_WIDTH;

        public static string PR_CN_ORGANIZATION_STATUS;
        public static int PR_CN_ORGANIZATION_STATUS_WIDTH;

        public static string PR_CN_ORGANIZATION_TARIFF;
        public static int PR_CN_ORGANIZATION_TARIFF_WIDTH;

        public static string PR_CN_ORGANIZATION_CITY;
        public static int PR_CN_ORGANIZATION_CITY_WIDTH;

        /// <summary>
        /// Referrer columns: referrer, link, code and a link-copy column, each a caption and width
        /// pair.
        /// </summary>
        public static string PR_CN_REFERRER;
        public static int PR_CN_REFERRER_WIDTH;

        public static string PR_CN_REFERRER_LINK;
        public static int PR_CN_REFERRER_LINK_WIDTH;

        public static string PR_CN_REFERRER_CODE;
        public static int PR_CN_REFERRER_CODE_WIDTH;

        public static string PR_CN_REFERRER_LINK_COPY;
        public static int PR_CN_REFERRER_LINK_COPY_WIDTH;

        /// <summary>
        /// Three more organization columns, declared without blank lines between the pairs. Each
        /// string still pairs with the *_WIDTH int that follows it.
        /// </summary>
        public static string PR_CN_ORGANIZATION_TARIFF_DELAY;
        public static int PR_CN_ORGANIZATION_TARIFF_DELAY_WIDTH;
        public static string PR_CN_ORGANIZATION_ORDER_BUY_COST;
        public static int PR_CN_ORGANIZATION_ORDER_BUY_COST_WIDTH;
        public static string PR_CN_ORGANIZATION_SETTLEMENT;
        public static int PR_CN_ORGANIZATION_SETTLEMENT_WIDTH;

        public static String PR_CN_ORGANIZATION_SORT_COLUMN;
        public static System.ComponentModel.ListSortDirection PR_CN_ORGANIZATION_SORT_DIRECTION;
        
        /// <summary>
        /// A lone string with no width and no sort partner, so it is a text rather than a column
        /// caption.
        /// </summary>
        public static string PR_CN_ORGANIZATION_ONLY_IS_AUTO;

        /// <summary>
        /// Organization phone list, with the same layout as the office phone list plus a delete
        /// text.
        /// </summary>
        public static string PR_CN_ORGANIZATION_PHONE_STRING;
        public static int PR_CN_ORGANIZATION_PHONE_WIDTH;

        public static string PR_CN_ORGANIZATION_PHONE_CAPTION;
        public static string PR_CN_ORGANIZATION_PHONE_NEW_STRING;
        public static string PR_CN_ORGANIZATION_PHONE_DELETE_STRING;

        public static String PR_CN_ORGANIZATION_PHONE_SORT_COLUMN;
        public static System.ComponentModel.ListSortDirection PR_CN_ORGANIZATION_PHONE_SORT_DIRECTION;

        /// <summary>
        /// Period payment list: window and command texts, then name, sum, period unit, fixed-sum
        /// flag, prepayment flag and start date columns, then the sort pair.
        /// </summary>
        public static string PR_CN_PERIOD_PAYMENT_CAPTION;
        public static string PR_CN_PERIOD_PAYMENT_NEW_STRING;
		public static string PR_CN_PERIOD_PAYMENT_DELETE_STRING;
		         
        public static string PR_CN_PERIOD_PAYMENT_NAME;
        public static int PR_CN_PERIOD_PAYMENT_NAME_WIDTH;
		
        public static string PR_CN_PERIOD_PAYMENT_PAY_SUM;
        public static int PR_CN_PERIOD_PAYMENT_PAY_SUM_WIDTH;
		
        public static string PR_CN_PERIOD_PAYMENT_PERIOD_UNIT;
        public static int PR_CN_PERIOD_PAYMENT_PERIOD_UNIT_WIDTH;

        public static string PR_CN_PERIOD_PAYMENT_IS_FIXEDSUM;
        public static int PR_CN_PERIOD_PAYMENT_IS_FIXEDSUM_WIDTH;

        public static string PR_CN_PERIOD_PAYMENT_IS_PREPAYMENT;
        public static int PR_CN_PERIOD_PAYMENT_IS_PREPAYMENT_WIDTH;

        public static string PR_CN_PERIOD_PAYMENT_START_DATE;
        public static int PR_CN_PERIOD_PAYMENT_START_DATE_WIDTH;
		
        public static String PR_CN_PERIOD_PAYMENT_SORT_COLUMN;
        public static System.ComponentModel.ListSortDirection PR_CN_PERIOD_PAYMENT_SORT_DIRECTION;

        /// <summary>
        /// Staff period payment list: new and delete texts, then payment name, begin date and end
        /// date columns, then the sort pair.
        /// </summary>
        public static string PR_CN_STAFF_PERIOD_PAYMENT_NEW_STRING;
        public static string PR_CN_STAFF_PERIOD_PAYMENT_DELETE_STRING;

        public static string PR_CN_STAFF_PERIOD_PAYMENT_PERIOD_PAYMENT_NAME;
        public static int PR_CN_STAFF_PERIOD_PAYMENT_PERIOD_PAYMENT_NAME_WIDTH;

        public static string PR_CN_STAFF_PERIOD_PAYMENT_BEGIN_DATE;
        public static int PR_CN_STAFF_PERIOD_PAYMENT_BEGIN_DATE_WIDTH;

        public static string PR_CN_STAFF_PERIOD_PAYMENT_END_DATE;
        public static int PR_CN_STAFF_PERIOD_PAYMENT_END_DATE_WIDTH;

        public static String PR_CN_STAFF_PERIOD_PAYMENT_SORT_COLUMN;
        public static System.ComponentModel.ListSortDirection PR_CN_STAFF_PERIOD_PAYMENT_SORT_DIRECTION;

        /// <summary>
        /// Cost group list: window and command texts, one name column and the sort pair.
        /// </summary>
        public static string PR_CN_COST_GROUP_CAPTION;
        public static string PR_CN_COST_GROUP_NEW_STRING;
        public static string PR_CN_COST_GROUP_DELETE_STRING;

        public static string PR_CN_COST_GROUP_NAME;
        public static int PR_CN_COST_GROUP_NAME_WIDTH;

        public static String PR_CN_COST_GROUP_SORT_COLUMN;
        public static System.ComponentModel.ListSortDirection PR_CN_COST_GROUP_SORT_DIRECTION;

        /// <summary>
        /// Two office service columns. Each has a caption, a tooltip and a width; the two are
        /// declared in a different order, but they pair the same way.
        /// </summary>
        public static string PR_CN_OFFICE_SERVICE_ALLOWABLE;
        public static int PR_CN_OFFICE_SERVICE_ALLOWABLE_WIDTH;
        public static string PR_CN_OFFICE_SERVICE_ALLOWABLE_TOOLTIP;

        public static string PR_CN_OFFICE_SERVICE_CAR_CLASS;
        public static string PR_CN_OFFICE_SERVICE_CAR_CLASS_TOOLTIP;
        public static int PR_CN_OFFICE_SERVICE_CAR_CLASS_WIDTH;

        /// <summary>
        /// A const, so its text is copied into every assembly that reads it when that assembly is
        /// compiled. Changing it means rebuilding those assemblies, or they keep the old name. It
        /// is a bare file name with no folder, so whoever opens it decides where it is looked up.
        /// </summary>
        public const string HelpFileName = "EST_Manual.chm";

        /// <summary>
        /// From here on, columns are described by EST_Column values in CYVADEX.Core instead of by
        /// caption and width pairs. C# namespaces are case-sensitive, so CYVADEX.Core and the
        /// cyvadex.core namespace used by hashImage and the panel state fields are two different
        /// namespaces. Neither qualifier can be swapped for the other.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_ORDER_TIME_COUNTDOWN;
        public static CYVADEX.Core.EST_Column CN_ORDER_ADDRESS_FROM;
        public static CYVADEX.Core.EST_Column CN_ORDER_ADDRESS_TO;
        public static CYVADEX.Core.EST_Column CN_ORDER_STATUS;
        public static CYVADEX.Core.EST_Column CN_ORDER_STATE_1;        
        public static CYVADEX.Core.EST_Column CN_ORDER_STATE_2;
        public static CYVADEX.Core.EST_Column CN_ORDER_SERVICE;
        public static CYVADEX.Core.EST_Column CN_ORDER_SERVICE_LEVEL;
        public static CYVADEX.Core.EST_Column CN_ORDER_LAST_CHANGE_STATUS_DT;
        public static CYVADEX.Core.EST_Column CN_ORDER_OFFICE;
        public static CYVADEX.Core.EST_Column CN_ORDER_TIME_TO;
        public static CYVADEX.Core.EST_Column CN_ORDER_STATUS_SMS;
        public static CYVADEX.Core.EST_Column CN_ORDER_ORGANIZATION;
        public static CYVADEX.Core.EST_Column CN_ORDER_CANCEL_DESCRIPTION;
        public static CYVADEX.Core.EST_Column CN_ORDER_PAY_SUM;
        public static CYVADEX.Core.EST_Column CN_ORDER_CAR;


        /// <summary>
        /// Order history grid columns: organization, date and time, begin and end state, action
        /// name, user name and info.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_ORDER_HISTORY_ORGANIZATION;
        public static CYVADEX.Core.EST_Column CN_ORDER_HISTORY_DATE_TIME;
        public static CYVADEX.Core.EST_Column CN_ORDER_HISTORY_STATE_BEGIN;
        public static CYVADEX.Core.EST_Column CN_ORDER_HISTORY_STATE_END;
        public static CYVADEX.Core.EST_Column CN_ORDER_HISTORY_ACTION_NAME;
        public static CYVADEX.Core.EST_Column CN_ORDER_HISTORY_USER_NAME;
        public static CYVADEX.Core.EST_Column CN_ORDER_HISTORY_INFO;

        //ANALIZER START
        public static CYVADEX.Core.EST_Column CN_ANALIZER_1_OFFICE;
        /// <summary>
        /// Analyzer grid column descriptors, grouped by the number in their names: 1, 2, 3, 5, 7,
        /// 8, 10 to 16 and 21 to 29, with named groups after that. Where names repeat across
        /// groups, as with the service, phone and address columns, each group still has its own
        /// field, and assigning one does not fill the others.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_ANALIZER_1_CALLSIGN;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_1_DRIVER_NAME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_1_TOTAL_QUANT;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_1_PAY_SUM;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_1_PAY_SUM_ORIG;                
        public static CYVADEX.Core.EST_Column CN_ANALIZER_1_BARTER_QUANT;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_1_BUY_QUANT;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_1_OWN_QUANT;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_1_DRIVER_SHIFT_QUANT;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_1_WORK_DRIVER_SHIFT_QUANT;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_1_SMS_QUANT;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_1_UNSET_DRIVER_QUANT;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_1_CANCEL_ORDER_QUANT;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_1_ORDER_PDA_PHONE_QUANT;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_1_TRANSFER_FROM_ORDER_COUNT;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_1_TRANSFER_TO_ORDER_COUNT;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_1_INTER_CITY_COUNT;

        /// <summary>
        /// Columns of analyzer group 2, including begin and end times, distance, down time and the
        /// transfer and inter-city flags.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_ANALIZER_2_SERVICE;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_2_PHONE;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_2_OFFICE_NAME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_2_CALLSIGN_NAME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_2_ADDRESS_FROM;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_2_ADDRESS_TO;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_2_ORDER_TIME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_2_BEGIN_DT;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_2_END_DT;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_2_TOTAL_TIME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_2_PAY_SUM;                
        public static CYVADEX.Core.EST_Column CN_ANALIZER_2_PAY_SUM_ORIG;                 
        public static CYVADEX.Core.EST_Column CN_ANALIZER_2_DISTANCE;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_2_DOWN_TIME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_2_DOWN_TIME_DURING_THE_WAY;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_2_IS_TRANSFER_FROM;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_2_IS_TRANSFER_TO;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_2_IS_INTER_CITY;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_2_ORDER_DATE;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_2_DRIVER_ARRIVE_DATE;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_2_EXECUTE_DATE;

        /// <summary>
        /// Groups 3 and 5 declare only three or four columns each.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_ANALIZER_3_SERVICE;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_3_ORGANIZATION_NAME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_3_ORGANIZATION_CALLSIGN;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_3_TOTAL_QUANT;

        public static CYVADEX.Core.EST_Column CN_ANALIZER_5_STAFF_NAME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_5_ORDER_ACTION_NAME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_5_TOTAL_ACTION_COUNT;

        public static CYVADEX.Core.EST_Column CN_ANALIZER_7_SERVICE;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_7_ORGANIZATION_NAME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_7_ORGANIZATION_CALLSIGN;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_7_ORGANIZATION_CITY;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_7_ORDER_COUNT;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_7_UNSET_DRIVER_COUNT;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_7_CANCEL_ORDER_COUNT;

        public static CYVADEX.Core.EST_Column CN_ANALIZER_8_ORGANIZATION_NAME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_8_ORGANIZATION_CALLSIGN;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_8_SERVICE;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_8_PHONE;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_8_ORDER_TIME;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_8_CLOSE_DT;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_8_ADDRESS_FROM;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_8_ADDRESS_TO;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_8_ORDER_INFO;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_8_ORDER_PAY_SUM;

        public static CYVADEX.Core.EST_Column CN_ANALIZER_10_ORGANIZATION_NAME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_10_ORGANIZATION_CALLSIGN;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_10_SERVICE;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_10_PHONE;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_10_ORDER_TIME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_10_CLOSE_DT;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_10_ADDRESS_FROM;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_10_ADDRESS_TO;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_10_ORDER_INFO;

        /// <summary>
        /// Groups 11 to 14 share callsign, driver, pay sum, distance and total time columns as
        /// separate fields. Group 14 adds cost, contractor, car and passenger columns.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_ANALIZER_11_OFFICE_SHORT_NAME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_11_CALLSIGN_NAME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_11_DRIVER_NAME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_11_TOTAL_TIME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_11_PAY_SUM;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_11_TOTAL_QUANT;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_11_DISTANCE;
        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_12_ORDER_TIME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_12_BEGIN_TIME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_12_END_TIME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_12_ADDRESS_FROM;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_12_ADDRESS_TO;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_12_PHONE_NUMBER;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_12_CONTRACTOR_NAME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_12_CLIENT_NAME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_12_PAY_SUM;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_12_DISTANCE;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_12_TOTAL_TIME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_12_DOWN_TIME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_12_DOWN_TIME_DURING_THE_WAY;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_12_CALLSIGN_NAME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_12_DRIVER_NAME;
                
        public static CYVADEX.Core.EST_Column CN_ANALIZER_13_CONTRACTOR_NAME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_13_CONTRACTOR_PAY_TYPE;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_13_TOTAL_QUANT;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_13_PAY_SUM;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_13_DISTANCE;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_13_TOTAL_TIME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_13_TOTAL_TIME_ROUND;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_13_DRIVER_SUM;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_13_INCOME_SUM;
        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_14_OFFICE_SHORT_NAME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_14_CALLSIGN_NAME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_14_DRIVER_NAME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_14_ORDER_TIME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_14_BEGIN_TIME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_14_END_TIME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_14_ADDRESS_FROM;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_14_ADDRESS_TO;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_14_PHONE_NUMBER;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_14_CLIENT_NAME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_14_PAY_SUM;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_14_DISTANCE;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_14_TOTAL_TIME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_14_TOTAL_TIME_ROUND;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_14_DOWN_TIME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_14_DOWN_TIME_DURING_THE_WAY;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_14_ORGANIZATION_BUYER;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_14_DRIVER_SUM;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_14_INCOME_SUM;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_14_CONTRACTOR_NAME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_14_CONTRACTOR_PAY_TYPE;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_14_HOUR_COST;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_14_KM_COST;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_14_MINUTE_IN_DOWN_COST;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_14_PASSENGER_NAME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_14_ID_SERVICE;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_14_CAR_MODEL;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_14_REGNUM;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_14_CAR_CLASS;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_14_ORDER_INFO;

        /// <summary>
        /// Groups 15 and 16 describe single orders, with unset-driver fields in 15 and cancel
        /// fields in 16.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_ANALIZER_15_SERVICE;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_15_ORGANIZATION_NAME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_15_ORGANIZATION_CALLSIGN;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_15_STATUS;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_15_PHONE;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_15_ORDER_TIME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_15_LAST_CHANGE_STATUS_DT;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_15_ADDRESS_FROM;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_15_ADDRESS_TO;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_15_ORDER_INFO;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_15_UNSET_DRIVER_DT;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_15_UNSET_DRIVER_TYPE;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_15_UNSET_DRIVER_DESCRIPTION;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_15_OFFICE_SHORT_NAME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_15_CALLSIGN_NAME;

        public static CYVADEX.Core.EST_Column CN_ANALIZER_16_ORGANIZATION_NAME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_16_ORGANIZATION_CALLSIGN;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_16_SERVICE;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_16_PHONE;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_16_ORDER_TIME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_16_CANCEL_DT;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_16_CANCEL_TYPE;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_16_CANCEL_DESCRIPTION;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_16_ADDRESS_FROM;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_16_ADDRESS_TO;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_16_ORDER_INFO;

        /// <summary>
        /// Groups 21 and 22 cover accounts and payments, with driver sums in both.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_ANALIZER_21_ID_ACCOUNT;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_21_OFFICE_NAME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_21_CALLSIGN_NAME;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_21_CLIENT_NAME;     
        public static CYVADEX.Core.EST_Column CN_ANALIZER_21_COUNT;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_21_DRIVER_SUM;

        public static CYVADEX.Core.EST_Column CN_ANALIZER_22_PROCESS_DT;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_22_PAY_DT;                
        public static CYVADEX.Core.EST_Column CN_ANALIZER_22_NUMCHECK;                
        public static CYVADEX.Core.EST_Column CN_ANALIZER_22_MULTICASH_NUMBER;                
        public static CYVADEX.Core.EST_Column CN_ANALIZER_22_MULTICASH_ADDRESS;                
        public static CYVADEX.Core.EST_Column CN_ANALIZER_22_DRIVER_SUM;                
        public static CYVADEX.Core.EST_Column CN_ANALIZER_22_MULTICASH_ORG_NAME;                
        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_23_TRADE_STATUS;                
        public static CYVADEX.Core.EST_Column CN_ANALIZER_23_PDA_STATUS;                
        public static CYVADEX.Core.EST_Column CN_ANALIZER_23_ORDER_STATUS;                
        public static CYVADEX.Core.EST_Column CN_ANALIZER_23_SERVICE;                
        public static CYVADEX.Core.EST_Column CN_ANALIZER_23_SERVICELEVEL;     
        public static CYVADEX.Core.EST_Column CN_ANALIZER_23_COUNT;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_23_OFFICE_CALL;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_23_IS_NEW_CLIENT;             
        public static CYVADEX.Core.EST_Column CN_ANALIZER_23_AVG_COUNT;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_23_OFFICE;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_23_ORDER_SOURCE;                
        public static CYVADEX.Core.EST_Column CN_ANALIZER_23_CITY;                

        public static CYVADEX.Core.EST_Column CN_ANALIZER_24_OFFICE_CALL_NAME;                  
        public static CYVADEX.Core.EST_Column CN_ANALIZER_24_OFFICE_NAME;                  
        public static CYVADEX.Core.EST_Column CN_ANALIZER_24_SERVICE_NAME;                  
        public static CYVADEX.Core.EST_Column CN_ANALIZER_24_PAY_TYPE;                  
        public static CYVADEX.Core.EST_Column CN_ANALIZER_24_PAY_CLASS;                  
        public static CYVADEX.Core.EST_Column CN_ANALIZER_24_PAY_COUNT_DB;                  
        public static CYVADEX.Core.EST_Column CN_ANALIZER_24_PAY_COUNT_CR;                  
        public static CYVADEX.Core.EST_Column CN_ANALIZER_24_PAY_SUM_DB;                  
        public static CYVADEX.Core.EST_Column CN_ANALIZER_24_PAY_SUM_CR;                  
        public static CYVADEX.Core.EST_Column CN_ANALIZER_24_PAY_SUM_CR_DB;                  

        public static CYVADEX.Core.EST_Column CN_ANALIZER_25_OFFICE_CALL_NAME;                    
        public static CYVADEX.Core.EST_Column CN_ANALIZER_25_TOTAL_CALLS;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_25_OFFICE_CALL_PRIORITY;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_25_ORDER_COUNT;        
        /// <summary>
        /// These percentage and count columns carry no group number in their names, though they are
        /// declared inside group 25. They are separate fields from CN_ANALIZER_25_PERCENT and
        /// CN_ANALIZER_25_COUNT below.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_ANALIZER_ORDERS_TAKEN;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_ACCEPTED;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_ACCEPTED_PERCENT;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_MISSED;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_MISSED_PERCENT;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_CANCELED;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_CANCELED_PERCENT;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_BUSY;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_BUSY_PERCENT;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_TECH_ERROR;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_TECH_ERROR_PERCENT;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_CONVERSION_PERCENT;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_25_PERCENT;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_25_COUNT;

        public static CYVADEX.Core.EST_Column CN_ANALIZER_26_STAFF_NAME;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_26_PAY_SUM;                

        public static CYVADEX.Core.EST_Column CN_ANALIZER_27_INTERVAL;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_27_QUANTITY_CALL;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_27_QUANTITY_SMS;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_27_QUANTITY_MIX;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_27_PERCENT_CALL;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_27_PERCENT_SMS;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_27_PERCENT_MIX;                

        public static CYVADEX.Core.EST_Column CN_ANALIZER_28_OFFICE;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_28_DRIVER_COUNT;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_28_DRIVER_AVERAGE;                

        public static CYVADEX.Core.EST_Column CN_ANALIZER_29_OFFICE_CALL;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_29_SERVICE;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_29_CANCEL_CLASS;
        public static CYVADEX.Core.EST_Column CN_ANALIZER_29_CANCEL_TYPE;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_29_COUNT;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_29_AVG_COUNT;        

        /// <summary>
        /// Columns of the client pay count grid: debit, credit, total, start and end saldo, and
        /// available sum.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_ANALIZER_CLIENT_PAY_COUNT_CALLOFFICE;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_CLIENT_PAY_COUNT_TYPE_PAY;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_CLIENT_PAY_COUNT_COUNTPAY;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_CLIENT_PAY_COUNT_SUM_DEBET;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_CLIENT_PAY_COUNT_SUM_CREDIT;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_CLIENT_PAY_COUNT_TOTAL;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_CLIENT_PAY_COUNT_SALDO_START;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_CLIENT_PAY_COUNT_SALDO_END;        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_CLIENT_PAY_COUNT_SUM_AVILABLE_SUM;                

        /// <summary>
        /// Partner program grid columns, named exactly as spelled here.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_ANALIZER_PARTNER_PROGRAM_PERIOD;                        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_PARTNER_PROGRAM_CALLOFFICE_PHONE;                        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_PARTNER_PROGRAM_CITY;                        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_PARTNER_PROGRAM_CANSEL_ORDERS;                        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_PARTNER_PROGRAM_DONE_ORDERS;                        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_PARTNER_PROGRAM_REFERER_PHONE;                        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_PARTNER_PROGRAM_REFCODE;                        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_PARTNER_PROGRAM_COUNT_ORDERS;                        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_PARTNER_PROGRAM_INCOME_SUM;                        
        public static CYVADEX.Core.EST_Column CN_ANALIZER_PARTNER_PROGRAM_COUNT_INVITE_CLIENT;                        
        //ANALIZER END

        //REPORT START
        public static CYVADEX.Core.EST_Column CN_REPORT_DRIVER_CAR_OFFICE_NAME;
        /// <summary>
        /// Report grid of driver cars: office, callsign, driver, car model, registration number,
        /// colour and default flag.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_REPORT_DRIVER_CAR_CALLSIGN_NAME;
        public static CYVADEX.Core.EST_Column CN_REPORT_DRIVER_CAR_DRIVER_NAME;
        public static CYVADEX.Core.EST_Column CN_REPORT_DRIVER_CAR_CAR_MODEL_NAME;
        public static CYVADEX.Core.EST_Column CN_REPORT_DRIVER_CAR_CAR_REGNUM;
        public static CYVADEX.Core.EST_Column CN_REPORT_DRIVER_CAR_CAR_COLOR_NAME;
        public static CYVADEX.Core.EST_Column CN_REPORT_DRIVER_CAR_IS_DEFAULT;

        /// <summary>
        /// Report columns for parameter values between two organizations, each with its own
        /// callsign and name columns.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_REPORT_INTER_PARAM_VALUES_ORGANIZATION_CALLSIGN;
        public static CYVADEX.Core.EST_Column CN_REPORT_INTER_PARAM_VALUES_ORGANIZATION_NAME;
        public static CYVADEX.Core.EST_Column CN_REPORT_INTER_PARAM_VALUES_ORGANIZATION2_CALLSIGN;
        public static CYVADEX.Core.EST_Column CN_REPORT_INTER_PARAM_VALUES_ORGANIZATION2_NAME;
        public static CYVADEX.Core.EST_Column CN_REPORT_INTER_PARAM_VALUES_PARAM_NAME;
        public static CYVADEX.Core.EST_Column CN_REPORT_INTER_PARAM_VALUES_PARAM_VALUE;
        public static CYVADEX.Core.EST_Column CN_REPORT_INTER_PARAM_VALUES_SHORT_NAME;
        //REPORT END

        //////////////DRIVER//START/////

        public static CYVADEX.Core.EST_Column CN_REPORT_DRIVER_OFFICE_NAME;
        /// <summary>
        /// Driver report columns, from office and callsign through balance, rating and three phone
        /// fields.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_REPORT_DRIVER_CALLSIGN_NAME;
        public static CYVADEX.Core.EST_Column CN_REPORT_DRIVER_DRIVER_NAME;
        public static CYVADEX.Core.EST_Column CN_REPORT_DRIVER_IS_PHONE;
        public static CYVADEX.Core.EST_Column CN_REPORT_DRIVER_IS_PDA;
        public static CYVADEX.Core.EST_Column CN_REPORT_DRIVER_ACCOUNT_SALDO;        
        public static CYVADEX.Core.EST_Column CN_REPORT_DRIVER_RATE_VALUE;        
        public static CYVADEX.Core.EST_Column CN_REPORT_DRIVER_RATE_DATE;                        
        public static CYVADEX.Core.EST_Column CN_REPORT_DRIVER_ACCEPT_DT;                        
        public static CYVADEX.Core.EST_Column CN_REPORT_DRIVER_PHONE_HOME;                        
        public static CYVADEX.Core.EST_Column CN_REPORT_DRIVER_PHONE_MOBILE;                        
        public static CYVADEX.Core.EST_Column CN_REPORT_DRIVER_PHONE_MOBILE_ALTENATIVE;                        
        //////////////DRIVER//END/////
        
        public static CYVADEX.Core.EST_Column CN_REPORT_DIAL_PREFIX_CITY_NAME;                        
        /// <summary>
        /// Dial prefix report columns: city, organization, call office, prefix type and prefix.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_REPORT_DIAL_PREFIX_ORGANIZATION_NAME;                        
        public static CYVADEX.Core.EST_Column CN_REPORT_DIAL_PREFIX_CALLOFFICE_NAME;                        
        public static CYVADEX.Core.EST_Column CN_REPORT_DIAL_PREFIX_PREFIX_TYPE;                        
        public static CYVADEX.Core.EST_Column CN_REPORT_DIAL_PREFIX_PREFIX;                        

        /// <summary>
        /// Work driver shift report columns. User ids for the start and the end of the shift are
        /// separate fields.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_REPORT_WORK_DRIVER_SHIFT_BEGIN_DT;
        public static CYVADEX.Core.EST_Column CN_REPORT_WORK_DRIVER_SHIFT_ID_USER;        
        public static CYVADEX.Core.EST_Column CN_REPORT_WORK_DRIVER_SHIFT_END_DT;        
        public static CYVADEX.Core.EST_Column CN_REPORT_WORK_DRIVER_SHIFT_ID_USER_END;        
        public static CYVADEX.Core.EST_Column CN_REPORT_WORK_DRIVER_SHIFT_IS_CLOSED;        
        public static CYVADEX.Core.EST_Column CN_REPORT_WORK_DRIVER_SHIFT_CAR_REGNUM;        
        public static CYVADEX.Core.EST_Column CN_REPORT_WORK_DRIVER_SHIFT_CAR_MODEL_NAME;        
        public static CYVADEX.Core.EST_Column CN_REPORT_WORK_DRIVER_SHIFT_CAR_COLOR_NAME;        
        public static CYVADEX.Core.EST_Column CN_REPORT_WORK_DRIVER_SHIFT_ID_DRIVER_SHIFT;        
    
        /// <summary>
        /// Staff period payment and staff rent report columns, each set with its own office,
        /// callsign and driver fields.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_REPORT_STAFF_PERIOD_PAYMENT_OFFICE_NAME;        
        public static CYVADEX.Core.EST_Column CN_REPORT_STAFF_PERIOD_PAYMENT_CALLSIGN_NAME;        
        public static CYVADEX.Core.EST_Column CN_REPORT_STAFF_PERIOD_PAYMENT_DRIVER_NAME;        
        public static CYVADEX.Core.EST_Column CN_REPORT_STAFF_PERIOD_PAYMENT_PERIOD_PAYMENT;        
        public static CYVADEX.Core.EST_Column CN_REPORT_STAFF_PERIOD_PAYMENT_BEGIN_DT;        
        public static CYVADEX.Core.EST_Column CN_REPORT_STAFF_PERIOD_PAYMENT_END_DT;        

        public static CYVADEX.Core.EST_Column CN_REPORT_STAFF_RENT_OFFICE_NAME;
        public static CYVADEX.Core.EST_Column CN_REPORT_STAFF_RENT_CALLSIGN_NAME;
        public static CYVADEX.Core.EST_Column CN_REPORT_STAFF_RENT_DRIVER_NAME;
        public static CYVADEX.Core.EST_Column CN_REPORT_STAFF_RENT_CAR_MODEL_NAME;
        public static CYVADEX.Core.EST_Column CN_REPORT_STAFF_RENT_CAR_REGNUM;
        public static CYVADEX.Core.EST_Column CN_REPORT_STAFF_RENT_CAR_COLOR_NAME;
        public static CYVADEX.Core.EST_Column CN_REPORT_STAFF_RENT_READ_ONLY;
        public static CYVADEX.Core.EST_Column CN_REPORT_STAFF_RENT_BEGIN_DT;
        public static CYVADEX.Core.EST_Column CN_REPORT_STAFF_RENT_END_DT;

        /// <summary>
        /// Auto-assign offer report columns: counts per offer status, reaction time, distance,
        /// description and group.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_REPORT_AUTOASSIGN_OFFERS_OFFER_COUNT;
        public static CYVADEX.Core.EST_Column CN_REPORT_AUTOASSIGN_OFFERS_OFFER_AVG_COUNT;
        public static CYVADEX.Core.EST_Column CN_REPORT_AUTOASSIGN_OFFERS_CALLSIGN_NAME;
        public static CYVADEX.Core.EST_Column CN_REPORT_AUTOASSIGN_OFFERS_DRIVER_NAME;
        public static CYVADEX.Core.EST_Column CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS_ACCEPT;
        public static CYVADEX.Core.EST_Column CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS_DECLINED;
        public static CYVADEX.Core.EST_Column CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS_EXPIRED;
        public static CYVADEX.Core.EST_Column CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS_RECALL;
        public static CYVADEX.Core.EST_Column CN_REPORT_AUTOASSIGN_OFFERS_LOYALITY;
        public static CYVADEX.Core.EST_Column CN_REPORT_AUTOASSIGN_OFFERS_ORDER_ID;
        public static CYVADEX.Core.EST_Column CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS;
        public static CYVADEX.Core.EST_Column CN_REPORT_AUTOASSIGN_OFFERS_CREATE_DT;
        public static CYVADEX.Core.EST_Column CN_REPORT_AUTOASSIGN_OFFERS_CHANGE_STATUS_DT;
        public static CYVADEX.Core.EST_Column CN_REPORT_AUTOASSIGN_OFFERS_REACTION_TIME;        
        public static CYVADEX.Core.EST_Column CN_REPORT_AUTOASSIGN_OFFERS_DISTANCE;                
        public static CYVADEX.Core.EST_Column CN_REPORT_AUTOASSIGN_OFFERS_DESCRIPTION;                
        public static CYVADEX.Core.EST_Column CN_REPORT_AUTOASSIGN_OFFERS_GPS_GROUP;                

        /// <summary>
        /// Unlike PR_CN_ORGANIZATION_CALLSIGN, which is a caption string, these are EST_Column
        /// descriptors. The two naming schemes are not interchangeable.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_ORGANIZATION_CALLSIGN;
        public static CYVADEX.Core.EST_Column CN_DRIVER_CALLSIGN;


        public static CYVADEX.Core.EST_Column CN_PHONE_NUMBER;
        public static CYVADEX.Core.EST_Column CN_PHONE_CANCEL;

        
        /// <summary>
        /// Staff history columns. The *_EQUAL fields form a set of comparison columns, one per
        /// personal or document attribute.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_STAFF_HISTORY_ORGANIZATION;
        public static CYVADEX.Core.EST_Column CN_STAFF_HISTORY_LAST_NAME_EQUAL;
        public static CYVADEX.Core.EST_Column CN_STAFF_HISTORY_FIRST_NAME_EQUAL;
        public static CYVADEX.Core.EST_Column CN_STAFF_HISTORY_MIDDLE_NAME_EQUAL;
        public static CYVADEX.Core.EST_Column CN_STAFF_HISTORY_BIRTH_DATE_EQUAL;
        public static CYVADEX.Core.EST_Column CN_STAFF_HISTORY_PENSION_INSURANCE_EQUAL;
        public static CYVADEX.Core.EST_Column CN_STAFF_HISTORY_TAX_NUM_EQUAL;
        public static CYVADEX.Core.EST_Column CN_STAFF_HISTORY_DOC_SER_EQUAL;
        public static CYVADEX.Core.EST_Column CN_STAFF_HISTORY_DOC_NUM_EQUAL;
        public static CYVADEX.Core.EST_Column CN_STAFF_HISTORY_DOC_DATE_EQUAL;
        public static CYVADEX.Core.EST_Column CN_STAFF_HISTORY_ACCEPT_DT;
        public static CYVADEX.Core.EST_Column CN_STAFF_HISTORY_DISMISS_DT;
        public static CYVADEX.Core.EST_Column CN_STAFF_HISTORY_DISMISS_TYPE;
        public static CYVADEX.Core.EST_Column CN_STAFF_HISTORY_DISMISS_INFO;


        /// <summary>
        /// Staff pay and account pay grids declare the same date, type, text, saldo and
        /// debit/credit columns as separate fields. Account pay adds count, contractor, difference
        /// and organization columns.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_STAFF_PAY_DT;
        public static CYVADEX.Core.EST_Column CN_STAFF_PAY_PAY_TYPE;
        public static CYVADEX.Core.EST_Column CN_STAFF_PAY_PAY_TEXT;
        public static CYVADEX.Core.EST_Column CN_STAFF_PAY_SALDO_BEGIN;
        public static CYVADEX.Core.EST_Column CN_STAFF_PAY_PAY_SUM_DB;
        public static CYVADEX.Core.EST_Column CN_STAFF_PAY_PAY_SUM_CR;
        public static CYVADEX.Core.EST_Column CN_STAFF_PAY_SALDO_END;
        public static CYVADEX.Core.EST_Column CN_STAFF_PAY_USER;

        public static CYVADEX.Core.EST_Column CN_ACCOUNT_PAY_DT;
        public static CYVADEX.Core.EST_Column CN_ACCOUNT_PAY_PAY_TYPE;
        public static CYVADEX.Core.EST_Column CN_ACCOUNT_PAY_PAY_TEXT;
        public static CYVADEX.Core.EST_Column CN_ACCOUNT_PAY_SALDO_BEGIN;
        public static CYVADEX.Core.EST_Column CN_ACCOUNT_PAY_PAY_SUM_DB;
        public static CYVADEX.Core.EST_Column CN_ACCOUNT_PAY_PAY_SUM_CR;
        public static CYVADEX.Core.EST_Column CN_ACCOUNT_PAY_SALDO_END;
        public static CYVADEX.Core.EST_Column CN_ACCOUNT_PAY_COUNT;
        public static CYVADEX.Core.EST_Column CN_ACCOUNT_PAY_CONTRACTOR_NAME;
        public static CYVADEX.Core.EST_Column CN_ACCOUNT_PAY_USER;
        public static CYVADEX.Core.EST_Column CN_ACCOUNT_PAY_PAY_SUM_DIF;
        public static CYVADEX.Core.EST_Column CN_ACCOUNT_PAY_ORGANIZATION;


        /// <summary>
        /// Order pay grid columns, ending with the paid sum.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_ORDER_PAY_DT;
        public static CYVADEX.Core.EST_Column CN_ORDER_PAY_PAY_TYPE;
        public static CYVADEX.Core.EST_Column CN_ORDER_PAY_PAY_TEXT;
        public static CYVADEX.Core.EST_Column CN_ORDER_PAY_USER;
        public static CYVADEX.Core.EST_Column CN_ORDER_PAY_CONTRACTOR_NAME;
        public static CYVADEX.Core.EST_Column CN_ORDER_PAY_ORGANIZATION_NAME;
        public static CYVADEX.Core.EST_Column CN_ORDER_PAY_PAY_SUM;
        
        /// <summary>
        /// Config value grid columns: validity dates, agent, config name and value, country and
        /// city.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_CONFIG_VALUE_BEGIN_DT;
        public static CYVADEX.Core.EST_Column CN_CONFIG_VALUE_END_DT;
        public static CYVADEX.Core.EST_Column CN_CONFIG_VALUE_AGENT;
        public static CYVADEX.Core.EST_Column CN_CONFIG_VALUE_CONFIG;
        public static CYVADEX.Core.EST_Column CN_CONFIG_VALUE_CONFIG_VALUE;
        public static CYVADEX.Core.EST_Column CN_CONFIG_VALUE_COUNTRY;
        public static CYVADEX.Core.EST_Column CN_CONFIG_VALUE_CITY;
        
        /// <summary>
        /// Organization tariff columns. Item fields describe rows inside one tariff; the others
        /// describe the tariff itself.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_ORGANIZATION_TARIFF_ITEM_BEGIN_DT;
        public static CYVADEX.Core.EST_Column CN_ORGANIZATION_TARIFF_ITEM_END_DT;
        public static CYVADEX.Core.EST_Column CN_ORGANIZATION_TARIFF_ITEM_TARIFF_PATTERN_NAME;
        public static CYVADEX.Core.EST_Column CN_ORGANIZATION_TARIFF_ITEM_VALUE;
        public static CYVADEX.Core.EST_Column CN_ORGANIZATION_TARIFF_ITEM_VALUE_UNIT;
        public static CYVADEX.Core.EST_Column CN_ORGANIZATION_TARIFF_ORGANIZATION_NAME;
        public static CYVADEX.Core.EST_Column CN_ORGANIZATION_TARIFF_BEGIN_DT;
        public static CYVADEX.Core.EST_Column CN_ORGANIZATION_TARIFF_END_DT;
        public static CYVADEX.Core.EST_Column CN_ORGANIZATION_TARIFF_TARIFF_NAME;

        /// <summary>
        /// Rent cost and staff rent grids, each with its own begin and end date columns.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_RENT_COST_VALUE;
        public static CYVADEX.Core.EST_Column CN_RENT_COST_UNIT;
        public static CYVADEX.Core.EST_Column CN_RENT_COST_UNIT_COUNT;
        public static CYVADEX.Core.EST_Column CN_RENT_COST_BEGIN_DT;
        public static CYVADEX.Core.EST_Column CN_RENT_COST_END_DT;
        public static CYVADEX.Core.EST_Column CN_RENT_COST_COST_GROUP;
        public static CYVADEX.Core.EST_Column CN_RENT_COST_CAR;

        public static CYVADEX.Core.EST_Column CN_STAFF_RENT_BEGIN_DT;
        public static CYVADEX.Core.EST_Column CN_STAFF_RENT_END_DT;
        public static CYVADEX.Core.EST_Column CN_STAFF_RENT_CAR;
        public static CYVADEX.Core.EST_Column CN_STAFF_RENT_STAFF;

        /// <summary>
        /// Driver lock history columns: lock time and user, lock type, and unlock time and user.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_DRIVER_LOCK_LOCK_DT;                
        public static CYVADEX.Core.EST_Column CN_DRIVER_LOCK_LOCK_USER_NAME;                
        public static CYVADEX.Core.EST_Column CN_DRIVER_LOCK_DRIVER_LOCK_TYPE_NAME;                
        public static CYVADEX.Core.EST_Column CN_DRIVER_LOCK_UNLOCK_DT;                
        public static CYVADEX.Core.EST_Column CN_DRIVER_LOCK_UNLOCK_USER_NAME;                

        public static CYVADEX.Core.EST_Column CN_ADDITIONALSERVICES_NAME;
        public static CYVADEX.Core.EST_Column CN_ADDITIONALSERVICES_COUNT;

        /// <summary>
        /// Message grid and the bad story grid that follows. Bad story has separate expiation dates
        /// for the office and for the organization.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_MESSAGE_CREATE_DT;
        public static CYVADEX.Core.EST_Column CN_MESSAGE_FROM;
        public static CYVADEX.Core.EST_Column CN_MESSAGE_TO;
        public static CYVADEX.Core.EST_Column CN_MESSAGE_STATUS;     
        public static CYVADEX.Core.EST_Column CN_MESSAGE_TEXT;        

        public static CYVADEX.Core.EST_Column CN_BAD_STORY_BEGIN_DT;        
        public static CYVADEX.Core.EST_Column CN_BAD_STORY_REASON;        
        public static CYVADEX.Core.EST_Column CN_BAD_STORY_ORGANIZATION;        
        public static CYVADEX.Core.EST_Column CN_BAD_STORY_OFFICE_CALL;        
        public static CYVADEX.Core.EST_Column CN_BAD_STORY_EXPIATION_DT;        
        public static CYVADEX.Core.EST_Column CN_BAD_STORY_ORG_EXPIATION_DT;        
        public static CYVADEX.Core.EST_Column CN_BAD_STORY_PHONE_NUMBER;        
        public static CYVADEX.Core.EST_Column CN_BAD_STORY_ADDRESS_NAME;        
        public static CYVADEX.Core.EST_Column CN_BAD_STORY_DELETE_DT;        
      
        /// <summary>
        /// Columns for driver registrations not yet finished.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_UNFINISHED_REG_DRIVER_ID;        
        public static CYVADEX.Core.EST_Column CN_UNFINISHED_REG_DRIVER_ID_ORG;        
        public static CYVADEX.Core.EST_Column CN_UNFINISHED_REG_DRIVER_DATE;        
        public static CYVADEX.Core.EST_Column CN_UNFINISHED_REG_DRIVER_NAME;        
        public static CYVADEX.Core.EST_Column CN_UNFINISHED_REG_DRIVER_EMAIL;        
        public static CYVADEX.Core.EST_Column CN_UNFINISHED_REG_DRIVER_PHONE;        
        public static CYVADEX.Core.EST_Column CN_UNFINISHED_REG_DRIVER_REFERER;        

        /// <summary>
        /// Access log columns and car history columns. The car history *_EQUAL set mirrors the
        /// staff history comparison columns.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_ACCESS_LOG_USER;        
        public static CYVADEX.Core.EST_Column CN_ACCESS_LOG_ACTION_ACRONYM;        
        public static CYVADEX.Core.EST_Column CN_ACCESS_LOG_ACCESS_TIME;        
        public static CYVADEX.Core.EST_Column CN_ACCESS_LOG_TEXT;        
        public static CYVADEX.Core.EST_Column CN_ACCESS_LOG_LOG_TYPE;        

        public static CYVADEX.Core.EST_Column CN_CAR_HISTORY_ORGANIZATION;        
        public static CYVADEX.Core.EST_Column CN_CAR_HISTORY_CREATE_DT;        
        public static CYVADEX.Core.EST_Column CN_CAR_HISTORY_DELETE_DT;        
        public static CYVADEX.Core.EST_Column CN_CAR_HISTORY_REGNUM;        
        public static CYVADEX.Core.EST_Column CN_CAR_HISTORY_YEAR;        
        public static CYVADEX.Core.EST_Column CN_CAR_HISTORY_COLOR;        
        public static CYVADEX.Core.EST_Column CN_CAR_HISTORY_MODEL;

        public static CYVADEX.Core.EST_Column CN_CAR_HISTORY_REGNUM_EQUAL;        
        public static CYVADEX.Core.EST_Column CN_CAR_HISTORY_CAR_MODEL_EQUAL;        
        public static CYVADEX.Core.EST_Column CN_CAR_HISTORY_ENGINE_NUMBER_EQUAL;        
        public static CYVADEX.Core.EST_Column CN_CAR_HISTORY_CHASSIS_NUMBER_EQUAL;        
        public static CYVADEX.Core.EST_Column CN_CAR_HISTORY_BODY_NUMBER_EQUAL;        
        public static CYVADEX.Core.EST_Column CN_CAR_HISTORY_YEAR_EQUAL;        
        public static CYVADEX.Core.EST_Column CN_CAR_HISTORY_VIN_EQUAL;        

        /// <summary>
        /// Shift grid columns: name, cost, time and duration, dates, week days, delay columns per
        /// order kind and three flag columns.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_SHIFT_SHIFT_NAME;
        public static CYVADEX.Core.EST_Column CN_SHIFT_SHIFT_COST;
        public static CYVADEX.Core.EST_Column CN_SHIFT_SHIFT_TIME;
        public static CYVADEX.Core.EST_Column CN_SHIFT_SHIFT_DURATION;
        public static CYVADEX.Core.EST_Column CN_SHIFT_START_DATE;
        public static CYVADEX.Core.EST_Column CN_SHIFT_FINISH_DATE;
        public static CYVADEX.Core.EST_Column CN_SHIFT_WEEK_DAYS;
        public static CYVADEX.Core.EST_Column CN_SHIFT_SERVICE_COST;
        public static CYVADEX.Core.EST_Column CN_SHIFT_PERIOD;
        public static CYVADEX.Core.EST_Column CN_SHIFT_ORDER_DELAY;
        public static CYVADEX.Core.EST_Column CN_SHIFT_BARTER_ORDER_DELAY;
        public static CYVADEX.Core.EST_Column CN_SHIFT_ADVANCE_ORDER_DELAY;
        public static CYVADEX.Core.EST_Column CN_SHIFT_TRADE_ORDER_DELAY;
        public static CYVADEX.Core.EST_Column CN_SHIFT_SHIFT_FLAG_1;
        public static CYVADEX.Core.EST_Column CN_SHIFT_SHIFT_FLAG_2;
        public static CYVADEX.Core.EST_Column CN_SHIFT_SHIFT_FLAG_4;

        /// <summary>
        /// Driver shift schedule, disabled shift and sold shift grids, declared as short column
        /// sets.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_DRIVER_SHIFT_SCHEDULE_SHIFT_DRIVER;
        public static CYVADEX.Core.EST_Column CN_DRIVER_SHIFT_SCHEDULE_SHIFT_NAME;        

        public static CYVADEX.Core.EST_Column CN_DISABLED_SHIFT_SHIFT;
        public static CYVADEX.Core.EST_Column CN_DISABLED_SHIFT_OFFICE;
        public static CYVADEX.Core.EST_Column CN_DISABLED_SHIFT_DATE;                

        public static CYVADEX.Core.EST_Column CN_SELL_SHIFT_SHIFT_NAME;        
        public static CYVADEX.Core.EST_Column CN_SELL_SHIFT_SHIFT_DATE;                
        public static CYVADEX.Core.EST_Column CN_SELL_SHIFT_DRIVER;                
        public static CYVADEX.Core.EST_Column CN_SELL_SHIFT_SHIFT_STATUS;                
        public static CYVADEX.Core.EST_Column CN_SELL_SHIFT_SELL_DATE;                
        public static CYVADEX.Core.EST_Column CN_SELL_SHIFT_USER_NAME;                

        /// <summary>
        /// Demand grid, demand info grid and demand history grid. Each declares its own id, date,
        /// state and info columns.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_DEMAND_ID_DEMAND;        
        public static CYVADEX.Core.EST_Column CN_DEMAND_CREATE_DT;        
        public static CYVADEX.Core.EST_Column CN_DEMAND_STATE;        
        public static CYVADEX.Core.EST_Column CN_DEMAND_PAY_SUM;        
        public static CYVADEX.Core.EST_Column CN_DEMAND_PAY_DIRECTION;        
        public static CYVADEX.Core.EST_Column CN_DEMAND_ORGANIZATION_SRC;        
        public static CYVADEX.Core.EST_Column CN_DEMAND_ORGANIZATION_DST;        
        public static CYVADEX.Core.EST_Column CN_DEMAND_ORDER_INFO;        

        public static CYVADEX.Core.EST_Column CN_DEMAND_INFO_ID_DEMAND;        
        public static CYVADEX.Core.EST_Column CN_DEMAND_INFO_BEGIN_DT;        
        public static CYVADEX.Core.EST_Column CN_DEMAND_INFO_CREATE_DT;        
        public static CYVADEX.Core.EST_Column CN_DEMAND_INFO_STATE;        
        public static CYVADEX.Core.EST_Column CN_DEMAND_INFO_PAY_SUM;        
        public static CYVADEX.Core.EST_Column CN_DEMAND_INFO_PAY_DIRECTION;        
        public static CYVADEX.Core.EST_Column CN_DEMAND_INFO_ORDER_INFO;        
        public static CYVADEX.Core.EST_Column CN_DEMAND_INFO_USER_INFO;        
        
        public static CYVADEX.Core.EST_Column CN_DEMAND_HISTORY_BEGIN_DT;        
        public static CYVADEX.Core.EST_Column CN_DEMAND_HISTORY_STATE;        
        public static CYVADEX.Core.EST_Column CN_DEMAND_HISTORY_ORGANIZATION;        
        public static CYVADEX.Core.EST_Column CN_DEMAND_HISTORY_USER_INFO;        
        public static CYVADEX.Core.EST_Column CN_DEMAND_HISTORY_COMMENTS;        

        /// <summary>
        /// Global client tariff columns: order counts, minimums and per-unit costs.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_GLOBAL_CLIENT_TARIFF_ORGANIZATION;
        public static CYVADEX.Core.EST_Column CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT;
        public static CYVADEX.Core.EST_Column CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT_PERCENT;
        public static CYVADEX.Core.EST_Column CN_GLOBAL_CLIENT_TARIFF_SERVICE;
        public static CYVADEX.Core.EST_Column CN_GLOBAL_CLIENT_TARIFF_MINIMUM_SUM;
        public static CYVADEX.Core.EST_Column CN_GLOBAL_CLIENT_TARIFF_MINIMUM_KM;
        public static CYVADEX.Core.EST_Column CN_GLOBAL_CLIENT_TARIFF_MINIMUM_MIN;
        public static CYVADEX.Core.EST_Column CN_GLOBAL_CLIENT_TARIFF_COST_KM;
        public static CYVADEX.Core.EST_Column CN_GLOBAL_CLIENT_TARIFF_COST_MIN;
        public static CYVADEX.Core.EST_Column CN_GLOBAL_CLIENT_TARIFF_AVERAGE_ORDER_SUM;
        public static CYVADEX.Core.EST_Column CN_GLOBAL_CLIENT_TARIFF_USE_DOWN_TIME_BY_WAY;
        public static CYVADEX.Core.EST_Column CN_GLOBAL_CLIENT_TARIFF_COST_ADDITIONAL_ADDRESS;
        public static CYVADEX.Core.EST_Column CN_GLOBAL_CLIENT_TARIFF_MIN_ORDER_CLOSE_SUM_PRIORITY;

        /// <summary>
        /// Device profile columns, then the contractor card and contractor address columns.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_PDA_PROFILE_CREATE_DT;        
        public static CYVADEX.Core.EST_Column CN_PDA_PROFILE_IMEI;        
        public static CYVADEX.Core.EST_Column CN_PDA_PROFILE_DEVICE_ID;        
        public static CYVADEX.Core.EST_Column CN_PDA_PROFILE_PDA_PHONE_TYPE;        
        public static CYVADEX.Core.EST_Column CN_PDA_PROFILE_MODEL;        
        public static CYVADEX.Core.EST_Column CN_PDA_PROFILE_PHONE_NUMBER;        
        public static CYVADEX.Core.EST_Column CN_PDA_PROFILE_PDA_PROFILE_ALIAS;        
        public static CYVADEX.Core.EST_Column CN_PDA_PROFILE_OWNER_CREATE_DT;        
        public static CYVADEX.Core.EST_Column CN_PDA_PROFILE_OWNER_DRIVER_CAR;        

        public static CYVADEX.Core.EST_Column CN_CONTRACTOR_CARD_NUMBER;        
        public static CYVADEX.Core.EST_Column CN_CONTRACTOR_ADDRESS_PHONE_NUMBER;        
        public static CYVADEX.Core.EST_Column CN_CONTRACTOR_ADDRESS_ADDRESS_FROM;        
        public static CYVADEX.Core.EST_Column CN_CONTRACTOR_ADDRESS_ADDRESS_TO;        

        /// <summary>
        /// Quick address tariff columns: name and three cost fields.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_TARIFF_QUICK_ADDRESS_QUICK_ADDRESS_NAME;
        public static CYVADEX.Core.EST_Column CN_TARIFF_QUICK_ADDRESS_COST_PROVIDING;
        public static CYVADEX.Core.EST_Column CN_TARIFF_QUICK_ADDRESS_COST_2;
        public static CYVADEX.Core.EST_Column CN_TARIFF_QUICK_ADDRESS_COST_RELEASE;

        /// <summary>
        /// Twelve import columns with two-digit numbers in their names, so they list in order when
        /// sorted as text.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_IMPORT_ORDER_01;
        public static CYVADEX.Core.EST_Column CN_IMPORT_ORDER_02;
        public static CYVADEX.Core.EST_Column CN_IMPORT_ORDER_03;
        public static CYVADEX.Core.EST_Column CN_IMPORT_ORDER_04;
        public static CYVADEX.Core.EST_Column CN_IMPORT_ORDER_05;
        public static CYVADEX.Core.EST_Column CN_IMPORT_ORDER_06;
        public static CYVADEX.Core.EST_Column CN_IMPORT_ORDER_07;
        public static CYVADEX.Core.EST_Column CN_IMPORT_ORDER_08;
        public static CYVADEX.Core.EST_Column CN_IMPORT_ORDER_09;                
        public static CYVADEX.Core.EST_Column CN_IMPORT_ORDER_10;                
        public static CYVADEX.Core.EST_Column CN_IMPORT_ORDER_11;
        public static CYVADEX.Core.EST_Column CN_IMPORT_ORDER_12;

        /// <summary>
        /// Columns for the order queue item grid, ending with the field spelled EXTEDED.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_DEBUG_ORDER_QUEUE_ITEM_AREA;        
        public static CYVADEX.Core.EST_Column CN_DEBUG_ORDER_QUEUE_ITEM_DIST_TO_ORDER;        
        public static CYVADEX.Core.EST_Column CN_DEBUG_ORDER_QUEUE_ITEM_CALLSIGN;        
        public static CYVADEX.Core.EST_Column CN_DEBUG_ORDER_QUEUE_ITEM_GPS_ZONE;        
        public static CYVADEX.Core.EST_Column CN_DEBUG_ORDER_QUEUE_ITEM_QUEUE_NUMBER;        
        public static CYVADEX.Core.EST_Column CN_DEBUG_ORDER_QUEUE_ITEM_OFFICE_QUEUE_NUMBER;        
        public static CYVADEX.Core.EST_Column CN_DEBUG_ORDER_QUEUE_ITEM_DELAY;        
        public static CYVADEX.Core.EST_Column CN_DEBUG_ORDER_QUEUE_ITEM_RATING;        
        public static CYVADEX.Core.EST_Column CN_DEBUG_ORDER_QUEUE_ITEM_TIME_OF_AREA_SET;        
        public static CYVADEX.Core.EST_Column CN_DEBUG_ORDER_QUEUE_ITEM_EXTEDED;        

        /// <summary>
        /// Market log columns: action, time, message, buyer and seller organizations and schemas,
        /// and transaction id.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_MARKET_LOG_ACTION;        
        public static CYVADEX.Core.EST_Column CN_MARKET_LOG_DATE_TIME;        
        public static CYVADEX.Core.EST_Column CN_MARKET_LOG_MESSAGE;        
        public static CYVADEX.Core.EST_Column CN_MARKET_LOG_ORG_BUYER;        
        public static CYVADEX.Core.EST_Column CN_MARKET_LOG_ORG_SELLER;        
        public static CYVADEX.Core.EST_Column CN_MARKET_LOG_SCHEMA_BUYER;                
        public static CYVADEX.Core.EST_Column CN_MARKET_LOG_SCHEMA_SELLER;                
        public static CYVADEX.Core.EST_Column CN_MARKET_LOG_TRANSACTION_ID;                
        public static CYVADEX.Core.EST_Column CN_MARKET_LOG_TIME;                

        /// <summary>
        /// Distribution columns: type, text, begin, delay, end and cancel dates, signature and
        /// counts of all and successful items.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_DISTRIBUTION_DISTRIBUTION_TYPE;        
        public static CYVADEX.Core.EST_Column CN_DISTRIBUTION_TEXT;        
        public static CYVADEX.Core.EST_Column CN_DISTRIBUTION_BEGIN_DT;        
        public static CYVADEX.Core.EST_Column CN_DISTRIBUTION_DELAY_DT;        
        public static CYVADEX.Core.EST_Column CN_DISTRIBUTION_END_DT;        
        public static CYVADEX.Core.EST_Column CN_DISTRIBUTION_CANCEL_DT;        
        public static CYVADEX.Core.EST_Column CN_DISTRIBUTION_SMS_SIGNATURE;        
        public static CYVADEX.Core.EST_Column CN_DISTRIBUTION_CNT_ALL;        
        public static CYVADEX.Core.EST_Column CN_DISTRIBUTION_CNT_SUCCESSFUL;        

        /// <summary>
        /// Client tariff columns, then service level and office service level columns.
        /// </summary>
        public static CYVADEX.Core.EST_Column CN_CLIENT_TARIFF_CLIENT_TARIFF_NAME;        
        public static CYVADEX.Core.EST_Column CN_CLIENT_TARIFF_PREPAY;        
        public static CYVADEX.Core.EST_Column CN_CLIENT_TARIFF_PREPAID_DISTANCE;        
        public static CYVADEX.Core.EST_Column CN_CLIENT_TARIFF_PREPAID_TIME;        
        public static CYVADEX.Core.EST_Column CN_CLIENT_TARIFF_COST_PER_DISTANCE_UNIT;        
        public static CYVADEX.Core.EST_Column CN_CLIENT_TARIFF_COST_PER_TIME_UNIT;        
        public static CYVADEX.Core.EST_Column CN_CLIENT_TARIFF_COST_PER_DOWNTIME_UNIT;        
        public static CYVADEX.Core.EST_Column CN_CLIENT_TARIFF_DURATION_PRECISION;        
        public static CYVADEX.Core.EST_Column CN_CLIENT_TARIFF_COST_PRECISION;        

        public static CYVADEX.Core.EST_Column CN_SERVICE_LEVEL_COLOR;        
        public static CYVADEX.Core.EST_Column CN_SERVICE_LEVEL_SERVICE_LEVEL_NAME;                

        public static CYVADEX.Core.EST_Column CN_OFFICE_SERVICE_LEVEL_IS_DEFAULT;                

        /// <summary>
        /// Two shared panel state values of the cyvadex.core.Data type. Every window reading them
        /// sees one copy, so a change made for one window carries over to the next.
        /// </summary>
        public static cyvadex.core.Data.ET_PanelControlState PwEtPanelRightState;
        public static cyvadex.core.Data.ET_PanelControlState PwEtPanelBottomState;

        //DriverShift window start

        public static int PW_SHIFT_STAGES;

        /// <summary>
        /// Columns of the driver shift window, in the *_STRING / *_WIDTH pattern, declared after
        /// the PW_SHIFT_STAGES count.
        /// </summary>
        public static string PW_DRIVER_CAPTION_STRING;

        public static string PW_DRIVER_OFFICE_STRING;
        public static int PW_DRIVER_OFFICE_WIDTH;

        public static string PW_DRIVER_CALLSIGN_STRING;
        public static int PW_DRIVER_CALLSIGN_WIDTH;

        public static string PW_DRIVER_CITY_STRING;
        public static int PW_DRIVER_CITY_WIDTH;

        public static string PW_DRIVER_CAR_STRING;
        public static int PW_DRIVER_CAR_WIDTH;

        public static string PW_DRIVER_ORDER_STATE_STRING;
        public static int PW_DRIVER_ORDER_STATE_WIDTH;

        public static string PW_DRIVER_PLACE_STRING;
        public static int PW_DRIVER_PLACE_WIDTH;

        /// <summary>
        /// Default sort of the driver shift window. Like the PR_CN_* pairs, the column is null and
        /// the direction Ascending until assigned.
        /// </summary>
        public static String PW_DRIVER_SORT_COLUMN;
        public static System.ComponentModel.ListSortDirection PW_DRIVER_SORT_DIRECTION;

        public static string PW_DRIVER_NON_SHIFT_CAPTION_STRING;
        public static string PW_DRIVER_SHIFT_CAPTION_STRING;
        /// <summary>
        /// Alignment value for the driver shift window, of type ET_Align. Each PW_* window below
        /// has its own alignment field.
        /// </summary>
        public static cyvadex.core.Data.ET_Align PW_DRIVER_SHIFT_ALIGNMENT;

        /// <summary>
        /// Nine state images for the driver shift window, numbered 1 to 9. Each is null until
        /// assigned, so a cell drawn before assignment gets no picture. One instance is shared by
        /// every reader, so disposing it in one place affects all of them.
        /// </summary>
        public static System.Drawing.Image PW_DRIVER_SHIFT_STATE_1_IMAGE;
        public static System.Drawing.Image PW_DRIVER_SHIFT_STATE_2_IMAGE;
        public static System.Drawing.Image PW_DRIVER_SHIFT_STATE_3_IMAGE;
        public static System.Drawing.Image PW_DRIVER_SHIFT_STATE_4_IMAGE;
        public static System.Drawing.Image PW_DRIVER_SHIFT_STATE_5_IMAGE;
        public static System.Drawing.Image PW_DRIVER_SHIFT_STATE_6_IMAGE;
        public static System.Drawing.Image PW_DRIVER_SHIFT_STATE_7_IMAGE;
        public static System.Drawing.Image PW_DRIVER_SHIFT_STATE_8_IMAGE;
        public static System.Drawing.Image PW_DRIVER_SHIFT_STATE_9_IMAGE;

        /// <summary>
        /// Order count and order sum columns of the driver shift window.
        /// </summary>
        public static string PW_DRIVER_SHIFT_ORDER_COUNT_STRING;
        public static int PW_DRIVER_SHIFT_ORDER_COUNT_WIDTH;

        public static string PW_DRIVER_SHIFT_ORDER_SUM_STRING;
        public static int PW_DRIVER_SHIFT_ORDER_SUM_WIDTH;

        //DriverShift window end

        //StaffShift window start

        public static string PW_STAFF_SHIFT_CAPTION_STRING;
        /// <summary>
        /// Staff shift window alignment, then its single FIO caption and width pair.
        /// </summary>
        public static cyvadex.core.Data.ET_Align PW_STAFF_SHIFT_ALIGNMENT;

        public static string PW_STAFF_SHIFT_CN_FIO_STRING;
        public static int PW_STAFF_SHIFT_CN_FIO_WIDTH;

        //StaffShift window end

        //OrdersSold window start

        public static string PW_ORDERS_SOLD_CAPTION_STRING;
        /// <summary>
        /// Orders sold window alignment, declared after its caption string.
        /// </summary>
        public static cyvadex.core.Data.ET_Align PW_ORDERS_SOLD_ALIGNMENT;
        //OrdersSold window end

        //PwMessage window start

        public static string PW_MESSAGE_CAPTION_STRING;
        
        /// <summary>
        /// Message window columns: date and time, type, counter and text, each a caption and width
        /// pair.
        /// </summary>
        public static string PW_MESSAGE_CN_DATETIME_STRING;
        public static int PW_MESSAGE_CN_DATETIME_WIDTH;
        
        public static string PW_MESSAGE_CN_TYPE_STRING;
        public static int PW_MESSAGE_CN_TYPE_WIDTH;
        
        public static string PW_MESSAGE_CN_COUNTER_STRING;
        public static int PW_MESSAGE_CN_COUNTER_WIDTH;
        
        public static string PW_MESSAGE_CN_TEXT_STRING;
        public static int PW_MESSAGE_CN_TEXT_WIDTH;

        //OrderListByDriverShift window start
        public static string PW_ORDER_LIST_BY_DRIVER_SHIFT_CAPTION_STRING;
        /// <summary>
        /// Alignment of the order-list-by-driver-shift window, next to its caption string.
        /// </summary>
        public static cyvadex.core.Data.ET_Align PW_ORDER_LIST_BY_DRIVER_SHIFT_ALIGNMENT;


        //OrganizationStatus window start
        public static string PW_ORGANIZATION_STATUS_CAPTION_STRING;

        /// <summary>
        /// Action descriptors of type _ST_Action, one per database action on orders, drivers,
        /// staff, phones, exports and demands. Each holds the default of _ST_Action until assigned.
        /// </summary>
        public static _ST_Action DB_ACTION_ORDER_SET_DRIVER;
        public static _ST_Action DB_ACTION_ORDER_SET_DRIVER_BUY;
        public static _ST_Action DB_ACTION_ORDER_RESET_DRIVER;
        public static _ST_Action DB_ACTION_ORDER_SET_IDLE_TIME;
        public static _ST_Action DB_ACTION_ORDER_DRIVER_ARRIVE;
        public static _ST_Action DB_ACTION_ORDER_EXECUTE;
        public static _ST_Action DB_ACTION_ORDER_CANCEL;
        public static _ST_Action DB_ACTION_ORDER_UNSELL;
        public static _ST_Action DB_ACTION_ORDER_CLOSE;
        public static _ST_Action DB_ACTION_ORDER_CLEAR_CHANGE_FLAG;        
        public static _ST_Action DB_ACTION_ORDER_CLEAR_CANCEL_DESCRIPTION;
        public static _ST_Action DB_ACTION_ORDER_CLEAR_DOUBLE_PENETRATION_FLAG;

        /// <summary>
        /// Action descriptor for fetching the current phone orders, declared apart from the order
        /// state actions.
        /// </summary>
        public static _ST_Action DB_ACTION_ORDER_GET_CURRENT_PHONE_ORDERS;

        public static _ST_Action DB_ACTION_ORDER_CALL_DRIVER_ASSIGN;
        public static _ST_Action DB_ACTION_ORDER_CALL_DRIVER_ARRIVE;
        public static _ST_Action DB_ACTION_ORDER_UNSET_DRIVER;
        public static _ST_Action DB_ACTION_ORDER_SET_NO_SELL_FLAG;
        public static _ST_Action DB_ACTION_ORDER_OWN_OFFICE;
        public static _ST_Action DB_ACTION_DRIVER_OWN_OFFICE;
        public static _ST_Action DB_ACTION_DRIVER_SHIFT_ONLINE;
        public static _ST_Action DB_ACTION_ORDER_SET_FOR_SALE;
        public static _ST_Action DB_ACTION_ORDER_RESET_FOR_SALE;
                
        /// <summary>
        /// Three driver shift actions: begin, end and end for all.
        /// </summary>
        public static _ST_Action DB_ACTION_DRIVER_SHIFT_BEGIN;
        public static _ST_Action DB_ACTION_DRIVER_SHIFT_END;
        public static _ST_Action DB_ACTION_DRIVER_SHIFT_END_ALL;

        /// <summary>
        /// Add, delete and edit phone actions exist separately for offices, organizations and
        /// contractors. Staff car actions cover add, delete and setting the default car.
        /// </summary>
        public static _ST_Action DB_ACTION_STAFF_ADD_CAR;
        public static _ST_Action DB_ACTION_STAFF_DELETE_CAR;
        public static _ST_Action DB_ACTION_STAFF_SET_DEFAULT_CAR;
        public static _ST_Action DB_ACTION_OFFICE_ADD_PHONE;
        public static _ST_Action DB_ACTION_OFFICE_DELETE_PHONE;
        public static _ST_Action DB_ACTION_OFFICE_EDIT_PHONE;

        public static _ST_Action DB_ACTION_ORGANIZATION_ADD_PHONE;
        public static _ST_Action DB_ACTION_ORGANIZATION_DELETE_PHONE;
        public static _ST_Action DB_ACTION_ORGANIZATION_EDIT_PHONE;                

        public static _ST_Action DB_ACTION_CONTRACTOR_ADD_PHONE;
        public static _ST_Action DB_ACTION_CONTRACTOR_DELETE_PHONE;
        public static _ST_Action DB_ACTION_CONTRACTOR_EDIT_PHONE;                

        /// <summary>
        /// Further actions for orders, parking, driver shift status, export, the order list,
        /// messages, cashless correction, bonus handling and demands.
        /// </summary>
        public static _ST_Action DB_ACTION_ORDER_TAKE;
        public static _ST_Action DB_ACTION_ORDER_CHANGE_ORDER;
        public static _ST_Action DB_ACTION_ORDER_SELL;
        public static _ST_Action DB_ACTION_DRIVER_SET_PARKING;
        public static _ST_Action DB_ACTION_DRIVER_UNSET_PARKING;
        public static _ST_Action DB_ACTION_DRIVER_SHIFT_UNSET_STATUS;
        public static _ST_Action DB_ACTION_DRIVER_SHIFT_SET_STATUS;
        public static _ST_Action DB_ACTION_EXPORT_EXCEL;
        public static _ST_Action DB_ACTION_ORDER_LIST_CLOSE;
        public static _ST_Action DB_ACTION_ORDER_LIST_MUTE;
        public static _ST_Action DB_ACTION_SET_MESSAGE;
        public static _ST_Action DB_ACTION_OPEN_OFFFICE_EXPORT;
        public static _ST_Action DB_ACTION_CORRECT_CASHLESS_ORDER;
        public static _ST_Action DB_ACTION_ACCOUNT_CLIENT_BONUS_ORDER_HANDS;
        public static _ST_Action DB_ACTION_DEMAND_BY_ORDER;

        /// <summary>
        /// Order time types as string codes, "0" for current and "1" for preliminary. Because they
        /// are strings, comparing them with an int needs a conversion first. For example,
        /// DB_ORDER_TIMETYPE_CURRENT == 0.ToString() is true, while comparing against 0 directly
        /// does not compile.
        /// </summary>
        public const string DB_ORDER_TIMETYPE_CURRENT = "0";
        public const string DB_ORDER_TIMETYPE_PRELIMINARY = "1";

        /// <summary>
        /// Pay types reuse the same "0" and "1" texts as the time types. A bare "1" does not say
        /// which kind it is, so the field it was read from must tell. Being consts, these values
        /// are copied into every assembly that reads them at compile time.
        /// </summary>
        public const string DB_ORDER_PAYTYPE_CASH = "0";
        public const string DB_ORDER_PAYTYPE_BARTER = "1";
        /// <summary>
        /// Text settings for the default registration number mask id and the unknown-address text.
        /// Both are null until assigned.
        /// </summary>
        public static string DB_DEFAULT_CAR_REGNUM_MASK_ID;
        public static string TXT_DEFAULT_ADDRESS_UNKNOWN_TEXT;
        /// <summary>
        /// Timer setting for database sync. It is an int with no unit fixed here and reads 0 until
        /// assigned.
        /// </summary>
        public static int DEF_I_TIMER_DB_SYNC;
        public static string DEF_S_DLG_ORDERTAKE_CARCLASS;
        /// <summary>
        /// Two row-count settings for drop-down lists: one for the order take dialog and a general
        /// maximum. Both read 0 until assigned.
        /// </summary>
        public static int DEF_I_DLG_ORDERTAKE_DDLIST_ROWS;
        public static int DEF_I_DLG_DDLIST_ROWS_MAX;
        /// <summary>
        /// Default picture, null until assigned and shared by all readers.
        /// </summary>
        public static Image DEF_IMAGE;
        /// <summary>
        /// Database limits and defaults for address and order queries. The bool keeps the DEF_I_
        /// prefix the int settings use, but holds true or false and reads false until assigned.
        /// </summary>
        public static int DEF_I_DB_ADDRESS_MAX_COUNT_ON_QUERY;
        public static bool DEF_I_DB_FIND_QUICK_ADDRESS_WITH_QUICK_ADDRESS_TYPE_NAME;
        public static int DEF_I_DB_ORDER_TIME_TO_SET_DRIVER;
        public static int DEF_I_ORDER_TIME_MAX_FROM_ACCEPT;
        public static string DB_DEFAULT_ADDRESS_HOUSE_USE_TYPE_ID;

        /// <summary>
        /// Key bindings as consts: F9 to accept, Return to edit and F4 as the other edit key. These
        /// Keys values carry no modifier bits, so they match KeyEventArgs.KeyCode whatever the
        /// modifiers. Compared with KeyData, they match only when no Shift, Ctrl or Alt is held.
        /// </summary>
        public const Keys DEF_KEY_ACCEPT = Keys.F9;
        public const Keys DEF_KEY_EDIT = Keys.Return;
        public const Keys DEF_KEY_EDIT_ALT = Keys.F4;

        /// <summary>
        /// Error codes as consts, with E_I_OK at 0 and each other E_I_* number paired with the
        /// E_S_* text that follows it. Codes 7, 9 and 10 map to "Invalid type", "Base type" and
        /// "Error state object". Code 0 has no text of its own.
        /// </summary>
        public const Int32 E_I_OK = 0;        
        public const Int32 E_I_INVALID_TYPE = 7;
        public const string E_S_INVALID_TYPE = "Invalid type";
        public const Int32 E_I_DB_IS_BASE_TYPE = 9;
        public const string E_S_DB_IS_BASE_TYPE = "Base type";
        public const Int32 E_I_DB_INVALID_OBJECT = 10;
        public const string E_S_DB_INVALID_OBJECT = "Error state object";

        /// <summary>
        /// Message box caption text for errors, null until assigned.
        /// </summary>
        public static string MB_CT_ERROR;
        
        /// <summary>
        /// Back colours for fields whose value is incorrect or correct. Color is a struct, so both
        /// read as Color.Empty until assigned.
        /// </summary>
        public static Color FORM_CONTROL_BACKCOLOR_INCORRECT;
        public static Color FORM_CONTROL_BACKCOLOR_CORRECT;

        private static readonly object lockObject = new object();


        /// <summary>
        /// Service pictures for order cells, most with a *_time twin. Each is null until assigned.
        /// These are plain fields, separate from the hashImage table that get_ServiceImage reads,
        /// so assigning one does not make get_ServiceImage return it.
        /// </summary>
        public static Bitmap service_taxi;
        public static Bitmap service_taxi_time;
        public static Bitmap service_evac;
        public static Bitmap service_evac_time;
        public static Bitmap service_cargo;
        public static Bitmap service_cargo_time;
        public static Bitmap service_passanger;
        public static Bitmap service_passanger_time;
        public static Bitmap service_t_office;
        public static Bitmap service_t_premises;
        public static Bitmap service_t_turizm;
        public static Bitmap service_econom;
        public static Bitmap service_econom_time;
        public static Bitmap service_VIP;
        public static Bitmap service_VIP_time;
        public static Bitmap service_AdvertAction;
        public static Bitmap service_AdvertAction_time;
        public static Bitmap service_bucket;
        public static Bitmap service_bucket_time;
        public static Bitmap service_three;
        public static Bitmap service_three_time;
        public static Bitmap service_two;
        public static Bitmap service_two_time;
        public static Bitmap service_deshevoe;
        public static Bitmap service_deshevoe_time;
        public static Bitmap service_super;
        public static Bitmap service_super_time;

        /// <summary>
        /// Pictures for order action buttons.
        /// </summary>
        public static Bitmap order_action_edit_order_small;
        public static Bitmap order_action_set_driver;
        public static Bitmap order_action_phone_call;
        
        /// <summary>
        /// Pictures for order sources: three phone variants, two other sources, three star ratings
        /// and a spam marker. Each is null until assigned.
        /// </summary>
        public static Bitmap order_source_cellphone1;                        
        public static Bitmap order_source_cellphone2;
        public static Bitmap order_source_cellphone3;                        
        
        public static Bitmap order_source_yandex;
        
        public static Bitmap order_source_widget;
        
        public static Bitmap order_source_1star;
        public static Bitmap order_source_2star;
        public static Bitmap order_source_3star;
        
        public static Bitmap order_source_spam;

        /// <summary>
        /// The picture of a service kind drawn in the order cells; null for a kind without one.
        /// </summary>
        public static cyvadex.core.Gui.CellImage get_ServiceImage(cyvadex.core.Enums.EnumServiceImageType _etType)
        {
            // The enum key can never be null, so the only miss is a kind absent from hashImage.
            cyvadex.core.Gui.CellImage image;
            // TryGetValue does the binary search once, with no Contains check before the read, and
            // sets image to null on a miss. The ternary then returns that null.
            return hashImage.TryGetValue(_etType, out image) ? image : null;
        }

        /// <summary>
        /// On entering a field of a property screen: the text of a text field (or an editable combo)
        /// is selected from _iStart for _iLength characters, all of it when _iLength is 0.
        /// </summary>
        public static void UniversalSelect(Control _owner, object _sender, int _iStart, int _iLength)
        {
            // TextBoxBase covers TextBox, MaskedTextBox and RichTextBox, so one branch handles all
            // of them. The as casts return null for any other sender instead of throwing.
            var tb = _sender as TextBoxBase;
            if (tb != null)
            {
                // With the text "Main street 15", _iStart 5 and _iLength 6 select "street".
                // _iLength 0 selects the whole text and ignores _iStart. A negative _iStart with a
                // non-zero length goes on to Select, which rejects it with
                // ArgumentOutOfRangeException.
                if (_iLength == 0) tb.SelectAll(); else tb.Select(_iStart, _iLength);
                // Returning here keeps a text box from reaching the combo box checks below.
                return;
            }
            var cb = _sender as ComboBox;
            // A DropDownList combo shows a list item rather than editable text, so it is skipped.
            // Any other sender type, such as a check box, also falls through and nothing is
            // selected.
            if (cb != null && cb.DropDownStyle != ComboBoxStyle.DropDownList)
            {
                // Same rule as the text box branch: length 0 selects everything, otherwise the
                // given range.
                if (_iLength == 0) cb.SelectAll(); else cb.Select(_iStart, _iLength);
            }
        }

        /// <summary>
        /// Puts the focus on the first field of the property screen (in tab order) whose property,
        /// named by the Enum*Properties member in the field's Tag, is not correct on the object.
        /// Returns false when every field is correct.
        /// </summary>
        public static bool SelectIncorrectControl(Control _owner, cyvadex.core.Enums.EnumDBObjectType _etType, object _obj)
        {
            // A null owner or object ends the search with false, the same answer as when every
            // field is correct. The owner itself is never checked, only the controls it contains.
            if (_owner == null || _obj == null) return false;
            var controls = new List<Control>();
            // Copying into a list lets the children be sorted without reordering the owner's own
            // control collection.
            foreach (Control c in _owner.Controls) controls.Add(c);
            // List.Sort is not stable, so two controls with the same TabIndex can be visited in
            // either order. For TabIndex values 2, 0 and 1, the visit order is 0, 1, 2.
            controls.Sort((a, b) => a.TabIndex.CompareTo(b.TabIndex));
            foreach (Control c in controls)
            {
                // Only a Tag holding an enum value counts as a property field. A null, string or
                // int Tag gives null here and skips the check, but the control's children are
                // still searched.
                var prop = c.Tag as Enum;
                if (prop != null && !cyvadex.core.Storages.ObjectProperties.IsCorrect(_obj, prop))
                {
                    // The first incorrect field in tab order gets the focus, and the search stops
                    // at once.
                    c.Focus();
                    return true;
                }
                // Depth-first: a container's own Tag is checked before its children, and all its
                // children are searched before the next sibling. For example, if a panel with
                // TabIndex 0 holds an incorrect field, that field is focused before a sibling with
                // TabIndex 1 is looked at. _etType is passed through unchanged to every level.
                if (SelectIncorrectControl(c, _etType, _obj)) return true;
            }
            // Reached only when no control at this level or below reports an incorrect property.
            return false;
        }
    }
}

/*
 * Backs the car property control's history tab and its lookup lists. CheckHistory copies the
 * current car's fields into labels and, when online and the registration number or brand has
 * changed, sends a search for matching cars. _json_PCFindCarMain_Callback drops stale replies and
 * hands the rest to RefreshHistoryDataGridView, which fills the grid with per-field match icons
 * and stores a colour in the history tab's Tag. tC_Main_DrawItem paints each tab using that Tag
 * colour. The Init_Filter_* methods build the item lists for BralaFen controls by word-prefix
 * matching over addresses, colours, kinds, models or brands, and tab switches go through
 * InitByTabPage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using CYVADEX.CYVADEXControls;

using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;
using cyvadex.core.Utils;

namespace CYVADEX.UserControls
{
    using App;
    using CYVADEX.Core.Interfaces;

    public partial class UCCarProperty : UserControl, IProperty
    {
        #region Асинхронный онлайн
        /// <summary>
        /// Ends an asynchronous delegate call. It reaches the AsyncRefreshHistoryCaller delegate
        /// through the AsyncResult wrapper and calls EndInvoke on it, which finishes the
        /// BeginInvoke pair and rethrows any exception the delegate raised.
        /// </summary>
        public void FactorizedResults(IAsyncResult result)
        {
            ((AsyncRefreshHistoryCaller)((System.Runtime.Remoting.Messaging.AsyncResult)result).AsyncDelegate).EndInvoke(result);
        }

        #endregion

        /// <summary>
        /// Refreshes the labels on every call, but only queries the server when the car's Regnum or
        /// CarBrandId differs from the last pair stored in sRegnum and sBrandId. For example, if
        /// sRegnum is "A1", sBrandId is "5" and the car still has those values, nothing is sent.
        /// Offline, no query is made and the stored pair is left unchanged.
        /// </summary>
        private void CheckHistory()
        {
            if (stCar == null) return;

            labelRegNum.Text = stCar.RegnumFrendly;
            // Brand and Model are objects and may be null; their labels become empty in that case.
            labelBrand.Text = stCar.Brand == null ? "" : stCar.Brand.ToString();
            labelModel.Text = stCar.Model == null ? "" : stCar.Model.ToString();
            labelEngineNumber.Text = stCar.EngineNumber;
            labelChassisNumber.Text = stCar.ChassisNumber;
            labelBodyNumber.Text = stCar.BodyNumber;
            // Year is nullable, so a missing year shows as an empty label.
            labelYear.Text = stCar.Year.HasValue ? stCar.Year.Value.ToString() : "";
            labelVIN.Text = stCar.VIN;

            // bRefreshHistory is true only while RefreshHistoryDataGridView is filling the grid.
            // Returning here keeps a second search from starting in the middle of a fill.
            if (bRefreshHistory) return;

            if (stCar.Regnum != sRegnum || stCar.CarBrandId != sBrandId)
            {
                // An incomplete mask or an empty registration number or brand cannot drive a
                // search.
                if (!EST_TB_Regnum.MaskCompleted || stCar.Regnum == null || stCar.Regnum.Length == 0 || stCar.CarBrandId == null || stCar.CarBrandId.Length == 0)
                {
                    // The car goes to factorDelegate asynchronously instead, with callBack as the
                    // completion routine. sRegnum and sBrandId are not updated here, so a later
                    // call with complete data still counts as a change and searches.
                    factorDelegate.BeginInvoke(stCar, null, callBack, null);
                    return;
                }
                if (Global.IsOffline == false)
                {
                    // The pair is stored before the request is sent. Repeated tab clicks for the
                    // same car therefore do not send the search again.
                    sRegnum = stCar.Regnum;
                    sBrandId = stCar.CarBrandId;

                    _JSON_PCFindCarMain cmd = new _JSON_PCFindCarMain();
                    // Бренд обязательно
                    cmd.CarBrandId = stCar.CarBrandId;
                    cmd.Regnum = stCar.Regnum;
                    cmd.CarModelId = stCar.CarModelId;
                    cmd.EngineNumber = stCar.EngineNumber;
                    cmd.ChassisNumber = stCar.ChassisNumber;
                    cmd.BodyNumber = stCar.BodyNumber;
                    cmd.Year = stCar.Year;
                    cmd.VIN = stCar.VIN;

                    // Asks for at most ten matching cars.
                    cmd.MaxCount = 10;

                    JsonCommandResult result;
                    // The reply is handled by _json_PCFindCarMain_Callback. The out result is not
                    // inspected here.
                    Global.Commander.action(cmd, false, new delegate_JSON_ActionResult(_json_PCFindCarMain_Callback), out result);
                }
            }

        }

        /// <summary>
        /// Accepts only a reply whose exact runtime type is List&lt;object&gt;. Entries of exactly
        /// _ST_FindCar become rows. If the echoed _JSON_PCFindCarMain request names a brand or
        /// registration number other than the current stCar, the whole reply is discarded, even if
        /// some matches were already collected.
        /// </summary>
        private void _json_PCFindCarMain_Callback(Object _obj)
        {
            if (_obj == null || _obj.GetType() != typeof(List<object>))
                return;

            List<object> listRes = (List<object>)_obj;
            List<_ST_FindCar> searchResults = new List<_ST_FindCar>();
            foreach (object objRes in listRes)
            {
                if (objRes != null && objRes.GetType() == typeof(_ST_FindCar))
                    searchResults.Add((_ST_FindCar)objRes);
                if (objRes != null && objRes.GetType() == typeof(_JSON_PCFindCarMain))
                {
                    _JSON_PCFindCarMain cmd = (_JSON_PCFindCarMain)objRes;
                    // This discards a reply that arrives after the user has moved to a different
                    // car, so old results never overwrite the grid.
                    if (stCar == null || stCar.CarBrandId != cmd.CarBrandId || stCar.Regnum != cmd.Regnum)
                        return;
                }
            }
            // Uses the current stCar, which the check above confirmed matches the request when the
            // echo is present.
            RefreshHistoryDataGridView(stCar, searchResults);
        }

        /// <summary>
        /// Rebuilds the grid from the search results and sets three flags that decide the tab
        /// colour. Each row compares one found car with the current car field by field.
        /// </summary>
        private void RefreshHistoryDataGridView(Car _stCar, List<_ST_FindCar> _listFindCar)
        {
            sRegnum = _stCar.Regnum;
            sBrandId = _stCar.CarBrandId;
            // Raised for the whole fill. The finally block clears it even if filling throws.
            bRefreshHistory = true;

            bool bHistoryExist = false;
            bool bEqualRegnumHistoryExist = false;
            bool bNowOnDuty = false;
            int iRow = 0;
            string s = "";
            List<_ST_FindCar> stcarList = _listFindCar;

            try
            {
                // Old rows are cleared first, so a null list leaves the grid empty.
                dGV_History.Rows.Clear();

                if (stcarList != null)
                {
                    foreach (_ST_FindCar _st in stcarList)
                    {
                        // Rows for the current car itself (same CarId) never set any flag. A
                        // different car with a different registration number marks plain history.
                        if (bHistoryExist == false && _st.CarId != _stCar.Id && _st.RegnumEqual == 0)
                            bHistoryExist = true;

                        // A different car with the same registration number (RegnumEqual == 1).
                        if (bEqualRegnumHistoryExist == false && _st.CarId != _stCar.Id && _st.RegnumEqual == 1)
                            bEqualRegnumHistoryExist = true;

                        // Same as the previous check, but that car also has no DeleteDate. This is
                        // the strongest case and colours the tab red.
                        if (bNowOnDuty == false && _st.CarId != _stCar.Id && _st.RegnumEqual == 1)
                            if (_st.DeleteDate == null)
                                bNowOnDuty = true;

                        // A row is added for every result, including the current car's own record.
                        iRow = dGV_History.Rows.Add();
                        // An organization that cannot be found shows as an empty cell.
                        Organization _org = ListOrganization.Get().Find(_st.OrganizationId);
                        dGV_History[_T_Options.CN_CAR_HISTORY_ORGANIZATION.Name, iRow].Value = _org == null ? "" : _org.Name;
                        // Only the value 1 counts as equal. Every other value, including 0, shows
                        // the cross.
                        if (_st.RegnumEqual == 1)
                        {
                            dGV_History[_T_Options.CN_CAR_HISTORY_REGNUM_EQUAL.Name, iRow].Value = Properties.Resources.is_equal_tick;
                            s = LocalizationStrings.CommonStrings.IS_EQUAL_TICK;
                        }
                        else
                        {
                            dGV_History[_T_Options.CN_CAR_HISTORY_REGNUM_EQUAL.Name, iRow].Value = Properties.Resources.is_equal_cross;
                            s = LocalizationStrings.CommonStrings.IS_EQUAL_CROSS;
                        }
                        dGV_History[_T_Options.CN_CAR_HISTORY_REGNUM_EQUAL.Name, iRow].ToolTipText = s;


                        // The remaining comparisons are nullable and have three states: 1 shows a
                        // tick, any other value shows a cross, and null shows a question mark. The
                        // tooltip text is kept in s so it always matches the icon just set.
                        if (_st.CarModelEqual.HasValue)
                        {
                            if (_st.CarModelEqual.Value == 1)
                            {
                                dGV_History[_T_Options.CN_CAR_HISTORY_CAR_MODEL_EQUAL.Name, iRow].Value = Properties.Resources.is_equal_tick;
                                s = LocalizationStrings.CommonStrings.IS_EQUAL_TICK;
                            }
                            else
                            {
                                dGV_History[_T_Options.CN_CAR_HISTORY_CAR_MODEL_EQUAL.Name, iRow].Value = Properties.Resources.is_equal_cross;
                                s = LocalizationStrings.CommonStrings.IS_EQUAL_CROSS;
                            }
                        }
                        else
                        {
                            dGV_History[_T_Options.CN_CAR_HISTORY_CAR_MODEL_EQUAL.Name, iRow].Value = Properties.Resources.is_equal_question;
                            s = LocalizationStrings.CommonStrings.IS_EQUAL_QUESTION;
                        }
                        dGV_History[_T_Options.CN_CAR_HISTORY_CAR_MODEL_EQUAL.Name, iRow].ToolTipText = s;


                        if (_st.EngineNumberEqual.HasValue)
                        {
                            if (_st.EngineNumberEqual.Value == 1)
                            {
                                dGV_History[_T_Options.CN_CAR_HISTORY_ENGINE_NUMBER_EQUAL.Name, iRow].Value = Properties.Resources.is_equal_tick;
                                s = LocalizationStrings.CommonStrings.IS_EQUAL_TICK;
                            }
                            else
                            {
                                dGV_History[_T_Options.CN_CAR_HISTORY_ENGINE_NUMBER_EQUAL.Name, iRow].Value = Properties.Resources.is_equal_cross;
                                s = LocalizationStrings.CommonStrings.IS_EQUAL_CROSS;
                            }
                        }
                        else
                        {
                            dGV_History[_T_Options.CN_CAR_HISTORY_ENGINE_NUMBER_EQUAL.Name, iRow].Value = Properties.Resources.is_equal_question;
                            s = LocalizationStrings.CommonStrings.IS_EQUAL_QUESTION;
                        }
                        dGV_History[_T_Options.CN_CAR_HISTORY_ENGINE_NUMBER_EQUAL.Name, iRow].ToolTipText = s;

                        if (_st.ChassisNumberEqual.HasValue)
                        {
                            if (_st.ChassisNumberEqual.Value == 1)
                            {
                                dGV_History[_T_Options.CN_CAR_HISTORY_CHASSIS_NUMBER_EQUAL.Name, iRow].Value = Properties.Resources.is_equal_tick;
                                s = LocalizationStrings.CommonStrings.IS_EQUAL_TICK;
                            }
                            else
                            {
                                dGV_History[_T_Options.CN_CAR_HISTORY_CHASSIS_NUMBER_EQUAL.Name, iRow].Value = Properties.Resources.is_equal_cross;
                                s = LocalizationStrings.CommonStrings.IS_EQUAL_CROSS;
                            }
                        }
                        else
                        {
                            dGV_History[_T_Options.CN_CAR_HISTORY_CHASSIS_NUMBER_EQUAL.Name, iRow].Value = Properties.Resources.is_equal_question;
                            s = LocalizationStrings.CommonStrings.IS_EQUAL_QUESTION;
                        }
                        dGV_History[_T_Options.CN_CAR_HISTORY_CHASSIS_NUMBER_EQUAL.Name, iRow].ToolTipText = s;

                        if (_st.BodyNumberEqual.HasValue)
                        {
                            if (_st.BodyNumberEqual.Value == 1)
                            {
                                dGV_History[_T_Options.CN_CAR_HISTORY_BODY_NUMBER_EQUAL.Name, iRow].Value = Properties.Resources.is_equal_tick;
                                s = LocalizationStrings.CommonStrings.IS_EQUAL_TICK;
                            }
                            else
                            {
                                dGV_History[_T_Options.CN_CAR_HISTORY_BODY_NUMBER_EQUAL.Name, iRow].Value = Properties.Resources.is_equal_cross;
                                s = LocalizationStrings.CommonStrings.IS_EQUAL_CROSS;
                            }
                        }
                        else
                        {
                            dGV_History[_T_Options.CN_CAR_HISTORY_BODY_NUMBER_EQUAL.Name, iRow].Value = Properties.Resources.is_equal_question;
                            s = LocalizationStrings.CommonStrings.IS_EQUAL_QUESTION;
                        }
                        dGV_History[_T_Options.CN_CAR_HISTORY_BODY_NUMBER_EQUAL.Name, iRow].ToolTipText = s;

                        if (_st.YearEqual.HasValue)
                        {
                            if (_st.YearEqual.Value == 1)
                            {
                                dGV_History[_T_Options.CN_CAR_HISTORY_YEAR_EQUAL.Name, iRow].Value = Properties.Resources.is_equal_tick;
                                s = LocalizationStrings.CommonStrings.IS_EQUAL_TICK;
                            }
                            else
                            {
                                dGV_History[_T_Options.CN_CAR_HISTORY_YEAR_EQUAL.Name, iRow].Value = Properties.Resources.is_equal_cross;
                                s = LocalizationStrings.CommonStrings.IS_EQUAL_CROSS;
                            }
                        }
                        else
                        {
                            dGV_History[_T_Options.CN_CAR_HISTORY_YEAR_EQUAL.Name, iRow].Value = Properties.Resources.is_equal_question;
                            s = LocalizationStrings.CommonStrings.IS_EQUAL_QUESTION;
                        }
                        dGV_History[_T_Options.CN_CAR_HISTORY_YEAR_EQUAL.Name, iRow].ToolTipText = s;

                        if (_st.VINEqual.HasValue)
                        {
                            if (_st.VINEqual.Value == 1)
                            {
                                dGV_History[_T_Options.CN_CAR_HISTORY_VIN_EQUAL.Name, iRow].Value = Properties.Resources.is_equal_tick;
                                s = LocalizationStrings.CommonStrings.IS_EQUAL_TICK;
                            }
                            else
                            {
                                dGV_History[_T_Options.CN_CAR_HISTORY_VIN_EQUAL.Name, iRow].Value = Properties.Resources.is_equal_cross;
                                s = LocalizationStrings.CommonStrings.IS_EQUAL_CROSS;
                            }
                        }
                        else
                        {
                            dGV_History[_T_Options.CN_CAR_HISTORY_VIN_EQUAL.Name, iRow].Value = Properties.Resources.is_equal_question;
                            s = LocalizationStrings.CommonStrings.IS_EQUAL_QUESTION;
                        }
                        dGV_History[_T_Options.CN_CAR_HISTORY_VIN_EQUAL.Name, iRow].ToolTipText = s;

                        dGV_History[_T_Options.CN_CAR_HISTORY_CREATE_DT.Name, iRow].Value = _st.CreateDate;
                        // Without a DeleteDate the delete cell keeps its default value.
                        if (_st.DeleteDate.HasValue)
                            dGV_History[_T_Options.CN_CAR_HISTORY_DELETE_DT.Name, iRow].Value = _st.DeleteDate.Value;

                        dGV_History[_T_Options.CN_CAR_HISTORY_REGNUM.Name, iRow].Value = _st.Regnum;
                        dGV_History[_T_Options.CN_CAR_HISTORY_YEAR.Name, iRow].Value = _st.Year;
                        // The colour and model cells hold the looked-up objects rather than their
                        // names.
                        CarColor _ccol = ListCarColor.Find(_st.CarColorId);
                        dGV_History[_T_Options.CN_CAR_HISTORY_COLOR.Name, iRow].Value = _ccol;
                        CarModel _cmdl = ListCarModel.Get().Find(_st.CarModelId);
                        dGV_History[_T_Options.CN_CAR_HISTORY_MODEL.Name, iRow].Value = _cmdl;

                        // The row Tag holds a Car carrying only the found car's id and
                        // organization. Code that works with the selected row can get these
                        // without another lookup.
                        Car _car = new Car(_st.CarId, 0);
                        _car.OrganizationId = _st.OrganizationId;
                        dGV_History.Rows[iRow].Tag = _car;
                    }
                    // Sorting happens after the loop because iRow indexes rows as they are added,
                    // and an earlier sort would move them. Newest creation date comes first, and
                    // that top row is selected.
                    dGV_History.Sort(dGV_History.Columns[_T_Options.CN_CAR_HISTORY_CREATE_DT.Name], ListSortDirection.Descending);
                    if (dGV_History.RowCount > 0)
                        dGV_History.Rows[0].Selected = true;
                }
            }
            catch { }
            finally
            {
                // Clearing the flag here lets CheckHistory run searches again.
                bRefreshHistory = false;
            }
            // The tab colour follows a fixed priority: red beats pale yellow, and pale yellow
            // beats pale green. For example, results with one deleted same-number car and one live
            // same-number car give red. With only the deleted one, the colour is yellow. A null
            // Tag means no colour is drawn.
            if (bNowOnDuty)
                tP_History.Tag = Color.Red;
            else if (bEqualRegnumHistoryExist)
                tP_History.Tag = Color.FromArgb(255, 255, 128);
            else if (bHistoryExist)
                tP_History.Tag = Color.FromArgb(128, 255, 128);
            else
                tP_History.Tag = null;
            // Repaints the tab headers so tC_Main_DrawItem picks up the new Tag colour.
            tC_Main.Invalidate(true);
        }

        #region Init_Filter
        /// <summary>
        /// Searches streets in the car organization's city, and its settlement when there is one,
        /// then gives the matches to the control. An empty filter, or a car with no organization or
        /// city, results in an empty list.
        /// </summary>
        void Init_Filter_Address(CYVADEX.ESTControls.BralaFen _ucbralaFen, string _sFilter)
        {
            try
            {
                _T_List<_ST_BralaFenItem> list_filter = new _T_List<_ST_BralaFenItem>();
                if (_sFilter.Length > 0)
                {
                    int s_count = 1;
                    string cityId = stCar.Organization == null ? "" : stCar.Organization.CityId;
                    if (cityId.Length > 0)
                    {
                        PCFindAddressStreet cmd = new PCFindAddressStreet();
                        cmd.CityId = cityId;
                        if (stCar.Organization != null) cmd.SettlementId = stCar.Organization.SettlementId;
                        cmd.Pattern = _sFilter;
                        cmd.MaxCount = _T_Options.DEF_I_DB_ADDRESS_MAX_COUNT_ON_QUERY;
                        // listFilterStreet is cleared before the call and read right after it.
                        // This code relies on the street results being in that list by the time
                        // action returns.
                        listFilterStreet.Clear();
                        JsonCommandResult result;
                        int iRet = Global.Commander.action(cmd, true, new delegate_JSON_ActionResult(_json_PCFindAddressStreet_Callback), out result);
                        // A non-zero return is rethrown as an InternalException with the negated
                        // code. It is logged below, and the control's DataSource is then left
                        // unchanged.
                        if (iRet != 0)
                        {
                            throw new cyvadex.core.Data.InternalException(-iRet, result);
                        }

                        foreach (object objStr in listFilterStreet)
                        {
                            if (objStr.GetType() == typeof(FindStreet))
                            {
                                _ST_AddressFilter _street = new _ST_AddressFilter((FindStreet)objStr);
                                _street.FilterType = _ET_AddressFilterType.Street;
                                // s is the numeric value of the filter type, plus 1000 for items
                                // where IsLocArea is set. s_count numbers the items 1, 2, 3 and so
                                // on in the order they arrive. Both values are passed to
                                // _ST_BralaFenItem.
                                int s = Convert.ToInt32(_street.FilterType);
                                if (_street.IsLocArea) s += 1000;
                                // stCar.Organization is non-null here, because an empty city id
                                // has already skipped this block.
                                list_filter.Add(new _ST_BralaFenItem(_street.get_AddressFrendly(stCar.Organization.SettlementId), _street.get_AddressFrendly(stCar.Organization.SettlementId), _street, System.Drawing.Color.Silver, s, s_count++));
                            }
                        }
                    }
                }
                _ucbralaFen.DataSource = list_filter;
            }
            catch (cyvadex.core.Data.InternalException ie)
            {
                _T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, Global.get_OracleErrorText(ie));
            }
        }

        /// <summary>
        /// Keeps each colour whose friendly name matches every whitespace-separated word of the
        /// filter. A word matches if the uppercased name starts with it or contains it after a
        /// space. Splitting an empty filter yields one empty word, which matches every name, so all
        /// colours are listed.
        /// </summary>
        void Init_Filter_Color(CYVADEX.ESTControls.BralaFen _ucbralaFen, string _sFilter)
        {
            _T_List<_ST_BralaFenItem> list_filter = new _T_List<_ST_BralaFenItem>();
            if (_sFilter.Length >= 0)
            {
                Regex re = new Regex(@"[\s]");
                string[] s_words = re.Split(_sFilter);
                foreach (CarColor _componentСlass in ListCarColor.FindAll())
                {
                    try
                    {
                        // The characters , . - / and ( become spaces, so a word after them counts
                        // as a word start. For example, the filter "dark bl" against "Dark-Blue"
                        // gives "DARK BLUE": "DARK" matches the start and " BL" is found inside,
                        // so the colour is kept.
                        string s_text = _componentСlass.NameFrendly.ToUpper();
                        s_text = s_text.Replace(",", " ");
                        s_text = s_text.Replace(".", " ");
                        s_text = s_text.Replace("-", " ");
                        s_text = s_text.Replace("/", " ");
                        s_text = s_text.Replace("(", " ");
                        bool b_is_filter = true;
                        // Adjacent spaces in the filter produce empty words. These match anything,
                        // so they never exclude an entry.
                        for (int i = s_words.GetLowerBound(0); i <= s_words.GetUpperBound(0); i++)
                        {
                            string s5 = s_words[i].ToUpper();
                            if (!((s_text.StartsWith(s5) || (s_text.Contains(" " + s5)))))
                            {
                                b_is_filter = false;
                                break;
                            }
                        }
                        if (b_is_filter)
                            list_filter.Add(new _ST_BralaFenItem(_componentСlass.NameFrendly, _componentСlass));
                    }
                    catch { }
                }
            }
            _ucbralaFen.DataSource = list_filter;
        }

        /// <summary>
        /// Same word matching as the colour filter. With an empty filter, it first adds a blank
        /// entry backed by a new CarKind and then lists every kind without testing.
        /// </summary>
        void Init_Filter_CarKind(CYVADEX.ESTControls.BralaFen _ucbralaFen, string _sFilter)
        {
            _T_List<_ST_BralaFenItem> list_filter = new _T_List<_ST_BralaFenItem>();
            if (_sFilter.Length >= 0)
            {
                if (_sFilter.Length == 0)
                {
                    list_filter.Add(new _ST_BralaFenItem("", new cyvadex.core.Data.CarKind()));
                }

                Regex re = new Regex(@"[\s]");
                string[] s_words = re.Split(_sFilter);
                foreach (CarKind _componentСlass in ListCarKind.FindAll())
                {
                    if (_sFilter == "")
                    {
                        list_filter.Add(new _ST_BralaFenItem(_componentСlass.NameFrendly, _componentСlass));
                        continue;
                    }
                    try
                    {
                        string s_text = _componentСlass.NameFrendly.ToUpper();
                        s_text = s_text.Replace(",", " ");
                        s_text = s_text.Replace(".", " ");
                        s_text = s_text.Replace("-", " ");
                        s_text = s_text.Replace("/", " ");
                        s_text = s_text.Replace("(", " ");
                        bool b_is_filter = true;
                        for (int i = s_words.GetLowerBound(0); i <= s_words.GetUpperBound(0); i++)
                        {
                            string s5 = s_words[i].ToUpper();
                            if (!((s_text.StartsWith(s5) || (s_text.Contains(" " + s5)))))
                            {
                                b_is_filter = false;
                                break;
                            }
                        }
                        if (b_is_filter)
                            list_filter.Add(new _ST_BralaFenItem(_componentСlass.NameFrendly, _componentСlass));
                    }
                    catch { }
                }
            }
            _ucbralaFen.DataSource = list_filter;
        }

        /// <summary>
        /// Lists only models of the car's brand. Without a brand id, the control gets an empty
        /// list. An empty filter lists all of that brand's models.
        /// </summary>
        void Init_Filter_Model(CYVADEX.ESTControls.BralaFen _ucbralaFen, string _sFilter)
        {
            _T_List<_ST_BralaFenItem> list_filter = new _T_List<_ST_BralaFenItem>();
            if (_sFilter.Length >= 0 && stCar.CarBrandId != null && stCar.CarBrandId.Length > 0)
            {
                Regex re = new Regex(@"[\s]");
                string[] s_words = re.Split(_sFilter);
                foreach (CarModel _componentСlass in ListCarModel.FindAll(cyvadex.core.Enums.EnumCarModelProperties.BrandId, stCar.CarBrandId))
                {
                    if (_sFilter == "")
                    {
                        list_filter.Add(new _ST_BralaFenItem(_componentСlass.NameFrendly, _componentСlass));
                        continue;
                    }
                    try
                    {
                        string s_text = _componentСlass.NameFrendly.ToUpper();
                        s_text = s_text.Replace(",", " ");
                        s_text = s_text.Replace(".", " ");
                        s_text = s_text.Replace("-", " ");
                        s_text = s_text.Replace("/", " ");
                        s_text = s_text.Replace("(", " ");
                        bool b_is_filter = true;
                        for (int i = s_words.GetLowerBound(0); i <= s_words.GetUpperBound(0); i++)
                        {
                            string s5 = s_words[i].ToUpper();
                            if (!((s_text.StartsWith(s5) || (s_text.Contains(" " + s5)))))
                            {
                                b_is_filter = false;
                                break;
                            }
                        }
                        if (b_is_filter)
                            list_filter.Add(new _ST_BralaFenItem(_componentСlass.NameFrendly, _componentСlass));
                    }
                    catch { }
                }
            }
            _ucbralaFen.DataSource = list_filter;
        }

        /// <summary>
        /// Matches against every brand from ListCarBrand.Get(). An empty filter lists them all.
        /// </summary>
        void Init_Filter_Brand(CYVADEX.ESTControls.BralaFen _ucbralaFen, string _sFilter)
        {
            _T_List<_ST_BralaFenItem> list_filter = new _T_List<_ST_BralaFenItem>();
            if (_sFilter.Length >= 0)
            {
                Regex re = new Regex(@"[\s]");
                string[] s_words = re.Split(_sFilter);
                foreach (CarBrand _componentСlass in ListCarBrand.Get())
                {
                    if (_sFilter == "")
                    {
                        list_filter.Add(new _ST_BralaFenItem(_componentСlass.NameFrendly, _componentСlass));
                        continue;
                    }
                    try
                    {
                        string s_text = _componentСlass.NameFrendly.ToUpper();
                        s_text = s_text.Replace(",", " ");
                        s_text = s_text.Replace(".", " ");
                        s_text = s_text.Replace("-", " ");
                        s_text = s_text.Replace("/", " ");
                        s_text = s_text.Replace("(", " ");
                        bool b_is_filter = true;
                        for (int i = s_words.GetLowerBound(0); i <= s_words.GetUpperBound(0); i++)
                        {
                            string s5 = s_words[i].ToUpper();
                            if (!((s_text.StartsWith(s5) || (s_text.Contains(" " + s5)))))
                            {
                                b_is_filter = false;
                                break;
                            }
                        }
                        if (b_is_filter)
                            list_filter.Add(new _ST_BralaFenItem(_componentСlass.NameFrendly, _componentСlass));
                    }
                    catch { }
                }
            }
            _ucbralaFen.DataSource = list_filter;
        }
        #endregion

        /// <summary>
        /// Does work only for the history and rent tabs, and only when a car is loaded. Other tabs
        /// do nothing here.
        /// </summary>
        void InitByTabPage()
        {
            if (stCar == null)
                return;

            if (tC_Main.SelectedTab == tP_History)
            {
                // Обновление истории только по нажатию вкладочки.
                CheckHistory();
                return;
            }

            if (tC_Main.SelectedTab == tP_Rent)
            {
                // Passes the selected rent row's _ST_StaffRent when the first selected row's Tag
                // has exactly that type, and null otherwise.
                RefreshRent(dGV_Rent.SelectedRows != null && dGV_Rent.SelectedRows.Count > 0 && dGV_Rent.SelectedRows[0].Tag != null && dGV_Rent.SelectedRows[0].Tag.GetType() == typeof(_ST_StaffRent) ? (_ST_StaffRent)dGV_Rent.SelectedRows[0].Tag : null);
                return;
            }
        }

        #region Вкладка аренда
        private void tC_Main_SelectedIndexChanged(object sender, EventArgs e)
        {
            InitByTabPage();
        }

        #endregion

        /// <summary>
        /// Owner-draws one tab header. Tab indexes beyond TabCount are ignored. The text area is
        /// taken before the rectangle is adjusted, so the text stays centred in the tab's real
        /// bounds.
        /// </summary>
        private void tC_Main_DrawItem(Object sender, DrawItemEventArgs e)
        {
            TabControl tc = (TabControl)sender;
            if (e.Index >= tc.TabCount)
                return;

            TabPage plTab = tc.TabPages[e.Index];
            Rectangle recTab = tc.GetTabRect(e.Index);
            RectangleF tabTextArea = (RectangleF)recTab;

            bool bSelected = tc.SelectedIndex == e.Index;

            if (Application.RenderWithVisualStyles)
            {
                if (bSelected)
                {
                    // With visual styles, the selected tab is filled white and made 2 pixels
                    // taller so it joins the page below. Unselected tabs are drawn by the normal
                    // tab renderer, shifted down one pixel.
                    recTab.Height = recTab.Height + 2;
                    e.Graphics.FillRectangle(new SolidBrush(Color.White), recTab);
                }
                else
                {
                    recTab.Y = recTab.Y + 1;
                    System.Windows.Forms.VisualStyles.VisualStyleRenderer vsr = new System.Windows.Forms.VisualStyles.VisualStyleRenderer(System.Windows.Forms.VisualStyles.VisualStyleElement.Tab.TabItem.Normal);
                    vsr.DrawBackground(e.Graphics, recTab);
                    vsr.DrawEdge(e.Graphics, recTab, System.Windows.Forms.VisualStyles.Edges.Diagonal, System.Windows.Forms.VisualStyles.EdgeStyle.Sunken, System.Windows.Forms.VisualStyles.EdgeEffects.Flat);
                }
            }
            else
            {
                // Without visual styles, the selected tab grows by 10 pixels and all tabs get the
                // system control colour.
                if (bSelected) recTab.Height = recTab.Height + 10;
                e.Graphics.FillRectangle(new SolidBrush(SystemColors.Control), recTab);
            }

            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
            stringFormat.FormatFlags = StringFormatFlags.NoWrap;

            Brush mainTextBrush = new SolidBrush(plTab.ForeColor);
            // A Color in the page's Tag, as set by RefreshHistoryDataGridView, is painted over the
            // background drawn above. Red switches the text to white so it stays readable.
            if (plTab.Tag != null && plTab.Tag.GetType() == typeof(Color))
            {
                e.Graphics.FillRectangle(new SolidBrush((Color)plTab.Tag), recTab);
                if ((Color)plTab.Tag == Color.Red)
                {
                    mainTextBrush = new SolidBrush(Color.White);
                }
            }
            // The text is drawn in the control's font and centred on both axes without wrapping.
            e.Graphics.DrawString(plTab.Text, this.Font, mainTextBrush, tabTextArea, stringFormat);
        }
    }
}

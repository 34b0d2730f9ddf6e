/*
 * Implements the property-editor contract for a car record on a tabbed WinForms control: change,
 * completion and key events, read-only, changed and validation state, and focus moves between
 * tabs. It also marks fields that the car record lists in ChangedColumns. Each listed column is
 * mapped to its editing control, which is coloured together with the tab page that holds it.
 * DrawNumplates renders the registration plate picture from the selected or stored mask and the
 * typed number. SetControlColors is the public routine that colours a control for correct or
 * incorrect input and bolds it when modified.
 */
using System;
using System.Windows.Forms;

using CYVADEX.ESTControls;
using CYVADEX.Core.Interfaces;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using CYVADEX.App;
using cyvadex.core.Data;

namespace CYVADEX.UserControls
{
    using System.Drawing;

    public partial class UCCarProperty : UserControl, IProperty
    {
        #region .Prettified.
        public event EH_ObjectProperty_OnChange OnChanged;

        public event EH_Complete OnComplete;

        /// <summary>
        /// Returns early when the version check fails, when the object is not a Car, or when
        /// ChangedColumns is null or empty. Any exception is written to the console and the logger
        /// rather than thrown, so a failure part way leaves the remaining columns unmarked.
        /// </summary>
        private void CheckUnconfirmChanges(EST_BASE _stBase)
        {
            try
            {
                if (VersionControl.CYVADEX_3870.IsNotValid()) return;
                var car = _stBase as Car;
                if (car == null) return;
                if (car.ChangedColumns == null || car.ChangedColumns.Length <= 0) return;

                // Each entry is a column name such as "vin" or "owner-phone" and is handled
                // independently in the loop.
                var navigateColumns = car.ChangedColumns;

                foreach (string stCol in navigateColumns)
                {
                    Control ctrl = null;
                    // Some names share a control: "car-class-id" and "car-class-source" both map
                    // to tB_CarClass, and "car-regnum-mask-id" and "regnum" both map to
                    // EST_TB_Regnum. An empty name is skipped silently. An unknown name is logged
                    // and leaves ctrl null, so nothing is coloured for it.
                    switch (stCol)
                    {   
                        case "vin":
                            ctrl = mTB_VIN;
                            break;
                        case "year":
                            ctrl = EST_TB_Year;
                            break;
                        case "car-owner-type-id":
                            ctrl = gB_OwnerFIO;
                            break;
                        case "car-kind-id":
                            ctrl = est_cB_CarKind;
                            break;
                        case "car-type-id":
                            ctrl = tB_CarType;
                            break;
                        case "car-class-id":
                            ctrl = tB_CarClass;
                            break;
                        case "car-class-source":
                            ctrl = tB_CarClass;
                            break;
                        case "car-category-id":
                            ctrl = tB_CarCategory;
                            break;
                        case "car-size-id":
                            ctrl = comboBox_1_CarSize;
                            break;
                        case "car-label-type-id":
                            ctrl = comboBox_2_CarLabelType;
                            break;
                        case "car-model-id":
                            ctrl = esT_cB_Model;
                            break;
                        case "car-color-id":
                            ctrl = est_cB_Color;
                            break;
                        case "body-number":
                            ctrl = tB_BodyNumber;
                            break;
                        case "chassis-number":
                            ctrl = tB_ChassisNumber;
                            break;
                        case "engine-number":
                            ctrl = tB_EngineNumber;
                            break;
                        case "fleet-number":
                            ctrl = tB_FleetNumber;
                            break;
                        case "car-info":
                            ctrl = rTB_Info;
                            break;
                        case "car-regnum-mask-id":
                            ctrl = EST_TB_Regnum;
                            break;
                        case "regnum":
                            ctrl = EST_TB_Regnum;
                            break;
                        case "regnum-place":
                            ctrl = tB_RegnumPlace;
                            break;
                        case "regnum-dt":
                            ctrl =EST_MDP_RegnumDate;
                            break;
                        
                        case "regnum-ser":
                            ctrl = EST_TB_RegnumSer;
                            break;
                        case "regnum-number":
                            ctrl = EST_TB_RegnumNumber;
                            break;
                        case "owner-region":
                            ctrl = tB_OwnerRegion;
                            break;
                        case "owner-district":
                            ctrl = tB_OwnerDistrict;
                            break;
                        case "owner-settlement":
                            ctrl = tB_OwnerSettlement;
                            break;
                        case "owner-street":
                            ctrl = EST_CB_OwnerStreet;
                            break;
                        case "owner-house":
                            ctrl = EST_TB_Owner_House;
                            break;
                        case "owner-flat":
                            ctrl = tB_OwnerFlat;
                            break;
                        case "owner-first-name":
                            ctrl = tB_OwnerFirstName;
                            break;
                        case "owner-last-name":
                            ctrl = tB_OwnerLastName;
                            break;
                        case "owner-middle-name":
                            ctrl = tB_OwnerMiddleName;
                            break;
                        case "owner-english-name":
                            ctrl = tB_OwnerEnglishName;
                            break;
                        case "owner-phone":
                            ctrl = esT_TB_OwnerPhone;
                            break;
                        case "owner-info":
                            ctrl = tB_OwnerInfo;
                            break;
                        case "rent-cost":
                            ctrl = est_tb_RentCost;
                            break;
                        case "unit-count":
                            ctrl = est_tb_RentUnitCount;
                            break;
                        case "insurance-ser-num":
                            ctrl = tB_InsuranceSerNum;
                            break;
                        case "insurance-begin-dt":
                            ctrl = estMDP_InsuranceBegin;
                            break;
                        case "insurance-end-dt":
                            ctrl = estMDP_InsuranceEnd;
                            break;
                        case "checkup-ser-num":
                            ctrl = tB_CheckupSerNum;
                            break;
                        case "checkup-description":
                            ctrl = tB_CheckupDescription;
                            break;
                        case "is-public":
                            ctrl = esT_CheckBox_IsPublic;
                            break;
                        case "has-radio":
                            ctrl = esT_CheckBox_HasRadio;
                            break;
                        case "":
                            break;
                        default:
                            Global.Logger.MessageError("<ucCarproperty::CheckUnconfirmChanges> Неизвестное поле " + stCol);
                            break;
                    }

                    // Only mapped controls are marked; the colour stays until some other code
                    // resets BackColor, for example through SetControlColors.
                    if (ctrl != null)
                    {
                        ctrl.BackColor = Color.LightSalmon;

                        // Walks up the parent chain and stops at the first TabPage found, or at
                        // the top when the control is not inside any tab page.
                        TabPage tabPage = null;
                        var parent = ctrl.Parent;
                        while (tabPage == null)
                        {
                            if (parent == null)
                                break;

                            var page = parent as TabPage;
                            if (page != null)
                            {
                                tabPage = page;
                            }

                            parent = parent.Parent;
                        }

                        // The header is coloured and switched to image 0, and the tab control is
                        // put into owner-draw mode so tabControl1_DrawItem paints the headers. The
                        // handler is attached once per marked control inside a tab page, so three
                        // such fields attach it three times.
                        if (tabPage != null)
                        {
                            SetTabHeader(tabPage, Color.LightSalmon);
                            tabPage.ImageIndex = 0;
                            tC_Main.DrawMode = TabDrawMode.OwnerDrawFixed;
                            tC_Main.DrawItem += tabControl1_DrawItem;
                        }
                    }
                }
            }
            catch (Exception _ex)
            {
                Console.WriteLine(_ex.Message + "\r\n" + _ex.StackTrace);
                Global.Logger.MessageError("<ucCarproperty::CheckUnconfirmChanges> " + _ex.Message + "\n" + _ex.StackTrace);
            }
        }

        /// <summary>
        /// Uses the mask currently picked in EST_TB_Regnum, falling back to the car's stored
        /// CarRegnumMaskId. The plate image is then built from the typed text.
        /// </summary>
        private void DrawNumplates()
        {
            try
            {
                Bitmap regnumImage= null;
                // With no car loaded, or no matching mask in ListCarRegnumMask, regnumImage stays
                // null and the picture box is cleared.
                if (stCar != null)
                {
                    var regnumMasc = ListCarRegnumMask.Find(EST_TB_Regnum.PhListCurrent == null
                        ? stCar.CarRegnumMaskId
                        : EST_TB_Regnum.PhListCurrent.Id);
                    if (regnumMasc != null)
                    {
                        regnumImage = regnumMasc.get_NumplatePicture(EST_TB_Regnum.Text);                                
                    }
                }
                // An exception before this assignment is swallowed, so the previous picture stays
                // on screen.
                pictureBox_RegNum.Image = regnumImage;
            }
            catch
            {
                // ignored
            }
        }
        #endregion

        /// <summary>
        /// firstTab takes priority over isSecondTab; when both are false, the tab selection is left
        /// unchanged.
        /// </summary>
        public void SetFocus(bool firstTab, bool isSecondTab, bool isSelectFirstControl)
        {
            if (firstTab)
            {
                tC_Main.SelectedIndex = 0;
                if (isSelectFirstControl)
                {
                    // The regnum field is focused only when the first tab is selected and
                    // isSelectFirstControl is true.
                    EST_TB_Regnum.Focus();
                }
            }
            else if (isSecondTab)
            {
                if (tC_Main.TabCount > 1)
                {
                    // Advances to the next tab and wraps around, e.g. with 3 tabs index 2 goes to
                    // 0 and index 0 goes to 1; with a single tab nothing changes.
                    tC_Main.SelectedIndex = (tC_Main.SelectedIndex + 1 == tC_Main.TabCount) ? 0 : (tC_Main.SelectedIndex + 1);
                }
            }
            // Without a first-control request, focus goes to the tab control itself, whichever
            // branch ran above.
            if (!isSelectFirstControl)
                tC_Main.Focus();
        }

        /// <summary>
        /// The one-argument form of the interface passes false as the second argument of the
        /// overload.
        /// </summary>
        public void InitProperties(EST_BASE estObject) => InitProperties(estObject, false);

        /// <summary>
        /// sender must be a Control, or the casts throw. The checks compare exact runtime types
        /// with GetType, so subclasses of the listed types are treated like ordinary controls.
        /// </summary>
        public void SetControlColors(object sender, bool isCorrect, bool isModify)
        {
            // Correct input gets FORM_CONTROL_BACKCOLOR_CORRECT, except check-box types and
            // Button, which become Transparent. Incorrect input gets
            // FORM_CONTROL_BACKCOLOR_INCORRECT for every control type.
            if (isCorrect)
            {
                if (sender.GetType() != typeof(CheckBox) &&
                    sender.GetType() != typeof(EST_CheckBox) &&
                    sender.GetType() != typeof(CheckBoxX) &&
                    sender.GetType() != typeof(Button))
                {
                    ((Control)sender).BackColor = _T_Options.FORM_CONTROL_BACKCOLOR_CORRECT;
                }
                else
                {
                    ((Control)sender).BackColor = Color.Transparent;
                }
            }
            else
            {
                ((Control)sender).BackColor = _T_Options.FORM_CONTROL_BACKCOLOR_INCORRECT;
            }

            // Font style changes only for text-like controls. Combo and list boxes, grids,
            // BralaFen, check boxes and buttons keep their font unchanged.
            if (sender.GetType() != typeof(ComboBox) &&
                sender.GetType() != typeof(ListBox) &&
                sender.GetType() != typeof(DataGridView) &&
                sender.GetType() != typeof(BralaFen) &&
                sender.GetType() != typeof(CheckBox) &&
                sender.GetType() != typeof(EST_CheckBox) &&
                sender.GetType() != typeof(CheckBoxX) &&
                sender.GetType() != typeof(Button)
                )
            {
                // A modified value is shown bold and an unmodified one regular. Each call assigns
                // a new Font built from the current one.
                if (isModify)
                {//set font to bold
                    // Bold is applied only when the font family offers it; otherwise the font is
                    // left as is, not forced to regular.
                    if (((Control)sender).Font.FontFamily.IsStyleAvailable(System.Drawing.FontStyle.Bold))
                    {
                        ((Control)sender).Font = new System.Drawing.Font(((Control)sender).Font,
                                                                             System.Drawing.FontStyle.Bold);
                    }
                }
                else
                {//set font to regular
                    ((Control)sender).Font = new System.Drawing.Font(((Control)sender).Font,
                                                                         System.Drawing.FontStyle.Regular);
                }
            }
        }

        /// <summary>
        /// Delegates to ListCar.IsNeedUpdate for the currently loaded stCar, so the answer depends
        /// on that list's comparison, not on control state.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                return ListCar.IsNeedUpdate(stCar);
            }
        }

        /// <summary>
        /// Read-only from outside; _isReadOnly is set elsewhere in the class.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return _isReadOnly;
            }
        }

        public string Caption
        {
            get
            {
                // The caption comes from the application options, so it is the same for every car.
                return _T_Options.PR_CN_CAR_REF_CAPTION;
            }
        }

        public event KeyEventHandler KeyDownEventHandler;

        public event KeyEventHandler KeyUpEventHandler;

        /// <summary>
        /// Plain read and write wrapper over _isValidate, with no side effects on set.
        /// </summary>
        public bool IsValidate
        {
            get
            {
                return _isValidate;
            }

            set
            {
                _isValidate = value;
            }
        }
    }
}

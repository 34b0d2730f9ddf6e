/*
 * Switches the staff property editor between view and edit modes in one pass. The method disables
 * every tab page in read-only mode and stores the mode in _isReadOnly. It then sets text inputs
 * through ReadOnly and selectors, date pickers and check boxes through Enabled. Two controls also
 * depend on form or object state as well as the mode.
 */
using System.Windows.Forms;

using CYVADEX.CYVADEXControls;
using CYVADEX.Core.Interfaces;
using cyvadex.core.Data;

namespace CYVADEX.UserControls
{
    public partial class UCStaffProperty : UserControl, IProperty
    {
		/// <summary>
		/// Passing true locks every listed input and passing false unlocks them, apart from the two
		/// conditional controls further down.
		/// </summary>
		private void _InitROControls(bool _bReadOnly) {
			tP_General.Enabled = !_bReadOnly;
			tP_Login.Enabled = !_bReadOnly;
			tP_Documents.Enabled = !_bReadOnly;
			tP_Driver.Enabled = !_bReadOnly;
			tP_PeriodPayment.Enabled = !_bReadOnly;
			tP_Info.Enabled = !_bReadOnly;
			tP_History.Enabled = !_bReadOnly;
			// The field is assigned before the control updates because every line after this reads
			// _isReadOnly rather than the parameter.
			_isReadOnly = _bReadOnly;
			tB_FirstName.ReadOnly = _isReadOnly;
			tB_LastName.ReadOnly = _isReadOnly;
			tB_MiddleName.ReadOnly = _isReadOnly;
			est_cbPlaceResCity.ReadOnly = _isReadOnly;
			est_cbPlaceFactCity.ReadOnly = _isReadOnly;
			// Street selectors are toggled through Enabled, since they are switched on or off
			// rather than made ReadOnly like the house and apartment text boxes.
			EST_CB_PlaceRes_Street.Enabled = !_isReadOnly;
			EST_TB_PlaceRes_House.ReadOnly = _isReadOnly;
			tB_PlaceRes_Apart.ReadOnly = _isReadOnly;
			// The actual-address street stays disabled while EST_cB_CorrReg is checked, even
			// in edit mode.
			EST_CB_PlaceFact_Street.Enabled = (!_isReadOnly) && (!EST_cB_CorrReg.Checked);
			EST_TB_PlaceFact_House.ReadOnly = _isReadOnly;
			tB_PlaceFact_Apart.ReadOnly = _isReadOnly;
			EST_TB_PassportSer.ReadOnly = _isReadOnly;
			EST_TB_PassportNum.ReadOnly = _isReadOnly;
			EST_MDP_Passport_DateIssued.Enabled = !_isReadOnly;
			mTB_Passport_DivCode.ReadOnly = _isReadOnly;
			tB_Passport_Issued.ReadOnly = _isReadOnly;
			EST_MDP_1_BirthDate.Enabled = !_isReadOnly;
			tB_BirthPlace.ReadOnly = _isReadOnly;
			mTB_PensionInsurance.ReadOnly = _isReadOnly;
			EST_TB_TaxNum.ReadOnly = _isReadOnly;
			EST_TB_PhoneHome.ReadOnly = _isReadOnly;
			EST_TB_PhoneMobile.ReadOnly = _isReadOnly;
			EST_TB_PhoneMobileAlternative.ReadOnly = _isReadOnly;
			EST_MDP_2_AcceptDate.Enabled = !_isReadOnly;
			rTB_StaffInfo.ReadOnly = _isReadOnly;
			tB_Password.ReadOnly = _isReadOnly;
			tB_PasswordReply.ReadOnly = _isReadOnly;
			EST_cB_Lock.Enabled = !_isReadOnly;
			cB_1Office.Enabled = !_isReadOnly;
			cB_City.Enabled = !_isReadOnly;
			cB_2Callsign.Enabled = !_isReadOnly;
			comboBox_Gender.Enabled = !_isReadOnly;
			EST_cB_IsWithoutCar.Enabled = !_isReadOnly;
			mTB_DriverLic_Category.ReadOnly = _isReadOnly;
			EST_TB_DriverLic_Series.ReadOnly = _isReadOnly;
			EST_TB_DriverLic_Number.ReadOnly = _isReadOnly;
			EST_MDP_DriverLic_DateIssued.Enabled = !_isReadOnly;
			EST_MDP_DriverLic_ReallyBefore.Enabled = !_isReadOnly;
			tB_DriverLic_Issued.ReadOnly = _isReadOnly;
			gB_CarList.Enabled = !_isReadOnly;
			tB_MedicalCertificateSerNum.ReadOnly = _isReadOnly;
			cB_MedicalCertificateYear.Enabled = !_isReadOnly;
			estMDP_MedicalCertificateDate.ReadOnly = _isReadOnly;
			mTB_OGRN.ReadOnly = _isReadOnly;
			estMDP_OGRNDate.ReadOnly = _isReadOnly;
			pB_HistoryStaffPhoto.Enabled = !_isReadOnly;
			esT_CheckBox_HasRadio.Enabled = !_isReadOnly;
			textBoxPIN.Enabled = !_isReadOnly;

			// Checked left to right, so a null estObject, organization or city yields false before
			// any later member is read. The box is enabled only in edit mode when YandexEnabled
			// equals 1. The result is fixed at call time, so later object changes need another
			// call.
			esT_CheckBox_HideYandexOrder.Enabled =
				!_isReadOnly 
				&& estObject != null 
				&& ((Staff) estObject).Organization != null
				&& ((Organization) ( (Staff) estObject).Organization).City != null
				&& ((Organization)((Staff)estObject).Organization).City.YandexEnabled == 1;
		}
    }
}

/*
 * Manages per-organization switches that disable SMS sending for SMS groups. Save sends the ids of
 * groups to enable and to disable to the server. GetStorage hands out the shared sorted list kept
 * in Global.Storage under "disabled-sms". GetDisabledInfo looks up an organization/group pair in
 * that list and, when the pair is disabled, attaches a warning tooltip to a label and returns the
 * warning text, taking group names from SmsGroupHelper's storage.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Utils;
using System.Collections.Generic;
using cyvadex.core.Enums;

namespace cyvadex.core.Helpers
{
    public static class SmsDisabledHelper
    {
        /// <summary>
        /// Creates and registers an empty list on first use, so later calls get the same instance
        /// back.
        /// </summary>
        public static SortedList<string, SmsDisabled> GetStorage()
        {
            var sortedList = Global.Storage.Get<SortedList<string, SmsDisabled>>("disabled-sms");
            if (sortedList == null)
            {
                sortedList = new SortedList<string, SmsDisabled>();
                Global.Storage.Put<SortedList<string, SmsDisabled>>("disabled-sms", sortedList);
            }

            return sortedList;
        }

        #region Обновить список отключенных шаблонов
        /// <summary>
        /// Returns -1 without contacting the server when the organization is empty or both id
        /// arrays are null or empty; either one alone may be empty. Otherwise it returns 0 on
        /// success. If the commander reports an error, its nonzero code is returned after logging,
        /// so 3 stays 3. Any other exception gives -1.
        /// </summary>
        public static int Save(string _sOrganization, string[] _listEnableSmsGroupId, string[] _listDisableSmsGroupId)
        {
            int iRetVal = 0;

            if (String.IsNullOrEmpty(_sOrganization))
                return -1;

            if ((_listEnableSmsGroupId == null || _listEnableSmsGroupId.Length == 0)
                && (_listDisableSmsGroupId == null || _listDisableSmsGroupId.Length == 0))
                return -1;

            try
            {
                JsonCommandResult jsonActionResult;
                var cmd = new PCUpdateDisabledSms
                {
                    OrganizationId = _sOrganization,
                    EnableSmsGroupIds = _listEnableSmsGroupId,
                    DisableSmsGroupIds = _listDisableSmsGroupId
                };
                
                Console.WriteLine(cmd.Serialize());

                iRetVal = Global.Commander.action(cmd, true, out jsonActionResult);
                if (iRetVal != 0)
                    throw new InternalException(-iRetVal, jsonActionResult);
            }
            catch (InternalException ex)
            {
                Global.Logger.SetLastAction(EnumLogType.Error, "SmsDisabledHelper <" + Global.get_OracleErrorText(ex) + ">");
            }
            catch (Exception ex)
            {
                iRetVal = -1;
                Global.Logger.SetLastAction(EnumLogType.Error, "SmsDisabledHelper <" + ex.Message + ">");
            }

            return iRetVal;
        }
        #endregion

        public static string GetDisabledInfo(Label _label, string _sOrganizationId, string _sSmsGroupId, SuperTooltip _superTooltip, ToolTip _toolTip)
        {
            var smsStorage = GetStorage();
            if (smsStorage == null)
                return null;

            var smsDisabled = new SmsDisabled
                {
                    OrganizationId = _sOrganizationId,
                    SmsGroupId = _sSmsGroupId
                };

            // The probe object only supplies the lookup key. TryGetValue then replaces it with the
            // stored entry, or with null when there is none, and the short-circuit keeps
            // IsDisabled from being read on null.
            if (!smsStorage.TryGetValue(smsDisabled.Id, out smsDisabled) || !smsDisabled.IsDisabled)
                return null;

            var smsGroupSt = SmsGroupHelper.GetStorage();
            SmsGroup smsGroup = null;
            if (smsGroupSt != null)
                smsGroupSt.TryGetValue(smsDisabled.SmsGroupId, out smsGroup);

            // Falls back to the raw group id when the group is not in the group storage.
            string sText = string.Format("Отправка SMS-сообщений для группы \"{0}\" отключена.\r\nДля включения используйте интерфейс \"Управление SMS\"",
                        (smsGroup == null ? smsDisabled.SmsGroupId : smsGroup.Name));

            // Prefers the caller's SuperTooltip, then the plain ToolTip. With neither, a new
            // SuperTooltip that shows immediately is created for the label.
            if (_superTooltip != null)
            {
                _superTooltip.SetSuperTooltip(_label, new SuperTooltipInfo("Отключена отправка SMS", "", sText, _label.Image, null, eTooltipColor.Red));
            }
            else if (_toolTip != null)
            {
                _toolTip.SetToolTip(_label, sText);
            }
            else
            {
                var superTooltip = new SuperTooltip
                {
                    IgnoreFormActiveState = true,
                    PositionBelowControl = false,
                    ShowTooltipImmediately = true
                };

                superTooltip.SetSuperTooltip(_label, new SuperTooltipInfo("Отключена отправка SMS", "", sText, _label.Image, null, eTooltipColor.Red));
            }

            return sText;
        }
    }
}

/*
 * Reloads the SMS package list from the server. Refresh sends PCGetSmsPackage through the global
 * commander, and its callback rebuilds a sorted list keyed by package Id, stored in Global.Storage
 * under "sms-package". Failures are reported through the logger's error message rather than
 * thrown.
 */
using System;
using System.Collections.Generic;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Utils;

namespace cyvadex.core.Helpers
{
    public static class SmsPackageHelper
    {
        #region Обновить список пакетов SMS-сообщений

        public static void Refresh()
        {
            try
            {
                // Список пакетов
                JsonCommandResult jsonActionResult;
                var cmd = new PCGetSmsPackage();
                var iRetVal = Global.Commander.action(cmd, true, pcGetSmsPackage_CallBack, out jsonActionResult);
                if (iRetVal != 0)
                    throw new InternalException(-iRetVal, jsonActionResult);
            }
            catch (InternalException ex)
            {
                Global.Logger.MessageError(Global.get_OracleErrorText(ex));
            }
            catch (Exception ex)
            {
                Global.Logger.MessageError(ex.Message);
            }
        }

        private static void pcGetSmsPackage_CallBack(object _obj)
        {
            // Any reply other than a List<object> leaves the cached list as it was.
            if (!(_obj is List<object>))
                return;

            var sortedList = Global.Storage.Get<SortedList<string, SmsPackage>>("sms-package");
            if (sortedList == null)
            {
                sortedList = new SortedList<string, SmsPackage>();
                Global.Storage.Put<SortedList<string, SmsPackage>>("sms-package", sortedList);
            }
            else
                sortedList.Clear();

            var collection = (List<object>)_obj;
            foreach (object item in collection)
            {
                if (!(item is SmsPackage))
                {
                    continue;
                }

                // Non-package items are skipped, and a duplicate Id keeps the later entry.
                sortedList[(item as SmsPackage).Id] = item as SmsPackage;
            }
        }

        #endregion
    }
}

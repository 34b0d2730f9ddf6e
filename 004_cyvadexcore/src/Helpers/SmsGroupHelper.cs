/*
 * Caches SMS groups by Id in a sorted list kept in Global.Storage under "sms-group". GetStorage
 * loads the list lazily by calling Refresh, which sends PCGetSmsGroup through the global commander
 * with a callback that fills the list. Errors are shown through the logger rather than thrown.
 */
using System;
using System.Collections.Generic;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Utils;

namespace cyvadex.core.Helpers
{
    public static class SmsGroupHelper
    {
        #region Хранилище групп SMS-сообщений
        public static SortedList<string, SmsGroup> GetStorage()
        {
            var sortedList = Global.Storage.Get<SortedList<string, SmsGroup>>("sms-group");
            if (sortedList == null)
            {
                // If the callback has not stored a list by the time Refresh returns, the second
                // read yields null and so does this method.
                Refresh();
                sortedList = Global.Storage.Get<SortedList<string, SmsGroup>>("sms-group");
            }

            return sortedList;
        }
        #endregion

        #region Обновить список групп SMS-сообщений
        public static void Refresh()
        {
            try
            {
                // Список групп
                JsonCommandResult jsonActionResult;
                var cmd = new PCGetSmsGroup();
                var iRetVal = Global.Commander.action(cmd, true, pcGetSmsGroup_CallBack, out jsonActionResult);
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

        private static void pcGetSmsGroup_CallBack(object _obj)
        {
            // A reply that is not a List<object> leaves any cached list untouched.
            if (!(_obj is List<object>))
                return;

            var sortedList = Global.Storage.Get<SortedList<string, SmsGroup>>("sms-group");
            if (sortedList == null)
            {
                sortedList = new SortedList<string, SmsGroup>();
                Global.Storage.Put<SortedList<string, SmsGroup>>("sms-group", sortedList);
            }
            else
                sortedList.Clear();

            var collection = (List<object>)_obj;
            foreach (object item in collection)
            {
                if (!(item is SmsGroup))
                {
                    continue;
                }

                // Items of other types and nulls are skipped, and a repeated Id keeps the last
                // item.
                sortedList[(item as SmsGroup).Id] = item as SmsGroup;
            }
        }
        #endregion
    }
}

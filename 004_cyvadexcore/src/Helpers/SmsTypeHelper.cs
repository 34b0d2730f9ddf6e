/*
 * Refresh fetches SMS types with PCGetSmsType through the global commander and logs any error. Its
 * callback refills a sorted list of SmsType keyed by Id that lives in Global.Storage under
 * "sms-type", creating and registering the list the first time.
 */
using System;
using System.Collections.Generic;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Utils;

namespace cyvadex.core.Helpers
{
    public static class SmsTypeHelper
    {
        #region Обновить список типов SMS-сообщений

        public static void Refresh()
        {
            try
            {
                // Список типов
                JsonCommandResult jsonActionResult;
                var cmd = new PCGetSmsType();
                var iRetVal = Global.Commander.action(cmd, true, pcGetSmsType_CallBack, out jsonActionResult);
                // A nonzero code is rethrown as InternalException with the sign flipped and caught
                // just below to log the error text.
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

        private static void pcGetSmsType_CallBack(object _obj)
        {
            if (!(_obj is List<object>))
                return;

            var collection = (List<object>)_obj;

            var sortedList = Global.Storage.Get<SortedList<string, SmsType>>("sms-type");
            if (sortedList == null)
            {
                sortedList = new SortedList<string, SmsType>();
                Global.Storage.Put<SortedList<string, SmsType>>("sms-type", sortedList);
            }
            else
                sortedList.Clear();

            foreach (object item in collection)
            {
                if (!(item is SmsType))
                {
                    continue;
                }

                // Later items with the same Id replace earlier ones.
                sortedList[(item as SmsType).Id] = item as SmsType;
            }            
        }

        #endregion
    }
}

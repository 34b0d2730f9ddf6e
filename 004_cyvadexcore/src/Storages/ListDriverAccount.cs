/*
 * Looks up driver accounts held in the shared ListCollection instance, either by account id or by
 * driver (staff) id. Both lookups catch exceptions, log them, and return an empty result instead
 * of throwing.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using cyvadex.core.Data;
using cyvadex.core.Utils;

namespace cyvadex.core.Storages
{
    public class ListDriverAccount : ListBase<DriverAccount>
    {
        public new static ListDriverAccount Get()
        {
            return ListCollection.Instance.Get().DriverAccountList;
        }

        static ListDriverAccount()
        {
            // Sets the thread culture once, when the type is first used.
            CultureManager.SetCurrentThreadCulture();
        }

        public DriverAccount FindByIdAccount(string idAccount)
        {
            DriverAccount driverAccount = null;
            try
            {
                // First throws InvalidOperationException when nothing matches. That is caught and
                // logged as an error, and null is returned.
                driverAccount = Get().First(x => x.AccountId == idAccount);
            }
                
            catch (Exception ex)
            {
                Global.Logger.MessageError("<ListDriverAccount::FindByIdAccount> " + ex.Message);
            }
            return driverAccount;
        }

        public List<DriverAccount> FindAllAccountsById(string idDriver)
        {
            var resultList = new List<DriverAccount>();
            try
            {
                // Collects every account whose StaffId equals idDriver. The caller gets an empty
                // list, never null, when nothing matches or an exception occurs.
                foreach (var d in Get())
                {
                    if (d.StaffId == idDriver)
                    {
                        resultList.Add(d);
                    }
                }
            }

            catch (Exception ex)
            {
                Global.Logger.MessageError("<ListDriverAccount::FindByIdAccount> " + ex.Message);
            }
            return resultList;
        }


    }
}

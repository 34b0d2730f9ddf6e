/*
 * Looks up staff accounts held in the shared ListCollection instance, by account id or by staff
 * id. Errors are logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using cyvadex.core.Data;
using cyvadex.core.Utils;

namespace cyvadex.core.Storages
{
    public class ListStaffAccount : ListBase<StaffAccount>
    {
        public new static ListStaffAccount Get()
        {
            return ListCollection.Instance.Get().StaffAccountList;
        }

        static ListStaffAccount()
        {
            CultureManager.SetCurrentThreadCulture();
        }

        public StaffAccount FindByIdAccount(string idAccount)
        {
            StaffAccount staffAccount = null;
            try
            {
                // When no account matches, First throws. The exception is logged and null is
                // returned.
                staffAccount = Get().First(x => x.AccountId == idAccount);
            }
            catch (Exception ex)
            {
                Global.Logger.MessageError("<ListStaffAccount::FindByIdAccount> " + ex.Message);
            }
            return staffAccount;
        }

        public List<StaffAccount> FindAllAccountsById(string idStaff)
        {
            List<StaffAccount> staffAccount = null;
            try
            {
                // Copied into a new list. On an exception the variable stays null, and the return
                // below turns it into an empty list, so callers never get null.
                staffAccount = Get().Where(x => x.StaffId == idStaff).ToList();
            }
            catch (Exception ex)
            {
                Global.Logger.MessageError("<ListStaffAccount::FindByIdAccount> " + ex.Message);
            }
            return staffAccount ?? new List<StaffAccount>();
        }
    }
}

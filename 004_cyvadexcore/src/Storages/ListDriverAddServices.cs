/*
 * Sends a driver's additional services to the server and, once the server accepts them, copies
 * them into the matching cached entry. InternalException passes through unchanged, and other
 * exceptions are logged with their stack trace and rethrown.
 */
using System;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Utils;

namespace cyvadex.core.Storages
{
    public class ListDriverAddServices : ListBase<DriverAddService>
    {
        public static new ListDriverAddServices Get()
        {
            return ListCollection.Instance.Get().DriverAddServicesList;
        }

        static ListDriverAddServices()
        {
            CultureManager.SetCurrentThreadCulture();
        }

        public void Update(DriverAddService driverAddService)
        {
            // A null argument returns without sending anything.
            if (driverAddService == null) return;

            try
            {
                var cmd = new _JSON_PCSetDriverAddService
                {
                    IdDriver = driverAddService.Id,
                    AdditionalServices = driverAddService.AdditionalServices
                };
                // The serialized command and its result are written to the debug log before the
                // result is checked.
                Global.Logger.MessageDebug(-1, " <ListDriverAddServices :: Update> cmd: " + cmd.Serialize());
                JsonCommandResult cmdResult;
                var result = Global.Commander.action(cmd, true, out cmdResult);
                Global.Logger.MessageDebug(-1, " <ListDriverAddServices :: Update> cmdResult: " + cmdResult.Serialize());
                
                if (result != 0)
                    throw new InternalException(-result, cmdResult);

                // The cached entry is changed only after success. If Find returns null, the
                // NullReferenceException is logged and rethrown by the general handler.
                Get().Find(driverAddService.Id).AdditionalServices = driverAddService.AdditionalServices;
            }
            catch (InternalException)
            {
                // Server errors are rethrown without being logged here.
                throw;
            }
            catch (Exception ex)
            {
                Global.Logger.MessageError(" <ListDriverAddServices :: Update> Exception: " + ex.Message + "\n" + ex.StackTrace);
                throw;
            }
        }

    }
}

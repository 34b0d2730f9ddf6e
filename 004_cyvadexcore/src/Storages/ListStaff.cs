/*
 * Keeps the client-side table of staff records (drivers, operators and other users) and talks to
 * the server for every change to it. Records enter the table through Add, which merges photo and
 * role data from the previous copy, masks passwords, indexes the office callsign in the static
 * ListOfficeCallsign map and rebuilds a driver's car list; Remove and RemoveAll keep that map in
 * step. Server calls go through Global.Commander.action, and replies that carry data arrive in
 * private callbacks that leave results in instance fields, which the calling method reads right
 * after the synchronous call returns. Edits are validated by IsCorrectProperty and diffed by
 * IsModifyProperty before Update or Create build a command carrying only the changed parts, with
 * modal prompts offering forced retries for certain server codes. A static, time-limited cache
 * answers whether staff with unconfirmed changes exist in a country, city or organization scope.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using cyvadex.core.Utils;

namespace cyvadex.core.Storages
{
    using System.Diagnostics;

    /// <summary>
    /// Описывает таблицу состоящую из сотрудников (водителей, операторов, администратоа и г.п.).
    /// </summary>
    public class ListStaff : ListBase<Staff>, IDisposable, IReference
    {
        #region Delegates

        /// <summary>
        /// Signature of the handlers for CacheUnconfirmedChangesRefreshed. It has no arguments, so
        /// a subscriber has to call IsHasUnconfirmedStaff itself to learn the new state.
        /// </summary>
        public delegate void RefreshedCasheUnconfirmedChangesDelegate();

        #endregion

        /// <summary>
        /// Static event raised at the end of each RefreshCacheUnconfirmedChanges call, nested calls
        /// included. A single refresh of an organization scope cascades to its city and country
        /// scopes, so it can raise the event three times.
        /// </summary>
        public static event RefreshedCasheUnconfirmedChangesDelegate CacheUnconfirmedChangesRefreshed;

        #region Variables

        /// <summary>
        /// Staff id returned by the create command. _json_PCCreateStaff_CallBack writes it, and
        /// Create resets it to empty before sending, so a reply without an id leaves it empty
        /// instead of holding an earlier one.
        /// </summary>
        private string sStaffId = "";
        /// <summary>
        /// Static index from a staff member's prpOfficeCallsign key to the staff Id, shared by
        /// every ListStaff instance. Add inserts with TryAdd, so an existing key is never
        /// overwritten; Remove and RemoveAll delete entries. GetStaffByOfficeCallsign and
        /// IsEmptyCallSignName build keys from the office id, the callsign and a 1 or 0 dismissed
        /// flag joined by colons, so they only find entries whose key has that exact form.
        /// </summary>
        protected static ConcurrentDictionary<string, string> ListOfficeCallsign = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// Filled by _json_PCGetUserRole_CallBack during a PCGetUserRole call. Callers clear it
        /// before sending and read it right after the call returns.
        /// </summary>
        private readonly List<AccessUserRole> listUserRole = new List<AccessUserRole>();
        /// <summary>
        /// Buffer for _json_PCGetDriverLock_CallBack. RefreshStaffDriverLock copies it into the
        /// staff member's own listDriverLock after a successful call.
        /// </summary>
        private readonly List<DriverLock> listDriverLock = new List<DriverLock>();

        /// <summary>
        /// Staff object handed back by a server reply. The PCGetStaff and PCCreateStaff callbacks
        /// set it, and Find and Create read it right after their call returns. Both reset it to
        /// null before sending, so a value left from an earlier call is never taken as the new
        /// reply.
        /// </summary>
        private Staff stStaffJson = null;

        /// <summary>
        /// Starts unsignaled. _json_PCGetStaffFired_CallBack sets it and RefreshFired waits on it;
        /// being an AutoResetEvent, it resets itself after releasing one wait. Dispose releases it.
        /// </summary>
        private readonly AutoResetEvent jsonAutoResetEvent = new AutoResetEvent(false);

        /// <summary>
        /// Filled by _json_PCGetAllUserRole_CallBack with user-role pairs. RefreshAllUsersRoles
        /// clears it before sending and then spreads the pairs onto the staff Roles lists.
        /// </summary>
        private List<_ST_AllUserRole> listAllUserRole = new List<_ST_AllUserRole>();

        /// <summary>
        /// Shift id taken from the PCBeginDriverShift reply by its callback. BeginDriverShift
        /// resets it to empty before sending and returns it.
        /// </summary>
        private string sDriverShiftId = "";
#endregion

        #region Конструкторы

        /// <summary>
        /// Returns the single ListStaff held by ListCollection.Instance. The static methods here,
        /// and several instance methods such as Find with refresh, Remove and the role refreshes,
        /// work through this instance rather than through this, so they always act on the shared
        /// table.
        /// </summary>
        public static ListStaff Get()
        {
            return ListCollection.Instance.Get().StaffList;
        }

        /// <summary>
        /// Runs once, before the first use of the type. It sets the culture of whichever thread
        /// triggers it through CultureManager.
        /// </summary>
        static ListStaff()
        {
            CultureManager.SetCurrentThreadCulture();            
        }

        #endregion

        #region Get-методы

        #region Получение экземпляра работника по ID
        /// <summary>
        /// Ищет объект работника по его ID
        /// </summary>
        /// <param name="_sId">ID сотрудника</param>
        /// <returns>Объект данных сотрудника</returns>
        public Staff Find(String _sId, bool _bRefresh)
        {                       
            // Looks in the shared table first. Only when the id is missing and _bRefresh is true
            // does it ask the server with PCGetStaff; it then adds the returned record through Add
            // and returns what Add returns. Any failure is logged and the method returns null
            // instead of throwing. A null or empty id returns null at once, without a server call.
            if (String.IsNullOrEmpty(_sId))           
                return null;
            
            var stRes = Get().Find(_sId);
            
            if (stRes != null)            
                return stRes;    
            
            //===============================================
            // Поиск сотрудника, если его нет в локальной базе
            if (_bRefresh)
            {
                try
                {
                    // Cleared before the call so that a record left by an earlier reply cannot be
                    // added as if the server had just returned it.
                    stStaffJson = null;

                    PCGetStaff cmd = new PCGetStaff { StaffId = _sId };
                    JsonCommandResult ret;
                    // A synchronous call whose reply goes to _json_PCGetStaff_CallBack, which sets
                    // stStaffJson. A nonzero code becomes an InternalException carrying the
                    // negated code, so a return of -20001 arrives in the handler as Number 20001.
                    int iRetCode = Global.Commander.action(cmd, true, _json_PCGetStaff_CallBack, out ret);
                    if (iRetCode != 0)
                        throw new InternalException(-iRetCode, ret);

                    // stStaffJson stays null when the reply held no Staff object, and the method
                    // then falls through to return null.
                    if (stStaffJson != null)
                    {
                        // The record goes through Add so that photo, role and car-list merging and
                        // password masking apply to it. The result is whatever Add returns, which
                        // is null if the base table refuses the record.
                        return Add(stStaffJson);                     
                    }  
                }
                catch (InternalException _ex)
                {
                    // get_OracleErrorText turns the exception into readable text for the
                    // last-action log, and the error is swallowed here.
                    Global.Logger.SetLastAction(EnumLogType.InternalError, "_List_Staff::Find::[" + Global.get_OracleErrorText(_ex) + "]");                    
                }
                catch (Exception _ex)
                {
                    Global.Logger.SetLastAction(EnumLogType.InternalError, "_List_Staff::Find::[" + _ex.Message + "]");
                }                
            } // if (_bRefresh)

            return null;
        }

        private void _json_PCGetStaff_CallBack(Object _obj)
        {
            // Takes the first Staff found in the reply list and ignores the rest. Any other reply
            // shape leaves stStaffJson null, which Find treats as not found.
            stStaffJson = null;

            if (_obj is List<Object>)
            {
                List<Object> stData = (List<Object>)_obj;

                foreach (Object obj in stData)
                {
                    if (obj is Staff)
                    {
                        stStaffJson = (Staff)obj;
                        return;
                    }
                }
            }
        }
        #endregion

        #region Поиск всех сотрудников
        /// <summary>
        /// Поиск всех сотрудников
        /// </summary>
        /// <returns>
        /// Список сотрудников, удовлетворяющих критерию поиска.
        /// </returns>
        public static List<Staff> FindAll()
        {
            // Skips records whose Id is null, empty or one character long, so Id "5" is excluded
            // while "12" is kept. A new list is returned, so callers can sort or change it without
            // touching the table.
            return new List<Staff> (
                                Get().Where(staff => !String.IsNullOrEmpty(staff.Id) && staff.Id.Length > 1));            
        }

        public static List<Staff> FindAll(Comparison<EST_BASE> comparison )
        {
            var stRes = FindAll();
            // Comparison<T> is contravariant, so a Comparison<EST_BASE> can sort this List<Staff>.
            // List.Sort is not stable, so records with equal keys may come out in any order.
            stRes.Sort(comparison);
            return stRes;
        }
        #endregion

        public static int CompareByFullName(Staff stObject1, Staff stObject2)
        {
            // Puts null before any record and treats two nulls as equal. Otherwise it compares
            // prpFullName ordinally, so "Abc" sorts before "abc" because 'A' (65) is below 'a'
            // (97).
            if (stObject1 == null)
            {
                return stObject2 == null ? 0 : -1;
            }
            
            return stObject2 == null ? 1 : String.Compare(stObject1.prpFullName, stObject2.prpFullName, StringComparison.Ordinal);
        }

        #endregion

        #region Управление коллекциями
        public override Staff Add(Staff item)
        {
            Staff oldpit = Find(item.Id);
            // When the cached copy has the same SCN and a photo that is already loaded, its bytes
            // are cloned into the incoming record so the photo need not be fetched again. With a
            // different SCN the cached photo is not carried over.
            if ((oldpit != null) && (oldpit.SCN == item.SCN) && oldpit.ExistPhoto && oldpit.bPhotoLoaded)
            {
                item.bytePhoto = (byte[])oldpit.bytePhoto.Clone();
                item.bPhotoLoaded = true;
            }

            // An incoming record with no roles takes the cached roles. This way a refresh that
            // carries no role data does not wipe roles loaded earlier by RefreshUserRole or
            // RefreshAllUsersRoles.
            if ((oldpit != null) && oldpit.Roles.Count > 0 && item.Roles.Count == 0)
            {
                item.Roles.AddRange(oldpit.Roles);
            }
         
            // A null result from the base table ends the method before the callsign index and the
            // car list are touched.
            Staff pitTemp = base.Add(item);
            if (pitTemp == null)
                return null;      
            
            // Only staff with an office are indexed. TryAdd leaves an existing key unchanged, so
            // when two records produce the same key, the first one stays in the index.
            if (!String.IsNullOrEmpty(item.OfficeId))
            {
                ListOfficeCallsign.TryAdd(item.prpOfficeCallsign, item.Id);
            }

            // Cached records always hold the mask "******" in both password fields.
            // IsModifyProperty and Update read that mask as "no password change".
            pitTemp.sPassword = "******";
            pitTemp.sPasswordReply = pitTemp.sPassword;

            // A driver's car list is rebuilt from ListDriverCar on every add. sCarId ends up as
            // the car flagged IsDefault, or null when none is flagged; when several are flagged,
            // the last one wins.
            if (pitTemp.IsDriver)
            {
                pitTemp.listCar.Clear();
                pitTemp.sCarId = null;

                foreach (DriverCar stDC in ListDriverCar.getDriverCar(pitTemp.Id, ""))
                {
                    pitTemp.listCar.Add(stDC.CarId);
                    if (stDC.IsDefault)
                        pitTemp.sCarId = stDC.CarId;
                }                
            }

            return pitTemp;   
        }

        /// <summary>
        /// Clears the static callsign index before the table, so lookups never return ids of
        /// records that are gone.
        /// </summary>
        public override void RemoveAll()
        {
            ListOfficeCallsign.Clear();
            base.RemoveAll();
        }

        /// <summary>
        /// Removes the callsign key of the record as it is cached now, before base.Remove drops the
        /// record. An id that is not in the table goes straight to base.Remove.
        /// </summary>
        public override void Remove(string _id)
        {
            Staff staff = Get().Find(_id);
            if (staff != null && !String.IsNullOrEmpty(staff.OfficeId))
            {
                string oldId;
                ListOfficeCallsign.TryRemove(staff.prpOfficeCallsign, out oldId);
            } 

            base.Remove(_id);
        }
        #endregion
                
        #region Локальные методы

        /// <summary>
        /// Prefixes the class tag and writes the text at the given debug level.
        /// </summary>
        private void Debug(Int32 _iDebugLevel, String _sText)
        {            
            Global.Logger.MessageDebug(_iDebugLevel, "class _List_Staff: " + _sText);
        }

        /// <summary>
        /// Logs the text at debug level 1 and then throws a plain Exception with it. Update calls
        /// it before its try block, so that exception bypasses Update's own logging and handlers.
        /// </summary>
        private void Error(String _sText)
        {
            Debug(1, _sText);
            throw new Exception(_sText);
        }

        /// <summary>
        /// Returns the ids of drivers with the given callsign who may take the order; drivers of
        /// Global.OfficeId are inserted at the front and the others appended. _iDriverCount counts
        /// drivers that pass the callsign, office, dismissal and supervision filters, before the
        /// service, trade, car, gender, timing and state filters, so it can be larger than the
        /// list. _sOfficeId must not be null, since its Length is read; an empty string means any
        /// office.
        /// </summary>
        public List<string> GetDriverIdByCallsignName(string _sCallsignName, string _sOfficeId, EnumDriverState _etDriverState, Order _stOrder, out int _iDriverCount)
        {
            _iDriverCount = 0;            
            // sId is the seller organization used by the trade checks. With no seller id on the
            // order, finding a sale record for the order id makes sId the order's own
            // OrganizationId; otherwise sId stays empty and orderSale stays null. With a seller
            // id, the order itself serves as orderSale.
            string sId = _stOrder.OrganizationSellerId;
            Order orderSale;
            if (string.IsNullOrEmpty(sId))
            {
                orderSale = _List_Orders.FindSale(_stOrder.Id);
                if (orderSale != null)
                    sId = _stOrder.OrganizationId;
            }
            else
            {
                orderSale = _stOrder;
            }

            var stRes = new List<string>();

            // Walks the whole shared table once. Each check below either skips the staff member
            // with continue or lets it through to the next check.
            foreach (Staff stStaff in Get())
            {                
                // Non-drivers, and below them dismissed drivers, are never returned or counted.
                if (!stStaff.IsDriver)
                    continue;

                // Не учитываем уволенных
                if (stStaff.IsDismissed)
                {
                    continue;
                }

                // Callsign names must match exactly, case and spaces included.
                if (stStaff.prpCallsignName != _sCallsignName)
                {
                    continue;
                }

                if ((_sOfficeId.Length != 0) && (stStaff.OfficeId != _sOfficeId))
                {
                    continue;
                }
            
                // Drivers without an Office object are skipped here, which also keeps the Office
                // reads below from failing.
                if (stStaff.Office == null)
                {
                    continue;
                }

                // Drivers of organizations this client does not supervise are skipped before they
                // are counted.
                if (!ListOrganization.IsSupervised(stStaff.Office.OrganizationId))
                {
                    continue;
                }                

                // Counted here, after supervision and before the service check, so the count
                // covers drivers who exist under this callsign even when none of them can take the
                // order.
                _iDriverCount++;

                // ServiceType is passed as its integer value formatted in invariant culture, so
                // service 3 goes in as "3" whatever the thread culture is.
                if (!stStaff.Office.IsServiceAllowable(((int)_stOrder.ServiceType).ToString(CultureInfo.InvariantCulture), _stOrder.CityId))
                {
                    continue;
                }

                // Trade restrictions apply only to a driver whose organization differs from the
                // seller sId and has interaction parameters. The driver is rejected by a parameter
                // with id "2" and value false that the driver's organization set toward the
                // seller, by one with id "4" and value false that the seller set toward the
                // driver's organization, or when the order has a tariff other than empty or "1"
                // and the organization's ShowTradeContractorOrder is off.
                if (!string.IsNullOrEmpty(sId) && stStaff != null && (stStaff.OrganizationId != sId) && stStaff.Organization != null && stStaff.Organization.InterParamAll.Count > 0)
                {
                    bool bDontPass = false;
                    foreach (OrgTradeParameter otp in stStaff.Organization.InterParamAll)
                    {
                        // ParamValue is compared in lower case, so "False" and "FALSE" match as
                        // well.
                        if (otp.ParamId == "2" && otp.ParamValue.ToLower() == "false" && otp.OrganizationInteractId == sId && otp.OrganizationId == stStaff.Organization.Id)
                        {
                            bDontPass = true;
                            break;
                        }

                        if (!string.IsNullOrEmpty(_stOrder.TariffId) && _stOrder.TariffId != "1" && !stStaff.Organization.ShowTradeContractorOrder)
                        {
                            bDontPass = true;
                            break;
                        }
                            
                        if (otp.ParamId == "4" && otp.ParamValue.ToLower() == "false" && otp.OrganizationInteractId == stStaff.Organization.Id && otp.OrganizationId == sId)
                        {
                            bDontPass = true;
                            break;
                        }
                    }

                    if (bDontPass)
                        continue;
                }                

                // A driver of another organization is kept only when the order is in AcceptedToBuy
                // status or a sale record exists for it.
                if (_stOrder.OrganizationId != stStaff.OrganizationId && _stOrder.Status != EnumOrderStatus.AcceptedToBuy && orderSale == null)
                {
                    continue;
                }

                // For orders from the source tested here, the driver's organization must show such
                // orders and the driver must not have hidden them; the same test is repeated
                // further down.
                if (_stOrder.OrderSource == EnumOrderSource.Yandex && (!stStaff.Organization.ShowTradeYandexOrder || stStaff.HideYandexOrder_))
                {
                    continue;
                }

                // Car filters run only when the order asks for a car class or kind and the driver
                // has an active DriverShift; a driver without a shift passes untouched.
                // CarClassId_ is a bit mask and the car must hold every requested bit: an order
                // mask of 6 accepts a car mask of 7 (7 & 6 = 6) but rejects 2 (2 & 6 = 2). A
                // requested car kind must match exactly, and a shift whose car is not in ListCar
                // rejects the driver.
                if (_stOrder.CarClassId_() != 0 || !string.IsNullOrEmpty(_stOrder.CarKindId))
                {
                    var ds = stStaff.DriverShift;
                    if (ds != null)
                    {
                        var car = ListCar.Get().Find(ds.CarId);

                        if (car == null || _stOrder.CarClassId_() != 0 && (car.CarClassId_() & _stOrder.CarClassId_()) != _stOrder.CarClassId_() || !string.IsNullOrEmpty(_stOrder.CarKindId) && _stOrder.CarKindId != car.CarKindId)
                        {
                            continue;
                        }
                    }
                } 
                               
                // Orders flagged OnlyWoman keep only drivers whose Gender is Female.
                if (_stOrder.OnlyWoman)
                {
                    if (stStaff.Gender != EnumStaffGender.Female)
                    {
                        continue;
                    }
                }                

                string officeId = stStaff.OfficeId;
                // The office's advance-order delay comes from _List_Orders. A null result is
                // replaced by a default OfficeDelay, so the delay checks below always have an
                // object to read.
                OfficeDelay officeDelay = (_List_Orders.GetAdvanceOrderDelay(officeId, ((int)_stOrder.ServiceType).ToString(CultureInfo.InvariantCulture), _stOrder) ?? new OfficeDelay());

                DateTime timeAccept;
                // Bought orders, and sold orders offered to a driver outside the seller, time the
                // driver from orderSale.TimeToBuy for the driver's organization; every other order
                // uses its own TimeAccept. Both branches add GoldDelay in milliseconds and
                // OrderDelay in seconds, and skip the driver while that moment is still after
                // Clock.DBDateTime. With acceptance at time t, GoldDelay 30000 and OrderDelay 60,
                // the driver becomes eligible at t plus 90 seconds.
                if (_stOrder.Status == EnumOrderStatus.AcceptedToBuy || (orderSale != null  && !string.IsNullOrEmpty(sId) && sId != stStaff.OrganizationId ))
                {                    
                    timeAccept = orderSale.TimeToBuy(stStaff.Organization.Id);
                    timeAccept = timeAccept.AddMilliseconds(orderSale.GoldDelay);
                    if (timeAccept.AddSeconds(officeDelay.OrderDelay) > Clock.DBDateTime)
                    {
                        continue;
                    } 
                }
                else
                {
                    timeAccept = _stOrder.TimeAccept;
                    timeAccept = timeAccept.AddMilliseconds(_stOrder.GoldDelay);
                    if (timeAccept.AddSeconds(officeDelay.OrderDelay) > Clock.DBDateTime)
                    {
                        continue;
                    } 
                }

                // Если заказ из яндекса, то нужно проверять 
                if (_stOrder.OrderSource == EnumOrderSource.Yandex)
                {
                    // For these orders the driver must also be listed in DriversForOrder of the
                    // order's sale record. A missing sale record, or a missing list, rejects every
                    // driver.
                    if (!stStaff.Organization.ShowTradeYandexOrder || stStaff.HideYandexOrder_)
                        continue;
                    
                    var ord = _List_Orders.FindSale(_stOrder.Id);
                    var ordSale = ord as _ST_OrderSale;
                    if (ordSale == null || ordSale.DriversForOrder == null)
                        continue;

                    var bExistDrv = false;
                    foreach (DBJsonDriverForOrder ofo in ordSale.DriversForOrder)
                    {
                        if (ofo.DriverId != stStaff.Id)
                            continue;
                        
                        bExistDrv = true;
                        break;
                    }

                    if (!bExistDrv)
                        continue;
                }
                
                // With EnumDriverState.None the driver is added whatever its state, and the
                // continue inside the switch moves on to the next staff member.
                switch (_etDriverState)
                {
                    case EnumDriverState.None:
                        {
                            if (stStaff.OfficeId == Global.OfficeId)
                                stRes.Insert(0, stStaff.Id);
                            else stRes.Add(stStaff.Id);

                            continue;
                        }
                }


                EnumDriverState etStaffState = stStaff.prpState;
                // Otherwise the driver is kept when at least one of Closed, Working, Locked and
                // AssignedForOrder is set both in the requested flags and in prpState. Each of the
                // four clauses is true unless its flag is set on both sides, and only when all
                // four are true is the driver skipped. Requesting Working | Locked keeps a driver
                // in state Working and skips one in state Closed.
                if (((EnumDriverState.Closed & _etDriverState) != EnumDriverState.Closed || (EnumDriverState.Closed & etStaffState) != EnumDriverState.Closed) &&
                    ((EnumDriverState.Working & _etDriverState) != EnumDriverState.Working || (EnumDriverState.Working & etStaffState) != EnumDriverState.Working) &&
                    ((EnumDriverState.Locked & _etDriverState) != EnumDriverState.Locked || (EnumDriverState.Locked & etStaffState) != EnumDriverState.Locked) &&
                    ((EnumDriverState.AssignedForOrder & _etDriverState) != EnumDriverState.AssignedForOrder || (EnumDriverState.AssignedForOrder & etStaffState) != EnumDriverState.AssignedForOrder))
                {
                    continue;
                }                

                // Local-office drivers go to the front with Insert(0), so among themselves they
                // end up in reverse table order.
                if (stStaff.OfficeId == Global.OfficeId)
                    stRes.Insert(0, stStaff.Id);
                else stRes.Add(stStaff.Id);
            }

            return stRes;
        }
                
        /// <summary>
        /// Возвращает сотрудника по заданному номеру телефона
        /// </summary>
        /// <param name="_sPhoneNumber"></param>
        /// <returns></returns>
        public Staff GetStaffByPhoneNumber(String _sPhoneNumber, bool _bIsDismissed)
        {         
            // Returns the first supervised staff member whose dismissal flag equals _bIsDismissed
            // and one of whose stored numbers equals the given text, checking mobile, then
            // alternative mobile, then home. Staff with OrganizationId "0" are skipped, and a null
            // or empty number returns null at once.
            if (string.IsNullOrEmpty(_sPhoneNumber))
                return null;

            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            try
            {
                // FindAll already leaves out records whose ids are shorter than two characters.
                foreach (Staff stStaff in FindAll())
                {
                    if (stStaff.IsDismissed != _bIsDismissed)
                        continue;

                    if (stStaff.OrganizationId == "0")
                    {
                        continue;
                    }

                    if (!ListOrganization.IsSupervised(stStaff.OrganizationId))
                    {
                        continue;
                    }

                    String _sTempPhoneNumber = _sPhoneNumber;

                    // Each field counts only when its display value is non-empty, but the
                    // comparison is made against the DB form of the number, so the caller must
                    // pass the number in that form.
                    if (!String.IsNullOrEmpty(stStaff.PhoneMobile) && _sTempPhoneNumber == stStaff.PhoneMobileDB)
                        return stStaff;

                    if (!String.IsNullOrEmpty(stStaff.PhoneMobileAlternative) && _sTempPhoneNumber == stStaff.PhoneMobileAlternativeDB)
                        return stStaff;

                    if (!String.IsNullOrEmpty(stStaff.PhoneHome) && _sTempPhoneNumber == stStaff.PhoneHomeDB)
                        return stStaff;
                }
                return null;
            }
            finally
            {
                stopWatch.Stop();
                // Writes the timing to the console. This finally block calls FindAll again just to
                // print the table size, so each lookup walks the table one more time.
                Console.WriteLine(@"_ST_Staff get_StaffByPhoneNumber<{0} {1}>", stopWatch.ElapsedMilliseconds, FindAll().Count);
            }           
        }        
    
        public Staff GetStaffByOfficeCallsign(string _sOfficeId, String _sCallsign, bool _bIsDismissed)
        {
            String idValue;            
            // Builds the key from office id, callsign and the dismissed flag as "1" or "0": office
            // "10", callsign "25", not dismissed gives "10:25:0". A miss returns null without
            // asking the server, and a hit resolves the id through the base Find.
            return ListOfficeCallsign.TryGetValue(_sOfficeId + ":" + _sCallsign + ":" + (_bIsDismissed ? "1" : "0"), out idValue) ? Find(idValue) : null;
        }

        public Staff GetStafByUserPhoneNumber(String _sPhoneNumber, string _sOrganizationId)
        {         
            // Returns the first staff member whose UserPhoneNumber equals the argument exactly; an
            // empty organization id matches any organization. Returns null when none matches.
            return Get().FirstOrDefault(_staff => _staff.UserPhoneNumber == _sPhoneNumber && (string.IsNullOrEmpty(_sOrganizationId) || _staff.OrganizationId == _sOrganizationId));
        }

        private void _json_PCGetStaffFired_CallBack(Object _obj)
        {
            try
            {       
                               
            }
            finally
            {
                // Always signals jsonAutoResetEvent, which ends RefreshFired's wait for this
                // reply.
                jsonAutoResetEvent.Set();
            }             
        }

        /// <summary>
        /// Обновление списка уволенных сотрудников
        /// </summary>        
        public void RefreshFired()
        {            
            // Проверка прав            
            if (!Access.CheckAction(EnumDBAction.STAFF_GET_LIST))
                return;

            // Очистка локального списка от уволенных сотруников перед подгрузкой списка с сервера.
            foreach (var staff in FindAll())
            {
                // Dismissed records are removed from the table before the request, so the list of
                // dismissed staff can be rebuilt from the server. Without STAFF_GET_LIST
                // permission the method returns before touching anything.
                if (staff.IsDismissed)
                    Remove(staff.Id);
            }

            try
            {
                PCGetStaffFired cmd = new PCGetStaffFired();
                JsonCommandResult ret;
                // Sent with the second argument false, unlike the other calls in this class, and
                // the reply is then awaited on jsonAutoResetEvent for up to 60000 ms, one minute.
                // The wait result is ignored, so a timeout ends the method like a normal finish;
                // errors are only logged.
                int iRetCode = Global.Commander.action(cmd, false, _json_PCGetStaffFired_CallBack, out ret);
                if (iRetCode != 0)
                    throw new InternalException(-iRetCode, ret);

                if (jsonAutoResetEvent.WaitOne(60000, false)) { };               
            }
            catch (InternalException _ex)
            {
                Global.Logger.SetLastAction(EnumLogType.InternalError, "_List_Staff::_RefreshFired[<" + _ex.Message + ">]");                               
            }           
            catch (Exception _ex)
            {                
                Global.Logger.SetLastAction(EnumLogType.InternalError, "_List_Staff::_RefreshFired[<" + _ex.Message + ">]");                                               
            } 
        }
                                
        private void _json_PCGetUserRole_CallBack(Object _obj)
        {
            // Appends every AccessUserRole in the reply to listUserRole. It never clears the list,
            // so callers must clear it before sending.
            if (!(_obj is List<Object>))
                return;

            List<Object> stData = (List<Object>)_obj;
            if (stData.Count == 0)
                return;

            foreach (Object obj in stData)
            {
                if (obj is AccessUserRole)
                    listUserRole.Add((AccessUserRole)obj);
            }
        }

        public void RefreshUserRole(Staff stStaff)
        {
            // Runs only for a staff member with a user account, and only when that member is the
            // logged-in user or the caller may list user roles. Role ids from the reply are
            // appended to stStaff.Roles without clearing it first. Failures are logged with their
            // stack trace and not rethrown.
            if (!(stStaff.prpIsUser && (stStaff.Id == Global.UserId || Access.CheckAction(EnumDBAction.USER_ROLE_GET_LIST))))
                return;
            
            try
            {
                listUserRole.Clear();
                
                PCGetUserRole cmd = new PCGetUserRole { UserId = stStaff.Id };
                JsonCommandResult ret;
                int iRetCode = Global.Commander.action(cmd, true, _json_PCGetUserRole_CallBack, out ret);
                if (iRetCode != 0)
                    throw new InternalException(-iRetCode, ret);

                foreach (AccessUserRole stAccessUserRole in listUserRole)
                {
                    stStaff.Roles.Add(stAccessUserRole.RoleId);                                        
                }                
            }
            catch (Exception _ex)
            {
                Global.Logger.MessageError("<ListStaff::RefreshUserRole> " + _ex.Message + "\n" + _ex.StackTrace);                
                Global.Logger.SetLastAction(EnumLogType.InternalError, "_List_Staff::RefreshUserRole[<" + _ex.Message + ">]");                                               
            }       
        }
        
        private void _json_PCGetAllUserRole_CallBack(Object _obj)
        {            
            // Accepts only a reply that is exactly a List<Object>, and only entries whose runtime
            // type is exactly _ST_AllUserRole. GetType equality rejects derived types, unlike the
            // is checks in the other callbacks.
            if (_obj == null || _obj.GetType() != typeof(List<Object>))
                return;

            var stData = (List<Object>)_obj;
            if (stData.Count == 0)
                return;

            foreach (Object obj in stData)
            {
                if (obj != null && obj.GetType() == typeof(_ST_AllUserRole))
                    listAllUserRole.Add((_ST_AllUserRole)obj);
            }
        }

        /// <summary>
        /// With USER_ROLE_GET_LIST permission it fetches every user-role pair and rebuilds Roles
        /// for all staff; without it, only the logged-in user's roles are fetched with
        /// PCGetUserRole. Exceptions are logged and not rethrown.
        /// </summary>
        public void RefreshAllUsersRoles()
        {
            try
            {
                Staff stCurrStaff = null;

                int iRetCode = -1;
                if (Access.CheckAction(EnumDBAction.USER_ROLE_GET_LIST))
                {
                    listAllUserRole.Clear();

                    JsonCommandResult ret;
                    _JSON_PCGetAllUserRole cmd = new _JSON_PCGetAllUserRole();
                    iRetCode = Global.Commander.action(cmd, true, _json_PCGetAllUserRole_CallBack, out ret);
                    if (iRetCode != 0)
                        throw new InternalException(-iRetCode, ret);

                    // Every staff record loses its roles before the pairs are applied, so a user
                    // who is absent from the reply ends up with no roles.
                    foreach (var staff in Get())
                    {
                        staff.Roles.Clear();
                    }

                    foreach (_ST_AllUserRole stAccessUserRole in listAllUserRole)
                    {
                        // stCurrStaff is reused while consecutive pairs share a UserId, so the
                        // pairs (u1, r1), (u1, r2), (u2, r1) need only two table lookups. Pairs of
                        // one user that are not adjacent only cost an extra lookup, and pairs for
                        // users not in the table are dropped.
                        if (stCurrStaff == null || stCurrStaff.Id != stAccessUserRole.UserId)
                            stCurrStaff = Get().Find(stAccessUserRole.UserId);
                        if (stCurrStaff != null)
                            stCurrStaff.Roles.Add(stAccessUserRole.RoleId);
                    }
                }
                else
                {
                    listUserRole.Clear();

                    // Without the permission only the logged-in user is refreshed, and only if
                    // that user is in the table; the roles of all other staff are left as they
                    // are.
                    stCurrStaff = Get().Find(Global.UserId);
                    if (stCurrStaff != null)
                    {
                        var cmd = new PCGetUserRole();
                        cmd.UserId = Global.UserId;
                        // This overload of action takes no result out parameter. The roles are
                        // appended from whatever listUserRole holds after the call.
                        iRetCode = Global.Commander.action(cmd, true, _json_PCGetUserRole_CallBack);

                        foreach (AccessUserRole stAccessUserRole in listUserRole)
                        {
                            stCurrStaff.Roles.Add(stAccessUserRole.RoleId);
                        }
                    }
                }                
            }
            catch (Exception _ex)
            {
                Global.Logger.MessageError("<ListStaff::RefreshAllUsersRoles> " + _ex.Message + "\n" + _ex.StackTrace);
            }
        }
               
        /// <summary>
        /// Перегружает внутренний список водительских автомоблей водителя и сравнивает записи с сервером. 
        /// </summary>
        /// <param name="_sDriverId">Идентификатор водителя</param>
        public void RefreshListCar(string _sDriverId)
        {
            // Изменения автомобилей водителя
            Staff stFromTable = Find(_sDriverId);
            // Only cached drivers are handled; an unknown id or a non-driver returns at once.
            if (stFromTable == null || !stFromTable.IsDriver) return;
            
            // The cached record's car list is refilled in place from ListDriverCar, while a copy
            // receives the same list plus a recomputed default car, to be compared against the
            // cache.
            stFromTable.listCar.Clear();

            Staff stStaffNew = (Staff) stFromTable.CopyOf();
            stStaffNew.sCarId = "";

            foreach (DriverCar pit in ListDriverCar.getDriverCar(_sDriverId, ""))
            {
                stFromTable.listCar.Add(pit.CarId);
                stStaffNew.listCar.Add(pit.CarId);

                if (pit.IsDefault)
                    stStaffNew.sCarId = pit.CarId;
            }

            // The default car falls back to the first car when none is flagged, and to empty when
            // the driver has no cars: cars c1 and c2 with no default give sCarId c1.
            if (stStaffNew.listCar.Count == 0)
                stStaffNew.sCarId = "";
            else if (String.IsNullOrEmpty(stStaffNew.sCarId))
                stStaffNew.sCarId = stStaffNew.listCar[0];
           
            // Если нужно обновлять автомобили, то обновляем
            if (!IsNeedUpdate_Driver_Car(stStaffNew))
                return;

            // Only when the copy differs from the cached record in its cars or default car is the
            // change pushed through Update, which needs STAFF_UPDATE permission and throws without
            // it.
            Update(stStaffNew);
        }

        /// <summary>
        /// Sends one PCUpdateStaff holding only the parts of the record that differ from the cached
        /// copy: common fields, photo, user account, roles and driver cars. After success it
        /// updates ListDriverCar, puts the record back through Add, refreshes access rights for the
        /// current user and refreshes the affected cars' driver lists. A record without an Id is
        /// created through Create instead. Errors are logged and rethrown, and the finally block
        /// registers a new document place even when the update fails.
        /// </summary>
        public void Update(Staff _stStaff)
        {
            Debug(5, "exec: Update");

            // Without STAFF_UPDATE permission, Error logs and throws before the try block, so none
            // of the handlers below run, the finally block included.
            if (!Access.CheckAction(EnumDBAction.STAFF_UPDATE))
            {
                Error("Staff " + LocalizationStrings.CommonStrings.ACCESS_DENIED);
            }

            try
            {
                #region Обновление сотрудника

                // A record with no Id is new: Create sends it instead, and nothing else here runs
                // apart from the finally block.
                if (String.IsNullOrEmpty(_stStaff.Id))
                {
                    Create(_stStaff);
                    return;
                }

                List<string> oldMassiv = new List<string>();
                List<string> newMassiv = new List<string>();

                // pitFormTable is the cached copy that serves as the baseline for the account,
                // role and car diffs below.
                Staff pitFormTable = Find(_stStaff.Id);
                _stStaff.ChangedColumns = null;

                var cmd = new PCUpdateStaff();                

                // The common fields are sent as the whole Staff object, and only when at least one
                // of them changed; otherwise cmd.Staff stays unset.
                if (IsNeedUpdate_Common(_stStaff)) 
                {
                    cmd.Staff = _stStaff;
                }

                // A changed photo is sent as bytes, or, when the edited record has no bytes, as a
                // request to delete the stored photo.
                if (IsModifyProperty(_stStaff, EnumStaffProperties.common_Photo))
                {
                    if (_stStaff.bytePhoto != null && _stStaff.bytePhoto.Length > 0)
                        cmd.Photo = _stStaff.bytePhoto;                    
                    else
                        cmd.DeleteStaffPhoto = true;                    
                }

                // Проверка изменения   доп услуг
                if (IsModifyProperty(_stStaff, EnumStaffProperties.driver_AddServices))
                {
                    // Additional services are saved through ListDriverAddServices straight away,
                    // before the staff command is sent, so this happens even if the command below
                    // fails.
                    ListDriverAddServices.Get().Update(_stStaff.DriverAddService);
                }

                // Проверка изменения учетки пользователя
                if (IsNeedUpdate_User(_stStaff)) 
                {
                    // From EMPTY to EXSIST                            
                    if (String.IsNullOrEmpty(pitFormTable.UserName) && !String.IsNullOrEmpty(_stStaff.UserName))
                    {
                        // Account added: login, phone and a new password are sent with
                        // PassParamUsage 1. The password is salted with a 4-character salt from
                        // Security.getSalt and hashed as the uppercase MD5 of password plus salt
                        // encoded in UTF-8, so password "pw" with salt "abcd" is hashed as MD5 of
                        // "pwabcd".
                        cmd.UserName = _stStaff.UserName;
                        cmd.PassParamUsage = 1;
                                                    
                        string sSalt = Security.getSalt(4);
                        string sPassMD5 = Security.getMd5Hash(_stStaff.sPassword + sSalt, Encoding.UTF8).ToUpper();
                        cmd.PasswordHash = sPassMD5;
                        cmd.PasswordSalt = sSalt;
                        
                        if (!String.IsNullOrEmpty(_stStaff.UserPhoneNumber))
                            cmd.PhoneNumber = _stStaff.UserPhoneNumber;
                    }
                    else if (!String.IsNullOrEmpty(pitFormTable.UserName) && String.IsNullOrEmpty(_stStaff.UserName))
                    {
                        // Account removed: only the delete-user-sub subcommand is sent, and the
                        // step is logged at info level.
                        cmd.DeleteUserSub = new DeleteUserSub { UserId = pitFormTable.Id };

                        Global.Logger.MessageInfo("<ListStaff::Update> вызвана подкоманда \"delete-user-sub\"");
                    }
                    // From EXSIST to EXSIST
                    else if (!String.IsNullOrEmpty(_stStaff.UserName))
                    {
                        // Account kept: id and login are always sent. A new hash with
                        // PassParamUsage 2 is sent only when the password is not the "******" mask
                        // that Add leaves on cached records, and Locked only when the lock flag
                        // changed.
                        cmd.UserId = _stStaff.Id;
                        cmd.UserName = _stStaff.UserName;
                        if (!String.IsNullOrEmpty(_stStaff.UserPhoneNumber))
                            cmd.PhoneNumber = _stStaff.UserPhoneNumber;

                        if (!String.IsNullOrEmpty(_stStaff.sPassword) && _stStaff.sPassword != "******")
                        {
                            cmd.PassParamUsage = 2;
                            
                            string sSalt = Security.getSalt(4);
                            string sPassMD5 = Security.getMd5Hash(_stStaff.sPassword + sSalt, Encoding.UTF8).ToUpper();
                            cmd.PasswordHash = sPassMD5;
                            cmd.PasswordSalt = sSalt;
                        }

                        if (IsModifyProperty(pitFormTable, _stStaff, EnumStaffProperties.user_Lock))
                            cmd.Locked = _stStaff.UserLocked;
                    }
                } // if (IsNeedUpdate_User) 

                #region Проверка изменения ролей
                // Roles to revoke are old roles missing from the edit, counted only when the old
                // record had a login; roles to grant are new roles missing from the old record,
                // counted only when the edit has a login. Old roles {A, B} and new roles {B, C}
                // give RevokeRolesId [A] and RolesId [C]; empty lists are not sent.
                if (IsModifyProperty(pitFormTable, _stStaff, EnumStaffProperties.user_Role))
                {
                    var rolesToRevoke = new List<String>();
                    var rolesToGrant = new List<String>();

                    if (!String.IsNullOrEmpty(pitFormTable.UserName))
                    {
                        foreach (string OldRole in pitFormTable.Roles)
                        {
                            if (!_stStaff.Roles.Contains(OldRole))
                            {
                                rolesToRevoke.Add(OldRole);
                            }
                        }
                    }

                    if (!String.IsNullOrEmpty(_stStaff.UserName))
                    {
                        foreach (string NewRole in _stStaff.Roles)
                        {
                            if (!pitFormTable.Roles.Contains(NewRole))
                            {
                                rolesToGrant.Add(NewRole);
                            }
                        }
                    }

                    if (rolesToRevoke.Count > 0) 
                        cmd.RevokeRolesId = rolesToRevoke.ToArray();
                    if (rolesToGrant.Count > 0) 
                        cmd.RolesId = rolesToGrant.ToArray();
                }
                #endregion

                oldMassiv = new List<String>();
                newMassiv = new List<String>();

                // Проверка изменения закрепленного автомобиля 
                if (IsNeedUpdate_Driver_Car(_stStaff))
                {
                    // oldMassiv gets cars that are in the edited list but not in the cached one
                    // and is sent as BeginCarId; newMassiv gets cars in the cached list but not in
                    // the edit and is sent as EndCarId. Cached {c1, c2} and edited {c2, c3} give
                    // BeginCarId [c3] and EndCarId [c1]. Both lists are used again after the
                    // server call to update ListDriverCar and the cars' driver lists.
                    foreach (String Car in _stStaff.listCar)
                    {
                        if (!pitFormTable.listCar.Contains(Car))
                        {
                            oldMassiv.Add(Car);                            
                        }                                
                    }

                    if (oldMassiv.Count > 0) 
                        cmd.BeginCarId = oldMassiv.ToArray();

                    foreach (String Car in pitFormTable.listCar)
                    {
                        if (!_stStaff.listCar.Contains(Car))
                        {
                            newMassiv.Add(Car); 
                        }                           
                    }

                    if (newMassiv.Count > 0)
                        cmd.EndCarId = newMassiv.ToArray();

                    // DefaultCarId is sent only when the default car changed, and only inside this
                    // block, which runs when the car list or the default car differ.
                    if (_stStaff.sCarId != pitFormTable.sCarId)                    
                    {                        
                        cmd.DefaultCarId = _stStaff.sCarId;
                    }                    
                }

                // StaffId is always set, even when only roles, cars or the account changed.
                cmd.StaffId = _stStaff.Id;

                // Запись в лог
                string sPasswordHash = cmd.PasswordHash;
                string sPasswordSalt = cmd.PasswordSalt;
                // Hash and salt are blanked while the command is serialized for the console and
                // the debug log, then restored, so the log line carries neither of them while the
                // command that is sent still does.
                cmd.PasswordHash = null;
                cmd.PasswordSalt = null;
                string sCmdLog = cmd.Serialize();
                cmd.PasswordHash = sPasswordHash;
                cmd.PasswordSalt = sPasswordSalt;
                Console.WriteLine(sCmdLog);
                Global.Logger.MessageDebug(sCmdLog);
                
                JsonCommandResult ret;
                // The first send; the loop below may resend the same command with a relaxed flag.
                var result = Global.Commander.action(cmd, true, out ret);

                // Если время приёма в прошлом
                while (true)
                {
                    // Loops until a code not handled here comes back. On -20360, once the user
                    // confirms, it resends with CheckAcceptDate false; on -20505, once confirmed,
                    // it resends with ShiftForce set; -20211 ends the loop at once. A No answer
                    // also ends it, and the loop asks again if a resend returns a handled code
                    // once more.
                    if (result == -20360
                        && DialogResult.Yes == MessageBox.Show(LocalizationStrings.CommonStrings.UPDATE_STAFF_STRING_1 + "\n" + LocalizationStrings.CommonStrings.UPDATE_STAFF_STRING_11, LocalizationStrings.CommonStrings.UPDATE_STAFF, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                    {
                        cmd.CheckAcceptDate = false;
                        result = Global.Commander.action(cmd, true, out ret);
                    }
                    else if (result == -20211)
                    {
                        break;
                    }
                    else if (result == -20505
                             && DialogResult.Yes == MessageBox.Show(LocalizationStrings.CommonStrings.UPDATE_STAFF_STRING_3, LocalizationStrings.CommonStrings.UPDATE_DRIVER, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                    {
                        cmd.ShiftForce = true;
                        result = Global.Commander.action(cmd, true, out ret);
                    }
                    else break;
                }

                // Any remaining nonzero code is thrown as InternalException with the code negated.
                // For -20211 the handler below skips the logging but still rethrows.
                if (result != 0)
                {
                    throw new InternalException(-result, ret);
                }             

                // Если сотрудник - водитель, то внести изменения в список для водительских автомобилей
                if (_stStaff.IsDriver)
                {                    
                    // Cars from BeginCarId are added to ListDriverCar, each marked as default only
                    // if it equals the new sCarId; cars from EndCarId are removed.
                    foreach (string iCarId in oldMassiv)
                    {
                        var car = new DriverCar
                                      {
                                          DriverId = _stStaff.Id,
                                          CarId = iCarId,
                                          IsDefault = iCarId == _stStaff.sCarId
                                      };

                        ListDriverCar.Add(car);
                    }

                    foreach (string iCarId in newMassiv)
                    {
                        var car = new DriverCar { DriverId = _stStaff.Id, CarId = iCarId };
                        ListDriverCar.Remove(car);
                    }
                   
                    // When the default car changed, the new default's link is flagged and the old
                    // default's link unflagged; links not found in ListDriverCar are skipped.
                    if (_stStaff.sCarId != pitFormTable.sCarId)
                    {
                        if (!string.IsNullOrEmpty(_stStaff.sCarId))
                        {
                            var car = ListDriverCar.Find(_stStaff.Id, _stStaff.sCarId); 
                            if (car != null) 
                                car.IsDefault = true;
                        }

                        if (!string.IsNullOrEmpty(pitFormTable.sCarId))
                        {
                            var car = ListDriverCar.Find(_stStaff.Id, pitFormTable.sCarId); 
                            if (car != null) 
                                car.IsDefault = false;
                        }
                    }
                }

                // The edited record goes back into the table through Add, which also masks its
                // passwords and rebuilds its car list.
                Add(_stStaff);

                Global.Logger.SetLastAction(EnumLogType.Info, LocalizationStrings.CommonStrings.STAFF_ONE + " " + LocalizationStrings.CommonStrings.UPDATED_HE + " (" + _stStaff.prpFullName + ")");

                // Compared against pitFormTable as it was captured before the update. A role
                // change to the logged-in user reloads Access so the new rights take effect.
                if (IsModifyProperty(pitFormTable, _stStaff, EnumStaffProperties.user_Role))
                {
                    if (Global.UserId == _stStaff.Id)
                    {
                        Access.Refresh();
                    }
                }

                if (_stStaff.IsDriver)
                {
                    // After the driver's own car list is reloaded, every added or released car
                    // refreshes its list of drivers.
                    RefreshListCar(_stStaff.Id);
                    foreach (string sTempCarCode in oldMassiv)
                    {
                        ListCar.Get().RefreshListDriver(sTempCarCode);
                    }                    

                    foreach (string sTempCarCode in newMassiv)
                    {
                        ListCar.Get().RefreshListDriver(sTempCarCode);
                        
                        Car car = ListCar.Get().Find(sTempCarCode);                       
                        // A released car that is not public and now has no drivers prompts the
                        // user, who may delete it; this prompt's default button is Yes.
                        if (car != null && car.Id.Length != 0 && !car.IsPublic_() && car.listDriver.Count == 0)
                        {
                            if (DialogResult.Yes == MessageBox.Show(LocalizationStrings.CommonStrings.UPDATE_STAFF_STRING_4 + " (" + car.RegnumFrendly + ")!\n" + LocalizationStrings.CommonStrings.UPDATE_STAFF_STRING_5, LocalizationStrings.CommonStrings.UPDATE_DRIVER, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                            {
                                ListCar.Delete(car, false);
                            }
                        }
                    }                    
                }
                #endregion
            }
            catch (InternalException ex)
            {
                // Code 20211 is rethrown without logging. Every other code is logged, using
                // get_OracleErrorText for numbers above 20000 and the plain message otherwise.
                if (ex.Number != 20211)
                {
                    Debug(5, "Update :" + ex.Message);
                    string sError = ex.Number > 20000 ? Global.get_OracleErrorText(ex) : ex.Message;
                    Global.Logger.MessageError("<ListStaff::Update> " + LocalizationStrings.CommonStrings.STAFF_ONE + " " + LocalizationStrings.CommonStrings.NOT_UPDATED_HE + " (" + _stStaff.prpFullName + "): " + sError);
                    Global.Logger.SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.STAFF_ONE + " " + LocalizationStrings.CommonStrings.NOT_UPDATED_HE + " (" + _stStaff.prpFullName + "): " + sError);                                    
                }
                throw;
            }
            catch (Exception ex)
            {
                Debug(5, "Update :" + ex.Message);
                Global.Logger.MessageError("<ListStaff::Update> " + ex.Message + "\n" + ex.StackTrace);               
                throw;
            }
            finally
            {
                // Runs even when the update failed: a document place that has both a name and a
                // code, with the code not yet in ListDocPlace, is added there.
                if (!string.IsNullOrEmpty(_stStaff.DocPlace) && !string.IsNullOrEmpty(_stStaff.DocPlaceCode))
                {
                    if (ListDocPlace.Find(_stStaff.DocPlaceCode) == null)
                    {
                        var place = new DocPlace { DocPlaceName = _stStaff.DocPlace, DocPlaceCode = _stStaff.DocPlaceCode };
                        ListDocPlace.Add(place);
                    }
                }
            }
        }

        private void _json_PCCreateStaff_CallBack(Object _obj)
        {
            // Keeps the last string in the reply as the new staff id and the last Staff object as
            // the returned record; other entries are ignored.
            if (!(_obj is List<Object>))
                return;
            
            List<Object> stData = (List<Object>)_obj;
            if (stData.Count == 0)
                return;

            foreach (Object obj in stData)
            {
                if (obj is string)
                    sStaffId = (string)obj;
                if (obj is Staff)
                    stStaffJson = (Staff)obj;
            }
        }

        /// <summary>
        /// Создаёт сотрудника.
        /// </summary>
        /// <param name="_stStaff">Данные сотрудника.</param>
        /// <remarks>В случае удачного создания идентификатор сотрудника обновляется.</remarks>
        private void Create(Staff _stStaff)
        {
            // Sends a create command for a record without an Id, then stores the id from the reply
            // on the record. On success the returned record gets its roles loaded and is added to
            // the table. On errors the Id is reset to empty and the exception is rethrown.
            Debug(1, "exec: Create");

            try
            {
                PCCreateStaff cmd = null;
                
                // VersionControl.CYVADEX_3870 decides between PCCreateStaffv2 and PCCreateStaff;
                // both receive the same fields.
                if (VersionControl.CYVADEX_3870.IsValid())
                {
                    cmd = new PCCreateStaffv2
                              {
                                  Staff = _stStaff,
                                  CallsignForce = null
                              };
                }
                else
                {
                    cmd = new PCCreateStaff
                              {
                                  Staff = _stStaff,
                                  CallsignForce = null
                              };
                }

                // Login, password hash, phone, roles and photo are added only when the record has
                // a login. A staff member without one is created with just the Staff data, and its
                // photo is not sent.
                if (!String.IsNullOrEmpty(_stStaff.UserName))
                {
                    cmd.UserName = _stStaff.UserName;

                    string sSalt = Security.getSalt(4);
                    string sPassMD5 = Security.getMd5Hash(_stStaff.sPassword + sSalt, Encoding.UTF8).ToUpper();
                    cmd.PasswordHash = sPassMD5;
                    cmd.PasswordSalt = sSalt;

                    if (!String.IsNullOrEmpty(_stStaff.UserPhoneNumber))
                        cmd.PhoneNumber = _stStaff.UserPhoneNumber;

                    if (_stStaff.Roles.Count > 0)
                    {
                        cmd.RolesId = _stStaff.Roles.ToArray();
                    }


                    if (_stStaff.bytePhoto != null && _stStaff.bytePhoto.Length > 0)
                        cmd.Photo = _stStaff.bytePhoto;


                    cmd.FileName = null;
                }
             

                // The reply fields are reset and Id is set to null before sending, so the command
                // carries no id and leftovers from an earlier call cannot be read as this reply.
                sStaffId = "";
                stStaffJson = null;
                _stStaff.Id = null;

                JsonCommandResult ret;
                int iRetCode = Global.Commander.action(cmd, true, _json_PCCreateStaff_CallBack, out ret);

                // On -20211, once the user confirms, the command is resent with CallsignForce
                // true. A No answer keeps the code, which leads to the exception below.
                if (iRetCode == -20211 && DialogResult.Yes == MessageBox.Show(LocalizationStrings.CommonStrings.UPDATE_STAFF_STRING_6, LocalizationStrings.CommonStrings.ADD_DRIVER, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                {
                    cmd.CallsignForce = true;
                    iRetCode = Global.Commander.action(cmd, true, _json_PCCreateStaff_CallBack, out ret);
                }

                // Id is set from the reply before the code is checked; on failure the catch below
                // resets it to empty.
                _stStaff.Id = sStaffId;

                if (iRetCode != 0)
                {
                    throw new InternalException(-iRetCode, ret);
                }

                // Only a returned record whose Id matches the reply id gets its roles loaded and
                // is added; otherwise the table is left as it was.
                if (stStaffJson != null && stStaffJson.Id == sStaffId)
                {
                    RefreshUserRole(stStaffJson);
                    Add(stStaffJson);
                }
            }
            catch (InternalException ex)
            {
                Debug(5, "Create :" + ex.Message);
                _stStaff.Id = "";
                // Server codes above 20000 get a last-action entry built with get_OracleErrorText;
                // the exception is rethrown in every case.
                if (ex.Number > 20000)
                    Global.Logger.SetLastAction(EnumLogType.Info, LocalizationStrings.CommonStrings.STAFF_ONE + " " + LocalizationStrings.CommonStrings.NOT_ADDED_HE + " (" + _stStaff.prpFullName + "): " + Global.get_OracleErrorText(ex));                                
                throw;
            }
            catch (Exception ex)
            {
                Debug(5, "Create :" + ex.Message);
                throw;
            }
        }
       
        /// <summary>
        /// Fire-and-forget: as an async void method it cannot be awaited by the caller, and every
        /// exception, including one thrown inside the background task, is caught and logged here.
        /// The load runs on a pool task under a lock on the cached record, so two loads for the
        /// same staff member run one after the other.
        /// </summary>
        public async void LoadPhotoAsync(Staff staff)
        {
            try
            {
                if (staff != null && !String.IsNullOrEmpty(staff.Id))
                {
                    // originalStaff is looked up on the calling thread, and the lock inside the
                    // task is taken on that cached object.
                    var originalStaff = Find(staff.Id);
                    await Task.Factory.StartNew(() =>
                    {
                        lock (originalStaff) { 
                            LoadPhoto(staff);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                Global.Logger.MessageError(@"Не удалось загрузить фотографию сотрудника");
                Global.Logger.MessageException(EnumLogType.Error, ex);
            }
        }

        public void LoadPhoto(Staff _stStaff)
        {
            // Copies the cached record's photo into _stStaff, asking the server first when the
            // cached record has no bytes and has never been loaded. Nothing happens for a null
            // record, an empty id, an id not in the table or a record whose ExistPhoto is false.
            if (_stStaff == null || String.IsNullOrEmpty(_stStaff.Id))
                return;

            var staffTable = Find(_stStaff.Id);
            if (staffTable == null || !staffTable.ExistPhoto)
                return;

            
            if (staffTable.bytePhoto == null && !staffTable.bPhotoLoaded)
            {                
                var cmd = new PCGetStaffPhoto { StaffId = _stStaff.Id };
                JsonCommandResult ret;
                // No callback is passed and the return code is ignored. The bytes are read back
                // from staffTable.bytePhoto right after the call, so a photo appears only if that
                // field has been filled by then.
                Global.Commander.action(cmd, true, out ret);
                _stStaff.bytePhoto = staffTable.bytePhoto;                
            }
            else
                _stStaff.bytePhoto = staffTable.bytePhoto;

            // The cached record keeps its own clone of the bytes, ExistPhoto on both records is
            // set from whether bytes are present, and both are marked as loaded, so later calls
            // and Add reuse the bytes instead of asking the server again.
            staffTable.bytePhoto = (_stStaff.bytePhoto == null) ? null : (byte[]) _stStaff.bytePhoto.Clone();
            staffTable.ExistPhoto = (staffTable.bytePhoto != null && staffTable.bytePhoto.Length > 0);
            _stStaff.ExistPhoto = (staffTable.bytePhoto != null && staffTable.bytePhoto.Length > 0);
            staffTable.bPhotoLoaded = true;
            _stStaff.bPhotoLoaded = true;            
        }

        /// <summary>
        /// Asks the server to dismiss the staff member and, depending on the returned code, lets
        /// the user confirm a forced retry. Server errors end in a message box and a log entry and
        /// return early, while codes below 20000 are rethrown. The dismissal fields of _stStaff are
        /// set only after a send succeeds. _sDismissInfo must not be null, since its Length is read
        /// directly.
        /// </summary>
        public static void Dismiss(Staff _stStaff, DateTime _dtDismissDate, string _sStaffDismissType, string _sDismissInfo, bool _bWithCar = false)
        {            
            var cmd = new PCDismissStaff
                          {
                              StaffId = _stStaff.Id,
                              DismissDate = _dtDismissDate,
                              StaffDismissTypeId = _sStaffDismissType,
                              DismissWithCar = _bWithCar
                          };

            if (_sDismissInfo.Length != 0) 
                cmd.DismissInfo = _sDismissInfo;            
            
            // Выполнение команды
            try
            {
                // First attempt: no force, with the dismissal date checked. A nonzero code is
                // negated into InternalException, so -20163 arrives below as Number 20163.
                cmd.Force = 0;
                cmd.CheckDismissDate = true;                
                JsonCommandResult ret;
                int iRetCode = Global.Commander.action(cmd, true, out ret);
                if (iRetCode != 0)
                {
                    throw new InternalException(-iRetCode, ret);
                }
            }
            catch (InternalException ex)
            {                
                try
                {
                    // Codes 20163 and 20231 each get their own confirmation. Yes resends with
                    // Force 1 and the date check still on; a failure of that resend goes to the
                    // outer catch below.
                    if ((ex.Number == 20163 && DialogResult.Yes == MessageBox.Show(LocalizationStrings.CommonStrings.UPDATE_STAFF_STRING_7 + "\n" + LocalizationStrings.CommonStrings.UPDATE_STAFF_STRING_8, LocalizationStrings.CommonStrings.DISMISS_DRIVER, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                        || (ex.Number == 20231 && DialogResult.Yes == MessageBox.Show(LocalizationStrings.CommonStrings.STAFF_ONE + " " + LocalizationStrings.CommonStrings.UPDATE_STAFF_STRING_9 + "\n" + LocalizationStrings.CommonStrings.UPDATE_STAFF_STRING_10, LocalizationStrings.CommonStrings.DISMISS_STAFF, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)))
                    {
                        cmd.Force = 1;
                        cmd.CheckDismissDate = true;
                        JsonCommandResult ret;
                        int iRetCode = Global.Commander.action(cmd, true, out ret);
                        if (iRetCode != 0)
                        {
                            throw new InternalException(-iRetCode, ret);
                        }
                    }
                    else if (ex.Number == 20360 && DialogResult.Yes == MessageBox.Show(LocalizationStrings.CommonStrings.UPDATE_STAFF_STRING_14 + "\n" + LocalizationStrings.CommonStrings.UPDATE_STAFF_STRING_12, LocalizationStrings.CommonStrings.DISMISS_STAFF, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                    {
                        try
                        {
                            // After the user confirms for 20360, the command is resent with Force
                            // 1 and the date check off. If that fails with 20163 or 20231 and the
                            // user confirms again, the same command is sent once more; on failure,
                            // 20234 is shown under the driver title, other server codes under the
                            // staff title, and codes below 20000 are rethrown.
                            cmd.Force = 1;
                            cmd.CheckDismissDate = false;
                            JsonCommandResult ret;
                            int iRetCode = Global.Commander.action(cmd, true, out ret);
                            if (iRetCode != 0)
                            {
                                throw new InternalException(-iRetCode, ret);
                            }
                        }
                        catch (InternalException ex1)
                        {
                            if (ex1.Number < 20000)
                                throw;

                            if ((ex1.Number == 20163 && DialogResult.Yes == MessageBox.Show(LocalizationStrings.CommonStrings.UPDATE_STAFF_STRING_7 + "\n" + LocalizationStrings.CommonStrings.UPDATE_STAFF_STRING_8, LocalizationStrings.CommonStrings.DISMISS_DRIVER, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                                || (ex1.Number == 20231 && DialogResult.Yes == MessageBox.Show(LocalizationStrings.CommonStrings.STAFF_ONE + " " + LocalizationStrings.CommonStrings.UPDATE_STAFF_STRING_9 + "\n" + LocalizationStrings.CommonStrings.UPDATE_STAFF_STRING_10, LocalizationStrings.CommonStrings.DISMISS_STAFF, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)))
                            {
                                try
                                {
                                    cmd.Force = 1;
                                    cmd.CheckDismissDate = false;
                                    JsonCommandResult ret;
                                    int iRetCode = Global.Commander.action(cmd, true, out ret);
                                    if (iRetCode != 0)
                                    {
                                        throw new InternalException(-iRetCode, ret);
                                    }
                                }
                                catch (InternalException ex2)
                                {
                                    if (ex2.Number == 20234)
                                    {
                                        MessageBox.Show(Global.get_OracleErrorText(ex2), LocalizationStrings.CommonStrings.DISMISS_DRIVER, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        Global.Logger.SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.STAFF_ONE + " " + LocalizationStrings.CommonStrings.NOT_DISMISSED + " (" + _stStaff.prpFullName + "): " + Global.get_OracleErrorText(ex2));
                                        return;
                                    }

                                    if (ex2.Number < 20000)
                                        throw;

                                    MessageBox.Show(Global.get_OracleErrorText(ex2), LocalizationStrings.CommonStrings.DISMISS_STAFF, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    Global.Logger.SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.STAFF_ONE + " " + LocalizationStrings.CommonStrings.NOT_DISMISSED + " (" + _stStaff.prpFullName + "): " + Global.get_OracleErrorText(ex2));
                                    return;
                                }
                            }
                            else throw;
                        }
                    }
                    else
                    {
                        // Any other server code, or a No answer, shows the error text and logs
                        // that the staff member was not dismissed, leaving _stStaff unchanged.
                        MessageBox.Show(Global.get_OracleErrorText(ex), LocalizationStrings.CommonStrings.DISMISS_STAFF, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Global.Logger.SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.STAFF_ONE + " " + LocalizationStrings.CommonStrings.NOT_DISMISSED + " (" + _stStaff.prpFullName + "): " + Global.get_OracleErrorText(ex));
                        return;
                    }
                }
                catch (InternalException ex1)
                {
                    // Failures of the first forced resend end here: 20234 is shown under the
                    // driver title, codes below 20000 are rethrown, and all others are shown under
                    // the staff title.
                    if (ex1.Number == 20234)
                    {
                        MessageBox.Show(Global.get_OracleErrorText(ex1), LocalizationStrings.CommonStrings.DISMISS_DRIVER, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Global.Logger.SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.STAFF_ONE + " " + LocalizationStrings.CommonStrings.NOT_DISMISSED + " (" + _stStaff.prpFullName + "): " + Global.get_OracleErrorText(ex1));
                        return;
                    }
                    else
                    {
                        if (ex1.Number < 20000)
                            throw;

                        MessageBox.Show(Global.get_OracleErrorText(ex1), LocalizationStrings.CommonStrings.DISMISS_STAFF, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Global.Logger.SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.STAFF_ONE + " " + LocalizationStrings.CommonStrings.NOT_DISMISSED + " (" + _stStaff.prpFullName + "): " + Global.get_OracleErrorText(ex1));
                        return;
                    }
                }
            }
            // Reached only when one of the sends succeeded; the dismissal date, type and info are
            // then copied onto the passed record.
            Global.Logger.SetLastAction(EnumLogType.Info, LocalizationStrings.CommonStrings.STAFF_ONE + " " + LocalizationStrings.CommonStrings.DISMISSED_ONE + " (" + _stStaff.prpFullName + ")");

            _stStaff.DismissDate = _dtDismissDate;
            _stStaff.DismissType = _sStaffDismissType;
            _stStaff.DismissInfo = _sDismissInfo; 


        }

        /// <summary>
        /// Takes a dismissed staff member back, optionally into a new office and callsign, and on
        /// success copies the date, office and callsign onto the passed record. Empty office or
        /// callsign strings are left out of the command but still copied onto the record, and
        /// neither argument may be null.
        /// </summary>
        public static void Accept(Staff _stStaff, DateTime _dtAcceptDate, string _sOfficeId, string _sCallsignName)
        {            
            var cmd = new PCAcceptFiredStaff
                              {
                                  StaffId = _stStaff.Id,
                                  AcceptDate = _dtAcceptDate,
                              };

            if (_sOfficeId.Length != 0) 
                cmd.OfficeId = _sOfficeId;
            if (_sCallsignName.Length != 0) 
                cmd.CallsignName = _sCallsignName;

            try
            {
                // The first attempt checks the acceptance date; after success the calling thread
                // pauses 500 ms before returning.
                cmd.CheckAcceptDate = true;
                JsonCommandResult ret;
                int iRetCode = Global.Commander.action(cmd, true, out ret);
                if (iRetCode != 0)
                    throw new InternalException(-iRetCode, ret);
                
                Global.Logger.SetLastAction(EnumLogType.Info, LocalizationStrings.CommonStrings.STAFF_ONE + " " + LocalizationStrings.CommonStrings.ACCEPTED + " (" + _stStaff.prpFullName + ")");
                _stStaff.AcceptDate = _dtAcceptDate;
                _stStaff.OfficeId = _sOfficeId;
                _stStaff.CallsignName = _sCallsignName;
                
                Thread.Sleep(500);                 
            }
            catch (InternalException ex)
            {
                // Only code 20360 offers a retry: once the user confirms, the command is resent
                // with the date check off. Every other error, a No answer or a failed retry is
                // thrown to the caller.
                if (ex.Number == 20360 && (DialogResult.Yes == MessageBox.Show(LocalizationStrings.CommonStrings.UPDATE_STAFF_STRING_1 + 
                        "\n" + LocalizationStrings.CommonStrings.UPDATE_STAFF_STRING_13, LocalizationStrings.CommonStrings.UPDATE_STAFF, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)))
                {
                    cmd.CheckAcceptDate = false;
                    JsonCommandResult ret;
                    int iRetCode = Global.Commander.action(cmd, true, out ret);
                    if (iRetCode != 0)
                        throw new InternalException(-iRetCode, ret);

                    Global.Logger.SetLastAction(EnumLogType.Info, LocalizationStrings.CommonStrings.STAFF_ONE + " " + LocalizationStrings.CommonStrings.ACCEPTED + " (" + _stStaff.prpFullName + ")");
                    _stStaff.AcceptDate = _dtAcceptDate;
                    _stStaff.OfficeId = _sOfficeId;
                    _stStaff.CallsignName = _sCallsignName;
                    Thread.Sleep(500);
                }
                else throw;                
            }
        }

        /// <summary>
        /// Sends PCLockDriverPdaProfile for the driver. Type and description go into the command
        /// only when non-empty, and neither may be null. A nonzero code is thrown as
        /// InternalException with the code negated.
        /// </summary>
        internal static void LockDriverDeviceProfile(string _sStaffId,                                          
                                          string _sLockDeviceProfileType,
                                          string _sLockDeviceProfileDescription)
        {
            var cmd = new PCLockDriverPdaProfile { DriverId = _sStaffId };

            if (_sLockDeviceProfileType.Length != 0) 
                cmd.PDALockTypeId = _sLockDeviceProfileType;
            if (_sLockDeviceProfileDescription.Length != 0) 
                cmd.LockDescription = _sLockDeviceProfileDescription;
                        
            JsonCommandResult ret;
            int iRetCode = Global.Commander.action(cmd, true, out ret);
            
            if (iRetCode != 0)
                throw new InternalException(-iRetCode, ret);                            
        }
                                
        private void _json_PCBeginDriverShift_CallBack(Object _obj)
        {            
            // Takes the last string in the reply as the new shift id.
            if (!(_obj is List<Object>))
                return;

            List<Object> stData = (List<Object>)_obj;
            foreach (var obj in stData)
            {
                if (obj is string)
                {
                    sDriverShiftId = (string)obj;
                }
            }
        }

        /// <summary>
        /// Starts a shift for the driver on the car, setting Force when _bForce is true, and
        /// returns the shift id from the reply, or empty when the reply had none. Both success and
        /// failure are written to the last-action log with the driver's callsign read through Find,
        /// so the driver must be in the table. Failures are rethrown once the message is logged.
        /// </summary>
        public string BeginDriverShift(string _sDriverId, string _sCarId, bool _bForce)
        {
            sDriverShiftId = "";
            try
            {
                var cmd = new PCBeginDriverShift
                              {
                                  DriverId = _sDriverId,
                                  CarId = _sCarId,                                  
                              };
                // Force is set only when requested; otherwise it keeps the command's default.
                if (_bForce) 
                    cmd.Force = true;
                
                JsonCommandResult ret;
                int iRetCode = Global.Commander.action(cmd, true, _json_PCBeginDriverShift_CallBack, out ret);
                if (iRetCode != 0)
                    throw new InternalException(-iRetCode, ret);

                // Логгируем
                Car car = ListCar.Get().Find(_sCarId);
                // A car missing from ListCar is logged with an empty plate.
                Global.Logger.SetLastAction(EnumLogType.Info, LocalizationStrings.CommonStrings.DRIVER_CALLSIGN + " - " + Find(_sDriverId).prpCallsignName + " " + LocalizationStrings.CommonStrings.DRIVER_SHIFT_BEGIN_COMPLETE + " (" + LocalizationStrings.CommonStrings.CAR.ToLower() + " " + ((car==null) ? "" : car.RegnumFrendly ) + ")");
            }
            catch (InternalException _ex)
            {
                // Логгируем ошибки
                string sError = LocalizationStrings.CommonStrings.DRIVER_CALLSIGN + " - " + Find(_sDriverId).prpCallsignName + ": " + LocalizationStrings.CommonStrings.DRIVER_SHIFT_BEGIN_ERROR + ". ";
                // Most codes just append get_OracleErrorText; codes 20172 and 20227 add extra
                // detail to the message.
                switch (_ex.Number)
                {
                    case 20001:
                        sError += Global.get_OracleErrorText(_ex);                        
                        break;

                    case 20007:
                        sError += Global.get_OracleErrorText(_ex);
                        break;

                    case 20136:
                        sError += Global.get_OracleErrorText(_ex);
                        break;
                    case 20137:
                        sError += Global.get_OracleErrorText(_ex);
                        break;
                    case 20138:
                        sError += Global.get_OracleErrorText(_ex);
                        break;
                    case 20172:
                        sError += Global.get_OracleErrorText(_ex);

                        // For 20172 the driver's current locks are reloaded and listed, joined by
                        // "; ", leaving out locks of type "6" and locks dated after
                        // Clock.DBDateTimeLast.
                        string sLock = "";
                        RefreshStaffDriverLock(_sDriverId, true);
                        var staff = Find(_sDriverId);
                        
                        if (staff != null)
                        {
                            foreach (var driverLock in staff.listDriverLock)
                            {
                                if (driverLock.DriverLockTypeId == "6")                                                                                                     
                                    continue;
                                
                                if (driverLock.LockDate > Clock.DBDateTimeLast)
                                {
                                    continue;                                    
                                }

                                sLock += (sLock.Length == 0 ? "" : "; ") + driverLock.prpLockDescriptionFull;                                                                                        
                            }
                        }

                        sError += " (" + sLock + ")";
                        break;

                    case 20219:                        
                        sError += Global.get_OracleErrorText(_ex);
                        break;

                    case 20227:
                        // For 20227 the shift already on this car is looked up, and that driver's
                        // callsign and car are appended when the driver is in the table.
                        DriverShift stDriverShift = ListDriverShift.get_DriverShiftInfoByCarId(_sCarId);
                        Staff stStaff = null;
            
                        if (stDriverShift != null)
                        {
                            stStaff = Find(stDriverShift.DriverId);
                        }
                        
                        sError += Global.get_OracleErrorText(_ex) + ((stStaff == null) ? "" : "\n(" + LocalizationStrings.CommonStrings.DRIVER_CALLSIGN.ToLower() + " " + stStaff.prpCallsignName + ", " + LocalizationStrings.CommonStrings.CAR.ToLower() + " " + stDriverShift.prpCarFull + ")");
                        break;
						
                    default: 
                        sError += Global.get_OracleErrorText(_ex);
                        break;
                }
                
                Global.Logger.SetLastAction(EnumLogType.Error, sError);                
                throw;
            }

            return sDriverShiftId;
        }
                
        /// <summary>
        /// Sends PCUnlockDriver, with a specific lock id only when one is given; it must not be
        /// null. Codes below -20000 are logged and the method returns, while other nonzero codes
        /// are thrown as an Exception with their text, so -20100 is only logged but -5 or -20000
        /// itself is thrown. Both log paths read the driver's callsign through Find, so the driver
        /// must be in the table.
        /// </summary>
        public void UnlockDriver(string _sDriverId, string _sDriverLockId)
        {            
            var cmd = new PCUnlockDriver {DriverId = _sDriverId};

            if (_sDriverLockId.Length != 0) 
                cmd.DriverLockId = _sDriverLockId;
                        
            JsonCommandResult ret;
            int iRetCode = Global.Commander.action(cmd, true, out ret);
            if (iRetCode != 0)
            {
                if (iRetCode < -20000)
                    Global.Logger.SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.DRIVER_CALLSIGN + " - " + Find(_sDriverId).prpCallsignName + ": " + LocalizationStrings.CommonStrings.DRIVER_NOT_UNLOCKED + " (" + Global.get_OracleErrorText(-iRetCode, LocalizationStrings.CommonStrings.DRIVER_UNLOCK_ERROR) + ")");
                else
                    throw new Exception(Global.get_OracleErrorText(-iRetCode, LocalizationStrings.CommonStrings.DRIVER_UNLOCK_ERROR));

                return;
            }            
            
            Global.Logger.SetLastAction(EnumLogType.Info, LocalizationStrings.CommonStrings.DRIVER_CALLSIGN + " - " + Find(_sDriverId).prpCallsignName + ": " + LocalizationStrings.CommonStrings.DRIVER_UNLOCKED_ONE);            
        }

        public bool IsEmptyCallSignName(string officeId, string callSignName)
        {
            // True when no staff member, dismissed or not, holds the callsign in the office,
            // judged only from the static index. An empty office or callsign counts as free, and
            // an exception is logged and also answered with true.
            if (string.IsNullOrEmpty(officeId) || string.IsNullOrEmpty(callSignName))
                return true;

            try
            {
                String staffId = "";
                // The dismissed key is tried first, then the active one: office "10" and callsign
                // "25" look up "10:25:1" and then "10:25:0".
                ListOfficeCallsign.TryGetValue(officeId + ":" + callSignName + ":1", out staffId);
                if (!String.IsNullOrEmpty(staffId))
                    return false;

                ListOfficeCallsign.TryGetValue(officeId + ":" + callSignName + ":0", out staffId);
                return String.IsNullOrEmpty(staffId);
            }
            catch (Exception ex)
            {
                Global.Logger.MessageError(@"<ListStaff::IsEmptyCallSignName> " + ex.Message);
                Global.Logger.MessageDebug(ex.StackTrace);
            }
            return true;
        }

        /// <summary>
        /// Checks one property of the record and returns true when it is valid; properties without
        /// a rule, and values not listed, pass. Most rules accept empty values and only check form
        /// or consistency when a value is present. Dates are compared with Clock.DBDateTimeLast,
        /// not with the local clock.
        /// </summary>
        public bool IsCorrectProperty(Staff _stStaff, EnumStaffProperties _etStaffProp)
        {
            bool bRet = true;
// Shared by the cases below: the tax number and callsign checks use longValue, and the Email check
// uses pos and posDot.
long longValue;
int pos, posDot;
            switch (_etStaffProp)
            {       
                #region Common-свойства

                case EnumStaffProperties.common_FirstName:                    
                    // First and last names are required and limited to 25 characters; the middle
                    // name may be null but not longer than 25.
                    bRet = !String.IsNullOrEmpty(_stStaff.FirstName) && _stStaff.FirstName.Length <= 25;                    
                    break;

                case EnumStaffProperties.common_LastName:                    
                    bRet = !String.IsNullOrEmpty(_stStaff.LastName) && _stStaff.LastName.Length <= 25;
                    break;

                case EnumStaffProperties.common_MiddleName:                    
                    bRet = (_stStaff.MiddleName == null) || (_stStaff.MiddleName.Length <= 25);
                    break;

                // почта не должна содержать больше одного '@', длина лжна быть от 6 символо - 1 (@) - 1(.)  
                case EnumStaffProperties.common_Email:
                    if (!string.IsNullOrEmpty(_stStaff.Email))
                     {
                        pos = _stStaff.Email.LastIndexOf('@');
                        if (pos == -1)
                        {
                            bRet = false;
                            break;
                        }
                        if (pos != _stStaff.Email.IndexOf('@'))
                        {
                            bRet = false;
                            break;
                        }
                        if (!( (_stStaff.Email.Length < 255) && (_stStaff.Email.Substring(0, pos).Length >= 1) ) || (_stStaff.Email.Substring(pos + 1).Length < 1)) 
                        {
                            bRet = false;
                            break;
                        }
                        posDot = _stStaff.Email.Substring(pos).IndexOf('.');
                        if ((posDot == -1) || (_stStaff.Email.Substring(pos).Substring(0, posDot).Length < 1) || (_stStaff.Email.Substring(pos).Substring(posDot + 1).Length<1))
                        {
                            bRet = false;
                            break;
                        }
                        bRet = true;
                    }
                    break;                    

                // City fields have no rule and always pass.
                case EnumStaffProperties.common_AddrReg_City:
                case EnumStaffProperties.common_AddrReg_City_select:
                case EnumStaffProperties.common_AddrFact_City:
                case EnumStaffProperties.common_AddrFact_City_select:                    

                    break;

                case EnumStaffProperties.common_AddrReg_Street:
                    // A registration street needs a registration city; an empty street always
                    // passes.
                    bRet = (String.IsNullOrEmpty(_stStaff.AddrRegStreet) || !(String.IsNullOrEmpty(_stStaff.AddrRegCity)));
                    break;

                case EnumStaffProperties.common_AddrReg_House:
                case EnumStaffProperties.common_AddrReg_Building:
                case EnumStaffProperties.common_AddrReg_BuildingTitleType:
                    // Registration house, building and title type share one rule. All three empty
                    // passes; otherwise a house needs a street, a building needs a house, and a
                    // building also needs a title type other than None. House "5" without a street
                    // fails, and so does building "2" with house "5" and title type None.
                    if (String.IsNullOrEmpty(_stStaff.AddrRegHouse) && String.IsNullOrEmpty(_stStaff.AddrRegStreet) && String.IsNullOrEmpty(_stStaff.AddrRegBuilding))
                    {
                        bRet = true;
                    }
                    else
                    {
                        bRet = (String.IsNullOrEmpty(_stStaff.AddrRegHouse) || !(String.IsNullOrEmpty(_stStaff.AddrRegStreet)))
                           && (String.IsNullOrEmpty(_stStaff.AddrRegBuilding) || !(String.IsNullOrEmpty(_stStaff.AddrRegHouse)));

                        if (!String.IsNullOrEmpty(_stStaff.AddrRegBuilding))
                        {
                            bRet = bRet && (_stStaff.AddrRegBuildingTitleType_() != EnumAddressBuildingTitleType.None);
                        }
                    }
                    break;

                case EnumStaffProperties.common_AddrReg_Flat:
                    // A registration flat needs a registration house.
                    bRet = String.IsNullOrEmpty(_stStaff.AddrRegFlat) || !String.IsNullOrEmpty(_stStaff.AddrRegHouse);
                    break;

                case EnumStaffProperties.common_AddrFact_Street:
                    // The actual address follows the same street, house, building and flat rules
                    // as the registration address.
                    bRet = (String.IsNullOrEmpty(_stStaff.AddrFactStreet) || !(String.IsNullOrEmpty(_stStaff.AddrFactCity)));
                    break;

                case EnumStaffProperties.common_AddrFact_House:
                case EnumStaffProperties.common_AddrFact_Building:
                case EnumStaffProperties.common_AddrFact_BuildingTitleType:
                    if (String.IsNullOrEmpty(_stStaff.AddrFactHouse) && String.IsNullOrEmpty(_stStaff.AddrFactStreet) && String.IsNullOrEmpty(_stStaff.AddrFactBuilding))
                    {
                        bRet = true;
                    }
                    else
                    {
                        bRet = (String.IsNullOrEmpty(_stStaff.AddrFactHouse) || !(String.IsNullOrEmpty(_stStaff.AddrFactStreet)))
                               && (String.IsNullOrEmpty(_stStaff.AddrFactBuilding) || !(String.IsNullOrEmpty(_stStaff.AddrFactHouse)));

                        if (!String.IsNullOrEmpty(_stStaff.AddrFactBuilding))
                        {
                            bRet = bRet && (_stStaff.AddrFactBuildingTitleType_() != EnumAddressBuildingTitleType.None);
                        }
                    }                    
                    break;

                case EnumStaffProperties.common_AddrFact_Flat:
                    bRet = String.IsNullOrEmpty(_stStaff.AddrFactFlat) || !String.IsNullOrEmpty(_stStaff.AddrFactHouse);
                    break;

                case EnumStaffProperties.common_PassportSer:
                    break;

                case EnumStaffProperties.common_PassportNum:
                    break;

                case EnumStaffProperties.common_Passport_Issued:
                    break;

                case EnumStaffProperties.common_Passport_DateIssued:
                    // When both dates are known, the issue date must be at least 14 years after
                    // the birth date, and it must never be after Clock.DBDateTimeLast. For someone
                    // born on day d, a passport issued one day before d plus 14 years fails.
                    if (_stStaff.BirthDate != null && _stStaff.DocDate != null)
                    {
                        if (_stStaff.DocDate.Value.Subtract(_stStaff.BirthDate.Value.AddYears(14)) < TimeSpan.Zero)
                        {
                            bRet = false;
                            break;
                        }
                    }                    
                    bRet = (_stStaff.DocDate == null || _stStaff.DocDate.Value <= Clock.DBDateTimeLast);
                    break;

                case EnumStaffProperties.common_Passport_DivCode:
                    break;

                case EnumStaffProperties.common_BirthDate:
                    // The birth date is required and must be at least 16 years before today's date
                    // by Clock.DBDateTimeLast, so someone turning 16 today passes.
                    bRet = _stStaff.BirthDate != null && (Clock.DBDateTimeLast.Date.Subtract(_stStaff.BirthDate.Value.AddYears(16)) >= TimeSpan.Zero);
                    break;

                case EnumStaffProperties.common_BirthPlace:
                    break;

                case EnumStaffProperties.common_PensionInsurance:
                    break;

                case EnumStaffProperties.common_TaxNum:
                    // The tax number passes when it is null, blank after trimming, or 10, 12 or 14
                    // characters long. The 10- and 12-character forms must also pass a check-digit
                    // test below, and any other length fails.
                    bRet = (_stStaff.TaxNum == null || _stStaff.TaxNum.Trim().Length == 0 || _stStaff.TaxNum.Trim().Length == 10 || _stStaff.TaxNum.Trim().Length == 12)
                           || _stStaff.TaxNum.Trim().Length == 14;
                  
                    // проверка контрольной суммы ИНН юридического лица
                    if ((_stStaff.TaxNum != null) && (_stStaff.TaxNum.Trim().Length == 10))
                    {
                        // 10-digit check: the first nine digits are weighted 2, 4, 10, 3, 5, 9, 4,
                        // 6, 8, the sum is taken modulo 11, a remainder of 10 becomes 0, and the
                        // result must equal the tenth digit. Digits 1 to 9 give
                        // 2+8+30+12+25+54+28+48+72 = 279, and 279 mod 11 = 4, so "1234567894"
                        // passes.
                        string taxnum = _stStaff.TaxNum.Trim();
                        if (!long.TryParse(_stStaff.TaxNum.Trim(), out longValue))
                            bRet = false;
                        else
                        {
                            longValue = 0;
                            long i;
                            for (int c = 0; c < 9; c++)
                            {
                                if (long.TryParse(taxnum.Substring(c, 1), out i))
                                {
                                    switch (c)
                                    {
                                        case 0: longValue = longValue + i * 2; break;
                                        case 1: longValue = longValue + i * 4; break;
                                        case 2: longValue = longValue + i * 10; break;
                                        case 3: longValue = longValue + i * 3; break;
                                        case 4: longValue = longValue + i * 5; break;
                                        case 5: longValue = longValue + i * 9; break;
                                        case 6: longValue = longValue + i * 4; break;
                                        case 7: longValue = longValue + i * 6; break;
                                        case 8: longValue = longValue + i * 8; break;
                                    }
                                }
                                else
                                    break;
                            }

                            // Math.DivRem's quotient is thrown away and only the remainder is kept
                            // in longValue; the second DivRem turns a remainder of 10 into 0.
                            Math.DivRem(longValue, Convert.ToInt64(11), out longValue);
                                
                            if (longValue > 9) 
                                Math.DivRem(longValue, Convert.ToInt64(10), out longValue);

                            bRet = long.TryParse(taxnum.Substring(9, 1), out i) && (i == longValue);
                        }     
                    }
                    // проверка контрольной суммы ИНН
                    if ((_stStaff.TaxNum != null) && (_stStaff.TaxNum.Trim().Length == 12))
                    {
                        // 12-digit check: the first ten digits weighted 7, 2, 4, 10, 3, 5, 9, 4,
                        // 6, 8 give the eleventh digit, and only if that matches do the first
                        // eleven digits weighted 3, 7, 2, 4, 10, 3, 5, 9, 4, 6, 8 give the
                        // twelfth, each by the same modulo 11 then modulo 10 reduction.
                        string taxnum = _stStaff.TaxNum.Trim();
                        
                        if (!long.TryParse(_stStaff.TaxNum.Trim(), out longValue))
                            bRet = false;
                        else
                        {
                            longValue = 0;
                            long i;
                            for (int c = 0; c < 10; c++)
                            {
                                 if (long.TryParse(taxnum.Substring(c, 1), out i))
                                 {
                                     switch (c)
                                     {
                                         case 0: longValue = longValue + i * 7; break;
                                         case 1: longValue = longValue + i * 2; break;
                                         case 2: longValue = longValue + i * 4; break;
                                         case 3: longValue = longValue + i * 10; break;
                                         case 4: longValue = longValue + i * 3; break;
                                         case 5: longValue = longValue + i * 5; break;
                                         case 6: longValue = longValue + i * 9; break;
                                         case 7: longValue = longValue + i * 4; break;
                                         case 8: longValue = longValue + i * 6; break;
                                         case 9: longValue = longValue + i * 8; break;
                                     }
                                 }
                                 else
                                    break;
                            }

                             Math.DivRem(longValue, Convert.ToInt64(11), out longValue);
                                
                             if (longValue > 9) 
                                 Math.DivRem(longValue, Convert.ToInt64(10), out longValue);

                             bRet = long.TryParse(taxnum.Substring(10, 1), out i) && (i == longValue);

                             if (bRet)
                             {
                                 longValue = 0;
                                 for (int c = 0; c < 11; c++)
                                 {
                                     if (long.TryParse(taxnum.Substring(c, 1), out i))
                                     {
                                         switch (c)
                                         {
                                             case 0: longValue = longValue + i * 3; break;
                                             case 1: longValue = longValue + i * 7; break;
                                             case 2: longValue = longValue + i * 2; break;
                                             case 3: longValue = longValue + i * 4; break;
                                             case 4: longValue = longValue + i * 10; break;
                                             case 5: longValue = longValue + i * 3; break;
                                             case 6: longValue = longValue + i * 5; break;
                                             case 7: longValue = longValue + i * 9; break;
                                             case 8: longValue = longValue + i * 4; break;
                                             case 9: longValue = longValue + i * 6; break;
                                             case 10: longValue = longValue + i * 8; break;
                                         }
                                     }
                                     else
                                         break;
                                 }

                                 Math.DivRem(longValue, Convert.ToInt64(11), out longValue);

                                 if (longValue > 9)
                                     Math.DivRem(longValue, Convert.ToInt64(10), out longValue);

                                 bRet = long.TryParse(taxnum.Substring(11, 1), out i) && (i == longValue);
                             }
                        }
                    }
                    
                    break;

                case EnumStaffProperties.common_PhoneHome:
                    // The home phone must differ from both mobile numbers unless it is empty. Its
                    // type comes from ListPhoneNumberPattern, with the organization's CityId
                    // passed as the country id (empty without an organization); an empty number,
                    // or one typed Cell or City, passes.
                    if ((_stStaff.PhoneHome == _stStaff.PhoneMobile || _stStaff.PhoneHome == _stStaff.PhoneMobileAlternative) &&
                        !String.IsNullOrEmpty(_stStaff.PhoneHome))
                    {
                        bRet = false;
                    }
                    else
                    {
                        String _sCountryId = "";
                        EnumPhoneType etPhoneType = EnumPhoneType.Unknown;

                        if (_stStaff.Organization != null)
                        {                            
                            _sCountryId = _stStaff.Organization.CityId;
                        }
                        etPhoneType = ListPhoneNumberPattern.get_PhoneType(_stStaff.PhoneHome, _sCountryId, _stStaff.Organization);   
                                          
                        //==========================================================================
                        bRet = (!(!String.IsNullOrEmpty(_stStaff.PhoneHome) && (etPhoneType != EnumPhoneType.Cell))
                                || (etPhoneType == EnumPhoneType.City));                        
                    }
                    break;

                case EnumStaffProperties.common_PhoneMobile:
                    // The mobile phone must differ from the home and alternative numbers unless it
                    // is empty, and a non-empty number must be typed Cell.
                    if ((_stStaff.PhoneHome == _stStaff.PhoneMobile || _stStaff.PhoneMobile == _stStaff.PhoneMobileAlternative) &&
                        !String.IsNullOrEmpty(_stStaff.PhoneMobile))
                    {
                        bRet = false;
                    }
                    else
                    {
                        String _sCountryId = "";
                        EnumPhoneType etPhoneType = EnumPhoneType.Unknown;

                        if (_stStaff.Organization != null)
                        {                            
                            _sCountryId = _stStaff.Organization.CityId;
                        }
                        etPhoneType = ListPhoneNumberPattern.get_PhoneType(_stStaff.PhoneMobile, _sCountryId, _stStaff.Organization);    

                        //==========================================================================
                        bRet = (String.IsNullOrEmpty(_stStaff.PhoneMobile) || (etPhoneType == EnumPhoneType.Cell));
                    }
                    break;

                case EnumStaffProperties.common_PhoneMobileAlternative:
                    // The alternative mobile follows the same rule as the mobile: different from
                    // the other two numbers, and typed Cell when present.
                    if ((_stStaff.PhoneHome == _stStaff.PhoneMobileAlternative || _stStaff.PhoneMobile == _stStaff.PhoneMobileAlternative) &&
                        !String.IsNullOrEmpty(_stStaff.PhoneMobileAlternative))
                    {
                        bRet = false;
                    }
                    else
                    {
                        String _sCountryId = "";
                        EnumPhoneType etPhoneType = EnumPhoneType.Unknown;


                        if (_stStaff.Organization != null)
                        {                            
                            _sCountryId = _stStaff.Organization.CityId;
                        }
                        etPhoneType = ListPhoneNumberPattern.get_PhoneType(_stStaff.PhoneMobileAlternative, _sCountryId, _stStaff.Organization);                    
                        //==========================================================================
                        bRet = (String.IsNullOrEmpty(_stStaff.PhoneMobileAlternative) || (etPhoneType == EnumPhoneType.Cell));
                    }
                    break;

                case EnumStaffProperties.common_Info:
                    break;

                case EnumStaffProperties.common_IsDriver:
                    break;

                case EnumStaffProperties.common_AcceptDate:
                    // The acceptance date is required and, when the birth date is known, must be
                    // at least 16 years after it.
                    bRet = _stStaff.AcceptDate != null && (_stStaff.BirthDate == null || (_stStaff.AcceptDate.Value.Subtract(_stStaff.BirthDate.Value.AddYears(16)) >= TimeSpan.Zero));
                    break;

                case EnumStaffProperties.common_DismissDate:
                    break;

                case EnumStaffProperties.common_DismissType:
                    break;

                case EnumStaffProperties.common_DismissInfo:
                    break;

                #endregion

                #region User-свойства

                case EnumStaffProperties.user_Login:                    
                    // A login is required except for drivers, and the user phone number follows
                    // the same rule.
                    bRet = !String.IsNullOrEmpty(_stStaff.UserName) || _stStaff.IsDriver;
                    break;

                case EnumStaffProperties.user_Password:                    
                    // Without a login the password is not checked; with one it must be non-empty
                    // and equal to the repeat. The "******" mask left by Add is non-empty and
                    // equal in both fields, so an unchanged cached record passes.
                    bRet = String.IsNullOrEmpty(_stStaff.UserName) ||
                                          ((_stStaff.sPassword == _stStaff.sPasswordReply)&& !String.IsNullOrEmpty(_stStaff.sPassword));
                    break;

                case EnumStaffProperties.user_PasswordReply:
                    bRet = String.IsNullOrEmpty(_stStaff.UserName) ||
                                          ((_stStaff.sPassword == _stStaff.sPasswordReply) && !String.IsNullOrEmpty(_stStaff.sPassword));
                    break;

                case EnumStaffProperties.user_Lock:                    
                    break;

                case EnumStaffProperties.user_PhoneNumber:                    
                    bRet = !String.IsNullOrEmpty(_stStaff.UserPhoneNumber) || _stStaff.IsDriver;
                    break;

                case EnumStaffProperties.user_Role:
                    break;

                #endregion

                #region Driver-свойства

                case EnumStaffProperties.driver_Office:                    
                    // Drivers must have an office.
                    bRet = !String.IsNullOrEmpty(_stStaff.OfficeId);                    
                    break;

                case EnumStaffProperties.driver_Callsign:
                    longValue = 0;
                    // The callsign must be non-empty and parse as a long, so "25" passes and "A25"
                    // fails.
                    bRet = (!String.IsNullOrEmpty(_stStaff.CallsignName) && long.TryParse(_stStaff.CallsignName, out longValue));
                    break;

                case EnumStaffProperties.driver_ListCar:
                case EnumStaffProperties.driver_CarId:
                    break;

                case EnumStaffProperties.common_DriverLicenseCategory:
                    break;

                case EnumStaffProperties.common_DriverLicenseSeries:
                    break;

                case EnumStaffProperties.common_DriverLicenseNumber:
                    break;

                case EnumStaffProperties.common_DriverLicenseDateBegin:
                    // When known together with the birth date, the license start must be at least
                    // 16 years after birth; the end must be at least one month after the start;
                    // and the start must not be after Clock.DBDateTimeLast. Missing dates skip the
                    // checks that need them.
                    bRet = (_stStaff.BirthDate == null || _stStaff.LicenseBegin == null || (_stStaff.LicenseBegin.Value.Subtract(_stStaff.BirthDate.Value.AddYears(16)) >= TimeSpan.Zero)) &&
                            (_stStaff.LicenseBegin == null || _stStaff.LicenseEnd == null || (_stStaff.LicenseEnd.Value.Subtract(_stStaff.LicenseBegin.Value.AddMonths(1)) >= TimeSpan.Zero)) &&                            
                            (_stStaff.LicenseBegin == null || _stStaff.LicenseBegin.Value <= Clock.DBDateTimeLast);
                    break;

                case EnumStaffProperties.common_DriverLicenseDateEnd:
                    // The license end must be at least 16 years after birth and at least one month
                    // after the start, whenever those dates are known.
                    bRet = (_stStaff.BirthDate == null || _stStaff.LicenseEnd == null || (_stStaff.LicenseEnd.Value.Subtract(_stStaff.BirthDate.Value.AddYears(16)) >= TimeSpan.Zero)) &&
                            (_stStaff.LicenseBegin == null || _stStaff.LicenseEnd == null || (_stStaff.LicenseEnd.Value.Subtract(_stStaff.LicenseBegin.Value.AddMonths(1)) >= TimeSpan.Zero));
                    break;

                case EnumStaffProperties.common_DriverLicensePlace:
                    break;

                case EnumStaffProperties.medical_certificate_dt:
                    // A medical certificate date must not be in the future, and its year must be
                    // strictly less than MedicalCertificateYear when both are set: a date in year
                    // Y needs Y+1 or later.
                    bRet = (_stStaff.MedicalCertificateDate == null || _stStaff.MedicalCertificateDate.Value <= Clock.DBDateTimeLast);
                    break;

                case EnumStaffProperties.medical_certificate_ser_num:
                    break;

                case EnumStaffProperties.medical_certificate_year:
                    bRet = (_stStaff.MedicalCertificateYear == null || _stStaff.MedicalCertificateDate == null || _stStaff.MedicalCertificateDate.Value.Year < _stStaff.MedicalCertificateYear);
                    break;

                case EnumStaffProperties.common_OGRN:
                    // OGRN passes when it is null, blank, or 13 or 15 characters long; those two
                    // lengths also need a valid check digit, and any other length fails.
                    bRet = (_stStaff.OGRN == null || _stStaff.OGRN.Trim().Length == 0 || _stStaff.OGRN.Trim().Length == 13 || _stStaff.OGRN.Trim().Length == 15);
                    
                    // проверка контрольной суммы ОГРН
                    if ((_stStaff.OGRN != null) && (_stStaff.OGRN.Trim().Length == 13))
                    {
                        // 13 characters: the last digit must equal the first twelve digits, taken
                        // as a number, modulo 11, with a remainder of 10 matched by a last digit
                        // of 0. For "1000000000000" the first twelve digits are 10^11, which
                        // leaves 10 modulo 11, so the final 0 passes.
                        long lOGRN;
                        if (!long.TryParse(_stStaff.OGRN.Trim(), out lOGRN))
                            bRet = false;
                        else
                        {
                            long lCheckDigit;
                            long lWithoutCheckDigit = Math.DivRem(lOGRN, Convert.ToInt64(10), out lCheckDigit);
                            long lRemainder;

                            long lQuotient = Math.DivRem(lWithoutCheckDigit, Convert.ToInt64(11), out lRemainder);

                            bRet = ((lCheckDigit == (lWithoutCheckDigit - lQuotient * 11)) || ((lCheckDigit + 10) == (lWithoutCheckDigit - lQuotient * 11)));
                        }      
                    }
                    // проверка контрольной суммы ОГРНИП
                    if ((_stStaff.OGRN != null) && (_stStaff.OGRN.Trim().Length == 15))
                    {
                        long lOGRN;
                        if (!long.TryParse(_stStaff.OGRN.Trim(), out lOGRN))
                            bRet = false;
                        else
                        {
                            long lCheckDigit;
                            // 15 characters: the same test with modulo 13, where a remainder of
                            // 10, 11 or 12 is matched by a last digit 10 lower, so a remainder of
                            // 12 needs a final 2.
                            long lWithoutCheckDigit = Math.DivRem(lOGRN, Convert.ToInt64(10), out lCheckDigit);
                            long lRemainder;

                            long lQuotient = Math.DivRem(lWithoutCheckDigit, Convert.ToInt64(13), out lRemainder);

                            bRet = ((lCheckDigit == (lWithoutCheckDigit - lQuotient * 13)) || ((lCheckDigit + 10) == (lWithoutCheckDigit - lQuotient * 13)));
                        }
                    }

                    break;

                case EnumStaffProperties.common_OGRNDate:
                    // An OGRN date must not be after today's date by Clock.DBDateTimeLast.
                    bRet = (_stStaff.OGRNDate == null || Clock.DBDateTimeLast.Date.Subtract(_stStaff.OGRNDate.Value) >= TimeSpan.Zero);
                    break;

                case EnumStaffProperties.common_Organization:
                    // An organization is required; below it, gender must be other than None.
                    bRet = !String.IsNullOrEmpty(_stStaff.OrganizationId);
                    break;

                case EnumStaffProperties.gender:
                    bRet = (_stStaff.Gender != EnumStaffGender.None);
                    break;           

                case EnumStaffProperties.pin:

                    int temp;

                    // PIN may be null; when set, it must belong to a driver and be four characters
                    // that int.TryParse accepts, such as "0123".
                    bRet = (_stStaff.PIN == null || (_stStaff.IsDriver && _stStaff.PIN.Length == 4 && int.TryParse(_stStaff.PIN, out temp)));
                    break;

                case EnumStaffProperties.HideYandexOrder:
                    break;

                case EnumStaffProperties.driver_City:
                    // Drivers must have a city.
                    bRet = !String.IsNullOrEmpty(_stStaff.CityId);
                    break;

                #endregion

                default:
                    // Properties without a case, such as driver_IsWithoutCar and driver_HasRadio,
                    // pass.
                    bRet = true;
                    break;
            }
                        
            return bRet;
        }
        /// <summary>
        /// Runs the property checks in a fixed order and stops at the first failure; the
        /// driver-only checks run only for drivers. GetMessageWhyIsNotCorrectProperty runs much the
        /// same checks to list failures for display.
        /// </summary>
        public bool IsCorrectProperty(Staff _stStaff)
        {
            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_FirstName))
                return false;

            if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.common_LastName)))
                return false;

            if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.common_MiddleName)))
                return false;            

            if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.common_AddrReg_City)))
                return false;

            if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.common_AddrReg_Street)))
                return false;

            if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.common_AddrReg_House)))
                return false;

            if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.common_AddrReg_Building)))
                return false;

            if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.common_AddrReg_BuildingTitleType)))
                return false;

            if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.common_AddrReg_Flat)))
                return false;

            if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.common_AddrFact_City)))
                return false;

            if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.common_AddrFact_Street)))
                return false;

            if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.common_AddrFact_House)))
                return false;

            if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.common_AddrFact_Building)))
                return false;

            if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.common_AddrFact_BuildingTitleType)))
                return false;

            if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.common_AddrFact_Flat)))
                return false;

            if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.common_PassportSer)))
                return false;

            if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.common_PassportNum)))
                return false;

            if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.common_Passport_Issued)))
                return false;

            if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.common_Passport_DateIssued)))
                return false;

            if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.common_Passport_DivCode)))
                return false;

            if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.common_BirthDate)))
                return false;

            if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.common_BirthPlace)))
                return false;

            if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.common_PensionInsurance)))
                return false;

            if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.common_TaxNum)))
                return false;

            if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.common_PhoneHome)))
                return false;

            if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.common_PhoneMobile)))
                return false;

            if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.common_PhoneMobileAlternative)))
                return false;

            if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.common_Info)))
                return false;

            if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.common_IsDriver)))
                return false;

            if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.common_AcceptDate)))
                return false;

            if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.common_DismissDate)))
                return false;

            if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.common_DismissType)))
                return false;

            if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.common_DismissInfo)))
                return false;

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_DriverLicenseCategory))
                return false;

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_DriverLicenseSeries))
                return false;

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_DriverLicenseNumber))
                return false;

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_DriverLicenseDateBegin))
                return false;

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_DriverLicenseDateEnd))
                return false;

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_DriverLicensePlace))
                return false;

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.medical_certificate_dt))
                return false;

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.medical_certificate_ser_num))
                return false;

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.medical_certificate_year))
                return false;

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_OGRN))
                return false;

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_OGRNDate))
                return false;

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_Organization))
                return false;

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.gender))
                return false;

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_Email))
                return false;            
            
            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.user_Login))
                return false;

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.user_PhoneNumber))
                return false;

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.user_Role))
                return false;

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.user_Password))
                return false;

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.user_PasswordReply))
                return false;

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.user_Lock))
                return false;

            if (_stStaff.IsDriver)
            {                
                if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.driver_Office)))
                    return false;

                if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.driver_Callsign)))
                    return false;

                if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.driver_IsWithoutCar)))
                    return false;

                if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.driver_CarId)))
                    return false;

                if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.driver_HasRadio)))
                    return false;

                if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.pin)))
                    return false;

                if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.HideYandexOrder)))
                    return false;

                if (!(IsCorrectProperty(_stStaff, EnumStaffProperties.driver_City)))
                    return false;
            }

            return true;
        }

        // Проверка указанного свойства сотрудника на изменение
        public bool IsModifyProperty(Staff _staffOriginal, Staff _stStaff, EnumStaffProperties _etStaffProp)
        {
            // When no original is passed, the cached record with the same Id is used; with none
            // cached, every property counts as changed, which is how a new record is treated.
            // Properties without a case report no change.
            if (_staffOriginal == null)
                _staffOriginal = Find(_stStaff.Id);
            if (_staffOriginal == null)
                return true;

            bool bRet = false;

            switch (_etStaffProp)
            {
                case EnumStaffProperties.driver_AddServices:
                    // Additional services: both null means no change. When only the edit has them,
                    // the original's are first loaded from ListDriverAddServices and stored on the
                    // original, and a still missing original counts as a change; otherwise the
                    // edit is compared with Equals.
                    if (_staffOriginal.DriverAddService == null && _stStaff.DriverAddService == null)
                    {
                        return false;
                    }
                    if (_staffOriginal.DriverAddService == null && _stStaff.DriverAddService != null )
                    {                        
                        _staffOriginal.DriverAddService = ListDriverAddServices.Get().Find(_staffOriginal.Id);
                        if (_staffOriginal.DriverAddService == null)
                            return true;
                    }
                    if (_stStaff.DriverAddService != null)
                        bRet = !_stStaff.DriverAddService.Equals(_staffOriginal.DriverAddService);                    
                    break;

                case EnumStaffProperties.common_FirstName:
                    bRet = (_stStaff.FirstName != _staffOriginal.FirstName);
                    break;

                case EnumStaffProperties.common_LastName:
                    bRet = (_stStaff.LastName != _staffOriginal.LastName);
                    break;

                case EnumStaffProperties.common_MiddleName:
                    bRet = (_stStaff.MiddleName != _staffOriginal.MiddleName);
                    break;

                case EnumStaffProperties.common_Email:
                    bRet = (_stStaff.Email != _staffOriginal.Email);
                    break;

                case EnumStaffProperties.common_AddrReg_City:
                case EnumStaffProperties.common_AddrReg_City_select:
                    bRet = (_stStaff.AddrRegCity != _staffOriginal.AddrRegCity);
                    break;

                case EnumStaffProperties.common_AddrReg_Street:
                    bRet = (_stStaff.AddrRegStreet != _staffOriginal.AddrRegStreet);
                    break;

                case EnumStaffProperties.common_AddrReg_House:
                    bRet = (_stStaff.AddrRegHouse != _staffOriginal.AddrRegHouse);
                    break;

                case EnumStaffProperties.common_AddrReg_Building:
                    bRet = (_stStaff.AddrRegBuilding != _staffOriginal.AddrRegBuilding);
                    break;

                case EnumStaffProperties.common_AddrReg_BuildingTitleType:
                    bRet = !(_stStaff.AddrRegBuildingTitleType_() == _staffOriginal.AddrRegBuildingTitleType_());
                    break;

                case EnumStaffProperties.common_AddrReg_Flat:
                    bRet = (_stStaff.AddrRegFlat != _staffOriginal.AddrRegFlat);
                    break;

                case EnumStaffProperties.common_AddrFact_City:
                case EnumStaffProperties.common_AddrFact_City_select:
                    bRet = (_stStaff.AddrFactCity != _staffOriginal.AddrFactCity);
                    break;

                case EnumStaffProperties.common_AddrFact_Street:
                    bRet = (_stStaff.AddrFactStreet != _staffOriginal.AddrFactStreet);
                    break;

                case EnumStaffProperties.common_AddrFact_House:
                    bRet = (_stStaff.AddrFactHouse != _staffOriginal.AddrFactHouse);
                    break;

                case EnumStaffProperties.common_AddrFact_Building:
                    bRet = (_stStaff.AddrFactBuilding != _staffOriginal.AddrFactBuilding);
                    break;

                case EnumStaffProperties.common_AddrFact_BuildingTitleType:
                    bRet = !(_stStaff.AddrFactBuildingTitleType_() == _staffOriginal.AddrFactBuildingTitleType_());
                    break;

                case EnumStaffProperties.common_AddrFact_Flat:
                    bRet = (_stStaff.AddrFactFlat != _staffOriginal.AddrFactFlat);
                    break;

                case EnumStaffProperties.common_PassportSer:
                    bRet = (_stStaff.PassportSer != _staffOriginal.PassportSer);
                    break;

                case EnumStaffProperties.common_PassportNum:
                    bRet = (_stStaff.PassportNum != _staffOriginal.PassportNum);
                    break;

                case EnumStaffProperties.common_Passport_Issued:
                    bRet = (_stStaff.DocPlace != _staffOriginal.DocPlace);
                    break;

                case EnumStaffProperties.common_Passport_DateIssued:
                    bRet = (_stStaff.DocDate != _staffOriginal.DocDate);
                    break;

                case EnumStaffProperties.common_Passport_DivCode:
                    bRet = (_stStaff.DocPlaceCode != _staffOriginal.DocPlaceCode);
                    break;

                case EnumStaffProperties.common_BirthDate:
                    bRet = (_stStaff.BirthDate != _staffOriginal.BirthDate);
                    break;

                case EnumStaffProperties.common_BirthPlace:
                    bRet = (_stStaff.BirthPlace != _staffOriginal.BirthPlace);
                    break;

                case EnumStaffProperties.common_PensionInsurance:
                    bRet = (_stStaff.PensionInsurance != _staffOriginal.PensionInsurance);
                    break;

                case EnumStaffProperties.common_TaxNum:
                    bRet = (_stStaff.TaxNum != _staffOriginal.TaxNum);
                    break;

                case EnumStaffProperties.common_PhoneHome:
                    bRet = (_stStaff.PhoneHome != _staffOriginal.PhoneHome);
                    break;

                case EnumStaffProperties.common_PhoneMobile:
                    bRet = (_stStaff.PhoneMobile != _staffOriginal.PhoneMobile);
                    break;

                case EnumStaffProperties.common_PhoneMobileAlternative:
                    bRet = (_stStaff.PhoneMobileAlternative != _staffOriginal.PhoneMobileAlternative);
                    break;

                case EnumStaffProperties.common_Info:
                    bRet = (_stStaff.StaffInfo != _staffOriginal.StaffInfo);
                    break;

                case EnumStaffProperties.common_IsDriver:
                    bRet = (_stStaff.IsDriver != _staffOriginal.IsDriver);
                    break;

                case EnumStaffProperties.common_AcceptDate:
                    bRet = (_stStaff.AcceptDate != _staffOriginal.AcceptDate);
                    break;

                case EnumStaffProperties.common_DismissDate:
                    bRet = (_stStaff.DismissDate != _staffOriginal.DismissDate);
                    break;

                case EnumStaffProperties.common_DismissType:
                    bRet = (_stStaff.DismissType != _staffOriginal.DismissType);
                    break;

                case EnumStaffProperties.common_DismissInfo:
                    bRet = (_stStaff.DismissInfo != _staffOriginal.DismissInfo);
                    break;

                case EnumStaffProperties.common_Photo:
                    // Photos differ when only one side has bytes, when the lengths differ, or when
                    // a byte differs at the same position; both null means no change.
                    if (_stStaff.bytePhoto != null || _staffOriginal.bytePhoto != null)
                    {
                        bRet = (_stStaff.bytePhoto != null && _staffOriginal.bytePhoto == null
                            || _stStaff.bytePhoto == null && _staffOriginal.bytePhoto != null
                            || (_stStaff.bytePhoto != null && _staffOriginal.bytePhoto != null && _stStaff.bytePhoto.Length != _staffOriginal.bytePhoto.Length));

                        if (!bRet && _stStaff.bytePhoto != null && _stStaff.bytePhoto.Length > 0
                            && _staffOriginal.bytePhoto != null && _staffOriginal.bytePhoto.Length > 0)
                        {
                            for (var x = 0; x < _stStaff.bytePhoto.Length; x++)
                                if (_stStaff.bytePhoto[x] != _staffOriginal.bytePhoto[x])
                                {
                                    bRet = true;
                                    break;
                                }
                        }
                    }
                    break;

                case EnumStaffProperties.user_Login:
                    // UserName_ and UserPhoneNumber_ are compared rather than the plain fields.
                    bRet = (_stStaff.UserName_ != _staffOriginal.UserName_);
                    break;

                case EnumStaffProperties.user_Password:
                    // The "******" mask on either side is read as null, so a mask against a real
                    // password counts as a change, while mask against mask, or mask against null,
                    // does not.
                    bRet = ((_stStaff.sPassword == "******" ? null : _stStaff.sPassword) !=
                           (_staffOriginal.sPassword == "******" ? null : _staffOriginal.sPassword));
                    break;

                case EnumStaffProperties.user_PasswordReply:
                    bRet = ((_stStaff.sPasswordReply == "******" ? null : _stStaff.sPasswordReply) !=
                            (_staffOriginal.sPasswordReply == "******" ? null : _staffOriginal.sPasswordReply));
                    break;

                case EnumStaffProperties.user_Lock:
                    bRet = (_stStaff.UserLocked != _staffOriginal.UserLocked);
                    break;

                case EnumStaffProperties.user_PhoneNumber:
                    // User phone, callsign, office and organization only count as changed for a
                    // record that already has an Id.
                    bRet = ((_stStaff.UserPhoneNumber_ != _staffOriginal.UserPhoneNumber_) && _stStaff.Id.Length != 0);
                    break;

                case EnumStaffProperties.user_Role:
                    // Roles compare like sets of equal size: same count, and each side containing
                    // the other's entries. So [A, B] and [B, A] are equal, while [A, A] and [A, B]
                    // are not.
                    if (_stStaff.Roles.Count != _staffOriginal.Roles.Count)
                        bRet = true;
                    else
                    {
                        for (int i = 0; i < _stStaff.Roles.Count; i++)
                        {
                            if (!_stStaff.Roles.Contains(_staffOriginal.Roles[i]) || !_staffOriginal.Roles.Contains(_stStaff.Roles[i]))
                            {
                                bRet = true;
                                break;
                            }
                        }
                    }
                    break;

                case EnumStaffProperties.driver_Callsign:
                    bRet = ((_stStaff.CallsignName != _staffOriginal.CallsignName) && _stStaff.Id.Length != 0);                    
                    break;

                case EnumStaffProperties.driver_Office:
                    bRet = ((_stStaff.OfficeId != _staffOriginal.OfficeId) && _stStaff.Id.Length != 0);                    
                    break;

                case EnumStaffProperties.driver_CarId:
                    bRet = _stStaff.sCarId != _staffOriginal.sCarId;
                    break;

                case EnumStaffProperties.driver_IsPDALocked:
                    bRet = (_stStaff.IsPDALocked != _staffOriginal.IsPDALocked);
                    break;

                case EnumStaffProperties.driver_IsLocked:
                    bRet = (_stStaff.IsDriverLocked != _staffOriginal.IsDriverLocked);
                    break;

                case EnumStaffProperties.driver_IsWithoutCar:
                    bRet = (_stStaff.IsWithoutCar != _staffOriginal.IsWithoutCar);
                    break;

                case EnumStaffProperties.common_DriverLicenseCategory:
                    bRet = _stStaff.LicenseCategory != _staffOriginal.LicenseCategory;
                    break;

                case EnumStaffProperties.common_DriverLicenseSeries:
                    bRet = _stStaff.LicenseSer != _staffOriginal.LicenseSer;
                    break;

                case EnumStaffProperties.common_DriverLicenseNumber:
                    bRet = _stStaff.LicenseNum != _staffOriginal.LicenseNum;
                    break;

                case EnumStaffProperties.common_DriverLicenseDateBegin:
                    bRet = _stStaff.LicenseBegin != _staffOriginal.LicenseBegin;
                    break;

                case EnumStaffProperties.common_DriverLicenseDateEnd:
                    bRet = _stStaff.LicenseEnd != _staffOriginal.LicenseEnd;
                    break;

                case EnumStaffProperties.common_DriverLicensePlace:
                    bRet = _stStaff.LicensePlace != _staffOriginal.LicensePlace;
                    break;

                case EnumStaffProperties.driver_ListCar:
                    // The car list uses the same order-free comparison as the roles; with equal
                    // lists, a different default car still counts as a change, with null and empty
                    // treated as equal.
                    if (_stStaff.listCar.Count != _staffOriginal.listCar.Count)
                        bRet = true;
                    else
                    {
                        for (int i = 0; i < _stStaff.listCar.Count; i++)
                        {
                            if (!_stStaff.listCar.Contains(_staffOriginal.listCar[i]) || !_staffOriginal.listCar.Contains(_stStaff.listCar[i]))
                            {
                                bRet = true;
                                break;
                            }
                        }
                    }

                    if (!bRet)
                        bRet = (_stStaff.sCarId ?? "") != (_staffOriginal.sCarId ?? "");                    
                    break;

                case EnumStaffProperties.medical_certificate_dt:
                    bRet = _stStaff.MedicalCertificateDate != _staffOriginal.MedicalCertificateDate;
                    break;

                case EnumStaffProperties.medical_certificate_ser_num:
                    bRet = _stStaff.MedicalCertificateSerNum != _staffOriginal.MedicalCertificateSerNum;
                    break;

                case EnumStaffProperties.medical_certificate_year:
                    bRet = _stStaff.MedicalCertificateYear != _staffOriginal.MedicalCertificateYear;
                    break;

                case EnumStaffProperties.common_OGRN:
                    bRet = _stStaff.OGRN != _staffOriginal.OGRN;
                    break;

                case EnumStaffProperties.common_OGRNDate:
                    bRet = _stStaff.OGRNDate != _staffOriginal.OGRNDate;
                    break;

                case EnumStaffProperties.driver_HasRadio:
                    bRet = _stStaff.HasRadio != _staffOriginal.HasRadio;
                    break;

                case EnumStaffProperties.common_Organization:
                    bRet = ((_stStaff.OrganizationId != _staffOriginal.OrganizationId) && _stStaff.Id.Length != 0);
                    break;

                case EnumStaffProperties.gender:
                    bRet = (_stStaff.Gender != _staffOriginal.Gender);
                    break;              

                case EnumStaffProperties.pin:
                    bRet = (_stStaff.PIN != _staffOriginal.PIN);
                    break;

                case EnumStaffProperties.HideYandexOrder:
                    bRet = (_stStaff.HideYandexOrder != _staffOriginal.HideYandexOrder);
                    break;

                case EnumStaffProperties.driver_City:
                    bRet = (_stStaff.CityId != _staffOriginal.CityId);
                    break;
            }
            return bRet;
        }

        public bool IsModifyProperty(Staff _stStaff, EnumStaffProperties _etStaffProp)
        {
            return IsModifyProperty(null, _stStaff, _etStaffProp);
        }

        // Проверка всех свойств сотрудника на изменения
        public bool IsModifyProperty(Staff _stStaff)
        {
            // Checks every tracked property against a single lookup of the cached record and
            // returns true at the first change; a record not in the table counts as changed.
            var staffOriginal = Find(_stStaff.Id);
            

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_FirstName))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_LastName))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_MiddleName))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_Email))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_AddrReg_City))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_AddrReg_Street))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_AddrReg_House))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_AddrReg_Building))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_AddrReg_BuildingTitleType))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_AddrReg_Flat))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_AddrFact_City))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_AddrFact_Street))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_AddrFact_House))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_AddrFact_Building))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_AddrFact_BuildingTitleType))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_AddrFact_Flat))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_PassportSer))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_PassportNum))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_Passport_Issued))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_Passport_DateIssued))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_Passport_DivCode))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_BirthDate))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_BirthPlace))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_PensionInsurance))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_TaxNum))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_PhoneHome))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_PhoneMobile))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_PhoneMobileAlternative))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_Info))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_AcceptDate))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_DismissDate))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_DismissType))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_DismissInfo))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_Photo))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_DriverLicenseCategory))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_DriverLicenseSeries))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_DriverLicenseNumber))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_DriverLicenseDateBegin))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_DriverLicenseDateEnd))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_DriverLicensePlace))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.medical_certificate_dt))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.medical_certificate_ser_num))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.medical_certificate_year))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_OGRN))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_OGRNDate))
                return true;            

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.user_Login))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.user_Password))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.user_PasswordReply))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.user_Lock))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.user_PhoneNumber))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.user_Role))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.driver_Callsign))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.driver_IsWithoutCar))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.driver_Office))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.driver_CarId))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.driver_HasRadio))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.driver_City))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.driver_ListCar))
                return true;
            
            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.common_Organization))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.gender))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.pin))
                return true;

            if (IsModifyProperty(staffOriginal, _stStaff, EnumStaffProperties.HideYandexOrder))
                return true;

            return false;
        }
        
        // Проверка надо ли обновлять
        public bool IsNeedUpdate(Staff _stStaff)
        {
            // The same answer as the full change check.
            return IsModifyProperty(_stStaff);
        }

        public bool IsNeedUpdate_Common(Staff _stStaff)
        {
            // True when any common, license, certificate or driver field changed; this decides
            // whether Update sends the whole Staff object. Each term looks up the original again
            // through Find.
            bool bRet = (IsModifyProperty(_stStaff, EnumStaffProperties.common_FirstName)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_LastName)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_MiddleName)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_Email)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_BirthDate)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_BirthPlace)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_PensionInsurance)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_TaxNum)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_PhoneHome)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_PhoneMobile)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_PhoneMobileAlternative)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_Info)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_AddrReg_City)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_AddrReg_Street)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_AddrReg_House)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_AddrReg_Building)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_AddrReg_BuildingTitleType)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_AddrReg_Flat)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_AddrFact_City)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_AddrFact_Street)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_AddrFact_House)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_AddrFact_Building)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_AddrFact_BuildingTitleType)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_AddrFact_Flat)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_PassportSer)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_PassportNum)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_Passport_Issued)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_Passport_DateIssued)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_Passport_DivCode)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_AcceptDate)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_DismissDate)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_DismissType)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_DismissInfo)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_IsDriver)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_DriverLicenseCategory)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_DriverLicenseSeries)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_DriverLicenseNumber)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_DriverLicenseDateBegin)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_DriverLicenseDateEnd)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_DriverLicensePlace)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.medical_certificate_dt)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.medical_certificate_ser_num)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.medical_certificate_year)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_OGRN)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_OGRNDate)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.driver_Callsign)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.driver_IsWithoutCar)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.driver_Office)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.driver_City)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.driver_HasRadio)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.common_Organization)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.gender)
                         || IsModifyProperty(_stStaff, EnumStaffProperties.pin)                         
                         || IsModifyProperty(_stStaff, EnumStaffProperties.HideYandexOrder))
                         || IsModifyProperty(_stStaff, EnumStaffProperties.driver_City);
            return bRet;
        }

        public bool IsNeedUpdate_User(Staff _stStaff)
        {
            // True when login, user phone, password, its repeat or the lock flag changed; this
            // decides whether Update sends any account fields.
            bool bRet = IsModifyProperty(_stStaff, EnumStaffProperties.user_Login) ||
                        IsModifyProperty(_stStaff, EnumStaffProperties.user_PhoneNumber) ||
                        IsModifyProperty(_stStaff, EnumStaffProperties.user_Password) ||
                        IsModifyProperty(_stStaff, EnumStaffProperties.user_PasswordReply)
                        ||
                        IsModifyProperty(_stStaff, EnumStaffProperties.user_Lock);

            return bRet;
        }

        private bool IsNeedUpdate_Driver_Car(Staff _stStaff)
        {
            // True when the car list or the default car changed; used by Update and
            // RefreshListCar.
            return IsModifyProperty(_stStaff, EnumStaffProperties.driver_ListCar);
        }

        public string GetMessageWhyIsNotCorrectProperty(Staff _stStaff)
        {
            // Starts with a fixed header and appends one label line per failing check, so a valid
            // record returns just the header and success cannot be read from an empty string. Some
            // checks append a bare line break as their label.
            string sRet = "Не корректные данные: \n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_FirstName))
                sRet += "Имя\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_LastName))
                sRet += "Фамилия\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_MiddleName))
                sRet += "Отчество\n";                        

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_AddrReg_City))
                sRet += "Город (прописка)\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_AddrReg_Street))
                sRet += "Улица (прописка)\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_AddrReg_House))
                sRet += "Дом (прописка)\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_AddrReg_Building))
                sRet += "Здание (прописка)\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_AddrReg_BuildingTitleType))
                sRet += "Тип здания (прописка)\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_AddrReg_Flat))
                sRet += "Этаж?? (прописка)\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_AddrFact_City))
                sRet += "Город (Фактический)\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_AddrFact_Street))
                sRet += "Улица (Фактический)\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_AddrFact_House))
                sRet += "Дом (Фактический)\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_AddrFact_Building))
                sRet += "Здание (Фактический)\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_AddrFact_BuildingTitleType))
                sRet += "Тип здание (Фактический)\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_AddrFact_Flat))
                sRet += "Этаж?? (Фактический)\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_PassportSer))
                sRet += "Серия паспорта\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_PassportNum))
                sRet += "Номер паспорта\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_Passport_Issued))
                sRet += "\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_Passport_DateIssued))
                sRet += "\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_Passport_DivCode))
                sRet += "ДИВ код\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_BirthDate))
                sRet += "Дата рождения\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_BirthPlace))
                sRet += "Место рождения\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_PensionInsurance))
                sRet += "пенсионное\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_TaxNum))
                sRet += "СНИЛС\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_PhoneHome))
                sRet += "Домашний телефон\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_PhoneMobile))
                sRet += "Моб. телефон\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_PhoneMobileAlternative))
                sRet += "Доп. Моб. Телефон\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_Info))
                sRet += "\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_IsDriver))
                sRet += "\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_AcceptDate))
                sRet += "Дата приема\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_DismissDate))
                sRet += "\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_DismissType))
                sRet += "\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_DismissInfo))
                sRet += "\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_DriverLicenseCategory))
                sRet += "В.У. Категория\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_DriverLicenseSeries))
                sRet += "В.У. Серия\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_DriverLicenseNumber))
                sRet += "В.У. Номер\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_DriverLicenseDateBegin))
                sRet += "В.У. дата начала\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_DriverLicenseDateEnd))
                sRet += "В.У. дата окончания\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_DriverLicensePlace))
                sRet += "В.У. Место\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.medical_certificate_dt))
                sRet += "Мед. Сертификат Дата\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.medical_certificate_ser_num))
                sRet += "Мед. Сертификат номер\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.medical_certificate_year))
                sRet += "Мед. Сертификат год\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_OGRN))
                sRet += "ОГРН\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_OGRNDate))
                sRet += "Дата ОГРН\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_Organization))
                sRet += "Организация\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.gender))
                sRet += "Пол\n";            

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.common_Email))
                sRet += "Email\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.user_Login))
                sRet += "Логин\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.user_PhoneNumber))
                sRet += "Номер телефона\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.user_Role))
                sRet += "Роль\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.user_Password))
                sRet += "Пароль\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.user_PasswordReply))
                sRet += "Повторный пароль\n";

            if (!IsCorrectProperty(_stStaff, EnumStaffProperties.user_Lock))
                sRet += "Блокировка\n";            

            if (_stStaff.IsDriver)
            {
                if (!IsCorrectProperty(_stStaff, EnumStaffProperties.driver_Office))
                    sRet += "Диспетчерская\n";

                if (!IsCorrectProperty(_stStaff, EnumStaffProperties.driver_Callsign))
                    sRet += "Позывной\n";

                if (!IsCorrectProperty(_stStaff, EnumStaffProperties.driver_CarId))
                    sRet += "Авто\n";                                                       

                if (!IsCorrectProperty(_stStaff, EnumStaffProperties.pin))
                    sRet += "ПИН\n";

                if (!IsCorrectProperty(_stStaff, EnumStaffProperties.driver_City))
                    sRet += "Город водителя\n";
            }
            return sRet;
        }

        /// <summary>
        /// Lists staff with unconfirmed changes, optionally limited to the cities of a country, to
        /// one city and to one organization; empty filters are ignored. Unlike
        /// CheckUnconfirmedChanges, it does not test supervision.
        /// </summary>
        public static List<Staff> FindAllUnconfirmedStaff(string countryId = null, string cityId = null, string orgId = null)
        {
            List<string> citiesIdsList = null;
            if (!string.IsNullOrEmpty(countryId))
            {
                List<City> list = ListAllowableCity.GetCountrysCities(countryId);
                // citiesIdsList is built only when a country is given, and the filter reads it
                // only in that case.
                citiesIdsList =
                    list.Select(x => x.Id).ToList();
            }

            var stRes =
                Get().Where(
                    item => item.IsHasUnconfirmedChanges && 
                        (string.IsNullOrEmpty(countryId) || citiesIdsList.Contains(item.CityId))
                    && (string.IsNullOrEmpty(cityId) || item.CityId == cityId)
                    && (string.IsNullOrEmpty(orgId) || item.OrganizationId == orgId)).ToList();
            return stRes;
        }

        private static bool CheckUnconfirmedChanges(bool isCarOwners, string countryId = null, string cityId = null, string orgId = null)
        {
            // An organization filter that is not supervised answers false at once. With
            // isCarOwners true only car owners count, with false everyone counts, and only staff
            // of supervised organizations are considered; it returns true at the first match.
            if (!string.IsNullOrEmpty(orgId) && !ListOrganization.IsSupervised(orgId))
                return false;

            List<string> citiesIdsList = null;
            if (!string.IsNullOrEmpty(countryId))
            {
                List<City> list = ListAllowableCity.GetCountrysCities(countryId);
                citiesIdsList =
                    list.Select(x => x.Id).ToList();
            }

            foreach (Staff staff in Get())
            {
                if (staff.IsHasUnconfirmedChanges && (!isCarOwners || staff.prpIsCarOwner == isCarOwners) &&
                        (string.IsNullOrEmpty(countryId) || (citiesIdsList != null && citiesIdsList.Contains(staff.CityId)))
                        && (string.IsNullOrEmpty(cityId) || staff.CityId == cityId)
                            && (ListOrganization.IsSupervised(staff.OrganizationId))
                            && (string.IsNullOrEmpty(orgId) || staff.OrganizationId == orgId))
                    return true;
            }
                
            return false;
        }

        public static bool IsHasUnconfirmedStaff(bool isCarOwners, string countryId = null, string cityId = null, string orgId = null)
        {
            // With no country, city or organization, the answer is computed live and never cached,
            // and there isCarOwners must match exactly, so false counts only non-owners. Any
            // filter uses a cache entry keyed like "1:7::" for car owners in country 7, which is
            // created on first use and recomputed after ten minutes.
            string key = (isCarOwners ? "1:" : "0:") + countryId + ":" + cityId + ":" + orgId;
            CacheUnconfirmedChanges cacheItem = null;
            
            if (string.IsNullOrEmpty(countryId) && string.IsNullOrEmpty(cityId) && string.IsNullOrEmpty(orgId))            
            {
                var res = Get().Any(item => item.IsHasUnconfirmedChanges && item.prpIsCarOwner == isCarOwners
                                            && ListOrganization.IsSupervised(item.OrganizationId));                
                return res;
            }            
            
            if (_cacheUnconfirmedChanges.TryGetValue(key, out cacheItem))
                return cacheItem.IsHasUnconfirmedChanges();

            cacheItem = new CacheUnconfirmedChanges(isCarOwners, countryId, cityId, orgId);
            // TryAdd keeps an entry that another thread added first, but this call still answers
            // from its own new entry.
            _cacheUnconfirmedChanges.TryAdd(key, cacheItem);
            return cacheItem.IsHasUnconfirmedChanges();
        }

        /// <summary>
        /// Static cache of scoped answers keyed by the owner flag and the three ids joined by
        /// colons. IsHasUnconfirmedStaff adds entries and RefreshCacheUnconfirmedChanges replaces
        /// them.
        /// </summary>
        private static ConcurrentDictionary<string, CacheUnconfirmedChanges> _cacheUnconfirmedChanges = new ConcurrentDictionary<string, CacheUnconfirmedChanges>();

        /// <summary>
        /// One cached yes-or-no answer for a scope, together with the time it was computed.
        /// </summary>
        private class CacheUnconfirmedChanges
        {
            private readonly string _countryId;
            private readonly string _cityId;
            private readonly string _orgId;
            private readonly bool _isCarOwner;
            private bool _isHasUnconfirmedChanges;
            /// <summary>
            /// MinValue makes the first IsHasUnconfirmedChanges call compute the answer.
            /// </summary>
            private DateTime _lastUpdate = DateTime.MinValue;

            public CacheUnconfirmedChanges(bool isCarOwner, string countryId = null, string cityId = null, string orgId = null)
            {
                _isCarOwner = isCarOwner;
                _countryId = countryId;
                _cityId = cityId;
                _orgId = orgId;
            }

            public bool IsHasUnconfirmedChanges()
            {
                //если прошло больше 10 минут или время не задано, то получим данные
                if (DateTime.Now - _lastUpdate > new TimeSpan(0, 10, 0))
                {
                    // Recomputed only when more than ten minutes have passed since the last
                    // computation by the local clock; otherwise the stored answer is returned.
                    Refresh();
                }
                return _isHasUnconfirmedChanges;
            }

            public bool Refresh()
            {
                // Scans the whole table through CheckUnconfirmedChanges and records the time of
                // the scan.
                _isHasUnconfirmedChanges = CheckUnconfirmedChanges(_isCarOwner, _countryId, _cityId, _orgId);
                _lastUpdate = DateTime.Now;
                return _isHasUnconfirmedChanges;
            }

            public override int GetHashCode()
            {
                // Adds the three ids parsed as longs, with null or unparseable ids counting as 0,
                // truncates the sum to int and adds the object's base hash.
                long country;
                long.TryParse(_countryId, out country);

                long city;
                long.TryParse(_cityId, out city);

                long org;
                long.TryParse(_orgId, out org);

                int all = (int)(country + city + org);
                return (base.GetHashCode() + all);
            }

            public override string ToString()
            {
                return _isCarOwner ? "1:" : "0:" + _countryId + (":") + _cityId + (":") + _orgId;
            }
        }

        /// <summary>
        /// Fills the cache ahead of use for every country, every city and every organization-city
        /// pair visible to the current office, each once for car owners and once for everyone else.
        /// Entries that already exist and are under ten minutes old are only read, not recomputed.
        /// Errors are logged.
        /// </summary>
        public static void RefreshCacheUnconfirmedChangesThread()
        {
            try {
                var citiesList = new List<City>();

                // A current organization at the global level uses all allowable cities, with
                // duplicates dropped; otherwise only allowable cities where a supervised allowable
                // organization is based.
                if (ListOffice.CurrentOffice.Organization.OrganizationLevel == EnumOrganizationLevel.Global)
                {
                    foreach (City city in ListAllowableCity.Get())
                    {
                        if (citiesList.Contains(city)) continue;

                        citiesList.Add(city);
                    }
                }
                else
                {
                    var citiesStrList = new List<string>();
                    foreach (AllowableOrganization item in ListOrganization.GetAllowableOrganization())
                    {
                        if (!ListOrganization.IsSupervised(item.Id)) continue;
                        if (!citiesStrList.Contains(item.CityId))
                            citiesStrList.Add(item.CityId);
                    }

                    foreach (City city in ListAllowableCity.FindAll(false, true))
                    {
                        if (!citiesStrList.Contains(city.Id)) continue;
                        citiesList.Add(city);
                    }
                }

                // Countries are collected from the chosen cities, without duplicates.
                var countriesList = new List<Country>();
                foreach (City item in citiesList)
                {
                    if (countriesList.Contains(item.Country)) continue;
                    countriesList.Add(item.Country);
                }

                var orgList = new List<Organization>();
                foreach (AllowableOrganization item in ListOrganization.GetAllowableOrganization())
                {
                    if (!ListOrganization.IsSupervised(item.Id)) continue;
                    orgList.Add(item.Organization);
                }

                //проверяем для каждой страны
                foreach (Country country in countriesList)
                {
                    // Country keys are filled first, then city keys, then organization-city keys,
                    // each for owners and non-owners.
                    IsHasUnconfirmedStaff(true, country.Id);
                    IsHasUnconfirmedStaff(false, country.Id);
                }

                foreach (City city in citiesList)
                {
                    IsHasUnconfirmedStaff(true, city.CountryId, city.Id);
                    IsHasUnconfirmedStaff(false, city.CountryId, city.Id);
                }

                foreach (Organization org in orgList)
                {
                    // Each supervised organization is paired with every city that
                    // ListOrganizationCity returns for it.
                    List<City> list = ListOrganizationCity.GetCityOrg(org.Id);
                    foreach (City city in list)
                    {                        
                        IsHasUnconfirmedStaff(true, city.CountryId, city.Id, org.Id);
                        IsHasUnconfirmedStaff(false, city.CountryId, city.Id, org.Id);
                    }
                }
            }
            catch (Exception ex)
            {
                Global.Logger.MessageError("<ListStaff::RefreshCacheUnconfirmedChangesThread> " + ex.Message);
                Global.Logger.MessageDebug(ex.StackTrace);
            }
        }

        /// <summary>
        /// Replaces the entry for the scope with a fresh one, whose first read recomputes it. An
        /// organization scope also refreshes its city scope and, when a city is set, its country
        /// scope; a scope without an organization is refreshed alone. For (true, "7", "12", "3")
        /// the keys "1:7:12:3", "1:7:12:" and "1:7::" are replaced and
        /// CacheUnconfirmedChangesRefreshed is raised three times. Errors are logged.
        /// </summary>
        public static void RefreshCacheUnconfirmedChanges(bool isCarOwners, string countryId = null, string cityId = null, string orgId = null)
        {
            try
            {
                string key = (isCarOwners ? "1:" : "0:") + countryId + ":" + cityId + ":" + orgId;
                var cacheItem = new CacheUnconfirmedChanges(isCarOwners, countryId, cityId, orgId);

                // AddOrUpdate puts the fresh entry in whether or not the key already exists,
                // discarding the old answer.
                _cacheUnconfirmedChanges.AddOrUpdate(key, cacheItem, (key1, existingVal) => cacheItem);

                if (!string.IsNullOrWhiteSpace(orgId))//если у кеширования есть орг
                {
                    RefreshCacheUnconfirmedChanges(isCarOwners, countryId, cityId);//обновляется кеширование для этого города
                    if (!string.IsNullOrWhiteSpace(cityId))//если у кеширования есть страна и город, то
                    {
                        RefreshCacheUnconfirmedChanges(isCarOwners, countryId);//обновляется кеширование для этой страны
                    }
                }
                // Handlers run synchronously on the calling thread, once per call, nested calls
                // included.
                if (CacheUnconfirmedChangesRefreshed != null) CacheUnconfirmedChangesRefreshed();
            }
            catch (Exception ex)
            {
                Global.Logger.MessageError("<ListStaff::RefreshCacheUnconfirmedChanges> " + ex.Message);
                Global.Logger.MessageDebug(ex.StackTrace);
            }
        }

        private void _json_PCGetDriverLock_CallBack(Object _obj)
        {
            // Clears the buffer first, so an unexpected reply leaves it empty, and keeps only
            // entries whose runtime type is exactly DriverLock.
            listDriverLock.Clear();

            if (_obj == null || _obj.GetType() != typeof(System.Collections.Generic.List<Object>))
                return;

            List<Object> stData = (List<Object>)_obj;
            foreach (Object obj in stData)
            {
                if (obj == null || obj.GetType() != typeof(DriverLock))
                    continue;

                listDriverLock.Add((DriverLock)obj);
            }
        }

        /// <summary>
        /// Reloads the driver's locks, either all of them or only the current ones, into the cached
        /// record. A failed call, or a driver missing from the table, leaves the record's locks as
        /// they were and raises no error.
        /// </summary>
        public void RefreshStaffDriverLock(string _sStaffId, bool _bOnlyCurrent)
        {
            PCGetDriverLock cmd = new PCGetDriverLock { DriverId = _sStaffId, OnlyCurrent = _bOnlyCurrent };
            JsonCommandResult ret;
            int iRetCode = Global.Commander.action(cmd, true, _json_PCGetDriverLock_CallBack, out ret);
            if (iRetCode != 0)
                return;

            Staff staff = Find(_sStaffId);
            if (staff == null)
                return;

            staff.listDriverLock.Clear();
            foreach (DriverLock stNewDriverLocks in listDriverLock)
            {
                staff.listDriverLock.Add(stNewDriverLocks);
            }
        }
        #endregion

        #region IDisposable Members

        private bool bDisposed = false;
        
        /// <summary>
        /// Only jsonAutoResetEvent needs releasing; bDisposed makes a second call do nothing.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool _bDisposing)
        {
            if (!(this.bDisposed))
            {
                if (_bDisposing)
                {
                    jsonAutoResetEvent.Dispose();
                }
                this.bDisposed = true;
            }
        }
        #endregion

        #region Формирование коллекций
        /// <summary>
        /// Empties the shared table, including the callsign index through RemoveAll, and requests
        /// the staff reference from the server. A nonzero status throws a connection error and
        /// leaves the table empty.
        /// </summary>
        public void Subscribe()
        {
            Get().RemoveAll();

            CommanderResult crRet = new PCGetReference(JsonReferenceType.Staff).Send();
            if (crRet.ResultStatusCode != 0)
                throw new Exception(LocalizationStrings.CommonStrings.ERROR_CONNECTION);            
        }
        #endregion
    }
}

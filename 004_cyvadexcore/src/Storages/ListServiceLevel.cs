/*
 * Manages service levels held in the shared ListCollection instance and sends create, update,
 * delete and batch commands for them to the server. The static helpers reach the list through
 * Get(). Create and Update send a command whose callback stores the first ServiceLevel in the
 * reply in the static jsonServiceLevel field. That object is then passed to Add on the local list.
 * A static ListByOrgId map holds per-organization buckets, which Add creates and Remove prunes.
 * Server failures become plain Exceptions whose message starts with the class and method name.
 */
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace cyvadex.core.Storages
{
    public class ListServiceLevel : ListBase<ServiceLevel>
    {
        public static ListServiceLevel Get()
        {
            return ListCollection.Instance.Get().ServiceLevelList;
        }

        /// <summary>
        /// Maps an organization Id to a SortedList keyed by service level Id. The map is static, so
        /// it is shared across instances.
        /// </summary>
        protected static SortedList<string, SortedList<string, EST_BASE>> ListByOrgId;

        static ListServiceLevel()
        {
            ListByOrgId = new SortedList<string, SortedList<string, EST_BASE>>();
        }

        /// <summary>
        /// Удаление по id.
        /// ListByOrgId обновляется в этом методе
        /// </summary>
        /// <param name="_id"></param>
        public override void Remove(string _id)
        {
            // Looks the item up before base.Remove so its OrganizationId is still available for
            // the bucket cleanup.
            ServiceLevel serviceLevel = Find(_id);

            if (serviceLevel != null)
            {
                SortedList<string, EST_BASE> serviceLevelsState;
                if (!string.IsNullOrEmpty(serviceLevel.OrganizationId) &&
                    ListByOrgId.TryGetValue(serviceLevel.OrganizationId, out serviceLevelsState))
                {
                    serviceLevelsState.Remove(serviceLevel.Id);
                }
            }

            base.Remove(_id);
        }

        /// <summary>
        /// Добавление записи в список
        /// ListByOrgId обновляется в этом методе
        /// </summary>
        /// <param name="item"></param>
        public override ServiceLevel Add(ServiceLevel item)
        {
            ServiceLevel serviceLevel = base.Add(item);

            // Items without an organization get no bucket. Otherwise a bucket is created the first
            // time that organization is seen.
            if (!string.IsNullOrEmpty(serviceLevel.OrganizationId))
            {
                SortedList<string, EST_BASE> serviceLevelsState;
                if (!ListByOrgId.TryGetValue(serviceLevel.OrganizationId, out serviceLevelsState))
                {
                    serviceLevelsState = new SortedList<string, EST_BASE>();
                    ListByOrgId[serviceLevel.OrganizationId] = serviceLevelsState;
                }
            }
            return serviceLevel;
        }

        public static List<ServiceLevel> FindAll(string _sOrganizationId = null)
        {
            // A null or empty organization Id returns all levels. Both branches order by
            // ServiceLevelName with the default string comparer and return a new list.
            return string.IsNullOrEmpty(_sOrganizationId) ?
                new List<ServiceLevel>(
                    Get().OrderBy(_serviceLevel => _serviceLevel.ServiceLevelName)
                ) :
                new List<ServiceLevel>(
                    Get().Where(_serviceLevel => _serviceLevel.OrganizationId == _sOrganizationId).
                    OrderBy(_serviceLevel => _serviceLevel.ServiceLevelName) 
                ); 
        }

        public override void RemoveAll()
        {
            base.RemoveAll();
            ListByOrgId.Clear();
        }

        public static string Create(ServiceLevel _serviceLevel)
        {
            try
            {
                // Reset first so a reply with no ServiceLevel is not mistaken for the result of an
                // earlier Create or Update, since both share this field.
                jsonServiceLevel = null;
                // The Id is cleared on the caller's own object. The returned string is the Id of
                // the object found in the reply, or empty when there is none.
                _serviceLevel.Id = null;
                PCCreateServiceLevel cmd = new PCCreateServiceLevel { ServiceLevel = _serviceLevel };
                JsonCommandResult ActionResult;
                int result = Global.Commander.action(cmd, true, pcCreateServiceLevel_CallBack, out ActionResult);
                // A non-zero result becomes an InternalException with the negated code, and the
                // catch below rewraps it. Only the message is carried over, not the original
                // exception.
                if (result != 0) throw new InternalException(-result, ActionResult);
                if (jsonServiceLevel != null)
                    Get().Add(jsonServiceLevel);
            }
            catch (InternalException intExc)
            {
                throw new Exception("ListServiceLevel::Create " + intExc.Message);
            }
            catch (Exception exc)
            {
                throw new Exception("ListServiceLevel::Create " + exc.Message);
            }
            return (jsonServiceLevel == null) ? "" : jsonServiceLevel.Id;
        }

        public static void Update(ServiceLevel _serviceLevel)
        {
            try
            {
                jsonServiceLevel = null;
                PCUpdateServiceLevel cmd = new PCUpdateServiceLevel { ServiceLevel = _serviceLevel };
                JsonCommandResult ActionResult;
                // Reuses the create callback, so any ServiceLevel in the reply is passed to Add in
                // the same way.
                int result = Global.Commander.action(cmd, true, pcCreateServiceLevel_CallBack, out ActionResult);
                if (result != 0) throw new InternalException(-result, ActionResult);

                if (jsonServiceLevel != null)
                    Get().Add(jsonServiceLevel);
            }
            catch (InternalException intExc)
            {
                throw new Exception("ListServiceLevel::Update " + intExc.Message);
            }
            catch (Exception exc)
            {
                throw new Exception("ListServiceLevel::Update " + exc.Message);
            }
        }

        static ServiceLevel jsonServiceLevel;
        private static void pcCreateServiceLevel_CallBack(object _obj)
        {
            // Only an exact List<object> reply is read. The first ServiceLevel in it wins, and the
            // loop stops there.
            if (_obj == null || _obj.GetType() != typeof(List<object>))
                return;

            List<object> objs = (List<object>)_obj;
            foreach (object obj in objs)
            {
                if (obj == null)
                    continue;

                if (obj is ServiceLevel) { jsonServiceLevel = obj as ServiceLevel; break; }
            }
        }

        public override void Delete(string _id)
        {
            try
            {
                PCDeleteServiceLevel cmd = new PCDeleteServiceLevel { ServiceLevelId = _id };
                JsonCommandResult ActionResult;
                int result = Global.Commander.action(cmd, true, out ActionResult);
                if (result != 0) throw new InternalException(-result, ActionResult);
                // The local removal runs only after the server accepts the delete; on failure the
                // list is unchanged.
                Remove(_id);
            }
            catch (InternalException intExc)
            {
                throw new Exception("ListServiceLevel::Delete " + intExc.Message);
            }
            catch (Exception exc)
            {
                throw new Exception("ListServiceLevel::Delete " + exc.Message);
            }
        }

        public static void Set(ServiceLevel[] _serviceLevelCreate, ServiceLevel[] _serviceLevelUpdate, string[] _serviceLevelDelete)
        {
            try
            {
                PCSetServiceLevel cmd = new PCSetServiceLevel // клиентская команда
                {
                    CreateServiceLevelArray = _serviceLevelCreate,
                    UpdateServiceLevelArray = _serviceLevelUpdate,
                    DeleteIdServiceLevelArray = _serviceLevelDelete
                };
                JsonCommandResult ActionResult;
                int result = Global.Commander.action(cmd, true, out ActionResult);
                if (result != 0) throw new InternalException(-result, ActionResult);
                // Only the deleted Ids are applied to the local list here. Created and updated
                // items are sent but are not added locally by this method.
                if (_serviceLevelDelete != null)
                {
                    foreach (var id in _serviceLevelDelete)
                    {
                        Get().Remove(id);
                    }
                }
            }
            catch (InternalException intExc)
            {
                throw new Exception("ListServiceLevel::Set " + intExc.Message);
            }
            catch (Exception exc)
            {
                throw new Exception("ListServiceLevel::Set " + exc.Message);
            }
        }
    }
}

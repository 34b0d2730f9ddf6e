/*
 * Gives access to the shared service level element list and changes elements through one command.
 * Set sends the elements to set and the ids to unset. Only after an OK result does it remove the
 * ids in localUnsetIdElementArray from the local list.
 */
using System;
using System.Collections.Generic;
using cyvadex.core.Base;
using cyvadex.core.Data;
using cyvadex.core.Commands;
using cyvadex.core.Interfaces;
using Newtonsoft.Json.Linq;
using cyvadex.core.Utils;

namespace cyvadex.core.Storages
{
    public class ListServiceLevelElement : ListBase<ServiceLevelElement>
    {
        #region Основные функции

        public static ListServiceLevelElement Get()
        {
            return ListCollection.Instance.Get().ServiceLevelElementCollection;
        }
        #endregion

        #region Конструкторы
        static ListServiceLevelElement()
        {
            CultureManager.SetCurrentThreadCulture();
        }
        #endregion

        #region Бизнес-функции
        /// <summary>
        /// A failed command leaves the local list unchanged. A null localUnsetIdElementArray skips
        /// local removal, and its ids are never sent to the command.
        /// </summary>
        public static void Set(ServiceLevelElement[] _setElements, String[] _unsetIdElementArray, String[] localUnsetIdElementArray)
        {
            try
            {
                PCSetServiceLevelElement cmd = new PCSetServiceLevelElement
                {
                    SetElements = _setElements, 
                    UnsetIdElementArray = _unsetIdElementArray,
                };

                JsonCommandResult jResult;
                int actionResult = Global.Commander.action(cmd, true, out jResult);
                // A non-OK code is negated into an InternalException. That error and any failure
                // from Remove are rethrown as a plain Exception whose message starts with the
                // method name.
                if (actionResult != EST_ERROR.OK)
                    throw new InternalException(-actionResult, jResult);

                if (localUnsetIdElementArray != null)
                {
                    foreach (String unsetElement in localUnsetIdElementArray)
                    {
                        Get().Remove(unsetElement);
                    }
                }    
            }

            catch (InternalException exception)
            {
                throw new Exception("ListServiceLevelElement::Set " + exception.Message);
            }

            catch (Exception exception)
            {
                throw new Exception("ListServiceLevelElement::Set " + exception.Message);
            }            
        }
        #endregion
    }
}

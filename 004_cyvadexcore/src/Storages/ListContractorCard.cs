/*
 * Holds a static list of contractor cards that stays in step with the server through commands
 * whose replies are handed to callbacks. Refresh replaces the whole list, RefreshItem replaces one
 * card, Update merges the server's reply, and Delete removes the card locally once the server
 * accepts it. A null list means "not loaded". Get, RefreshItem, Update and Delete call
 * EnsureLoaded, so a failed load is retried on their next use. Any nonzero command result throws
 * InternalException with the negated code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Utils;

namespace cyvadex.core.Storages
{
    public static class ListContractorCard
    {
        /// <summary>
        /// Null until a full load has created it. The callbacks change the list in place, so
        /// references already returned by Get see later changes.
        /// </summary>
        private static List<ContractorCard> _listContactorCards;

        /// <summary>
        /// The first access to the class makes a blocking server call; if it fails, the load is tried again on later use.
        /// </summary>
        static ListContractorCard()
        {
            try
            {
                Refresh();
            }
            catch (Exception)
            {
                _listContactorCards = null;
            }
        }

        public static List<ContractorCard> Get()
        {
            // If the list is still null, this first load can throw InternalException.
            EnsureLoaded();
            return _listContactorCards;
        }

        private static void EnsureLoaded()
        {
            if (_listContactorCards == null) Refresh();
        }

        public static void Refresh()
        {
            var cmd = new PCGetContractorCard();
            JsonCommandResult cmdResult;
            // The full reply goes to PCGetContractorCard_Callback, which rebuilds the list.
            int result = Global.Commander.action(cmd, true, PCGetContractorCard_Callback, out cmdResult);
            if (result != 0) throw new InternalException(-result, cmdResult);
        }

        public static void RefreshItem(EST_BASE stBase)
        {
            // A card without an Id returns at once, without sending a command or loading the list.
            if (string.IsNullOrEmpty(stBase.Id)) return;
            EnsureLoaded();
            // stBase must be a ContractorCard, otherwise the cast throws InvalidCastException.
            var cmd = new PCGetContractorCard {CardId = ((ContractorCard) stBase).Id};
            JsonCommandResult cmdResult;
            var result = Global.Commander.action(cmd, true, PCGetContractorCardItem_Callback, out cmdResult);
            if (result != 0) throw new InternalException(-result, cmdResult);
        }

        public static void Update(EST_BASE stBase)
        {
            EnsureLoaded();
            // The caller's object is changed before sending. An empty Id is set to null, and a
            // card that has an Id gets its CardNum cleared.
            if(string.IsNullOrEmpty(stBase.Id))
                stBase.Id = null;
            else
                ((ContractorCard)stBase).CardNum = null;

            var cmd = new PCUpdateContractorCard {ContractorCard = (ContractorCard) stBase};
            JsonCommandResult cmdResult;
            var result = Global.Commander.action(cmd, true, PCUpdateContractorCard_Callback, out cmdResult);
            if (result != 0) throw new InternalException(-result, cmdResult);
        }

        public static void Delete(EST_BASE stBase)
        {
            EnsureLoaded();
            var cmd = new PCDeleteContractorCard {ContractorId = stBase.Id};
            JsonCommandResult cmdResult;
            var result = Global.Commander.action(cmd, true, out cmdResult);
            if (result != 0) throw new InternalException(-result, cmdResult);
            // The local removal runs only after the server call succeeds. List.Remove matches by
            // ContractorCard's Equals.
            _listContactorCards.Remove((ContractorCard) stBase);
        }

        #region Callbacks

        private static void PCGetContractorCard_Callback(object _obj)
        {
            // The existing list is cleared rather than replaced, so earlier references stay valid.
            // It is cleared even when the reply below is rejected, which leaves an empty list.
            if(_listContactorCards == null)
                _listContactorCards = new List<ContractorCard>();
            else
                _listContactorCards.Clear();

            // Only a reply of exactly List<object> is accepted. Items that are null, or whose type
            // is not exactly ContractorCard, are skipped.
            if (_obj == null || _obj.GetType() != typeof (List<object>)) return;
            var list = (List<object>) _obj;

            foreach (var element in list)
            {
                if(element == null)
                    continue;

                if (element.GetType() == typeof(ContractorCard))
                {
                    _listContactorCards.Add((ContractorCard)element);
                }
                    
            }
        }

        private static void PCGetContractorCardItem_Callback(object _obj)
        {
            if (_obj == null || _obj.GetType() != typeof(List<object>)) return;
            var list = (List<object>)_obj;

            foreach (var res in list)
            {
                if(res == null) continue;
                // The type check is exact, so subclasses of ContractorCard are ignored.
                if (res.GetType() == typeof (ContractorCard))
                {
                    //на случай вдруг всетаки была такая, затираем ранние данные и готовимся к заполнению новыми
                    if (_listContactorCards.Count(c => c.Id.Equals(((ContractorCard) res).Id)) > 0)
                        _listContactorCards.Remove(_listContactorCards.Find(c => c.Id.Equals(((ContractorCard) res).Id)));

                    // The fresh card is added at the end, so it moves to the last position in the
                    // list.
                    _listContactorCards.Add((ContractorCard) res);
                }
            }
        }

        private static void PCUpdateContractorCard_Callback(object _obj)
        {
            if (_obj == null || _obj.GetType() != typeof(List<object>)) return;
            var list = (List<object>)_obj;

            foreach (var res in list)
            {
                var contractorCard = (ContractorCard) res;
                // A card matched by Id is updated in place through CopyOf, which keeps existing
                // references. A card with an unknown Id is appended.
                var sameCard = _listContactorCards.Find(_card => _card.Id.Equals(contractorCard.Id));
                if (sameCard == null) _listContactorCards.Add(contractorCard);
                else sameCard.CopyOf(contractorCard);
            }
        }
        #endregion
    }
}

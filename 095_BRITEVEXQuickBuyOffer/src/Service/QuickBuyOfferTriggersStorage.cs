/*
 * Holds pending offer triggers as a stack that never holds the same trigger twice, with every
 * write guarded by one lock. TriggerAdded fires for each trigger that is newly stored.
 */
using System;
using System.Collections.Generic;
using Linq.Extras;
using TriggerType = BRITEVEX.PersonalOffers.API.Model.TriggerType;

namespace BRITEVEX.QuickBuyOffer.Service {
    public class QuickBuyOfferTriggersStorage : IQuickBuyOfferTriggersStorage {
        public event Action<TriggerType> TriggerAdded = (c) => { };

        private readonly Stack<TriggerType> _savedTriggers = new Stack<TriggerType>();

        private object lockObj = new object();

        public void Dispose() {
            RemoveAll();
        }

        public void AddTrigger(TriggerType trigger) {
            lock (lockObj) {
                // A trigger already waiting is ignored and raises no event; handlers run while the
                // lock is still held.
                if (!_savedTriggers.Contains(trigger)) {
                    _savedTriggers.Push(trigger);
                    TriggerAdded(trigger);
                }
            }
        }

        public void RemoveAll() {
            lock (lockObj) {
                _savedTriggers.Clear();
            }
        }

        public bool IsEmpty() {
            return _savedTriggers.IsNullOrEmpty();
        }

        /// <summary>
        /// Pops, so the newest trigger is both returned and removed; on an empty stack it returns
        /// (TriggerType)(-1) instead of throwing.
        /// </summary>
        public TriggerType GetLast() {
            lock (lockObj) {
                return _savedTriggers.IsNullOrEmpty()
                    ? (TriggerType)(-1)
                    : _savedTriggers.Pop();
            }
        }
    }
}

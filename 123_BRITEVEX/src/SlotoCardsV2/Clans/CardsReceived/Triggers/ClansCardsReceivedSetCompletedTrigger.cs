/*
 * Defines a trigger that fires when the newest stored clan cards message contains any sets. It
 * starts disabled and is switched by Enable and Disable, and Dispose disables it. Callers poll
 * Check, which both raises Fired and reports whether it fired.
 */
using System;
using System.Linq;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Common.Storage;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Triggers;
using XLog;

namespace BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Triggers
{
    internal class ClansCardsReceivedSetCompletedTrigger : ICardsReceivedTrigger, IClansCardsReceivedCheckableTrigger
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClansCardsReceivedSetCompletedTrigger));
        private readonly IClansCardsReceivedStorage _clansCardsReceivedStorage;
        private bool _enabled;


        public ClansCardsReceivedSetCompletedTrigger(IClansCardsReceivedStorage clansCardsReceivedStorage)
        {
            _clansCardsReceivedStorage = clansCardsReceivedStorage;
        }

        public string TriggerType => nameof(ClansCardsReceivedSetCompletedTrigger);

        public void Enable()
        {
            _enabled = true;
        }

        public void Disable()
        {
            _enabled = false;
        }

        /// <summary>
        /// Returns false when the trigger is disabled, when there is no last message, or when that
        /// message's Sets is null. Otherwise it raises Fired with TriggerType and returns true only
        /// if Sets has at least one item.
        /// </summary>
        public bool Check()
        {
            if (!_enabled)
            {
                return false;
            }

            var lastMessage = _clansCardsReceivedStorage.GetLastMessage();
            if (lastMessage?.Sets == null)
            {
                return false;
            }

            var hasSets = lastMessage.Sets.Any();
            if (hasSets)
            {
                Log.Info($"{TriggerType} fired.");
                Fired?.Invoke(TriggerType);
            }

            return hasSets;
        }

        /// <summary>
        /// The event starts with an empty handler, so raising it before anyone subscribes does
        /// nothing.
        /// </summary>
        public event Action<string> Fired = s => { };

        public void Dispose()
        {
            Disable();
        }
    }
}

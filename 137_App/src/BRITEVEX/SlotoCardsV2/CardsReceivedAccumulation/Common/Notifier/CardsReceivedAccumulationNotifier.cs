/*
 * Announces held-back messages again through the common notifier when the accumulation trigger
 * fires. The incoming trigger type is turned back into the cards trigger type it was built from,
 * and the stored messages of that type are passed on one at a time.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Api.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Settings;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Storage;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Trigger;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Notifier;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Notifier
{
    /// <summary>
    /// Tells of the new shiny cards among the held-back messages (of the cards trigger type the trigger fired for).
    /// </summary>
    internal class CardsReceivedAccumulationNotifier : ICardsReceivedNotifier
    {
        private readonly ICardsReceivedAccumulationStorage _storage;
        private readonly ICardsReceivedAccumulationTriggerTypeExtractor _extractor;
        private readonly ICardsReceivedCommonNotifier _commonNotifier;

        public CardsReceivedAccumulationNotifier(ICardsReceivedAccumulationStorage storage,
            ICardsReceivedAccumulationTriggerTypeExtractor extractor, ICardsReceivedCommonNotifier commonNotifier)
        {
            _storage = storage;
            _extractor = extractor;
            _commonNotifier = commonNotifier;
        }

        public async Task<Unit> Notify(string triggerType)
        {
            // With base B, "B:DAILY" gives "DAILY"; a type without the "B:" prefix comes back
            // unchanged.
            var messageTriggerType = _extractor.ExtractTriggerType(CardsReceivedAccumulationTriggerType.AccumulationByCardSource, triggerType);
            // When nothing was stripped, the two types are equal and every held-back message
            // passes the filter, whatever its own type. Messages are only read here, never taken
            // out of storage.
            var messages = _storage.GetMessages().Where(m => messageTriggerType == triggerType || m.TriggerType == messageTriggerType);
            // Each notification is awaited before the next, in the storage's order, and cannot be
            // cancelled.
            foreach (var message in messages)
                await _commonNotifier.NotifyNewShinyReceived(message, CancellationToken.None);
            return Unit.Nothing;
        }
    }
}

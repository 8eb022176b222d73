/*
 * Serves the accumulation flow with data kept in the shared storage and trigger. It drains every
 * held-back message of one cards trigger type and merges them into composite popups, capped by the
 * settings' cards limit. It also lists which held-back trigger types are configured for a popup
 * position, maps a composite trigger type back to its cards trigger type, and cancels that type's
 * pending trigger wait. Finally, it logs what a fired trigger carried.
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
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Analytics;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Root.Interactor;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Notifier
{
    /// <summary>
    /// The accumulation flow's data: the held-back messages of a cards trigger type taken out and merged into popups
    /// (at most the settings' cards a popup), the trigger types held back for a position, and the trigger's reset.
    /// </summary>
    internal class CardsReceivedAccumulationRootInteractor : ICardsReceivedAccumulationRootInteractor
    {
        private readonly ICardsReceivedAccumulationStorage _storage;
        private readonly ICardsReceivedAccumulationSettings _settings;
        private readonly ICardsReceivedAccumulationTrigger _trigger;
        private readonly ICardsReceivedAccumulationTriggerTypeExtractor _extractor;
        private readonly ICardsReceivedEventArgsBuilder _eventArgsBuilder;
        private readonly IAccumulationCardsReceivedAnalytics _analytics;

        public CardsReceivedAccumulationRootInteractor(ICardsReceivedAccumulationStorage storage,
            ICardsReceivedAccumulationSettings settings, ICardsReceivedAccumulationTrigger trigger,
            ICardsReceivedAccumulationTriggerTypeExtractor extractor, ICardsReceivedEventArgsBuilder eventArgsBuilder,
            IAccumulationCardsReceivedAnalytics analytics)
        {
            _storage = storage;
            _settings = settings;
            _trigger = trigger;
            _extractor = extractor;
            _eventArgsBuilder = eventArgsBuilder;
            _analytics = analytics;
        }

        /// <summary>
        /// The loop takes messages out until the storage gives null, so afterwards none of this
        /// type remain held. No messages means an empty array and no builder call. The work is
        /// synchronous, and the task is already complete when returned.
        /// </summary>
        public Task<CompositeCardsReceivedEventArgs[]> GetCardsMessages(string messageTriggerType)
        {
            var messages = new List<CardsReceivedEventArgs>();
            CardsReceivedEventArgs message;
            while ((message = _storage.DequeueMessage(messageTriggerType)) != null)
                messages.Add(message);
            var composite = messages.Count == 0
                ? null
                : _eventArgsBuilder.BuildComposite(messages, _settings.CardsLimit);
            return Task.FromResult(composite?.ToArray() ?? new CompositeCardsReceivedEventArgs[0]);
        }

        /// <summary>
        /// Only types both held in storage and configured for this position are returned; a held
        /// type with no config entry is returned for no position. Intersect also removes
        /// duplicates.
        /// </summary>
        public string[] GetAccumulatedMessegeTriggerTypes(CardsReceivedAccumulationPosition position)
        {
            var ofPosition = _settings.MessageTriggerConfigs.Where(c => c.Position == position).Select(c => c.CardsTriggerType);
            return _storage.GetAccumulatedMessegeTriggerTypes().Intersect(ofPosition).ToArray();
        }

        /// <summary>
        /// With base B, "B:BONUS" gives "BONUS", and "BONUS" stays "BONUS".
        /// </summary>
        public string GetMessageTriggerType(string basedTriggerType, string triggerType) =>
            _extractor.ExtractTriggerType(basedTriggerType, triggerType);

        /// <summary>
        /// Cancels the pending wait and forgets it, so the next held-back message of this type can
        /// start a new wait.
        /// </summary>
        public void ResetTrigger(string messageTriggerType) => _trigger.ResetAccumulationTrigger(messageTriggerType);

        public Task<Unit> LogAccumulationTriggerInfo(CompositeCardsReceivedEventArgs[] messages, string triggerType, string messageTriggerType)
        {
            // Logs three sums: the composite args counts, the card package types containing
            // "SHINY" in any case, and the affected card ids. Missing info, package lists or ids
            // count as 0. Example: packages ["shiny_gold","BASIC"] and ["SHINY"] give 2.
            _analytics.CardsReceivedTriggerFired(triggerType, messageTriggerType, messages.Sum(m => m.CompositeArgsCount),
                messages.Sum(m => m.Info?.cardPackageTypes?.Count(t => t != null && t.IndexOf("SHINY", StringComparison.OrdinalIgnoreCase) >= 0) ?? 0),
                messages.Sum(m => m.AffectedCardIds?.Length ?? 0));
            return Task.FromResult(Unit.Nothing);
        }
    }
}

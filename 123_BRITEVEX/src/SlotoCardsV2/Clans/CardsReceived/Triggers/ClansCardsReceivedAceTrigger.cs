/*
 * Watches the last stored clan cards message and raises Fired with its own type name when that
 * message brought at least one new ace card. Enable and Disable toggle a flag that CheckAsync
 * reads first. While the flag is off or the stop token is cancelled, a check returns false without
 * touching storage. Otherwise a check loads the cards affected by the stored message through the
 * loader, and FiredTrigger decides whether to raise the event, so the returned task carries
 * whether the trigger fired.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SF.Common;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Common.Configuration;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Common.Storage;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Loader;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Triggers;
using XLog.Extensions;
using Logger = XLog.Logger;
using LogManager = XLog.LogManager;

namespace BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Triggers
{
    internal class ClansCardsReceivedAceTrigger : IClansCardsReceivedAceTrigger
    {
        /// <summary>
        /// Starts with an empty handler, so Fired can be invoked without a null check even when
        /// nobody has subscribed.
        /// </summary>
        public event Action<string> Fired = _ => {};

        private readonly IClansCardsReceivedConfig _clansCardsReceivedConfig;
        private readonly IClansCardsReceivedStorage _clansCardsReceivedStorage;
        private readonly IAffectedCardsLoader _affectedCardsLoader;

        private bool _enabled;

        public ClansCardsReceivedAceTrigger(IClansCardsReceivedConfig clansCardsReceivedConfig,
                                            IClansCardsReceivedStorage clansCardsReceivedStorage,
                                            IAffectedCardsLoader affectedCardsLoader)
        {
            _clansCardsReceivedConfig = clansCardsReceivedConfig;
            _clansCardsReceivedStorage = clansCardsReceivedStorage;
            _affectedCardsLoader = affectedCardsLoader;
        }

        public string TriggerType => nameof(ClansCardsReceivedAceTrigger);

        /// <summary>
        /// Turns the trigger on only when the config allows ace triggers; when it does not, the
        /// flag keeps whatever value it already had.
        /// </summary>
        public void Enable()
        {
            if (!_clansCardsReceivedConfig.AceTriggerEnabled)
            {
                return;
            }
            _enabled = true;
        }

        public void Disable()
        {
            _enabled = false;
        }

        public Task<bool> CheckAsync(CancellationToken stopToken)
        {
            if (!_enabled || stopToken.IsCancellationRequested)
            {
                return Task.FromResult(false);
            }

            Log.Info($"{TriggerType} checked.");

            // With no stored message there is nothing to inspect, so the check ends with false
            // before any loading.
            var message = _clansCardsReceivedStorage.GetLastMessage();
            if (message == null)
            {
                return Task.FromResult(false);
            }

            // Catch is given an empty handler and false, the value this chain falls back to when
            // loading or deciding fails.
            return Observable.FromAsync(() => _affectedCardsLoader.GetAffectedCards(message))
                             .Then(x => FiredTrigger(x.ToArray()), stopToken)
                             .Catch(ex => {}, false, stopToken);
        }

        public void Dispose()
        {
            Disable();
        }

        private bool FiredTrigger(CardState[] cards)
        {
            if (cards == null)
            {
                return false;
            }

            // Needs one card that is both an ace and new; for example, an ace that is not new plus
            // a new ordinary card gives false.
            if (cards.Any(p => p.IsAceCard && p.IsNew))
            {
                Log.Info($"{TriggerType} fired.");

                Fired(TriggerType);
                return true;
            }

            return false;
        }
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClansCardsReceivedAceTrigger));
    }
}

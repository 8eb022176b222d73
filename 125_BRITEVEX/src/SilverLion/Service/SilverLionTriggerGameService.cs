/*
 * Turns bonus, event-bus and messaging events into game start requests raised through three
 * events. A ready bonus of this game's type raises OnGameTriggered, and a collected one raises
 * OnGameCollected, both as freemium rounds. Recovery messages fill a list of restored games. When
 * an in-app event arrives, the first listed game is raised through OnGameRestored if it has an id
 * and a non-default round type. A ready bonus whose guid matches that first game is dropped.
 * Subscriptions are made in the constructor and released in Dispose.
 */
using EventBus;
using Linq.Extras;
using Messaging;
using Monosyne.Ext;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Bonuses.API.Models.SilverLionTapGameV2;
using BRITEVEX.Messaging;
using BRITEVEX.SilverLion.Data;
using BRITEVEX.SilverLion.Data.Restoring;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using XLog;

namespace BRITEVEX.SilverLion.Service
{
    public class SilverLionTriggerGameService : IDisposable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SilverLionTriggerGameService));

        /// <summary>
        /// Filled only by recovery messages. Only its first entry is ever read, by the in-app
        /// handler and by the guid match check.
        /// </summary>
        private readonly List<SilverLionTapGameStartFlowDto> _restoredGames =
            new List<SilverLionTapGameStartFlowDto>(0);

        private readonly IRenvatraMessagingService _messagingService;
        private readonly IUserBonusService _userBonusService;

        /// <summary>
        /// Cancelled in Dispose so that a messaging subscription finishing afterwards is disposed
        /// at once.
        /// </summary>
        private readonly CancellationTokenSource _cancellation;

        private readonly IDisposable _bonusCollectedSubscription;
        private readonly IDisposable _inAppShownSubscription;
        /// <summary>
        /// Not readonly because it is assigned after an await, and it stays null until then.
        /// </summary>
        private IDisposable _messagingSubscription;

        public event Action<SilverLionTapGameStartFlowData> OnGameTriggered = delegate { };
        public event Action<SilverLionTapGameStartFlowData> OnGameCollected = delegate { };
        public event Action<SilverLionTapGameStartFlowData> OnGameRestored = delegate { };

        public SilverLionTriggerGameService(IRenvatraMessagingService messagingService,
                                            IUserBonusService userBonusService,
                                            IEventBusSubscriber eventBusSubscriber)
        {
            _messagingService = messagingService;
            _userBonusService = userBonusService;
            _userBonusService.BonusReady += OnBonusReady;

            _bonusCollectedSubscription =
                eventBusSubscriber.Subscribe<CollectUserBonusResponse>("BRITEVEX.Arena:GiftUserBonuses",
                                                                       "UserBonusCollectedWithResult",
                                                                       OnBonusCollected);

            _inAppShownSubscription = eventBusSubscriber.Subscribe<bool>("InApps",
                                                                         "InAppsShown",
                                                                         OnInAppClosed);

            _cancellation = new CancellationTokenSource();
            
            // Not awaited, so the constructor can return while the messaging subscription is still
            // pending.
            SubscribeToMessaging();
        }

        /// <summary>
        /// isLogin is ignored. After raising a restore, the handler disposes its own subscription;
        /// an early return keeps the subscription, so later events are checked again.
        /// </summary>
        private void OnInAppClosed(bool isLogin)
        {
            Log.Debug("OnInAppClosed event");
            var restoredGame = _restoredGames.FirstOrDefault();
            // Example: with an empty list, FirstOrDefault gives null and the handler returns. The
            // same happens for a game whose round type is still the enum default.
            if (restoredGame == null || restoredGame.Id.IsNullOrEmpty() ||
                restoredGame.RecoveryType == default(SilverLionTapGameRoundType))
            {
                return;
            }

            // A restored game has no bonus id here, so an empty string is passed. Its recovery
            // type and transition info carry over.
            OnGameRestored(PrepareStartFlowData(restoredGame.Id, string.Empty, restoredGame.RecoveryType, restoredGame.TransitionInfo));
            Log.Debug("OnGameRestored event");

            _inAppShownSubscription.DisposeIfNotNull();
        }

        private SilverLionTapGameStartFlowData PrepareStartFlowData(string gameId, string bonusId, SilverLionTapGameRoundType roundType, SilverLionTapGameTransitionData transitionData)
        {
            return new SilverLionTapGameStartFlowData(gameId, bonusId, roundType, transitionData);
        }

        /// <summary>
        /// Example: with the list [A, B], guid B gives false, so only the first restored game
        /// blocks a trigger. An empty list gives null, which never equals the non-empty guids that
        /// reach this check.
        /// </summary>
        private bool CheckIfCreatedOnRestoring(string guid)
        {
            return _restoredGames.FirstOrDefault()?.Id == guid;
        }

        /// <summary>
        /// Collected bonuses pass no bonus id and null transition data, and they are not matched
        /// against restored games.
        /// </summary>
        private void OnBonusCollected(CollectUserBonusResponse collectResponse)
        {
            if (collectResponse.BonusType != BonusType.SilverLionTapGameV2)
            {
                return;
            }

            var bonusInfo = collectResponse.GetBonusInfo<SilverLionTapGameV2BonusInfo>();
            if (!IsBonusInfoValid(bonusInfo))
            {
                return;
            }
            OnGameCollected(PrepareStartFlowData(bonusInfo.Guid, string.Empty, SilverLionTapGameRoundType.PLAY_FREEMIUM,
                                                 null));
        }

        /// <summary>
        /// Guards run in order: wrong bonus type, invalid info, then a guid matching the first
        /// restored game. Only a bonus that passes all three raises a trigger carrying its bonus
        /// id.
        /// </summary>
        private void OnBonusReady(UserBonus userBonus)
        {
            if (userBonus.BonusType != BonusType.SilverLionTapGameV2)
            {
                return;
            }

            var bonusInfo = userBonus.GetBonusInfo<SilverLionTapGameV2BonusInfo>();
            if (!IsBonusInfoValid(bonusInfo))
            {
                return;
            }

            if (CheckIfCreatedOnRestoring(bonusInfo.Guid))
            {
                return;
            }
            
            OnGameTriggered(PrepareStartFlowData(bonusInfo.Guid, userBonus.BonusId, SilverLionTapGameRoundType.PLAY_FREEMIUM,
                                                 null));
        }

        private bool IsBonusInfoValid(SilverLionTapGameV2BonusInfo bonusInfo)
        {
            if (bonusInfo == null || bonusInfo.Guid.IsNullOrEmpty())
            {
                Log.Warn("Guid is null or empty, aborting");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks the token before and after the awaited subscribe. If Dispose ran during the
        /// await, the new subscription is disposed and the resulting OperationCanceledException is
        /// swallowed. Other exceptions still fault the returned task.
        /// </summary>
        private async Task SubscribeToMessaging()
        {
            var token = _cancellation.Token;

            try
            {
                token.ThrowIfCancellationRequested();

                _messagingSubscription = await _messagingService.Messenger
                                                                .Subscribe<SilverLionTapGameRestoringMessagePayloadDto>
                                                                    ("tapsGameRecovery",
                                                                     OnRestoringMessage);

                if (token.IsCancellationRequested)
                {
                    _messagingSubscription.Dispose();
                }

                token.ThrowIfCancellationRequested();
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Appends every game in arrival order, so repeated messages add duplicate entries.
        /// Completes synchronously.
        /// </summary>
        private Task OnRestoringMessage(Message<SilverLionTapGameRestoringMessagePayloadDto> restoringData)
        {
            Log.Log(LogLevel.Info, $"restored games count {restoringData.Payload.ExistingGames.Length}");
            foreach (var restoredData in restoringData.Payload.ExistingGames)
            {
                _restoredGames.Add(restoredData);
            }
            
            return Task.CompletedTask;
        }

        /// <summary>
        /// The source is cancelled before it is disposed so that a pending SubscribeToMessaging
        /// still sees the cancellation. The BonusReady handler is also removed.
        /// </summary>
        public void Dispose()
        {
            _cancellation.Cancel();
            _cancellation.Dispose();

            _messagingSubscription.DisposeIfNotNull();
            _bonusCollectedSubscription.DisposeIfNotNull();
            _inAppShownSubscription.DisposeIfNotNull();

            _userBonusService.BonusReady -= OnBonusReady;
        }
    }
}

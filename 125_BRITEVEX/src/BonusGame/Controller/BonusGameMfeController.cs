/*
 * Queues bonus games and starts them one at a time over the event bus. Games come from gift
 * bonuses whose sku is DailyTreat and from recoverable types that the recovery service reports.
 * Handlers add to BonusGameDatas under _bonusListLocker and then call TryRestoreBonus. It starts
 * the first queued game only when the top panel view context is alive and no game type is active.
 * End, unavailable, cannot-start and no-game events for the active type clear it and try the next.
 * Arena ready is handled once: it requests recovery if none has arrived yet, and otherwise tries
 * to start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BonusGame.Api.Model.Dto;
using SF.Common.Controllers.Infra;
using SF.Common.Model;
using SF.Common.UI;
using EventBus;
using EventBus.Extensions;
using Newtonsoft.Json;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.EventBusExtensions.Dto;
using BRITEVEX.Recovery.Api.EventBusParams;
using Monosyne.Ext;
using Linq.Extras;

namespace BRITEVEX.BonusGame.Controller
{
    public class BonusGameMfeController : ControllerBase
    {
        /// <summary>
        /// Every subscription made in OnInitialize except the arena ready one, all disposed
        /// together in OnDispose.
        /// </summary>
        protected readonly List<IDisposable> Subscriptions = new List<IDisposable>();
        protected IDisposable ArenaReadySubscription;
        protected IViewContext TopPaneViewContext;
        protected List<BonusGameData> BonusGameDatas;
        /// <summary>
        /// Type of the game last started; null or empty means none is running, and TryRestoreBonus
        /// starts nothing while it is set.
        /// </summary>
        protected string ActiveBonusGameType;

        private readonly IEventBusService _eventBusService;
        private readonly IBalanceProvider _balanceProvider;
        /// <summary>
        /// Guards BonusGameDatas and the check-then-start sequence in TryRestoreBonus against the
        /// handlers that change them.
        /// </summary>
        private readonly object _bonusListLocker;
        /// <summary>
        /// Set once recovery types have been received; OnArenaReady uses it to choose between
        /// requesting recovery and starting a game.
        /// </summary>
        private bool _wasHandledRecovery;

        public BonusGameMfeController(IEventBusService eventBusService, IBalanceProvider balanceProvider)
        {
            _eventBusService = eventBusService;
            _balanceProvider = balanceProvider;
            _bonusListLocker = new object();
        }

        /// <summary>
        /// Reads gameUid and gameType from the item's JSON Result into an sku-mode entry with 0 as
        /// its second value. For example, Result {"gameUid":"a1","gameType":"wheel"} gives
        /// BonusGameData("a1", 0, "wheel", SkuBonus). A JSON null gives null, which the caller
        /// skips.
        /// </summary>
        protected static BonusGameData GetBonusData(BonusCollectedItemParams skuBonusData)
        {
            var anonResult = new
            {
                gameUid = string.Empty,
                gameType = string.Empty
            };
            var results = JsonConvert.DeserializeAnonymousType(
                skuBonusData.Result,
                anonResult);

            if (results == null)
            {
                return null;
            }

            var gameUid = results.gameUid;
            var gameType = results.gameType;
            var bonusData = new BonusGameData(
                gameUid,
                0,
                gameType,
                BonusLaunchModes.SkuBonus);

            return bonusData;
        }

        protected override void OnInitialize()
        {
            BonusGameDatas = new List<BonusGameData>();
            Subscriptions.Add(_eventBusService.Subscribe<BonusCollectedItemParams[]>(
                "BRITEVEX.Arena:GiftUserBonuses",
                "UserBonusCollected",
                OnCollectSkuBonusGame));

            Subscriptions.Add(_eventBusService.Subscribe<IViewContext>(
                "BRITEVEX.Arena:TopPanel",
                "TopPanelViewContextUpdated",
                OnContextUpdated));

            Subscriptions.Add(_eventBusService.Subscribe<RecoverableTypesParams>(
                "BRITEVEX.Recovery",
                "PublishRecoverableTypes",
                OnRecoveryBonus));

            Subscriptions.Add(_eventBusService.Subscribe<object>(
                "BRITEVEX.BonusGame",
                "BonusGameFinishedWithPrize",
                BonusGameFinishedWithPrize));

            // Kept apart from Subscriptions so that OnArenaReady can dispose it after the first
            // event.
            ArenaReadySubscription = _eventBusService.SubscribeSimple(
                "BRITEVEX.Arena",
                "ArenaReady",
                OnArenaReady);

            Subscriptions.Add(
                _eventBusService.Subscribe<BonusGameData>(
                    "BRITEVEX.BonusGame",
                    "BonusGameEnded",
                    BonusGameEnded));

            // Unavailable, cannot-start and no-game-started events all share the end handler, so
            // any of them for the active type frees the slot for the next game.
            Subscriptions.Add(
                _eventBusService.Subscribe<BonusGameData>(
                    "BRITEVEX.BonusGame",
                    "BonusGameServiceUnavailable",
                    BonusGameEnded));

            Subscriptions.Add(
                _eventBusService.Subscribe<BonusGameData>(
                    "BRITEVEX.BonusGame",
                    "BonusGameCannotStart",
                    BonusGameEnded));

            Subscriptions.Add(
                _eventBusService.Subscribe<BonusGameData>(
                    "BRITEVEX.BonusGame",
                    "NoBonusGameStarted",
                    BonusGameEnded));
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // The subscription may already be null if arena ready has fired.
            ArenaReadySubscription.DisposeIfNotNull();
            Subscriptions.DisposeAll();
            Subscriptions.Clear();
        }

        /// <summary>
        /// Called from TryRestoreBonus while the list lock is held; overrides run under that lock.
        /// </summary>
        protected virtual void StartSkuBonus(BonusGameData bonusData)
        {
            _eventBusService.Publish(
                           "BRITEVEX.BonusGame",
                           "StartBonusGame", bonusData);
        }

        private void BonusGameEnded(BonusGameData bonusGameData)
        {
            // Events for any type other than the active one are ignored, so they neither clear the
            // slot nor start the next game.
            if (ActiveBonusGameType.IsNullOrEmpty() == false &&
                ActiveBonusGameType == bonusGameData.Type)
            {
                ActiveBonusGameType = null;
                TryRestoreBonus();
            }
        }

        protected void OnRecoveryBonus(RecoverableTypesParams data)
        {
            // The flag is set before the lock and the liveness check, so recovery counts as
            // handled even if the controller is no longer alive.
            _wasHandledRecovery = true;

            lock (_bonusListLocker)
            {
                if (this.IsAlive() == false)
                {
                    return;
                }

                foreach (var type in data.RecoverableTypes)
                {
                    // Only types listed in RecoverableBonusTypes are queued; recovered entries
                    // have an empty uid and 0.
                    if (BonusGameConstants.RecoverableBonusTypes.Contains(type) == false)
                    {
                        continue;
                    }

                    var bonusData = new BonusGameData(string.Empty, 0, type,
                        BonusLaunchModes.SkuBonus);

                    BonusGameDatas.Add(bonusData);
                }
            }

            // Called after the lock is released; TryRestoreBonus takes the same lock itself.
            TryRestoreBonus();
        }

        private void OnArenaReady()
        {
            ArenaReadySubscription.DisposeIfNotNull();
            ArenaReadySubscription = null;

            // The start attempt is then left to OnRecoveryBonus, which runs when recovery types
            // are published.
            if (_wasHandledRecovery == false)
            {
                _eventBusService.PublishSimple(
                    "BRITEVEX.Recovery",
                    "RequestRecoveryFeaturesUpdate");

                return;
            }

            TryRestoreBonus();
        }

        protected void OnCollectSkuBonusGame(BonusCollectedItemParams[] userBonusSkuUnits)
        {
            // Only DailyTreat items are kept; the loop below queues those of them that parse.
            var skuBonusCollected = userBonusSkuUnits.Where(sku => (SkuId)sku.SkuId == SkuId.DailyTreat).ToList();

            // With no DailyTreat items, the handler neither takes the lock nor attempts a start.
            if (skuBonusCollected.Any() == false)
            {
                return;
            }

            lock (_bonusListLocker)
            {
                if (this.IsAlive() == false)
                {
                    return;
                }

                foreach (var skuBonusData in skuBonusCollected)
                {
                    var bonus = GetBonusData(skuBonusData);

                    if (bonus != null)
                    {
                        BonusGameDatas.Add(bonus);
                    }
                }
            }

            TryRestoreBonus();
        }

        private void OnContextUpdated(IViewContext context)
        {
            // Updating the context does not call TryRestoreBonus, so queued games wait for the
            // next queue, end or arena ready event.
            TopPaneViewContext = context;
        }

        /// <summary>
        /// Starts the oldest queued game if the controller is alive, the queue is not empty, the
        /// top panel context is alive and no type is active. For example, with the queue [A, B] and
        /// no active type, A is removed, its type becomes active and it is published; B waits for
        /// A's end event.
        /// </summary>
        private void TryRestoreBonus()
        {
            lock (_bonusListLocker)
            {
                if (this.IsAlive() == false)
                {
                    return;
                }

                if (BonusGameDatas.IsNullOrEmpty())
                {
                    return;
                }

                if (TopPaneViewContext == null ||
                    TopPaneViewContext.IsAlive == false)
                {
                    return;
                }

                if (ActiveBonusGameType.IsNullOrEmpty() == false)
                {
                    return;
                }

                var bonusData = BonusGameDatas.First();

                BonusGameDatas.Remove(bonusData);
                // The active type is recorded so that its end event starts the next game.
                ActiveBonusGameType = bonusData.Type;

                StartSkuBonus(bonusData);
            }
        }

        private void BonusGameFinishedWithPrize(object data)
        {
            // A null payload casts to null and is ignored.
            var bonusGameWinDataObj = (BonusGameWinDataDto)data;

            if (bonusGameWinDataObj == null)
            {
                return;
            }

            var bonusGameInfo = bonusGameWinDataObj.BonusGameInfo;

            // Wins from other launch modes are not credited here.
            if (bonusGameInfo.LaunchMode != BonusLaunchModes.SkuBonus)
            {
                return;
            }

            var cashWin = bonusGameWinDataObj.WinAmount;

            // The win is added to the real balance silently with the win passed as the delta, and
            // the delta is then reduced by the same amount. For example, with a real balance of
            // 100 and a win of 25, the balance is set to 125 with a delta of 25, then
            // DecreaseDelta(25) is called.
            _balanceProvider.Balance.SetRealBalanceSilent(_balanceProvider.Balance.RealBalance + cashWin, cashWin);
            _balanceProvider.Balance.DecreaseDelta(cashWin);
        }
    }
}

/*
 * Runs queued bonus games as a slot feature and pays their rewards when they end. Run marks the
 * feature as ran and calls StartBonusGame, which takes the next bonus from storage (or the first
 * of a requested type) and publishes a start request on the event bus. Replies arrive through the
 * subscriptions made in OnInitialize. A started reply fills in the bonus guid. An ended reply
 * hands the bonus to every reward component and chains the next bonus. A no-start reply retries or
 * goes idle, and an unavailable reply goes idle and bubbles an arena event. All reply handlers
 * compare the incoming data with _currentBonusGameData, which is set by the most recent start, so
 * OnInitialize must run before any start.
 */
using BonusGame.Api.Model.Dto;
using EventBus;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Type;
using System;
using System.Collections.Generic;
using Linq.Extras;
using Monosyne.Ext;
using BRITEVEX.EventBusExtensions.Events;
using XLog;
using Monosyne.Components;
using Core;
using Core.IoC;
using BRITEVEX.Machines.Utils.Network;
using BRITEVEX.Machines.Models.MetaData;
using Core.Controllers.Infra.Views.Contracts;
using BRITEVEX.Machines.Slots.Components.Common;

namespace BRITEVEX.Machines.Slots.Components.BonusGame
{
    public class BonusGameManagerComponent : SlotComponentBase, IFeature
    {
        private static readonly Logger Logger = LogManager.Default.GetLogger("BonusGameManagerComponent");

        /// <summary>
        /// Fixed to "BonusGameFeature" in the constructor.
        /// </summary>
        public FeatureIdentifier Identifier { get; }

        public FeatureStatus Status { get; }

        /// <summary>
        /// When true and the current bonus has a non-empty guid, StartGame publishes
        /// StartBonusGameByGuid instead of StartBonusGame.
        /// </summary>
        public bool StartBonusByGuidIfPossible = true;

        /// <summary>
        /// When true, a matching ended reply starts the next queued bonus right after the rewards
        /// are paid. When false, the feature goes idle instead.
        /// </summary>
        public bool StartBonusGameAfterLastEnd = true;

        /// <summary>
        /// Set by Run: true only when Run got no actionName. A matching NoBonusGameStarted reply
        /// then moves on to the next queued bonus; otherwise the feature just goes idle.
        /// </summary>
        private bool _startBonusGameAfterNoBonusGameStarted = true;
        private readonly List<IDisposable> _eventSubscriptions;
        private readonly IBonusGameStorage _bonusGameStorage;
        private readonly IEventBusService _eventBusService;
        private readonly IEnumerable<IBonusGameReward> _bonusGameRewards;
        /// <summary>
        /// The bonus last requested. Every reply handler reads it, and it is replaced on each start
        /// or when a started reply supplies a guid.
        /// </summary>
        private BonusGameData _currentBonusGameData;

        public BonusGameManagerComponent(IBonusGameStorage bonusGameStorage, IEventBusService eventBusService, IEnumerable<IBonusGameReward> bonusGameRewards)
        {
            _eventBusService = eventBusService;
            _bonusGameStorage = bonusGameStorage;
            _bonusGameRewards = bonusGameRewards;
            _eventSubscriptions = new List<IDisposable>();

            Identifier = new FeatureIdentifier("BonusGameFeature");
            Status = new FeatureStatus();
        }

        public void TrySkip()
        {
        }

        public void OnSpinResponse(SpinResponseEx spinResponse)
        {
        }

        /// <summary>
        /// Starts BonusGame
        /// </summary>
        /// <param name="actionName">To pick up specific bonus game, specify the bonus game type as actionName</param>
        public void Run(string actionName = null)
        {
            Status.State = FeatureState.Ran;
            // A targeted run does not fall through to other queued bonuses when its bonus fails to
            // start. An empty string still counts as targeted here, because "" is not null, yet
            // StartBonusGame then takes the untargeted path.
            _startBonusGameAfterNoBonusGameStarted = actionName == null;
            StartBonusGame(actionName);
        }

        protected override void OnInitialize()
        {
            // The base initialization runs before the subscriptions are added.
            base.OnInitialize();

            _eventSubscriptions.Add(_eventBusService.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameEnded", OnBonusGameFinished));
            _eventSubscriptions.Add(_eventBusService.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameStarted", OnBonusGameStarted));
            _eventSubscriptions.Add(_eventBusService.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "NoBonusGameStarted", OnNoBonusGameStarted));
            // Both unavailability events share one handler, so either one idles the feature and
            // opens the arena.
            _eventSubscriptions.Add(_eventBusService.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameServiceUnavailable", OnBonusGameServiceUnavailable));
            _eventSubscriptions.Add(_eventBusService.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameResourcesUnavailable", OnBonusGameServiceUnavailable));
        }

        protected override void OnDispose()
        {
            // Ends every subscription made in OnInitialize and empties the list, so no reply
            // reaches this component afterwards.
            _eventSubscriptions.DisposeAll();
            _eventSubscriptions.Clear();

            base.OnDispose();
        }

        /// <summary>
        /// Starts bonus game
        /// </summary>
        /// <param name="actionName">Skips current bonuses in the queue to pick up specific bonus game, specify the bonus game type as actionName</param>
        private void StartBonusGame(string actionName = null)
        {
            // With an empty queue nothing is published and the status drops to Idle at once. For
            // example, Run() with no bonuses leaves the status Ran only briefly.
            if (_bonusGameStorage.HasBonusGames)
            {
                // A null or empty actionName takes the queue-order path below.
                if (!actionName.IsNullOrEmpty())
                {
                    Logger.Log(LogLevel.Trace, "BonusGameManagerComponent.StartBonusGame -> Started Bonus game by game type: " + actionName, null);
                    StartBonusGameByGameType(actionName);
                    return;
                }

                // Takes the oldest detected bonus, in first-in first-out order.
                _currentBonusGameData = _bonusGameStorage.DequeueBonusGameData();
                StartGame();
            }
            else
            {
                Status.State = FeatureState.Idle;
            }
        }

        private void StartBonusGameByGameType(string actionName)
        {
            // GetByGameType also removes the match from the queue. Null means no queued bonus has
            // that type, and the feature idles even if bonuses of other types are waiting.
            _currentBonusGameData = _bonusGameStorage.GetByGameType(actionName);

            if (_currentBonusGameData != null)
            {
                StartGame();
                return;
            }

            Status.State = FeatureState.Idle;
        }

        private void StartGame()
        {
            // For example, a bonus with a guid and the flag left true starts by guid, while a
            // bonus with an empty guid always uses the plain start event.
            if (StartBonusByGuidIfPossible && !string.IsNullOrEmpty(_currentBonusGameData.Guid))
            {
                _eventBusService.Publish("BRITEVEX.BonusGame", "StartBonusGameByGuid", _currentBonusGameData.Clone());
                return;
            }

            _eventBusService.Publish("BRITEVEX.BonusGame", "StartBonusGame", _currentBonusGameData.Clone());
        }

        private void OnBonusGameFinished(BonusGameData bonusGameData)
        {
            // Matches with IsCompatible, whereas the other reply handlers use Equals or compare
            // Type and LaunchMode. Ended data that fails the check is ignored and leaves the
            // status unchanged.
            if (_currentBonusGameData.IsCompatible(bonusGameData))
            {
                // Every registered reward gets the current bonus, and each reward decides from its
                // own stored payload whether anything applies.
                foreach (var bonusGameReward in _bonusGameRewards)
                {
                    bonusGameReward.DoReward(_currentBonusGameData);
                }

                // Sends the current guid, which the started reply may have filled in after a
                // guid-less start.
                _eventBusService.Publish("BRITEVEX.MiniGameService", "ModuleMiniGameFinished", _currentBonusGameData.Guid);

                if (StartBonusGameAfterLastEnd)
                {
                    // Chains straight into the next bonus. If the queue is now empty,
                    // StartBonusGame sets Idle.
                    StartBonusGame();
                    return;
                }

                Status.State = FeatureState.Idle;
            }
        }

        private void OnBonusGameStarted(BonusGameData bonusGameData)
        {
            // A guid is adopted only when the current bonus has none and the type and launch mode
            // match. The skin id is kept from the current bonus.
            if (_currentBonusGameData.Type == bonusGameData.Type && _currentBonusGameData.LaunchMode == bonusGameData.LaunchMode && string.IsNullOrEmpty(_currentBonusGameData.Guid))
            {
                // A new instance replaces the old one, so later Equals and IsCompatible checks run
                // against data that carries the reported guid.
                _currentBonusGameData = new BonusGameData(bonusGameData.Guid, _currentBonusGameData.SkinId, _currentBonusGameData.Type, _currentBonusGameData.LaunchMode);
            }
        }

        private void OnNoBonusGameStarted(BonusGameData bonusGameData)
        {
            // For an untargeted run, each failed start moves on to the next queued bonus until one
            // starts or the queue empties.
            if (_currentBonusGameData.Equals(bonusGameData) && _startBonusGameAfterNoBonusGameStarted)
            {
                StartBonusGame();
            }
            else if (_currentBonusGameData.Equals(bonusGameData))
            {
                Status.State = FeatureState.Idle;
            }
        }

        private void OnBonusGameServiceUnavailable(BonusGameData bonusGameData)
        {
            // Only a reply for the current bonus idles the feature and bubbles the arena event.
            if (_currentBonusGameData.Equals(bonusGameData))
            {
                Status.State = FeatureState.Idle;
                GameEnvironment.SlotEventDispatcher.Bubble(OpenArenaEvent.Default);
            }
        }
    }
}

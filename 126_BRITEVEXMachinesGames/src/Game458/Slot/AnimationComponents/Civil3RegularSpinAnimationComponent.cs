/*
 * Regular spin animation for game 458 that adds progressive, map and bonus game feature steps
 * around spins and reacts to bonus game events of type "SellCommission". OnInitialize sets a lazy
 * map-opening step on the InitToIdle state, hooks free spin state entry and subscribes to four
 * bonus game events; OnDispose removes all of them. When the bonus grants free spins, the current
 * response is modified and the bet is changed. The total bet from the bonus is kept in
 * _totalBetFromBonus until the next free spin state entry applies it once.
 */
using System;
using System.Collections.Generic;
using BonusGame.Api.Model.Dto;
using EventBus;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using ReelsEngine.BaseGame.StateMachine.States;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.EventBusExtensions;
using BRITEVEX.EventBusExtensions.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;

namespace BRITEVEX.Machines.Games.Game458.Slot.AnimationComponents
{
    class Civil3RegularSpinAnimationComponent : DataDrivenRegularSpinAnimationComponent
    {
        private readonly IChannelControllable _animationPlayer;
        /// <summary>
        /// Bus subscription handles, disposed together in OnDispose.
        /// </summary>
        private readonly List<IDisposable> _subscriptions;
        private readonly IEventBusService _eventBusService;
        private readonly BetManager _betManager;

        /// <summary>
        /// Total bet pending from a bonus grant; a value not above 1e-5 means nothing is pending.
        /// </summary>
        private double _totalBetFromBonus;

        public Civil3RegularSpinAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            AnimationPlayerComponent animationPlayerComponent,
            IEventBusService eventBusService,
            BetManager betManager
            ) : base(machinesEventAggregator, reelsAnimationBuilderComponent, null)
        {
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
            _eventBusService = eventBusService;
            _betManager = betManager;
            _subscriptions = new List<IDisposable>();
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            // The series runs in this order: the fly icon feature and then the progressive meter
            // feature in the "Progressive" channel, then the wait-for-map-close feature, then the
            // bonus game feature.
            ICompositeActionBuilder seriesBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            seriesBuilder.Add(new PlayInChannelAction(
                machineId: "Progressive",
                channelAction: new SeriesAction(
                    new StartFeatureAction("FlyIconFeature", 0, GameEnvironment.SlotEventDispatcher),
                    new StartFeatureAction("ProgressiveMeterFeatureId", 0, GameEnvironment.SlotEventDispatcher)),
                channelController: _animationPlayer,
                showAll: true));
            seriesBuilder.Add(new StartFeatureAction("WaitCloseMapFeature", 0, GameEnvironment.SlotEventDispatcher));
            seriesBuilder.Add(new StartFeatureAction("BonusGameFeature", 0, GameEnvironment.SlotEventDispatcher));
            return seriesBuilder.Build();
        }

        protected override AbstractIntervalAction BuildIdleToMakeRequestAnimation()
        {
            ICompositeActionBuilder seriesBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            seriesBuilder.Add(base.BuildIdleToMakeRequestAnimation());
            // Appended after the base idle-to-request steps; it waits on the same "Progressive"
            // channel that GetFeatureAnimationBeforeWinLines plays into.
            seriesBuilder.Add(new WaitForChannelStopAction("Progressive", _animationPlayer));
            return seriesBuilder.Build();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Set OpenMapAnimation in InitToIdle state.
            StateMachine.InitToIdle.SetLazyAnimation(TryOpenMap);

            StateMachine.FreeSpin.ParamedEntered += UpdateSmartTotalBetFromBonus;
            // This event is subscribed untyped and cast inside the handler, while the other three
            // use BonusGameData.
            _subscriptions.Add(_eventBusService.Subscribe("BRITEVEX.BonusGame", "BonusGameFreeSpinsGiven", (object data) => OnBonusGameFreeSpinsGiven(data)));
            _subscriptions.Add(_eventBusService.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameEnded", OnBonusGameEnded));
            _subscriptions.Add(_eventBusService.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameServiceUnavailable", OnBonusGameUnavailable));
            _subscriptions.Add(_eventBusService.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameResourcesUnavailable", OnBonusGameUnavailable));
        }

        protected override void OnDispose()
        {
            StateMachine.FreeSpin.ParamedEntered -= UpdateSmartTotalBetFromBonus;
            _subscriptions.DisposeAll();
            // Clearing after disposal leaves nothing to dispose again if OnDispose runs twice.
            _subscriptions.Clear();
            base.OnDispose();
        }

        private AbstractIntervalAction TryOpenMap()
        {
            // Opens the progress map and starts the bonus game only when the start game response
            // says the next spin is not a free spin; otherwise returns a zero-length empty action.
            if (StartGameResponse.Spin.NextSpinWillBeFreeSpin == false)
            {
                return new SeriesAction(
                    new StartFeatureAction("OpenProgressMapFeature", 0, GameEnvironment.SlotEventDispatcher),
                    new StartFeatureAction("BonusGameFeature", 0, GameEnvironment.SlotEventDispatcher));
            }
            else
            {
                return new EmptyIntervalAction(0);
            }
        }

        private void OnBonusGameFreeSpinsGiven(object data)
        {
            // Explicit cast: data of any other type throws InvalidCastException here.
            BonusFreeSpinsRewardDataDto rewardData = (BonusFreeSpinsRewardDataDto)data;

            if (rewardData.BonusGameData.Type != "SellCommission")
            {
                return;
            }

            // Adds the reward's initial free spin win to the current one, so 100 and 50 give 150.
            // FreeSpinsAmount is kept from the current response, and the multiplier and its
            // resource id are set to 0.
            var fsAmount = CurrentResponse.InitialFsWinAmount + rewardData.InitialFsWinAmount;
            ResponseModifier.Modify(
                CurrentResponse,
                new ModifyResponseDto
                {
                    ModifyFreeSpinData = new ModifyFreeSpin(
                        count: rewardData.FreeSpins,
                        modeId: rewardData.FreeSpinMode,
                        initialFsWinAmount: fsAmount,
                        freeSpinsAmount: CurrentResponse.FreeSpinsAmount,
                        multiplier: 0,
                        multiplierResourceId: 0
                    )
                });

            // Runs after the response is modified, and also records the total bet for the next
            // free spin state entry.
            SetBetValue(rewardData.BetValue, rewardData.TotalBetValue);
        }

        private void SetBetValue(double betValue, double totalBetValue)
        {
            _betManager.SetBetsFeaturesMode(BetsFeaturesMode.Ignore);

            // A total bet below 1e-5 is treated as missing and rebuilt from the per-line bet:
            // betValue 2 with MaxLines 25 gives 50. _totalBetFromBonus still keeps the raw value,
            // so in that case nothing is pending for UpdateSmartTotalBetFromBonus.
            double lastTotalBet = totalBetValue;
            _totalBetFromBonus = totalBetValue;
            if (totalBetValue < 1e-5f)
            {
                lastTotalBet = betValue * _betManager.MaxLines;
            }

            _betManager.SetTotalBet(lastTotalBet);
        }

        private void OnBonusGameEnded(BonusGameData data)
        {
            if (data.Type != "SellCommission")
            {
                return;
            }

            // Resumes the state machine only for SellCommission bonus games; any other type leaves
            // it as it is.
            StateMachine.Resume();
        }

        private void OnBonusGameUnavailable(BonusGameData data)
        {
            if (data.Type != "SellCommission")
            {
                return;
            }

            // Both the service-unavailable and resources-unavailable events land here, and
            // OpenArenaEvent is bubbled for SellCommission only.
            GameEnvironment.SlotEventDispatcher.Bubble(OpenArenaEvent.Default);
        }

        private void UpdateSmartTotalBetFromBonus(SpinResponseEx current, SpinResponseEx previous)
        {
            // Applies the pending bonus total bet on free spin state entry and resets it to 0, so
            // later entries do not apply it again.
            if (_totalBetFromBonus > 1e-5f)
            {
                _betManager.SetTotalBet(_totalBetFromBonus);
                _totalBetFromBonus = 0;
            }
        }

    }
}

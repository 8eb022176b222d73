/*
 * Scatter animation component for game 465 that adds bonus game restore, fly-coin and progressive
 * meter animations and bonus game outage handling to the data-driven scatter flow. Initialization
 * puts the bonus game restore ahead of the init-to-scatter animation, hooks the Stop state and
 * subscribes to two bonus game unavailability events, which OnDispose releases. During general win
 * lines it can combine the free-spin meter animation with the regular fly-and-progress animation
 * in one parallel action.
 */
using System;
using System.Collections.Generic;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine.BaseGame.StateMachine;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using Monosyne.Ext;
using BRITEVEX.Machines.Slots;
using EventBus;
using EventBus.Extensions;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Contracts.Arena;

namespace BRITEVEX.Machines.Games.Game465.Slot.AnimationComponents
{
    public class PinataScatterAnimationComponent : DataDrivenScatterAnimationComponent
    {
        private readonly IChannelControllable _animationPlayer;
        private readonly IEventBusService _eventBusService;
        private readonly List<IDisposable> _subscriptions;

        public PinataScatterAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            AnimationPlayerComponent animationPlayerComponent,
            IEventBusService eventBusService,
            ArtEngineComponent artMainEngine = null
        )
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine)
        {
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
            _eventBusService = eventBusService;
            _subscriptions = new List<IDisposable>();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Read before SetLazyAnimation and run after the bonus game restore. A null action
            // becomes an empty one.
            var baseAction = this.StateMachine.InitToScatter.Action;
           
            this.StateMachine.InitToScatter.SetLazyAnimation(action => new SeriesAction(new[]
            {
                PinataActionBuilder.TryRestoreBonusGame(GetEnableBottomPanelAction(), GameEnvironment.SlotEventDispatcher),
                baseAction ?? new EmptyIntervalAction()
            }));

            StateMachine.Stop.Entered += OnStopEntered;

            // One handler serves both events. The tokens are kept for disposal in OnDispose.
            _subscriptions.Add(_eventBusService.Subscribe<global::BonusGame.Api.Model.Dto.BonusGameData>("BRITEVEX.BonusGame", "BonusGameServiceUnavailable", OnBonusGameServiceUnavailable));
            _subscriptions.Add(_eventBusService.Subscribe<global::BonusGame.Api.Model.Dto.BonusGameData>("BRITEVEX.BonusGame", "BonusGameResourcesUnavailable", OnBonusGameServiceUnavailable));
        }

        protected override void OnDispose()
        {
            // Tokens are disposed before the list is cleared, and the Stop handler is removed
            // before base disposal.
            _subscriptions.DisposeAll();
            _subscriptions.Clear();

            StateMachine.Stop.Entered -= OnStopEntered;

            base.OnDispose();
        }

        protected override AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines()
        {
            var featureActionBuilder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);

            // Fly-coin free-spin animation first, the plain meter start set otherwise, and nothing
            // when neither feature is available.
            if (FeaturesEventDto.IsFeatureAvailable("FlyCoinFeatureFreeSpin"))
            {
                featureActionBuilder.Add(PinataActionBuilder.GetFlyAndProgressFreeSpinAnimation(FeaturesEventDto, _animationPlayer));
            }
            else if (FeaturesEventDto.IsFeatureAvailable("FreeSpinProgressiveMeterFeature"))
            {
                featureActionBuilder.Add(PinataActionBuilder.GetProgressFreeSpinAnimation(FeaturesEventDto, _animationPlayer));
            }

            if (FeaturesEventDto.IsFeatureAvailable("FlyCoinFeature"))
            {
                // The regular fly-and-progress animation joins the parallel action only when
                // "FlyCoinFeature" is available and the spin either was regular or the next one
                // will be.
                if (CurrentResponse.Spin.WasRegularSpin || CurrentResponse.Spin.NextSpinWillBeRegular)
                {
                    featureActionBuilder.Add(PinataActionBuilder.GetFlyAndProgressAnimation(CurrentResponse, FeaturesEventDto, _eventBusService, _animationPlayer, GameEnvironment.SlotEventDispatcher, GetDisableBottomPanelAction(), GetEnableBottomPanelAction()));
                }
            }

            return featureActionBuilder.Build();
        }

        void OnStopEntered()
        {
            // Published when Stop is entered with progressive index 0 just finished. The
            // fly-and-progress sequence later publishes "UnlockButton".
            if (CurrentResponse.Progressive.IsProgressiveJustFinished(0))
            {
                _eventBusService.PublishSimple("InternalSlot", "LockButton");
            }
        }

        void OnBonusGameServiceUnavailable(global::BonusGame.Api.Model.Dto.BonusGameData data)
        {
            // Only automatic launches return to the lobby, using the reality check destination.
            if (data.LaunchMode == global::BonusGame.Api.Model.Dto.BonusLaunchModes.Auto)
            {
                new BackToLobbyCommand(GameEnvironment.SlotEventDispatcher, ArenaDestination.RealityCheckAction).Execute();
            }
        }
    }
}

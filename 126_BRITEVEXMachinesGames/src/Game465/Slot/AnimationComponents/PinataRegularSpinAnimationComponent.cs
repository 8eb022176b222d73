/*
 * Regular-spin animation component for game 465 that wires fly-coin and progressive meter
 * animations, bonus game restore and bonus game outages into the data-driven regular spin. On
 * initialize it puts a bonus game restore ahead of the init-to-idle animation and disables the
 * bottom panel and cheat area. It also hooks the Stop state and subscribes to two bonus game
 * unavailability events, and OnDispose undoes the hook and subscriptions. The fly-and-progress
 * animation is built before win lines when "Win Lines" is unavailable and during general win lines
 * when it is available, so only one of the two hooks returns it.
 */
using System;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine.BaseGame.StateMachine;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using Monosyne.Ext;
using BRITEVEX.Machines.Slots;
using System.Collections.Generic;
using Core.Controllers.Infra.Events;
using EventBus;
using EventBus.Extensions;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Contracts.Arena;
using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;
using QuickSeriesAction = BRITEVEX.AnimationActions.QuickSeriesAction;
using static BRITEVEX.SlotEventDispatcher.SimpleEventWithId;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction;

namespace BRITEVEX.Machines.Games.Game465.Slot.AnimationComponents
{
    internal class PinataRegularSpinAnimationComponent : DataDrivenRegularSpinAnimationComponent
    {
        private readonly IChannelControllable _animationPlayer;
        private readonly IEventBusService _eventBusService;
        private readonly List<IDisposable> _subscriptions;

        public PinataRegularSpinAnimationComponent(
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

            // Read once here, before SetLazyAnimation, and run after the bonus game restore in the
            // new series. A null action falls back to an empty one.
            var baseAction = this.StateMachine.InitToIdle.Action;

            this.StateMachine.InitToIdle.SetLazyAnimation(action => new SeriesAction(new []
            {
                PinataActionBuilder.TryRestoreBonusGame(GetEnableBottomPanelAction(), GameEnvironment.SlotEventDispatcher),
                baseAction ?? new EmptyIntervalAction()
            }));

            // Both start disabled. The enable action inside TryRestoreBonusGame, run in the init
            // transition, is what enables the bottom panel again.
            this.MachinesEventAggregator.DisableBottomPanel.Raise();
            this.MachinesEventAggregator.DisableCheatArea.Raise();
            StateMachine.Stop.Entered += OnStopEntered;

            // Both events go to the same handler. Each subscription token is kept so that
            // OnDispose can release it.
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

        protected override bool HandleEvent(IEvent e)
        {
            // On "AddInitAnimationsEvent", the meter recovery set is queued in the init channel.
            // The event is still passed on, and the base handler's result is returned.
            if (IsSimpleEvent(e, "AddInitAnimationsEvent"))
            {
                PinataActionBuilder.AddInitAnimation(_animationPlayer, FeaturesEventDto);
            }

            return base.HandleEvent(e);
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            if (!FeaturesEventDto.IsFeatureAvailable("Win Lines"))
            {
                // The current spin's response decides which progressive steps are included.
                return PinataActionBuilder.GetFlyAndProgressAnimation(CurrentResponse,
                                                                      FeaturesEventDto,
                                                                      _eventBusService,
                                                                      _animationPlayer,
                                                                      GameEnvironment.SlotEventDispatcher,
                                                                      GetDisableBottomPanelAction(),
                                                                      GetEnableBottomPanelAction());
            }

            return new EmptyIntervalAction();
        }

        protected override AbstractIntervalAction BuildIdleToMakeRequestAnimation()
        {
            var featureActionBuilder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);

            featureActionBuilder.Add(base.BuildIdleToMakeRequestAnimation());

            // When "FlyCoinFeature" is available, the next request also waits, in parallel with
            // the base animation, for "FlyChanellId" to stop.
            if (FeaturesEventDto.IsFeatureAvailable("FlyCoinFeature"))
            {
                featureActionBuilder.Add(new WaitForChannelStopAction("FlyChanellId", _animationPlayer));
            }

            return featureActionBuilder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines()
        {
            if (FeaturesEventDto.IsFeatureAvailable("Win Lines"))
            {
                return PinataActionBuilder.GetFlyAndProgressAnimation(CurrentResponse, FeaturesEventDto, _eventBusService, _animationPlayer, GameEnvironment.SlotEventDispatcher, GetDisableBottomPanelAction(), GetEnableBottomPanelAction());
            }

            return new EmptyIntervalAction();
        }

        void OnStopEntered()
        {
            // Locks the button when index 0 has just finished. The matching "UnlockButton" is
            // published later by the fly-and-progress sequence, after its wait.
            if (CurrentResponse.Progressive.IsProgressiveJustFinished(0))
            {
                _eventBusService.PublishSimple("InternalSlot", "LockButton");
            }
        }

        void OnBonusGameServiceUnavailable(global::BonusGame.Api.Model.Dto.BonusGameData data)
        {
            // Only an automatic launch sends the player back to the lobby, with the reality check
            // destination. Other launch modes are ignored.
            if (data.LaunchMode == global::BonusGame.Api.Model.Dto.BonusLaunchModes.Auto)
            {
                new BackToLobbyCommand(GameEnvironment.SlotEventDispatcher, ArenaDestination.RealityCheckAction).Execute();
            }
        }
    }
}

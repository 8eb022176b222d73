/*
 * Builds the Smashomania regular-spin animation timeline by overriding the data-driven base
 * component's phase hooks and delegating the game-specific actions to SmashomaniaActionBuilder.
 * During initialization it wraps the Init-to-Idle animation so a bonus-game restore attempt plays
 * before the original one, and it subscribes to two bonus-game failure events. At each later phase
 * it combines base actions with builder actions, guarded by feature availability in
 * FeaturesEventDto and by whether the current response's progressive has just finished. The event
 * subscriptions are collected in a list and released in OnDispose.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Extensions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.SlotEventDispatcher;
using BonusGame.Api.Model.Dto;
using EventBus;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;

namespace BRITEVEX.Machines.Games.Game427.Slot.AnimationComponents
{
    internal class SmashomaniaRegularSpinAnimationComponent : DataDrivenRegularSpinAnimationComponent
    {
        private readonly IChannelControllable _animationPlayer;
        private readonly SmashomaniaActionBuilder _actionBuilder;
        private readonly IBonusGameStorage _bonusGameStorage;
        private readonly IEventBusService _eventBusService;
        /// <summary>
        /// Holds the event-bus subscriptions made in OnInitialize so that OnDispose can release
        /// them together.
        /// </summary>
        private readonly List<IDisposable> _subscriptions;

        public SmashomaniaRegularSpinAnimationComponent
        (
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            AnimationPlayerComponent animationPlayerComponent,
            IEventBusService eventBusService,
            IBonusGameStorage bonusGameStorage
        )
        : base(machinesEventAggregator, reelsAnimationBuilderComponent, null)
        {
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
            _actionBuilder = new SmashomaniaActionBuilder();
            _bonusGameStorage = bonusGameStorage;
            _eventBusService = eventBusService;

            _subscriptions = new List<IDisposable>();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Captured before SetLazyAnimation replaces the transition's animation, so the lambda
            // still runs the original base animation rather than only the new one.
            var baseAction = StateMachine.InitToIdle.Action;

            // When the transition plays, the bonus-game restore attempt runs first, then the
            // original animation; if the base had none, an empty action keeps the series valid.
            StateMachine.InitToIdle.SetLazyAnimation((action) =>
                new SeriesAction
                (
                    _actionBuilder.TryRestoreBonusGame
                    (
                        EnableBottomPanelByFeatureId(_eventBusService, "BonusGameLockFeature", true),
                        GameEnvironment.SlotEventDispatcher
                    ),
                    baseAction ?? new EmptyIntervalAction()
                ));

            // Both unavailability events are routed to the same handler, so a service failure and
            // a resources failure are handled identically.
            _subscriptions.Add
            (
                _eventBusService.Subscribe<BonusGameData>
                (
                    "BRITEVEX.BonusGame",
                    "BonusGameServiceUnavailable",
                    OnBonusGameServiceUnavailable
                )
            );

            _subscriptions.Add
            (
                _eventBusService.Subscribe<BonusGameData>
                (
                    "BRITEVEX.BonusGame",
                    "BonusGameResourcesUnavailable",
                    OnBonusGameServiceUnavailable
                )
            );
        }

        protected override bool HandleEvent(Core.Controllers.Infra.Events.IEvent e)
        {
            // On this event the init animations are queued, and the bottom panel is disabled on
            // the "InitChannel" channel; the matching enable action for the same feature id is the
            // one handed to TryRestoreBonusGame in OnInitialize.
            if (SimpleEventWithId.IsSimpleEvent(e, "AddInitAnimationsEvent"))
            {
                _actionBuilder.AddInitAnimation(_animationPlayer, FeaturesEventDto);

                _animationPlayer.AddInChannel
                (
                    "InitChannel",
                    DisableBottomPanelByFeatureId(_eventBusService, "BonusGameLockFeature")
                );
            }

            // Every event, matched or not, still reaches the base handler.
            return base.HandleEvent(e);
        }

        protected override AbstractIntervalAction GetFeatureAnimationDuringReelsStart()
        {
            return _actionBuilder.BuildAnimationDuringReelsStart(FeaturesEventDto);
        }

        protected override AbstractIntervalAction BuildIdleToMakeRequestAnimation()
        {
            // A parallel builder makes the base request animation and the game's own request
            // actions run at the same time rather than one after the other.
            var builder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);

            builder.Add(base.BuildIdleToMakeRequestAnimation());

            builder.Add
            (
                _actionBuilder.BuildIdleToMakeRequestActions
                (
                    FeaturesEventDto,
                    _animationPlayer
                )
            );

            return builder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            // Only when the progressive has just finished is the bottom panel disabled here;
            // GetFeatureAnimation re-enables it under the same check, so the panel stays locked
            // while the feature animation plays.
            builder.AddIf
            (
               IsProgressiveJustFinished(),
               GetDisableBottomPanelAction()
            );

            return builder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            // The feature animation is placed here only when "Win Lines" is not available;
            // otherwise it is added in GetFeatureAnimationDuringGeneralWinLines, so availability
            // decides which phase carries it. GetFeatureAnimation is passed as a method, not
            // called, so it is not built at this point.
            builder.AddIf
            (
                !FeaturesEventDto.IsFeatureAvailable("Win Lines"),
                new GCFriendlyLazyAction(GetFeatureAnimation)
            );

            return builder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines()
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            builder.AddActionIfFeatureAvailable
            (
                "Win Lines",
                new GCFriendlyLazyAction(GetFeatureAnimation)
            );

            return builder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterWinLines()
        {
            return _actionBuilder.BuildFeatureAnimationAfterWinLines
            (
                FeaturesEventDto,
                GameEnvironment.SlotState.IsAutospins
            );
        }

        /// <summary>
        /// No animation is played on the bonus-to-idle transition for this game.
        /// </summary>
        protected override AbstractIntervalAction BuildBonusToIdleAnimation
        (
            BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse,
            BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse
        )
        {
            return new EmptyIntervalAction();
        }

        /// <summary>
        /// Plays the game's feature animation with the bonus-game storage and its HasBonusGames
        /// flag, then re-enables the bottom panel if the progressive just finished, and finally
        /// plays the "MapsFeature" "Enable button" set if that feature is available.
        /// </summary>
        private AbstractIntervalAction GetFeatureAnimation()
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            builder.Add
            (
                _actionBuilder.BuildFeatureAnimation
                (
                    _animationPlayer,
                    FeaturesEventDto,
                    IsProgressiveJustFinished(),
                    GameEnvironment.SlotEventDispatcher,
                    _bonusGameStorage.HasBonusGames,
                    GameEnvironment.SlotState.IsAutospins,
                    _bonusGameStorage
                )
            );

            builder.AddIf
            (
               IsProgressiveJustFinished(),
               GetEnableBottomPanelAction()
            );

            builder.AddSetIfFeatureAvailable("MapsFeature", "Enable button");

            return builder.Build();
        }

        /// <summary>
        /// Reads CurrentResponse on every call, so each phase checks the response that is current
        /// when that phase is built.
        /// </summary>
        private bool IsProgressiveJustFinished()
        {
            return CurrentResponse.Progressive.IsProgressiveJustFinished();
        }

        private void OnBonusGameServiceUnavailable(BonusGameData data)
        {
            // Only the Server launch mode sends the player back to the lobby; for any other mode
            // the event is ignored.
            if (data.LaunchMode == BonusLaunchModes.Server)
            {
                new BackToLobbyCommand(GameEnvironment.SlotEventDispatcher).Execute();
            }
        }

        protected override void OnDispose()
        {
            // Subscriptions are released before base cleanup so no bonus-game event reaches the
            // handler while the component is being torn down.
            _subscriptions.DisposeAll();

            base.OnDispose();
        }
    }
}

/*
 * Builds the regular-spin animation sequences for Game462 by overriding hooks of the data-driven
 * base component. Whenever pending bonus games are stored, it disables the bottom panel first,
 * starts the bonus game feature, resumes the state machine and enables the panel again. The
 * fly-coin animation runs in its own "FlyChanellId" channel before win lines, and the
 * idle-to-request animation waits for that channel to stop. On the init-to-idle transition it also
 * opens the progress map and re-enables the panel.
 */
using Autofac;
using Core.Controllers.Infra.Events;
using MinigameEngine.Manager;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Models;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using ReelsEngine.FreeGame.StateMachine.Transitions;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using static BRITEVEX.Machines.Slots.Games.Common.Actions.Builders.CompositeActionBuilder;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction;
using BRITEVEX.Machines.Slots.Games.Common.EventHandlingStrategies;
using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using static BRITEVEX.SlotEventDispatcher.SimpleEventWithId;
using BRITEVEX.Machines.Slots;

namespace BRITEVEX.Machines.Games.Game462.Slot.AnimationComponents
{
    /// <summary>
    /// Despicable Wolf 3 regular spin animation component
    /// </summary>
    internal class DespicableWolf3RegularSpinAnimationComponent : DataDrivenRegularSpinAnimationComponent
    {
        #region Private

        /// <summary>
        /// Taken from the animation player component in the constructor; shared by the init
        /// channel, the fly channel and the wait that checks when the fly channel stops.
        /// </summary>
        private readonly IChannelControllable _animationPlayer;
        private readonly IBonusGameStorage    _bonusGameStorage;

        #endregion

        #region DespicableWolf3RegularSpinAnimationComponent

        public DespicableWolf3RegularSpinAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            AnimationPlayerComponent animationPlayerComponent,
            IBonusGameStorage bonusGameStorage)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent)
        {
            _animationPlayer  = animationPlayerComponent.AnimationPlayer;
            _bonusGameStorage = bonusGameStorage;
        }

        #endregion

        #region AbstractGame Members

        /// <summary>
        /// Lazy animation means the sequence is built only when the transition runs, so
        /// HasBonusGames is read then and not at initialisation.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Init path traced: with bonus games it disables the panel, starts the bonus game,
            // resumes and then opens the map and enables the panel; without them it only opens the
            // map and enables the panel.
            StateMachine
                .InitToIdle
                .SetLazyAnimation(() =>
                                      new SeriesAction(
                                          BuildPlayBonusGameAnimation(false),
                                          TryOpenMap()));
        }

        protected override bool HandleEvent(IEvent e)
        {
            // Disables the panel during init only when bonus games are pending; every event, this
            // one included, still goes to the base handler.
            if (IsSimpleEvent(e, "AddInitAnimationsEvent") && _bonusGameStorage.HasBonusGames)
            {
                _animationPlayer.AddInChannel(
                    "InitChannel",
                    GetDisableBottomPanelAction());
            }

            return base.HandleEvent(e);
        }

        /// <summary>
        /// Returns an empty series when no bonus games are pending; otherwise the panel disabled
        /// here is enabled again at the end of BuildPlayBonusGameAnimation's win-line path.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
        {
            var builder = CreateSeriesActionBuilder(FeaturesEventDto);

            if (_bonusGameStorage.HasBonusGames)
            {
                builder.Add(GetDisableBottomPanelAction());
            }

            return builder.Build();
        }

        /// <summary>
        /// Runs in parallel, so the request animation is not finished until both the base animation
        /// and any fly-coin channel have stopped.
        /// </summary>
        protected override AbstractIntervalAction BuildIdleToMakeRequestAnimation()
        {
            var builder = CreateParallelActionBuilder((FeaturesEventDto));

            builder.AddActionIfFeatureAvailable("FlyCoinFeature",
                new WaitForChannelStopAction("FlyChanellId", _animationPlayer));

            builder.Add(base.BuildIdleToMakeRequestAnimation());

            return builder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            var builder = CreateSeriesActionBuilder(FeaturesEventDto);

            // The twinkle plays in the series, while the fly sequence and the progressive meter
            // start are passed to the fly channel that BuildIdleToMakeRequestAnimation waits on.
            if (FeaturesEventDto.IsFeatureAvailable("FlyCoinFeature"))
            {
                builder.Add(FeaturesEventDto.GetAnimationById("FlyCoinFeature", "Twink Parallel"));

                builder.Add(
                    new PlayInChannelAction(
                        "FlyChanellId",
                        new SeriesAction(
                            FeaturesEventDto.GetAnimationById("FlyCoinFeature", "Fly Sequence"),
                            new StartFeatureAction("ProgressiveMeterFeatureId", 0, GameEnvironment.SlotEventDispatcher)),
                        _animationPlayer));
            }

            // Added on every spin, whether or not the fly-coin feature is available.
            builder.Add(new StartFeatureAction("Wolf3WheelMiniGame", 0,
                GameEnvironment.SlotEventDispatcher));

            return builder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterGeneralWinLines()
        {
            var result = BuildPlayBonusGameAnimation();

            return result;
        }

        #endregion

        /// <summary>
        /// Runs on every init-to-idle transition and always ends by enabling the bottom panel,
        /// which closes the init path's panel disable.
        /// </summary>
        private AbstractIntervalAction TryOpenMap()
        {
            var builder = CreateSeriesActionBuilder(FeaturesEventDto);

            builder.Add(new StartFeatureAction("OpenProgressMapFeature", 0,
                GameEnvironment.SlotEventDispatcher));

            builder.Add(GetEnableBottomPanelAction());

            return builder.Build();
        }

        /// <summary>
        /// With isWinLine true it plays the special-icon win line set and enables the panel itself;
        /// with false it disables the panel and leaves enabling to TryOpenMap. With no bonus games
        /// it returns an empty series.
        /// </summary>
        private AbstractIntervalAction BuildPlayBonusGameAnimation(bool isWinLine = true)
        {
            var builder = CreateSeriesActionBuilder(FeaturesEventDto);

            if (_bonusGameStorage.HasBonusGames)
            {
                builder.Add(
                    isWinLine
                        ? FeaturesEventDto.GetAnimationById("Win Lines", "Special icons win line animation Set")
                        : GetDisableBottomPanelAction());

                builder.Add(new StartFeatureAction(
                    "BonusGameFeature",
                    0,
                    GameEnvironment.SlotEventDispatcher));

                builder.Add(
                    new FuncIntervalAction(
                        () =>
                        {
                            // Resumes the state machine once the bonus game feature has been
                            // started in the series.
                            StateMachine.Resume();
                        },
                        true));

                // Only the win-line path enables the panel here, so the init path does not enable
                // it before TryOpenMap runs.
                builder.AddIf(isWinLine, GetEnableBottomPanelAction());
            }

            return builder.Build();
        }
    }
}

/*
 * Adds duck, fly-coin, icon and bonus-game sequences to the data-driven regular-spin animation
 * flow. OnInitialize creates the duck and bonus-game builders and replaces two transitions.
 * Init-to-idle now plays the bonus game before its earlier action, and end-free-spins-to-idle
 * plays the duck mode change. The other overrides build series or parallel composites from
 * FeaturesEventDto, adding feature-gated entries only when that feature is available.
 * HasBonusGames locks the bottom panel after the reels stop. The Win Lines flag, tested with
 * opposite conditions in two hooks, picks where the bonus game is appended.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.AnimationComponents
{
    #region Namespaces.

    using System;
    using Core.Controllers.Infra.Events;
    using BRITEVEX.SlotEventDispatcher;
    #pragma warning disable SA1304 // NonPrivateReadonlyFieldsMustBeginWithUpperCaseLetter

    using _AbstractInterval = global::Monosyne.Actions.Interval.AbstractIntervalAction;
    using _AnimationChannelSet = BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer.PlayInChannelAction;
    using _Builder = BRITEVEX.Machines.Slots.Games.Common.Actions.Builders.ICompositeActionBuilder;
    using _CompositeBuilder = Actions.Builders.CompositeActionBuilder;
    using _IChannelControllable = BRITEVEX.AnimationPlayer.Contracts.IChannelControllable;
    using _WaitForChannelStopAction = BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer.WaitForChannelStopAction;

    #endregion Namespaces.

    public class DuckyStrikeRegularSpinAnimationComponent : DataDrivenAnimationComponents.DataDrivenRegularSpinAnimationComponent
    {
        private readonly global::EventBus.IEventBusService _eventBusService;
        /// <summary>
        /// Taken from the animation player component. It plays fly-coin sets, waits on the fly and
        /// anticipation channels, and receives the init panel lock.
        /// </summary>
        private readonly _IChannelControllable _animationPlayer;
        private readonly global::BRITEVEX.Machines.Slots.Components.BonusGame.Contracts.IBonusGameStorage _bonusGameStorage;

        /// <summary>
        /// Both builders are created in OnInitialize and stay null until then.
        /// </summary>
        private DuckyStrikeBonusGameAnimationBuilder _bonusGameAnimationBuilder;
        private DucksFeatureAnimationBuilder _ducksFeatureAnimationBuilder;

        public DuckyStrikeRegularSpinAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            BRITEVEX.Machines.Slots.Games.Common.ReelActions.ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer.AnimationPlayerComponent animationPlayerComponent,
            global::EventBus.IEventBusService eventBusService,
            global::BRITEVEX.Machines.Slots.Components.BonusGame.Contracts.IBonusGameStorage bonusGameStorage)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent)
        {
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
            _eventBusService = eventBusService;
            _bonusGameStorage = bonusGameStorage;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            _ducksFeatureAnimationBuilder = new DucksFeatureAnimationBuilder(_eventBusService);

            // Captured before SetLazyAnimation replaces the transition, so the new series can
            // still run the original init-to-idle action after the bonus game. When there was
            // none, an empty interval action takes its place.
            _AbstractInterval initToIdleAction = StateMachine.InitToIdle.Action;

            _bonusGameAnimationBuilder = new DuckyStrikeBonusGameAnimationBuilder(
                _eventBusService,
                GameEnvironment.SlotEventDispatcher,
                StateMachine,
                _bonusGameStorage);

            StateMachine.InitToIdle
                .SetLazyAnimation(() =>
                {
                    return new Monosyne.Actions.SeriesAction(new _AbstractInterval[]
                    {
                        _bonusGameAnimationBuilder.BuildPlayBonusGameAnimation(FeaturesEventDto, EnableBottomPanelByFeatureId(_eventBusService, "BonusGameLockFeature")),
                        initToIdleAction ?? new Monosyne.Actions.Interval.EmptyIntervalAction()
                    });
                });
            // Leaving free spins for idle runs the duck mode change, with the carts bottom panel
            // disabled and re-enabled around it.
            StateMachine.EndFreeSpinToIdle
                .SetLazyAnimation(() =>
                {
                    return _ducksFeatureAnimationBuilder.BuildChangeModeAction(
                        DisableBottomPanelByFeatureId(_eventBusService, Carts.CartsFeatureConstants.CartsFeatureId),
                        EnableBottomPanelByFeatureId(_eventBusService, Carts.CartsFeatureConstants.CartsFeatureId),
                        FeaturesEventDto);
                });
        }

        /// <summary>
        /// In parallel: a wait for the fly channel (only with FlyCoinFeature), the duck move, and
        /// the base idle-to-request animation.
        /// </summary>
        protected override _AbstractInterval BuildIdleToMakeRequestAnimation()
        {
            _Builder animations = _CompositeBuilder.CreateParallelActionBuilder(FeaturesEventDto);

            animations
                .AddActionIfFeatureAvailable(
                    "FlyCoinFeature",
                    new _WaitForChannelStopAction("FlyChanellId", _animationPlayer));

            animations
                .Add(_ducksFeatureAnimationBuilder.BuildDuckMoveAction(FeaturesEventDto));
            animations
                .Add(base.BuildIdleToMakeRequestAnimation());

            return animations.Build();
        }

        /// <summary>
        /// On the simple event AddInitAnimationsEvent, a bottom-panel lock under
        /// BonusGameLockFeature is added to InitChannel. Every event, this one included, still goes
        /// to the base handler, and its result is returned.
        /// </summary>
        protected override bool HandleEvent(IEvent e)
        {
            if (SimpleEventWithId.IsSimpleEvent(e, "AddInitAnimationsEvent"))
            {
                _animationPlayer.AddInChannel("InitChannel", DisableBottomPanelByFeatureId(_eventBusService, "BonusGameLockFeature"));
            }

            return base.HandleEvent(e);
        }

        /// <summary>
        /// In series: wait for the anticipation channel, then lock the bottom panel if bonus games
        /// are pending. The bonus-game animation later receives the matching enable action.
        /// </summary>
        protected override _AbstractInterval GetFeatureAnimationAfterReelsStop()
        {
            _Builder builder = _CompositeBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            builder
                .AddActionIfFeatureAvailable(
                    "AnticipationFeature",
                    new _WaitForChannelStopAction(
                        "AnticipationChannel",
                        _animationPlayer));

            // if bonus game lock feature 
            if (_bonusGameStorage.HasBonusGames == true)
            {
                builder.Add(DisableBottomPanelByFeatureId(_eventBusService, "BonusGameLockFeature"));
            }

            return builder.Build();
        }

        /// <summary>
        /// A series whose first step is a parallel group of the fly-coin set and the icon Play Set.
        /// The icon Stop Set and a wait for the fly channel follow, and no bonus-game step is
        /// added.
        /// </summary>
        protected override _AbstractInterval GetFeatureAnimationBeforeWinLines()
        {
            _Builder builder = _CompositeBuilder.CreateParallelActionBuilder(FeaturesEventDto);

            _Builder parallelWinningAnimations = _CompositeBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            if (FeaturesEventDto.IsFeatureAvailable("FlyCoinFeature"))
            {
                // With bonus games pending, the fly channel plays Show Set; otherwise it plays
                // Anim Set.
                if (_bonusGameStorage.HasBonusGames)
                {
                    builder.Add(new _AnimationChannelSet(
                        "FlyChanellId",
                        FeaturesEventDto.GetAnimationById("FlyCoinFeature", "Show Set"),
                        _animationPlayer));
                }
                else
                {
                    builder.Add(new _AnimationChannelSet(
                        "FlyChanellId",
                        FeaturesEventDto.GetAnimationById("FlyCoinFeature", "Anim Set"),
                        _animationPlayer));
                }
            }

            builder
                .AddSetIfFeatureAvailable("IconAnimationFeature", "Play Set");

            // Closing the parallel group here makes the following Stop Set and channel wait start
            // only after all of the group finishes.
            parallelWinningAnimations.Add(builder.Build());

            parallelWinningAnimations
                .AddSetIfFeatureAvailable("IconAnimationFeature", "Stop Set");
            parallelWinningAnimations
                .AddActionIfFeatureAvailable("FlyCoinFeature", new _WaitForChannelStopAction("FlyChanellId", _animationPlayer));

            return parallelWinningAnimations.Build();
        }

        /// <summary>
        /// Plays the bonus game here only when Win Lines is available and bonus games exist.
        /// Example: Win Lines available and HasBonusGames true adds it; Win Lines unavailable
        /// leaves this series empty.
        /// </summary>
        protected override _AbstractInterval GetFeatureAnimationAfterGeneralWinLines()
        {
            Features.FeatureEvent.IFeatureBuilderGeneralInfo winLinesInfo = FeaturesEventDto.GetFeatureBuilderInfo("Win Lines");

            _Builder builder = _CompositeBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            if (winLinesInfo.IsAvailable && _bonusGameStorage.HasBonusGames)
            {
                builder.Add(_bonusGameAnimationBuilder.BuildPlayBonusGameAnimation(FeaturesEventDto, EnableBottomPanelByFeatureId(_eventBusService, "BonusGameLockFeature"), true));
            }

            return builder.Build();
        }

        /// <summary>
        /// The opposite Win Lines case to the hook above: the bonus game is added only when Win
        /// Lines is unavailable and bonus games exist.
        /// </summary>
        protected override _AbstractInterval GetFeatureAnimationAfterWinLines()
        {
            Features.FeatureEvent.IFeatureBuilderGeneralInfo winLinesInfo = FeaturesEventDto.GetFeatureBuilderInfo("Win Lines");

            _Builder builder = _CompositeBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            if (!winLinesInfo.IsAvailable && _bonusGameStorage.HasBonusGames)
            {
                builder.Add(_bonusGameAnimationBuilder.BuildPlayBonusGameAnimation(FeaturesEventDto, EnableBottomPanelByFeatureId(_eventBusService, "BonusGameLockFeature"), true));
            }

            return builder.Build();
        }

        /// <summary>
        /// Only the icon Stop Set, gated on IconAnimationFeature.
        /// </summary>
        protected override _AbstractInterval GetFeatureAnimationDuringReelsStart()
        {
            _Builder builder = _CompositeBuilder.CreateParallelActionBuilder(FeaturesEventDto);

            builder
                .AddSetIfFeatureAvailable("IconAnimationFeature", "Stop Set");

            return builder.Build();
        }
    }
}

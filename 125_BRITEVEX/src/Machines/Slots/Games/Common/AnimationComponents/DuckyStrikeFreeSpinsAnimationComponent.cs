/*
 * Adds duck-mode, fly-coin, icon and bonus-game sequences to the data-driven free-spins animation
 * flow. Each override assembles a series or parallel composite from FeaturesEventDto.
 * Feature-gated entries join it only when that feature is available, and several overrides wrap
 * the base class's own animation. The duck and bonus-game builders are created in OnInitialize, so
 * the overrides depend on initialization having run. HasBonusGames decides whether the bottom
 * panel is locked after the reels stop, which fly-coin set plays, and whether the bonus game plays
 * after win lines.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.AnimationComponents
{
    #region Namespaces.

    using System;
    #pragma warning disable SA1304 // NonPrivateReadonlyFieldsMustBeginWithUpperCaseLetter
    using _AbstractInterval = global::Monosyne.Actions.Interval.AbstractIntervalAction;
    using _AnimationChannelSet = BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer.PlayInChannelAction;
    using _Builder = BRITEVEX.Machines.Slots.Games.Common.Actions.Builders.ICompositeActionBuilder;
    using _CompositeBuilder = Actions.Builders.CompositeActionBuilder;
    using _IChannelControllable = BRITEVEX.AnimationPlayer.Contracts.IChannelControllable;
    using _WaitForChannelStopAction = BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer.WaitForChannelStopAction;

    #endregion Namespaces.

    public class DuckyStrikeFreeSpinsAnimationComponent : DataDrivenAnimationComponents.DataDrivenFreeSpinsAnimationComponent
    {
        /// <summary>
        /// Taken from the animation player component at construction. It plays the fly-coin sets
        /// and is polled for the fly and anticipation channels stopping.
        /// </summary>
        private readonly _IChannelControllable _animationPlayer;
        private readonly global::BRITEVEX.Machines.Slots.Components.BonusGame.Contracts.IBonusGameStorage _bonusGameStorage;
        private readonly global::EventBus.IEventBusService _eventBusService;

        /// <summary>
        /// Both builders are created in OnInitialize from the event bus, slot event dispatcher,
        /// state machine and bonus storage, and are null before that.
        /// </summary>
        private DuckyStrikeBonusGameAnimationBuilder _bonusGameAnimationBuilder;
        private DucksFeatureAnimationBuilder _ducksFeatureAnimationBuilder;

        public DuckyStrikeFreeSpinsAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            BRITEVEX.Machines.Slots.Games.Common.ReelActions.ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer.AnimationPlayerComponent animationPlayerComponent,
            global::BRITEVEX.Machines.Slots.Components.BonusGame.Contracts.IBonusGameStorage bonusGameStorage,
            global::EventBus.IEventBusService eventBusService,
            BRITEVEX.Machines.SlotEngine.ArtEngine.Core.ArtEngineComponent artMainEngine = null)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine)
        {
            _bonusGameStorage = bonusGameStorage;
            _eventBusService = eventBusService;
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            _ducksFeatureAnimationBuilder = new DucksFeatureAnimationBuilder(_eventBusService);
            _bonusGameAnimationBuilder = new DuckyStrikeBonusGameAnimationBuilder(
                _eventBusService,
                GameEnvironment.SlotEventDispatcher,
                StateMachine,
                _bonusGameStorage);

            // The recovery animation is replaced only when the transition already has an action.
            // Because the series is built inside a lambda, FeaturesEventDto is read when the
            // lambda runs, not at initialization.
            if (StateMachine.InitToFreeSpinRecovery.Action != null)
            {
                StateMachine.InitToFreeSpinRecovery.SetLazyAnimation(() =>
                {
                    return new Monosyne.Actions.SeriesAction(new _AbstractInterval[]
                    {
                            _bonusGameAnimationBuilder.BuildPlayBonusGameAnimation(FeaturesEventDto, EnableBottomPanelByFeatureId(_eventBusService, "BonusGameLockFeature")),
                    });
                });
            }
        }

        /// <summary>
        /// In series, the ducks change mode first, with the carts bottom panel disabled and
        /// re-enabled around the change. The base begin-to-free-spin animation follows.
        /// </summary>
        protected override _AbstractInterval BuildBeginFreeSpinToFreeSpin()
        {
            _Builder builder =
                _CompositeBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            builder.Add(_ducksFeatureAnimationBuilder.BuildChangeModeAction(
                DisableBottomPanelByFeatureId(_eventBusService, Carts.CartsFeatureConstants.CartsFeatureId),
                EnableBottomPanelByFeatureId(_eventBusService, Carts.CartsFeatureConstants.CartsFeatureId),
                FeaturesEventDto));
            builder.Add(base.BuildBeginFreeSpinToFreeSpin());

            return builder.Build();
        }

        /// <summary>
        /// In parallel: a wait for the fly channel (only with FlyCoinFeature), the duck move, and
        /// the base start-spin animation.
        /// </summary>
        protected override _AbstractInterval BuildStartSpinAnimation()
        {
            _Builder builder = _CompositeBuilder.CreateParallelActionBuilder(FeaturesEventDto);

            builder
                .AddActionIfFeatureAvailable(
                    "FlyCoinFeature",
                    new _WaitForChannelStopAction("FlyChanellId", _animationPlayer));
            builder.Add(_ducksFeatureAnimationBuilder.BuildDuckMoveAction(FeaturesEventDto));
            builder.Add(base.BuildStartSpinAnimation());

            return builder.Build();
        }

        /// <summary>
        /// In series: wait for the anticipation channel to stop, then lock the bottom panel under
        /// BonusGameLockFeature if bonus games are pending. The matching enable action is later
        /// handed to the bonus-game animation.
        /// </summary>
        protected override _AbstractInterval GetFeatureAnimationAfterReelsStop()
        {
            _Builder builder = _CompositeBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            builder.AddActionIfFeatureAvailable(
                "AnticipationFeature",
                new _WaitForChannelStopAction("AnticipationChannel", _animationPlayer));

            // if bonus game lock feature 
            if (_bonusGameStorage.HasBonusGames == true)
            {
                builder.Add(DisableBottomPanelByFeatureId(_eventBusService, "BonusGameLockFeature"));
            }

            return builder.Build();
        }

        /// <summary>
        /// Builds a series whose first step is a parallel group: the fly-coin set together with the
        /// icon Play Set. After the group come the icon Stop Set, a wait for the fly channel and,
        /// in one case, the bonus game.
        /// </summary>
        protected override _AbstractInterval GetFeatureAnimationBeforeWinLines()
        {
            _Builder builder = _CompositeBuilder
                .CreateParallelActionBuilder(FeaturesEventDto);

            Features.FeatureEvent.IFeatureBuilderGeneralInfo winLinesInfo = FeaturesEventDto.GetFeatureBuilderInfo("Win Lines");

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

            // The parallel group is built and closed here, so the Stop Set and the channel wait
            // that follow run only after the whole group.
            parallelWinningAnimations.Add(builder.Build());

            parallelWinningAnimations
                    .AddSetIfFeatureAvailable("IconAnimationFeature", "Stop Set");
            parallelWinningAnimations
                    .AddActionIfFeatureAvailable("FlyCoinFeature", new _WaitForChannelStopAction("FlyChanellId", _animationPlayer));

            // Example: with Win Lines unavailable and HasBonusGames true, the bonus game is
            // appended and its last argument is true. If either condition fails, nothing is added
            // here.
            if (!winLinesInfo.IsAvailable && _bonusGameStorage.HasBonusGames)
            {
                parallelWinningAnimations.Add(_bonusGameAnimationBuilder.BuildPlayBonusGameAnimation(FeaturesEventDto, EnableBottomPanelByFeatureId(_eventBusService, "BonusGameLockFeature"), true));
            }

            return parallelWinningAnimations.Build();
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

        /// <summary>
        /// Runs the base animation and, when bonus games exist, the bonus game in parallel. The Win
        /// Lines flag is not checked here.
        /// </summary>
        protected override _AbstractInterval GetFeatureAnimationAfterGeneralWinLines()
        {
            _Builder builder = _CompositeBuilder.CreateParallelActionBuilder(FeaturesEventDto);

            builder.Add(base.GetFeatureAnimationAfterGeneralWinLines());

            if (_bonusGameStorage.HasBonusGames)
            {
                builder.Add(_bonusGameAnimationBuilder.BuildPlayBonusGameAnimation(FeaturesEventDto, EnableBottomPanelByFeatureId(_eventBusService, "BonusGameLockFeature"), true));
            }

            return builder.Build();
        }
    }
}

using EventBus;
using EventBus.Events.Data;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.AnimationActions.EventBus;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Renvatra.Contracts;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;

namespace BRITEVEX.Machines.Games.Game488.Slot.AnimationComponents
{
    /// <summary>
    /// Component that responsible for play animation of scatter spin.
    /// </summary>
    public class ChasingFirefliesScatterSpinAnimationComponent : DataDrivenScatterAnimationComponent
    {
        /// <summary>
        /// Machines Engine using for managing Spine animation.
        /// </summary>
        private readonly IChannelControllable _animationPlayer;
        /// <summary>
        /// Read on every spin to decide whether the bonus sequence is added, so the value reflects
        /// the current spin.
        /// </summary>
        private readonly IBonusGameStorage _bonusGameStorage;
        private readonly IEventBusService _eventBusService;

        /// <summary>
        /// Both builders need GameEnvironment and are created in OnInitialize; calling any Get
        /// method before initialization would meet null builders.
        /// </summary>
        private ChasingFirefliesBonusGameAnimationBuilder _bonusGameAnimationBuilder;
        private ChasingFirefliesWildCollectingAnimationBuilder _wildCollectingAnimationBuilder;

        /// <summary>
        /// Cconstructor.
        /// </summary>
        /// <param name="machinesEventAggregator">event mediator for Slot Machines event bus</param>
        /// <param name="reelsAnimationBuilderComponent">Component builds animation for reels stop/start</param>
        /// <param name="animationPlayerComponent"> Animation player. </param>
        /// <param name="bonusGameStorage"> Bonus game storage. </param>
        /// <param name="eventBusService"> Slot event bus. </param>
        /// <param name="artMainEngine"> Art Engine. </param>
        public ChasingFirefliesScatterSpinAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            AnimationPlayerComponent animationPlayerComponent,
            IBonusGameStorage bonusGameStorage,
            IEventBusService eventBusService,
            ArtEngineComponent artMainEngine = null) : base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine)
        {
            _bonusGameStorage = bonusGameStorage;
            _eventBusService = eventBusService;
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
        }

        /// <summary>
        /// Raises OnInitialize event.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The unlock action passed here ends the bonus with the panel enabled again. Unlike
            // the regular spin, this class adds no lock step of its own.
            _bonusGameAnimationBuilder = new ChasingFirefliesBonusGameAnimationBuilder(
                _eventBusService,
                GameEnvironment.SlotEventDispatcher,
                GameEnvironment,
                EnableBottomPanelByFeatureId(_eventBusService, "BonusGameLockFeature", true));

            // Only used while free spins run; it checks itself for spins left and for whether the
            // feature is available.
            _wildCollectingAnimationBuilder = new ChasingFirefliesWildCollectingAnimationBuilder(GameEnvironment);
        }

        /// <summary>
        /// Creates the feature action that is played during running of animation of reels.
        /// </summary>
        /// <returns>Feature action.</returns>
        protected override AbstractIntervalAction GetFeatureAnimationDuringReelsStart()
        {
            var actionBuilder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);

            actionBuilder.AddSetIfFeatureAvailable("IconAnimationFeature", "Stop Set");

            return actionBuilder.Build();
        }

        /// <summary>
        /// Creates the feature action that is played before wins animation.
        /// </summary>
        /// <returns>Feature action.</returns>
        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            // Filled and nested only on the non-free-spin path; during free spins it stays empty
            // and unused.
            var parallelActionBuilder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);
            var seriesActionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            // The coin fly belongs to the base game, and wild collecting belongs to free spins;
            // exactly one of the two is added per spin.
            if (!GameEnvironment.SlotState.IsFreespins)
            {
                if (FeaturesEventDto.IsFeatureAvailable("FlyCoinFeature"))
                {
                    parallelActionBuilder.Add(new PlayInChannelAction("FlyChanellId",
                        FeaturesEventDto.GetAnimationById("FlyCoinFeature", "Anim Set"), _animationPlayer, true));

                    // The nesting and the wait sit inside the feature check, so with the feature
                    // off no empty parallel step is added.
                    seriesActionBuilder.Add(parallelActionBuilder.Build());
                    seriesActionBuilder.AddActionIfFeatureAvailable(
                        "FlyCoinFeature",
                        new WaitForChannelStopAction("FlyChanellId", _animationPlayer));
                }
            }
            else
            {
                seriesActionBuilder.Add(_wildCollectingAnimationBuilder.BuildPlayAnimation(FeaturesEventDto));
            }

            // Same rule as the regular spin: the bonus starts here only when win lines are not
            // available; otherwise it starts after them.
            if (!FeaturesEventDto.GetFeatureBuilderInfo("Win Lines").IsAvailable &&
                _bonusGameStorage.HasBonusGames)
            {
                seriesActionBuilder.AppendBuilder(_bonusGameAnimationBuilder
                    .GetBonusGameActionBuilder(FeaturesEventDto));
            }

            return seriesActionBuilder.Build();
        }

        /// <summary>
        /// Creates the feature action that is played during general win animation.
        /// </summary>
        /// <returns>Feature action.</returns>
        protected override AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines()
        {
            var actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            // The stop set follows the play set so icons are idle before a possible bonus start.
            actionBuilder.AddSetIfFeatureAvailable("IconAnimationFeature", "Play Set");
            actionBuilder.AddSetIfFeatureAvailable("IconAnimationFeature", "Stop Set");

            return actionBuilder.Build();
        }

        /// <summary>
        /// Creates the feature action that is played after general win animation.
        /// </summary>
        /// <returns>Feature action.</returns>
        protected override AbstractIntervalAction GetFeatureAnimationAfterGeneralWinLines()
        {
            var actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            // On this path win lines were available, so the before-win-lines hook skipped the
            // bonus and it starts here.
            if (_bonusGameStorage.HasBonusGames)
            {
                actionBuilder.AppendBuilder(_bonusGameAnimationBuilder.GetBonusGameActionBuilder(FeaturesEventDto));
            }

            return actionBuilder.Build();
        }
    }
}

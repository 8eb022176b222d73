using EventBus;
using EventBus.Events.Data;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.EventBus;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Renvatra.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;

namespace BRITEVEX.Machines.Games.Game488.Slot.AnimationComponents
{
    /// <summary>
    /// Component that responsible for play animation of regular spin.
    /// </summary>
    internal class ChasingFirefliesRegularSpinAnimationComponent : DataDrivenRegularSpinAnimationComponent
    {
        /// <summary>
        /// Machines Engine using for managing Spine animation.
        /// </summary>
        private readonly IChannelControllable _animationPlayer;
        /// <summary>
        /// Used both to lock and to unlock the bottom panel, so the same bus must reach both the
        /// bonus builder and the lock action.
        /// </summary>
        private readonly IEventBusService _eventBusService;
        private readonly IBonusGameStorage _bonusGameStorage;

        /// <summary>
        /// Created in OnInitialize, not in the constructor, because it needs GameEnvironment, which
        /// the base sets up only during initialization.
        /// </summary>
        private ChasingFirefliesBonusGameAnimationBuilder _bonusGameAnimationBuilder;
        
        /// <summary>
        /// Cconstructor.
        /// </summary>
        /// <param name="machinesEventAggregator">event mediator for Slot Machines event bus</param>
        /// <param name="reelsAnimationBuilderComponent">Component builds animation for reels stop/start</param>
        /// <param name="animationPlayerComponent"> Animation player. </param>
        /// <param name="eventBusService"> Slot event bus. </param>
        /// <param name="bonusGameStorage"> Bonus game storage. </param>
        public ChasingFirefliesRegularSpinAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            AnimationPlayerComponent animationPlayerComponent,
            IEventBusService eventBusService,
            IBonusGameStorage bonusGameStorage) : base(machinesEventAggregator, reelsAnimationBuilderComponent, null)
        {
            // Only the player is kept, not the component, so every channel action in this class
            // shares this one player.
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
            _eventBusService = eventBusService;
            _bonusGameStorage = bonusGameStorage;
        }

        /// <summary>
        /// Raises OnInitialize event.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The last argument is the unlock action, passed in so the bonus sequence ends by
            // enabling the panel that the lock feature disabled.
            _bonusGameAnimationBuilder = new ChasingFirefliesBonusGameAnimationBuilder(
                _eventBusService,
                GameEnvironment.SlotEventDispatcher,
                GameEnvironment,
                EnableBottomPanelByFeatureId(_eventBusService, "BonusGameLockFeature", true));
            
            // Recovery sequence: lock the panel first, then run the bonus game, so a resumed
            // session cannot use the panel while the bonus plays.
            var recoveryBonusActionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            recoveryBonusActionBuilder.Add(DisableBottomPanelByFeatureId(_eventBusService, "BonusGameLockFeature"));
            recoveryBonusActionBuilder.AppendBuilder(_bonusGameAnimationBuilder.GetBonusGameActionBuilder(FeaturesEventDto));
            
            // Both recovery transitions build lazily, so the actions are created when the
            // transition runs and read the feature data present then, not at initialization.
            StateMachine.InitToFreeSpinRecovery.SetLazyAnimation(() => recoveryBonusActionBuilder.Build());
            StateMachine.InitToIdle.SetLazyAnimation(() => recoveryBonusActionBuilder.Build());
        }

        /// <summary>
        /// Creates the feature action that should be played after reels animation.
        /// </summary>
        /// <returns>Feature action.</returns>
        protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
        {
            var actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            // Waits for any anticipation effect to finish before the panel is locked, so the lock
            // never cuts into that effect.
            actionBuilder.AddActionIfFeatureAvailable("AnticipationFeature",
                new WaitForChannelStopAction("AnticipationChannel", _animationPlayer));

            // The panel is locked right after the reels stop only when a bonus game is pending;
            // the bonus builder unlocks it later.
            if (_bonusGameStorage.HasBonusGames)
            {
                actionBuilder.Add(DisableBottomPanelByFeatureId(_eventBusService, "BonusGameLockFeature"));
            }

            return actionBuilder.Build();
        }

        /// <summary>
        /// Creates the feature action that should be played shortly after reels -started- action (dancing reels,
        /// reels effect, ...).
        /// </summary>
        /// <returns>Feature action.</returns>
        protected override AbstractIntervalAction GetFeatureAnimationDuringReelsStart()
        {
            var actionBuilder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);

            actionBuilder.AddSetIfFeatureAvailable("IconAnimationFeature", "Stop Set");

            return actionBuilder.Build();
        }

        /// <summary>
        /// Creates the feature action that should be played before wins animation.
        /// </summary>
        /// <returns>Feature action.</returns>
        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            // The parallel builder holds the coin fly alone; it is nested in the series so the
            // wait and vibration that follow run after it starts.
            var parallelActionBuilder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);
            var seriesActionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            if (FeaturesEventDto.IsFeatureAvailable("FlyCoinFeature"))
            {
                // The coin fly plays in a named channel, and the wait below uses the same name;
                // renaming one without the other makes the wait stop matching.
                parallelActionBuilder.Add(new PlayInChannelAction("FlyChanellId",
                    FeaturesEventDto.GetAnimationById("FlyCoinFeature", "Anim Set"), _animationPlayer, true));
            }

            seriesActionBuilder.Add(parallelActionBuilder.Build());
            seriesActionBuilder.AddActionIfFeatureAvailable(
                "FlyCoinFeature",
                new WaitForChannelStopAction("FlyChanellId", _animationPlayer));

            // Vibrates only when a bonus game is pending, after the coin fly has ended, just
            // before the bonus starts.
            seriesActionBuilder.AddIf(_bonusGameStorage.HasBonusGames,
                new PublishRequestAction<UnitSerializable>(_eventBusService, "Vibration", "Vibrate",
                    new VibrateData { VibrateType = 5 }));

            // With no win lines the after-win-lines hook would not bring in the bonus, so it
            // starts here; when win lines are available it starts after them, so it never runs
            // twice in one spin.
            if (!FeaturesEventDto.GetFeatureBuilderInfo("Win Lines").IsAvailable &&
                _bonusGameStorage.HasBonusGames)
            {
                seriesActionBuilder.AppendBuilder(_bonusGameAnimationBuilder
                    .GetBonusGameActionBuilder(FeaturesEventDto));
            }

            return seriesActionBuilder.Build();
        }

        /// <summary>
        /// Creates the feature action that should be played during general wins animation.
        /// </summary>
        /// <returns>Feature action.</returns>
        protected override AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines()
        {
            var actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            // The play set is followed by the stop set, so icons are reset before the after-win
            // step, which may start the bonus.
            actionBuilder.AddSetIfFeatureAvailable("IconAnimationFeature", "Play Set");
            actionBuilder.AddSetIfFeatureAvailable("IconAnimationFeature", "Stop Set");

            return actionBuilder.Build();   
        }

        /// <summary>
        /// Creates the feature action that should be played after general wins animation.
        /// </summary>
        /// <returns>Feature action.</returns>
        protected override AbstractIntervalAction GetFeatureAnimationAfterGeneralWinLines()
        {
            var actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            // Paired with the win-lines check in GetFeatureAnimationBeforeWinLines: the bonus
            // starts here only on the path where win lines are available.
            if (_bonusGameStorage.HasBonusGames)
            {
                actionBuilder.AppendBuilder(_bonusGameAnimationBuilder.GetBonusGameActionBuilder(FeaturesEventDto));
            }

            return actionBuilder.Build();
        }
    }
}

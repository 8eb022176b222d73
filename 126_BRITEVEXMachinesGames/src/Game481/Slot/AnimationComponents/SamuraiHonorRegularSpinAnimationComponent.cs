/*
 * Builds the regular-spin animation phases with the same three statements as the free-spin
 * component. It also sets up what plays when the machine starts from its init state. OnInitialize
 * creates the statements and then a recovery series: disable the bottom panel, run the bonus
 * sequence, resume the state machine. That series is attached as a lazy animation to both the
 * init-to-free-spin-recovery and the init-to-idle transitions. The recovery builder is created
 * with the FeaturesEventDto that is current during OnInitialize, not the one current when a
 * transition later plays.
 */
using EventBus;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Games.Game481.Slot.AnimationComponents.Statements;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Scatter;
using BRITEVEX.Machines.Slots.Games.Common.AnimationComponentExtensions;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPicker;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPicker.States.ContinueLoop;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPicker.States.StopLoop;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.AnimationBuilders;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Completed.BonusGame;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Completed.Collector;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Completed.CoreReelAnimationStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.WinCollector;
using BRITEVEX.Machines.Slots.StateMachine;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.Shared.Dev.Infrastructure.Common;

namespace BRITEVEX.Machines.Games.Game481.Slot.AnimationComponents {
    public class SamuraiHonorRegularSpinAnimationComponent : DataDrivenRegularSpinAnimationComponent {
        /// <summary>
        /// Stored from animationPlayerComponent in the constructor and passed only to the
        /// before-win-lines statement.
        /// </summary>
        private readonly IChannelControllable _animationPlayer;
        private readonly IEventBusService _eventBusService;
        private readonly IBonusGameStorage _bonusGameStorage;

        #region Animation Statements

        /// <summary>
        /// Null until OnInitialize runs. Every GetFeatureAnimation override depends on these being
        /// assigned.
        /// </summary>
        private ISingleArgReturnStatement<FeaturesEventDto, ICompositeActionBuilder> _beforeWinLinesAnimationStatement;
        private ISingleArgReturnStatement<FeaturesEventDto, ICompositeActionBuilder> _afterGeneralWinLinesAnimationStatement;
        private ISingleArgReturnStatement<FeaturesEventDto, ICompositeActionBuilder> _afterReelStopAnimationStatement;

        #endregion


        #region Constructor

        /// <summary>
        /// Stores dependencies only. Everything that needs GameEnvironment or StateMachine is
        /// created in OnInitialize.
        /// </summary>
        public SamuraiHonorRegularSpinAnimationComponent(MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, AnimationPlayerComponent animationPlayerComponent, IBonusGameStorage bonusGameStorage, IEventBusService eventBusService) : base(machinesEventAggregator, reelsAnimationBuilderComponent) {
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
            _eventBusService = eventBusService;
            _bonusGameStorage = bonusGameStorage;
        }
        
        #endregion

        #region Overrides

        protected override void OnInitialize() {
            base.OnInitialize();

            //game base components
            _beforeWinLinesAnimationStatement = new BeforeWinLinesAnimationStatement(_animationPlayer, _eventBusService, _bonusGameStorage, GameEnvironment.SlotEventDispatcher, StateMachine, EnableBottomPanelByFeatureId(_eventBusService, "BonusGameLockFeature", true));
            _afterGeneralWinLinesAnimationStatement = new AfterGeneralWinLinesAnimationStatement(_eventBusService, _bonusGameStorage, GameEnvironment.SlotEventDispatcher, StateMachine, EnableBottomPanelByFeatureId(_eventBusService, "BonusGameLockFeature", true));
            // The disable action given here is undone by the enable action that ends each bonus
            // sequence built by the other two statements.
            _afterReelStopAnimationStatement = new AfterReelStopAnimationStatement(_bonusGameStorage, DisableBottomPanelByFeatureId(_eventBusService, "BonusGameLockFeature"));
       
           

            //recovery
            ICompositeActionBuilder bonusGameActionBuilder = new BonusGameAnimationStatement(_eventBusService, GameEnvironment.SlotEventDispatcher, EnableBottomPanelByFeatureId(_eventBusService, "BonusGameLockFeature", true)).Execute(FeaturesEventDto);
            // Adding Resume after the bonus steps means StateMachine.Resume runs only once the
            // last bonus step, the panel enable action, has run.
            bonusGameActionBuilder.Add(new FuncIntervalAction(() => StateMachine.Resume()));

            // A series builder, so the panel is disabled before any bonus step starts.
            var recoveryBonusActionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            recoveryBonusActionBuilder.Add(DisableBottomPanelByFeatureId(_eventBusService, "BonusGameLockFeature"));
            // Unlike the spin statements, this path has no HasBonusGames check. Both init
            // transitions always get the bonus sequence.
            recoveryBonusActionBuilder.AppendBuilder(bonusGameActionBuilder);

            // SetLazyAnimation receives a factory, so Build runs when the transition asks for its
            // animation rather than here. Each request builds from this same builder instance.
            StateMachine.InitToFreeSpinRecovery.SetLazyAnimation(() => recoveryBonusActionBuilder.Build());

            // Uses the same factory as the free-spin recovery transition, so starting in idle and
            // starting in free-spin recovery play identical recovery steps.
            StateMachine.InitToIdle.SetLazyAnimation(() => recoveryBonusActionBuilder.Build());
        }       

        /// <summary>
        /// Delegates to the before-win-lines statement. The bonus part is added only when "Win
        /// Lines" is absent and bonus games are stored.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines() {
            return _beforeWinLinesAnimationStatement.Execute(FeaturesEventDto).Build();
        }

        /// <summary>
        /// Identical to the free-spin and scatter versions: it stops the icon set only when
        /// IconAnimationFeature is present.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationDuringReelsStart() {
            var animationDuringReelsStartBuilder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);
            animationDuringReelsStartBuilder.AddSetIfFeatureAvailable("IconAnimationFeature", "Stop Set");
            return animationDuringReelsStartBuilder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterGeneralWinLines() {
            return _afterGeneralWinLinesAnimationStatement.Execute(FeaturesEventDto).Build();
        }       

        protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop() {
            return _afterReelStopAnimationStatement.Execute(FeaturesEventDto).Build();
        }

        #endregion
    }
}

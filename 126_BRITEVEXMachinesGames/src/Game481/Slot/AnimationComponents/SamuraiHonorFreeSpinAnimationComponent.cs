/*
 * Builds the free-spin animation phases for this slot by handing three of them to statement
 * objects that are created once in OnInitialize and reused on every spin. The base class asks for
 * each phase through the GetFeatureAnimation overrides, which pass the current FeaturesEventDto to
 * a statement and build the returned builder into one interval action. The statements share the
 * bonus game storage, event bus, dispatcher and state machine. A stored bonus game makes the
 * after-reel-stop phase disable the bottom panel. The win-line phases then add the bonus sequence,
 * which re-enables the panel and resumes the state machine. OnInitialize must run before any phase
 * is requested, because the statement fields stay null until then.
 */
using EventBus;
using Foundation.Data.Loading;
using Monosyne.Actions.Interval;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.States.Idle;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Games.Game481.Slot.AnimationComponents.Statements;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Shared.Messages;
using BRITEVEX.Machines.Shared.Net;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.AnimationStateMachineStatements;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots.Messages;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Actions.FreeSpins;
using BRITEVEX.Machines.Slots.Games.Common.AnimationComponentExtensions;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPicker;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.AnimationBuilders;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.AnimationBuilders.Components;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.AnimationBuilders.GroupsAnimation;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.AnimationBuilders.GroupsAnimation.Animations;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Completed;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Completed.BonusGame;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Completed.BonusGame.WrappedReelsAnimationStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Completed.Collector;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Completed.CoreReelAnimationStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.PrepareReelStream.Groups.Components;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.PrepareReelStream.Groups.Components.DelayBetweenReels;
using BRITEVEX.Machines.Slots.Games.Common.SpinProcess;
using BRITEVEX.Machines.Slots.Games.Common.TimerActions;
using BRITEVEX.Machines.Slots.Games.Common.TimerActions.Components;
using BRITEVEX.Machines.Slots.Messages;
using BRITEVEX.Machines.Slots.StateMachine;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.Shared.Dev.Infrastructure.Common;
using BRITEVEX.Sound;

namespace BRITEVEX.Machines.Games.Game481.Slot.AnimationComponents {
    public class SamuraiHonorFreeSpinAnimationComponent : DataDrivenFreeSpinsAnimationComponent {
        /// <summary>
        /// Taken from the AnimationPlayerComponent once in the constructor. Only the
        /// before-win-lines statement uses it, to play the fly-coin channel and to wait for it.
        /// </summary>
        private readonly IChannelControllable _animationPlayer;
        private readonly IEventBusService _eventBusService;
        private readonly IBonusGameStorage _bonusGameStorage;

        #region Animation Statements

        /// <summary>
        /// These are assigned in OnInitialize and reused. Each Execute call creates a new builder
        /// for the DTO it is given, so nothing built on one spin carries over to the next.
        /// </summary>
        private ISingleArgReturnStatement<FeaturesEventDto, ICompositeActionBuilder> _beforeWinLinesAnimationStatement;
        private ISingleArgReturnStatement<FeaturesEventDto, ICompositeActionBuilder> _afterGeneralWinLinesAnimationStatement;
        private ISingleArgReturnStatement<FeaturesEventDto, ICompositeActionBuilder> _afterReelStopAnimationStatement;

        #endregion

        #region Constructor

        /// <summary>
        /// Only stores dependencies. The statements are built later in OnInitialize, which also
        /// reads GameEnvironment and StateMachine from the base class.
        /// </summary>
        public SamuraiHonorFreeSpinAnimationComponent(MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, AnimationPlayerComponent animationPlayerComponent, IBonusGameStorage bonusGameStorage, IEventBusService eventBusService) : base(machinesEventAggregator, reelsAnimationBuilderComponent) {
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
            _eventBusService = eventBusService;
            _bonusGameStorage = bonusGameStorage;
        }     
        
        #endregion

        #region Overrides

        /// <summary>
        /// Calls the base first and then creates the statements. Each statement gets the result of
        /// its own EnableBottomPanelByFeatureId or DisableBottomPanelByFeatureId call for
        /// "BonusGameLockFeature".
        /// </summary>
        protected override void OnInitialize() {
            base.OnInitialize();

            //game base components
            _beforeWinLinesAnimationStatement = new BeforeWinLinesAnimationStatement(_animationPlayer, _eventBusService, _bonusGameStorage, GameEnvironment.SlotEventDispatcher,  StateMachine, EnableBottomPanelByFeatureId(_eventBusService, "BonusGameLockFeature", true));
            // Takes the same dependencies as the before-win-lines statement except the animation
            // player, because its only work is the bonus sequence and resume.
            _afterGeneralWinLinesAnimationStatement = new AfterGeneralWinLinesAnimationStatement(_eventBusService, _bonusGameStorage, GameEnvironment.SlotEventDispatcher, StateMachine, EnableBottomPanelByFeatureId(_eventBusService, "BonusGameLockFeature", true));
            // Gets the disable action, so the bottom panel is disabled when the reels stop with
            // bonus games stored. The enable action at the end of the bonus sequence turns it back
            // on.
            _afterReelStopAnimationStatement = new AfterReelStopAnimationStatement(_bonusGameStorage, DisableBottomPanelByFeatureId(_eventBusService, "BonusGameLockFeature"));
        }

        /// <summary>
        /// Worked case: FlyCoinFeature is present, "Win Lines" is absent and bonus games are
        /// stored. The action then dispatches the info-button event, plays fly coin and the icon
        /// play set in parallel, stops the icons, waits on the fly channel, runs the bonus sequence
        /// and resumes.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines() {
            return _beforeWinLinesAnimationStatement.Execute(FeaturesEventDto).Build();
        }

        /// <summary>
        /// Adds only the icon "Stop Set", and only when IconAnimationFeature is present. Otherwise
        /// the parallel builder gets no children.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationDuringReelsStart() {
            var animationDuringReelsStartBuilder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);
            animationDuringReelsStartBuilder.AddSetIfFeatureAvailable("IconAnimationFeature", "Stop Set");
            return animationDuringReelsStartBuilder.Build();
        }

        /// <summary>
        /// Non-empty only when bonus games are stored at the moment this is called.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationAfterGeneralWinLines() {
            return _afterGeneralWinLinesAnimationStatement.Execute(FeaturesEventDto).Build();
        }

        /// <summary>
        /// Yields the panel-disable step when bonus games are stored, and an empty series builder
        /// otherwise.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop() {
            return _afterReelStopAnimationStatement.Execute(FeaturesEventDto).Build();
        }

        #endregion
    }
}

/*
 * Builds the before-win-lines phase. It dispatches the info-button event, then plays fly-coin and
 * icon animations in parallel, stops the icons and waits on the fly channel. If the result has no
 * "Win Lines" feature and bonus games are stored, it adds the bonus sequence and a state machine
 * resume. Fly-coin steps appear only when FlyCoinFeature is present, and icon steps only when
 * IconAnimationFeature is present.
 */
using EventBus;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine.BaseGame.StateMachine;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.Shared.Dev.Infrastructure.Common;

namespace BRITEVEX.Machines.Games.Game481.Slot.AnimationComponents.Statements
{
    public class BeforeWinLinesAnimationStatement : ISingleArgReturnStatement<FeaturesEventDto, ICompositeActionBuilder> {
        private readonly IChannelControllable _animationPlayer;
        private readonly IEventBusService _eventBusService;
        private readonly IBonusGameStorage _bonusGameStorage;
        private readonly ISlotEventDispatcher _slotEventDispatcher;
        private readonly GameStateMachine<SpinResponseEx> _stateMachine;
        private readonly AbstractIntervalAction _enableBottomPanelAction;

        public BeforeWinLinesAnimationStatement(IChannelControllable animationPlayer, IEventBusService eventBusService, IBonusGameStorage bonusGameStorage, ISlotEventDispatcher slotEventDispatcher, 
            GameStateMachine<SpinResponseEx> stateMachine, AbstractIntervalAction enableBottomPanelAction) {
            _animationPlayer = animationPlayer;
            _eventBusService = eventBusService;
            _bonusGameStorage = bonusGameStorage;
            _slotEventDispatcher = slotEventDispatcher;
            _stateMachine = stateMachine;
            _enableBottomPanelAction = enableBottomPanelAction;
        }
        /// <summary>
        /// Each call builds new parallel and series builders from the given DTO.
        /// </summary>
        public ICompositeActionBuilder Execute(FeaturesEventDto featuresEventDto) {
            ICompositeActionBuilder firstParallelBuilder = CompositeActionBuilder.CreateParallelActionBuilder(featuresEventDto);

            if (featuresEventDto.IsFeatureAvailable("FlyCoinFeature")) {
                // "FlyChanellId" must match the channel awaited below, or the wait would watch a
                // different channel.
                firstParallelBuilder.Add(new PlayInChannelAction("FlyChanellId", featuresEventDto.GetAnimationById("FlyCoinFeature", "Anim Set"), _animationPlayer, true));
            }
            
            firstParallelBuilder.AddSetIfFeatureAvailable("IconAnimationFeature", "Play Set");

            ICompositeActionBuilder serialBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(featuresEventDto);
            serialBuilder.Add(new DispatchEventAction(_slotEventDispatcher, new SimpleEventWithId("EnableInfoButtonId")));
            // The parallel group becomes one step of the series, so the icon "Stop Set" after it
            // runs once the group completes.
            serialBuilder.AppendBuilder(firstParallelBuilder);

            serialBuilder.AddSetIfFeatureAvailable("IconAnimationFeature", "Stop Set");
            // Added under the same FlyCoinFeature check as the play, so no wait is queued for a
            // channel that never started.
            serialBuilder.AddActionIfFeatureAvailable("FlyCoinFeature", new WaitForChannelStopAction("FlyChanellId", _animationPlayer));

            // When "Win Lines" is present this step is skipped, and the after-general-win-lines
            // statement is the other place that adds the bonus sequence. When it is absent and
            // bonus games are stored, the sequence runs here right after the fly-coin wait.
            if (!featuresEventDto.IsFeatureAvailable("Win Lines") && _bonusGameStorage.HasBonusGames) {
                ICompositeActionBuilder bonusGameActionBuilder = new BonusGameAnimationStatement(_eventBusService, _slotEventDispatcher, _enableBottomPanelAction).Execute(featuresEventDto);
                // Resume runs after the bonus series ends with the panel enable action.
                bonusGameActionBuilder.Add(new FuncIntervalAction(() => _stateMachine.Resume()));
                serialBuilder.AppendBuilder(bonusGameActionBuilder);
            }

            return serialBuilder;
        }
    }
}

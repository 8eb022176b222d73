/*
 * Builds the after-general-win-lines phase: a parallel builder holding the bonus game sequence
 * followed by a state machine resume when bonus games are stored, and empty otherwise. It shares
 * its bonus-sequence construction with BeforeWinLinesAnimationStatement through
 * BonusGameAnimationStatement.
 */
using EventBus;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine.BaseGame.StateMachine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.Shared.Dev.Infrastructure.Common;

namespace BRITEVEX.Machines.Games.Game481.Slot.AnimationComponents.Statements
{
    public class AfterGeneralWinLinesAnimationStatement : ISingleArgReturnStatement<FeaturesEventDto, ICompositeActionBuilder> {
        private readonly IEventBusService _eventBusService;
        private readonly IBonusGameStorage _bonusGameStorage;
        private readonly ISlotEventDispatcher _slotEventDispatcher;
        private readonly GameStateMachine<SpinResponseEx> _stateMachine;
        private readonly AbstractIntervalAction _enableBottomPanelAction;

        public AfterGeneralWinLinesAnimationStatement(IEventBusService eventBusService, IBonusGameStorage bonusGameStorage, ISlotEventDispatcher slotEventDispatcher, 
            GameStateMachine<SpinResponseEx> stateMachine, AbstractIntervalAction enableBottomPanelAction) {
            _eventBusService = eventBusService;
            _bonusGameStorage = bonusGameStorage;
            _slotEventDispatcher = slotEventDispatcher;
            _stateMachine = stateMachine;
            _enableBottomPanelAction = enableBottomPanelAction;
        }

        /// <summary>
        /// A new builder is made on every call, so repeated spins never reuse steps.
        /// </summary>
        public ICompositeActionBuilder Execute(FeaturesEventDto featuresEventDto) {
            ICompositeActionBuilder parallelBuilder = CompositeActionBuilder.CreateParallelActionBuilder(featuresEventDto);

            // The check runs when Execute is called, that is, when the phase animation is
            // requested, not when the action plays.
            if (_bonusGameStorage.HasBonusGames) {
                ICompositeActionBuilder bonusGameActionBuilder = new BonusGameAnimationStatement(_eventBusService, _slotEventDispatcher, _enableBottomPanelAction).Execute(featuresEventDto);
                // Resume is the last step of the bonus series, after the panel enable action. It
                // is the only child of the parallel builder, so nothing runs beside it.
                bonusGameActionBuilder.Add(new FuncIntervalAction(() => _stateMachine.Resume()));
                parallelBuilder.AppendBuilder(bonusGameActionBuilder);
            }

            return parallelBuilder;
        }
    }
}

/*
 * Builds the series that hands play over to the bonus game feature, but only when the bonus game
 * storage reports pending bonus games. In that case the series forces the background sound to
 * stop, starts "BonusGameFeature" through the slot event dispatcher, closes personal jackpot
 * popups, and runs the caller's bottom panel action. It then resumes the game state machine.
 * Otherwise an empty series is returned and the state machine is not resumed here. The isWinLine
 * parameter is not read.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using EventBus;
using EventBus.Extensions;
using ReelsEngine.BaseGame.StateMachine;
using BRITEVEX.SlotEventDispatcher;


namespace BRITEVEX.Machines.Slots.Games.Common.AnimationComponents
{
    public class DuckyStrikeBonusGameAnimationBuilder
    {
        private readonly IEventBusService _eventBusService;
        private readonly ISlotEventDispatcher _slotEventDispatcher;
        private readonly GameStateMachine<SpinResponseEx> _stateMachine;
        private readonly IBonusGameStorage _bonusGameStorage;

        public DuckyStrikeBonusGameAnimationBuilder(
            IEventBusService eventBusService,
            ISlotEventDispatcher slotEventDispatcher,
            GameStateMachine<SpinResponseEx> stateMachine,
            IBonusGameStorage bonusGameStorage)
        {
            _eventBusService = eventBusService;
            _slotEventDispatcher = slotEventDispatcher;
            _stateMachine = stateMachine;
            _bonusGameStorage = bonusGameStorage;
        }


        public AbstractIntervalAction BuildPlayBonusGameAnimation(FeaturesEventDto featuresEventDto,
            AbstractIntervalAction enableBottomPanelByFeatureId, bool isWinLine = true)
        {
            var seriesBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(featuresEventDto);
            // HasBonusGames is checked while the action is being built, not while it plays, so
            // bonus games added afterwards are not picked up by an action that has already been
            // built.
            if (_bonusGameStorage.HasBonusGames)
            {
                seriesBuilder.Add(new FuncIntervalAction(() =>
                {
                    _eventBusService.PublishSimple("InternalSlot", BackgroundSoundConstants.ForceStopSound);
                }, true));
                // The feature is started with id "BonusGameFeature" and argument 0 before the
                // popups are closed and the panel is restored.
                seriesBuilder.Add(new BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction.StartFeatureAction("BonusGameFeature", 0, _slotEventDispatcher));
                seriesBuilder.Add(new FuncIntervalAction(() =>
                {
                    _eventBusService.PublishSimple("InternalSlot", "PersonalJackpots.CloseAllPopups");
                }, true));
                seriesBuilder.Add(enableBottomPanelByFeatureId);
                seriesBuilder.Add(new FuncIntervalAction(() =>
                {
                    // Resume is the last step, so the state machine continues only after every
                    // earlier step in the series has run.
                    _stateMachine.Resume();
                }, true));
            }

            // With no bonus games this is a series with no steps.
            return seriesBuilder.Build();
        }
    }
}

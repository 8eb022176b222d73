/*
 * Postponed composite handler that keeps the latest feature DTO from each event and uses it to
 * decide whether panels are enabled. Disabling panels is overridden to do nothing.
 */
using Core.Controllers.Infra.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Game381.Slot.EndSpin
{
    class SecretAgentEventHandlerComponent : PostponedCompositeEventHandlerComponent
    {
        private FeaturesEventDto _featuresEventDto;

        public SecretAgentEventHandlerComponent(ComponentFactory componentContext, MachinesEventAggregator eventAggregator, Monosyne.Game game, PostponedConditionComponent conditionSource)
            : base(componentContext, eventAggregator, game, conditionSource)
        {

        }


        protected override bool HandleEvent(IEvent e)
        {
            // The DTO is refreshed before base handling, so EnablePanels called during that
            // handling sees this event's features.
            _featuresEventDto = new GetFeatureDtoFromEventCommand(e, _featuresEventDto).GetCommandResult();

            return base.HandleEvent(e);
        }


        protected override void EnablePanels()
        {
            // The condition is true when "NudgingWildFeature" is available or when the constant
            // holds. The constant reads (autospins and not free-spins begin) or free-spins begin
            // or bonus, which reduces to autospins or free-spins begin or bonus, and it is
            // evaluated now, when the command is built. For example, autospins on with no free
            // spins and no bonus gives true. base.EnablePanels is passed as the action after null,
            // so it runs for only one outcome of the condition.
            new ConditionalRunActionCommand(
                new BooleanOrComparisonCommand(new IsFeatureAvailableByIdCommand(_featuresEventDto, "NudgingWildFeature"), 
                    new ConstantResultCommand<bool>(GameEnvironment.SlotState.IsAutospins && !StateMachine.Scatter.CurrentResponse.FreeSpins.IsBegin || StateMachine.Scatter.CurrentResponse.FreeSpins.IsBegin || StateMachine.Bonus.CurrentResponse.IsBonus)),
                null, 
                () =>
                {
                    base.EnablePanels();
                }
                ).Execute();
        }

        /// <summary>
        /// Left empty, so the base class's panel disabling never runs from this override.
        /// </summary>
        protected override void DisablePanels()
        {
           
        }
    }
}

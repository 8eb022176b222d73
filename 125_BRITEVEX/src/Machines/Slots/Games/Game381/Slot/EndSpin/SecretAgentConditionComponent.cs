/*
 * Tracks the latest feature state from incoming events and uses it to decide which events this
 * postponed condition handles. Custom events pass only as ShowPopupInCustomOrderEvent, and
 * state-machine events pass only when none of three listed features is available.
 */
using Core.Controllers.Infra.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Game381.Slot.EndSpin
{
    public class SecretAgentConditionComponent : PostponedConditionComponent
    {
        private FeaturesEventDto _featuresEventDto;

        protected override bool HandleEvent(IEvent e)
        {
            // The cached DTO is rebuilt from every event, with the previous value passed in,
            // before the base class sees the event.
            _featuresEventDto = new GetFeatureDtoFromEventCommand(e, _featuresEventDto).GetCommandResult();

            return base.HandleEvent(e);
        }

        public override bool ShouldHandleCustomEvent(IEvent e)
        {
            return e is ShowPopupInCustomOrderEvent;
        }

        public override bool ShouldHandleStateMachineEvent(SpinResponseEx current, SpinResponseEx previous)
        {
            // "FlyCoinFeature" and "ProgressiveMeterFeatureId" match the Id values of the fly-coin
            // and progressive-meter feature sets.
            return !_featuresEventDto.IsAnyFeatureAvailable(
                "StackWildMultiplierFeature",
                "ProgressiveMeterFeatureId",
                "FlyCoinFeature");
        }
    }
}

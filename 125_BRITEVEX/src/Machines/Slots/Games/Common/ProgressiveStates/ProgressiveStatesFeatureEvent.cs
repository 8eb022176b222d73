/*
 * Event announcing a spin's progressive result. The data builder sends IsFeature false with a null
 * DTO, and true with the built DTO.
 */
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Slots.Games.Common.ProgressiveStates
{
    public class ProgressiveStatesFeatureEvent : IEvent
    {
        public readonly bool IsFeature;
        public readonly ProgressiveStatesFeatureDto ProgressiveStatesFeatureDto;

        public ProgressiveStatesFeatureEvent(bool isFeature, ProgressiveStatesFeatureDto progressiveStatesFeatureDto)
        {
            IsFeature = isFeature;
            ProgressiveStatesFeatureDto = progressiveStatesFeatureDto;
        }
    }
}

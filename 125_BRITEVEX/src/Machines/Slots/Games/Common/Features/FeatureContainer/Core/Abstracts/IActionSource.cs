/*
 * Contract for turning an animation id, a feature context and a typed DTO into an interval action.
 */
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.FeatureContainer.Core.Abstracts
{
    public interface IActionSource<in TDto> where TDto : class
    {
        AbstractIntervalAction GetAnimationById(string animationId, FeatureContext featureContext, TDto dto);
        void Initialize(FeatureContext featureContext);
    }
}

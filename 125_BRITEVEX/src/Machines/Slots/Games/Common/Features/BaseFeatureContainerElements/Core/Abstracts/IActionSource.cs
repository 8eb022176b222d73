/*
 * Gives an interval action by animation id from a feature context and a data object; the in on
 * TDto lets a source for a base type serve a derived one.
 */
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.BaseFeatureContainerElements.Core.Abstracts
{
    public interface IActionSource<in TDto> where TDto : class
    {
        AbstractIntervalAction GetAnimationById(string animationId, FeatureContext featureContext, TDto dto);
        void Initialize(FeatureContext featureContext);
    }
}

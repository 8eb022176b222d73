/*
 * Internal contract that turns a features event object into one feature interval action.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.IconsAnimation
{
    internal interface IAnimationBuilderBase
    {
        AbstractIntervalAction GetFeatureAnimation(FeaturesEventDto featuresEventDto);
    }
}

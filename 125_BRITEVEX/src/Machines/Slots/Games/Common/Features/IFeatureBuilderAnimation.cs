/*
 * Builds an interval action for a feature id and an animation id.
 */
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Slots.Games.Common.Features
{
    public interface IFeatureBuilderAnimation
    {
        AbstractIntervalAction BuildAnimationById(string featureId, string animationId);
    }
}

/*
 * Adds animations that depend on features: an animation id, or a ready action, is added when one
 * feature or any of several is available, or, in AddSetIf, when a given condition holds.
 */
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Slots.Games.Common.Actions.Builders
{
    public interface IFeatureActionBuilder
    {
        void AddSetIfFeatureAvailable(string featureId, string animationId);

        void AddActionIfFeatureAvailable(
            string featureId,
            AbstractIntervalAction action);

        void AddActionIfAnyFeatureAvailable(
            string[] featureIds, 
            AbstractIntervalAction action);

        void AddSetIf(
            bool condition,
            string featureId,
            string animationId);
    }
}

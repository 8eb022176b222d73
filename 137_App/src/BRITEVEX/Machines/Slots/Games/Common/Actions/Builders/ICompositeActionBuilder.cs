// The machines' action builders (BRITEVEX.Machines.Slots.Games.Common.Actions.Builders), written from their callers: a builder that also adds
// actions only when a feature of the spin is available (its own actions, or one of the feature's named animations).
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Slots.Games.Common.Actions.Builders
{
    public interface ICompositeActionBuilder : IActionBuilder
    {
        ICompositeActionBuilder AddIfFeatureAvailable(string featureId, AbstractIntervalAction action);

        ICompositeActionBuilder AddActionIfFeatureAvailable(string featureId, AbstractIntervalAction action);

        /// <summary>Adds the action when at least one of the features is available.</summary>
        ICompositeActionBuilder AddIfAnyFeatureAvailable(string[] featureIds, AbstractIntervalAction action);

        ICompositeActionBuilder AddSetIfFeatureAvailable(string featureId, string animationId);

        /// <summary>The same as AddSetIfFeatureAvailable (the name some machines call it by).</summary>
        ICompositeActionBuilder AddAnimationSetIfFeatureAvailable(string featureId, string animationId);
    }
}

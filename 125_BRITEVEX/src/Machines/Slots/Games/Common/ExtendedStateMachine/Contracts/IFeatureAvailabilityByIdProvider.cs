/*
 * For a feature key, answers whether a next feature exists and whether one is running, and returns
 * the next or the running feature item.
 */
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Core;

namespace BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts
{
    public interface IFeatureAvailabilityByIdProvider
    {
        bool HasNextFeature(FeatureKey featureId);
        FeatureItem GetNextFeature(FeatureKey featureId);
        bool IsFeatureRunning(FeatureKey featureId);
        FeatureItem CurrentlyRunningFeature(FeatureKey featureId);
    }
}

/*
 * Read-only view of one feature manager: whether a next feature is waiting or one is running, plus
 * the next, last and running feature items.
 */
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Core;

namespace BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts
{
    public interface IReadOnlyFeatureManager
    {
        bool HasNextFeature { get; }
        FeatureItem GetNextFeature { get; }
        FeatureItem GetLastFeature { get; }
        bool IsFeatureRunning { get; }
        FeatureItem CurrentlyRunningFeature { get; }
    }
}

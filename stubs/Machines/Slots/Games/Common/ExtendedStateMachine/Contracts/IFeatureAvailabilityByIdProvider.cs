// Stand-in written from the program's callers: Machines.Slots.Games.Common.ExtendedStateMachine.Contracts.IFeatureAvailabilityByIdProvider is used here but not held by this program.

namespace Machines.Slots.Games.Common.ExtendedStateMachine.Contracts
{
    public partial interface IFeatureAvailabilityByIdProvider
    {
    }
}

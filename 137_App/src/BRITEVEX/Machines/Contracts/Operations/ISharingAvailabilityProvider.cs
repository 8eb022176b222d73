// Stand-in written from the program's callers: BRITEVEX.Machines.Contracts.Operations.ISharingAvailabilityProvider is used here but not held by this program.

namespace BRITEVEX.Machines.Contracts.Operations
{
    public partial interface ISharingAvailabilityProvider
    {
    }
}

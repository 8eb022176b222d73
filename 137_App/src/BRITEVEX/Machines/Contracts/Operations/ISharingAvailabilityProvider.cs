// Stand-in written from the program's callers: BRITEVEX.Machines.Contracts.Operations.ISharingAvailabilityProvider is used here but not held by this program.

namespace BRITEVEX.Machines.Contracts.Operations
{
    /// <summary>Whether a win may be shared (the popups offer their share button then).</summary>
    public partial interface ISharingAvailabilityProvider
    {
        bool IsSharingAvailable { get; }
    }
}

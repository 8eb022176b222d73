// Stand-in written from the program's callers: BRITEVEX.Contracts.Slots.IPririTixInfo is used here but not held by this program.

namespace BRITEVEX.Contracts.Slots
{
    public partial interface IPririTixInfo
    {
    }
}

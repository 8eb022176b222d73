// Written from the program's callers: BRITEVEX.Contracts.Slots.IPririTixInfo, what a machine table tells of itself: whether it
// holds the machine of a game id (the composite table asks each of its tables).

namespace BRITEVEX.Contracts.Slots
{
    public interface IPririTixInfo
    {
        bool IsSupported(int gameId);
    }
}

// Stand-in written from the program's callers: BRITEVEX.Contracts.Arena.ControllerState is used here but not held by this program.

namespace BRITEVEX.Contracts.Arena
{
    public enum ControllerState
    {
        Running,
        Started
    }
}

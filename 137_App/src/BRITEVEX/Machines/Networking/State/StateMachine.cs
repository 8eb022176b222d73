// Stand-in written from the program's callers: BRITEVEX.Machines.Networking.State.StateMachine is used here but not held by this program.

namespace BRITEVEX.Machines.Networking.State
{
    public partial class StateMachine
    {
    }
}

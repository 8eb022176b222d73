// Stand-in written from the program's callers: Slots.Components.GameStateMachineComponent is used here but not held by this program.

namespace Slots.Components
{
    public partial class GameStateMachineComponent
    {
    }
}

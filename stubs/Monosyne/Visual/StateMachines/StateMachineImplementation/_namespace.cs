// Stand-in written from the program's callers: namespace Monosyne.Visual.StateMachines.StateMachineImplementation is used here but not held by this program.

namespace Monosyne.Visual.StateMachines.StateMachineImplementation
{
}

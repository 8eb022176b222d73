// Stand-in written from the program's callers: namespace Machines.Slots.Components.Actions.Lines is used here but not held by this program.

namespace Machines.Slots.Components.Actions.Lines
{
}

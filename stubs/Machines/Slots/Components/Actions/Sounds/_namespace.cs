// Stand-in written from the program's callers: namespace Machines.Slots.Components.Actions.Sounds is used here but not held by this program.

namespace Machines.Slots.Components.Actions.Sounds
{
}

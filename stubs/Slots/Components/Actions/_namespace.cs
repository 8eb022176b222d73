// Stand-in written from the program's callers: namespace Slots.Components.Actions is used here but not held by this program.

namespace Slots.Components.Actions
{
}

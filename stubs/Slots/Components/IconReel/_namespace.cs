// Stand-in written from the program's callers: namespace Slots.Components.IconReel is used here but not held by this program.

namespace Slots.Components.IconReel
{
}

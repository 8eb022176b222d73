// Stand-in written from the program's callers: namespace SM.Slots.Graphics.Graph.Sound is used here but not held by this program.

namespace SM.Slots.Graphics.Graph.Sound
{
}

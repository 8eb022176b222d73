// Stand-in written from the program's callers: namespace SM.Slots.Graphics.Graph.Sound.Controller is used here but not held by this program.

namespace SM.Slots.Graphics.Graph.Sound.Controller
{
}

// Stand-in written from the program's callers: namespace ProjectSpec.Runtime.Gui is used here but not held by this program.

namespace ProjectSpec.Runtime.Gui
{
}

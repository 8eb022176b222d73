// Stand-in written from the program's callers: namespace ReelsEngine.General.Screens.Event is used here but not held by this program.

namespace ReelsEngine.General.Screens.Event
{
}

// Stand-in written from the program's callers: namespace Room.Progress.Controller is used here but not held by this program.

namespace Room.Progress.Controller
{
}

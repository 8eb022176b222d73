// Stand-in written from the program's callers: namespace Room.Tutorial.Controller is used here but not held by this program.

namespace Room.Tutorial.Controller
{
}

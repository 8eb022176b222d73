// Stand-in written from the program's callers: namespace Character.Controller is used here but not held by this program.

namespace Character.Controller
{
}

// Stand-in written from the program's callers: namespace Controller is used here but not held by this program.

namespace Controller
{
}

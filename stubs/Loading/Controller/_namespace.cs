// Stand-in written from the program's callers: namespace Loading.Controller is used here but not held by this program.

namespace Loading.Controller
{
}

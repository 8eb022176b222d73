// Stand-in written from the program's callers: namespace API.View is used here but not held by this program.

namespace API.View
{
}

// Stand-in written from the program's callers: namespace API is used here but not held by this program.

namespace API
{
}

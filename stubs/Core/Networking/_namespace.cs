// Stand-in written from the program's callers: namespace Core.Networking is used here but not held by this program.

namespace Core.Networking
{
}

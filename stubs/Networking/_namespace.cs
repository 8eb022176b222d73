// Stand-in written from the program's callers: namespace Networking is used here but not held by this program.

namespace Networking
{
}

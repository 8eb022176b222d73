// Stand-in written from the program's callers: namespace Machines.Utils is used here but not held by this program.

namespace Machines.Utils
{
}
